/*
 * Mirrors a JSON payload whose data array holds entries of uri, name and value, mapped by
 * System.Text.Json attribute names.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Galriza.WebAssembly.Model
{
    public class DTMBountyDetails
    {
        [JsonPropertyName("uri")]
        public string Uri { get; set; }

        [JsonPropertyName("name")]
        public string Name { get; set; }

        /// <summary>
        /// When read with System.Text.Json, an object-typed property holds a JsonElement, so
        /// callers must convert it themselves.
        /// </summary>
        [JsonPropertyName("value")]
        public object Value { get; set; }
    }

    public class DTMBounty
    {
        [JsonPropertyName("data")]
        public List<DTMBountyDetails> Data { get; set; }
    }
}
