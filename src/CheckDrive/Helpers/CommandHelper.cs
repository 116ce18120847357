/*
 * Holds one shared instance of each application window command in static readonly fields, so every
 * caller uses the same object for each command instead of constructing its own.
 */
using CheckDrive.ViewModel.Commands;

namespace CheckDrive.Helpers
{
    public static class CommandHelper
    {
        #region fields

        public static readonly CloseApplicationCommand CloseApplication = new CloseApplicationCommand();

        /// <summary>
        /// This command type comes from the AbDefault namespace, unlike the other three.
        /// </summary>
        public static readonly AbDefault.ViewModel.Commands.ShowApplicationCommand ShowApplication =
            new AbDefault.ViewModel.Commands.ShowApplicationCommand();

        public static readonly MinimizeApplicationCommand MinimizeApplication = new MinimizeApplicationCommand();

        public static readonly ToggleApplicationSizeCommand ToggleApplication = new ToggleApplicationSizeCommand();

        #endregion
    }
}
