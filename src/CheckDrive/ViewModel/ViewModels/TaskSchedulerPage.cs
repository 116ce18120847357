/*
 * Three states of the task scheduler page: no task, a configured task, or editing.
 */
using Autofac;
using CheckDrive.Interfaces;
using CheckDrive.Model;
using CheckDrive.Model.Enums;
using CheckDrive.View;
using CheckDrive.View.Controls;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shell;

namespace CheckDrive.ViewModel.ViewModels
{
    public enum TaskSchedulerPage
    {
        /// <summary>
        /// NoTask has value zero, so it is the default.
        /// </summary>
        NoTask,
        Configured,
        Editing
    }
}
