/*
 * Client for a JSON HTTP API whose base URL comes from the DAGAPI configuration key, fetching
 * metagraphs, wallets, balance-sync information and rewards. Each method has the same shape: send
 * a GET, deserialize the body on a success status, and on an exception wait five seconds and call
 * itself with an incremented retry count. After two retries the last exception is rethrown to the
 * caller. The constructor resets the HttpClient's Accept header to JSON, which then applies to
 * every request this service sends.
 */
using Galriza.WebAssembly.Model;
using System.Net.Http.Headers;
using System.Net.Http.Json;

namespace Galriza.WebAssembly.Services
{
    public class WalletService : IWalletService
    {
        private readonly HttpClient _httpClient;
        private readonly IConfiguration _configuration;
        private readonly string _dagAPI;

        public WalletService(HttpClient httpClient, IConfiguration configuration)
        {
            _httpClient = httpClient;
            _configuration = configuration;
            // The key is read once at construction; if it is missing, _dagAPI is null, which
            // interpolates as an empty string, so requests go to relative paths such as
            // "/metagraphs".
            _dagAPI = _configuration["DAGAPI"];
            // Clearing first keeps repeated construction on the same client from stacking
            // duplicate Accept entries.
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        /// <summary>
        /// retryCount is the number of attempts already made, and callers normally leave it at 0.
        /// Trace: an attempt at 0 throws, waits 5 s and recurses with 1, then 2; a throw at 2 is
        /// rethrown, giving at most three attempts and ten seconds of delay.
        /// </summary>
        public async Task<List<Metagraph>> GetMetagraphs(int retryCount = 0)
        {
            try
            {
                HttpResponseMessage response = await _httpClient.GetAsync($"{_dagAPI}/metagraphs");

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadFromJsonAsync<List<Metagraph>>();
                }
                else
                {
                    // A non-success status is not an exception, so it returns an empty list at
                    // once without retrying.
                    return new List<Metagraph>();
                }
            }
            catch (Exception ex)
            {
                if (retryCount < 2)
                {
                    retryCount = retryCount + 1;
                    await Task.Delay(new TimeSpan(0, 0, 5));
                    return await GetMetagraphs(retryCount);
                }
                else
                {
                    // A bare throw keeps the stack trace of the final attempt's exception.
                    throw;
                }
            }
        }

        public async Task<WalletAddress> GetWallet(string address, int retryCount = 0)
        {
            try
            {
                HttpResponseMessage response = await _httpClient.GetAsync($"{_dagAPI}/dag/wallet?address={address}");

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadFromJsonAsync<WalletAddress>();
                }
                else
                {
                    // On a non-success status the caller gets a default-constructed WalletAddress
                    // rather than null.
                    return new WalletAddress();
                }
            }
            catch (Exception ex)
            {
                if (retryCount < 2)
                {
                    retryCount = retryCount + 1;
                    await Task.Delay(new TimeSpan(0, 0, 5));
                    return await GetWallet(address, retryCount);
                }
                else
                {
                    throw;
                }
            }
        }

        public async Task<List<WalletAddress>> GetWalletAddresses(int retryCount = 0)
        {
            try
            {
                HttpResponseMessage response = await _httpClient.GetAsync($"{_dagAPI}/dag/wallets");

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadFromJsonAsync<List<WalletAddress>>();
                }
                else
                {
                    return new List<WalletAddress>();
                }
            }
            catch (Exception ex)
            {
                if (retryCount < 2)
                {
                    retryCount = retryCount + 1;
                    await Task.Delay(new TimeSpan(0, 0, 5));
                    return await GetWalletAddresses(retryCount);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The metagraph value goes into the query string exactly as given.
        /// </summary>
        public async Task<List<WalletAddress>> GetMetagraphWalletAddresses(string metagraph, int retryCount = 0)
        {
            try
            {
                HttpResponseMessage response = await _httpClient.GetAsync($"{_dagAPI}/metagraph-wallets?metagraph={metagraph}");

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadFromJsonAsync<List<WalletAddress>>();
                }
                else
                {
                    return new List<WalletAddress>();
                }
            }
            catch (Exception ex)
            {
                if (retryCount < 2)
                {
                    retryCount = retryCount + 1;
                    await Task.Delay(new TimeSpan(0, 0, 5));
                    return await GetMetagraphWalletAddresses(metagraph, retryCount);
                }
                else
                {
                    throw;
                }
            }
        }

        public async Task<SyncTable> GetWalletSyncDate(string metagraphName, int retryCount = 0)
        {
            try
            {
                string Query = $"{_dagAPI}/application?name=Balances";

                // Only the exact, case-sensitive string "DAG" selects the Balances application;
                // any other value, including null, queries MetagraphBalances.
                if (metagraphName != "DAG")
                {
                    Query = $"{_dagAPI}/application?name=MetagraphBalances";
                }

                HttpResponseMessage response = await _httpClient.GetAsync(Query);

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadFromJsonAsync<SyncTable>();
                }
                else
                {
                    // Unlike the list methods, a non-success status yields null here, so callers
                    // must check the result.
                    return null;
                }
            }
            catch (Exception ex)
            {
                if (retryCount < 2)
                {
                    retryCount = retryCount + 1;
                    await Task.Delay(new TimeSpan(0, 0, 5));
                    return await GetWalletSyncDate(metagraphName, retryCount);
                }
                else
                {
                    throw;
                }
            }
        }

        public async Task<List<Reward>> GetWalletRewards(string address, string startDate, string endDate, TimeZoneInfo timezone, int retryCount = 0)
        {
            try
            {
                string query = $"{_dagAPI}/rewards?address={address}&startDate={startDate}&endDate={endDate}";
                HttpResponseMessage response = await _httpClient.GetAsync(query);
                // Unlike the other methods, a non-success status throws here, so it is retried
                // like a network failure and rethrown after the third attempt.
                response.EnsureSuccessStatusCode();
                List<Reward> rewards = await response.Content.ReadFromJsonAsync<List<Reward>>();

                // Timestamps from the API are treated as UTC and overwritten in place with local
                // times. For example, with a UTC+2 zone, 10:00 becomes 12:00. The Utc check skips
                // the loop when no conversion is needed.
                if (timezone != TimeZoneInfo.Utc)
                {
                    foreach (Reward model in rewards)
                    {
                        model.Timestamp = TimeZoneInfo.ConvertTimeFromUtc(model.Timestamp, timezone);
                    }
                }

                return rewards;

            }
            catch (Exception ex)
            {
                if (retryCount < 2)
                {
                    retryCount = retryCount + 1;
                    await Task.Delay(new TimeSpan(0, 0, 5));
                    // Each retry deserializes a fresh list, so the time-zone conversion is never
                    // applied twice to the same objects.
                    return await GetWalletRewards(address, startDate, endDate, timezone, retryCount);
                }
                else
                {
                    throw;
                }
            }
        }

    }
}
