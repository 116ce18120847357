/*
 * Message carrying a view identifier as a plain string.
 */
using CheckDrive.ViewModel.ViewModels;

namespace CheckDrive.Model.Messages
{
    public class SetCurrentView
    {
        public string View { get; }

        public SetCurrentView(string view)
        {
            View = view;
        }

       
    }
}
