/*
 * Renders the wallet explorer over five DAG wallets and the two wallets of the DOR metagraph. It
 * checks the total, the count cards, the holder chart, the sync time and the grid. Filters and the
 * metagraph choice are driven through the Radzen controls, and their effect is read from the bold
 * total. MockWalletServiceTests renders the same page with the sample-data service.
 */
using System.Net;
using Galriza.WebAssembly.Pages;
using Radzen.Blazor;

namespace Galriza.WebAssembly.Tests
{
    /// <summary>The wallet explorer page, with WalletService and StatisticsService on answers from the test.</summary>
    public class WalletExplorerTests : SiteContext
    {
        public WalletExplorerTests()
        {
            Answer($"{DagApi}/metagraphs", """[{ "metagraphName": "DOR", "metagraphAddress": "DAG0DOR", "description": "DOR metagraph", "website": "https://dor.test/", "currentPrice": 0.035, "rewardsEnabled": true }]""");
            Answer($"{MarketApi}/coins/galriza-labs", """{ "market_cap_rank": 182, "market_data": { "current_price": { "usd": 0.0452 }, "max_supply": 3693588685, "total_volume": { "usd": 1845230.5 } } }""");
            Answer($"{DagApi}/dag/wallets", """
                [{ "address": "DAGaaa", "tag": "Exchange", "balance": 20000000, "rank": 1 },
                 { "address": "DAGbbb", "tag": "", "balance": 500000, "rank": 2 },
                 { "address": "DAGccc", "tag": "Exchange", "balance": 50000, "rank": 3 },
                 { "address": "DAGddd", "tag": "", "balance": 5000, "rank": 4 },
                 { "address": "DAGeee", "tag": "", "balance": 0, "rank": 5 }]
                """);
            Answer($"{DagApi}/metagraph-wallets?metagraph=DOR", """[{ "address": "DAGaaa", "tag": "", "balance": 1500, "rank": 1 }, { "address": "DAGfff", "tag": "", "balance": 250, "rank": 2 }]""");
            Answer($"{DagApi}/application?name=Balances", """{ "lastRun": "2026-12-09T23:45:00" }""");
            Answer($"{DagApi}/application?name=MetagraphBalances", """{ "lastRun": "2026-12-09T23:30:00" }""");
        }

        /// <summary>
        /// The total is read from the single bold span.
        /// </summary>
        private static string TotalBalance(IRenderedComponent<WalletExplorer> cut) => cut.Find("span[style='font-weight:bold;']").TextContent;

        [Fact]
        public void DagShowsItsCardsTotalAndHolderDistribution()
        {
            var cut = Render<WalletExplorer>();

            cut.WaitForAssertion(() => Assert.Equal("20,555,000", TotalBalance(cut)));
            var cards = cut.FindAll(".rz-card").Select(card => card.TextContent.Trim()).ToList();
            // The cards count overlapping ranges. "> 0" leaves out DAGeee's zero balance, while "<
            // 10k" counts both DAGddd and DAGeee.
            Assert.Equal(new[] { "4Wallets > 0 DAG", "2Wallets < 10k DAG", "3Wallets > 10k DAG", "2Wallets > 250k DAG", "1Wallets > 1M DAG", "1Wallets > 10M DAG" }, cards);
            var holders = cut.FindAll("table.chart-series").First().QuerySelectorAll("tr").Select(row => row.TextContent).ToList();
            // The holder chart uses separate bands and shows only one wallet under 10k, so the
            // zero balance is left out there.
            Assert.Equal(new[] { "< 10k1", "10k - 100k1", "100k - 250k0", "250k - 1M1", "1M - 10M0", "> 10M1" }, holders);
            Assert.Contains("Last Data Sync: 2026-12-09 23:45 UTC", cut.Markup);
            // The grid lists all five wallets, including the one with a zero balance.
            Assert.Equal(5, cut.FindAll("tbody tr.rz-data-row").Count);
        }

        [Fact]
        public void PickingAnotherMetagraphLoadsItsWallets()
        {
            var cut = Render<WalletExplorer>();
            cut.WaitForAssertion(() => Assert.Equal("20,555,000", TotalBalance(cut)));

            // Choosing DOR loads that metagraph's wallets and its own sync time: 1,500 + 250 =
            // 1,750.
            cut.FindAll(".rz-dropdown-item").Single(item => item.TextContent.Trim() == "DOR").Click();

            cut.WaitForAssertion(() => Assert.Equal("1,750", TotalBalance(cut)));
            Assert.Contains("Last Data Sync: 2026-12-09 23:30 UTC", cut.Markup);
            Assert.Contains("DOR metagraph", cut.Markup);
            Assert.Equal(2, cut.FindAll("tbody tr.rz-data-row").Count);
        }

        [Fact]
        public void TagAndAddressFiltersChangeTheTotal()
        {
            var cut = Render<WalletExplorer>();
            cut.WaitForAssertion(() => Assert.Equal("20,555,000", TotalBalance(cut)));
            var tagFilter = cut.FindComponent<RadzenDropDown<IEnumerable<string>>>();
            var addressFilter = cut.FindComponents<RadzenTextBox>().Single(box => box.Instance.Placeholder == "Search Address");

            // Selecting Exchange keeps DAGaaa and DAGccc: 20,000,000 + 50,000 = 20,050,000.
            tagFilter.FindAll(".rz-multiselect-item").Single(item => item.TextContent.Trim() == "Exchange").Click();
            cut.WaitForAssertion(() => Assert.Equal("20,050,000", TotalBalance(cut)));

            // The address filter applies together with the tag filter, so "DAGc" leaves only
            // DAGccc.
            addressFilter.Find("input").Change("DAGc");
            cut.WaitForAssertion(() => Assert.Equal("50,000", TotalBalance(cut)));

            // A second click deselects Exchange. The total stays 50,000 because the address filter
            // alone still leaves only DAGccc.
            tagFilter.FindAll(".rz-multiselect-item").Single(item => item.TextContent.Trim() == "Exchange").Click();
            cut.WaitForAssertion(() => Assert.Equal("50,000", TotalBalance(cut)));

            // Clearing the address with no tag selected brings back the full total.
            addressFilter.Find("input").Change("");
            cut.WaitForAssertion(() => Assert.Equal("20,555,000", TotalBalance(cut)));
        }

        [Fact]
        public void FailedMetagraphRequestShowsTheFailureMessage()
        {
            // A body that is not JSON makes the metagraph request fail. The page shows its failure
            // text after three requests to /metagraphs in all.
            Answer($"{DagApi}/metagraphs", "not json");

            var cut = Render<WalletExplorer>();

            cut.WaitForAssertion(() => Assert.Contains("The data could not be loaded", cut.Markup), TimeSpan.FromSeconds(30));
            Assert.Equal(3, Requests.Count(r => r.RequestUri.AbsolutePath == "/metagraphs"));
        }
    }

    /// <summary>With "UseMockWalletService" on, the wallet explorer shows the sample data and asks the API for no wallets.</summary>
    public class MockWalletServiceTests : SiteContext
    {
        /// <summary>
        /// Passing true sets "UseMockWalletService", so Program.AddServices registers
        /// MockWalletService for IWalletService.
        /// </summary>
        public MockWalletServiceTests() : base(useMockWalletService: true)
        {
        }

        [Fact]
        public void WalletExplorerShowsTheSampleData()
        {
            var cut = Render<WalletExplorer>();

            cut.WaitForAssertion(() => Assert.Equal("174,000", cut.Find("span[style='font-weight:bold;']").TextContent));
            Assert.Contains("aaaaaaaaaaaaaaaaaa", cut.Markup);
            // Only requests to the DAG API host are ruled out; requests to the market host are not
            // checked.
            Assert.DoesNotContain(Requests, r => r.RequestUri.Host == "dag.test");
        }
    }
}
