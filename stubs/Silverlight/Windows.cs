// Stand-in for Silverlight 2's System.Windows: no renderer, only the element tree, property
// values and events, so that the project's own code runs. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;

namespace System.Windows
{
    public struct Point
    {
        public double X;
        public double Y;

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class DependencyProperty
    {
        internal readonly Type PropertyType;
        internal readonly object DefaultValue;

        internal DependencyProperty(Type propertyType, object defaultValue)
        {
            PropertyType = propertyType;
            DefaultValue = defaultValue;
        }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty property)
        {
            return values.TryGetValue(property, out object value) ? value : property.DefaultValue;
        }

        /// <summary>
        /// This stub stores any value as it is given. It does not check it against PropertyType and
        /// raises no change callback, unlike Silverlight, which rejects a value of the wrong type.
        /// </summary>
        public void SetValue(DependencyProperty property, object value)
        {
            values[property] = value;
        }

        internal bool HasValue(DependencyProperty property)
        {
            return values.ContainsKey(property);
        }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class UIElement : DependencyObject
    {
        public static readonly DependencyProperty OpacityProperty = new DependencyProperty(typeof(double), 1.0);
        public static readonly DependencyProperty VisibilityProperty = new DependencyProperty(typeof(Visibility), Visibility.Visible);

        public event Input.KeyEventHandler KeyDown;
        public event Input.KeyEventHandler KeyUp;

        public double Opacity
        {
            get { return (double)GetValue(OpacityProperty); }
            set { SetValue(OpacityProperty, value); }
        }

        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        public Media.Transform RenderTransform { get; set; }

        internal virtual IEnumerable<UIElement> VisualChildren
        {
            get { yield break; }
        }

        internal void RaiseKey(Input.KeyEventArgs e, bool down)
        {
            (down ? KeyDown : KeyUp)?.Invoke(this, e);
        }

        internal bool IsOnScreen
        {
            get
            {
                UIElement top = this;
                while (top is FrameworkElement element && element.Parent is UIElement parent)
                {
                    top = parent;
                }
                return Application.Current != null && top == Application.Current.RootVisual;
            }
        }

        /// <summary>
        /// Raises Loaded on this element and all below it once it has joined the tree under
        /// RootVisual.
        /// </summary>
        internal void Attached()
        {
            if (IsOnScreen) RaiseLoaded();
        }

        private void RaiseLoaded()
        {
            foreach (UIElement child in VisualChildren)
            {
                child.RaiseLoaded();
            }
            OnLoaded();
        }

        internal virtual void OnLoaded()
        {
        }
    }

    public class FrameworkElement : UIElement
    {
        internal Dictionary<string, object> nameScope = new Dictionary<string, object>();

        public event RoutedEventHandler Loaded;

        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public string Name { get; set; }
        public DependencyObject Parent { get; internal set; }
        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public object FindName(string name)
        {
            return nameScope.TryGetValue(name, out object found) ? found : null;
        }

        internal override void OnLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            ExceptionObject = ex;
            Handled = handled;
        }

        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        private UIElement rootVisual;

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public SilverlightHost Host { get; } = new SilverlightHost();
        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        /// <summary>
        /// The screen; setting it raises Loaded on the whole tree.
        /// </summary>
        public UIElement RootVisual
        {
            get { return rootVisual; }
            set
            {
                rootVisual = value;
                value.Attached();
            }
        }

        /// <summary>
        /// Builds the tree of the XAML page embedded under the URI's path into the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            path = path.Substring(path.IndexOf(";component/", StringComparison.Ordinal) + ";component/".Length);
            using (IO.Stream stream = component.GetType().Assembly.GetManifestResourceStream(path))
            {
                new XamlLoader(component).Load(Xml.Linq.XDocument.Load(stream).Root);
            }
        }

        internal void OnStartup()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void OnExit()
        {
            Exit?.Invoke(this, EventArgs.Empty);
        }

        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            UnhandledException?.Invoke(this, e);
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        /// <summary>
        /// This stub only stores the value, and frames run only when Plugin.Frame is called. In
        /// Silverlight, this setting caps how many frames a second are rendered.
        /// </summary>
        public int MaxFrameRate { get; set; } = 60;
    }
}
