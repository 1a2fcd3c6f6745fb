// Stand-in for the Silverlight 2 browser plug-in itself: it starts the application, runs frames,
// delivers keys and clicks, runs what the Dispatcher queued, and hands exceptions from the
// application's code to Application.UnhandledException. The host and the tests drive it alike.
using System;
using System.Globalization;
using System.Text;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows
{
    public static class Plugin
    {
        internal static Control Focused;

        /// <summary>
        /// A new plug-in: no frame handler, queued work or focus is left from an earlier one.
        /// </summary>
        public static void Start(Application application)
        {
            CompositionTarget.Reset();
            Deployment.Current.Dispatcher.Clear();
            Focused = null;
            Run(application.OnStartup);
        }

        public static void Frame()
        {
            Run(CompositionTarget.OnRendering);
        }

        /// <summary>
        /// The key goes to the focused element (the screen when that has left it) and bubbles up
        /// through its parents until one handles it.
        /// </summary>
        public static void Key(Key key, bool down)
        {
            Run(delegate
            {
                KeyEventArgs e = new KeyEventArgs(key);
                UIElement element = Focused != null && Focused.IsOnScreen ? Focused : Application.Current.RootVisual;
                for (; element != null && !e.Handled; element = (element as FrameworkElement)?.Parent as UIElement)
                {
                    element.RaiseKey(e, down);
                }
            });
        }

        /// <summary>
        /// Clicks the named button if the screen shows it; false when it does not.
        /// </summary>
        public static bool Click(string name)
        {
            Button button = Find(Application.Current.RootVisual, name);
            if (button != null) Run(button.OnClick);
            return button != null;
        }

        public static void Exit()
        {
            Run(Application.Current.OnExit);
        }

        /// <summary>
        /// The screen's tree, one element a line.
        /// </summary>
        public static string Dump()
        {
            StringBuilder text = new StringBuilder();
            Dump(Application.Current.RootVisual, "", text);
            return text.ToString();
        }

        private static void Dump(UIElement element, string indent, StringBuilder text)
        {
            FrameworkElement framework = element as FrameworkElement;
            text.Append(indent).Append(element.GetType().Name);
            if (framework?.Name != null) text.Append(' ').Append(framework.Name);
            if (element.HasValue(Canvas.LeftProperty) || element.HasValue(Canvas.TopProperty))
            {
                text.Append(string.Format(CultureInfo.InvariantCulture, " ({0:0.##},{1:0.##})", element.GetValue(Canvas.LeftProperty), element.GetValue(Canvas.TopProperty)));
            }
            if (element.Visibility == Visibility.Collapsed) text.Append(" Collapsed");
            if (element.Opacity != 1) text.Append(string.Format(CultureInfo.InvariantCulture, " opacity {0:0.##}", element.Opacity));
            if (element is TextBlock block) text.Append(" \"").Append(block.Text).Append('"');
            if (element is Button button && button.Content is string caption) text.Append(" \"").Append(caption).Append('"');
            text.AppendLine();
            foreach (UIElement child in element.VisualChildren)
            {
                Dump(child, indent + "  ", text);
            }
        }

        private static Button Find(UIElement element, string name)
        {
            if (element.Visibility == Visibility.Collapsed) return null;
            if (element is Button button && button.Name == name) return button;
            foreach (UIElement child in element.VisualChildren)
            {
                Button found = Find(child, name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Runs the application's code, then the work it queued; an exception goes to
        /// Application.UnhandledException and is rethrown unless that marks it handled.
        /// </summary>
        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs(ex, false);
                Application.Current.OnUnhandledException(e);
                if (!e.Handled) throw;
            }
            while (Deployment.Current.Dispatcher.TryDequeue(out Action queued))
            {
                Run(queued);
            }
        }
    }
}
