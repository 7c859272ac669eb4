namespace Zalvotia.Ics.SteamCuring.Enums
{
    /// <summary>
    /// The curing phase, in the order of the phase timestamps of a beam record.
    /// </summary>
    public enum SteamCuringRecordStatus
    {
        Start = 0,
        WarmUp = 1,
        Holding = 2,
        CoolDown = 3,
        End = 4
    }
}
