/*
 * Records one reward payment: its transaction hash, receiving address, time, amount, reward type
 * and currency.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Galriza.WebAssembly.Model
{
    public class Reward
    {
        public string TransactionHash { get; set; }
        public string Address { get; set; }
        public DateTime Timestamp { get; set; }
        /// <summary>
        /// Amount is a double, so sums over many rewards can carry binary rounding error.
        /// </summary>
        public double Amount { get; set; }
        public string RewardType { get; set; }
        public string Currency { get; set; }
    }
}
