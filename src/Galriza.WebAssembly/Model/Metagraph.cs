/*
 * Describes a metagraph by name, address, description and website, with a nullable price and a
 * flag for whether rewards are enabled.
 */
using System.Text.Json.Serialization;

namespace Galriza.WebAssembly.Model
{
    public class Metagraph
    {
        public string MetagraphName { get; set; }
        public string MetagraphAddress { get; set; }
        public string Description { get; set; }
        public string Website { get; set; }
        /// <summary>
        /// Nullable, so a missing price stays null rather than showing as zero.
        /// </summary>
        public decimal? CurrentPrice { get; set; }
        public bool RewardsEnabled { get; set; }
    }
}
