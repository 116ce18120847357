/*
 * Makes the dialog's Expanders open when the pointer hovers over them for one second, close when
 * it leaves, and toggle when clicked. All of this goes through one DispatcherTimer and the last
 * Expander it touched, held in _currentExpander.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace CheckDrive.View.Dialogs
{
    public partial class HealthDataDetailsDialog : UserControl
    {
        /// <summary>
        /// A one-shot delay: it is stopped on its first tick, so each hover expands the Expander at
        /// most once.
        /// </summary>
        private readonly DispatcherTimer _timer;
        private Expander _currentExpander;

        public HealthDataDetailsDialog()
        {
            InitializeComponent();
            _timer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(1)
            };
            _timer.Tick += Timer_Tick;
        }

        private void Expander_MouseEnter(object sender, MouseEventArgs e)
        {
            _currentExpander = sender as Expander;
            // An Expander that is already open starts no timer.
            if (_currentExpander.IsExpanded == false)
            {
                _timer.Start();
            }
        }
        
        private void Timer_Tick(object sender, EventArgs e)
        {
            _timer.Stop();
            // Null when the pointer left before the second passed.
            if (_currentExpander != null)
            {
                _currentExpander.IsExpanded = true;
            }
        }
        
        private void Expander_MouseLeave(object sender, MouseEventArgs e)
        {
            if (sender is Expander expander)
            {
                _timer.Stop();
                expander.IsExpanded = false;
            }
            // Cleared so that a tick still pending expands nothing.
            _currentExpander = null;
        }
        
        private void Expander_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _currentExpander = sender as Expander;
            _currentExpander.IsExpanded = !_currentExpander.IsExpanded;
            if (_currentExpander.IsExpanded == false)
            {
                // A click that collapses the Expander forgets it, so a later tick does not reopen
                // it.
                _currentExpander = null;
            }
        }
    }
}
