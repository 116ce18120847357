namespace CheckDrive_WPF.Controls.Dialogs.SmartData
{
    /// <summary>
    /// How an attribute's value is rated.
    /// </summary>
    public enum SmartState
    {
        Good,
        Negative,
        Bad
    }
}
