/*
 * Loads reward distribution records once, then builds two chart data sets from them: per-period
 * rows summing each known tag's amounts, and percentage slices for one selected month.
 * Initialization fills the month list newest first, selects the newest month and computes both
 * sets. OnParametersSet then swaps palette values for the cascaded theme and recomputes, because
 * each slice copies its fill color when it is built. ChangeDate recomputes only the slices. Both
 * Calculate methods read the shared StatsRewardDistributionList, so it must be loaded before
 * either runs.
 */
using Galriza.WebAssembly.Model;
using Galriza.WebAssembly.Services;
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Galriza.WebAssembly.Components
{
    public class StatisticsRewardDistributionBase : ComponentBase
    {
        /// <summary>
        /// Only the exact value "dark" selects the dark palette; any other value, including null,
        /// selects the light one.
        /// </summary>
        [CascadingParameter] protected string ColorTheme { get; set; }
        [Inject] protected IStatisticsService StatisticsService { get; set; }

        public List<StatsRewardDistribution> StatsRewardDistributionList { get; set; }
        public List<RewardDistribution> RewardDistributionBar { get; set; }
        public List<RewardDistributionPercentage> RewardDistributionPercentages { get; set; }

        /// <summary>
        /// Holds a month as "yyyy-MM"; CalculateRewardChart parses it back with that same pattern,
        /// so any other format makes ParseExact throw.
        /// </summary>
        public string SelectedRewardDate { get; set; }
        public bool IsFailure { get; set; }
        public Theme ChartTheme { get; set; } = Theme.Tailwind;
        public string ChartBorderColor { get; set; } = "white";
        public string ChartBackgroundColor { get; set; } = "#f2f6fc";
        public string SoftnodeFill { get; set; } = "#1F2D50";
        public string DTMFill { get; set; } = "#262E0B";
        public string TestnetFill { get; set; } = "#EBA844";
        public string StardustFill { get; set; } = "#AF6E10";
        public string ValidatorFill { get; set; } = "#862C0B";
        public string DataFill { get; set; } = "#173075";
        public string IntegrationNetFill { get; set; } = "#b600ff";

        public List<RewardDateFilter> RewardDates { get; set; } = new List<RewardDateFilter>();

        protected override async Task OnInitializedAsync()
        {
            try
            {
                StatsRewardDistributionList = await StatisticsService.GetRewardDistribution(0);
                // Distinct timestamps are sorted newest first, so the first entry, which becomes
                // the default selection, is the latest period.
                foreach (DateTime reward in StatsRewardDistributionList.Select(x => x.Timestamp).Distinct().OrderByDescending(x => x).ToList())
                {
                    RewardDates.Add(new RewardDateFilter() { RewardDate = reward.ToString("yyyy-MM") });
                }
                // An empty result makes First throw, and the catch below turns that into
                // IsFailure.
                SelectedRewardDate = RewardDates.First().RewardDate;
                CalculateRewardBar();
                CalculateRewardChart();
            }
            catch (Exception) 
            {
                IsFailure = true;
            }
        }

        /// <summary>
        /// Blazor calls this after OnInitializedAsync completes and again on each parameter change.
        /// The guard skips the recompute until data and a selection exist, and the recompute
        /// refreshes slice fills with the palette chosen here.
        /// </summary>
        protected override void OnParametersSet()
        {
            if (ColorTheme == "dark")
            {
                ChartTheme = Theme.TailwindDark;
                ChartBackgroundColor = "#212832";
                SoftnodeFill = "#557EF7";
                DTMFill = "#5ECB9B";
                TestnetFill = "#EBA844";
                StardustFill = "#AF6E10";
                ValidatorFill = "#862C0B";

            }
            else
            {
                ChartTheme = Theme.Tailwind;
                ChartBackgroundColor = "#f2f6fc";
                SoftnodeFill = "#1F2D50";
                DTMFill = "#262E0B";
                TestnetFill = "#EBA844";
                StardustFill = "#AF6E10";
                ValidatorFill = "#862C0B";

            }

            if (StatsRewardDistributionList != null && StatsRewardDistributionList.Count > 0 && !string.IsNullOrEmpty(SelectedRewardDate))
            {
                CalculateRewardBar();
                CalculateRewardChart();

            }

        }

        /// <summary>
        /// Bar rows do not depend on SelectedRewardDate, so only the slices are rebuilt.
        /// </summary>
        public void ChangeDate()
        {
            if (!string.IsNullOrEmpty(SelectedRewardDate))
            {
                CalculateRewardChart();
            }

        }

        /// <summary>
        /// Builds one row per distinct timestamp in ascending order, with each field summing the
        /// amounts of records that have that timestamp and tag. Tags outside the seven listed are
        /// not counted. For example, two DTM records of 10 and 5 at one timestamp give DTM 15.
        /// </summary>
        public void CalculateRewardBar() 
        {
            List<DateTime> distinctDates = StatsRewardDistributionList.Select(x => x.Timestamp).Distinct().Order().ToList();
            RewardDistributionBar = new List<RewardDistribution>();
            foreach (DateTime rewardDate in distinctDates) 
            {
                RewardDistributionBar.Add(new RewardDistribution { 
                    Period = rewardDate.ToString("yyyy-MM"),
                    DTM = StatsRewardDistributionList.Where(x => x.Timestamp == rewardDate && x.Tag == "DTM").Select(x => x.Amount).Sum(),
                    Softnode = StatsRewardDistributionList.Where(x => x.Timestamp == rewardDate && x.Tag == "Softnode").Select(x => x.Amount).Sum(),
                    Stardust = StatsRewardDistributionList.Where(x => x.Timestamp == rewardDate && x.Tag == "Stardust").Select(x => x.Amount).Sum(),
                    Testnet = StatsRewardDistributionList.Where(x => x.Timestamp == rewardDate && x.Tag == "Testnet").Select(x => x.Amount).Sum(),
                    Validator = StatsRewardDistributionList.Where(x => x.Timestamp == rewardDate && x.Tag == "Validator").Select(x => x.Amount).Sum(),
                    DataPool = StatsRewardDistributionList.Where(x => x.Timestamp == rewardDate && x.Tag == "Data Pool").Select(x => x.Amount).Sum(),
                    Integrationnet = StatsRewardDistributionList.Where(x => x.Timestamp == rewardDate && x.Tag == "Integrationnet").Select(x => x.Amount).Sum(),

                });

            }
        }

        /// <summary>
        /// Gives each distinct tag of the selected month its share of that month's total, in
        /// descending tag order. For example, a total of 200 with Softnode summing to 50 yields
        /// Percentage 25 and Text "25 %". The escaped % in the format is a literal, so no extra
        /// scaling by 100 happens.
        /// </summary>
        public void CalculateRewardChart()
        {
            RewardDistributionPercentages = new List<RewardDistributionPercentage>();
            DateTime filterDate = DateTime.ParseExact(SelectedRewardDate, "yyyy-MM", null);
            // ParseExact yields midnight on the first of the month, and the comparison is exact,
            // so records with any other day or time are left out.
            var filterResult = StatsRewardDistributionList.Where(x => x.Timestamp == filterDate.Date);
            double totalAmount = filterResult.Sum(x => x.Amount);

            foreach (string category in filterResult.Select(x => x.Tag).Distinct().OrderDescending())
            {
                double percentage = filterResult.Where(x => x.Tag == category).Sum(x => x.Amount) / totalAmount * 100;
                // Percentage is rounded to two places, while Text formats the unrounded value with
                // up to two decimals.
                RewardDistributionPercentages.Add(new RewardDistributionPercentage() { Category = category, Percentage = Math.Round(percentage, 2), Text = $"{percentage:0.## \\%}", Fill = GetColor(category) });
            }

        }

        /// <summary>
        /// Returns the current palette value for a known tag, and a fixed fallback for any other
        /// tag, so unlisted tags still get a color.
        /// </summary>
        public string GetColor(string category)
        {
            if (category == "Softnode")
                return SoftnodeFill;
            else if (category == "DTM")
                return DTMFill;
            else if (category == "Testnet")
                return TestnetFill;
            else if (category == "Validator")
                return ValidatorFill;
            else if (category == "Stardust")
                return StardustFill;
            else if (category == "Data Pool")
                return DataFill;
            else if (category == "Integrationnet")
                return IntegrationNetFill;
            return "#ADD8E6";
        }

    }
    /// <summary>
    /// One row of RewardDistributionBar: the period label and the summed amount per tag for one
    /// timestamp.
    /// </summary>
    public class RewardDistribution
    {
        public string Period { get; set; }
        public double DTM { get; set; }
        public double Testnet { get; set; }
        public double Validator { get; set; }
        public double Stardust { get; set; }
        public double Softnode { get; set; }
        public double DataPool { get; set; }
        public double Integrationnet { get; set; }
    }

    /// <summary>
    /// One entry of RewardDistributionPercentages: a tag, its share of the month total, and the
    /// fill captured from GetColor.
    /// </summary>
    public class RewardDistributionPercentage
    {
        public string Category { get; set; }
        public double Percentage { get; set; }
        public string Text { get; set; }
        public string Fill { get; set; }

    }
    public class RewardDateFilter
    {
        public string RewardDate { get; set; }
    }
}
