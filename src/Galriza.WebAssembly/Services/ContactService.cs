/*
 * Posts a contact form as UTF-8 JSON to the contact endpoint of the API whose base URL is the
 * "DAGAPI" setting, and hands back the raw response.
 */
using Galriza.WebAssembly.Model;
using Newtonsoft.Json;
using System.Text;

namespace Galriza.WebAssembly.Services
{
    public class ContactService : IContactService
    {
        private readonly HttpClient _httpClient;
        private readonly IConfiguration _configuration;
        private readonly string _dagAPI;

        public ContactService(HttpClient httpClient, IConfiguration configuration)
        {
            _httpClient = httpClient;
            _configuration = configuration;
            _dagAPI = _configuration["DAGAPI"];
        }

        public async Task<HttpResponseMessage> SendMail(ContactModel model)
        {
            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");
            // A non-success status is returned, not thrown, so the caller has to check it.
            return await _httpClient.PostAsync($"{_dagAPI}/contact", content);
        }
    }
}
