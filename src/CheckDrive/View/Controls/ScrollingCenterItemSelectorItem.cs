/*
 * Container for each row. On a left click it passes itself to the owning selector, which selects
 * its item, and it marks the click handled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CheckDrive.View.Controls
{
    public class ScrollingCenterItemSelectorItem : ContentControl
    {
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            if (ItemsControl.ItemsControlFromItemContainer(this) is ScrollingCenterItemSelector owner)
            {
                owner.NotifyItemClicked(this);
            }
            e.Handled = true;
        }
    }
}
