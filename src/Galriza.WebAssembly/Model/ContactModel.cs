/*
 * Carries a contact form submission as four strings, which Newtonsoft.Json writes under the
 * lowercase keys site, name, email and message.
 */
using Newtonsoft.Json;

namespace Galriza.WebAssembly.Model
{
    public class ContactModel
    {
        [JsonProperty("site")]
        public string Site { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
