/*
 * Renders the reward explorer for DAGaaa and DAGbbb over seven fixed rewards and two wallets. It
 * checks the grid rows, the wallet panels, the charts, the filters, daily grouping and three CSV
 * exports. Each test waits for all seven rows first. The helpers read rows and chart points as
 * pipe-joined text, so whole rows can be compared at once.
 */
using System.Text;
using Galriza.WebAssembly.Components;
using Galriza.WebAssembly.Pages;
using Microsoft.JSInterop;
using Radzen.Blazor;

namespace Galriza.WebAssembly.Tests
{
    /// <summary>The reward explorer page, with WalletService on answers from the test.</summary>
    public class RewardExplorerTests : SiteContext
    {
        public RewardExplorerTests()
        {
            // The empty dates in the key match the request made when no dates are set. Because
            // answers match by prefix, a longer request URL that starts with this key still gets
            // this answer.
            Answer($"{DagApi}/rewards?address=DAGaaa,DAGbbb&startDate=&endDate=", """
                [{ "address": "DAGaaa", "timestamp": "2026-11-05T00:00:00", "amount": 410.5, "currency": "DAG", "rewardType": "Validator", "transactionHash": "" },
                 { "address": "DAGaaa", "timestamp": "2026-11-05T09:15:00", "amount": 55.25, "currency": "DAG", "rewardType": "DTM", "transactionHash": "dtm1" },
                 { "address": "DAGaaa", "timestamp": "2026-11-05T12:30:00", "amount": 45, "currency": "DOR", "rewardType": "DOR Commission", "transactionHash": "11057-DOR-snap" },
                 { "address": "DAGaaa", "timestamp": "2026-12-01T00:00:00", "amount": 410.5, "currency": "DAG", "rewardType": "Validator", "transactionHash": "" },
                 { "address": "DAGaaa", "timestamp": "2026-12-01T18:00:00", "amount": 12, "currency": "DAG", "rewardType": "Validator", "transactionHash": "" },
                 { "address": "DAGbbb", "timestamp": "2026-12-01T10:00:00", "amount": 120.75, "currency": "DAG", "rewardType": "Integrationnet", "transactionHash": "int1" },
                 { "address": "DAGbbb", "timestamp": "2026-12-01T14:45:00", "amount": 30, "currency": "DOR", "rewardType": "DTM", "transactionHash": "dor1" }]
                """);
            // DAGbbb's wallet has no lastSnapshotReward, which is why the first test expects no
            // "Last reward" text for it.
            Answer($"{DagApi}/dag/wallet?address=DAGaaa", """{ "address": "DAGaaa", "tag": "", "balance": 185000.5, "lastSnapshotReward": "2026-12-01T18:00:00" }""");
            Answer($"{DagApi}/dag/wallet?address=DAGbbb", """{ "address": "DAGbbb", "tag": "", "balance": 42000.25 }""");
        }

        private IRenderedComponent<RewardExplorer> Search() => Render<RewardExplorer>(p => p.Add(x => x.Address, "DAGaaa,DAGbbb"));

        /// <summary>
        /// Joins each data row's trimmed cells with "|", giving for example
        /// "DAGbbb|2026-12-01|30|DOR|DTM|dor1".
        /// </summary>
        private static List<string> Rows(IRenderedComponent<RewardExplorer> cut) =>
            cut.FindAll("tbody tr.rz-data-row").Select(row => string.Join("|", row.QuerySelectorAll("td").Select(td => td.TextContent.Trim()))).ToList();

        private static List<string> ChartPoints(IRenderedComponent<RewardExplorer> cut, int chart) =>
            cut.FindAll("table.chart-series")[chart].QuerySelectorAll("tr").Select(row => string.Join("|", row.QuerySelectorAll("td").Select(td => td.TextContent))).ToList();

        private static void Click(IRenderedComponent<RewardExplorer> cut, string button) =>
            cut.FindAll("button").Single(b => b.TextContent.Trim() == button).Click();

        /// <summary>
        /// Drop-down 0 is the reward type multi-select, and drop-down 1 is the currency
        /// multi-select.
        /// </summary>
        private static void Pick(IRenderedComponent<RewardExplorer> cut, int dropDown, string item) =>
            cut.FindComponents<RadzenDropDown<IEnumerable<string>>>()[dropDown].FindAll(".rz-multiselect-item").Single(i => i.TextContent.Trim() == item).Click();

        [Fact]
        public void TwoAddressesShowBothWalletsTheirRewardsAndTheAddressColumn()
        {
            var cut = Search();

            cut.WaitForAssertion(() => Assert.Equal(7, Rows(cut).Count));
            var wallets = cut.FindAll(".wallet").Select(w => w.TextContent).ToList();
            Assert.Equal(2, wallets.Count);
            Assert.Contains("DAGaaa", wallets[0]);
            Assert.Contains("2026-12-01 18:00", wallets[0]);
            Assert.Contains("42,000.25", wallets[1]);
            Assert.DoesNotContain("Last reward", wallets[1]);
            Assert.Contains(cut.FindAll("th"), th => th.TextContent.Trim() == "Address");
            Assert.Equal(new[] { "DAGaaa", "DAGbbb" }, Rows(cut).Select(row => row.Split('|')[0]).Distinct().Order());
            // The chart sums per month and currency. November DAG is 410.5 + 55.25 = 465.75, and
            // December DAG is 410.5 + 12 + 120.75 = 543.25. The DOR amounts stay separate as 45
            // and 30.
            Assert.Equal(new[] { "2026-11|465.75", "2026-11|45", "2026-12|543.25", "2026-12|30" }, ChartPoints(cut, 1));
        }

        [Fact]
        public void TypeCurrencyAndDateFiltersNarrowTheRowsAndCharts()
        {
            var cut = Search();
            cut.WaitForAssertion(() => Assert.Equal(7, Rows(cut).Count));

            Pick(cut, 0, "DTM");
            Click(cut, "Filter");
            // Only the two DTM rewards remain, one paid in DAG and one in DOR. The daily chart
            // follows the same filter.
            Assert.Equal(new[] { "DAGaaa|2026-11-05|55.25|DAG|DTM|dtm1", "DAGbbb|2026-12-01|30|DOR|DTM|dor1" }, Rows(cut));
            Assert.Equal(new[] { "2026-11-05|55.25", "2026-12-01|30" }, ChartPoints(cut, 0));

            // The currency filter adds to the type filter, so DTM and DOR together leave one row.
            Pick(cut, 1, "DOR");
            Click(cut, "Filter");
            Assert.Equal(new[] { "DAGbbb|2026-12-01|30|DOR|DTM|dor1" }, Rows(cut));

            Click(cut, "Reset");
            Assert.Equal(7, Rows(cut).Count);

            // The start date is set through InvokeAsync so it runs on the renderer's dispatcher.
            // From 2026-12-01 on, four rewards remain and November drops out of the chart.
            cut.InvokeAsync(() => cut.FindComponent<RewardExplorerGrid>().Instance.StartDate = new DateTime(2026, 12, 1));
            Click(cut, "Filter");
            Assert.Equal(4, Rows(cut).Count);
            Assert.Equal(new[] { "2026-12|543.25", "2026-12|30" }, ChartPoints(cut, 1));
        }

        [Fact]
        public void GroupDailySumsOneDaysRewardsOfATypeAndCurrency()
        {
            var cut = Search();
            cut.WaitForAssertion(() => Assert.Equal(7, Rows(cut).Count));

            // The first checkbox turns on daily grouping. DAGaaa's two Validator DAG rewards on
            // 2026-12-01 merge into 410.5 + 12 = 422.5, so seven rows become six. The Address
            // column is also dropped.
            cut.FindComponents<RadzenCheckBox<bool>>()[0].Find(".rz-chkbox-box").Click();
            Click(cut, "Filter");

            var rows = Rows(cut);
            Assert.Equal(6, rows.Count);
            Assert.Contains("2026-12-01|422.5|DAG|Validator", rows);
            Assert.DoesNotContain(cut.FindAll("th"), th => th.TextContent.Trim() == "Address");
        }

        [Fact]
        public void ExportsCarryTheMappingsOfEachFormat()
        {
            // Accepting any arguments records every download call, so Export can read the file
            // name and stream reference of the last one.
            var download = JSInterop.SetupVoid("downloadFileFromStream", _ => true);
            var cut = Search();
            cut.WaitForAssertion(() => Assert.Equal(7, Rows(cut).Count));

            string Export(string button)
            {
                Click(cut, button);
                var arguments = download.Invocations.Last().Arguments;
                using var reader = new StreamReader(((DotNetStreamReference)arguments[1]).Stream, Encoding.UTF8);
                Assert.EndsWith(".csv", (string)arguments[0]);
                return reader.ReadToEnd();
            }

            string plain = Export("Export CSV");
            Assert.StartsWith("Address,Timestamp,Amount,Currency,RewardType,TransactionHash", plain);
            // The stored hash "11057-DOR-snap" is written as "DOR-snapshot-11057".
            Assert.Contains("DAGaaa,2026-11-05 12:30:00,45,DOR,DOR Commission,DOR-snapshot-11057", plain);

            string koinly = Export("Export Koinly CSV");
            Assert.StartsWith("Koinly Date,Amount,Currency,Label,TxHash", koinly);
            // For Koinly, DOR is written in another form, the hash gets the address appended, and
            // the time gets " UTC". A DAG reward that has its own hash keeps both unchanged.
            Assert.Contains("2026-11-05 12:30:00 UTC,45,ID:19454464,Reward,DOR-snapshot-11057-DAGaaa", koinly);
            Assert.Contains("2026-12-01 10:00:00 UTC,120.75,DAG,Reward,int1", koinly);

            string coinTracking = Export("Export CoinTracking CSV");
            Assert.StartsWith("Type,Buy Amount,Buy Currency", coinTracking);
            Assert.Contains("Reward / Bonus,30,DOR4,,,,,,DTM,,01.12.2026 14:45:00,dor1", coinTracking);
            // CoinTracking writes dates day first. A Validator reward with an empty hash gets a
            // hash built from its type, date and address.
            Assert.Contains("Reward / Bonus,410.5,DAG,,,,,,Validator,,05.11.2026 00:00:00,DAG-validator-2026-11-05-DAGaaa", coinTracking);
        }

        [Fact]
        public void EmptyAddressKeepsSearchDisabledAndSendsNoRequest()
        {
            var cut = Render<RewardExplorer>();
            // The Search button stays disabled for an empty address or one made only of spaces.
            bool SearchDisabled() => cut.FindAll("button").Single(b => b.TextContent.Trim() == "Search").HasAttribute("disabled");
            Assert.True(SearchDisabled());

            cut.Find("textarea").Change("DAGaaa");
            Assert.False(SearchDisabled());
            cut.Find("textarea").Change("  ");
            Assert.True(SearchDisabled());

            var grid = cut.FindComponent<RewardExplorerGrid>();
            // Calling GetRewards directly without an address marks the grid as failed and still
            // sends no request.
            cut.InvokeAsync(grid.Instance.GetRewards).Wait();

            Assert.True(grid.Instance.IsFailure);
            Assert.Empty(Requests);
        }
    }
}
