/*
 * A checkable row naming an entity by Text with a record id; every setter stores the value and
 * raises PropertyChanged, even when the value is unchanged.
 */
using System;

namespace CopyRecordSettingsAreaNew.Model
{
    public class NewEntityGrid : ModelBase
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
        /// Text is what the example host prints and matches when a line names an item of this type.
        /// </summary>
        private string text;
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                this.OnPropertyChanged("Text");
            }
        }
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
    }
}
