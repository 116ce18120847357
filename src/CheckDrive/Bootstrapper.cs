using System.Windows;
using System.Windows.Controls;
using AbLog.Commons.Interfaces;
using Autofac;
using CheckDrive.Services;
using CheckDrive.View.Views;
using CheckDrive.View.Windows;
using CheckDrive.ViewModel.ViewModels;
using AlbeLix.Models;
using AbDefault;
using AbLanguage.Interface;
using AbNotification;
using CheckDrive.Interfaces;
using CheckDrive.Model;
using CheckDrive.View.Extensions;
using Easy.MessageHub;
using System.Windows.Threading;

namespace CheckDrive
{
    internal static class Bootstrapper
    {
        /// <summary>
        /// Registers the services and view models that the constructors ask for. Shared state has
        /// one instance: the hub, the settings of App.Settings, the services and the drive list.
        /// The drive list and the drive info page exist from the start, so they see the first
        /// drive messages; the notification and guard services start as the container is built.
        /// Must run on the UI thread, whose dispatcher the services take.
        /// </summary>
        internal static IContainer BuildDiContainer()
        {
            var builder = new ContainerBuilder();

            builder.RegisterType<MessageHub>().As<IMessageHub>().SingleInstance().OnActivated(SetupMessageHub);
            builder.RegisterInstance(AbstractApplication.AppInformation);
            builder.RegisterInstance(AbstractApplication.Log).As<IAbLog>();
            builder.RegisterInstance(AbstractApplication.Language).As<ILanguage>();
            builder.RegisterInstance(App.Settings);
            builder.RegisterInstance(Dispatcher.CurrentDispatcher);
            builder.RegisterType<NotificationManager>().SingleInstance();

            builder.RegisterType<ScanService>().As<IScanService>().SingleInstance();
            builder.RegisterType<TaskSchedulerService>().As<ITaskSchedulerService>().SingleInstance();
            builder.RegisterType<ControllerService>().SingleInstance();
            builder.RegisterType<NotificationService>().AsSelf().As<IStartable>().SingleInstance();
            builder.RegisterType<BackgroundGuardService>().As<IBackgroundGuardService>().As<IStartable>().SingleInstance();

            builder.RegisterType<ControllerDriveViewModel>().SingleInstance().AutoActivate();
            builder.RegisterType<DriveViewModel>();
            builder.RegisterType<DrivePartitionViewModel>();
            builder.RegisterType<SmartAttributeViewModel>();
            builder.RegisterType<DashboardViewModel>().SingleInstance();
            builder.RegisterType<DriveInfoViewModel>().SingleInstance().AutoActivate();
            builder.RegisterType<TaskSchedulerViewModel>().SingleInstance();
            builder.RegisterType<SettingsViewModel>().SingleInstance();
            builder.RegisterType<MainWindowViewModel>().SingleInstance();
            builder.RegisterType<DevViewModel>().SingleInstance();

            var container = builder.Build();
            ViewModelLocatorExtension.InitResolver(type => container.Resolve(type));
            return container;
        }

        /// <summary>
        /// Runs when the hub instance is activated. Only in debug mode is every published message
        /// logged with its type through a global handler.
        /// </summary>
        private static void SetupMessageHub(Autofac.Core.IActivatedEventArgs<Easy.MessageHub.MessageHub> args)
        {
            var messageHub = args.Instance;
            var appInformation = args.Context.Resolve<AppInformation>();
            var log = args.Context.Resolve<IAbLog>();

            log?.Debug("Setting up MessageHub");

            if (appInformation.DebugMode)
            {
                // This features catches all messages
                messageHub.RegisterGlobalHandler((type, eventObject) =>
                {
                    log?.Debug(
                        $"Type: {type} - Event: {eventObject}");
                });
            }

            log?.Debug("MessageHub set up.");
        }
    }
}
