// Stand-in for the maker's AbGui library: shows a dialog's content in a modal window and hands
// back the button that its view model reports.
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using AbGui.Controls.Dialogs.AbMessageBox.Interfaces;

namespace AbGui.Controls.Dialogs.AbMessageBox.Interfaces
{
    public class MessageBoxResultArgs : EventArgs
    {
        public MessageBoxResultArgs(MessageBoxResult result)
        {
            Result = result;
        }

        public MessageBoxResult Result { get; }
    }

    public delegate void ButtonClicked(object sender, MessageBoxResultArgs args);

    /// <summary>
    /// A dialog's view model raises ButtonClicked with the result that closes the dialog.
    /// </summary>
    public interface IAbMessageBoxResultCommand
    {
        event ButtonClicked ButtonClicked;
    }
}

namespace AbGui.Controls.Dialogs.AbMessageBox
{
    public static class AbMessageBox
    {
        /// <summary>
        /// Opens the content modally over the main window. The task ends with the result that the
        /// content's view model raises, or Cancel when the window is closed by its close box.
        /// </summary>
        public static Task<MessageBoxResult> ShowInternalAsync(UserControl content)
        {
            var completion = new TaskCompletionSource<MessageBoxResult>();
            var result = MessageBoxResult.Cancel;
            var owner = Application.Current?.MainWindow;
            var window = new Window
            {
                Content = content,
                Title = owner?.Title,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                WindowStartupLocation = owner?.IsVisible == true ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
                Owner = owner?.IsVisible == true ? owner : null
            };

            if (content.DataContext is IAbMessageBoxResultCommand resultCommand)
            {
                resultCommand.ButtonClicked += (sender, args) =>
                {
                    result = args.Result;
                    window.Close();
                };
            }

            window.Closed += (sender, args) => completion.TrySetResult(result);
            // Queued, so the caller gets the task before the modal loop starts.
            window.Dispatcher.BeginInvoke(new Action(() => window.ShowDialog()));
            return completion.Task;
        }
    }
}
