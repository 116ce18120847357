namespace CheckDrive.Helpers
{
    /// <summary>
    ///     This enum contains all possible states that are subject to ranking based
    ///     rendering or conditional operations.
    /// </summary>
    /// <remarks>
    ///     Some of the available states such as Ok and NotOk are considered to be
    ///     composite. Internally these are just bit-masked combinations of other
    ///     flags.
    ///
    ///     New flags must be defined as powers of two, so that additions to the
    ///     flag mask are inherently associative (1 | 2 == 2 | 1). Masks must be
    ///     defined as a combination of one or more of those primitive flags.
    ///
    ///     If this rule is not followed inconsistencies in comparisons may occur.
    /// </remarks>
    [System.Flags] public enum State : int
    {
        Unknown = 0,
        /// <summary>
        /// Each primitive is a distinct bit so masks can be tested with HasFlag or bitwise AND.
        /// </summary>
        Critical = 1 << 0,
        Bad = 1 << 1,
        /// <summary>
        /// Composite mask, value 3; a state matches NotOk when (state &amp; NotOk) != 0.
        /// </summary>
        NotOk = Critical | Bad,
        Medium = 1 << 2,
        /// <summary>
        /// Alias with the same value as Medium, so it adds no separate bit and prints as whichever
        /// name the runtime picks.
        /// </summary>
        Neutral = Medium,
        Good = 1 << 3,
        Excellent = 1 << 4,
        Optimum = 1 << 5,
        /// <summary>
        /// Composite mask, 8 | 16 | 32 = 56.
        /// </summary>
        Ok = Good | Excellent | Optimum
    }
}
