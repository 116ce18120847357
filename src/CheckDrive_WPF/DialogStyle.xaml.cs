/*
 * Provides a dialog frame control whose title and close-button visibility are dependency
 * properties, so markup can bind and style them. The constructor makes the control its own
 * DataContext so its XAML binds straight to those properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CheckDrive_WPF.Controls;

namespace CheckDrive_WPF
{
   /// <summary>
   /// Interaction logic for DialogStyle.xaml
   /// </summary>
   public partial class DialogStyle : UserControl
   {
      /// <summary>
      /// Defaults to Visible, so the close element shows unless a caller hides it.
      /// </summary>
      public static readonly DependencyProperty CloseButtonVisibilityProperty =
         DependencyProperty.Register("CloseButtonVisibility", typeof( Visibility ), typeof( DialogStyle ), new PropertyMetadata( Visibility.Visible ) );

      public Visibility CloseButtonVisibility
      {
         get { return (Visibility)GetValue( CloseButtonVisibilityProperty); }
         set { SetValue( CloseButtonVisibilityProperty, value); }
      }


      public static readonly DependencyProperty TitleProperty =
         DependencyProperty.Register("Title", typeof (string), typeof (DialogStyle), new PropertyMetadata(null));

      public string Title
      {
         get { return (string) GetValue(TitleProperty); }
         set { SetValue(TitleProperty, value); }
      }

      public DialogStyle()
      {
         InitializeComponent();
         DataContext = this;
      }

      /// <summary>
      /// Assumes the hosting window is a ShadowedDialog; any other host makes the cast throw.
      /// </summary>
      private void CloseBox_OnMouseDown( object sender, MouseButtonEventArgs e )
      {
         ( (ShadowedDialog)Window.GetWindow( this ) ).Close();
      }
   }
}
