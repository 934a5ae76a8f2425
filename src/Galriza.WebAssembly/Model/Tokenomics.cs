/*
 * Holds market figures such as ranking, price, supply and trading volume as strings, so any number
 * formatting happens before they are stored.
 */
using System.Text.Json.Serialization;

namespace Galriza.WebAssembly.Model
{
    public class Tokenomics
    {
        public string MarketRanking { get; set; }
        public string TokenPrice { get; set; }
        public string CirculatingSupply { get; set; }
        public string TotalSupply { get; set; }
        public string TradingVolume { get; set; }
    }
}
