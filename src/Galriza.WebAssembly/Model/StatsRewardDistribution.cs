/*
 * One point in a reward distribution series: a timestamp, an amount and a tag.
 */
using System;

namespace Galriza.WebAssembly.Model
{
    public class StatsRewardDistribution
    {
        public DateTime Timestamp { get; set; }
        public double Amount { get; set; }
        public string Tag { get; set; }
    }
}
