/*
 * Backs a Blazor page that looks up rewards for one or more comma-separated wallet addresses and
 * lets the user filter them and optionally group them by day. It also builds daily and monthly
 * chart series and downloads the filtered rows as CSV in three layouts. GetRewards is the entry
 * point: it normalizes the address text, pushes it into the URL, and fetches rewards and wallet
 * details through the injected wallet service. It then derives the currency filter options and
 * column visibility and calls CalculateChart. FilterRewards rebuilds FilteredRewards from the
 * unchanged Rewards set and also ends in CalculateChart, so the grid, charts and exports all read
 * the same FilteredRewards. Changing the address or time zone calls ResetAll, which clears earlier
 * results.
 */
using Galriza.WebAssembly.Model;
using Galriza.WebAssembly.Services;
using CsvHelper;
using CsvHelper.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using System.Globalization;

namespace Galriza.WebAssembly.Components
{
    /// <summary>
    /// Holds the page state in public members so the component markup can bind to them; handlers
    /// change these fields and Blazor re-renders after each event handler completes.
    /// </summary>
    public class RewardExplorerGridBase : ComponentBase
    {

        [Inject]
        protected IWalletService WalletService { get; set; }

        [Inject]
        protected IJSRuntime JS { get; set; }

        [Inject]
        NavigationManager navigationManager { get; set; }

        [Parameter]
        public string AddressParameterString { get; set; }

        public bool InMaintenance { get; set; } = false;

        /// <summary>
        /// Every time zone known to the runtime; the selected id is later resolved with
        /// FindSystemTimeZoneById, which throws for an unknown id, and that throw lands in
        /// GetRewards' catch.
        /// </summary>
        public IEnumerable<TimeZoneInfo> TimeZones = TimeZoneInfo.GetSystemTimeZones();
        public string SelectedTimeZoneId { get; set; } = TimeZoneInfo.Utc.Id;
        /// <summary>
        /// Rewards keeps the full fetched result; FilteredRewards is always derived from it, so
        /// clearing filters never needs a new fetch.
        /// </summary>
        public IEnumerable<Reward> Rewards = new List<Reward>();
        public IEnumerable<Reward> FilteredRewards = new List<Reward>();
        public Syncfusion.Blazor.Theme ChartTheme { get; set; } = Syncfusion.Blazor.Theme.Bootstrap5;
        public string ChartLabelFontColor { get; set; } = "#000000";
        public string ChartFillColor { get; set; } = "#77858b";
        public string ChartBackgroundColor { get; set; } = "#2cc8c8";
        public List<RewardChartOverviewData> ChartRewardOverview { get; set; } = new List<RewardChartOverviewData>();
        public List<RewardChartOverviewData> ChartRewardMonthlyOverview { get; set; } = new List<RewardChartOverviewData>();
        public RadzenDataGrid<Reward> grid;
        public bool ShowDailyChart { get; set; } = false;
        /// <summary>
        /// When true, FilterRewards collapses rows into one per day, currency and reward type.
        /// </summary>
        public bool GroupDaily { get; set; } = false;
        public bool DetailedTimestamps { get; set; } = false;
        /// <summary>
        /// Turned off when no visible row has a transaction hash, so the grid can hide an empty
        /// column.
        /// </summary>
        public bool ShowTransactionHashColumn { get; set; } = true;
        public bool IsNotDetailedTimestamps => !DetailedTimestamps;
        /// <summary>
        /// Eight fixed reward-type values offered as tag filters; FilterRewards matches them
        /// exactly against Reward.RewardType.
        /// </summary>
        public IEnumerable<TagFilter> TagFilters = new List<TagFilter>() { new TagFilter() { Tag = "DOR Commission" }, new TagFilter() { Tag = "DOR Validator Tax" }, new TagFilter() { Tag = "DTM" }, new TagFilter() { Tag = "Integrationnet" }, new TagFilter() { Tag = "Softnode" }, new TagFilter() { Tag = "Testnet" }, new TagFilter() { Tag = "Validator" }, new TagFilter() { Tag = "PylonFi DOR Rewards" } };
        public List<string> SelectedTags = new List<string>();
        /// <summary>
        /// Rebuilt after each fetch from the distinct currencies actually present in Rewards.
        /// </summary>
        public IEnumerable<CurrencyFilter> CurrencyFilters = new List<CurrencyFilter>();
        public List<string> SelectedCurrencies = new List<string>();
        public List<WalletAddress> SelectedWalletAddresses { get; set; } = new List<WalletAddress>();
        public bool DisableSearchButton { get; set; } = true;
        public bool ShowAddressColumn { get; set; }
        [CascadingParameter]
        protected string ColorTheme { get; set; }

        public string SelectedAddress { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool IsFailure { get; set; } = false;
        public bool IsLoading { get; set; } = false;
        public bool SearchComplete { get; set; } = false;

        /// <summary>
        /// Deep-link path: a prefilled address is searched immediately, and the button is enabled
        /// afterwards because the input is known to be non-empty.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (!string.IsNullOrEmpty(AddressParameterString))
            {
                SelectedAddress = AddressParameterString;
                await GetRewards();
                DisableSearchButton = false;
            }
        }

        /// <summary>
        /// Runs on every parameter update, so a change to the cascaded theme recolors the charts on
        /// the next render; ChartFillColor is the same in both themes.
        /// </summary>
        protected override void OnParametersSet()
        {
            if (ColorTheme == "dark")
            {
                ChartTheme = Syncfusion.Blazor.Theme.BootstrapDark;
                ChartBackgroundColor = "#212832";
                ChartLabelFontColor = "#FFFFFF";
            }
            else
            {
                ChartTheme = Syncfusion.Blazor.Theme.Bootstrap5;
                ChartBackgroundColor = "#f2f6fc";
                ChartLabelFontColor = "#000000";
            }
        }

        /// <summary>
        /// A new time zone changes how timestamps are shifted, so results fetched under the old
        /// zone are discarded rather than shown.
        /// </summary>
        public void TimeZoneInputChanged()
        {
            ResetAll();
        }

        /// <summary>
        /// Keeps the search button disabled for blank or whitespace-only input and drops results
        /// that belong to the previous address.
        /// </summary>
        public void AddressInputChanged(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                DisableSearchButton = true;
            }
            else
            {
                DisableSearchButton = false;
            }
            ResetAll();
        }

        /// <summary>
        /// Clears data, filters and status flags together so the page returns to its pre-search
        /// state; ResetFilter also restores the transaction-hash column.
        /// </summary>
        public void ResetAll()
        {
            Rewards = new List<Reward>();
            FilteredRewards = new List<Reward>();
            ResetFilter();
            IsFailure = false;
            IsLoading = false;
            SearchComplete = false;
            ShowDailyChart = false;
        }

        /// <summary>
        /// Fetches rewards for SelectedAddress and sets up filters, columns and charts. Any
        /// exception, including an unknown time zone or a failed wallet lookup, ends in the failure
        /// state with SearchComplete left false. A blank address also sets IsFailure, but marks
        /// SearchComplete true.
        /// </summary>
        public async Task GetRewards()
        {
            if (!string.IsNullOrWhiteSpace(SelectedAddress))
            {
                //remove all empty spaces
                SelectedAddress = SelectedAddress.Replace(" ", "");
                //replace by commas
                SelectedAddress = SelectedAddress.Replace(Environment.NewLine, ",");
                DisableSearchButton = false;
                // For example, input "A B" with a line break and then "C" becomes "AB,C" and the
                // URL becomes /reward-explorer/AB,C; replace:false adds a history entry.
                navigationManager.NavigateTo($"/reward-explorer/{SelectedAddress}", replace: false, forceLoad: false);
            }

            // Flags are set before the awaits so the page can show a loading state while the
            // service calls run.
            IsFailure = false;
            IsLoading = true;
            SearchComplete = false;

            if (!string.IsNullOrWhiteSpace(SelectedAddress))
            {
                try
                {
                    // Must run before the date override below; ResetFilter nulls StartDate, so a
                    // later call would erase it.
                    ResetFilter();

                    string fromDateString  ="";
                    // For either of these two specific addresses the fetch is limited to the last
                    // seven days, from UTC midnight, and StartDate shows that lower bound in the
                    // filter.
                    if(SelectedAddress.Contains("DAG8s4uKsTKV5hNVv9oHWophX1CYKVqJ88hM9MZE") || SelectedAddress.Contains("DAG06pFXdTtqrx2H11oHyH5rBe6Ccx7XG8WSsPSA"))
                    {
                        StartDate = DateTime.UtcNow.Date.AddDays(-7);
                        fromDateString = StartDate.Value.ToString("yyyy-MM-dd");
                        ShowDailyChart = true;
                    }

                    // An empty fromDateString sends no lower date bound; the end bound is always
                    // empty, and timestamps come back shifted into the selected zone.
                    Rewards = await WalletService.GetWalletRewards(SelectedAddress, fromDateString, "", TimeZoneInfo.FindSystemTimeZoneById(SelectedTimeZoneId));
                    // Filter options come from the fetched data, so only currencies that occur can
                    // be chosen.
                    CurrencyFilters = Rewards.Select(x => x.Currency).Distinct().Select(currency => new CurrencyFilter { Currency = currency }).ToList();

                    // Wallet lookups start together and are awaited as a group; Task.WhenAll
                    // returns them in address order and rethrows if any lookup fails.
                    string[] addresses = SelectedAddress.Split(",");
                    List<Task<WalletAddress>> walletAddressTasks = new List<Task<WalletAddress>>();
                    foreach (var address in addresses)
                    {
                        walletAddressTasks.Add(WalletService.GetWallet(address));
                    }
                    WalletAddress[] walletAddresses = await Task.WhenAll(walletAddressTasks);
                    SelectedWalletAddresses = walletAddresses.ToList();

                    // No filter is active after ResetFilter, so the view starts as the full
                    // result.
                    FilteredRewards = Rewards;
                    // Only switches the column off; it was switched back on by ResetFilter above.
                    if (FilteredRewards.Where(x => !string.IsNullOrEmpty(x.TransactionHash)).Count() == 0)
                    {
                        ShowTransactionHashColumn = false;
                    }

                    // A per-row address column only helps when more than one wallet was searched.
                    if (SelectedWalletAddresses.Count() > 1)
                    {
                        ShowAddressColumn = true;
                    }
                    else
                    {
                        ShowAddressColumn = false;
                    }

                    // A daily chart is shown only for 60 or fewer distinct days; for example, 61
                    // distinct reward days hide it.
                    if (FilteredRewards.Select(r => r.Timestamp.Date).Distinct().Count() > 60)
                    {
                        ShowDailyChart = false;
                    }
                    else
                    {
                        ShowDailyChart = true;
                    }
                    IsLoading = false;
                    SearchComplete = true;

                    // Called after the flags are set, so the charts are built from the final
                    // FilteredRewards.
                    CalculateChart();
                }
                catch (Exception)
                {
                    IsLoading = false;
                    IsFailure = true;
                    ChartRewardOverview = new List<RewardChartOverviewData>();
                }
            }
            else
            {
                // A blank address is reported as a failed, completed search with an empty chart.
                IsFailure = true;
                IsLoading = false;
                SearchComplete = true;
                ChartRewardOverview = new List<RewardChartOverviewData>();
            }
        }

        public void CalculateChart()
        {
            // Both series are rebuilt from scratch. The daily one sums amounts per calendar day
            // and currency; for example, 1.5 and 2.5 DAG on the same day become one point of 4.0.
            // Grouping by currency keeps currencies separate, and each summed row takes the reward
            // type of its first member.
            ChartRewardOverview = new List<RewardChartOverviewData>();
            ChartRewardMonthlyOverview = new List<RewardChartOverviewData>();

            //daily
            var filteredRewardTransactionsGroupedAndSummed = FilteredRewards
                                .GroupBy(x => new { Timestamp = x.Timestamp.Date, currency = x.Currency })
                                .Select(rew => new Reward()
                                {
                                    Timestamp = rew.Key.Timestamp,
                                    Currency = rew.Key.currency,
                                    Amount = rew.Sum(x => x.Amount),
                                    RewardType = rew.First().RewardType
                                }).OrderBy(x => x.Timestamp.Date).ToList();

            //monthly
            var filteredRewardTransactionGroupedAndSummedMonthly = FilteredRewards
                                .GroupBy(x => new { Month = x.Timestamp.Date.ToString("yyyy-MM"), currency = x.Currency })
                                .Select(rew => new Reward()
                                {
                                    Timestamp = rew.First().Timestamp.Date,
                                    Currency = rew.Key.currency,
                                    Amount = rew.Sum(x => x.Amount),
                                    RewardType = rew.First().RewardType
                                }).OrderBy(x => x.Timestamp.Date).ToList();


            // With no filtered rows both series stay empty; the monthly loop is nested here
            // because monthly groups exist only when daily ones do.
            if (filteredRewardTransactionsGroupedAndSummed.Count > 0)
            {
                foreach (var reward in filteredRewardTransactionsGroupedAndSummed)
                {
                    ChartRewardOverview.Add(new RewardChartOverviewData()
                    {
                        Date = reward.Timestamp.Date,
                        Rewards = reward.Amount,
                        Currency = reward.Currency,
                        Month = reward.Timestamp.Date.ToString("yyyy-MM")
                    });
                }
                // Monthly points are keyed by "yyyy-MM", but their Date is the day of the first
                // reward in that group in source order, not the first of the month; Month is
                // derived from that date, so the label is still correct.
                foreach (var reward in filteredRewardTransactionGroupedAndSummedMonthly)
                {
                    ChartRewardMonthlyOverview.Add(new RewardChartOverviewData()
                    {
                        Date = reward.Timestamp.Date,
                        Rewards = reward.Amount,
                        Currency = reward.Currency,
                        Month = reward.Timestamp.Date.ToString("yyyy-MM")
                    });
                }
            }
        }

        /// <summary>
        /// Writes FilteredRewards as CSV, with a header taken from RewardCsv's members because the
        /// default configuration writes one, and hands the bytes to the browser. The file name
        /// combines local time and the raw address text.
        /// </summary>
        public async Task Export()
        {
            var fileName = DateTime.Now.ToString("yyyyMMddHHmmss") + "-" + SelectedAddress + "-DAG-Reward-Export.csv";
            List<RewardCsv> rewards = new List<RewardCsv>();
            foreach (var row in FilteredRewards)
            {
                string txHash = row.TransactionHash;
                // DOR Commission hashes are shortened to their text before the first '-', prefixed
                // with currency; for example, currency DOR and hash "123-xyz" give
                // "DOR-snapshot-123".
                if (row.RewardType == "DOR Commission" && !string.IsNullOrEmpty(row.TransactionHash))
                {
                    txHash = row.Currency + "-snapshot-" + row.TransactionHash.Split('-')[0];
                }
                rewards.Add(new RewardCsv()
                {
                    Address = row.Address,
                    Timestamp = row.Timestamp.ToString("yyyy-MM-dd HH:mm:ss"),
                    Amount = row.Amount,
                    RewardType = row.RewardType,
                    TransactionHash = txHash,
                    Currency = row.Currency
                });
            }
            // Invariant culture keeps CSV separators and number formatting the same whatever the
            // user's locale.
            var csvConfig = new CsvConfiguration(CultureInfo.InvariantCulture);
            byte[] data;
            using (var mem = new MemoryStream())
            {
                using (var writer = new StreamWriter(mem))
                using (var csv = new CsvWriter(writer, csvConfig, false))
                {
                    csv.WriteRecords(rewards);
                    // Flushing moves the StreamWriter's buffered text into the memory stream;
                    // without it ToArray could return a partial or empty file.
                    writer.Flush();
                    data = mem.ToArray();
                }
            }

            // A fresh stream over the finished bytes is wrapped for JS interop and passed with the
            // file name to the JavaScript function downloadFileFromStream; the reference is
            // disposed when the method ends.
            var stream = new MemoryStream(data);
            using var streamRef = new DotNetStreamReference(stream: stream);
            await JS.InvokeVoidAsync("downloadFileFromStream", fileName, streamRef);
        }


        /// <summary>
        /// Same pipeline as Export, but every field is a string and the header is written as the
        /// first record with custom column titles, which is why HasHeaderRecord is turned off
        /// below.
        /// </summary>
        public async Task ExportKoinly()
        {
            var fileName = DateTime.Now.ToString("yyyyMMddHHmmss") + "-" + SelectedAddress + "-DAG-Reward-Export-Koinly.csv";
            List<RewardCsvKoinly> rewards = new List<RewardCsvKoinly>();
            //add header row
            rewards.Add(new RewardCsvKoinly()
            {
                Timestamp = "Koinly Date",
                Amount = "Amount",
                Currency = "Currency",
                Label = "Label",
                TransactionHash = "TxHash"
            });
            foreach (var row in FilteredRewards)
            {
                string txHash = row.TransactionHash;
                if (row.RewardType == "DOR Commission" && !string.IsNullOrEmpty(row.TransactionHash))
                {
                    // When the row carries an address, it is appended to the snapshot id, so
                    // commissions from different wallets in one snapshot get distinct ids.
                    if(!string.IsNullOrEmpty(row.Address))
                    {
                        txHash = $"{row.Currency}-snapshot-{row.TransactionHash.Split('-')[0]}-{row.Address}";
                    }
                    else
                    {
                        txHash = row.Currency + "-snapshot-" + row.TransactionHash.Split('-')[0];
                    }
                }
                var currency = row.Currency;
                // DOR is written as a fixed currency identifier in place of its ticker; other
                // currencies pass through unchanged.
                if(currency == "DOR")
                {
                    currency = "ID:19454464";
                }
                rewards.Add(new RewardCsvKoinly()
                {
                    Timestamp = row.Timestamp.ToString("yyyy-MM-dd HH:mm:ss UTC"),
                    Amount = row.Amount.ToString(),
                    Currency = currency,
                    Label = "Reward",
                    TransactionHash = txHash
                });
            }
            // Disabling the automatic header stops a second, member-named header from appearing
            // above the hand-written one.
            var csvConfig = new CsvConfiguration(CultureInfo.InvariantCulture) { HasHeaderRecord = false };
            byte[] data;
            using (var mem = new MemoryStream())
            {
                using (var writer = new StreamWriter(mem))
                using (var csv = new CsvWriter(writer, csvConfig, false))
                {
                    csv.WriteRecords(rewards);
                    writer.Flush();
                    data = mem.ToArray();
                }
            }

            var stream = new MemoryStream(data);
            using var streamRef = new DotNetStreamReference(stream: stream);
            await JS.InvokeVoidAsync("downloadFileFromStream", fileName, streamRef);
        }

        /// <summary>
        /// Same pipeline and hand-written header as ExportKoinly, with a twelve-column layout where
        /// every reward becomes a "Reward / Bonus" buy row and the other trade columns stay empty.
        /// </summary>
        public async Task ExportCoinTracking()
        {
            var fileName = DateTime.Now.ToString("yyyyMMddHHmmss") + "-" + SelectedAddress + "-DAG-Reward-Export-Cointracking.csv";
            List<RewardCsvCointracking> rewards = new List<RewardCsvCointracking>();
            //add header row
            rewards.Add(new RewardCsvCointracking()
            {
                Type = "Type",
                BuyAmount = "Buy Amount",
                BuyCurrency = "Buy Currency",
                SellAmount = "Sell Amount",
                SellCurrency = "Sell Currency",
                Fee = "Fee",
                FeeCurrency = "Fee Currency",
                Exchange = "Exchange",
                TradeGroup = "Trade-Group",
                Comment = "Comment",
                Date = "Date",
                TxID = "Tx-ID"
            });
            foreach (var row in FilteredRewards)
            {
                string txHash = row.TransactionHash;
                if (row.RewardType == "DOR Commission" && !string.IsNullOrEmpty(row.TransactionHash))
                {
                    if(!string.IsNullOrEmpty(row.Address))
                    {
                        txHash = $"{row.Currency}-snapshot-{row.TransactionHash.Split('-')[0]}-{row.Address}";
                    }
                    else
                    {
                        txHash = row.Currency + "-snapshot-" + row.TransactionHash.Split('-')[0];
                    }
                }

                // DAG validator rows with no hash get a made-up id from the reward's date, plus
                // the address when present; for example, "DAG-validator-" followed by the
                // yyyy-MM-dd date.
                if (row.Currency == "DAG" && row.RewardType == "Validator" && string.IsNullOrEmpty(row.TransactionHash))
                {
                    if(!string.IsNullOrEmpty(row.Address))
                    {
                        txHash = $"{row.Currency}-validator-{row.Timestamp.ToString("yyyy-MM-dd")}-{row.Address}";
                    }
                    else
                    {
                        txHash = row.Currency + "-validator-" + row.Timestamp.ToString("yyyy-MM-dd");
                    }
                }

                var currency = row.Currency;
                // DOR is renamed to the fixed symbol DOR4 in this layout.
                if(currency == "DOR")
                {
                    currency = "DOR4";
                }
                // The reward type goes into TradeGroup, so rows can be grouped by type after
                // import, and dates use day.month.year order.
                rewards.Add(new RewardCsvCointracking()
                {
                    Type = "Reward / Bonus",
                    BuyAmount = row.Amount.ToString(),
                    BuyCurrency = currency,
                    SellAmount = "",
                    SellCurrency = "",
                    Fee = "",
                    FeeCurrency = "",
                    Exchange = "",
                    TradeGroup = row.RewardType,
                    Comment = "",
                    Date = row.Timestamp.ToString("dd.MM.yyyy HH:mm:ss"),
                    TxID = txHash
                });
            }
            var csvConfig = new CsvConfiguration(CultureInfo.InvariantCulture) { HasHeaderRecord = false };
            byte[] data;
            using (var mem = new MemoryStream())
            {
                using (var writer = new StreamWriter(mem))
                using (var csv = new CsvWriter(writer, csvConfig, false))
                {
                    csv.WriteRecords(rewards);
                    writer.Flush();
                    data = mem.ToArray();
                }
            }

            var stream = new MemoryStream(data);
            using var streamRef = new DotNetStreamReference(stream: stream);
            await JS.InvokeVoidAsync("downloadFileFromStream", fileName, streamRef);
        }

        /// <summary>
        /// Casts the boxed value to double, so any other boxed type throws; "###,##0.##" gives
        /// grouping and at most two decimals in the current culture, for example 1234.567 gives
        /// "1,234.57" under an English culture.
        /// </summary>
        public string FormatAsNumber(object value)
        {
            return ((double)value).ToString("###,##0.##");
        }

        /// <summary>
        /// Casts the boxed value to DateTime and keeps only the date part, such as "yyyy-MM-dd".
        /// </summary>
        public string FormatAsDate(object value)
        {
            return ((DateTime)value).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// New list instances are assigned rather than cleared, so anything still holding the old
        /// lists is unaffected.
        /// </summary>
        public void ResetFilter()
        {
            StartDate = null;
            EndDate = null;
            SelectedTags = new List<string>();
            SelectedCurrencies = new List<string>();
            ShowTransactionHashColumn = true;
        }

        /// <summary>
        /// Rebuilds FilteredRewards from Rewards, applying tags, then currencies, then dates, then
        /// optional grouping. The steps before grouping are deferred LINQ queries whose lambdas
        /// read the current field values each time the result is enumerated. Ends by updating
        /// column visibility and charts.
        /// </summary>
        public void FilterRewards()
        {
            if (SelectedTags != null && SelectedTags.Count() > 0)
            {
                FilteredRewards = Rewards.Where(x => SelectedTags.Contains(x.RewardType));
            }
            else
            {
                FilteredRewards = Rewards;
            }

            if (SelectedCurrencies != null && SelectedCurrencies.Count() > 0)
            {
                FilteredRewards = FilteredRewards.Where(x => SelectedCurrencies.Contains(x.Currency));
            }

            if (StartDate.HasValue)
            {
                // Both date bounds compare calendar dates and are inclusive, so an EndDate
                // includes rewards at any time on that day.
                FilteredRewards = FilteredRewards.Where(x => x.Timestamp.Date >= StartDate);
            }

            if (EndDate.HasValue)
            {
                FilteredRewards = FilteredRewards.Where(x => x.Timestamp.Date <= EndDate);
            }

            // Grouping materializes the result with ToList. Grouped rows carry no Address or
            // TransactionHash, so the two checks below hide both columns.
            if (GroupDaily)
            {
                FilteredRewards = FilteredRewards
                                .GroupBy(x => new { Timestamp = x.Timestamp.Date, currency = x.Currency, type = x.RewardType })
                                .Select(rew => new Reward()
                                {
                                    Timestamp = rew.Key.Timestamp,
                                    Currency = rew.Key.currency,
                                    Amount = rew.Sum(x => x.Amount),
                                    RewardType = rew.Key.type
                                }).OrderBy(x => x.Timestamp.Date).ToList();
            }

            // Unlike GetRewards, this sets the flag in both directions, so the column reappears
            // when filters bring hashed rows back.
            if (FilteredRewards.Where(x => !string.IsNullOrEmpty(x.TransactionHash)).Count() == 0)
            {
                ShowTransactionHashColumn = false;
            }
            else
            {
                ShowTransactionHashColumn = true;
            }

            // The address column needs both several searched wallets and at least one visible row
            // that still has an address.
            if (SelectedWalletAddresses.Count() > 1 && FilteredRewards.Where(x => !string.IsNullOrEmpty(x.Address)).Count() > 0)
            {
                ShowAddressColumn = true;
            }
            else
            {
                ShowAddressColumn = false;
            }

            // Keeps the charts in step with the filtered grid.
            CalculateChart();
        }


        /// <summary>
        /// LastSnapshotReward is read with .Value, so a wallet without that timestamp throws. It is
        /// treated as UTC and converted only when another zone is selected.
        /// </summary>
        protected DateTime GetLastRewardDate(WalletAddress selectedWallet)
        {
            var dt = selectedWallet.LastSnapshotReward.Value;
            if (SelectedTimeZoneId != TimeZoneInfo.Utc.Id)
            {
                dt = TimeZoneInfo.ConvertTimeFromUtc(dt, TimeZoneInfo.FindSystemTimeZoneById(SelectedTimeZoneId));
            }
            return dt;
        }

        /// <summary>
        /// Minutes are floored, so 59.9 minutes shows "59 minutes ago"; a timestamp in the future
        /// gives a negative count.
        /// </summary>
        protected string GetMinutesSinceLastRewardText(DateTime lastRewardTime)
        {
            TimeSpan timeDifference = DateTime.UtcNow - lastRewardTime;
            int minutesSinceLastReward = (int)Math.Floor(timeDifference.TotalMinutes);

            return $"{minutesSinceLastReward} minutes ago";
        }
        /// <summary>
        /// Lower-cases the currency to build a relative image path, for example "DAG" gives
        /// "img/icons/dag.svg"; a null currency throws.
        /// </summary>
        protected string GetCoinIcon(string currency)
        {
            return "img/icons/" + currency.ToLower() + ".svg";
        }
    }

    /// <summary>
    /// One chart point; Month is the "yyyy-MM" text of Date, used as the monthly category.
    /// </summary>
    public class RewardChartOverviewData
    {
        public DateTime Date { get; set; }

        public double Rewards { get; set; }

        public string Currency { get; set; }

        public string Month { get; set; }
    }

    /// <summary>
    /// Wraps one selectable reward-type tag for the tag filter list.
    /// </summary>
    public class TagFilter
    {
        public string Tag { get; set; }
    }

    /// <summary>
    /// Wraps one selectable currency for the currency filter list, built from fetched rewards.
    /// </summary>
    public class CurrencyFilter
    {
        public string Currency { get; set; }
    }
}
