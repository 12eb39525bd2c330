// Stand-in for Silverlight's System.Windows.Browser (the HTML bridge): the page that hosts the plug-in.
// The host sets up the window (its Xrm object) and the document (its URI); a navigation is only recorded.
using System;
using System.Collections.Generic;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; set; }

        public static HtmlDocument Document { get; set; }
    }

    public class ScriptObject
    {
        private Dictionary<string, object> properties = new Dictionary<string, object>();

        public object GetProperty(string name)
        {
            object value;
            return this.properties.TryGetValue(name, out value) ? value : null;
        }
        public void SetProperty(string name, object value)
        {
            this.properties[name] = value;
        }
        public object Invoke(string name, params object[] args)
        {
            return ((Delegate)this.GetProperty(name)).DynamicInvoke(args);
        }
    }

    public class HtmlWindow : ScriptObject
    {
        public Uri NavigatedTo { get; private set; }

        public void Navigate(Uri navigateToUri)
        {
            this.NavigatedTo = navigateToUri;
        }
    }

    public class HtmlDocument
    {
        public Uri DocumentUri { get; set; }
    }
}
