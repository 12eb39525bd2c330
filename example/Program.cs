// The browser's part, which neither Silverlight nor CRM can play here: sets the page up as CRM would, opens the
// settings page the way its view does, and carries out one gesture a line from standard input as the view's
// bindings would. Start: dotnet run --project example -- http://127.0.0.1:5555/org
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Threading;
using CopyRecordSettingsAreaNew;
using CopyRecordSettingsAreaNew.Model;
using CopyRecordSettingsAreaNew.ViewModel;

namespace Example
{
    /// <summary>
    /// Reflection stands in for the view's bindings: a typed name must match a public ViewModel
    /// property exactly, case included.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// ViewModel list properties, printed in this order by Show and the only list names Find
        /// accepts; each item needs a bool IsChecked and a type that Name handles.
        /// </summary>
        private static readonly string[] Lists = { "EntCollection", "ExistingEntityCollection", "ExistingEntityAttributeCollection", "OneToNRel", "ExistingOneToNRel", "NtoNRel", "ExistingNtoNRel" };
        /// <summary>
        /// The only properties a 'name = value' line may set.
        /// </summary>
        private static readonly string[] Fields = { "StrCopyText", "StrCopySeperatorText", "ChkCopyPreFix" };

        public static void Main(string[] args)
        {
            // Needs the organization URL as the first argument.
            SetUpPage(args[0]);
            // Installed before the view model is built, so work it posts to the current
            // SynchronizationContext queues here and runs only inside PumpUntil.
            DispatcherSynchronizationContext dispatcher = DispatcherSynchronizationContext.Install();
            ViewModel viewModel = new ViewModelLocator().ViewModel;
            // Waits up to 60 seconds for the load to finish or a message box to appear; on timeout
            // the state is printed anyway.
            dispatcher.PumpUntil(() => viewModel.ShowDataSettingCompletedIndicatort || MessageBox.LastMessage != null, TimeSpan.FromSeconds(60));
            Show(viewModel);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                // For 'StrCopyText = Copy of' the name is the trimmed text before the first '=',
                // which is StrCopyText; without '=' it is the first word.
                PropertyInfo property = typeof(ViewModel).GetProperty(line.Contains('=') ? line.Split('=')[0].Trim() : words[0]);
                if (line.Contains('='))
                {
                    bool flag;
                    // Kept untrimmed, so the example above sets ' Copy of' with its leading space.
                    string value = line.Substring(line.IndexOf('=') + 1);
                    // A bool value must parse first, so Convert.ChangeType can't throw on a value
                    // such as yes.
                    if (property == null || !Fields.Contains(property.Name) || (property.PropertyType == typeof(bool) && !bool.TryParse(value, out flag)))
                        Console.WriteLine("No such property or value: " + line);
                    else
                        property.SetValue(viewModel, Convert.ChangeType(value, property.PropertyType));
                }
                else if (words[0] == "show")
                    Show(viewModel);
                else if ((words[0] == "tick" || words[0] == "untick") && words.Length == 3)
                {
                    object item = Find(viewModel, words[1], words[2]);
                    if (item != null)
                        item.GetType().GetProperty("IsChecked").SetValue(item, words[0] == "tick");
                }
                else if (property == null || property.PropertyType != typeof(DelegateCommand) || words.Length == 2)
                    Console.WriteLine("No such gesture: " + line);
                else
                {
                    // Three words pass the found item as the command parameter; any other count
                    // except two passes null.
                    object item = words.Length == 3 ? Find(viewModel, words[1], words[2]) : null;
                    if (words.Length == 3 && item == null)
                        continue;
                    // Cleared so the wait below stops only on a message from this command.
                    MessageBox.LastMessage = null;
                    ((DelegateCommand)property.GetValue(viewModel)).Execute(item);
                    if (words[0] == "Save" || words[0] == "Reset")
                        dispatcher.PumpUntil(() => HtmlPage.Window.NavigatedTo != null || MessageBox.LastMessage != null, TimeSpan.FromSeconds(60));
                }
                // The stub window only records a navigation, so the session ends here instead of
                // reloading.
                if (HtmlPage.Window.NavigatedTo != null)
                {
                    Console.WriteLine("The page navigates to " + HtmlPage.Window.NavigatedTo + ": run again to see it reloaded.");
                    return;
                }
            }
        }
        /// <summary>
        /// Sets the page up as CRM hosts the web resource: its document URI under the organization, and a window
        /// whose Xrm.Page.context.getClientUrl() gives the organization's URL.
        /// </summary>
        public static void SetUpPage(string organizationUrl)
        {
            ScriptObject context = new ScriptObject();
            // A Func<string> because the stub's Invoke calls stored delegates with DynamicInvoke.
            context.SetProperty("getClientUrl", new Func<string>(() => organizationUrl));
            ScriptObject page = new ScriptObject();
            page.SetProperty("context", context);
            ScriptObject xrm = new ScriptObject();
            xrm.SetProperty("Page", page);
            HtmlPage.Window = new HtmlWindow();
            HtmlPage.Window.SetProperty("Xrm", xrm);
            // For example, an organization URL ending in /org gives
            // .../org/WebResources/mtccp_/CopyRecordSet/CopyRecordSettingsAreaNew.html.
            HtmlPage.Document = new HtmlDocument { DocumentUri = new Uri(organizationUrl + "/WebResources/mtccp_/CopyRecordSet/CopyRecordSettingsAreaNew.html") };
            MessageBox.LastMessage = null;
        }
        private static void Show(ViewModel viewModel)
        {
            foreach (string list in Lists)
            {
                IEnumerable items = (IEnumerable)typeof(ViewModel).GetProperty(list).GetValue(viewModel);
                // A null collection prints empty; otherwise a line reads like 'EntCollection: [x]
                // account, [ ] contact'.
                Console.WriteLine(list + ": " + (items == null ? "" : string.Join(", ", items.Cast<object>().Select(item => ((bool)item.GetType().GetProperty("IsChecked").GetValue(item) ? "[x] " : "[ ] ") + Name(item)))));
            }
            foreach (string field in Fields.Concat(new[] { "ShowRetrievingIndicatort", "ShowBusyIndicator", "ShowImporIndicatort", "ShowDataSettingCompletedIndicatort" }))
                Console.WriteLine(field + " = " + typeof(ViewModel).GetProperty(field).GetValue(viewModel));
        }
        private static object Find(ViewModel viewModel, string list, string name)
        {
            IEnumerable items = Lists.Contains(list) ? (IEnumerable)typeof(ViewModel).GetProperty(list).GetValue(viewModel) : null;
            // Takes the first item whose Name matches exactly; gives null when the list name is
            // unknown, its collection is null or nothing matches.
            object found = items == null ? null : items.Cast<object>().FirstOrDefault(item => Name(item) == name);
            if (found == null)
                Console.WriteLine("No item " + name + " in " + list);
            return found;
        }
        public static string Name(object item)
        {
            if (item is NewEntityGrid)
                return ((NewEntityGrid)item).Text;
            if (item is EntAttributeCollection)
                return ((EntAttributeCollection)item).LogicalName;
            if (item is OneToNRelation)
                return ((OneToNRelation)item).OnetoNRName;
            // Any other item type throws InvalidCastException here.
            return ((NtoNRelation)item).NtoNRName;
        }
    }
}
