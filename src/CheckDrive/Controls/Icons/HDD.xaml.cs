/*
 * Code-behind for the drive icon control; its constructor loads the visual layout declared in the
 * matching XAML markup.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CheckDrive.Controls.Icons
{
   /// <summary>
   /// Interaction logic for hdd.xaml
   /// </summary>
   public partial class Hdd : UserControl
   {
      public Hdd()
      {
         InitializeComponent();
      }
   }
}
