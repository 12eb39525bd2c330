/*
 * Hands every caller one shared ViewModel, created lazily on the first property read.
 */
namespace CopyRecordSettingsAreaNew.ViewModel
{
    public class ViewModelLocator
    {
        /// <summary>
        /// Static, so all locator instances share one ViewModel.
        /// </summary>
        private static ViewModel viewModel;
        public ViewModel ViewModel
        {
            get { if (viewModel == null) { return viewModel = new ViewModel(); } else { return viewModel; } }
        }
    }
}
