using System;

namespace Model
{
    /// <summary>How the statistics report splits its rows; every report is split by period.</summary>
    [Flags]
    public enum StatisOption
    {
        None = 0,
        ByAP = 1,
        ByOP = 2,
        BySP = 4,
        ByClient = 8,
        ByDate = 16,
        Default = ByDate
    }
}
