namespace Controller.SmartData
{
    /// <summary>
    /// One S.M.A.R.T. attribute of a disk: the normalized value, its worst and threshold, and the
    /// raw value.
    /// </summary>
    public class SmartAttribute
    {
        public byte Id { get; set; }
        public string HexId { get; set; }
        public SmartAttributeType Type { get; set; }
        public byte Status { get; set; }
        public byte Value { get; set; }
        public byte Worst { get; set; }
        public byte Threshold { get; set; }

        /// <summary>
        /// The raw value as text, for display and parsing.
        /// </summary>
        public string RawValue { get; set; }

        /// <summary>
        /// The raw value as a number, for comparisons.
        /// </summary>
        public long RawValue1 { get; set; }

        public OptimumSetting OptimumSetting { get; set; }
    }
}
