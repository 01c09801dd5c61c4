// Stands in for the Silverlight plug-in runtime (no renderer): builds a component from the XAML
// embedded in its assembly, as Application.LoadComponent does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class XamlParseException : Exception
    {
        public XamlParseException(string message)
            : base(message)
        {
        }
    }

    internal class XamlLoader
    {
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string Component = ";component/";

        /// <summary>
        /// The element types of the default XAML namespace, by name.
        /// </summary>
        private static readonly Dictionary<string, Type> PresentationTypes = typeof(XamlLoader).Assembly.GetExportedTypes()
            .Where(t => !t.IsAbstract && t.Namespace != "System.Windows.Interop" && t.Namespace != "System.Windows.Browser")
            .ToDictionary(t => t.Name);

        private readonly object _component;
        private readonly Assembly _assembly;
        private readonly Dictionary<string, object> _names = new Dictionary<string, object>();

        private XamlLoader(object component, Assembly assembly)
        {
            _component = component;
            _assembly = assembly;
        }

        /// <summary>
        /// Reads "/Assembly;component/path.xaml" from that assembly's embedded resources and
        /// builds it onto the component, whose names FindName then finds.
        /// </summary>
        internal static void LoadComponent(object component, Uri resourceLocator)
        {
            string location = resourceLocator.OriginalString.TrimStart('/');
            int split = location.IndexOf(Component, StringComparison.Ordinal);
            Assembly assembly = Assembly.Load(location.Substring(0, split));
            string path = location.Substring(split + Component.Length);
            XElement root;
            using (Stream stream = assembly.GetManifestResourceStream(path))
                root = XDocument.Load(stream).Root;
            XamlLoader loader = new XamlLoader(component, assembly);
            FrameworkElement element = component as FrameworkElement;
            if (element != null)
                element.NameScope = loader._names;
            loader.Fill(component, root);
        }

        private void Fill(object target, XElement element)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration)
                    continue;
                if (attribute.Name.NamespaceName == XamlNamespace)
                {
                    if (attribute.Name.LocalName == "Name")
                        Register(attribute.Value, target);
                    continue;
                }
                SetMember(target, attribute.Name.LocalName, attribute.Value);
            }
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                int dot = name.IndexOf('.');
                if (dot >= 0)
                {
                    PropertyInfo property = target.GetType().GetProperty(name.Substring(dot + 1));
                    // A property element naming a property this runtime lacks is dropped along
                    // with all its children. Silverlight would stop with a parse error.
                    if (property != null)
                        Add(target, property, child.Elements());
                    continue;
                }
                ContentPropertyAttribute content = target.GetType().GetCustomAttribute<ContentPropertyAttribute>(true);
                Add(target, target.GetType().GetProperty(content.Name), new[] { child });
            }
        }

        /// <summary>
        /// Adds the elements to a collection or dictionary property, or sets the property to
        /// the element.
        /// </summary>
        private void Add(object target, PropertyInfo property, IEnumerable<XElement> elements)
        {
            object current = property.GetValue(target);
            foreach (XElement element in elements)
            {
                object value = Create(element);
                if (current is IDictionary)
                    ((IDictionary)current).Add(Key(element), value);
                else if (current is IList)
                    ((IList)current).Add(value);
                else
                    property.SetValue(target, value);
            }
        }

        private static string Key(XElement element)
        {
            XNamespace x = XamlNamespace;
            XAttribute key = element.Attribute(x + "Key") ?? element.Attribute(x + "Name");
            return key == null ? null : key.Value;
        }

        private object Create(XElement element)
        {
            object created = Activator.CreateInstance(Resolve(element.Name));
            Fill(created, element);
            return created;
        }

        /// <summary>
        /// The default namespace holds this runtime's types; "clr-namespace:N" (with
        /// ";assembly=A", or else the component's own assembly) holds others.
        /// </summary>
        private Type Resolve(XName name)
        {
            const string clr = "clr-namespace:";
            string ns = name.NamespaceName;
            Type type;
            if (ns.StartsWith(clr, StringComparison.Ordinal))
            {
                string[] parts = ns.Substring(clr.Length).Split(new[] { ";assembly=" }, StringSplitOptions.None);
                Assembly assembly = parts.Length > 1 ? Assembly.Load(parts[1]) : _assembly;
                type = assembly.GetType(parts[0] + "." + name.LocalName);
            }
            else
            {
                PresentationTypes.TryGetValue(name.LocalName, out type);
            }
            if (type == null)
                throw new XamlParseException("Unknown element type " + name);
            return type;
        }

        private void Register(string name, object target)
        {
            _names[name] = target;
            FrameworkElement element = target as FrameworkElement;
            if (element != null)
                element.Name = name;
        }

        /// <summary>
        /// Sets a property, an attached property (Owner.Property) or joins an event to the
        /// component's method of that name. A property that this runtime lacks is skipped.
        /// </summary>
        private void SetMember(object target, string name, string value)
        {
            int dot = name.IndexOf('.');
            if (dot >= 0)
            {
                Type owner;
                PresentationTypes.TryGetValue(name.Substring(0, dot), out owner);
                // The owner is looked up only among this runtime's types. An attached property
                // that belongs to a type from a clr-namespace is therefore skipped, where
                // Silverlight would set it.
                MethodInfo setter = owner == null ? null : owner.GetMethod("Set" + name.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static);
                if (setter != null)
                    setter.Invoke(null, new[] { target, Convert(value, setter.GetParameters()[1].ParameterType) });
                return;
            }
            EventInfo ev = target.GetType().GetEvent(name);
            if (ev != null)
            {
                MethodInfo handler = _component.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, _component, handler));
                return;
            }
            // Silverlight rejects an attribute that names no property or event with a
            // XamlParseException, but here it is ignored. A value in braces such as
            // {StaticResource Key} is not evaluated either; it is converted as literal text.
            PropertyInfo property = target.GetType().GetProperty(name);
            if (property != null && property.CanWrite)
                property.SetValue(target, Convert(value, property.PropertyType));
        }

        private static object Convert(string value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string) || type == typeof(object))
                return value;
            if (type.IsEnum)
                return Enum.Parse(type, value);
            if (type == typeof(Color))
                return ParseColor(value);
            if (type == typeof(Brush))
                return new SolidColorBrush(ParseColor(value));
            if (type == typeof(TimeSpan))
                return TimeSpan.Parse(value, CultureInfo.InvariantCulture);
            // Types with no case above reach ChangeType. It turns the string into primitives such
            // as double, int or bool and throws for any other target type, where Silverlight would
            // use that type's converter.
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "#AARRGGBB", "#RRGGBB" or a name from Colors.
        /// </summary>
        private static Color ParseColor(string value)
        {
            if (!value.StartsWith("#", StringComparison.Ordinal))
            {
                PropertyInfo named = typeof(Colors).GetProperty(value);
                if (named == null)
                    throw new XamlParseException("Unknown colour " + value);
                return (Color)named.GetValue(null);
            }
            uint argb = uint.Parse(value.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (value.Length == 7)
                argb |= 0xFF000000;
            return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }
    }
}

// The game's files import these namespaces but use nothing from them; a type in each lets the
// imports stand.
namespace System.Windows.Ink
{
    internal class ImportedNamespace
    {
    }
}

namespace System.Windows.Documents
{
    internal class ImportedNamespace
    {
    }
}

namespace System.Windows.Media.Imaging
{
    internal class ImportedNamespace
    {
    }
}
