/*
 * Runs the settings page's view model end to end against a local OrganizationServer. Each test
 * starts the server on a free loopback port with a metadata file, seeds settings records straight
 * into its Records, creates a ViewModel and drives its commands as the view would. Replies come
 * back through the DispatcherSynchronizationContext that Serve installs, so the test thread pumps
 * it until a condition holds or thirty seconds pass. Results are read from the view model's
 * collections, from the server's Records and RibbonDiffs, and from HtmlPage and MessageBox. Serve
 * runs first in every test, and Dispose clears the context and stops the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Threading;
using System.Xml.Linq;
using CopyRecordSettingsAreaNew;
using CopyRecordSettingsAreaNew.CrmService;
using CopyRecordSettingsAreaNew.ViewModel;
using CrmServer;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test opens the settings page as the example hosts it, against the CRM stand-in on a free loopback port,
    /// and executes the view model's commands with the items the view hands them.
    /// </summary>
    public class SettingsPageTests : IDisposable
    {
        /// <summary>
        /// This is the upper bound for each Pump; a condition still false by then fails the test
        /// with 'timed out'.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);
        /// <summary>
        /// The metadata file is read from beside the test assembly; the test that needs different
        /// metadata writes a changed copy to a temp file and leaves this one as it is.
        /// </summary>
        private static readonly string SampleMetadata = Path.Combine(AppContext.BaseDirectory, "metadata.xml");
        /// <summary>
        /// Serve sets this. Tests seed and read its Records, locking it around each access, and
        /// read its RibbonDiffs.
        /// </summary>
        private OrganizationServer server;
        /// <summary>
        /// This is the server URL plus '/org', kept so that a test can set the page up again before
        /// opening a second view model.
        /// </summary>
        private string organizationUrl;
        /// <summary>
        /// Serve installs this on the test thread; callbacks posted to it run only while Pump or
        /// PumpUntil drains it.
        /// </summary>
        private DispatcherSynchronizationContext dispatcher;

        /// <summary>
        /// xUnit calls this after each test. Clearing the context keeps a later test on this thread
        /// from posting to a dispatcher nobody pumps.
        /// </summary>
        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(null);
            this.server.Dispose();
        }

        [Fact]
        public void OpeningThePageListsTheEntitiesAndTheSavedSettings()
        {
            this.Serve(SampleMetadata);
            // A record seeded before the page opens makes contact a configured entity.
            this.Saved("contact");
            ViewModel page = new ViewModelLocator().ViewModel;
            // The indicator is already on straight after construction, before any reply has been
            // pumped.
            Assert.True(page.ShowRetrievingIndicatort);
            // Passing the page makes Open pump this view model's pending calls instead of creating
            // another.
            this.Open(page);
            // audit is not valid for Advanced Find, systemuser is on the exclusion list, and the settings entity is left out
            Assert.Equal("account,opportunity", Names(page.EntCollection));
            Assert.Equal("contact", Names(page.ExistingEntityCollection));
            // A saved record without copy fields leaves the page at 'Copy', '_' and prefix on.
            Assert.Equal(new object[] { "Copy", "_", true }, new object[] { page.StrCopyText, page.StrCopySeperatorText, page.ChkCopyPreFix });
            Assert.False(page.ShowRetrievingIndicatort);
            Assert.True(page.ShowDataSettingCompletedIndicatort);

            // A second record carrying copy text 'Kopie' (Saved adds '-' and prefix off) is opened
            // on a new view model; the page then shows those copy settings, and account leaves the
            // choosable grid.
            this.Saved("account", copy: "Kopie");
            page = this.Open();
            Assert.Equal("opportunity", Names(page.EntCollection));
            Assert.Equal("account,contact", Names(page.ExistingEntityCollection));
            Assert.Equal(new object[] { "Kopie", "-", false }, new object[] { page.StrCopyText, page.StrCopySeperatorText, page.ChkCopyPreFix });
        }

        [Fact]
        public void ChoosingEntitiesMovesThemBetweenTheGrids()
        {
            this.Serve(SampleMetadata);
            ViewModel page = this.Open();
            // ChkAll ticks every item in the choosable grid, and UnChkAll clears every tick.
            page.ChkAll.Execute(null);
            Assert.Equal("account,contact,opportunity", Names(page.EntCollection, true));
            page.UnChkAll.Execute(null);
            Assert.Equal("", Names(page.EntCollection, true));

            // Ticking sets IsChecked directly, as the grid's check box binding would, before the
            // move command reads the ticks.
            Tick(page.EntCollection, "contact", "account");
            page.SendToExistingGrid.Execute(null);
            Assert.Equal("opportunity", Names(page.EntCollection));
            Assert.Equal("account,contact", Names(page.ExistingEntityCollection));
            // The moved items arrive unticked.
            Assert.Equal("", Names(page.ExistingEntityCollection, true));
            // Global holds the configured entities that Save works from. The items move in grid
            // order, account then contact, not in the order they were ticked.
            Assert.Equal(new[] { "account", "contact" }, page.Global.Select(item => item.LogicalName));

            Tick(page.ExistingEntityCollection, "contact");
            // Moving contact back also drops it from Global.
            page.SendToNewEntityGrid.Execute(null);
            Assert.Equal("contact,opportunity", Names(page.EntCollection));
            Assert.Equal("account", Names(page.ExistingEntityCollection));
            Assert.Equal(new[] { "account" }, page.Global.Select(item => item.LogicalName));
        }

        [Fact]
        public void OpeningAConfiguredEntityListsItsAttributesAndRelationships()
        {
            this.Serve(SampleMetadata);
            // The record excludes telephone1 and keeps one relationship of each kind. Each list
            // ends in ';', the form Save itself writes.
            this.Saved("account", "telephone1;", "contact_customer_accounts;", "accountleads_association;");
            ViewModel page = this.Open();
            // Contact is configured too, so that there is a second entity to switch to.
            Tick(page.EntCollection, "contact");
            page.SendToExistingGrid.Execute(null);
            Click(page.ExistingEntityCollection, "account", page.ChkExistingEntity);
            // the primary id, an attribute without a display label and one not valid for create are left out
            Assert.Equal("name,telephone1,websiteurl", Names(page.ExistingEntityAttributeCollection.OrderBy(item => item.LogicalName)));
            // A ticked attribute is an excluded one, so only telephone1 from the saved record
            // shows ticked.
            Assert.Equal("telephone1", Names(page.ExistingEntityAttributeCollection, true));
            // not valid for Advanced Find, and referencing an entity that is not listed
            Assert.Equal("opportunity_customer_accounts", Names(page.OneToNRel));
            Assert.Equal("contact_customer_accounts", Names(page.ExistingOneToNRel));
            Assert.Equal("", Names(page.NtoNRel));
            Assert.Equal("accountleads_association", Names(page.ExistingNtoNRel));

            // Contact has no saved record, so its existing N:N grid stays null rather than empty.
            Click(page.ExistingEntityCollection, "contact", page.ChkExistingEntity);
            Assert.Equal("contact", Names(page.ExistingEntityCollection, true));
            Assert.Equal("opportunity_customer_contacts", Names(page.OneToNRel));
            Assert.Equal("contactleads_association", Names(page.NtoNRel));
            Assert.Null(page.ExistingNtoNRel);

            // Switching back shows account's exclusion again.
            Click(page.ExistingEntityCollection, "account", page.ChkExistingEntity);
            Assert.Equal("name,telephone1,websiteurl", Names(page.ExistingEntityAttributeCollection.OrderBy(item => item.LogicalName)));
            Assert.Equal("telephone1", Names(page.ExistingEntityAttributeCollection, true));

            // This command takes the item itself as its parameter. Afterwards the attribute and
            // 1:N grids are emptied and the existing 1:N grid is null.
            page.UnChkExistingEntity.Execute(Item(page.ExistingEntityCollection, "account"));
            Assert.Empty(page.ExistingEntityAttributeCollection);
            Assert.Empty(page.OneToNRel);
            Assert.Null(page.ExistingOneToNRel);
        }

        [Fact]
        public void LeavingAnAttributeOutMarksItInTheSettings()
        {
            this.Serve(SampleMetadata);
            ViewModel page = this.Open();
            Tick(page.EntCollection, "account");
            page.SendToExistingGrid.Execute(null);
            Click(page.ExistingEntityCollection, "account", page.ChkExistingEntity);
            // Ticking an attribute through its command records it as excluded on the entity's
            // entry in Global.
            Click(page.ExistingEntityAttributeCollection, "websiteurl", page.ChkExistingEntityAttribute);
            Assert.Equal("websiteurl", Names(page.Global.Single().EntityAttributeCollection, true));

            // Click with false unticks the item before the same command runs, which takes
            // websiteurl back out of the exclusions.
            Click(page.ExistingEntityAttributeCollection, "websiteurl", page.ChkExistingEntityAttribute, false);
            Assert.Equal("", Names(page.Global.Single().EntityAttributeCollection, true));
        }

        [Fact]
        public void OneToNRelationshipsMoveBetweenTheGrids()
        {
            this.Serve(SampleMetadata);
            ViewModel page = this.OpenEntity("account");
            page.ChkAll1ToN.Execute(null);
            Assert.Equal("contact_customer_accounts,opportunity_customer_accounts", Names(page.OneToNRel, true));
            page.UnChkAll1ToN.Execute(null);
            Assert.Equal("", Names(page.OneToNRel, true));

            Tick(page.OneToNRel, "contact_customer_accounts");
            page.SendToExisting1toN.Execute(null);
            Assert.Equal("opportunity_customer_accounts", Names(page.OneToNRel));
            Assert.Equal("contact_customer_accounts", Names(page.ExistingOneToNRel));
            // A moved relationship is also recorded on the entity's entry in Global, which is
            // where the stored mtccp_1n comes from.
            Assert.Equal("contact_customer_accounts", Names(page.Global.Single().OneToNCollection));
            page.ChkAllExs1ToN.Execute(null);
            Assert.Equal("contact_customer_accounts", Names(page.ExistingOneToNRel, true));
            page.UnChkAllExs1ToN.Execute(null);
            Assert.Equal("", Names(page.ExistingOneToNRel, true));

            Tick(page.ExistingOneToNRel, "contact_customer_accounts");
            page.SendToNew1ToN.Execute(null);
            // Moving it back returns it to the candidates and removes it from Global.
            Assert.Equal("contact_customer_accounts,opportunity_customer_accounts", Names(page.OneToNRel));
            Assert.Equal("", Names(page.Global.Single().OneToNCollection));
        }

        [Fact]
        public void NToNRelationshipsMoveBetweenTheGrids()
        {
            this.Serve(SampleMetadata);
            ViewModel page = this.OpenEntity("contact");
            // The N:N flow is the same as for 1:N, on contact, whose single N:N relationship
            // leaves the candidate grid empty once moved.
            page.ChkAllNToN.Execute(null);
            Assert.Equal("contactleads_association", Names(page.NtoNRel, true));
            page.UnChkAllNToN.Execute(null);
            Assert.Equal("", Names(page.NtoNRel, true));

            Tick(page.NtoNRel, "contactleads_association");
            page.SendToExistingNToN.Execute(null);
            Assert.Equal("", Names(page.NtoNRel));
            Assert.Equal("contactleads_association", Names(page.ExistingNtoNRel));
            Assert.Equal("contactleads_association", Names(page.Global.Single().NToNCollection));
            page.ChkAllExsNToN.Execute(null);
            Assert.Equal("contactleads_association", Names(page.ExistingNtoNRel, true));
            page.UnChkAllExsNToN.Execute(null);
            Assert.Equal("", Names(page.ExistingNtoNRel, true));

            Tick(page.ExistingNtoNRel, "contactleads_association");
            page.SendToNewNToN.Execute(null);
            Assert.Equal("contactleads_association", Names(page.NtoNRel));
            Assert.Equal("", Names(page.Global.Single().NToNCollection));
        }

        [Fact]
        public void SavingImportsTheButtonsAndStoresTheSettings()
        {
            this.Serve(SampleMetadata);
            // Two saved records are seeded: account with copy text and contact without.
            Guid account = this.Saved("account", copy: "Kopie");
            Guid contact = this.Saved("contact");
            ViewModel page = this.Open();
            // account is moved back and chosen again: Save updates its saved record
            Tick(page.ExistingEntityCollection, "account", "contact");
            page.SendToNewEntityGrid.Execute(null);
            Tick(page.EntCollection, "opportunity", "account");
            page.SendToExistingGrid.Execute(null);
            // The re-chosen account keeps the id of its saved record, so Save updates that record
            // instead of creating one.
            Assert.Equal(account, page.Global.Single(item => item.LogicalName == "account").RecordId);
            Click(page.ExistingEntityCollection, "account", page.ChkExistingEntity);
            Click(page.ExistingEntityAttributeCollection, "telephone1", page.ChkExistingEntityAttribute);
            Tick(page.OneToNRel, "contact_customer_accounts");
            page.SendToExisting1toN.Execute(null);
            // Copy text, a space separator and prefix on are set through the properties, and every
            // record Save writes carries them.
            page.StrCopyText = "Copy of";
            page.StrCopySeperatorText = " ";
            page.ChkCopyPreFix = true;
            page.Save.Execute(null);
            // Each part of the condition comes from a separate reply, so all three are awaited:
            // the navigation, contact's record deleted (two left), and account's record updated
            // with the new copy text.
            this.Pump(() => HtmlPage.Window.NavigatedTo != null && this.Stored().Count == 2 && this.Stored()[account].StartsWith("account|account|Copy of"));
            // The page navigates to its own URI, which reloads it.
            Assert.Equal(HtmlPage.Document.DocumentUri, HtmlPage.Window.NavigatedTo);

            // A ribbon diff is posted only for the configured entities, one per name.
            Assert.Equal(new[] { "account", "opportunity" }, this.server.RibbonDiffs.Keys.OrderBy(name => name));
            foreach (KeyValuePair<string, string> ribbonDiff in this.server.RibbonDiffs)
            {
                XElement diff = XElement.Parse(ribbonDiff.Value);
                // RibbonEditor.Import replaces each '{0}' in the serialized diff with the entity
                // name, so every Id under CustomActions is expected to carry '.account.' or
                // '.opportunity.'.
                Assert.All(diff.Element("CustomActions").Descendants().Select(element => (string)element.Attribute("Id")).Where(id => id != null), id => Assert.Contains("." + ribbonDiff.Key + ".", id));
                Assert.Equal(3, diff.Element("RuleDefinitions").Element("EnableRules").Elements().Count());
                Assert.Equal(3, diff.Element("CommandDefinitions").Elements().Count());
            }
            Dictionary<Guid, string> stored = this.Stored();
            Assert.False(stored.ContainsKey(contact));
            // The parts follow the field order in Stored: entity, name, copy text, separator,
            // prefix, exclusions, 1:N and N:N. The new opportunity record has empty lists.
            Assert.Equal("opportunity|opportunity|Copy of| |True|||", stored.Single(record => record.Key != account).Value);
            Assert.Equal("account|account|Copy of| |True|telephone1;|contact_customer_accounts;|", stored[account]);

            // The page is set up afresh before a second view model reads back what Save stored.
            Program.SetUpPage(this.organizationUrl);
            page = this.Open();
            Assert.Equal("account,opportunity", Names(page.ExistingEntityCollection));
            Assert.Equal("contact", Names(page.EntCollection));
            Assert.Equal(new object[] { "Copy of", " ", true }, new object[] { page.StrCopyText, page.StrCopySeperatorText, page.ChkCopyPreFix });
            Click(page.ExistingEntityCollection, "account", page.ChkExistingEntity);
            Assert.Equal("telephone1", Names(page.ExistingEntityAttributeCollection, true));
            Assert.Equal("contact_customer_accounts", Names(page.ExistingOneToNRel));
        }

        [Fact]
        public void SavingWithNoConfiguredEntityDeletesTheSettingsMovedBack()
        {
            this.Serve(SampleMetadata);
            this.Saved("account");
            ViewModel page = this.Open();
            Tick(page.ExistingEntityCollection, "account");
            page.SendToNewEntityGrid.Execute(null);
            // With no configured entity, Save still deletes the record of the entity moved back
            // and navigates, but it posts no ribbon diff.
            page.Save.Execute(null);
            this.Pump(() => HtmlPage.Window.NavigatedTo != null);
            Assert.Empty(this.Stored());
            Assert.Empty(this.server.RibbonDiffs);
        }

        [Fact]
        public void SavingNavigatesOnlyOnceEveryCallHasSucceeded()
        {
            // another administrator deleted a settings record meanwhile: its Update, then its Delete, fails while the other call succeeds
            this.Serve(SampleMetadata);
            Guid account = this.Saved("account");
            ViewModel page = this.Open();
            // Removing the record behind the view model's back makes its later Update fail with
            // 'Does Not Exist'.
            lock (this.server.Records)
                this.server.Records.Remove(account);
            // Opportunity is added so that a Create succeeds alongside the failing call.
            Tick(page.EntCollection, "opportunity");
            page.SendToExistingGrid.Execute(null);
            page.Save.Execute(null);
            // The pump runs until the error is shown and the opportunity record exists; account's
            // record is gone, so the count is one.
            this.Pump(() => MessageBox.LastMessage != null && this.Stored().Count == 1);
            // A condition that never holds drains callbacks for another 300 ms, so a navigation
            // queued after the error would show in the asserts below.
            this.dispatcher.PumpUntil(() => false, TimeSpan.FromMilliseconds(300));
            // The shown text is 'ErrorOccured :' followed by the server's fault message.
            Assert.Equal("ErrorOccured :mtccp_copyrecordsetsettings With Id = " + account + " Does Not Exist", MessageBox.LastMessage);
            Assert.Null(HtmlPage.Window.NavigatedTo);

            // The second case starts on a fresh page: contact is saved, removed from the server,
            // and moved back, so Save's Delete fails.
            Program.SetUpPage(this.organizationUrl);
            Guid contact = this.Saved("contact");
            page = this.Open();
            lock (this.server.Records)
                this.server.Records.Remove(contact);
            Tick(page.ExistingEntityCollection, "contact");
            page.SendToNewEntityGrid.Execute(null);
            page.Save.Execute(null);
            this.Pump(() => MessageBox.LastMessage != null);
            this.dispatcher.PumpUntil(() => false, TimeSpan.FromMilliseconds(300));
            Assert.Equal("ErrorOccured :mtccp_copyrecordsetsettings With Id = " + contact + " Does Not Exist", MessageBox.LastMessage);
            Assert.Null(HtmlPage.Window.NavigatedTo);
        }

        [Fact]
        public void ResetReloadsThePageWithoutSaving()
        {
            this.Serve(SampleMetadata);
            ViewModel page = this.Open();
            Tick(page.EntCollection, "account");
            page.SendToExistingGrid.Execute(null);
            // Reset navigates at once, without a pump. The later drain gives any stray call time
            // to reach the server before the test checks that nothing was stored or posted.
            page.Reset.Execute(null);
            Assert.Equal(HtmlPage.Document.DocumentUri, HtmlPage.Window.NavigatedTo);
            this.dispatcher.PumpUntil(() => false, TimeSpan.FromMilliseconds(300));
            Assert.Empty(this.Stored());
            Assert.Empty(this.server.RibbonDiffs);
        }

        [Fact]
        public void ErrorsFromTheServerAreShownAndNothingNavigates()
        {
            // a settings entity without mtccp_nn: the stand-in refuses the Create, as CRM refuses an unknown attribute
            string metadata = Path.GetTempFileName();
            // Renaming the attribute in a temp copy of the metadata leaves the sample file
            // unchanged for the other tests.
            File.WriteAllText(metadata, File.ReadAllText(SampleMetadata).Replace("<LogicalName>mtccp_nn</LogicalName>", "<LogicalName>mtccp_other</LogicalName>"));
            this.Serve(metadata);
            ViewModel page = this.Open();
            Tick(page.EntCollection, "account");
            page.SendToExistingGrid.Execute(null);
            page.Save.Execute(null);
            this.Pump(() => MessageBox.LastMessage != null);
            Assert.Equal("ErrorOccured :'mtccp_copyrecordsetsettings' entity doesn't contain attribute with Name = 'mtccp_nn'.", MessageBox.LastMessage);
            Assert.Null(HtmlPage.Window.NavigatedTo);

            // FreePort has just released this port, so normally nothing listens there and the
            // first metadata request fails.
            Program.SetUpPage("http://127.0.0.1:" + FreePort() + "/org");
            // The view model is only constructed; its error reaches MessageBox through the pump.
            new ViewModel();
            this.Pump(() => MessageBox.LastMessage != null);
            Assert.StartsWith("Error in RetrieveEntityMetadata : ", MessageBox.LastMessage);
        }

        /// <summary>
        /// The order matters: the server runs before the page points at it, and the dispatcher is
        /// installed on this thread before any ViewModel is created, so replies are posted back
        /// here.
        /// </summary>
        private void Serve(string metadataPath)
        {
            string serverUrl = "http://127.0.0.1:" + FreePort();
            this.server = OrganizationServer.Start(serverUrl, metadataPath);
            this.organizationUrl = serverUrl + "/org";
            Program.SetUpPage(this.organizationUrl);
            this.dispatcher = DispatcherSynchronizationContext.Install();
        }
        /// <summary>
        /// With no argument this creates a view model. Either way it pumps until the page reports
        /// its data loaded or a message appears, then fails the test if a message was shown.
        /// </summary>
        private ViewModel Open(ViewModel page = null)
        {
            page = page ?? new ViewModel();
            this.Pump(() => page.ShowDataSettingCompletedIndicatort || MessageBox.LastMessage != null);
            Assert.Null(MessageBox.LastMessage);
            return page;
        }
        /// <summary>
        /// The entity is moved to the existing grid and clicked, which leaves its attributes and
        /// relationships loaded.
        /// </summary>
        private ViewModel OpenEntity(string entityName)
        {
            ViewModel page = this.Open();
            Tick(page.EntCollection, entityName);
            page.SendToExistingGrid.Execute(null);
            Click(page.ExistingEntityCollection, entityName, page.ChkExistingEntity);
            return page;
        }
        private void Pump(Func<bool> condition)
        {
            Assert.True(this.dispatcher.PumpUntil(condition, Timeout), "timed out");
        }
        /// <summary>
        /// This seeds a settings record straight into Records, bypassing the view model, with its
        /// id also under the record's id attribute. Copy fields are set only when copy is given, as
        /// '-' and prefix off.
        /// </summary>
        private Guid Saved(string entityName, string exclude = "", string oneToN = "", string nToN = "", string copy = null)
        {
            Entity record = new Entity { LogicalName = "mtccp_copyrecordsetsettings", Id = Guid.NewGuid() };
            record["mtccp_copyrecordsetsettingsid"] = record.Id;
            record["mtccp_entitylogicalname"] = entityName;
            record["mtccp_excludeattributes"] = exclude;
            record["mtccp_1n"] = oneToN;
            record["mtccp_nn"] = nToN;
            if (copy != null)
            {
                record["mtccp_copystring"] = copy;
                record["mtccp_copyseperator"] = "-";
                record["mtccp_copystringprefix"] = false;
            }
            lock (this.server.Records)
                this.server.Records.Add(record.Id, record);
            return record.Id;
        }
        /// <summary>
        /// The settings records the stand-in holds, by id: their fields joined by '|'.
        /// </summary>
        private Dictionary<Guid, string> Stored()
        {
            // The order of these names fixes the '|' layout the tests compare against. A missing
            // attribute gives an empty part, because Join writes null as empty; a new record with
            // no lists ends in '|||'.
            string[] fields = { "mtccp_entitylogicalname", "mtccp_name", "mtccp_copystring", "mtccp_copyseperator", "mtccp_copystringprefix", "mtccp_excludeattributes", "mtccp_1n", "mtccp_nn" };
            lock (this.server.Records)
                return this.server.Records.ToDictionary(record => record.Key, record => string.Join("|", fields.Select(name => record.Value.Attributes.ContainsKey(name) ? record.Value[name] : null)));
        }
        /// <summary>
        /// Items are joined with commas by Program.Name. With ticked, only items whose IsChecked is
        /// true count; it is read through dynamic, so any item type with that property works. A
        /// null collection gives '', as an empty one does.
        /// </summary>
        private static string Names(IEnumerable items, bool ticked = false)
        {
            return items == null ? "" : string.Join(",", items.Cast<object>().Where(item => !ticked || ((dynamic)item).IsChecked).Select(Program.Name));
        }
        /// <summary>
        /// Single throws when no item, or more than one, has the name, which fails the test.
        /// </summary>
        private static object Item(IEnumerable items, string name)
        {
            return items.Cast<object>().Single(item => Program.Name(item) == name);
        }
        /// <summary>
        /// Only IsChecked is set here; no command runs, just as with a plain tick in the grid.
        /// </summary>
        private static void Tick(IEnumerable items, params string[] names)
        {
            foreach (string name in names)
                ((dynamic)Item(items, name)).IsChecked = true;
        }
        /// <summary>
        /// A check box with a command, as the view has them: the binding ticks or unticks the item, then the command runs.
        /// </summary>
        private static void Click(IEnumerable items, string name, DelegateCommand command, bool isChecked = true)
        {
            ((dynamic)Item(items, name)).IsChecked = isChecked;
            command.Execute(Item(items, name));
        }
        private static int FreePort()
        {
            // Port 0 lets the OS pick a free loopback port. The listener stops at once so that the
            // server can bind the port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
