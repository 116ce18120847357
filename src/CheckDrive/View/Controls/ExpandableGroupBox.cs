/*
 * Keeps the expander's Header in step with its open state. Setting either header property,
 * expanding and collapsing all lead to one update that copies ExpandedHeader or CollapsedHeader
 * into Header.
 */
using System.Windows;
using System.Windows.Controls;

namespace CheckDrive.View.Controls
{
    /// <summary>
    /// An expander whose header shows ExpandedHeader while open and CollapsedHeader while closed.
    /// </summary>
    public class ExpandableGroupBox : Expander
    {
        /// <summary>
        /// Both headers share one change callback, so setting either one rewrites Header at once,
        /// even the one that is not currently shown.
        /// </summary>
        public static readonly DependencyProperty ExpandedHeaderProperty = DependencyProperty.Register(
            nameof(ExpandedHeader), typeof(object), typeof(ExpandableGroupBox), new PropertyMetadata(null, OnHeaderChanged));

        public static readonly DependencyProperty CollapsedHeaderProperty = DependencyProperty.Register(
            nameof(CollapsedHeader), typeof(object), typeof(ExpandableGroupBox), new PropertyMetadata(null, OnHeaderChanged));

        public object ExpandedHeader
        {
            get => GetValue(ExpandedHeaderProperty);
            set => SetValue(ExpandedHeaderProperty, value);
        }

        public object CollapsedHeader
        {
            get => GetValue(CollapsedHeaderProperty);
            set => SetValue(CollapsedHeaderProperty, value);
        }

        protected override void OnExpanded()
        {
            base.OnExpanded();
            // IsExpanded already holds the new value when this override runs, so the update picks
            // the matching header.
            UpdateHeader();
        }

        protected override void OnCollapsed()
        {
            base.OnCollapsed();
            UpdateHeader();
        }

        private static void OnHeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ExpandableGroupBox)d).UpdateHeader();
        }

        private void UpdateHeader()
        {
            // A Header set directly is overwritten at the next toggle or header change; an unset
            // header makes Header null.
            Header = IsExpanded ? ExpandedHeader : CollapsedHeader;
        }
    }
}
