/*
 * Base for the model rows: OnPropertyChanged raises PropertyChanged with this object as sender and
 * the given name, and does nothing when no handler is subscribed.
 */
using System;
using System.ComponentModel;

namespace CopyRecordSettingsAreaNew.Model
{
    public class ModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Notify whenever a property has changed
        /// </summary>
        public void OnPropertyChanged(String property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
