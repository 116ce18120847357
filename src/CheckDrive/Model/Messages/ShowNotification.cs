/*
 * Message asking for a notification of a given type. Each constructor sets the type plus at most
 * one of a drive name or a partition view model, leaving the unused one null.
 */
using CheckDrive.Model.Enums;
using CheckDrive.ViewModel.ViewModels;

namespace CheckDrive.Model.Messages
{
    public class ShowNotification
    {
        public string DriveName { get; }
        public DrivePartitionViewModel DrivePartitionViewModel { get; }
        public NotificationType NotificationType { get; }

        /// <summary>
        /// With only a type, both DriveName and DrivePartitionViewModel stay null.
        /// </summary>
        public ShowNotification(NotificationType notificationType)
        {
            NotificationType = notificationType;
        }

        public ShowNotification(NotificationType notificationType, string driveName)
        {
            NotificationType = notificationType;
            DriveName = driveName;
        }

        public ShowNotification(NotificationType notificationType, DrivePartitionViewModel drivePartitionViewModel)
        {
            NotificationType = notificationType;
            DrivePartitionViewModel = drivePartitionViewModel;
        }
    }
}
