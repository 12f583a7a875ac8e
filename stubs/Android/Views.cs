// Stand-in of Android's views and widgets: a view tree that can be searched, the Toast, keys, and logcat (Log),
// where each stand-in prints what it shows or is given and keeps it for the host.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Views
{
    public class View
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public int Id { get; set; }

        public ScrollbarStyles ScrollBarStyle { get; set; }

        public void SetLayerType(LayerType layerType, Android.Graphics.Paint paint)
        {
        }

        public virtual View FindViewById(int id)
        {
            return Id == id ? this : null;
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount
        {
            get { return children.Count; }
        }

        public View GetChildAt(int index)
        {
            return children[index];
        }

        public void AddView(View child)
        {
            children.Add(child);
        }

        /// <summary>
        /// The layout parameters are dropped, where Android applies them to the child's size and
        /// placement.
        /// </summary>
        public void AddView(View child, LayoutParams @params)
        {
            children.Add(child);
        }

        public override View FindViewById(int id)
        {
            return base.FindViewById(id) ?? children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
        }

        public class LayoutParams
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
            }
        }
    }

    public enum LayerType
    {
        Software = 1
    }

    public enum ScrollbarStyles
    {
        OutsideOverlay = 33554432
    }

    public enum SoftInput
    {
        AdjustResize = 16
    }

    public enum Keycode
    {
        Back = 4,
        Menu = 82
    }

    public enum KeyEventActions
    {
        Down = 0
    }

    public class KeyEvent
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
        }
    }
}

namespace Android.Widget
{
    public class RelativeLayout : Android.Views.ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }

        public new class LayoutParams : Android.Views.ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public enum ToastLength
    {
        Short = 0
    }

    public class Toast
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// The context and the duration are ignored; Show logs the text at once instead of
        /// displaying it for the chosen time.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text);
        }

        public void Show()
        {
            Android.Util.Log.Info("Toast", text);
        }
    }
}

namespace Android.Graphics
{
    public class Paint
    {
    }
}

namespace Android.Net
{
    public abstract class Uri
    {
    }
}

namespace Android.Util
{
    public static class Log
    {
        static readonly List<string> lines = new List<string>();

        // Every line logged so far, for the host to read.
        public static string[] Lines
        {
            get { lock (lines) return lines.ToArray(); }
        }

        public static void Info(string tag, string msg)
        {
            string line = "I/" + tag + ": " + msg;
            lock (lines)
            {
                lines.Add(line);
            }
            Console.WriteLine(line);
        }
    }
}
