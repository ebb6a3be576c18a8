// Stand-in for the Silverlight runtime (the browser plug-in's System.Windows): only what this app
// uses.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Xml.Linq;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls")]

namespace System.Windows
{
    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public object FindName(string name)
        {
            object element;
            this.Names.TryGetValue(name, out element);
            return element;
        }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal set; }

        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        /// <summary>
        /// Only "/Assembly;component/Name" URIs work here, and Name is used as the manifest
        /// resource name. A missing resource throws FileNotFoundException, and the stream itself is
        /// returned. Silverlight's GetResourceStream instead returns a StreamResourceInfo, or null
        /// when nothing is found.
        /// </summary>
        public static Stream GetResourceStream(Uri uri)
        {
            string[] parts = uri.OriginalString.TrimStart('/').Split(";component/");
            return Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]) ?? throw new FileNotFoundException(uri.ToString());
        }

        public static void LoadComponent(object component, Uri uri)
        {
            using (Stream stream = GetResourceStream(uri))
            {
                XamlReader.Fill(component, component, XDocument.Load(stream).Root);
            }
        }

        /// <summary>
        /// The plug-in's part. What Startup or a queued action throws goes to UnhandledException.
        /// </summary>
        public void Run()
        {
            this.Guard(() => this.Startup?.Invoke(this, new StartupEventArgs()));
            while (Deployment.Current.Dispatcher.Queue.Count > 0)
            {
                this.Guard(Deployment.Current.Dispatcher.Queue.Dequeue());
            }
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        private void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs() { ExceptionObject = exception };
                this.UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                {
                    throw;
                }
            }
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal readonly Queue<Action> Queue = new Queue<Action>();

        /// <summary>
        /// Here the action is only queued and runs when Application.Run drains the queue, and
        /// nothing is returned. Silverlight returns a DispatcherOperation and runs the action from
        /// the UI thread's message loop.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            this.Queue.Enqueue(action);
        }
    }
}

namespace System.Windows.Controls
{
    [ContentProperty("Content")]
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
    }

    [ContentProperty("Children")]
    public class Grid : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        /// <summary>
        /// This is a string in the stub, whereas in Silverlight Background is a Brush.
        /// </summary>
        public string Background { get; set; }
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
        /// The script is written to Console.Error and null is returned, instead of the script being
        /// run as JavaScript in the browser.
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
}

namespace System.Windows.Media.Animation
{
}

namespace System.Windows.Markup
{
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class XmlnsDefinitionAttribute : Attribute
    {
        public XmlnsDefinitionAttribute(string xmlNamespace, string clrNamespace)
        {
            this.XmlNamespace = xmlNamespace;
            this.ClrNamespace = clrNamespace;
        }

        public string XmlNamespace { get; }

        public string ClrNamespace { get; }
    }

    /// <summary>
    /// Builds XAML onto the component that it is given. What it cannot place throws.
    /// </summary>
    internal static class XamlReader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public static void Fill(object component, object target, XElement element)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.ToString();
                EventInfo handled = type.GetEvent(name);
                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)component).Names.Add(attribute.Value, target);
                }
                else if (handled != null)
                {
                    handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, component, attribute.Value));
                }
                else if (!attribute.IsNamespaceDeclaration && attribute.Name != X + "Class" && attribute.Name != X + "Key")
                {
                    PropertyInfo property = Property(type, name);
                    property.SetValue(target, Convert(component, attribute.Value, property.PropertyType));
                }
            }
            foreach (XElement child in element.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 2)
                {
                    PropertyInfo property = Property(type, parts[1]);
                    foreach (XElement item in child.Elements())
                    {
                        Put(component, target, property, item);
                    }
                }
                else
                {
                    ContentPropertyAttribute content = type.GetCustomAttribute<ContentPropertyAttribute>();
                    Put(component, target, Property(type, content?.Name), child);
                }
            }
        }

        private static void Put(object component, object target, PropertyInfo property, XElement element)
        {
            Assembly assembly = component.GetType().Assembly;
            string xmlNamespace = element.Name.NamespaceName;
            IEnumerable<string> clrNamespaces = xmlNamespace.StartsWith("clr-namespace:")
                ? new[] { xmlNamespace.Substring("clr-namespace:".Length).Split(';')[0] }
                : assembly.GetCustomAttributes<XmlnsDefinitionAttribute>().Where(d => d.XmlNamespace == xmlNamespace).Select(d => d.ClrNamespace);
            Type type = clrNamespaces.Select(n => assembly.GetType(n + "." + element.Name.LocalName)).FirstOrDefault(t => t != null);
            if (type == null)
            {
                throw new InvalidOperationException("No type answers the element " + element.Name);
            }
            object value = Activator.CreateInstance(type);
            Fill(component, value, element);
            object current = property.GetValue(target);
            if (current is ResourceDictionary)
            {
                ((ResourceDictionary)current).Add(element.Attribute(X + "Key").Value, value);
            }
            else if (current is IList)
            {
                ((IList)current).Add(value);
            }
            else
            {
                property.SetValue(target, value);
            }
        }

        private static PropertyInfo Property(Type type, string name)
        {
            PropertyInfo property = type.GetProperty(name);
            return property ?? throw new InvalidOperationException(type.Name + " has no property " + name);
        }

        /// <summary>
        /// {Binding Path, Source={StaticResource Key}} is read once from the component's Resources.
        /// </summary>
        private static object Convert(object component, string text, Type type)
        {
            Match binding = Regex.Match(text, @"^\{Binding (\w+), Source=\{StaticResource (\w+)\}\}$");
            if (binding.Success)
            {
                // StaticResource is looked up only in the component's own Resources. Silverlight
                // also searches enclosing elements and Application.Resources.
                object source = ((FrameworkElement)component).Resources[binding.Groups[2].Value];
                return Property(source.GetType(), binding.Groups[1].Value).GetValue(source);
            }
            return type == typeof(Uri) ? new Uri(text, UriKind.Relative) : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
