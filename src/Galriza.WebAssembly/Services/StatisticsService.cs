/*
 * Fetches network statistics, token prices, tokenomics and bounty figures over HTTP for the
 * WebAssembly client, and turns the JSON replies into model objects or formatted strings. Every
 * call goes through one injected HttpClient whose Accept header the constructor sets to JSON, and
 * the base URLs come from configuration once at construction. Most methods retry by calling
 * themselves with a higher retryCount; the two price getters do not retry. Bounty lookups instead
 * fall back to built-in figures. GetTokenomicsInfo calls GetCirculatingSupply, so a tokenomics
 * request can trigger up to three supply requests inside each of its own attempts.
 */
using Galriza.WebAssembly.Model;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;

namespace Galriza.WebAssembly.Services
{
    public class StatisticsService : IStatisticsService
    {
        private readonly HttpClient _httpClient;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Base URL for the statistics endpoints, read once from the "DAGAPI" configuration key; a
        /// missing key interpolates as an empty string, so request URLs become relative paths.
        /// </summary>
        private readonly string _dagAPI;
        private readonly string _coinGeckoAPI;

        public StatisticsService(HttpClient httpClient, IConfiguration configuration)
        {
            _httpClient = httpClient;
            _configuration = configuration;
            _dagAPI = _configuration["DAGAPI"];
            _coinGeckoAPI = _configuration["CoinGeckoAPI"];
            // This changes the default headers of the injected client itself, so every request
            // sent through that instance afterwards asks only for JSON.
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        /// <summary>
        /// Retries on any failure, whether network, HTTP status or deserialization: retryCount 0
        /// fails, wait 5 s and call with 1; 1 fails, wait and call with 2; 2 fails and rethrows.
        /// That gives three attempts in all and about 10 s of waiting before the caller sees the
        /// last exception.
        /// </summary>
        public async Task<List<StatsRewardDistribution>> GetRewardDistribution(int retryCount = 0)
        {
            try
            {
                var url = $"{_dagAPI}/dag/reward-distribution";
                var response = await _httpClient.GetAsync(url);
                response.EnsureSuccessStatusCode();

                return await response.Content.ReadFromJsonAsync<List<StatsRewardDistribution>>();

            }
            catch (Exception ex)
            {
                if (retryCount < 2)
                {
                    retryCount += 1;
                    await Task.Delay(TimeSpan.FromSeconds(5));
                    return await GetRewardDistribution(retryCount);
                }
                else
                {
                    // The rethrow leaves the innermost call, and each outer await passes it up
                    // unchanged, because the outer calls are already inside their catch blocks.
                    throw;
                }

            }

        }

        /// <summary>
        /// Same three-attempt, 5-second-delay retry pattern as GetRewardDistribution, for the
        /// snapshot count list.
        /// </summary>
        public async Task<List<StatsSnapshotCount>> GetSnapshotCount(int retryCount = 0)
        {
            try
            {
                var url = $"{_dagAPI}/snapshotcount";
                var response = await _httpClient.GetAsync(url);
                response.EnsureSuccessStatusCode();

                return await response.Content.ReadFromJsonAsync<List<StatsSnapshotCount>>();
            }
            catch (Exception ex)
            {
                if (retryCount < 2)
                {
                    retryCount += 1;
                    await Task.Delay(TimeSpan.FromSeconds(5));
                    return await GetSnapshotCount(retryCount);
                }
                else
                {
                    throw;
                }

            }
        }

        /// <summary>
        /// Same three-attempt, 5-second-delay retry pattern, for the snapshot fee list.
        /// </summary>
        public async Task<List<StatsSnapshotFee>> GetSnapshotFees(int retryCount = 0)
        {
            try
            {
                var url = $"{_dagAPI}/snapshotfees";
                var response = await _httpClient.GetAsync(url);
                response.EnsureSuccessStatusCode();

                return await response.Content.ReadFromJsonAsync<List<StatsSnapshotFee>>();
            }
            catch (Exception ex)
            {
                if (retryCount < 2)
                {
                    retryCount += 1;
                    await Task.Delay(TimeSpan.FromSeconds(5));
                    return await GetSnapshotFees(retryCount);
                }
                else
                {
                    throw;
                }

            }
        }


        /// <summary>
        /// Makes a single attempt with no retry. A failed status or a missing
        /// market_data.current_price.usd path throws to the caller, and the dynamic value is
        /// converted to decimal at return.
        /// </summary>
        public async Task<decimal> GetDagPrice()
        {
            var url = $"{_coinGeckoAPI}/coins/galriza-labs?localization=false&tickers=false&market_data=true&community_data=false&developer_data=false&sparkline=false";
            var response = await _httpClient.GetAsync(url);
            response.EnsureSuccessStatusCode();
            var statsRes = await response.Content.ReadAsStringAsync();
            dynamic jObj = JObject.Parse(statsRes);
            return jObj.market_data.current_price.usd;
        }

        /// <summary>
        /// Same single-attempt lookup as GetDagPrice, for the "dor" coin id.
        /// </summary>
        public async Task<decimal> GetDorPrice()
        {
            var url = $"{_coinGeckoAPI}/coins/dor?localization=false&tickers=false&market_data=true&community_data=false&developer_data=false&sparkline=false";
            var response = await _httpClient.GetAsync(url);
            response.EnsureSuccessStatusCode();
            var statsRes = await response.Content.ReadAsStringAsync();
            dynamic jObj = JObject.Parse(statsRes);
            return jObj.market_data.current_price.usd;
        }

        /// <summary>
        /// Starts the three bounty requests together rather than one after another, then awaits
        /// them as a group.
        /// </summary>
        public async Task<List<DTMBountyModel>> GetDtmBounties()
        {
            try
            {
                var tasks = new List<Task<DTMBountyModel>>();
                tasks.Add(GetDtmBounty("dtm-baseline"));
                tasks.Add(GetDtmBounty("dtm-installation"));
                tasks.Add(GetDtmBounty("dtm-commercial"));

                // WhenAll returns results in the order of the task list, so the result is always
                // baseline, installation, commercial.
                var bounties = await Task.WhenAll(tasks);

                return bounties.ToList();
            }
            catch (Exception)
            {
                return new List<DTMBountyModel>()
                {
                    new DTMBountyModel()
                    {
                        BountyName = "dtm-baseline",
                        Devices = 4000,
                        MaxPool = 5000000M, // 5mm
                        MaxReward = 0M
                    },
                      new DTMBountyModel()
                    {
                        BountyName = "dtm-installation",
                        Devices = 600,
                        MaxPool = 500000M,
                        MaxReward = 100M
                    },
                        new DTMBountyModel()
                    {
                        BountyName = "dtm-commercial",
                        Devices = 350,
                        MaxPool = 500000M,
                        MaxReward = 100M
                    }
                };
            }

        }

        /// <summary>
        /// Builds one bounty model from the remote stats. On any failure it returns fixed defaults
        /// for the three known names and null for any other name.
        /// </summary>
        public async Task<DTMBountyModel> GetDtmBounty(string bountyName)
        {
            try
            {
                var url = $"https://api.lattice.exchange/bounties/{bountyName}/stats";
                var response = await _httpClient.GetAsync(url);
                response.EnsureSuccessStatusCode();
                var statsRes = await response.Content.ReadAsStringAsync();
                var bountyResponse = JsonConvert.DeserializeObject<DTMBounty>(statsRes);
                // Picks the value of the first "Linked nodes" entry. When none exists
                // FirstOrDefault yields 0, and a non-numeric value makes Convert throw, which
                // sends control to the fallback.
                var linkedNodes = bountyResponse.Data.Where(x => x.Name == "Linked nodes").Select(x => Convert.ToInt32(x.Value)).FirstOrDefault();
                var bounty = new DTMBountyModel();
                bounty.BountyName = bountyName;
                // A reported count of 0, or a missing entry, is shown as 100 devices rather than
                // 0.
                bounty.Devices = linkedNodes == 0 ? 100 : linkedNodes;
                // Pool and reward limits are fixed per bounty name, not read from the response. A
                // name outside these three keeps the model's default values for them.
                if (bountyName == "dtm-baseline")
                {
                    bounty.MaxPool = 5000000M;
                    bounty.MaxReward = 0M;
                }

                if (bountyName == "dtm-installation")
                {
                    bounty.MaxPool = 500000M;
                    bounty.MaxReward = 100M;
                }
                if (bountyName == "dtm-commercial")
                {
                    bounty.MaxPool = 500000M;
                    bounty.MaxReward = 100M;
                }

                return bounty;
            }
            catch (Exception)
            {
                // The fallback device counts (4000, 600, 350) differ from the live path's floor of
                // 100, so an outage shows these larger fixed numbers instead.
                if (bountyName == "dtm-baseline")
                {
                    return new DTMBountyModel()
                    {
                        BountyName = "dtm-baseline",
                        Devices = 4000,
                        MaxPool = 5000000M, // 5mm
                        MaxReward = 0M
                    };
                }

                if (bountyName == "dtm-installation")
                {
                    return new DTMBountyModel()
                    {
                        BountyName = "dtm-installation",
                        Devices = 600,
                        MaxPool = 500000M,
                        MaxReward = 100M
                    };
                }
                if (bountyName == "dtm-commercial")
                {
                    return new DTMBountyModel()
                    {
                        BountyName = "dtm-commercial",
                        Devices = 350,
                        MaxPool = 500000M,
                        MaxReward = 100M
                    };

                }
                // Only reached for an unrecognized bounty name, so callers passing other names
                // must handle null.
                return null;
            }
        }

        /// <summary>
        /// Uses the same three-attempt, 5-second retry as the list getters. The supply lookup
        /// inside never throws, because it returns an empty string after its own failures.
        /// </summary>
        public async Task<Tokenomics> GetTokenomicsInfo(int retryCount = 0)
        {
            try
            {
                var url = $"{_coinGeckoAPI}/coins/galriza-labs?localization=false&tickers=false&market_data=true&community_data=false&developer_data=false&sparkline=false";
                var response = await _httpClient.GetAsync(url);
                response.EnsureSuccessStatusCode();
                var statsRes = await response.Content.ReadAsStringAsync();
                dynamic jObj = JObject.Parse(statsRes);

                var tokenomics = new Tokenomics();

                tokenomics.MarketRanking = jObj.market_cap_rank;
                // Formats with en-US rules whatever the browser culture: 0.0412 gives "$0.0412"
                // and 1234567.5 gives "$1,234,567.5". The eight optional places keep up to eight
                // decimals and drop trailing zeros.
                tokenomics.TokenPrice = jObj.market_data.current_price.usd.ToString("$###,##0.########", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                // Total supply is taken from max_supply and formatted like the price, without the
                // dollar sign.
                tokenomics.TotalSupply = jObj.market_data.max_supply.ToString("###,##0.########", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                tokenomics.TradingVolume = jObj.market_data.total_volume.usd.ToString("$###,##0.########", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                tokenomics.CirculatingSupply = await GetCirculatingSupply();
                return tokenomics;
            }
            catch (Exception ex)
            {
                if (retryCount < 2)
                {
                    retryCount += 1;
                    await Task.Delay(TimeSpan.FromSeconds(5));
                    return await GetTokenomicsInfo(retryCount);
                }
                else
                {
                    throw;
                }

            }
        }

        /// <summary>
        /// Tries up to three times with no delay between attempts. After that it returns an empty
        /// string instead of throwing, so the tokenomics display shows a blank supply.
        /// </summary>
        public async Task<string> GetCirculatingSupply(int retryCount = 0)
        {
            try
            {
                var url = $"{_dagAPI}/dag/total-supply";
                var response = await _httpClient.GetAsync(url);
                var statsRes = await response.Content.ReadAsStringAsync();
                response.EnsureSuccessStatusCode();
                dynamic jObj = JObject.Parse(statsRes);
                double total = (double)jObj.total;
                // The raw total is divided by 100,000,000 before formatting: a total of
                // 250000000000 becomes "2,500", and 150000000 becomes "1.5".
                return ((total / 100000000)).ToString("###,##0.########", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
            }
            catch (Exception ex)
            {
                if (retryCount < 2)
                {
                    retryCount += 1;
                    return await GetCirculatingSupply(retryCount);
                }

                return "";

            }
        }

        /// <summary>
        /// Retries immediately up to three attempts in all, then rethrows. The value is read from
        /// the top-level epochProgress field and cast to long.
        /// </summary>
        public async Task<long> GetCurrentEpochProgress(int retryCount = 0)
        {
            try
            {
                var url = $"{_dagAPI}/epochProgress";
                var response = await _httpClient.GetAsync(url);
                var statsRes = await response.Content.ReadAsStringAsync();
                response.EnsureSuccessStatusCode();
                dynamic jObj = JObject.Parse(statsRes);
                return (long)jObj.epochProgress;
            }
            catch (Exception ex)
            {
                if (retryCount < 2)
                {
                    retryCount += 1;
                    return await GetCurrentEpochProgress(retryCount);
                }
                else
                {
                    throw;
                }

            }
        }
    }
}
