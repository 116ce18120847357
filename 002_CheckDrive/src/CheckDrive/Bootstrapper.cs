using System.Windows;
using System.Windows.Controls;
using AlbeLix.Services;
using AbLog.Commons.Interfaces;
using AbRegistration.Services;
using Autofac;
using CheckDrive.Services;
using CheckDrive.View.Views;
using CheckDrive.View.Windows;
using CheckDrive.ViewModel.ViewModels;
using Controller.Drive;
using AlbeLix.Models;

namespace CheckDrive
{
    internal static class Bootstrapper
    {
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
