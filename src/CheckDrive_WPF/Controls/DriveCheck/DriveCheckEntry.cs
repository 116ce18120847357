/*
 * Builds the per-disk set of controls for one logical disk. Drive and SmartData each take the disk
 * directly.
 */
using Controller;
using CheckDrive_WPF.ViewModel;

namespace CheckDrive_WPF.Controls.DriveCheck;

public class DriveCheckEntry
{
	public LogicalDisk LogicalDrive { get; }
	public Drive Drive { get; }
	public SmartData SmartData { get; }
	public Check Check { get; }
	public Status Status { get; }

	public DriveCheckEntry(LogicalDisk drive)
	{
		LogicalDrive = drive;
		Drive = new Drive(drive);
		SmartData = new SmartData(drive);

		// Check and Status share this one view model, so both bind to the same check state.
		CheckViewModel checkViewModel = new(drive);
		Check = new Check(checkViewModel);
		Status = new Status(checkViewModel);
	}
}
