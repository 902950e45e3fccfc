// Stand-in for the Silverlight runtime, with a small XAML loader, and for the browser plug-in that
// hosts an application (Plugin): only what the application calls.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Threading;
using System.Xml.Linq;
using Telerik.Windows.Controls;

namespace System.Windows
{
    /// <summary>
    /// Carries no data here, unlike Silverlight's StartupEventArgs, which exposes the InitParams
    /// given by the host page.
    /// </summary>
    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        public static void LoadComponent(object component, Uri xamlUri) => XamlLoader.Load(component, xamlUri);

        internal void OnStartup() => Startup?.Invoke(this, new StartupEventArgs());
        internal void OnExit() => Exit?.Invoke(this, EventArgs.Empty);
        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e) => UnhandledException?.Invoke(this, e);
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new();
        public Dispatcher Dispatcher { get; } = new();
    }

    public class UIElement
    {
        object dataContext;
        readonly List<(PropertyInfo Property, Binding Binding)> bindings = new();

        internal UIElement Parent { get; set; }
        internal List<UIElement> Children { get; } = new();
        internal Dictionary<string, object> Names { get; } = new();

        public object DataContext
        {
            get => dataContext ?? Parent?.DataContext;
            set { dataContext = value; Refresh(); }
        }

        public object FindName(string name) => Names.GetValueOrDefault(name);

        internal void Add(UIElement child)
        {
            child.Parent = this;
            Children.Add(child);
            child.Refresh();
        }

        internal void SetBinding(PropertyInfo property, Binding binding)
        {
            bindings.Add((property, binding));
            Refresh();
        }

        // Evaluates the bindings again, here and in each child that takes its DataContext from here.
        void Refresh()
        {
            foreach (var (property, binding) in bindings)
                property.SetValue(this, binding.Evaluate(DataContext));
            foreach (var child in Children.Where(c => c.dataContext == null))
                child.Refresh();
        }
    }

    public class DataTemplate
    {
        internal Func<object> Content;

        /// <summary>
        /// Returns UIElement here, where Silverlight's LoadContent returns DependencyObject.
        /// </summary>
        public UIElement LoadContent() => (UIElement)Content();
    }

    public static class Plugin
    {
        public static void Start(Application app) => app.OnStartup();

        public static void Exit(Application app) => app.OnExit();

        public static void Run(Application app, Action input)
        {
            try
            {
                input();
            }
            catch (Exception exception)
            {
                var e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                app.OnUnhandledException(e);
                if (!e.Handled)
                    throw;
            }
            var queue = Deployment.Current.Dispatcher.Queue;
            while (queue.Count > 0)
                queue.Dequeue()();
        }

        public static string Show(UIElement element) =>
            string.Join("\n", Items(element, 0).Select(i => new string(' ', 2 * i.Depth) + i.Item.Text));

        public static RadTreeViewItem Find(UIElement element, string text) =>
            Items(element, 0).Select(i => i.Item).FirstOrDefault(item => item.Text == text);

        static IEnumerable<(RadTreeViewItem Item, int Depth)> Items(UIElement element, int depth) =>
            element.Children.SelectMany(c => c is RadTreeViewItem item ? Items(c, depth + 1).Prepend((item, depth)) : Items(c, depth));
    }

    internal class XamlLoader
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly XNamespace Telerik = "http://schemas.telerik.com/2008/xaml/presentation";

        readonly object component;
        readonly Dictionary<string, object> resources = new();

        XamlLoader(object component) => this.component = component;

        // The URI reads "/Assembly;component/File.xaml".
        internal static void Load(object component, Uri xamlUri)
        {
            var parts = xamlUri.OriginalString.TrimStart('/').Split(";component/");
            using (var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
                new XamlLoader(component).Fill(component, XElement.Load(stream));
        }

        object Create(XElement xml)
        {
            var space = xml.Name.Namespace == Telerik ? "Telerik.Windows.Controls." : "System.Windows.Controls.";
            var element = Activator.CreateInstance(typeof(UIElement).Assembly.GetType(space + xml.Name.LocalName));
            Fill(element, xml);
            return element;
        }

        void Fill(object target, XElement xml)
        {
            foreach (var attribute in xml.Attributes())
            {
                string name = attribute.Name.LocalName, text = attribute.Value;
                var handler = target.GetType().GetEvent(name);
                if (attribute.Name == X + "Name")
                    ((UIElement)component).Names[text] = target;
                else if (handler != null)
                {
                    var method = component.GetType().GetMethod(text, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    handler.AddEventHandler(target, method.CreateDelegate(handler.EventHandlerType, component));
                }
                else if (!attribute.IsNamespaceDeclaration && attribute.Name.Namespace != X)
                {
                    var property = target.GetType().GetProperty(name);
                    var value = text.StartsWith("{StaticResource ") ? resources[text[16..^1]]
                        : text.StartsWith("{Binding") ? new Binding(text == "{Binding}" ? null : text[9..^1]) : (object)text;
                    if (value is Binding binding && property.PropertyType != typeof(Binding))
                        ((UIElement)target).SetBinding(property, binding);
                    else
                        property.SetValue(target, value);
                }
            }
            foreach (var child in xml.Elements())
            {
                if (child.Name.LocalName.EndsWith(".Resources"))
                {
                    foreach (var resource in child.Elements())
                        resources[resource.Attribute(X + "Key").Value] = Create(resource);
                }
                else if (target is DataTemplate template)
                    template.Content = () => Create(child);
                else
                    ((UIElement)target).Add((UIElement)Create(child));
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : UIElement { }

    /// <summary>
    /// Background is a plain string here, so the XAML text is stored as it is; in Silverlight it is
    /// a Brush converted from the attribute.
    /// </summary>
    public class Grid : UIElement { public string Background { get; set; } }

    public class TextBlock : UIElement { public string Text { get; set; } }
}

namespace System.Windows.Data
{
    public class Binding
    {
        readonly string path;

        public Binding(string path) => this.path = path;

        /// <summary>
        /// The path names a single public property of the source, read by reflection. A dotted or
        /// indexed path, which Silverlight's Binding follows step by step, finds no property here
        /// and fails with a null reference.
        /// </summary>
        internal object Evaluate(object source) =>
            path == null || source == null ? source : source.GetType().GetProperty(path).GetValue(source);
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal readonly Queue<Action> Queue = new();

        /// <summary>
        /// Only queues the action and returns nothing here, and the action runs when Plugin.Run
        /// empties the queue after the input. Silverlight's BeginInvoke returns a
        /// DispatcherOperation and runs the action later on the UI thread.
        /// </summary>
        public void BeginInvoke(Action action) => Queue.Enqueue(action);
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage { public static HtmlWindow Window { get; } = new(); }

    public class HtmlWindow
    {
        readonly Jint.Engine engine = new();

        // Runs the script in place of the browser's engine, which reports an error that the script
        // throws as a script error.
        public object Eval(string code)
        {
            try
            {
                return engine.Evaluate(code).ToObject();
            }
            catch (Jint.Runtime.JavaScriptException e)
            {
                Console.Error.WriteLine("Script error: " + e.Message);
                throw new InvalidOperationException(e.Message, e);
            }
        }
    }
}
