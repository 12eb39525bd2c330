/*
 * One attribute of an entity as a checkable row: each setter stores the value and raises
 * PropertyChanged with the property's exact name, even when the value is unchanged, so bound views
 * refresh either way.
 */
namespace CopyRecordSettingsAreaNew.Model
{
    public class EntAttributeCollection : ModelBase
    {
        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                this.OnPropertyChanged("IsChecked");
            }
        }
        /// <summary>
        /// LogicalName is what the example host prints and matches for this type when a line names
        /// an attribute item.
        /// </summary>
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
        private string displayName;
        public string DisplayName
        {
            get { return displayName; }
            set
            {
                displayName = value;
                this.OnPropertyChanged("DisplayName");
            }
        }
        private string entLogicalName;
        public string EntLogicalName
        {
            get { return entLogicalName; }
            set
            {
                entLogicalName = value;
                this.OnPropertyChanged("EntLogicalName");
            }
        }
    }
}
