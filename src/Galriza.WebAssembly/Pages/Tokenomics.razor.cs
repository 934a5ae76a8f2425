/*
 * Component base that fetches tokenomics data once during initialization and exposes it to the
 * view, or raises a failure flag when the fetch throws.
 */
using Galriza.WebAssembly.Components;
using Galriza.WebAssembly.Model;
using Galriza.WebAssembly.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net.Http;
using System.Net.NetworkInformation;

namespace Galriza.WebAssembly.Pages
{
    public class TokenomicsBase : ComponentBase
    {
        [Inject]
        protected IStatisticsService StatisticsService { get; set; }
        protected Model.Tokenomics TokenomicsInfo { get; set; }
        protected bool IsFailure { get; set; }

        protected override async Task OnInitializedAsync()
        {
            try
            {
                TokenomicsInfo = await StatisticsService.GetTokenomicsInfo(0);
            }
            catch (Exception ex)
            {
                // On any exception TokenomicsInfo stays null and only this flag is set; the
                // exception itself is dropped.
                IsFailure = true;
            }
        }
    }
}
