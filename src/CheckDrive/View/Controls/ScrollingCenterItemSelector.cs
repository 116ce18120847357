/*
 * Picks one item from a list shown as a window of VisibleRowCount rows, with the selected row
 * meant to sit in the middle. The selection moves through the up and down template buttons, the
 * mouse wheel, or a click reported by an item container. Each selection change recomputes
 * SelectedOffset from the first container's height. Row height is read only after Loaded, because
 * containers have no ActualHeight before layout, and the control's Height is then set to
 * VisibleRowCount rows.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using AlbeLix.Commands;
using CheckDrive.Helpers;

namespace CheckDrive.View.Controls
{
    [TemplatePart(Name = UpButtonPartName, Type = typeof(Button))]
    [TemplatePart(Name = DownButtonPartName, Type = typeof(Button))]
    public class ScrollingCenterItemSelector : Selector, INotifyPropertyChanged
    {
        private const string UpButtonPartName = "PART_UpButton";
        private const string DownButtonPartName = "PART_DownButton";

        private Button _upButton;
        private Button _downButton;
        /// <summary>
        /// The vertical shift, in device-independent units, that brings the selected row to the
        /// middle visible row. It is reported through PropertyChanged rather than held as a
        /// dependency property.
        /// </summary>
        private double _selectedOffset;

        public uint VisibleRowCount
        {
            get => (uint)GetValue(VisibleRowCountProperty);
            set => SetValue(VisibleRowCountProperty, value);
        }

        public double SelectedOffset
        {
            get => _selectedOffset;
            private set =>this.SetProperty(PropertyChanged, ref _selectedOffset, value);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            Loaded += OnLoaded;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _upButton = GetTemplateChild(UpButtonPartName) as Button;
            _downButton = GetTemplateChild(DownButtonPartName) as Button;

            // Each button passes its step to OnUpDown, and can-execute stops the selection at the
            // first and last index.
            _upButton.CommandParameter = -1;
            _upButton.Command = new RelayCommandGeneric<int>(OnUpDown, x => SelectedIndex > 0);

            _downButton.CommandParameter = 1;
            _downButton.Command = new RelayCommandGeneric<int>(OnUpDown, x => SelectedIndex < Items.Count - 1);
        }

        internal void NotifyItemClicked(DependencyObject item)
        {
            base.SelectedItem = ItemContainerGenerator.ItemFromContainer(item);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ScrollingCenterItemSelectorItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ScrollingCenterItemSelectorItem;
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            UpdateSelectedOffset();
        }
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);

            // One notch equals Mouse.MouseWheelDeltaForOneLine, and a forward notch (positive
            // Delta) gives -1, which moves the selection up. Integer division drops partial
            // deltas, so a delta smaller than one notch gives 0.
            int offset = -e.Delta / Mouse.MouseWheelDeltaForOneLine;
            SelectedIndex = MathHelper.Clamp(SelectedIndex + offset, 0, Items.Count - 1);
            // The selection changed outside the button commands, so this asks WPF to raise
            // RequerySuggested, letting commands that listen to it re-check whether up or down can
            // run.
            CommandManager.InvalidateRequerySuggested();

            e.Handled = true;
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            if (!IsEnabled)
            {
                return;
            }
            VisualStateManager.GoToState(this, "MouseOver", true);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            if (!IsEnabled)
            {
                return;
            }
            VisualStateManager.GoToState(this, "Normal", true);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            UpdateHeight();
        }

        private void OnUpDown(int offset)
        {
            SelectedIndex += offset;
        }

        private void UpdateHeight()
        {
            // Every row is taken to be as tall as the first container. If no container has been
            // generated yet, neither Height nor the offset changes.
            if (ItemContainerGenerator.ContainerFromIndex(0) is ScrollingCenterItemSelectorItem item)
            {
                double itemHeight = item.ActualHeight;
                Height = itemHeight * VisibleRowCount;
            }

            UpdateSelectedOffset();
        }

        private void UpdateSelectedOffset()
        {
            if (ItemContainerGenerator.ContainerFromIndex(0) is ScrollingCenterItemSelectorItem item)
            {
                double itemHeight = item.ActualHeight;
                // VisibleRowCount / 2 is integer division. With 7 rows of 20 units, index 3 gives
                // 0 and index 5 gives 20 * (3 - 5) = -40.
                SelectedOffset = itemHeight * (VisibleRowCount / 2 - SelectedIndex);
            }
        }

        private static void OnVisibleRowCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visibleRowCount = (uint)e.NewValue;
            // An odd count of at least 3 leaves one middle row with equal rows above and below it.
            // The default of 7 never passes through this callback, because it runs only on a
            // change.
            if (visibleRowCount < 3U || visibleRowCount % 2U == 0U)
            {
                throw new InvalidOperationException("VisibleRowCount must be an odd positive number greater than 2.");
            }

            ((ScrollingCenterItemSelector)d).UpdateHeight();
        }

        public static readonly DependencyProperty VisibleRowCountProperty =
            DependencyProperty.Register(nameof(VisibleRowCount), typeof(uint), typeof(ScrollingCenterItemSelector), new PropertyMetadata(7U, OnVisibleRowCountChanged));
    }
}
