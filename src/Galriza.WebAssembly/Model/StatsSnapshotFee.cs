/*
 * Pairs a timestamp with a decimal fee amount as one point in a series.
 */
using System;

namespace Galriza.WebAssembly.Model
{
    public class StatsSnapshotFee
    {
        public DateTime Timestamp { get; set; }
        public decimal FeeAmount { get; set; }
    }
}
