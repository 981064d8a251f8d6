// Stands in for Android.Graphics.Canvas, Matrix, Paint and PorterDuff: plain holders that draw nothing.
namespace Android.Graphics
{
    public class Canvas
    {
        public Canvas(Bitmap bitmap)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
        }
    }

    public class Matrix
    {
        /// <summary>
        /// Changes nothing and returns true; Android's Matrix applies the translation to itself.
        /// </summary>
        public bool PostTranslate(float dx, float dy)
        {
            return true;
        }

        public bool PreScale(float sx, float sy)
        {
            return true;
        }
    }

    public class Paint
    {
        public bool FilterBitmap { get; set; }
    }

    public class PorterDuff
    {
        public enum Mode
        {
            SrcAtop
        }
    }
}
