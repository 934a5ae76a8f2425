/*
 * Renders the tokenomics page over fixed market, supply and epoch answers and checks the derived
 * figures. Stat finds a two-column row by its label and returns the value column. The epoch tests
 * imply epochs of 1,296,000 snapshots. Progress 1,500,000 falls in epoch 2, with 2,592,000 −
 * 1,500,000 = 1,092,000 snapshots left.
 */
using System.Globalization;
using Galriza.WebAssembly.Pages;

namespace Galriza.WebAssembly.Tests
{
    /// <summary>The tokenomics page with its market data and halving countdown, with StatisticsService on answers from the test.</summary>
    public class TokenomicsTests : SiteContext
    {
        public TokenomicsTests()
        {
            Answer($"{MarketApi}/coins/galriza-labs", """{ "market_cap_rank": 182, "market_data": { "current_price": { "usd": 0.0452 }, "max_supply": 3693588685, "total_volume": { "usd": 1845230.5 } } }""");
            Answer($"{DagApi}/dag/total-supply", """{ "total": 304877015000000000 }""");
            Answer($"{DagApi}/epochProgress", """{ "epochProgress": 1500000 }""");
        }

        private static string Stat(IRenderedComponent<Tokenomics> cut, string label) =>
            cut.FindAll(".row").Single(row => row.Children.Length == 2 && row.Children[0].TextContent.Trim() == label).Children[1].TextContent.Trim();

        [Fact]
        public void MarketDataAndHalvingCountdownAreComputedFromTheApi()
        {
            var cut = Render<Tokenomics>();
            cut.WaitForAssertion(() => Assert.Equal("2", Stat(cut, "Current Epoch:")));

            Assert.Equal("1,092,000", Stat(cut, "# snapshots to go until next epoch:"));
            Assert.Equal("1,500,000", Stat(cut, "Current EpochProgress:"));
            // The bar shows progress through the current epoch: (1,500,000 − 1,296,000) /
            // 1,296,000 = 15.74%.
            Assert.Equal("width: 15.74%", cut.Find(".progress-bar").GetAttribute("style"));
            var nextHalving = DateTime.ParseExact(cut.Find("div[style='font-size: xx-large;'] strong").TextContent, "yyyy-MM-dd HH:mm' UTC'", CultureInfo.InvariantCulture);
            // The next halving is expected 1,092,000 × 55 seconds from now. The window allows two
            // minutes before and one minute after, to cover the time between render and assertion.
            Assert.InRange(nextHalving, DateTime.UtcNow.AddSeconds(1092000 * 55).AddMinutes(-2), DateTime.UtcNow.AddSeconds(1092000 * 55).AddMinutes(1));

            Assert.Equal("182", Stat(cut, "Market Ranking:"));
            Assert.Equal("$0.0452", Stat(cut, "Token Price:"));
            // The total of 304,877,015,000,000,000 divided by 100,000,000 gives 3,048,770,150.
            Assert.Equal("3,048,770,150", Stat(cut, "Circulating Supply:"));
            Assert.Equal("$1,845,230.5", Stat(cut, "24 hour trading volume:"));
            Assert.Single(cut.FindAll("h2"), h => h.TextContent == "Market Data");
        }

        [Fact]
        public void EpochProgressAtTheBoundaryIsStillTheFirstEpoch()
        {
            // Replaces the constructor's epoch answer. Progress of exactly 1,296,000 still counts
            // as epoch 1, with no snapshots to go.
            Answer($"{DagApi}/epochProgress", """{ "epochProgress": 1296000 }""");

            var cut = Render<Tokenomics>();
            cut.WaitForAssertion(() => Assert.Equal("1", Stat(cut, "Current Epoch:")));

            Assert.Equal("0", Stat(cut, "# snapshots to go until next epoch:"));
        }

        [Fact]
        public void CountdownShowsWhenTheMarketDataFails()
        {
            // Without a market answer that request gets 404. The epoch figures still appear and
            // the price stays empty.
            Answers.Remove($"{MarketApi}/coins/galriza-labs");

            var cut = Render<Tokenomics>();

            cut.WaitForAssertion(() => Assert.Equal("2", Stat(cut, "Current Epoch:")), TimeSpan.FromSeconds(30));
            Assert.Equal("", Stat(cut, "Token Price:"));
        }
    }
}
