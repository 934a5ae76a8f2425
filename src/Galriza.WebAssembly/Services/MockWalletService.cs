/*
 * Implements the wallet service interface with hard-coded, in-memory data instead of network
 * calls, so every method completes synchronously and builds new objects on each call. USD balances
 * are derived from a fixed unit price that matches the single metagraph's price, and all time
 * values are computed from the current UTC clock at the moment of the call. The reward query
 * builds a fixed set of records for each of up to two comma-separated addresses, then optionally
 * shifts their timestamps into the caller's time zone. No state is shared between calls beyond
 * values read once in the constructor, so the methods may be called in any order.
 */
using Galriza.WebAssembly.Model;
using Galriza.WebAssembly.Services.Interfaces;

namespace Galriza.WebAssembly.Services
{
    public class MockWalletService : IWalletService
    {
        private readonly HttpClient _httpClient;
        private readonly IConfiguration _configuration;
        private readonly string _dagAPI;

        public MockWalletService(HttpClient httpClient, IConfiguration configuration)
        {
            _httpClient = httpClient;
            _configuration = configuration;
            // The configuration indexer returns null when the key is absent; the ! only silences
            // the nullable warning, so construction still succeeds and the field then holds null.
            _dagAPI = _configuration["DAGAPI"]!;
        }

        public async Task<List<Metagraph>> GetMetagraphs(int retryCount = 0)
        {
            // Returns a one-element list whose CurrentPrice of 0.035 is the same rate written as a
            // double literal in every BalanceUSD below, so changing one does not update the
            // others.
            return new List<Metagraph>()
            {
                new Metagraph()
                {
                    MetagraphName = "DOR",
                    MetagraphAddress = "",
                    Description = "DOR Metagraph",
                    CurrentPrice = 0.035m,
                    RewardsEnabled = true,
                    Website = "https://www.getdor.com/"
                }
            };
        }

        /// <summary>
        /// The given address is echoed back unchanged while every other figure is fixed, so any
        /// input, including an empty string, yields a rank-1 wallet and never null; BalanceUSD is
        /// 56000 × 0.035, about 1960 in double arithmetic.
        /// </summary>
        public async Task<WalletAddress?> GetWallet(string address, int retryCount = 0)
        {
            return new WalletAddress()
            {
                Address = address,
                Balance = 56000,
                BalanceUSD = 56000 * 0.035,
                LastSnapshotReward = DateTime.UtcNow.AddMinutes(-3),
                Rank = 1,
                SupplyPercentage = 0.01
            };
        }

        /// <summary>
        /// Five wallets ordered by Rank 1 to 5 with descending Balance; BalanceUSD follows balance
        /// × 0.035, e.g. 5000 gives 175 and 4000 gives 140, while SupplyPercentage is fixed per
        /// entry rather than computed from Balance.
        /// </summary>
        public async Task<List<WalletAddress>?> GetWalletAddresses(int retryCount = 0)
        {
            return new List<WalletAddress>()
            {
                new WalletAddress()
                {
                    Address = "aaaaaaaaaaaaaaaaaa",
                    Balance = 56000,
                    BalanceUSD = 56000 * 0.035,
                    LastSnapshotReward = DateTime.UtcNow.AddMinutes(-3),
                    Rank = 1,
                    SupplyPercentage = 0.01
                },
                new WalletAddress()
                {
                    Address = "bbbbbbbbbbbbbbbbbbb",
                    Balance = 55000,
                    BalanceUSD = 55000 * 0.035,
                    LastSnapshotReward = DateTime.UtcNow.AddMinutes(-3),
                    Rank = 2,
                    SupplyPercentage = 0.01
                },
                new WalletAddress()
                {
                    Address = "cccccccccccccccccccc",
                    Balance = 54000,
                    BalanceUSD = 54000 * 0.035,
                    LastSnapshotReward = DateTime.UtcNow.AddMinutes(-3),
                    Rank = 3,
                    SupplyPercentage = 0.01
                },
                new WalletAddress()
                {
                    Address = "dddddddddddddddddddddd",
                    Balance = 5000,
                    BalanceUSD = 5000 * 0.035,
                    LastSnapshotReward = DateTime.UtcNow.AddMinutes(-3),
                    Rank = 4,
                    SupplyPercentage = 0.005
                },
                new WalletAddress()
                {
                    Address = "eeeeeeeeeeeeeeeeeeeeeee",
                    Balance = 4000,
                    BalanceUSD = 4000 * 0.035,
                    LastSnapshotReward = DateTime.UtcNow.AddMinutes(-3),
                    Rank = 5,
                    SupplyPercentage = 0.005
                },
            };
        }

        /// <summary>
        /// Returns a list identical in content to GetWalletAddresses, built anew, so a caller can
        /// modify one result without affecting the other.
        /// </summary>
        public async Task<List<WalletAddress>?> GetMetagraphWalletAddresses(string metagraph, int retryCount = 0)
        {
            return new List<WalletAddress>()
            {
                new WalletAddress()
                {
                    Address = "aaaaaaaaaaaaaaaaaa",
                    Balance = 56000,
                    BalanceUSD = 56000 * 0.035,
                    LastSnapshotReward = DateTime.UtcNow.AddMinutes(-3),
                    Rank = 1,
                    SupplyPercentage = 0.01
                },
                new WalletAddress()
                {
                    Address = "bbbbbbbbbbbbbbbbbbb",
                    Balance = 55000,
                    BalanceUSD = 55000 * 0.035,
                    LastSnapshotReward = DateTime.UtcNow.AddMinutes(-3),
                    Rank = 2,
                    SupplyPercentage = 0.01
                },
                new WalletAddress()
                {
                    Address = "cccccccccccccccccccc",
                    Balance = 54000,
                    BalanceUSD = 54000 * 0.035,
                    LastSnapshotReward = DateTime.UtcNow.AddMinutes(-3),
                    Rank = 3,
                    SupplyPercentage = 0.01
                },
                new WalletAddress()
                {
                    Address = "dddddddddddddddddddddd",
                    Balance = 5000,
                    BalanceUSD = 5000 * 0.035,
                    LastSnapshotReward = DateTime.UtcNow.AddMinutes(-3),
                    Rank = 4,
                    SupplyPercentage = 0.005
                },
                new WalletAddress()
                {
                    Address = "eeeeeeeeeeeeeeeeeeeeeee",
                    Balance = 4000,
                    BalanceUSD = 4000 * 0.035,
                    LastSnapshotReward = DateTime.UtcNow.AddMinutes(-3),
                    Rank = 5,
                    SupplyPercentage = 0.005
                },
            };
        }

        /// <summary>
        /// LastRun is three minutes before the call, the same offset used for LastSnapshotReward,
        /// so the sync time and the latest reward appear to coincide.
        /// </summary>
        public async Task<SyncTable?> GetWalletSyncDate(string metagraphName, int retryCount = 0)
        {
            return new SyncTable()
            {
                LastRun = DateTime.UtcNow.AddMinutes(-3),
            };
        }

        public async Task<List<Reward>?> GetWalletRewards(string address, string startDate, string endDate, TimeZoneInfo timezone, int retryCount = 0)
        {
            List<Reward> rewards = new();
            // The literal "none" short-circuits to an empty, non-null list; a null address is not
            // caught here and throws a NullReferenceException at the first Split below.
            if(address == "none")
            {
                return rewards;
            }

            // Only the text before the first comma owns these records, so "a,b" attributes them to
            // "a". Validator rows use .Date, which leaves midnight of the UTC day; near midnight
            // the first row can share a date with the next one, e.g. at 00:30 UTC one hour earlier
            // is 23:30 the previous day, so both rows fall on yesterday.
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 450, Currency = "DAG", RewardType = "Validator", Timestamp = DateTime.UtcNow.AddHours(-1).Date });
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 420, Currency = "DAG", RewardType = "Validator", Timestamp = DateTime.UtcNow.AddDays(-1).Date });
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 430, Currency = "DAG", RewardType = "Validator", Timestamp = DateTime.UtcNow.AddDays(-2).Date });
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 320, Currency = "DAG", RewardType = "Validator", Timestamp = DateTime.UtcNow.AddDays(-3).Date });
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 195, Currency = "DAG", RewardType = "Validator", Timestamp = DateTime.UtcNow.AddDays(-4).Date });
            // Unlike the daily validator rows above, these keep the full time of day, exactly one
            // day before the call.
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 59, Currency = "DAG", RewardType = "DTM", TransactionHash = new Guid().ToString(), Timestamp = DateTime.UtcNow.AddDays(-1) });
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 29, Currency = "DAG", RewardType = "DTM", TransactionHash = new Guid().ToString(), Timestamp = DateTime.UtcNow.AddDays(-1) });
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 90, Currency = "DOR", RewardType = "DTM", TransactionHash = new Guid().ToString(), Timestamp = DateTime.UtcNow.AddDays(-1) });
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 45, Currency = "DOR", RewardType = "DOR Commission", TransactionHash = "22256-DOR-ezgezg", Timestamp = DateTime.UtcNow.AddDays(-1) });

            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 59, Currency = "DAG", RewardType = "DTM", TransactionHash = new Guid().ToString(), Timestamp = DateTime.UtcNow.AddDays(-2) });
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 29, Currency = "DAG", RewardType = "DTM", TransactionHash = new Guid().ToString(), Timestamp = DateTime.UtcNow.AddDays(-2) });
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 90, Currency = "DOR", RewardType = "DTM", TransactionHash = new Guid().ToString(), Timestamp = DateTime.UtcNow.AddDays(-2) });
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 45, Currency = "DOR", RewardType = "DOR Commission", TransactionHash = "11256-DOR-ezgezg", Timestamp = DateTime.UtcNow.AddDays(-2) });

            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 60, Currency = "DAG", RewardType = "DTM", TransactionHash = new Guid().ToString(), Timestamp = DateTime.UtcNow.AddDays(-3) });
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 30, Currency = "DAG", RewardType = "DTM", TransactionHash = new Guid().ToString(), Timestamp = DateTime.UtcNow.AddDays(-3) });
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 90, Currency = "DOR", RewardType = "DTM", TransactionHash = new Guid().ToString(), Timestamp = DateTime.UtcNow.AddDays(-3) });
            // This commission row sets no TransactionHash, so the property keeps whatever default
            // the Reward type gives it, unlike the other commission rows.
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 45, Currency = "DOR", RewardType = "DOR Commission", Timestamp = DateTime.UtcNow.AddDays(-3) });

            // A single record with a long fractional amount, placed one day back, so displays
            // receive a value with many decimal places to format or round.
            rewards.Add(new Reward() { Address = address.Split(",")[0], Amount = 294.684123585, Currency = "DAG", RewardType = "Integrationnet", TransactionHash = new Guid().ToString(), Timestamp = DateTime.UtcNow.AddDays(-1) });

            // Count check: the first address gets 18 records, and with a comma the second part
            // adds 5 more, giving 23. Parts after the second are ignored, and a trailing comma as
            // in "a," attributes these rows to an empty address.
            if (address.Contains(','))
            {
                rewards.Add(new Reward() { Address = address.Split(",")[1], Amount = 45, Currency = "DOR", RewardType = "DOR Commission", TransactionHash = "12465-DOR-ezgezg", Timestamp = DateTime.UtcNow.AddDays(-2) });
                rewards.Add(new Reward() { Address = address.Split(",")[1], Amount = 60, Currency = "DAG", RewardType = "DTM", TransactionHash = new Guid().ToString(), Timestamp = DateTime.UtcNow.AddDays(-3) });
                rewards.Add(new Reward() { Address = address.Split(",")[1], Amount = 30, Currency = "DAG", RewardType = "DTM", TransactionHash = new Guid().ToString(), Timestamp = DateTime.UtcNow.AddDays(-3) });
                rewards.Add(new Reward() { Address = address.Split(",")[1], Amount = 90, Currency = "DOR", RewardType = "DTM", TransactionHash = new Guid().ToString(), Timestamp = DateTime.UtcNow.AddDays(-3) });
                rewards.Add(new Reward() { Address = address.Split(",")[1], Amount = 45, Currency = "DOR", RewardType = "DOR Commission", TransactionHash = "11256-DOR-ezgezg", Timestamp = DateTime.UtcNow.AddDays(-3) });

            }

            // Timestamps are built in UTC, so conversion runs only for other zones. Each record is
            // changed in place, e.g. a zone at UTC+2 turns 10:00 into 12:00 and the midnight
            // validator rows into 02:00. A null timezone reaches ConvertTimeFromUtc and throws.
            if(timezone != TimeZoneInfo.Utc)
            {
                foreach (Reward reward in rewards)
                {
                    reward.Timestamp = TimeZoneInfo.ConvertTimeFromUtc(reward.Timestamp, timezone);
                }
            }
            // Records come back in insertion order, grouped by address and then by block, not
            // sorted by Timestamp.
            return rewards;
        }
    }
}
