// Stand-in for the maker's MTC.RibbonEditor library, written from the one call in ViewModel.Save_Cmd: no CRM
// solution import here. For each entity it builds the ribbon diff from the elements handed in and posts it to
// the CRM stand-in (serverUri + "/RibbonDiffXml/" + entity), then answers the callback on the caller's thread.
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace MTC.RibbonEditor
{
    public delegate void RequestCompletedDel(object sender, MTC.RibbonEditor.CRMService.ExecuteCompletedEventArgs e);

    public class RibbonEditor
    {
        public void Import(string solutionName, string[] schemaNames, string[] logicalNames, XElement[] customActions, XElement[] commandDefinitions, XElement[] enableRules, XElement[] displayRules, bool[] tf, bool[] ft, RequestCompletedDel requestCompleted, Uri serverUri, bool isNew)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            HttpClient client = new HttpClient();
            Task[] posts = new Task[logicalNames.Length];
            for (int i = 0; i < logicalNames.Length; i++)
            {
                XElement ribbonDiff = new XElement("RibbonDiffXml",
                    new XElement("CustomActions", customActions),
                    new XElement("CommandDefinitions", commandDefinitions),
                    new XElement("RuleDefinitions", new XElement("EnableRules", enableRules), new XElement("DisplayRules", displayRules)));
                string content = ribbonDiff.ToString().Replace("{0}", logicalNames[i]);
                posts[i] = client.PostAsync(serverUri.ToString().TrimEnd('/') + "/RibbonDiffXml/" + logicalNames[i], new StringContent(content)).ContinueWith(post => post.Result.EnsureSuccessStatusCode());
            }
            Task.WhenAll(posts).ContinueWith(all =>
            {
                Exception error = all.Exception == null ? null : all.Exception.Flatten().InnerExceptions.First();
                SendOrPostCallback callback = state => requestCompleted(this, new MTC.RibbonEditor.CRMService.ExecuteCompletedEventArgs(error, false, null));
                if (context != null)
                    context.Post(callback, null);
                else
                    callback(null);
            });
        }
    }
}

namespace MTC.RibbonEditor.CRMService
{
    public class ExecuteCompletedEventArgs : AsyncCompletedEventArgs
    {
        public ExecuteCompletedEventArgs(Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
        }
    }
}
