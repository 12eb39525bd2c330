/*
 * A checkable one-to-N relationship row identified by OnetoNRName, spelled with a lowercase t;
 * each setter stores the value and raises PropertyChanged with that exact name.
 */
namespace CopyRecordSettingsAreaNew.Model
{
    public class OneToNRelation : ModelBase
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
        private string onetoNRName;
        public string OnetoNRName
        {
            get { return onetoNRName; }
            set
            {
                onetoNRName = value;
                this.OnPropertyChanged("OnetoNRName");
            }
        }
    }
}
