/*
 * Supplies a custom title bar and caption buttons for a ShadowedWindow, and hosts the window's
 * content in an inner grid. Assigning MainWindow wires everything up: it makes the window
 * borderless, hands over the drag element, copies the title and hooks activation to dim or restore
 * the title colour. The min/max button keeps its own mode. UpdateMinMaxBox re-syncs that mode from
 * the window state on assignment, on activation and while dragging, and the button's click handler
 * changes mode and window state together.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using AbGui;

namespace CheckDrive_WPF
{
    [Localizability(LocalizationCategory.Ignore)]
    [ContentProperty("Children")]
    public partial class CustomWindowStyle
    {
        #region Members

        /// <summary>
        /// Set once through MainWindow; every button handler dereferences it, so they expect the
        /// setter to have run first.
        /// </summary>
        private ShadowedWindow m_mainWindow;

        #endregion

        #region public Properties

        /// <summary>
        ///     Primary UIElement container
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UIElementCollection Children
        {
            // Children forwards to the inner grid, so content declared in XAML through
            // ContentProperty ends up in that grid.
            get { return this.m_grid.Children; }
        }

        /// <summary>
        ///     Determines whether the closebox is visible
        /// </summary>
        public bool HasCloseBox
        {
            // Only Collapsed makes the getter return false, so a Hidden button still counts as
            // present; the setter only ever writes Visible or Collapsed.
            get { return !(this.m_closeBox.Visibility == Visibility.Collapsed); }
            set
            {
                if(value)
                    this.m_closeBox.Visibility = Visibility.Visible;
                else
                    this.m_closeBox.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        ///     Determines whether the minimizebox is visible
        /// </summary>
        public bool HasMinimizeBox
        {
            get { return !(this.m_minBox.Visibility == Visibility.Collapsed); }
            set
            {
                if(value)
                    this.m_minBox.Visibility = Visibility.Visible;
                else
                    this.m_minBox.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        ///     Determines whether the Minimize/Maximizebox is visible
        /// </summary>
        public bool HasMinimizeMaximizeBox
        {
            get { return !(this.m_minMaxBox.Visibility == Visibility.Collapsed); }
            set
            {
                if(value)
                    this.m_minMaxBox.Visibility = Visibility.Visible;
                else
                    this.m_minMaxBox.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        ///     The window that should be used for correct WindowStyle before beeing shown
        /// </summary>
        public ShadowedWindow MainWindow
        {
            get { return this.m_mainWindow; }
            set
            {
                // Only one assignment is allowed; a second set throws, even with the same window,
                // so the handlers below are never attached twice.
                if(m_mainWindow != null)
                    throw new Exception();

                this.m_mainWindow = value;
                this.m_mainWindow.InitiResizer();
                this.m_mainWindow.WindowMoveElement = this.m_move;
                this.m_mainWindow.WindowStyle = WindowStyle.None;

                this.m_mainWindow.Deactivated += (d, e) => { this.m_titleColor.Opacity = 0.8; };
                this.m_mainWindow.Activated += (d, e) => { this.m_titleColor.Opacity = 1; };
                // The title is read once here, so later changes to the window's Title do not reach
                // the bar.
                this.m_title.Text = this.m_mainWindow.Title;

                // This handler re-syncs the button whenever the window is activated again, while
                // the direct call below covers the state at the moment of assignment.
                m_mainWindow.Activated += (d, e) => UpdateMinMaxBox();

                UpdateMinMaxBox();
            }
        }

        #endregion

        #region .ctor

        public CustomWindowStyle()
        {
            InitializeComponent();
        }

        #endregion

        #region private Methods

        /// <summary>
        ///     Check window related things (like ImgBox)
        /// </summary>
        private void UpdateMinMaxBox()
        {
            // Maximized shows Restore; Normal and Minimized both show Maximize.
            if(this.m_mainWindow.WindowState == WindowState.Maximized)
                this.m_minMaxBox.Modus = AbGui.MinMaxButton.ModusTyps.Restore;
            else
                this.m_minMaxBox.Modus = AbGui.MinMaxButton.ModusTyps.Maximize;
        }

        #endregion

        #region Events

        private void MinimizeButton_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.m_mainWindow.WindowState = WindowState.Minimized;
        }

        private void CloseButton_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.m_mainWindow.Close();
        }

        private void m_minMaxBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Switches on the button's own mode rather than the window state, so the two must stay
            // in step through UpdateMinMaxBox().
            if(this.m_minMaxBox.Modus == MinMaxButton.ModusTyps.Maximize)
            {
                this.m_mainWindow.WindowState = WindowState.Maximized;
                this.m_minMaxBox.Modus = MinMaxButton.ModusTyps.Restore;
            }
            else
            {
                this.m_mainWindow.WindowState = WindowState.Normal;
                this.m_minMaxBox.Modus = MinMaxButton.ModusTyps.Maximize;
            }
        }

        private void m_move_MouseMove(object sender, MouseEventArgs e)
        {
            if(e.LeftButton == MouseButtonState.Pressed)
            {
                // Refreshes the button mode on each move while the left button is held, so the
                // mode stays matched to the window state during a drag.
                UpdateMinMaxBox();
            }
        }

        private void m_move_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click on the move area reuses the min/max handler, so it toggles between
            // maximized and normal exactly like the button.
            if(e.ClickCount == 2)
                this.m_minMaxBox_MouseDown(sender, e);
        }

        #endregion
    }
}
