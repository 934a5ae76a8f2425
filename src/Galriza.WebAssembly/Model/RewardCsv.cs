/*
 * Defines row shapes for exporting rewards to CSV: a plain row that keeps Reward's fields, and two
 * alternative layouts with their own column sets.
 */
using System;

namespace Galriza.WebAssembly.Model
{
    public class RewardCsv
    {
        public string Address { get; set; }
        /// <summary>
        /// Timestamp is a string here, unlike Reward's DateTime, so the date format is fixed by
        /// whatever code fills the row.
        /// </summary>
        public string Timestamp { get; set; }
        public double Amount { get; set; }
        public string Currency { get; set; }
        public string RewardType { get; set; }
        public string TransactionHash { get; set; }
    }

    public class RewardCsvKoinly
    {
        public string Timestamp { get; set; }
        /// <summary>
        /// In this layout Amount is text as well, so its number formatting is set when the row is
        /// built.
        /// </summary>
        public string Amount { get; set; }
        public string Currency { get; set; }
        public string Label { get; set; }
        public string TransactionHash { get; set; }
    }


    /// <summary>
    /// Trade-style row with buy, sell and fee sides plus exchange, trade group and comment columns;
    /// every column is text, so empty sides are blank strings or null.
    /// </summary>
    public class RewardCsvCointracking
    {
        public string Type { get; set; }
        public string BuyAmount { get; set; }
        public string BuyCurrency { get; set; }
        public string SellAmount { get; set; }
        public string SellCurrency { get; set; }
        public string Fee { get; set; }
        public string FeeCurrency { get; set; }
        public string Exchange { get; set; }
        public string TradeGroup { get; set; }
        public string Comment { get; set; }
        public string Date { get; set; }
        public string TxID {  get; set; }
    }
}
