namespace Controller.SmartData
{
    /// <summary>
    /// S.M.A.R.T. attributes by their id: each value is the attribute's id, so an id can be cast
    /// to its type. Ids without a member are Undefined.
    /// </summary>
    public enum SmartAttributeType : byte
    {
        Undefined = 0x00,
        ReadErrorRate = 0x01,
        ThroughputPerformance = 0x02,
        SpinUpTime = 0x03,
        StartStopCount = 0x04,
        ReallocatedSectorsCount = 0x05,
        SeekErrorRate = 0x07,
        PowerOnHoursCount = 0x09,
        SpinRetryCount = 0x0A,
        PowerCycleCount = 0x0C,
        RemainingLife = 0xA9,
        UncorrectableErrorCount = 0xBB,
        CommandTimeout = 0xBC,
        AirflowTemperature = 0xBE,
        Temperature = 0xC2,
        ReallocationEventCount = 0xC4,
        CurrentPendingSectorCount = 0xC5,
        UncorrectableSectorCount = 0xC6,
        UltraDmaCrcErrorCount = 0xC7,
        SsdLife = 0xE7,
        TotalLbasWritten = 0xF1,
        TotalLbasRead = 0xF2
    }

    /// <summary>
    /// Which way an attribute's value is good.
    /// </summary>
    public enum OptimumSetting
    {
        None,
        AsHighAsPossible,
        AsLowAsPossible
    }
}
