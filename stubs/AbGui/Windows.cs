// Stand-in for the maker's AbGui library, older parts used by the older WPF generation
// (CheckDrive_WPF): the borderless window, its title bar buttons, the command link and starting a
// link in the browser.
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AbGui
{
    /// <summary>
    /// A window whose own title bar is drawn by its content: the content names the element that
    /// moves the window.
    /// </summary>
    public class ShadowedWindow : Window
    {
        private UIElement _windowMoveElement;

        /// <summary>
        /// Dragging this element with the left button moves the window.
        /// </summary>
        public UIElement WindowMoveElement
        {
            get => _windowMoveElement;
            set
            {
                if (_windowMoveElement != null)
                {
                    _windowMoveElement.MouseLeftButtonDown -= OnMoveElementMouseLeftButtonDown;
                }

                _windowMoveElement = value;
                if (_windowMoveElement != null)
                {
                    _windowMoveElement.MouseLeftButtonDown += OnMoveElementMouseLeftButtonDown;
                }
            }
        }

        /// <summary>
        /// Keeps the window resizable without the system border: a grip in its lower right corner.
        /// </summary>
        public void InitiResizer()
        {
            ResizeMode = ResizeMode.CanResizeWithGrip;
        }

        private void OnMoveElementMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double click is left to the element (maximize); DragMove needs the button down.
            if (e.ClickCount == 1 && e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
    }

    /// <summary>
    /// A glyph in a title bar; a click arrives as the MouseDown of the control.
    /// </summary>
    public abstract class TitleBarButton : ContentControl
    {
        protected TitleBarButton(string glyph)
        {
            Width = 30;
            Foreground = Brushes.White;
            Background = Brushes.Transparent;
            Cursor = Cursors.Hand;
            HorizontalContentAlignment = HorizontalAlignment.Center;
            VerticalContentAlignment = VerticalAlignment.Center;
            Content = glyph;
        }
    }

    public class MinimizeButton : TitleBarButton
    {
        public MinimizeButton() : base("\u2013")
        {
        }
    }

    public class CloseButton : TitleBarButton
    {
        public CloseButton() : base("\u2715")
        {
        }
    }

    /// <summary>
    /// Shows maximize or restore, as its mode says.
    /// </summary>
    public class MinMaxButton : TitleBarButton
    {
        public enum ModusTyps
        {
            Maximize,
            Restore
        }

        private ModusTyps _modus;

        public MinMaxButton() : base("\u25A1")
        {
        }

        public ModusTyps Modus
        {
            get => _modus;
            set
            {
                _modus = value;
                Content = value == ModusTyps.Maximize ? "\u25A1" : "\u2750";
            }
        }
    }

    /// <summary>
    /// A link of a title with an explanation below it; a click arrives as its MouseDown.
    /// </summary>
    public class CommandLink : ContentControl
    {
        private readonly TextBlock _title = new TextBlock { FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap };
        private readonly TextBlock _info = new TextBlock { TextWrapping = TextWrapping.Wrap };

        public CommandLink()
        {
            Cursor = Cursors.Hand;
            var panel = new StackPanel();
            panel.Children.Add(_title);
            panel.Children.Add(_info);
            Content = panel;
        }

        public string Title
        {
            get => _title.Text;
            set => _title.Text = value;
        }

        public string Info
        {
            get => _info.Text;
            set => _info.Text = value;
        }
    }

    public static class Helper
    {
        /// <summary>
        /// Opens the file or address with the program Windows has for it. False when it could not
        /// be started.
        /// </summary>
        public static bool CreateProcess(string fileName)
        {
            try
            {
                Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Only declared by its caller, never used: no members.
    /// </summary>
    public class FormSwitcher
    {
    }
}
