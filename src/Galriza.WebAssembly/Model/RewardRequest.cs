/*
 * Holds query parameters for fetching rewards for one address, which Newtonsoft.Json writes under
 * camel-case keys.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Galriza.WebAssembly.Model
{
    public class RewardRequest
    {
        [JsonProperty("address")]
        public string Address { get; set; }

        /// <summary>
        /// Both dates are nullable so either may be omitted; by default Newtonsoft writes an unset
        /// one as null.
        /// </summary>
        [JsonProperty("startDate")]
        public DateTime? StartDate { get; set; }

        [JsonProperty("endDate")]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// A list, so one request can name several reward types.
        /// </summary>
        [JsonProperty("type")]
        public List<string> Type { get; set; }
    }
}
