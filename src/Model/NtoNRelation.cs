/*
 * A checkable N-to-N relationship row identified by NtoNRName; each setter stores the value and
 * raises PropertyChanged with the exact property name.
 */
namespace CopyRecordSettingsAreaNew.Model
{
    public class NtoNRelation : ModelBase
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
        private string ntoNRName;
        public string NtoNRName
        {
            get { return ntoNRName; }
            set
            {
                ntoNRName = value;
                this.OnPropertyChanged("NtoNRName");
            }
        }
    }
}
