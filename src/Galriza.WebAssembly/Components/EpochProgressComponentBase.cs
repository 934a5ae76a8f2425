/*
 * Loads epoch progress from the statistics service when the component first initializes, and turns
 * it into an epoch number, a progress-bar percentage and two projected UTC dates. Tokenomics and
 * progress are fetched in separate try blocks, so a failed tokenomics call does not stop the
 * progress figures. IsLoading is set before both fetches and cleared after them.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Galriza.WebAssembly.Services;
using Galriza.WebAssembly.Model;
using System.Net.Http;
using Radzen;

namespace Galriza.WebAssembly.Components
{
    public class EpochProgressComponentBase : ComponentBase
    {
        public long CurrentEpoch { get; set; } = 1; // Start with epoch 1,
        [Inject]
        protected IStatisticsService StatisticsService { get; set; }
        public bool IsFailure { get; set; }
        protected Tokenomics Tokenomics { get; set; }
        public long NrOfSnapshotsNextEpoch;
        /// <summary>
        /// Epoch length in progress units. The later thresholds 2592000, 3888000 and 5184000 are
        /// two, three and four times this value.
        /// </summary>
        public long EpochProgressIncrement = 1296000L;

        public long CurrentEpochProgress { get; set; }
        public double EpochProgressBarValue;
        public DateTime NextHalving;
        public DateTime LastDAGEmission;
        public bool IsLoading = false;

        protected override async Task OnInitializedAsync()
        {
            IsLoading = true; 
            try
            {
                Tokenomics = await StatisticsService.GetTokenomicsInfo(0);
            }
            catch (Exception)
            {
            }

            try
            {
                CurrentEpochProgress = await StatisticsService.GetCurrentEpochProgress(0);
                // The checks run in rising order, so the highest threshold passed wins. For
                // example, a progress of 2,000,000 passes only the first check and sets epoch 2.
                if (CurrentEpochProgress > EpochProgressIncrement)
                {
                        CurrentEpoch = 2L;
                }
                if (CurrentEpochProgress > 2592000L)
                {
                        CurrentEpoch = 3L;
                }
                if (CurrentEpochProgress > 3888000L)
                {
                        CurrentEpoch = 4L;
                }
                // With epoch 2 and a progress of 2,000,000 this is 2,592,000 - 2,000,000 = 592,000
                // remaining, so the bar becomes about 54.32.
                NrOfSnapshotsNextEpoch = (CurrentEpoch * EpochProgressIncrement) - CurrentEpochProgress;
                EpochProgressBarValue = 100.0 - ((double)NrOfSnapshotsNextEpoch / EpochProgressIncrement * 100.0);
                // Each remaining unit counts as 55 seconds, so 592,000 units project 32,560,000
                // seconds ahead.
                NextHalving = DateTime.UtcNow.AddSeconds(NrOfSnapshotsNextEpoch * 55);
                var dagEmissionSnapshotsNextEpoch = 5184000 - CurrentEpochProgress;
                LastDAGEmission = DateTime.UtcNow.AddSeconds(dagEmissionSnapshotsNextEpoch * 55);
            }
            catch (Exception)
            {
                IsFailure = true;
            }
            IsLoading = false;
        }
    }
}
