// Stands in for Android.Views.View: a plain holder of a view's settings that draws nothing.
using System;
using System.Runtime.InteropServices;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;

namespace Android.Views
{
    public class View
    {
        public View(Context context)
        {
            Context = context;
            Handle = GCHandle.ToIntPtr(GCHandle.Alloc(this, GCHandleType.Weak));
        }

        public Context Context { get; }

        public IntPtr Handle { get; }

        public IBinder WindowToken { get; }

        public Resources Resources => Context.Resources;

        /// <summary>
        /// Never set here, so Width and Height stay 0; Android fills them in when the view is laid
        /// out.
        /// </summary>
        public int Width { get; }

        public int Height { get; }

        public Drawable Background { get; set; }

        public bool VerticalScrollBarEnabled { get; set; }

        public bool HorizontalScrollBarEnabled { get; set; }

        public OverScrollMode OverScrollMode { get; set; }

        public void SetBackgroundResource(int resid)
        {
        }

        public void SetBackgroundColor(Color color)
        {
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }
    }

    public enum OverScrollMode
    {
        Always = 0
    }

    [Flags]
    public enum GravityFlags
    {
        Left = 3,
        CenterVertical = 16
    }
}
