// Stands in for Android.Widget.EditText: a text field holding its settings; it draws nothing.
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Widget
{
    public class EditText : View
    {
        public EditText(Context context) : base(context)
        {
        }

        public GravityFlags Gravity { get; set; }

        public void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
        }

        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
        }
    }
}
