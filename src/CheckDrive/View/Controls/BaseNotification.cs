/*
 * A base notification control that other notification views derive from. It exposes its title, its
 * description and four flags for which buttons to show. Each value is a dependency property, so
 * derived XAML views can bind to it and style it. It implements ICustomNotification and hands
 * itself over as the UserControl to display. Its Close event gives the notification system a way
 * to learn that the notification should go away.
 */
using AbNotification.Interface;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CheckDrive.View.Controls
{
    public class BaseNotification : UserControl, ICustomNotification
    {
        /// <summary>
        /// The four button flags default to false, so a derived notification shows no buttons
        /// unless it sets them.
        /// </summary>
        public static readonly DependencyProperty ShowCloseButtonProperty = DependencyProperty.Register("ShowCloseButton", typeof(bool), typeof(BaseNotification), new PropertyMetadata(false));
        public static readonly DependencyProperty ShowIgnoreButtonProperty = DependencyProperty.Register("ShowIgnoreButton", typeof(bool), typeof(BaseNotification), new PropertyMetadata(false));
        public static readonly DependencyProperty ShowOpenButtonProperty = DependencyProperty.Register("ShowOpenButton", typeof(bool), typeof(BaseNotification), new PropertyMetadata(false));
        public static readonly DependencyProperty ShowRepairOnRestartButtonProperty = DependencyProperty.Register("ShowRepairOnRestartButton", typeof(bool), typeof(BaseNotification), new PropertyMetadata(false));
        /// <summary>
        /// Title and Description default to an empty string rather than null, so bindings to them
        /// start with empty text.
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(BaseNotification), new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(BaseNotification), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Returns the instance itself, so the notification host displays this very control.
        /// </summary>
        public UserControl UserControl => this;

        
        public event EventHandler Close;

        public bool ShowCloseButton
        {
            get { return (bool)GetValue(ShowCloseButtonProperty); }
            set { SetValue(ShowCloseButtonProperty, value); }
        }

        public bool ShowIgnoreButton
        {
            get { return (bool)GetValue(ShowIgnoreButtonProperty); }
            set { SetValue(ShowIgnoreButtonProperty, value); }
        }

        public bool ShowOpenButton
        {
            get { return (bool)GetValue(ShowOpenButtonProperty); }
            set { SetValue(ShowOpenButtonProperty, value); }
        }

        public bool ShowRepairOnRestartButton
        {
            get { return (bool)GetValue(ShowRepairOnRestartButtonProperty); }
            set { SetValue(ShowRepairOnRestartButtonProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }
    }
}
