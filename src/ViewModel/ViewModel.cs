/*
 * Lets a user pick, in a Silverlight page, the entities that get copy-record settings. For each
 * chosen entity the user also picks the attributes to exclude and the one-to-many and many-to-many
 * relationships to carry along. Loading runs as a chain of asynchronous calls: all entity metadata
 * with relationships, then each entity's attributes one request at a time, then every existing
 * settings record, after which entities are split between an available list and a chosen list.
 * Global holds one GlobalCollection per chosen entity; the grid commands edit it and saving writes
 * it out. Save imports ribbon buttons for the chosen entities through RibbonEditor, and its
 * callback then updates, creates and deletes settings records, reloading the page once the
 * counters of pending calls all reach zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.ServiceModel;
using CopyRecordSettingsAreaNew.CrmService;
using System.Linq.Expressions;
using System.Windows.Controls.Data.Input;
using CopyRecordSettingsAreaNew.Model;
using System.Xml.Linq;
using System.Windows.Browser;
using Telerik.Windows.Controls.GridView;
using MTC.RibbonEditor;

namespace CopyRecordSettingsAreaNew.ViewModel
{
    /// <summary>
    /// Every settable property raises PropertyChanged with its own name. Anything bound to it is
    /// therefore told when a whole collection is replaced, which the sort and load methods do on
    /// most commands, not only when items inside change.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The client used by the load chain and by the settings writes. resptoreturn swaps it for
        /// a new client on the organization endpoint, so completion handlers attached earlier on
        /// the old instance do not fire for those writes.
        /// </summary>
        public OrganizationServiceClient service;
        #region Variables 

        /// <summary>
        /// Result of the RetrieveAllEntities request; read by RetrieveEntityMetadata and again by
        /// processMetaData, which expects it to be set already.
        /// </summary>
        OrganizationResponse response = null;
        /// <summary>
        /// Latest RetrieveEntity result; each step of the per-entity attribute chain overwrites it.
        /// </summary>
        OrganizationResponse responseAttr = null;
        /// <summary>
        /// Filtered metadata that LoadRelationships and Save_Cmd search by logical name. It is
        /// assigned from Entities only once the existing records have been loaded, so it stays null
        /// until the whole load chain finishes.
        /// </summary>
        public ObservableCollection<EntityMetadata> EntityList = null;
        /// <summary>
        /// Filtered and sorted entity metadata; the attribute chain writes each entity's Attributes
        /// in place at position IndexCount.
        /// </summary>
        ObservableCollection<EntityMetadata> Entities = null;
        /// <summary>
        /// Built from the stored settings records and then assigned to Global, so both names refer
        /// to the same collection afterwards.
        /// </summary>
        private ObservableCollection<GlobalCollection> ExistedRecord = null;
        /// <summary>
        /// Counts of delete, update and create calls still pending. Each completion handler lowers
        /// its own count on success and reloads the page only when all three are zero. Example: two
        /// updates and one create start the counts at 0, 2, 1, and the page reloads after the third
        /// successful completion, in any order. A failed or cancelled call leaves its count above
        /// zero, so no reload follows.
        /// </summary>
        int deleteRecordExist = 0;
        int updateRecordExist = 0;
        int createRecordExist = 0;
        /// <summary>
        /// True when the host window's Xrm object has a ClientNames or ClientName property; it is
        /// only passed on to RibbonEditor.Import.
        /// </summary>
        bool isNew = false;
        private int isCreateCompleteBefore = 0;
        private int isCreateCompleteAfter = 0;
        private int isDeleteCompleteBefore = 0;
        private int isDeleteCompleteAfter = 0;
        private int isUpdateCompleteBefore = 0;
        private int isUpdateCompleteAfter = 0;
        /// <summary>
        /// Number of entities left after filtering; the attribute chain stops requesting once
        /// IndexCount reaches it.
        /// </summary>
        private int TotalEntityRecordCount = 0;
        private int SuccessCount = 0;
        /// <summary>
        /// Position in Entities of the entity whose attributes are requested next; it starts at
        /// zero and rises by one per reply.
        /// </summary>
        private int IndexCount = 0;
        private bool isCreateComplete = false;
        private bool isDeleteComplete = false;
        private bool isUpdateComplete = false;
        /// <summary>
        /// Copy string written to mtccp_copystring on every saved record; it is replaced by the
        /// stored value when an existing record carries all three copy fields.
        /// </summary>
        private string strCopyText=string.Empty;
        public string StrCopyText
        {
            get { return strCopyText; }
            set
            {
                strCopyText = value;
                this.OnPropertyChanged("StrCopyText");
            }
        }
        /// <summary>
        /// Separator written to mtccp_copyseperator; an empty or null value is saved as an empty
        /// string.
        /// </summary>
        private string strCopySeperatorText = string.Empty;
        public string StrCopySeperatorText
        {
            get { return strCopySeperatorText; }
            set
            {
                strCopySeperatorText = value;
                this.OnPropertyChanged("StrCopySeperatorText");
            }
        }
        /// <summary>
        /// Written as a bool to mtccp_copystringprefix on every saved record.
        /// </summary>
        private bool chkCopyPreFix=false;
        public bool ChkCopyPreFix
        {
            get { return chkCopyPreFix; }
            set
            {
                chkCopyPreFix = value;
                this.OnPropertyChanged("ChkCopyPreFix");
            }
        }
        /// <summary>
        /// One entry per chosen entity: its logical name, its settings RecordId (Guid.Empty when no
        /// record exists yet), its excluded attributes and its relationship lists. resptoreturn
        /// turns entries with a RecordId into updates and the others into creates.
        /// </summary>
        private ObservableCollection<GlobalCollection> global;
        public ObservableCollection<GlobalCollection> Global
        {
            get { return global; }
            set
            {
                global = value;
                this.OnPropertyChanged("Global");
            }
        }
        /// <summary>
        /// Entities not chosen. An item here that still carries a non-empty RecordId was chosen
        /// before, and saving deletes its settings record.
        /// </summary>
        private ObservableCollection<NewEntityGrid> entCollection;
        public ObservableCollection<NewEntityGrid> EntCollection
        {
            get { return entCollection; }
            set
            {
                entCollection = value;
                this.OnPropertyChanged("EntCollection");
            }
        }
        /// <summary>
        /// Chosen entities, kept in step with Global by logical name; checking a row loads that
        /// entity's attributes and relationships.
        /// </summary>
        private ObservableCollection<NewEntityGrid> existingEntCollection;
        public ObservableCollection<NewEntityGrid> ExistingEntityCollection
        {
            get { return existingEntCollection; }
            set
            {
                existingEntCollection = value;
                this.OnPropertyChanged("ExistingEntityCollection");
            }
        }
        /// <summary>
        /// Attributes of the entity loaded by LoadRelationships. After that call it is the same
        /// collection as that entity's GlobalCollection.EntityAttributeCollection, so checking a
        /// row here changes what is saved as excluded.
        /// </summary>
        private ObservableCollection<EntAttributeCollection> existingEntityAttributeCollection;
        public ObservableCollection<EntAttributeCollection> ExistingEntityAttributeCollection
        {
            get { return existingEntityAttributeCollection; }
            set
            {
                existingEntityAttributeCollection = value;
                this.OnPropertyChanged("ExistingEntityAttributeCollection");
            }
        }
        /// <summary>
        /// Relationships of the loaded entity that are not yet in its stored list and can be moved
        /// across.
        /// </summary>
        private ObservableCollection<OneToNRelation> oneToNRel;
        public ObservableCollection<OneToNRelation> OneToNRel
        {
            get { return oneToNRel; }
            set
            {
                oneToNRel = value;
                this.OnPropertyChanged("OneToNRel");
            }
        }
        /// <summary>
        /// Relationships stored for the loaded entity; null when it has none, so the move commands
        /// create it on demand.
        /// </summary>
        private ObservableCollection<OneToNRelation> existingOneToNRel;
        public ObservableCollection<OneToNRelation> ExistingOneToNRel
        {
            get { return existingOneToNRel; }
            set
            {
                existingOneToNRel = value;
                this.OnPropertyChanged("ExistingOneToNRel");
            }
        }
        private ObservableCollection<NtoNRelation> ntonRel;
        public ObservableCollection<NtoNRelation> NtoNRel
        {
            get { return ntonRel; }
            set
            {
                ntonRel = value;
                this.OnPropertyChanged("NtoNRel");
            }
        }
        /// <summary>
        /// N:N counterpart of ExistingOneToNRel; null when the entity has none stored.
        /// </summary>
        private ObservableCollection<NtoNRelation> existingNtoNRel;
        public ObservableCollection<NtoNRelation> ExistingNtoNRel
        {
            get { return existingNtoNRel; }
            set
            {
                existingNtoNRel = value;
                this.OnPropertyChanged("ExistingNtoNRel");
            }
        }


        private bool chkReset = false;
        public bool ChkReset
        {
            get { return chkReset; }
            set
            {
                chkReset = value;
                this.OnPropertyChanged("ChkReset");
            }
        }
        /// <summary>
        /// True while Save_Cmd gathers names and builds the ribbon elements; cleared just before
        /// the import or delete calls start.
        /// </summary>
        private bool showBusyIndicator = false;
        public bool ShowBusyIndicator
        {
            get { return showBusyIndicator; }
            set
            {
                showBusyIndicator = value;
                this.OnPropertyChanged("ShowBusyIndicator");
            }
        }
        /// <summary>
        /// Shown from the start of the metadata request until the existing records are sorted into
        /// the two grids; an error anywhere in the chain leaves it shown.
        /// </summary>
        private bool showRetrievingIndicatort = false;
        public bool ShowRetrievingIndicatort
        {
            get { return showRetrievingIndicatort; }
            set
            {
                showRetrievingIndicatort = value;
                this.OnPropertyChanged("ShowRetrievingIndicatort");
            }
        }

        /// <summary>
        /// Raised when Save_Cmd hands work to the server, in both the import path and the
        /// delete-only path.
        /// </summary>
        private bool showImporIndicatort = false;
        public bool ShowImporIndicatort
        {
            get { return showImporIndicatort; }
            set
            {
                showImporIndicatort = value;
                this.OnPropertyChanged("ShowImporIndicatort");
            }
        }
      
        /// <summary>
        /// Set once the load chain has filled both entity grids, and cleared at the start of each
        /// save.
        /// </summary>
        private bool showDataSettingCompletedIndicatort = false;
        public bool ShowDataSettingCompletedIndicatort
        {
            get { return showDataSettingCompletedIndicatort; }
            set
            {
                showDataSettingCompletedIndicatort = value;
                this.OnPropertyChanged("ShowDataSettingCompletedIndicatort");
            }
        }
        /// <summary>
        /// Notify whenever a property has changed
        /// </summary>
        public void OnPropertyChanged(String property) 
        {
            // With no subscribers the event field is null and nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region CommandProperties
        /// <summary>
        /// Created in IntializeCommands and exposed through read-only properties; they stay null
        /// when the constructor could not get a service client.
        /// </summary>
        private DelegateCommand sendToExistingGrid;
        private DelegateCommand sendToNewEntityGrid;
        private DelegateCommand chkExistingEntity;
        private DelegateCommand chkExistingEntityAttribute;
        private DelegateCommand unChkExistingEntity;
        private DelegateCommand unChkExistingEntityAttribute;
        private DelegateCommand chkAll;
        private DelegateCommand unChkAll;
        private DelegateCommand chkAll1ToN;
        private DelegateCommand unChkAll1ToN;
        private DelegateCommand chkAllNToN;
        private DelegateCommand unChkAllNToN;
        private DelegateCommand chkAllExs1ToN;
        private DelegateCommand unChkAllExs1ToN;
        private DelegateCommand chkAllExsNToN;
        private DelegateCommand unChkAllExsNToN;
        private DelegateCommand sendToExisting1toN;
        private DelegateCommand sendToNew1ToN;
        private DelegateCommand sendToExistingNToN;
        private DelegateCommand sendToNewNToN;
        private DelegateCommand save;
        private DelegateCommand reset;
        private DelegateCommand selectionChanged;
        #endregion

        #region Properties
        public DelegateCommand SendToExistingGrid
        {
            get { return sendToExistingGrid; }
        }
        public DelegateCommand SendToNewEntityGrid
        {
            get { return sendToNewEntityGrid; }
        }
        public DelegateCommand ChkExistingEntity
        {
            get { return chkExistingEntity; }
        }
        public DelegateCommand ChkExistingEntityAttribute
        {
            get { return chkExistingEntityAttribute; }
        }
        public DelegateCommand UnChkExistingEntity
        {
            get { return unChkExistingEntity; }
        }
        public DelegateCommand UnChkExistingEntityAttribute
        {
            get { return unChkExistingEntityAttribute; }
        }
        public DelegateCommand ChkAll
        {
            get { return chkAll; }
        }
        public DelegateCommand UnChkAll
        {
            get { return unChkAll; }
        }
        public DelegateCommand ChkAll1ToN
        {
            get { return chkAll1ToN; }
        }
        public DelegateCommand UnChkAll1ToN
        {
            get { return unChkAll1ToN; }
        }
        public DelegateCommand ChkAllNToN
        {
            get { return chkAllNToN; }
        }
        public DelegateCommand UnChkAllNToN
        {
            get { return unChkAllNToN; }
        }
        public DelegateCommand ChkAllExs1ToN
        {
            get { return chkAllExs1ToN; }
        }
        public DelegateCommand UnChkAllExs1ToN
        {
            get { return unChkAllExs1ToN; }
        }
        public DelegateCommand ChkAllExsNToN
        {
            get { return chkAllExsNToN; }
        }
        public DelegateCommand UnChkAllExsNToN
        {
            get { return unChkAllExsNToN; }
        }
        public DelegateCommand SendToExisting1toN
        {
            get { return sendToExisting1toN; }
        }
        public DelegateCommand SendToNew1ToN
        {
            get { return sendToNew1ToN; }
        }
        public DelegateCommand SendToExistingNToN
        {
            get { return sendToExistingNToN; }
        }
        public DelegateCommand SendToNewNToN
        {
            get { return sendToNewNToN; }
        }
        public DelegateCommand Save
        {
            get { return save; }
        }
        public DelegateCommand Reset
        {
            get { return reset; }
        }
        public DelegateCommand SelectionChanged
        {
            get { return selectionChanged; }
        }
        #endregion
        //Construtor
        public ViewModel()
        {
            // When GetSoapService returns null nothing else runs. Collections, commands and the
            // metadata request are all skipped, so every collection and command property stays
            // null.
            this.service = SilverlightUtility.GetSoapService();
            if (this.service != null)
            {
                this.IntializeCommands(); 
            }
        }
        /// <summary>
        /// Resets counters, indicators and copy defaults, creates empty collections, starts the
        /// load chain and wires every command. Its final lines read the host page to set isNew.
        /// </summary>
        public void IntializeCommands()
        {

            this.ShowDataSettingCompletedIndicatort=false;
            this.ShowImporIndicatort=false;
            this.ShowRetrievingIndicatort=false;
            this.ShowBusyIndicator=false;
             isCreateCompleteAfter = 0;
             isCreateCompleteBefore = 0;
             isUpdateCompleteBefore = 0;
             isUpdateCompleteAfter = 0;
             isDeleteCompleteBefore = 0;
             isDeleteCompleteAfter= 0;
             isCreateComplete = false;
             isDeleteComplete = false;
             isUpdateComplete = false;
             this.TotalEntityRecordCount = 0;
             this.IndexCount = 0;

            this.ChkReset = false;
            this.StrCopyText = "Copy";
            this.StrCopySeperatorText = "_";
            this.ChkCopyPreFix = true;
            this.EntCollection = new ObservableCollection<NewEntityGrid>();
            this.ExistingEntityCollection = new ObservableCollection<NewEntityGrid>();
            this.OneToNRel = new ObservableCollection<OneToNRelation>();
            this.Global = new ObservableCollection<GlobalCollection>();
            this.ExistingEntityAttributeCollection = new ObservableCollection<EntAttributeCollection>();
            this.NtoNRel = new ObservableCollection<NtoNRelation>();
            this.ShowRetrievingIndicatort = true;
            // RetrieveAllEntities with the Relationships filter returns each entity's relationship
            // lists but not its attributes; those are fetched per entity later in
            // RetrieveEntityAttributesMetada.
            OrganizationRequest orgRequest = new OrganizationRequest        //Creating a new Request
            {
                RequestName = "RetrieveAllEntities"                         // RetrieveAllEntities request to fetch all entities
            };
            orgRequest["EntityFilters"] = EntityFilters.Relationships;
            // Only published metadata is requested.
            orgRequest["RetrieveAsIfPublished"] = false;
            this.service.ExecuteAsync(orgRequest);                              //Sending Request Async
            // RetrieveEntityMetadata detaches itself on the first reply, so later ExecuteAsync
            // calls on the same client reach only the attribute handler.
            this.service.ExecuteCompleted += new EventHandler<ExecuteCompletedEventArgs>(RetrieveEntityMetadata);
            #region Intitialize Commands
            this.sendToExistingGrid = new DelegateCommand(SendToExistingGrid_Cmd);
            this.sendToNewEntityGrid = new DelegateCommand(SendToNewEntityGrid_Cmd);
            this.sendToNew1ToN = new DelegateCommand(SendToNew1ToN_Cmd);
            this.sendToExisting1toN = new DelegateCommand(SendToExisting1toN_Cmd);
            this.sendToNewNToN = new DelegateCommand(SendToNewNToN_Cmd);
            this.sendToExistingNToN = new DelegateCommand(SendToExistingNToN_Cmd);
            this.chkExistingEntity = new DelegateCommand(LoadRelationships);
            this.unChkExistingEntity = new DelegateCommand(UnLoadRelations);
            this.chkAll = new DelegateCommand(ChkAll_Cmd);
            this.unChkAll = new DelegateCommand(UnChkAll_Cmd);
            this.chkAll1ToN = new DelegateCommand(ChkAll1ToN_Cmd);
            this.unChkAll1ToN = new DelegateCommand(UnChkAll1ToN_Cmd);
            this.chkAllNToN = new DelegateCommand(ChkAllNToN_Cmd);
            this.unChkAllNToN = new DelegateCommand(UnChkAllNToN_Cmd);
            this.chkAllExs1ToN = new DelegateCommand(ChkAllExs1ToN_Cmd);
            this.unChkAllExs1ToN = new DelegateCommand(UnChkAllExs1ToN_Cmd);
            this.chkAllExsNToN = new DelegateCommand(ChkAllExsNToN_Cmd);
            this.unChkAllExsNToN = new DelegateCommand(UnChkAllExsNToN_Cmd);
            this.chkExistingEntityAttribute = new DelegateCommand(chkAttribute_cmd);
            this.unChkExistingEntityAttribute = new DelegateCommand(unChkAttribute_cmd);
            this.save = new DelegateCommand(Save_Cmd);
            this.reset = new DelegateCommand(Reset_Cmd);
            this.selectionChanged = new DelegateCommand(SelectionChanged_Cmd);

            #endregion
            // Reads the Xrm object of the host browser window; the cast requires that object to
            // exist.
            ScriptObject scriptObject = (ScriptObject)((ScriptObject)System.Windows.Browser.HtmlPage.Window).GetProperty("Xrm");
            // Either property name counts; a null from ClientNames falls through to ClientName.
            object isclientNames = scriptObject.GetProperty("ClientNames") ?? scriptObject.GetProperty("ClientName");
            if (isclientNames != null) isNew = true;
        }
        //Commands And Processing

        private void SendToExistingGrid_Cmd(object obj)
        {
            // Moves every checked row from EntCollection to ExistingEntityCollection and adds a
            // Global entry with the same name and RecordId. Rows are removed in a second pass
            // because removing inside the first foreach would change the collection being
            // enumerated. The second pass tries every chosen row, and Remove on a row chosen
            // earlier finds nothing. Example: checking b and d in a, b, c, d leaves a and c
            // available and adds b and d to the chosen list and to Global.
            try
            {
                if (EntCollection.Count != 0)
                {
                    foreach (NewEntityGrid item in EntCollection)
                    {
                        if (item.IsChecked == true)
                        {
                            item.IsChecked = false;
                            this.ExistingEntityCollection.Add(item);
                            // Only the name and RecordId are set here; LoadRelationships and the
                            // move commands attach the attribute and relationship lists later.
                            GlobalCollection ent = new GlobalCollection();
                            ent.LogicalName = item.Text;
                            ent.RecordId = item.RecordId;
                            this.Global.Add(ent);
                        }
                    }
                    if (ExistingEntityCollection.Count != 0)
                    {
                        foreach (NewEntityGrid ent in ExistingEntityCollection)
                        {
                            EntCollection.Remove(ent);
                            ent.IsChecked = false;

                        }
                    }
                }
                // Reassigns both collections in name order through their setters, so the grids
                // rebind.
                sortEntities();
            }
            catch (Exception ex) { MessageBox.Show("Error in SendToExistingGrid_Cmd : " + ex.Message); }
        }
        /// <summary>
        /// Moves every checked chosen row back to EntCollection and removes the first Global entry
        /// with that logical name, so the entity is not saved. The moved row keeps its RecordId,
        /// which makes Save delete that record. All four relationship lists are set to null because
        /// the loaded entity may be one that just left.
        /// </summary>
        private void SendToNewEntityGrid_Cmd(object obj)
        {
            ObservableCollection<NewEntityGrid> RemoveExisting = new ObservableCollection<NewEntityGrid>();
            try
            {
                if (ExistingEntityCollection.Count != 0)
                {
                    foreach (NewEntityGrid item in ExistingEntityCollection)
                    {
                        if (item.IsChecked == true)
                        {
                            item.IsChecked = false;
                            this.EntCollection.Add(item);
                            RemoveExisting.Add(item);
                        }
                    }
                    if (RemoveExisting.Count != 0)
                    {
                        foreach (NewEntityGrid ent in RemoveExisting)
                        {
                            foreach (GlobalCollection item in this.Global)
                            {
                                if (item.LogicalName == ent.Text)
                                {
                                    // The break right after Remove stops the inner foreach before
                                    // it would continue over the changed Global collection.
                                    this.Global.Remove(item);
                                    break;
                                }
                            }
                            ExistingEntityCollection.Remove(ent);
                            OneToNRel = null;
                            NtoNRel = null;
                            ExistingOneToNRel = null;
                            ExistingNtoNRel = null;
                        }
                    }
                }
                sortEntities();
            }
            catch (Exception ex) { MessageBox.Show("Error in SendToNewEntityGrid_Cmd : " + ex.Message); }
        }
        private void SendToNew1ToN_Cmd(object obj)
        {
            // Moves checked rows from the stored 1:N list back to the offered list, then
            // reattaches the stored list to the Global entry of the loaded entity. The loaded
            // entity is found as the checked row of ExistingEntityCollection, which
            // LoadRelationships leaves as the only checked row; with no checked row, Global is not
            // touched.
            ObservableCollection<OneToNRelation> tempCollection = new ObservableCollection<OneToNRelation>();
            try
            {
                if (ExistingOneToNRel != null && this.ExistingOneToNRel.Count > 0)
                {
                    foreach (OneToNRelation item in this.ExistingOneToNRel)
                    {
                        if (item.IsChecked)
                        {
                            item.IsChecked = false;
                            this.OneToNRel.Add(item);
                            tempCollection.Add(item);
                        }
                    }
                    if (tempCollection != null && tempCollection.Count > 0)
                    {
                        foreach (OneToNRelation item in tempCollection)
                        {
                            this.ExistingOneToNRel.Remove(item);
                        }
                    }

                    // Moving Entities From ExistingEntity Collection
                    if (Global != null && this.ExistingEntityCollection != null)
                    {
                        // Linking again after each move keeps the Global entry pointing at the
                        // instance ExistingOneToNRel holds now, since the sort methods and
                        // LoadRelationships assign that property anew.
                        foreach (NewEntityGrid item in this.ExistingEntityCollection)
                        {
                            if (item.IsChecked)
                            {
                                foreach (GlobalCollection glo in this.Global)
                                {
                                    if (item.Text == glo.LogicalName)
                                    {
                                        glo.OneToNCollection = this.ExistingOneToNRel;

                                    }
                                }
                            }
                        }
                    }

                }
                sort1ToNRelations();
            }
            catch (Exception ex) { MessageBox.Show("Error in SendToNew1ToN_Cmd : " + ex.Message); }
        }
        /// <summary>
        /// Moves checked rows from the offered 1:N list into the stored list and links that list
        /// into the loaded entity's Global entry. The stored list is created first when null, which
        /// is the case for an entity with no relationships saved.
        /// </summary>
        private void SendToExisting1toN_Cmd(object obj)
        {
            if (ExistingOneToNRel == null)
                ExistingOneToNRel = new ObservableCollection<OneToNRelation>();
            try
            {
                if (this.OneToNRel != null && this.OneToNRel.Count > 0)
                {
                    foreach (OneToNRelation item in this.OneToNRel)
                    {
                        if (item.IsChecked)
                        {
                            item.IsChecked = false;
                            this.ExistingOneToNRel.Add(item);
                        }
                    }
                    // Every stored item is tried against OneToNRel, not only the ones just moved;
                    // Remove does nothing for items already gone.
                    if (this.ExistingOneToNRel != null && this.ExistingOneToNRel.Count > 0)
                    {
                        foreach (OneToNRelation item in this.ExistingOneToNRel)
                        {
                            this.OneToNRel.Remove(item);
                        }
                    }

                    // Moving Entities From ExistingEntity Collection
                    if (Global != null && this.ExistingEntityCollection != null)
                    {
                        foreach (NewEntityGrid item in this.ExistingEntityCollection)
                        {
                            if (item.IsChecked)
                            {
                                foreach (GlobalCollection glo in this.Global)
                                {
                                    if (item.Text == glo.LogicalName)
                                    {
                                        glo.OneToNCollection = this.ExistingOneToNRel;

                                    }
                                }
                            }
                        }
                    }


                }

                sort1ToNRelations();
            }
            catch (Exception ex) { MessageBox.Show("Error in SendToExisting1toN_Cmd : " + ex.Message); }
        }
        /// <summary>
        /// Same moves as SendToNew1ToN_Cmd for the N:N lists: checked stored rows return to
        /// NtoNRel, and the stored list is linked into the checked entity's NToNCollection.
        /// </summary>
        private void SendToNewNToN_Cmd(object obj)
        {
            ObservableCollection<NtoNRelation> tempCollection = new ObservableCollection<NtoNRelation>();
            try
            {
                if (ExistingNtoNRel != null && this.ExistingNtoNRel.Count > 0)
                {
                    foreach (NtoNRelation item in this.ExistingNtoNRel)
                    {
                        if (item.IsChecked)
                        {
                            item.IsChecked = false;
                            this.NtoNRel.Add(item);
                            tempCollection.Add(item);
                        }
                    }
                    if (tempCollection != null && tempCollection.Count > 0)
                    {
                        foreach (NtoNRelation item in tempCollection)
                        {
                            this.ExistingNtoNRel.Remove(item);
                        }
                    }

                    //// Moving Entities From ExistingEntity Collection
                    if (Global != null && this.ExistingEntityCollection != null)
                    {
                        foreach (NewEntityGrid item in this.ExistingEntityCollection)
                        {
                            if (item.IsChecked)
                            {
                                foreach (GlobalCollection glo in this.Global)
                                {
                                    if (item.Text == glo.LogicalName)
                                    {
                                        glo.NToNCollection = this.ExistingNtoNRel;

                                    }
                                }
                            }
                        }
                    }
                }
                sortNToNRelations();
            }
            catch (Exception ex) { MessageBox.Show("Error in SendToNewNToN_Cmd : " + ex.Message); }
        }
        /// <summary>
        /// Same as SendToExisting1toN_Cmd for the N:N lists, creating ExistingNtoNRel when the
        /// entity had none stored.
        /// </summary>
        private void SendToExistingNToN_Cmd(object obj)
        {
            if (ExistingNtoNRel == null)
                ExistingNtoNRel = new ObservableCollection<NtoNRelation>();
            try
            {
                if (this.NtoNRel != null && this.NtoNRel.Count > 0)
                {
                    foreach (NtoNRelation item in this.NtoNRel)
                    {
                        if (item.IsChecked)
                        {
                            item.IsChecked = false;
                            this.ExistingNtoNRel.Add(item);
                        }
                    }
                    if (this.ExistingNtoNRel != null && this.ExistingNtoNRel.Count > 0)
                    {
                        foreach (NtoNRelation item in this.ExistingNtoNRel)
                        {
                            this.NtoNRel.Remove(item);
                        }
                    }

                    //// Moving Entities From ExistingEntity Collection
                    if (Global != null && this.ExistingEntityCollection != null)
                    {
                        foreach (NewEntityGrid item in this.ExistingEntityCollection)
                        {
                            if (item.IsChecked)
                            {
                                foreach (GlobalCollection glo in this.Global)
                                {
                                    if (item.Text == glo.LogicalName)
                                    {
                                        glo.NToNCollection = this.ExistingNtoNRel;

                                    }
                                }
                            }
                        }
                    }

                }
                sortNToNRelations();
            }
            catch (Exception ex) { MessageBox.Show("Error in SendToExistingNToN_Cmd : " + ex.Message); }
        }
        /// <summary>
        /// Runs when a chosen entity's row is checked; obj is that NewEntityGrid row. It rebuilds
        /// the attribute list and both relationship grids from the entity's metadata in EntityList,
        /// merges them with the lists stored in its Global entry, and links the result back into
        /// that entry.
        /// </summary>
        private void LoadRelationships(object obj)
        {
            try
            {
                OneToNRel = new ObservableCollection<OneToNRelation>();
                NtoNRel = new ObservableCollection<NtoNRelation>();
                ExistingEntityAttributeCollection = new ObservableCollection<EntAttributeCollection>();
                string curEnt = ((NewEntityGrid)obj).Text;
                for (int i = 0; i < ExistingEntityCollection.Count; i++)
                {
                    // Unchecks every other chosen row so only one entity is loaded at a time; the
                    // relationship move commands find the loaded entity by this single checked
                    // row.
                    if (curEnt == ExistingEntityCollection[i].Text ) { }
                    else 
                        ExistingEntityCollection[i].IsChecked = false; 
                }
                foreach (EntityMetadata item in this.EntityList)
                {

                    if (curEnt == item.LogicalName)
                    {
                        if (Global != null && Global.Count > 0)
                        {
                            foreach (GlobalCollection global in Global)
                            {
                                if (global.LogicalName == curEnt)
                                {
                                    // The entry's own collection is reused, not rebuilt, so later
                                    // checks in the grid change the entry directly.
                                    if (global.EntityAttributeCollection != null && global.EntityAttributeCollection.Count > 0)
                                        ExistingEntityAttributeCollection = global.EntityAttributeCollection;
                                    else
                                        ExistingEntityAttributeCollection = new ObservableCollection<EntAttributeCollection>();
                                    // A stored empty list counts as none and leaves null, so the
                                    // relationship move commands create a fresh list.
                                    if (global.OneToNCollection != null && global.OneToNCollection.Count > 0)
                                        ExistingOneToNRel = global.OneToNCollection;
                                    else
                                        ExistingOneToNRel = null;
                                    if (global.NToNCollection != null && global.NToNCollection.Count > 0)
                                        ExistingNtoNRel = global.NToNCollection;
                                    else
                                        ExistingNtoNRel = null;
                                }
                            }
                        }
                        // Merges metadata attributes with the stored exclusions. Stored items come
                        // from records with only LogicalName and IsChecked true, and on the first
                        // load each gets its DisplayName and EntLogicalName filled in. Attributes
                        // not stored are added unchecked. Example: stored "a;b;" with metadata a,
                        // b, c gives a and b filled and checked, and c appended unchecked. Stored
                        // names missing from metadata stay with a null DisplayName.
                        foreach (AttributeMetadata attr in item.Attributes)
                        {
                            EntAttributeCollection ent = new EntAttributeCollection();
                            ent.IsChecked = false;
                            ent.LogicalName = attr.LogicalName;
                            ent.DisplayName = attr.DisplayName.UserLocalizedLabel.Label;
                            ent.EntLogicalName = item.LogicalName;
                            bool isExist = false;
                            if (ExistingEntityAttributeCollection != null && this.ExistingEntityAttributeCollection.Count > 0)
                            {
                                foreach (EntAttributeCollection exisent in this.ExistingEntityAttributeCollection)
                                {
                                    if (exisent.LogicalName == attr.LogicalName)
                                        isExist = true;
                                    // A null DisplayName marks an item loaded from a record and
                                    // not yet merged. After the first fill it is skipped, so a
                                    // user's unchecking is not undone when the entity is loaded
                                    // again.
                                    if (exisent.LogicalName == attr.LogicalName && exisent.DisplayName == null)
                                    {
                                        exisent.IsChecked = true;
                                        isExist = true;
                                        exisent.DisplayName = attr.DisplayName.UserLocalizedLabel.Label;
                                        exisent.EntLogicalName = item.LogicalName;
                                    }
                                }
                            }
                            if (!isExist)
                            {
                                this.ExistingEntityAttributeCollection.Add(ent);
                            }
                        }

                        //Added in New Collection
                        foreach (GlobalCollection global in Global)
                        {
                            if (global.LogicalName == curEnt)
                            {
                                global.EntityAttributeCollection = ExistingEntityAttributeCollection;
                            }
                        }
                        // Offers each 1:N relationship whose schema name is not already in the
                        // stored list; the N:N loop below follows the same rule.
                        foreach (OneToManyRelationshipMetadata oneToNRel in item.OneToManyRelationships)
                        {
                            OneToNRelation temp = new OneToNRelation();
                            temp.IsChecked = false;
                            temp.OnetoNRName = oneToNRel.SchemaName;
                            bool isExist = false;
                            if (ExistingOneToNRel != null && this.ExistingOneToNRel.Count > 0)
                            {
                                foreach (OneToNRelation existingOneToNRel in this.ExistingOneToNRel)
                                {
                                    if (existingOneToNRel.OnetoNRName == temp.OnetoNRName)
                                        isExist = true;
                                }
                            }
                            if (!isExist)
                                this.OneToNRel.Add(temp);
                        }
                        foreach (ManyToManyRelationshipMetadata nton in item.ManyToManyRelationships)
                        {
                            NtoNRelation temp = new NtoNRelation();
                            temp.IsChecked = false;
                            temp.NtoNRName = nton.SchemaName;
                            bool isExist = false;
                            if (ExistingNtoNRel != null && this.ExistingNtoNRel.Count > 0)
                            {
                                foreach (NtoNRelation existingNtoNRel in this.ExistingNtoNRel)
                                {
                                    if (existingNtoNRel.NtoNRName == temp.NtoNRName)
                                        isExist = true;
                                }
                            }
                            if (!isExist)
                                this.NtoNRel.Add(temp);

                        }

                        // Only the first metadata entry with this logical name is processed.
                        break;
                    }
                }
                sort1ToNRelations();
                sortNToNRelations();
            }
            catch (Exception ex) { MessageBox.Show("Error in LoadRelationships : " + ex.Message); }

        }
        /// <summary>
        /// Clears the attribute and relationship grids when a chosen row is unchecked; the lists
        /// already linked into Global keep their contents.
        /// </summary>
        private void UnLoadRelations(object obj)
        {
            this.OneToNRel = new ObservableCollection<OneToNRelation>();
            this.NtoNRel = new ObservableCollection<NtoNRelation>();
            this.ExistingEntityAttributeCollection = new ObservableCollection<EntAttributeCollection>();
            this.ExistingOneToNRel = null;
            this.ExistingNtoNRel = null;
        }
        private void onChangeAttribute(object obj)
        {
            MessageBox.Show("test");
        }
        /// <summary>
        /// The attribute list is shared with the loaded entity's Global entry, so checking all rows
        /// here marks every attribute as excluded for saving.
        /// </summary>
        private void ChkAllAttributes_Cmd(object obj)
        {
            if (this.ExistingEntityAttributeCollection != null && this.ExistingEntityAttributeCollection.Count > 0)
            {
                foreach (EntAttributeCollection ent in this.ExistingEntityAttributeCollection)
                {
                    ent.IsChecked = true;
                }
            }
        }
        private void UnChkAllAttributes_Cmd(object obj)
        {
            if (this.ExistingEntityAttributeCollection != null && this.ExistingEntityAttributeCollection.Count > 0)
            {
                foreach (EntAttributeCollection ent in this.ExistingEntityAttributeCollection)
                {
                    ent.IsChecked = false;
                }
            }
        }
        /// <summary>
        /// Checks every available entity so the next move to the chosen grid takes all of them.
        /// </summary>
        private void ChkAll_Cmd(object obj)
        {
            if (this.EntCollection != null && this.EntCollection.Count > 0)
            {
                for (int i = 0; i < EntCollection.Count; i++)
                {
                    EntCollection[i].IsChecked = true;
                }
            }
        }
        private void UnChkAll_Cmd(object obj)
        {
            if (this.EntCollection != null && this.EntCollection.Count > 0)
            {
                for (int i = 0; i < EntCollection.Count; i++)
                {
                    EntCollection[i].IsChecked = false;
                }
            }
        }
        private void ChkAll1ToN_Cmd(object obj)
        {
            if (this.OneToNRel != null && this.OneToNRel.Count > 0)
            {
                for (int i = 0; i < OneToNRel.Count; i++)
                {
                    this.OneToNRel[i].IsChecked = true;
                }
            }
        }
        private void UnChkAll1ToN_Cmd(object obj)
        {
            if (this.OneToNRel != null && this.OneToNRel.Count > 0)
            {
                for (int i = 0; i < OneToNRel.Count; i++)
                {
                    this.OneToNRel[i].IsChecked = false;
                }
            }
        }
        private void ChkAllNToN_Cmd(object obj)
        {
            if (this.NtoNRel != null && this.NtoNRel.Count > 0)
            {
                for (int i = 0; i < NtoNRel.Count; i++)
                {
                    this.NtoNRel[i].IsChecked = true;
                }
            }
        }
        private void UnChkAllNToN_Cmd(object obj)
        {
            if (this.NtoNRel != null && this.NtoNRel.Count > 0)
            {
                for (int i = 0; i < NtoNRel.Count; i++)
                {
                    this.NtoNRel[i].IsChecked = false;
                }
            }
        }
        /// <summary>
        /// Checking here only marks rows for moving. Saving writes every name in a stored
        /// relationship list whether it is checked or not, while attributes are saved only when
        /// checked.
        /// </summary>
        private void ChkAllExs1ToN_Cmd(object obj)
        {
            if (this.ExistingOneToNRel != null && this.ExistingOneToNRel.Count > 0)
            {
                foreach (OneToNRelation item in this.ExistingOneToNRel)
                {
                    item.IsChecked = true;
                }
            }
        }
        private void UnChkAllExs1ToN_Cmd(object obj)
        {
            if (this.ExistingOneToNRel != null && this.ExistingOneToNRel.Count > 0)
            {
                foreach (OneToNRelation item in this.ExistingOneToNRel)
                {
                    item.IsChecked = false;
                }
            }
        }
        private void ChkAllExsNToN_Cmd(object obj)
        {
            if (this.ExistingNtoNRel != null && this.ExistingNtoNRel.Count > 0)
            {
                foreach (NtoNRelation item in this.ExistingNtoNRel)
                {
                    item.IsChecked = true;
                }
            }
        }
        private void UnChkAllExsNToN_Cmd(object obj)
        {
            if (this.ExistingNtoNRel != null && this.ExistingNtoNRel.Count > 0)
            {
                foreach (NtoNRelation item in this.ExistingNtoNRel)
                {
                    item.IsChecked = false;
                }
            }
        }
        /// <summary>
        /// Copies an attribute row's IsChecked value into the matching item of the Global entry
        /// with that entity name and attribute name, stopping at the first match. The entry's
        /// EntityAttributeCollection must not be null. When the row is itself an item of that
        /// collection, as is usual after LoadRelationships, the value written equals the one
        /// already there. Example: unchecking b of account finds the account entry and sets its b
        /// to false.
        /// </summary>
        private void chkAttribute_cmd(object obj)
        {
            string EntLogicalName = ((EntAttributeCollection)obj).EntLogicalName;
            string LogicalName = ((EntAttributeCollection)obj).LogicalName;
            if (((EntAttributeCollection)obj).IsChecked == true)
            {
                for (int i = 0; i < this.Global.Count; i++)
                {
                    if (this.Global[i].LogicalName == EntLogicalName)
                    {
                        for (int j = 0; j < this.Global[i].EntityAttributeCollection.Count; j++)
                        {
                            if (this.Global[i].EntityAttributeCollection[j].LogicalName == LogicalName)
                            {
                                this.Global[i].EntityAttributeCollection[j].IsChecked = true;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.Global.Count; i++)
                {
                    if (this.Global[i].LogicalName == EntLogicalName)
                    {
                        for (int j = 0; j < this.Global[i].EntityAttributeCollection.Count; j++)
                        {
                            if (this.Global[i].EntityAttributeCollection[j].LogicalName == LogicalName)
                            {
                                this.Global[i].EntityAttributeCollection[j].IsChecked = false;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
        }
        private void unChkAttribute_cmd(object obj)
        {
        }

        /// <summary>
        /// Reloads the current page, dropping unsaved choices; the constructor then runs the whole
        /// load chain again.
        /// </summary>
        private void Reset_Cmd(object obj)
        {
            HtmlPage.Window.Navigate(HtmlPage.Document.DocumentUri);
        }
        private void SelectionChanged_Cmd(object obj)
        {



        }
        /// <summary>
        /// With chosen entities, it builds name arrays and ribbon elements and starts
        /// RibbonEditor.Import, and the settings records are written only in its callback. With
        /// none chosen, it skips the import and only deletes the records of entities moved back to
        /// the available list, reloading the page at once when there are none to delete.
        /// </summary>
        private void Save_Cmd(object obj)
        {
            ShowDataSettingCompletedIndicatort = false;
            ShowImporIndicatort=false;
            ShowBusyIndicator = true;
            // Both arrays follow Global order with one slot per entry, so an entity's schema name
            // and logical name share an index.
            string[] solutionSchemaNameArr = new string[Global.Count];
            string[] solutionUniqueNameArr = new string[Global.Count];
            int i = 0;
            if (this.Global.Count > 0)
            {
                foreach (GlobalCollection item in this.Global)
                {
                    // An entry whose name is not in EntityList leaves its schema name slot null.
                    foreach (EntityMetadata em in EntityList)
                    {
                        if (item.LogicalName == em.LogicalName)
                        {
                            solutionSchemaNameArr[i] = em.SchemaName;
                            break;
                        }
                    }
                    solutionUniqueNameArr[i] = item.LogicalName;
                    i++;
                }
              
                // The {0} placeholders in these ids are not formatted here; the elements go to
                // RibbonEditor.Import as parsed.
                XElement CustomAction_Form = XElement.Parse(@"<CustomAction Id=""mscrm.Form.{0}.MainTab.Collaborate.Copy_Record_Set_Form.CustomAction"" Location=""Mscrm.Form.{0}.MainTab.Collaborate.Controls._children"" Sequence=""41"">
            <CommandUIDefinition>
              <Button Id=""mscrm.Form.{0}.MainTab.Collaborate.Copy_Record_Set_Form"" Command=""mscrm.Form.FormCopyRecordSet.MainTab.Collaborate.Copy_Record_Set_Form.Command"" Sequence=""20"" ToolTipTitle=""Copy New"" LabelText=""Copy New"" ToolTipDescription=""Copy_Form Description"" TemplateAlias=""o1"" Image16by16=""$webresource:mtccp_/CopyRecordSet/Images/CopyRecords16X16.png"" Image32by32=""$webresource:mtccp_/CopyRecordSet/Images/CopyRecords32X32.png"" />
            </CommandUIDefinition>
          </CustomAction>");
                XElement CustomActionHome_Grid = XElement.Parse(@"<CustomAction Id=""mscrm.HomepageGrid.{0}.MainTab.Collaborate.Copy_Record_Set_Home.CustomAction"" Location=""Mscrm.HomepageGrid.{0}.MainTab.Collaborate.Controls._children"" Sequence=""41"">
            <CommandUIDefinition>
              <Button Id=""mscrm.HomepageGrid.{0}.MainTab.Collaborate.Copy_Record_Set_Home"" Command=""mscrm.HomepageGrid.HomeGridCopyRecordSet.MainTab.Collaborate.Copy_Record_Set_Home.Command"" Sequence=""1040"" ToolTipTitle=""Copy New"" LabelText=""Copy New"" ToolTipDescription=""Copy_Home Grid Description"" TemplateAlias=""o1"" Image16by16=""$webresource:mtccp_/CopyRecordSet/Images/CopyRecords16X16.png"" Image32by32=""$webresource:mtccp_/CopyRecordSet/Images/CopyRecords32X32.png"" />
            </CommandUIDefinition>
          </CustomAction>");
                XElement CustomActionSub_Grid = XElement.Parse(@"<CustomAction Id=""mscrm.SubGrid.{0}.MainTab.Collaborate.Copy_Record_Set_SubGrid.CustomAction"" Location=""Mscrm.SubGrid.{0}.MainTab.Collaborate.Controls._children"" Sequence=""41"">
            <CommandUIDefinition>
              <Button Id=""mscrm.SubGrid.{0}.MainTab.Collaborate.Copy_Record_Set_SubGrid"" Command=""mscrm.SubGrid.SubGridCopyRecordSet.MainTab.Collaborate.Copy_Record_Set_SubGrid.Command"" Sequence=""10"" ToolTipTitle=""Copy New"" LabelText=""Copy New"" ToolTipDescription=""Copy_Sub Grid Description"" TemplateAlias=""o1"" Image16by16=""$webresource:mtccp_/CopyRecordSet/Images/CopyRecords16X16.png"" Image32by32=""$webresource:mtccp_/CopyRecordSet/Images/CopyRecords32X32.png"" />
            </CommandUIDefinition>
          </CustomAction>");

                // Each command definition names an enable rule by id, and the EnableRule elements
                // parsed below must carry those same ids.
                XElement CommandDefinition_Form = XElement.Parse(@"<CommandDefinition Id=""mscrm.Form.FormCopyRecordSet.MainTab.Collaborate.Copy_Record_Set_Form.Command"">
            <EnableRules>
              <EnableRule Id=""mscrm.Form.FormCopyRecordSet.MainTab.Collaborate.Copy_Record_Set_Form.Command.EnableRule.FormStateRule"" />
            </EnableRules>
            <DisplayRules />
            <Actions>
                <JavaScriptFunction FunctionName=""testtesttest"" Library=""$webresource:mtccp_/CopyRecordSet/Scripts/XrmSvcToolkit.js"" />
                <JavaScriptFunction FunctionName=""testtesttest"" Library=""$webresource:mtccp_/CopyRecordSet/Scripts/jquery1.11.0beta3.js"" />
                <JavaScriptFunction FunctionName=""CopyRecords_FormButtonClick"" Library=""$webresource:mtccp_/CopyRecordSet/Scripts/CopyRecordFormButtonClick.js"" />
            </Actions>
          </CommandDefinition>");
                XElement CommandDefinition_HomeGrid = XElement.Parse(@"<CommandDefinition Id=""mscrm.HomepageGrid.HomeGridCopyRecordSet.MainTab.Collaborate.Copy_Record_Set_Home.Command"">
            <EnableRules>
              <EnableRule Id=""mscrm.HomepageGrid.HomeGridCopyRecordSet.MainTab.Collaborate.Copy_Record_Set_Home.Command.EnableRule.SelectionCountRule"" />
            </EnableRules>
            <DisplayRules />
            <Actions>
                <JavaScriptFunction FunctionName=""testtesttest"" Library=""$webresource:mtccp_/CopyRecordSet/Scripts/XrmSvcToolkit.js"" />
                <JavaScriptFunction FunctionName=""testtesttest"" Library=""$webresource:mtccp_/CopyRecordSet/Scripts/jquery1.11.0beta3.js"" />
                <JavaScriptFunction FunctionName=""CopyRecords_HomeGrid"" Library=""$webresource:mtccp_/CopyRecordSet/Scripts/CopyRecordHomeGridButtonClick.js"">
                    <CrmParameter Value=""SelectedControlSelectedItemIds"" />
                    <CrmParameter Value=""SelectedEntityTypeName"" />
                </JavaScriptFunction>
            </Actions>
          </CommandDefinition>");
                XElement CommandDefinition_SubGrid = XElement.Parse(@"<CommandDefinition Id=""mscrm.SubGrid.SubGridCopyRecordSet.MainTab.Collaborate.Copy_Record_Set_SubGrid.Command"">
            <EnableRules>
              <EnableRule Id=""mscrm.SubGrid.SubGridCopyRecordSet.MainTab.Collaborate.Copy_Record_Set_SubGrid.Command.EnableRule.SelectionCountRule"" />
            </EnableRules>
            <DisplayRules />
            <Actions>
                <JavaScriptFunction FunctionName=""testtesttest"" Library=""$webresource:mtccp_/CopyRecordSet/Scripts/XrmSvcToolkit.js"" />
                <JavaScriptFunction FunctionName=""testtesttest"" Library=""$webresource:mtccp_/CopyRecordSet/Scripts/jquery1.11.0beta3.js"" />
                <JavaScriptFunction FunctionName=""CopyRecords_HomeGrid"" Library=""$webresource:mtccp_/CopyRecordSet/Scripts/CopyRecordHomeGridButtonClick.js"">
                    <CrmParameter Value=""SelectedControlSelectedItemIds"" />
                    <CrmParameter Value=""SelectedEntityTypeName"" />
                </JavaScriptFunction>
            </Actions>
          </CommandDefinition>");
                //Enable Rule For Ribbon
                XElement FormStateRule = XElement.Parse(@"<EnableRule Id=""mscrm.Form.FormCopyRecordSet.MainTab.Collaborate.Copy_Record_Set_Form.Command.EnableRule.FormStateRule"">
              <FormStateRule State=""Create"" Default=""false"" InvertResult=""true"" />
            </EnableRule>");
                // The form button's rule inverts the Create form state, so the button is off on a
                // form that is being created; both grid rules need at least one selected record.
                XElement SelectionCountRule_HomeGrid = XElement.Parse(@"<EnableRule Id=""mscrm.HomepageGrid.HomeGridCopyRecordSet.MainTab.Collaborate.Copy_Record_Set_Home.Command.EnableRule.SelectionCountRule"">
              <SelectionCountRule Minimum=""1"" AppliesTo=""SelectedEntity"" Default=""true"" InvertResult=""false"" />
            </EnableRule>");
                XElement SelectionCountRule_SubGrid = XElement.Parse(@"<EnableRule Id=""mscrm.SubGrid.SubGridCopyRecordSet.MainTab.Collaborate.Copy_Record_Set_SubGrid.Command.EnableRule.SelectionCountRule"">
              <SelectionCountRule Minimum=""1"" AppliesTo=""SelectedEntity"" Default=""true"" InvertResult=""false"" />
            </EnableRule>");

                // In each array, index 0 holds the form element, 1 the home grid and 2 the
                // sub-grid; no display rules are passed.
                XElement[] customAction = new XElement[3];
                XElement[] commandDef = new XElement[3];
                XElement[] enableRule = new XElement[3];
                XElement[] displayRule = new XElement[0];
                customAction[0] = CustomAction_Form;
                customAction[1] = CustomActionHome_Grid;
                customAction[2] = CustomActionSub_Grid;
                commandDef[0] = CommandDefinition_Form;
                commandDef[1] = CommandDefinition_HomeGrid;
                commandDef[2] = CommandDefinition_SubGrid;
                enableRule[0] = FormStateRule;
                enableRule[1] = SelectionCountRule_HomeGrid;
                enableRule[2] = SelectionCountRule_SubGrid;
                // Each array holds one flag per entity, all true, matching the length and order of
                // the name arrays.
                bool[] tf = new bool[solutionSchemaNameArr.Length];
                bool[] ft = new bool[solutionSchemaNameArr.Length];
                for (short j = 0; j < solutionSchemaNameArr.Length; j++)
                {
                    tf[j] = true;
                    ft[j] = true;
                }
               
                Uri serverURI = new Uri(SilverlightUtility.GetServerBaseUrl().ToString());
                RibbonEditor editor1 = new RibbonEditor();
                ShowBusyIndicator = false;
                ShowImporIndicatort = true;

                // resptoreturn runs when the import completes, and no settings record is written
                // before then.
                editor1.Import("MTCCRS_CopyRecordSetSettings", solutionSchemaNameArr, solutionUniqueNameArr, customAction, commandDef, enableRule, displayRule, tf, ft, new RequestCompletedDel(this.resptoreturn), serverURI, this.isNew);
              
            }
            else
            {
                // Example: two previously saved entities moved back give two DeleteAsync calls and
                // a deleteRecordExist of 2, and the page reloads after the second successful
                // delete.
                ShowBusyIndicator = false;
                ShowImporIndicatort = true;
                if (EntCollection != null && EntCollection.Count > 0)
                {
                    foreach (NewEntityGrid item in EntCollection)
                    {
                        if (item.RecordId != Guid.Empty)
                        {
                            service.DeleteAsync("mtccp_copyrecordsetsettings", item.RecordId);
                            deleteRecordExist++;
                        }
                    }
                    if (deleteRecordExist > 0)
                        service.DeleteCompleted += new EventHandler<AsyncCompletedEventArgs>(service_DeleteCompleted);
                    else
                        HtmlPage.Window.Navigate(HtmlPage.Document.DocumentUri);
                }
                else
                    HtmlPage.Window.Navigate(HtmlPage.Document.DocumentUri);
            }
        }

        /// <summary>
        /// Lowers the pending-delete count on success and reloads once no delete, update or create
        /// is pending. An error or cancellation shows a message and leaves the count, so the page
        /// stays.
        /// </summary>
        private void service_DeleteCompleted(object sender, AsyncCompletedEventArgs e)
        {
            isDeleteCompleteAfter++;
            if (!e.Cancelled)
            {
                if (e.Error == null)
                {
                    if (deleteRecordExist > 0)
                        deleteRecordExist--;
                    if (updateRecordExist == 0 && createRecordExist == 0 && deleteRecordExist == 0)
                        HtmlPage.Window.Navigate(HtmlPage.Document.DocumentUri);
                }
                else
                    MessageBox.Show("ErrorOccured :" + e.Error.Message);
            }
            else
                MessageBox.Show("ErrorOccured");
        }

        /// <summary>
        /// Update counterpart of service_DeleteCompleted, with the same reload rule.
        /// </summary>
        private void service_UpdateCompleted(object sender, AsyncCompletedEventArgs e)
        {
            isUpdateCompleteAfter++;
            if (!e.Cancelled)
            {
                if (e.Error == null)
                {
                    if (updateRecordExist > 0)
                        updateRecordExist--;
                    if (createRecordExist == 0 && updateRecordExist == 0 && deleteRecordExist == 0)
                        HtmlPage.Window.Navigate(HtmlPage.Document.DocumentUri);
                }
                else
                    MessageBox.Show("ErrorOccured :" + e.Error.Message);
            }
            else
                MessageBox.Show("ErrorOccured");
        }
        /// <summary>
        /// Runs after the ribbon import. It opens a new client on the organization endpoint, counts
        /// the entries with and without a RecordId, and deletes the records of entities no longer
        /// chosen. It then updates or creates one settings record per Global entry and attaches the
        /// completion handlers that reload the page once every call has finished.
        /// </summary>
        public void resptoreturn(object sender, MTC.RibbonEditor.CRMService.ExecuteCompletedEventArgs e)
        {

            if (!e.Cancelled)
            {
                if (e.Error == null)
                {
                    // The trailing slash is trimmed so appending the service path does not produce
                    // a double slash.
                    Uri serverURI = new Uri(SilverlightUtility.GetServerBaseUrl().ToString().TrimEnd('/') + "/XRMServices/2011/Organization.svc/web");
                    // https addresses use transport security and others send credentials over the
                    // transport only; message sizes are raised to Int32.MaxValue and every timeout
                    // to ten minutes.
                    var binding = new BasicHttpBinding(Uri.UriSchemeHttps == serverURI.Scheme ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.TransportCredentialOnly) { MaxReceivedMessageSize = Int32.MaxValue, MaxBufferSize = Int32.MaxValue, SendTimeout = TimeSpan.FromMinutes(10), CloseTimeout = TimeSpan.FromMinutes(10), OpenTimeout = TimeSpan.FromMinutes(10), ReceiveTimeout = TimeSpan.FromMinutes(10) };
                    service = new OrganizationServiceClient(binding, new EndpointAddress(serverURI));
                    // The update and create counts are filled in full before any update or create
                    // is sent, so an early completion cannot find them at zero while more remain.
                    createRecordExist = 0;
                    updateRecordExist = 0;
                    deleteRecordExist = 0;
                    for (short i = 0; i < this.Global.Count; i++)
                    {
                        if (this.Global[i].RecordId != Guid.Empty)
                        {
                            updateRecordExist++;
                        }
                        else
                        {
                            createRecordExist++;
                        }
                    }
                    // Entities moved back that carry a RecordId lose their settings record.
                    if (EntCollection != null && EntCollection.Count > 0)
                    {
                        foreach (NewEntityGrid item in EntCollection)
                        {
                            if (item.RecordId != Guid.Empty)
                            {
                                service.DeleteAsync("mtccp_copyrecordsetsettings", item.RecordId);
                                deleteRecordExist++;
                            }
                        }
                        this.service.DeleteCompleted += new EventHandler<AsyncCompletedEventArgs>(service_DeleteCompleted);
                    }

                    for (short i = 0; i < this.Global.Count; i++)
                    {

                        // Each list is stored as names joined by semicolons, with a trailing one.
                        // Example: relationships A and B give "A;B;", and no checked attributes
                        // give an empty string. Every relationship name in the lists is written,
                        // but only checked attributes.
                        string exEntityAttribute = string.Empty;
                        string exOneToNrel = string.Empty;
                        string exNtoNRel = string.Empty;
                        if (this.Global[i].RecordId != Guid.Empty)
                        {
                            Entity item = new Entity();
                            item.LogicalName = "mtccp_copyrecordsetsettings";
                            item.Id = this.Global[i].RecordId;
                            item["mtccp_entitylogicalname"] = this.Global[i].LogicalName;
                            item["mtccp_name"] = this.Global[i].LogicalName;
                            // An empty or null copy string is stored as an empty string.
                            item["mtccp_copystring"] = (StrCopyText != null && StrCopyText != "" ? StrCopyText : "");
                            item["mtccp_copyseperator"] = (StrCopySeperatorText != null && StrCopySeperatorText != "" ? StrCopySeperatorText : "");
                            item["mtccp_copystringprefix"] = ChkCopyPreFix;
                            if (this.Global[i].OneToNCollection != null && this.Global[i].OneToNCollection.Count > 0)
                            {
                                foreach (OneToNRelation attr in this.Global[i].OneToNCollection)
                                {
                                    exOneToNrel += attr.OnetoNRName + ";";
                                }
                            }
                            if (this.Global[i].NToNCollection != null && this.Global[i].NToNCollection.Count > 0)
                            {
                                foreach (NtoNRelation attr in this.Global[i].NToNCollection)
                                {
                                    exNtoNRel += attr.NtoNRName + ";";
                                }
                            }
                            if (this.Global[i].EntityAttributeCollection != null && this.Global[i].EntityAttributeCollection.Count > 0)
                            {
                                foreach (var attr in this.Global[i].EntityAttributeCollection)
                                {
                                    if (attr.IsChecked)
                                        exEntityAttribute += attr.LogicalName + ";";
                                }
                            }
                            // All three strings are written even when empty, so clearing a list
                            // clears the stored field.
                            item["mtccp_1n"] = exOneToNrel;
                            item["mtccp_nn"] = exNtoNRel;
                            item["mtccp_excludeattributes"] = exEntityAttribute;
                            service.UpdateAsync(item);
                        }
                        else
                        {
                            // Entries with Guid.Empty have no record yet and are created with the
                            // same fields.
                            Entity item = new Entity();
                            item.LogicalName = "mtccp_copyrecordsetsettings";
                            item["mtccp_entitylogicalname"] = this.Global[i].LogicalName;
                            item["mtccp_name"] = this.Global[i].LogicalName;
                            item["mtccp_copystring"] = (StrCopyText != null && StrCopyText != "" ? StrCopyText : "");
                            item["mtccp_copyseperator"] = (StrCopySeperatorText != null && StrCopySeperatorText != "" ? StrCopySeperatorText : "");
                            item["mtccp_copystringprefix"] = ChkCopyPreFix;
                            if (this.Global[i].OneToNCollection != null && this.Global[i].OneToNCollection.Count > 0)
                            {
                                foreach (OneToNRelation attr in this.Global[i].OneToNCollection)
                                {
                                    exOneToNrel += attr.OnetoNRName + ";";
                                }
                            }
                            if (this.Global[i].NToNCollection != null && this.Global[i].NToNCollection.Count > 0)
                            {
                                foreach (NtoNRelation attr in this.Global[i].NToNCollection)
                                {
                                    exNtoNRel += attr.NtoNRName + ";";
                                }
                            }
                            if (this.Global[i].EntityAttributeCollection != null && this.Global[i].EntityAttributeCollection.Count > 0)
                            {
                                foreach (var attr in this.Global[i].EntityAttributeCollection)
                                {
                                    if (attr.IsChecked)
                                        exEntityAttribute += attr.LogicalName + ";";
                                }
                            }
                            item["mtccp_1n"] = exOneToNrel;
                            item["mtccp_nn"] = exNtoNRel;
                            item["mtccp_excludeattributes"] = exEntityAttribute;
                            service.CreateAsync(item);
                        }
                    }
                    // The handlers are attached on the new client once all requests are issued.
                    this.service.UpdateCompleted += new EventHandler<AsyncCompletedEventArgs>(service_UpdateCompleted);
                    this.service.CreateCompleted += new EventHandler<CreateCompletedEventArgs>(Service_CreateComplete);

                }
                else
                {
                    MessageBox.Show("Error : \n" + e.Error.Message);
                }

            }
            else
            {
                MessageBox.Show("Cancelled the request:" + e.Error.Message);
            }
        }
        /// <summary>
        /// Create counterpart of service_DeleteCompleted, with the same reload rule.
        /// </summary>
        public void Service_CreateComplete(object sender, CreateCompletedEventArgs e)
        {
            isCreateCompleteAfter++;
            if (!e.Cancelled)
            {
                if (e.Error == null)
                {
                    if (createRecordExist > 0)
                        createRecordExist--;
                    if (createRecordExist == 0 && updateRecordExist == 0 && deleteRecordExist == 0)
                        HtmlPage.Window.Navigate(HtmlPage.Document.DocumentUri);
                }
                else
                    MessageBox.Show("ErrorOccured :" + e.Error.Message);
            }
            else
                MessageBox.Show("ErrorOccured");
        }
        /// <summary>
        /// First link of the load chain. It keeps entities usable in Advanced Find, excludes a
        /// fixed list of names and any name containing msdyn_ or msdynsm_, and sorts the rest by
        /// logical name. Each remaining entity keeps only the 1:N relationships that pass their own
        /// filter and point to an entity still in the list, and only its customizable N:N
        /// relationships. The per-entity attribute requests then start.
        /// </summary>
        private void RetrieveEntityMetadata(Object sender, ExecuteCompletedEventArgs e)
        {
            //detach event handler.
            (sender as OrganizationServiceClient).ExecuteCompleted -= new EventHandler<ExecuteCompletedEventArgs>(RetrieveEntityMetadata);
            try
            {
                this.response = e.Result;

                // The response value is cast straight to an ObservableCollection of
                // EntityMetadata.
                Entities = (ObservableCollection<EntityMetadata>)response["EntityMetadata"];    //Backcasting as input collection
                this.Entities = new ObservableCollection<EntityMetadata>(this.Entities.OrderBy(a => a.LogicalName));
                // The settings entity itself is among the excluded names, so it cannot be chosen;
                // the final OrderBy sets the order.
                this.Entities = new ObservableCollection<EntityMetadata>(this.Entities
                        .Where(a => a.IsValidForAdvancedFind == true && a.LogicalName != "mtccp_copyrecordsetsettings" && a.LogicalName != "attributemap" && a.LogicalName != "bulkimport" && a.LogicalName != "businessunitmap" && a.LogicalName != "msdyn_postalbum" && a.LogicalName != "msdyn_postconfig" && a.LogicalName != "msdyn_wallsavedquery" && a.LogicalName != "msdyn_wallsavedqueryusersettings" && a.LogicalName != "routingruleitem" && a.LogicalName != "commitment" && a.LogicalName != "convertruleitem" && a.LogicalName != "convertrule" && a.LogicalName != "displaystringmap" && a.LogicalName != "documentindex" && a.LogicalName != "entitymap" && a.LogicalName != "importconfig" && a.LogicalName != "integrationstatus" && a.LogicalName != "internaladdress" && a.LogicalName != "privilegeobjecttypecodes" && a.LogicalName != "roletemplate" && a.LogicalName != "roletemplateprivileges" && a.LogicalName != "statusmap" && a.LogicalName != "stringmap" && a.LogicalName != "stringmapbit" && a.LogicalName != "importlog" && a.LogicalName != "importjob" && a.LogicalName != "importfile" && a.LogicalName != "importmap" && a.LogicalName != "mbs_pluginprofile" && a.LogicalName != "msdyn_postruleconfig" && a.LogicalName != "mtc_licensing" && !(a.LogicalName.Contains("msdynsm_")) && !(a.LogicalName.Contains("msdyn_")) && a.LogicalName != "annotation" && a.LogicalName != "asyncoperation" && a.LogicalName != "bookableresource" && a.LogicalName != "bookableresourcebooking" && a.LogicalName != "bookableresourcebookingheader" && a.LogicalName != "bookableresourcecategory" && a.LogicalName != "bookableresourcecategoryassn" && a.LogicalName != "bookableresourcecharacteristic" && a.LogicalName != "bookableresourcegroup" && a.LogicalName != "bookingstatus" && a.LogicalName != "businessunit" && a.LogicalName != "category" && a.LogicalName != "channelaccessprofile" && a.LogicalName != "channelaccessprofilerule" && a.LogicalName != "channelaccessprofileruleitem" && a.LogicalName != "channelproperty" && a.LogicalName != "channelpropertygroup" && a.LogicalName != "characteristic" && a.LogicalName != "connectionrole" && a.LogicalName != "contracttemplate" && a.LogicalName != "customeropportunityrole" && a.LogicalName != "customerrelationship" && a.LogicalName != "documenttemplate" && a.LogicalName != "emailsignature" && a.LogicalName != "equipment" && a.LogicalName != "externalparty" && a.LogicalName != "externalpartyitem" && a.LogicalName != "feedback" && a.LogicalName != "fieldsecurityprofile" && a.LogicalName != "kbarticletemplate" && a.LogicalName != "knowledgearticle" && a.LogicalName != "knowledgearticleincident" && a.LogicalName != "knowledgearticleviews" && a.LogicalName != "knowledgebaserecord" && a.LogicalName != "mailmergetemplate" && a.LogicalName != "mtccp_campaignactivity" && a.LogicalName != "mtccp_fax" && a.LogicalName != "personaldocumenttemplate" && a.LogicalName != "pluginassembly" && a.LogicalName != "plugintracelog" && a.LogicalName != "plugintype" && a.LogicalName != "plugintypestatistic" && a.LogicalName != "position" && a.LogicalName != "post" && a.LogicalName != "processsession" && a.LogicalName != "productassociation" && a.LogicalName != "productsubstitute" && a.LogicalName != "publisher" && a.LogicalName != "ratingmodel" && a.LogicalName != "ratingvalue" && a.LogicalName != "role" && a.LogicalName != "savedquery" && a.LogicalName != "sdkmessage" && a.LogicalName != "sdkmessagefilter" && a.LogicalName != "sdkmessageprocessingstep" && a.LogicalName != "sdkmessageprocessingstepimage" && a.LogicalName != "sdkmessageprocessingstepsecureconfig" && a.LogicalName != "serviceendpoint" && a.LogicalName != "slakpinstance" && a.LogicalName != "syncerror" && a.LogicalName != "territory" && a.LogicalName != "theme" && a.LogicalName != "tracelog" && a.LogicalName != "transactioncurrency" && a.LogicalName != "workflow" && a.LogicalName != "sharepointdocument" && a.LogicalName != "sharepointdocumentlocation" && a.LogicalName != "mailbox" && a.LogicalName != "activitypointer" && a.LogicalName != "systemuser" && a.LogicalName != "contractdetail" && a.LogicalName != "customeraddress" && a.LogicalName != "discounttype" && a.LogicalName != "goalrollupquery" && a.LogicalName != "kbarticle" && a.LogicalName != "postfollow" && a.LogicalName != "socialprofile")
                        .OrderBy(a => a.LogicalName));

                foreach (EntityMetadata em in Entities)
                {
                    // A 1:N relationship survives only when its referencing entity is also in the
                    // filtered list, and the inner Count scans all entities for every
                    // relationship. Kept relationships are ordered by referencing entity.
                    em.OneToManyRelationships = new ObservableCollection<OneToManyRelationshipMetadata>(em.OneToManyRelationships
                        .Where(a => a.IsValidForAdvancedFind == true && a.SchemaName != "CampaignResponse_Lead" && a.SchemaName != "CampaignResponse_QueueItem" && a.SchemaName != "SocialActivity_PostAuthor_accounts" && a.SchemaName != "SocialActivity_PostAuthorAccount_accounts" && a.SchemaName != "Socialprofile_customer_accounts" && a.SchemaName != "slakpiinstance_account" && a.SchemaName != "appointment_PostFollows" && a.SchemaName != "Appointment_QueueItem" && a.SchemaName != "slakpiinstance_appointment" && a.SchemaName != "competitor_PostFollows" && a.SchemaName != "slakpiinstance_contact" && a.SchemaName != "socialactivity_postauthor_contacts" && a.SchemaName != "socialactivity_postauthoraccount_contacts" && a.SchemaName != "Socialprofile_customer_contacts" && a.SchemaName != "slakpiinstance_email" && a.SchemaName != "slakpiinstance_fax" && a.SchemaName != "slakpiinstance_incident" && a.SchemaName != "slakpiinstance_lead" && a.SchemaName != "slakpiinstance_invoice" && a.SchemaName != "slakpiinstance_letter" && a.SchemaName != "Opportunity_SocialActivities" && a.SchemaName != "slakpiinstance_opportunity" && a.SchemaName != "slakpiinstance_phonecall" && a.SchemaName != "phonecall_PostFollows" && a.SchemaName != "PhoneCall_QueueItem" && a.SchemaName != "int_product_incident_AssociatedProduct" && a.SchemaName != "slakpiinstance_quote"
                            && Entities.Count(b => b.IsValidForAdvancedFind == true && b.LogicalName == a.ReferencingEntity) > 0)
                        .OrderBy(a => a.ReferencingEntity));

                    // IsCustomizable.Value reads the value held by the managed property.
                    em.ManyToManyRelationships = new ObservableCollection<ManyToManyRelationshipMetadata>(em.ManyToManyRelationships.Where(a => a.IsCustomizable.Value == true));

                }
                // IndexCount is zero here after IntializeCommands, so the chain starts at the
                // first entity.
                TotalEntityRecordCount = this.Entities.Count;
                this.RetrieveEntityAttributesMetada();

            }
            catch (Exception ex)
            {

                MessageBox.Show("Error in RetrieveEntityMetadata : " + ex.Message);
            }

        }
        /// <summary>
        /// Requests attributes for Entities[IndexCount] only. RetrieveEntityAttributeMetadata calls
        /// this again for the next index, so N entities take N requests in sequence, each started
        /// after the previous reply.
        /// </summary>
        public void RetrieveEntityAttributesMetada()
        {
            OrganizationRequest orgRequest = new OrganizationRequest    //Creating a new request to retrieve the attributes of an entity
            {
                RequestName = "RetrieveEntity"
            };

            orgRequest["EntityFilters"] = EntityFilters.Attributes;
            orgRequest["LogicalName"] = this.Entities[IndexCount].LogicalName;
            // An empty MetadataId leaves LogicalName to identify the entity.
            orgRequest["MetadataId"] = Guid.Empty;
            orgRequest["RetrieveAsIfPublished"] = false;

            //Calling an Async function to enable silverlight UI run smoothly for user experience
            this.service.ExecuteAsync(orgRequest);       // Request

            // The handler removes itself on each reply, so adding it once per request keeps one
            // subscription at a time.
            this.service.ExecuteCompleted += new EventHandler<ExecuteCompletedEventArgs>(RetrieveEntityAttributeMetadata);
        }
        /// <summary>
        /// Keeps attributes that have a non-empty user-localized display label, are valid for
        /// create and are not the primary id, ordered by logical name. It stores them on the
        /// current entity and moves on to the next index or, after the last one, to the existing
        /// records. An exception ends the chain with a message, leaving the existing records
        /// unloaded.
        /// </summary>
        private void RetrieveEntityAttributeMetadata(object sender, ExecuteCompletedEventArgs e)
        {
            (sender as OrganizationServiceClient).ExecuteCompleted -= new EventHandler<ExecuteCompletedEventArgs>(RetrieveEntityAttributeMetadata);
            ObservableCollection<AttributeMetadata> Attributes;
            try
            {
                this.responseAttr = e.Result;
                EntityMetadata entityMetadata = null;
                Attributes = null;
                // A failed cast shows a message and leaves Attributes null; the filter below then
                // throws into the outer catch.
                try
                {
                    entityMetadata = (EntityMetadata)responseAttr["EntityMetadata"];
                    Attributes = entityMetadata.Attributes;

                }

                catch (Exception ex)
                {
                    MessageBox.Show("Error in Casting : " + ex.Message);
                }

                Attributes = new ObservableCollection<AttributeMetadata>(
                    Attributes.Where(a => a.DisplayName != null && (
                        a.DisplayName.UserLocalizedLabel != null && a.DisplayName.UserLocalizedLabel.Label != null && a.DisplayName.UserLocalizedLabel.Label != ""
                        && a.IsValidForCreate == true && a.LogicalName != entityMetadata.PrimaryIdAttribute)).OrderBy(y => y.LogicalName));

                this.Entities[IndexCount].Attributes = Attributes;
                // Example: with three entities, the replies for indexes 0, 1 and 2 raise
                // IndexCount to 3, which equals TotalEntityRecordCount, so retrieveExistingRecords
                // runs.
                IndexCount++;
                if (IndexCount < TotalEntityRecordCount)
                    this.RetrieveEntityAttributesMetada();
                else
                    this.retrieveExistingRecords();

            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error in RetrieveEntityAttributeMetadata : " + ex.Message);
            }
        }
        /// <summary>
        /// Applies the entity and relationship filters to the stored response with a shorter
        /// exclusion list and no attribute requests, then loads the existing records directly. It
        /// relies on response having been set.
        /// </summary>
        public void processMetaData()
        {
            try
            {
                Entities = (ObservableCollection<EntityMetadata>)response["EntityMetadata"];    //Backcasting as input collection
                this.Entities = new ObservableCollection<EntityMetadata>(this.Entities.OrderBy(a => a.LogicalName));
                this.Entities = new ObservableCollection<EntityMetadata>(this.Entities
                        .Where(a => a.IsValidForAdvancedFind == true && a.LogicalName != "mtccp_copyrecordsetsettings" && a.LogicalName != "attributemap" && a.LogicalName != "bulkimport" && a.LogicalName != "businessunitmap" && a.LogicalName != "msdyn_postalbum" && a.LogicalName != "msdyn_postconfig" && a.LogicalName != "msdyn_wallsavedquery" && a.LogicalName != "msdyn_wallsavedqueryusersettings" && a.LogicalName != "routingruleitem" && a.LogicalName != "commitment" && a.LogicalName != "convertruleitem" && a.LogicalName != "convertrule" && a.LogicalName != "displaystringmap" && a.LogicalName != "documentindex" && a.LogicalName != "entitymap" && a.LogicalName != "importconfig" && a.LogicalName != "integrationstatus" && a.LogicalName != "internaladdress" && a.LogicalName != "privilegeobjecttypecodes" && a.LogicalName != "roletemplate" && a.LogicalName != "roletemplateprivileges" && a.LogicalName != "statusmap" && a.LogicalName != "stringmap" && a.LogicalName != "stringmapbit" && a.LogicalName != "importlog" && a.LogicalName != "importjob" && a.LogicalName != "importfile" && a.LogicalName != "importmap" && a.LogicalName != "mbs_pluginprofile" && a.LogicalName != "msdyn_postruleconfig" && a.LogicalName != "mtc_licensing")
                        .OrderBy(a => a.LogicalName));

                foreach (EntityMetadata em in Entities)
                {
                    em.OneToManyRelationships = new ObservableCollection<OneToManyRelationshipMetadata>(em.OneToManyRelationships
                        .Where(a => a.IsValidForAdvancedFind == true && Entities.Count(b => b.IsValidForAdvancedFind == true && b.LogicalName == a.ReferencingEntity) > 0)
                        .OrderBy(a => a.ReferencingEntity));

                    em.ManyToManyRelationships = new ObservableCollection<ManyToManyRelationshipMetadata>(em.ManyToManyRelationships.Where(a => a.IsCustomizable.Value == true));

                }
                this.retrieveExistingRecords();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error in precessing MetaData." + ex.Message);

            }


        }
        public void retrieveExistingRecords()
        {

            // Create QueryExpression
            QueryExpression query = new QueryExpression();
            // Requests every column of every settings record; the reply builds Global and both
            // entity grids.
            query.EntityName = "mtccp_copyrecordsetsettings";
            ColumnSet columns = new ColumnSet();
            columns.AllColumns = true;
            query.ColumnSet = columns;
            //Execute Query
            this.service.RetrieveMultipleAsync(query);
            this.service.RetrieveMultipleCompleted += new EventHandler<RetrieveMultipleCompletedEventArgs>(service_RetrieveMultipleCompleted);
        }
        private void service_RetrieveMultipleCompleted(object sender, RetrieveMultipleCompletedEventArgs e)
        {
            (sender as OrganizationServiceClient).RetrieveMultipleCompleted -= new EventHandler<RetrieveMultipleCompletedEventArgs>(service_RetrieveMultipleCompleted);
            // Starts empty, so with no records Global becomes an empty collection and every
            // filtered entity is offered as available.
            this.ExistedRecord = new ObservableCollection<GlobalCollection>();
            EntityCollection existrecordCol = e.Result;
            if (existrecordCol != null && existrecordCol.Entities.Count > 0)
            {
                // The copy string, separator and prefix come from the first record that has all
                // three; later records do not override them.
                bool setAllText = false;
                foreach (Entity item in existrecordCol.Entities)
                {
                    if (!setAllText)
                    {
                        if (item.Attributes.ContainsKey("mtccp_copystringprefix") && item["mtccp_copystringprefix"] != null && item.Attributes.ContainsKey("mtccp_copyseperator") && item["mtccp_copyseperator"] != null && item.Attributes.ContainsKey("mtccp_copystring") && item["mtccp_copystring"] != null)
                        {
                            this.StrCopyText = (string)item["mtccp_copystring"];
                            this.StrCopySeperatorText = (string)item["mtccp_copyseperator"];
                            this.ChkCopyPreFix = (bool)item["mtccp_copystringprefix"];
                            setAllText = true;
                        }
                    }
                    GlobalCollection glocol = new GlobalCollection();
                    glocol.EntityAttributeCollection = new ObservableCollection<EntAttributeCollection>();
                    glocol.OneToNCollection = new ObservableCollection<OneToNRelation>();
                    glocol.NToNCollection = new ObservableCollection<NtoNRelation>();
                    glocol.LogicalName = (item["mtccp_entitylogicalname"]).ToString();
                    // The record id is read as text and parsed into a Guid; a non-empty RecordId
                    // is what makes saving update this entry rather than create one.
                    glocol.RecordId = new Guid((item["mtccp_copyrecordsetsettingsid"]).ToString());

                    // Missing or null fields read as null and produce empty lists.
                    string excludeAttrColumns = (item.Attributes.ContainsKey("mtccp_excludeattributes") && item["mtccp_excludeattributes"] != null ? item["mtccp_excludeattributes"].ToString() : null);
                    string onetoNRel = (item.Attributes.ContainsKey("mtccp_1n") && item["mtccp_1n"] != null ? item["mtccp_1n"].ToString() : null);
                    string nToNRel = (item.Attributes.ContainsKey("mtccp_nn") && item["mtccp_nn"] != null ? item["mtccp_nn"].ToString() : null);

                    // A value with no semicolon is skipped entirely. A value like "a;b;" splits
                    // into "a", "b" and an empty piece that the length check drops. Save always
                    // appends a semicolon, so single names still parse. Excluded attributes come
                    // back checked, and the pieces keep their untrimmed text.
                    if (excludeAttrColumns != null && excludeAttrColumns.IndexOf(';') != -1)
                    {
                        for (int j = 0; j < excludeAttrColumns.Split(';').Length; j++)
                        {
                            if (excludeAttrColumns.Split(';')[j].Trim().Length > 0)
                            {
                                EntAttributeCollection excludeAttrColumn = new EntAttributeCollection();
                                excludeAttrColumn.IsChecked = true;
                                excludeAttrColumn.LogicalName = excludeAttrColumns.Split(';')[j];
                                glocol.EntityAttributeCollection.Add(excludeAttrColumn);
                            }
                        }
                    }
                    // Same parsing for 1:N names; relationship rows come back unchecked, and the
                    // N:N block below does the same.
                    if (onetoNRel != null && onetoNRel.IndexOf(';') != -1)
                    {
                        for (int j = 0; j < onetoNRel.Split(';').Length; j++)
                        {
                            if (onetoNRel.Split(';')[j].Trim().Length > 0)
                            {
                                OneToNRelation onetoNRelRecord = new OneToNRelation();
                                onetoNRelRecord.IsChecked = false;
                                onetoNRelRecord.OnetoNRName = onetoNRel.Split(';')[j];
                                glocol.OneToNCollection.Add(onetoNRelRecord);
                            }
                        }
                    }
                    if (nToNRel != null && nToNRel.IndexOf(';') != -1)
                    {
                        for (int j = 0; j < nToNRel.Split(';').Length; j++)
                        {
                            if (nToNRel.Split(';')[j].Trim().Length > 0)
                            {
                                NtoNRelation nToNRelRecord = new NtoNRelation();
                                nToNRelRecord.IsChecked = false;
                                nToNRelRecord.NtoNRName = nToNRel.Split(';')[j];
                                glocol.NToNCollection.Add(nToNRelRecord);
                            }
                        }
                    }
                    this.ExistedRecord.Add(glocol);
                }
            }
            // Global is this same collection from here on.
            this.Global = ExistedRecord;
            // EntityList becomes usable here, at the end of the load chain.
            EntityList = Entities;

            // Each stored record becomes an unchecked chosen row carrying its RecordId.
            this.ExistingEntityCollection = new ObservableCollection<NewEntityGrid>();
            if (Global != null && this.Global.Count > 0)
            {
                foreach (GlobalCollection glo in this.Global)
                {
                    NewEntityGrid ent = new NewEntityGrid();
                    ent.IsChecked = false;
                    ent.Text = glo.LogicalName;
                    ent.RecordId = glo.RecordId;
                    this.ExistingEntityCollection.Add(ent);
                }
            }

            // Every filtered entity without a stored record is offered as available. A stored
            // entity that is no longer in the filtered metadata appears only in the chosen grid.
            foreach (EntityMetadata em in Entities)
            {
                bool isExsist = false;
                NewEntityGrid item;
                item = new NewEntityGrid() { Text = em.LogicalName, IsChecked = false };
                if (Global != null && this.Global.Count > 0)
                {
                    foreach (GlobalCollection glo in this.Global)
                    {

                        if (item.Text == glo.LogicalName)
                            isExsist = true;
                    }
                }
                if (!isExsist)
                {
                    this.EntCollection.Add(item);
                }
            }
            this.sortEntities();
            this.ShowRetrievingIndicatort = false;
            this.ShowDataSettingCompletedIndicatort = true;
        }
        //Used to sort the listboxes a-z
        #region sorting order the grid
        public void sortEntities()
        {
            // Orders each grid by entity name and reassigns it through its setter, so
            // PropertyChanged fires; null collections are left as they are.
            if (this.ExistingEntityCollection != null)
                this.ExistingEntityCollection = this.ExistingEntityCollection.OrderBy(a => a.Text).ToObservableCollection();
            if (this.EntCollection != null)
                this.EntCollection = this.EntCollection.OrderBy(a => a.Text).ToObservableCollection();
        }
        public void sortEntityAttributes()
        {
            // Orders attributes by DisplayName; items from stored records that were never merged
            // have a null DisplayName and sort first.
            if (this.ExistingEntityAttributeCollection != null)
                this.ExistingEntityAttributeCollection = this.ExistingEntityAttributeCollection.OrderBy(a => a.DisplayName).ToObservableCollection();

        }
        public void sort1ToNRelations()
        {
            // Null lists are skipped, which is the normal state of the stored list for an entity
            // with none saved.
            if (this.OneToNRel != null)
                this.OneToNRel = this.OneToNRel.OrderBy(a => a.OnetoNRName).ToObservableCollection();
            if (this.ExistingOneToNRel != null)
                this.ExistingOneToNRel = this.ExistingOneToNRel.OrderBy(a => a.OnetoNRName).ToObservableCollection();
        }
        public void sortNToNRelations()
        {
            if (this.NtoNRel != null)
                this.NtoNRel = this.NtoNRel.OrderBy(a => a.NtoNRName).ToObservableCollection();
            if (this.ExistingNtoNRel != null)
                this.ExistingNtoNRel = this.ExistingNtoNRel.OrderBy(a => a.NtoNRName).ToObservableCollection();
        }
        #endregion
    }
}
