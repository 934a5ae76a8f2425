/*
 * Blazor component logic for a wallet explorer. It loads the metagraph list, adds a built-in DAG
 * entry and picks the currency from the parameter, falling back to DAG. It then fetches that
 * currency's wallet addresses and derives the total balance, the tag list, holder-range counts and
 * per-tag balance chart data from them. The tag and address filter handlers recompute only
 * TotalBalance from the already loaded WalletAddresses. The cascaded color theme switches the
 * chart palette.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Collections.Generic;
using CsvHelper;
using System;
using Galriza.WebAssembly.Services;
using Galriza.WebAssembly.Model;
using Radzen.Blazor;
using System.Linq;
using Radzen;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;

namespace Galriza.WebAssembly.Components
{
    public class WalletExplorerGridBase : ComponentBase
    {
        [Inject]
        protected IWalletService WalletService { get; set; }

        [Inject]
        protected IStatisticsService StatisticsService { get; set; }

        [Inject]
        NavigationManager navigationManager { get; set; }

        [CascadingParameter]
        protected string ColorTheme { get; set; }

        [Parameter]
        public string CurrencyParameterString { get; set; }

        /// <summary>
        /// Set when any step of initialization throws, including the wallet sync.
        /// </summary>
        public bool IsFailure { get; set; } = false;

        public RadzenDataGrid<WalletAddress> grid;

        /// <summary>
        /// Source for every total, tag list and chart series; it is replaced with an empty list at
        /// the start of each sync.
        /// </summary>
        public IEnumerable<WalletAddress> WalletAddresses;

        public string LastSyncText { get; set; }

        /// <summary>
        /// Distinct non-empty tags in alphabetical order, rebuilt on every sync.
        /// </summary>
        public List<string> Tags { get; set; }

        /// <summary>
        /// Null means no tag filter; OnChangeTag turns an empty selection into null.
        /// </summary>
        public IEnumerable<string> SelectedTags { get; set; }

        /// <summary>
        /// Matched as a case-sensitive substring of each wallet address, not as an exact address.
        /// </summary>
        public string SelectedAddress { get; set; }

        /// <summary>
        /// Formatted with "###,##0.##", so 1234567.891 shows as "1,234,567.89" and zero shows as
        /// "0".
        /// </summary>
        public string TotalBalance { get; set; }

        public List<Metagraph> Metagraphs { get; set; }
        public string SelectedMetagraph { get; set; }

        public Metagraph SelectedMetagraphObject { get; set; }

        /// <summary>
        /// Light-mode defaults; OnParametersSet overwrites the theme and background on each
        /// parameter update.
        /// </summary>
        public Syncfusion.Blazor.Theme ChartTheme { get; set; } = Syncfusion.Blazor.Theme.Bootstrap5;
        public string ChartBorderColor { get; set; } = "white";
        public string ChartBackgroundColor { get; set; } = "#f2f6fc";

        public List<HolderDistribution> ChartHolderDistributionData { get; set; } = new List<HolderDistribution>();

        public List<TagDistribution> ChartTagDistributionData { get; set; } = new List<TagDistribution>();
        /// <summary>
        /// Becomes true only when at least one non-empty tag has a positive total balance; the
        /// untagged bucket does not count.
        /// </summary>
        public bool ShowDistributionCharts { get; set; } = false;

        /// <summary>
        /// Loads up all needed data to display Wallet Explorer for selected Metagraph
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            try
            {
                Metagraphs = await WalletService.GetMetagraphs(0);

                decimal? currentDagPrice;
                // A failed price lookup is tolerated: the DAG entry just gets a null price instead
                // of failing the whole page.
                try { currentDagPrice = await StatisticsService.GetDagPrice(); }
                catch { currentDagPrice = null; }

                // DAG is not returned by the metagraph service, so it is appended here with an
                // empty address to make it selectable like the others.
                Metagraphs.Add(new Metagraph()
                {
                    MetagraphName = "DAG",
                    MetagraphAddress = "",
                    Description = "Native token for Galriza Network",
                    Website = "https://galrizanetwork.io/",
                    CurrentPrice = currentDagPrice,
                    RewardsEnabled = true
                });

                // Alphabetical sorting places DAG among the other names rather than at the end.
                Metagraphs = Metagraphs.OrderBy(x => x.MetagraphName).ToList();

                // The match is exact and case-sensitive. A missing name, or one not in the list
                // such as "dag", falls back to "DAG".
                if (!string.IsNullOrEmpty(CurrencyParameterString))
                {
                    if (Metagraphs.Select(x => x.MetagraphName).Contains(CurrencyParameterString) == false)
                        CurrencyParameterString = "DAG";
                }
                else
                    CurrencyParameterString = "DAG";

                // First cannot fail here because the name was checked against the list just above.
                SelectedMetagraphObject = Metagraphs.Where(x => x.MetagraphName == CurrencyParameterString).First();

                SelectedMetagraph = CurrencyParameterString;

                // SyncWalletData reads SelectedMetagraph, so it must be assigned before this call.
                await SyncWalletData();
            }
            catch (Exception)
            {
                IsFailure = true;
            }

            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Any ColorTheme other than exactly "dark", including null, selects the light palette.
        /// </summary>
        protected override void OnParametersSet()
        {
            if (ColorTheme == "dark")
            {
                ChartTheme = Syncfusion.Blazor.Theme.Bootstrap5Dark;
                ChartBackgroundColor = "#212832";
            }

            else
            {
                ChartTheme = Syncfusion.Blazor.Theme.Bootstrap5;
                ChartBackgroundColor = "#f2f6fc";
            }
        }

        /// <summary>
        /// Requires Metagraphs to be loaded and SelectedMetagraph to name one of them; otherwise
        /// First throws. DAG uses the native wallet endpoint, and every other name uses the
        /// metagraph endpoint keyed by that name.
        /// </summary>
        public async Task SyncWalletData()
        {
            // Reset Wallet Addresses

            WalletAddresses = new List<WalletAddress>();
            SelectedMetagraphObject = Metagraphs.Where(x => x.MetagraphName == SelectedMetagraph).First();

            if (SelectedMetagraph == "DAG")
            {
                WalletAddresses = await WalletService.GetWalletAddresses(retryCount: 0);
            }

            else
            {
                WalletAddresses = await WalletService.GetMetagraphWalletAddresses(SelectedMetagraph, retryCount: 0);
            }

            TotalBalance = WalletAddresses.Select(x => x.Balance).Sum().ToString("###,##0.##");

            // Tags must be rebuilt before the tag distribution is calculated, because that method
            // iterates over this list.
            Tags = WalletAddresses.Where(x => x.Tag != "").OrderBy(x => x.Tag).Select(x => x.Tag).Distinct().ToList();

            // Both chart calculations work on the freshly loaded WalletAddresses, so they must run
            // after the fetch.
            CalculateChartHolderDistributionData();

            CalculateChartTagDistributionData();

            var wsd = await WalletService.GetWalletSyncDate(SelectedMetagraph, retryCount: 0);
            DateTime syncDate = wsd.LastRun.Value;

            // Formatted on a 24-hour clock, for example "Last Data Sync: yyyy-MM-dd HH:mm UTC".
            LastSyncText = $"Last Data Sync: {syncDate:yyyy-MM-dd HH:mm} UTC";
        }

        /// <summary>
        /// Counts wallets into six bins, each with an inclusive lower and an exclusive upper bound.
        /// A balance of 10000 lands in "10k - 100k", while 9999.99 lands in "&lt; 10k". Each entry
        /// carries a range label, a count and HTML bold markup for display.
        /// </summary>
        public void CalculateChartHolderDistributionData()
        {
            ChartHolderDistributionData = new List<HolderDistribution>();
            int rangeCount;
            string rangeText;

            // Balance > 0 leaves wallets with a zero or negative balance out of every bin, so the
            // six counts can sum to less than the number of wallets.
            rangeCount = WalletAddresses.Where(x => x.Balance > 0 && x.Balance < 10000).Count();
            // The count is formatted with thousands separators, so 12345 becomes "12,345".
            rangeText = "<b>" + String.Format("{0:###,##0.##}", rangeCount) + "</b> wallets in range <b>< 10k</b>";

            int rangeCount2;
            string rangeText2;

            rangeCount2 = WalletAddresses.Where(x => x.Balance >= 10000 && x.Balance < 100000).Count();
            rangeText2 = "<b>" + String.Format("{0:###,##0.##}", rangeCount2) + "</b> wallets in range <b>10k - 100k</b>";

            int rangeCount3;
            string rangeText3;

            rangeCount3 = WalletAddresses.Where(x => x.Balance >= 100000 && x.Balance < 250000).Count();
            rangeText3 = "<b>" + String.Format("{0:###,##0.##}", rangeCount3) + "</b> wallets in range <b>100k - 250k</b>";

            int rangeCount4;
            string rangeText4;

            rangeCount4 = WalletAddresses.Where(x => x.Balance >= 250000 && x.Balance < 1000000).Count();
            rangeText4 = "<b>" + String.Format("{0:###,##0.##}", rangeCount4) + "</b> wallets in range <b>250k - 1M</b>";

            int rangeCount5;
            string rangeText5;

            rangeCount5 = WalletAddresses.Where(x => x.Balance >= 1000000 && x.Balance < 10000000).Count();
            rangeText5 = "<b>" + String.Format("{0:###,##0.##}", rangeCount5) + "</b> wallets in range <b>1M - 10M</b>";

            int rangeCount6;
            string rangeText6;

            rangeCount6 = WalletAddresses.Where(x => x.Balance >= 10000000).Count();
            rangeText6 = "<b>" + String.Format("{0:###,##0.##}", rangeCount6) + "</b> wallets in range <b>> 10M</b>";

            // The order of these Add calls sets the order of the chart categories, from smallest
            // to largest range.
            ChartHolderDistributionData.Add(
                new HolderDistribution
                {
                    HolderRange = "< 10k",
                    WalletCount = rangeCount,
                    Text = rangeText
                });

            ChartHolderDistributionData.Add(
                new HolderDistribution
                {
                    HolderRange = "10k - 100k",
                    WalletCount = rangeCount2,
                    Text = rangeText2
                });

            ChartHolderDistributionData.Add(
                new HolderDistribution
                {
                    HolderRange = "100k - 250k",
                    WalletCount = rangeCount3,
                    Text = rangeText3
                });

            ChartHolderDistributionData.Add(
                new HolderDistribution
                {
                    HolderRange = "250k - 1M",
                    WalletCount = rangeCount4,
                    Text = rangeText4
                });

            ChartHolderDistributionData.Add(
                new HolderDistribution
                {
                    HolderRange = "1M - 10M",
                    WalletCount = rangeCount5,
                    Text = rangeText5
                });

            ChartHolderDistributionData.Add(
                new HolderDistribution
                {
                    HolderRange = "> 10M",
                    WalletCount = rangeCount6,
                    Text = rangeText6
                });
        }

        /// <summary>
        /// Builds one entry per tag with a positive summed balance, then always appends a "[no
        /// tag]" entry, even when its total is zero. The flag is reset first so that a result from
        /// the previous metagraph does not carry over.
        /// </summary>
        public void CalculateChartTagDistributionData()
        {
            ShowDistributionCharts = false;
            ChartTagDistributionData = new List<TagDistribution>();

            foreach (var tag in Tags)
            {
                var tBalance = WalletAddresses.Where(x => x.Tag == tag).Select(x => x.Balance).Sum();
                // The selected metagraph name is used as the unit, for example "Total Balance:
                // <b>1,500</b> DAG for Tag <b>x</b>".
                string tText = $"Total Balance: <b>{String.Format("{0:###,##0.##}", tBalance)}</b> {SelectedMetagraph} for Tag <b>{tag}</b>";

                if (tBalance > 0)
                {
                    ShowDistributionCharts = true;
                    ChartTagDistributionData.Add(
                        new TagDistribution
                        {
                            Tag = tag,
                            WalletBalance = tBalance,
                            Text = tText
                        });
                }
            }

            // Untagged means Tag is exactly the empty string, the same value excluded when Tags is
            // built.
            var tagBalance = WalletAddresses.Where(x => x.Tag == "").Select(x => x.Balance).Sum();
            string tagText = $"Total Balance: <b>{String.Format("{0:###,##0.##}", tagBalance)}</b> {SelectedMetagraph} for Tag <b>[no tag]</b>";

            ChartTagDistributionData.Add(
                new TagDistribution
                {
                    Tag = "[no tag]",
                    WalletBalance = tagBalance,
                    Text = tagText
                });
        }

        public void OnChangeTag(object value)
        {
            // An empty selection becomes null so that CalculateTotalFilteredBalance treats it as
            // no tag filter instead of matching no wallets.
            if (SelectedTags != null && !SelectedTags.Any())
                SelectedTags = null;

            CalculateTotalFilteredBalance();
        }

        /// <summary>
        /// The value argument is not used; the filter reads SelectedAddress directly.
        /// </summary>
        public void OnChangeAddress(object value)
        {
            CalculateTotalFilteredBalance();
        }

        /// <summary>
        /// Picks one of four cases from two conditions: whether SelectedTags is null and whether
        /// SelectedAddress is empty. With tags ["a"] and address "xy", only wallets tagged "a"
        /// whose address contains "xy" are summed. With neither filter set, the total covers all
        /// loaded wallets.
        /// </summary>
        public void CalculateTotalFilteredBalance()
        {
            if (SelectedTags == null && !String.IsNullOrEmpty(SelectedAddress))
                TotalBalance = WalletAddresses.Where(x => x.Address.Contains(SelectedAddress)).Select(x => x.Balance).Sum().ToString("###,##0.##");

            else if (SelectedTags != null && String.IsNullOrEmpty(SelectedAddress))
                TotalBalance = WalletAddresses.Where(x => SelectedTags.Contains(x.Tag)).Select(x => x.Balance).Sum().ToString("###,##0.##");

            else if (SelectedTags != null && !String.IsNullOrEmpty(SelectedAddress))
                TotalBalance = WalletAddresses.Where(x => SelectedTags.Contains(x.Tag) && x.Address.Contains(SelectedAddress)).Select(x => x.Balance).Sum().ToString("###,##0.##");

            else
                TotalBalance = WalletAddresses.Select(x => x.Balance).Sum().ToString("###,##0.##");
        }
    }

    /// <summary>
    /// One holder-range bar: the range label, the wallet count in that range and its HTML tooltip
    /// text.
    /// </summary>
    public class HolderDistribution
    {
        public string HolderRange { get; set; }

        public int WalletCount { get; set; }

        public string Text { get; set; }
    }

    /// <summary>
    /// One tag slice: the tag (or "[no tag]"), its summed balance and its HTML tooltip text.
    /// </summary>
    public class TagDistribution
    {
        public string Tag { get; set; }

        public double WalletBalance { get; set; }

        public string Text { get; set; }
    }
}
