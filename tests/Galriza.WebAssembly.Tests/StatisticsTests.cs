/*
 * Renders the statistics page over three days of fees and counts and two months of reward
 * distribution, then reads the chart series tables to check the numbers. Ten chart-series tables
 * appear once everything has loaded. For that reason each test first waits for that count and only
 * then reads points by index.
 */
using System.Net;
using Galriza.WebAssembly.Components;
using Galriza.WebAssembly.Pages;

namespace Galriza.WebAssembly.Tests
{
    /// <summary>The statistics page and its three components, with StatisticsService on answers from the test.</summary>
    public class StatisticsTests : SiteContext
    {
        public StatisticsTests()
        {
            Answer($"{DagApi}/snapshotfees", """[{ "timestamp": "2026-12-03T00:00:00", "feeAmount": 1.75 }, { "timestamp": "2026-12-04T00:00:00", "feeAmount": 2.5 }, { "timestamp": "2026-12-05T00:00:00", "feeAmount": 3 }]""");
            Answer($"{DagApi}/snapshotcount", """[{ "timestamp": "2026-12-03T00:00:00", "count": 3 }, { "timestamp": "2026-12-04T00:00:00", "count": 2 }, { "timestamp": "2026-12-05T00:00:00", "count": 4 }]""");
            Answer($"{DagApi}/dag/reward-distribution", """
                [{ "timestamp": "2026-11-01T00:00:00", "amount": 600, "tag": "Validator" },
                 { "timestamp": "2026-11-01T00:00:00", "amount": 300, "tag": "DTM" },
                 { "timestamp": "2026-11-01T00:00:00", "amount": 100, "tag": "Softnode" },
                 { "timestamp": "2026-12-01T00:00:00", "amount": 500, "tag": "Validator" },
                 { "timestamp": "2026-12-01T00:00:00", "amount": 250, "tag": "Integrationnet" },
                 { "timestamp": "2026-12-01T00:00:00", "amount": 250, "tag": "DTM" }]
                """);
        }

        /// <summary>
        /// The chart argument indexes the chart-series tables in page order. Each table row becomes
        /// its cells joined with "|".
        /// </summary>
        private static List<string> Points(IRenderedComponent<Statistics> cut, int chart) =>
            cut.FindAll("table.chart-series")[chart].QuerySelectorAll("tr").Select(row => string.Join("|", row.QuerySelectorAll("td").Select(td => td.TextContent))).ToList();

        [Fact]
        public void FeesCountsAndTheNewestMonthsDistributionAreShown()
        {
            var cut = Render<Statistics>();
            cut.WaitForAssertion(() => Assert.Equal(10, cut.FindAll("table.chart-series").Count));

            // The three fees add up to 1.75 + 2.5 + 3 = 7.25, which is shown without decimals as
            // 7.
            Assert.Contains("Total Snapshot Fees consumed: 7 $DAG", cut.Find("p strong").ParentElement.TextContent);
            Assert.Equal(new[] { "2026-12-03|1.75", "2026-12-04|2.5", "2026-12-05|3" }, Points(cut, 0));
            Assert.Equal(new[] { "2026-12-03|3", "2026-12-04|2", "2026-12-05|4" }, Points(cut, 1));
            // Chart 2 is the monthly DTM series (300, then 250), and chart 6 is the Validator
            // series (600, then 500).
            Assert.Equal(new[] { "2026-11|300", "2026-12|250" }, Points(cut, 2));
            Assert.Equal(new[] { "2026-11|600", "2026-12|500" }, Points(cut, 6));

            var distribution = cut.FindComponent<StatisticsRewardDistribution>().Instance;
            // The pie covers the newest month, December. There 500, 250 and 250 out of 1000 give
            // 50, 25 and 25 percent.
            Assert.Equal(new[] { "Validator|50", "Integrationnet|25", "DTM|25" }, Points(cut, 9));
            Assert.Equal(100, distribution.RewardDistributionPercentages.Sum(x => x.Percentage), 2);
            // Each slice carries its own fill, listed in the same order as the slices.
            Assert.Equal(new[] { "#862C0B", "#b600ff", "#262E0B" }, distribution.RewardDistributionPercentages.Select(x => x.Fill));
        }

        [Fact]
        public void ChoosingAnotherMonthRecomputesThePercentages()
        {
            var cut = Render<Statistics>();
            cut.WaitForAssertion(() => Assert.Equal(10, cut.FindAll("table.chart-series").Count));

            // For November, 600, 300 and 100 out of 1000 give 60, 30 and 10 percent. The slices do
            // not follow response order: Softnode comes before DTM.
            cut.FindAll(".rz-dropdown-item").Single(item => item.TextContent.Trim() == "2026-11").Click();

            Assert.Equal(new[] { "Validator|60", "Softnode|10", "DTM|30" }, Points(cut, 9));
            Assert.Contains("Reward Distribution 2026-11", cut.Markup);
        }

        [Fact]
        public void FailingApiShowsEachComponentsFailureMessage()
        {
            // With no answers every request gets 404, and each of the three components shows its
            // own red failure text. The longer timeout leaves the components time to reach that
            // state.
            Answers.Clear();

            var cut = Render<Statistics>();

            cut.WaitForAssertion(() => Assert.Equal(3, cut.FindAll("span[style='color:red !important']").Count), TimeSpan.FromSeconds(30));
            Assert.Empty(cut.FindAll("table.chart-series"));
        }
    }
}
