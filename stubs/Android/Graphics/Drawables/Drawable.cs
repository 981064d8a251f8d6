// Stands in for Android.Graphics.Drawables.Drawable and BitmapDrawable: plain holders that draw nothing.
namespace Android.Graphics.Drawables
{
    public class Drawable
    {
        public void SetColorFilter(Color color, PorterDuff.Mode mode)
        {
        }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }
    }
}
