/*
 * Fetches snapshot fee records once at initialization and exposes them to the view with chart
 * styling. If the service call throws, the exception is swallowed, IsFailure is set and
 * SnapshotsFee stays null. On every parameter set, OnParametersSet maps the cascaded ColorTheme to
 * a chart theme and background, using the dark pair only for the exact string "dark".
 */
using Galriza.WebAssembly.Model;
using Galriza.WebAssembly.Services;
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace Galriza.WebAssembly.Components
{
    public class StatisticsSnapshotFeeBase : ComponentBase
    {
        [CascadingParameter] protected string ColorTheme { get; set; }
        [Inject] protected IStatisticsService StatisticsService { get; set; }

        public List<StatsSnapshotFee> SnapshotsFee { get; set; }
        public bool IsFailure { get; set; }

        public Theme ChartTheme { get; set; } = Theme.Tailwind;
        /// <summary>
        /// This value is the same in both themes, because OnParametersSet never reassigns it.
        /// </summary>
        public string ChartBorderColor { get; set; } = "white";
        public string ChartBackgroundColor { get; set; } = "#f2f6fc";

        protected override async Task OnInitializedAsync()
        {
            try
            {
                SnapshotsFee = await StatisticsService.GetSnapshotFees(0);
            }
            catch (Exception)
            {
                IsFailure = true;
            }
        }

        protected override void OnParametersSet()
        {
            if (ColorTheme == "dark")
            { 
                ChartTheme = Theme.TailwindDark;
                ChartBackgroundColor = "#212832";
            }
            else
            {
                ChartTheme = Theme.Tailwind;
                ChartBackgroundColor = "#f2f6fc";
            }
        }
    }
}
