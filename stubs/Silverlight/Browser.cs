// Stands in for the Silverlight plug-in runtime (no renderer): a small model of the page that
// holds the plug-in. There is no browser, so what the game puts into the page is reported to
// the host instead.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Interop;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        private static HtmlDocument _document;
        private static HtmlElement _plugin;
        private static HtmlWindow _window;

        /// <summary>
        /// Whether the page lets the plug-in reach it (the HTML bridge).
        /// </summary>
        public static bool IsEnabled { get; private set; }

        public static HtmlDocument Document
        {
            get { return Bridge(_document); }
        }

        public static HtmlElement Plugin
        {
            get { return Bridge(_plugin); }
        }

        public static HtmlWindow Window
        {
            get { return Bridge(_window); }
        }

        private static T Bridge<T>(T part)
        {
            if (!IsEnabled)
                throw new InvalidOperationException("The HTML bridge is off for this plug-in.");
            return part;
        }

        /// <summary>
        /// A page whose body holds a div that holds the plug-in's object element.
        /// </summary>
        internal static void Open(bool isEnabled, string pluginId)
        {
            IsEnabled = isEnabled;
            _document = new HtmlDocument();
            _window = new HtmlWindow();
            HtmlElement host = _document.CreateElement("div");
            host.Id = pluginId + "Host";
            _document.Body.Insert(host, null);
            _plugin = _document.CreateElement("object");
            _plugin.Id = pluginId;
            host.Insert(_plugin, null);
        }
    }

    public class HtmlDocument
    {
        internal readonly HtmlElement Body = new HtmlElement("body");

        internal HtmlDocument()
        {
        }

        public HtmlElement CreateElement(string tagName)
        {
            return new HtmlElement(tagName);
        }

        public HtmlElement GetElementById(string id)
        {
            return Body.Find(id);
        }
    }

    public class HtmlElement
    {
        private readonly List<HtmlElement> _children = new List<HtmlElement>();
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        internal HtmlElement(string tagName)
        {
            TagName = tagName;
        }

        public string TagName { get; private set; }

        public string Id { get; set; }

        public HtmlElement Parent { get; private set; }

        public void SetProperty(string name, object value)
        {
            _properties[name] = value;
        }

        /// <summary>
        /// An element's innerHTML is its children's markup when it has children, as a browser
        /// gives it; any other property is what was set.
        /// </summary>
        public object GetProperty(string name)
        {
            object value;
            if (name == "innerHTML" && _children.Count > 0)
                return string.Concat(_children.Select(c => "<" + c.TagName + " id=\"" + c.Id + "\">" + c.GetProperty(name) + "</" + c.TagName + ">"));
            _properties.TryGetValue(name, out value);
            return value;
        }

        /// <summary>
        /// Inserts the element before the reference element, and reports it to the host.
        /// </summary>
        public void AppendChild(HtmlElement element, HtmlElement referenceElement)
        {
            Insert(element, referenceElement);
            Interop.Plugin.Tell("page: " + element + " inserted into " + this + " before " + referenceElement);
        }

        /// <summary>
        /// Inserts the element before the reference element, or last when there is none.
        /// </summary>
        internal void Insert(HtmlElement element, HtmlElement referenceElement)
        {
            _children.Insert(referenceElement == null ? _children.Count : _children.IndexOf(referenceElement), element);
            element.Parent = this;
        }

        internal HtmlElement Find(string id)
        {
            if (Id == id)
                return this;
            foreach (HtmlElement child in _children)
            {
                HtmlElement found = child.Find(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        public override string ToString()
        {
            object html;
            _properties.TryGetValue("innerHTML", out html);
            return "<" + TagName + " id=\"" + Id + "\">" + (html == null ? "" : " (" + html.ToString().Length + " characters of HTML)");
        }
    }

    public class HtmlWindow
    {
        internal HtmlWindow()
        {
        }

        /// <summary>
        /// There is no script engine: the script is handed to the host.
        /// </summary>
        public object Eval(string code)
        {
            Interop.Plugin.Tell("page script: " + code);
            return null;
        }
    }
}
