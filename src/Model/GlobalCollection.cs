/*
 * Holds a logical name and a record id together with three observable lists of attribute, one-to-N
 * and N-to-N rows; every setter stores the value and raises PropertyChanged with the property's
 * exact name.
 */
using System;
using System.Collections.ObjectModel;

namespace CopyRecordSettingsAreaNew.Model
{
    public class GlobalCollection : ModelBase
    {
        private string logicalName;
        public string LogicalName
        {
            get { return logicalName; }
            set
            {
                logicalName = value;
                this.OnPropertyChanged("LogicalName");
            }
        }
        /// <summary>
        /// RecordId is Guid.Empty until it is set.
        /// </summary>
        private Guid recordId;
        public Guid RecordId
        {
            get { return recordId; }
            set
            {
                recordId = value;
                this.OnPropertyChanged("RecordId");
            }
        }
        /// <summary>
        /// Replacing a whole list raises PropertyChanged here, while adding or removing items is
        /// reported only by the ObservableCollection's own CollectionChanged; a bound list needs
        /// both to follow every change.
        /// </summary>
        private ObservableCollection<EntAttributeCollection> entityAttributeCollection;
        public ObservableCollection<EntAttributeCollection> EntityAttributeCollection
        {
            get { return entityAttributeCollection; }
            set
            {
                entityAttributeCollection = value;
                this.OnPropertyChanged("EntityAttributeCollection");
            }
        }
        private ObservableCollection<OneToNRelation> oneToNCollection;
        public ObservableCollection<OneToNRelation> OneToNCollection
        {
            get { return oneToNCollection; }
            set
            {
                oneToNCollection = value;
                this.OnPropertyChanged("OneToNCollection");
            }
        }
        /// <summary>
        /// The string passed to OnPropertyChanged must match the property name NToNCollection
        /// exactly, case included, or bindings won't see the change.
        /// </summary>
        private ObservableCollection<NtoNRelation> nToNCollection;
        public ObservableCollection<NtoNRelation> NToNCollection
        {
            get { return nToNCollection; }
            set
            {
                nToNCollection = value;
                this.OnPropertyChanged("NToNCollection");
            }
        }
    }
}
