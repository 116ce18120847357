/*
 * Keeps a DataGrid's columns in their current width proportions by turning each measured column
 * width into a star width, so the columns share whatever width the grid has. Star widths are
 * recalculated when the grid's width changes, and again when the first row loads after attaching
 * or after any resize. Resize handling starts only once the grid has loaded. Row handling listens
 * to LoadingRow, waits for that row's own Loaded event, then stops listening.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace CheckDrive.View.Behaviors
{
    public class AutoStarSizeColumnsBehavior : Behavior<DataGrid>
    {
        #region prop

        private bool _waitingForRowLoaded = true;
        private static readonly Object _lock = new object();

        #endregion

        #region load/unload

        protected override void OnAttached()
        {
            base.OnAttached();

            _waitingForRowLoaded = true;
            AssociatedObject.Loaded += DataGrid_Loaded;
            AssociatedObject.LoadingRow += DataGrid_LoadingRow;
        }

        private void DataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Subscribing only after Loaded skips size changes during the initial layout; a second
            // Loaded event replaces the handler instead of adding another.
            AssociatedObject.SizeChanged -= DataGrid_SizeChanged;
            AssociatedObject.SizeChanged += DataGrid_SizeChanged;
        }

        private void DataGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.WidthChanged)
            {
                SetStarSizes();
            }

            // Re-arms the one-shot row wait, so the first row loaded after a resize triggers one
            // more recalculation.
            _waitingForRowLoaded = true;
            AssociatedObject.LoadingRow -= DataGrid_LoadingRow;
            AssociatedObject.LoadingRow += DataGrid_LoadingRow;
        }

        private void DataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Detaching first keeps a reused row from holding the handler twice.
            e.Row.Loaded -= DataGrid_LoadedRow;

            if (!_waitingForRowLoaded)
            {
                return;
            }

            e.Row.Loaded += DataGrid_LoadedRow;
        }

        private void DataGrid_LoadedRow(object sender, RoutedEventArgs e)
        {
            ((DataGridRow) sender).Loaded -= DataGrid_LoadedRow;
            AssociatedObject.LoadingRow -= DataGrid_LoadingRow;

            if (!_waitingForRowLoaded)
            {
                return;
            }

            // Clearing the flag lets only the first loaded row recalculate; rows already armed
            // return early.
            _waitingForRowLoaded = false;
            SetStarSizes();
        }

        private void SetStarSizes()
        {
            lock (_lock)
            {
                // Forces layout so ActualWidth reflects the current content before the widths are
                // read.
                AssociatedObject.UpdateLayout();
    
                var widths = AssociatedObject.Columns.Select(c => c.ActualWidth).ToArray();
                var overallWidth = widths.Sum();
    
                var i = 0;
                foreach (var column in AssociatedObject.Columns)
                {
                    // Columns of 100 and 300 pixels sum to 400, giving 0.25* and 0.75*.
                    var newValue = widths[i++] / overallWidth;
                    column.Width = new DataGridLength(newValue, DataGridLengthUnitType.Star);
                }
            }
        }
        #endregion
    }
}
