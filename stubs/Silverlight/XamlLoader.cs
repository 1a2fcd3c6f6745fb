// Stand-in for Silverlight 2's XAML parser: builds a page's element tree into its root object.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal class XamlLoader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private readonly object root;

        internal XamlLoader(object root)
        {
            this.root = root;
        }

        internal void Load(XElement element)
        {
            Fill(root, element);
        }

        private void Fill(object target, XElement element)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (attribute.Name == X + "Name")
                {
                    if (root is FrameworkElement scope) scope.nameScope[attribute.Value] = target;
                    if (target is FrameworkElement named) named.Name = attribute.Value;
                }
                else if (attribute.Name.Namespace != X)
                {
                    Set(target, attribute.Name.LocalName, attribute.Value);
                }
            }
            foreach (XElement child in element.Elements())
            {
                // Resources is the only property element this stub reads. Silverlight also accepts
                // others, such as Grid.RowDefinitions, which here would go to Create and fail to
                // resolve as a type.
                if (child.Name.LocalName.EndsWith(".Resources"))
                {
                    ResourceDictionary resources = target is Application application ? application.Resources : ((FrameworkElement)target).Resources;
                    foreach (XElement resource in child.Elements())
                    {
                        resources[(string)resource.Attribute(X + "Key") ?? (string)resource.Attribute(X + "Name")] = Create(resource);
                    }
                }
                else if (target is Panel panel)
                {
                    panel.Children.Add((UIElement)Create(child));
                }
                else
                {
                    ((ContentControl)target).Content = Create(child);
                }
            }
        }

        private object Create(XElement element)
        {
            object created = Activator.CreateInstance(Resolve(element.Name));
            Fill(created, element);
            return created;
        }

        /// <summary>
        /// The presentation namespace names the stand-in's types; clr-namespace:NS names the
        /// page's own.
        /// </summary>
        private Type Resolve(XName name)
        {
            if (name.Namespace == Presentation)
            {
                return typeof(UIElement).Assembly.GetTypes().First(t => t.Name == name.LocalName && t.IsPublic);
            }
            string clrNamespace = name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0];
            return root.GetType().Assembly.GetType(clrNamespace + "." + name.LocalName, true);
        }

        /// <summary>
        /// An attribute sets a property from its text, hooks an event to the root's method of
        /// that name, or sets an attached property such as Canvas.Left.
        /// </summary>
        private void Set(object target, string name, string text)
        {
            int dot = name.IndexOf('.');
            if (dot > 0)
            {
                FieldInfo field = Resolve(Presentation + name.Substring(0, dot)).GetField(name.Substring(dot + 1) + "Property");
                DependencyProperty property = (DependencyProperty)field.GetValue(null);
                ((DependencyObject)target).SetValue(property, Convert(text, property.PropertyType));
                return;
            }
            EventInfo handler = target.GetType().GetEvent(name);
            if (handler != null)
            {
                MethodInfo method = root.GetType().GetMethod(text, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, root, method));
                return;
            }
            PropertyInfo info = target.GetType().GetProperty(name);
            info.SetValue(target, Convert(text, info.PropertyType));
        }

        /// <summary>
        /// Text converts here only to enums, object and IConvertible types. Silverlight's parser
        /// also applies type converters, such as for brushes and thicknesses, and resolves markup
        /// extensions like {StaticResource}. This stub passes such text on as a plain string where
        /// the type is object, or rejects it otherwise.
        /// </summary>
        private static object Convert(string text, Type type)
        {
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(object)) return text;
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
