/*
 * Describes one wallet: its address and tag, its balance in tokens and in USD, its share of
 * supply, and an optional rank and last snapshot reward time.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Galriza.WebAssembly.Model
{
    public class WalletAddress
    {
        public string Address { get; set; }
        public string Tag { get; set; }
        public double Balance { get; set; }
        public double BalanceUSD { get; set; }
        public double SupplyPercentage { get; set; }
        /// <summary>
        /// Nullable, so a missing rank is null rather than zero.
        /// </summary>
        public long? Rank { get; set; }
        public DateTime? LastSnapshotReward { get; set; }
    }
}
