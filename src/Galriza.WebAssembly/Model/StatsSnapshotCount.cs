/*
 * Pairs a timestamp with an integer count as one point in a snapshot series.
 */
using System;

namespace Galriza.WebAssembly.Model
{
    public class StatsSnapshotCount
    {
        public DateTime Timestamp { get; set; }
        public int Count { get; set; }
    }
}
