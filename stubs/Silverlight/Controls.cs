// Stand-in for Silverlight 2's controls, shapes, media, input, threading and browser bridge: no
// renderer, only the element tree, property values and events. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        /// <summary>
        /// Focus always succeeds and moves the focus here; Silverlight's returns false and leaves
        /// focus where it was when the control cannot take it, such as when it is not visible.
        /// </summary>
        public bool Focus()
        {
            Plugin.Focused = this;
            return true;
        }
    }

    public class ContentControl : Control
    {
        private object content;

        /// <summary>
        /// Replacing the content drops the previous element from the tree.
        /// </summary>
        public object Content
        {
            get { return content; }
            set
            {
                if (content is FrameworkElement old)
                {
                    old.Parent = null;
                }
                content = value;
                if (value is FrameworkElement element)
                {
                    element.Parent = this;
                    element.Attached();
                }
            }
        }

        internal override IEnumerable<UIElement> VisualChildren
        {
            get { if (content is UIElement element) yield return element; }
        }
    }

    public class UserControl : ContentControl
    {
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class UIElementCollection : Collection<UIElement>
    {
        private readonly Panel owner;

        internal UIElementCollection(Panel owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Unlike Silverlight, which throws when the element already has a parent, this stub adds
        /// it anyway and makes this panel its parent.
        /// </summary>
        protected override void InsertItem(int index, UIElement item)
        {
            base.InsertItem(index, item);
            ((FrameworkElement)item).Parent = owner;
            item.Attached();
        }

        /// <summary>
        /// Only Remove and RemoveAt come here; Clear and setting an item by index go through
        /// Collection's ClearItems and SetItem, which this stub does not override, so those
        /// elements keep their Parent.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            ((FrameworkElement)this[index]).Parent = null;
            base.RemoveItem(index);
        }
    }

    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new UIElementCollection(this);
        }

        public UIElementCollection Children { get; }

        internal override IEnumerable<UIElement> VisualChildren
        {
            get { return Children; }
        }
    }

    public class Canvas : Panel
    {
        public static readonly DependencyProperty LeftProperty = new DependencyProperty(typeof(double), 0.0);
        public static readonly DependencyProperty TopProperty = new DependencyProperty(typeof(double), 0.0);
    }

    public class Grid : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class Image : FrameworkElement
    {
    }
}

namespace System.Windows.Shapes
{
    public class Ellipse : FrameworkElement
    {
        public Brush Stroke { get; set; }
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    public class Brush : DependencyObject
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public class Transform : DependencyObject
    {
    }

    public class ScaleTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
    }

    public static class CompositionTarget
    {
        /// <summary>
        /// Raised once a frame, before the plug-in draws it.
        /// </summary>
        public static event EventHandler Rendering;

        internal static void OnRendering()
        {
            Rendering?.Invoke(null, EventArgs.Empty);
        }

        internal static void Reset()
        {
            Rendering = null;
        }
    }
}

namespace System.Windows.Media.Animation
{
    /// <summary>
    /// With no renderer there is nothing to animate: Begin does nothing.
    /// </summary>
    public class Storyboard : DependencyObject
    {
        public void Begin()
        {
        }
    }
}

namespace System.Windows.Input
{
    public enum Key
    {
        None, Enter, Shift, Left, Up, Right, Down, X, Z
    }

    public class KeyEventArgs : RoutedEventArgs
    {
        public KeyEventArgs(Key key)
        {
            Key = key;
        }

        public Key Key { get; }
        public bool Handled { get; set; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// Queues the work; the plug-in runs it after the event it is handling.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            queue.Enqueue(a);
        }

        internal bool TryDequeue(out Action a)
        {
            return queue.TryDequeue(out a);
        }

        internal void Clear()
        {
            queue.Clear();
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// There is no browser: the script is printed to standard error, as a browser's console
        /// would show it.
        /// </summary>
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Ink
{
    // Files name this namespace in their using directives only.
    internal class InkNamespace
    {
    }
}
