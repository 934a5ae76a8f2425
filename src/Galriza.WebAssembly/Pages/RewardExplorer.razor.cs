using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace Galriza.WebAssembly.Pages
{
    public class RewardExplorerBase : ComponentBase
    {
        [Inject]
        protected IJSRuntime JSRuntime { get; set; }
        [Parameter]
        public string Address { get; set; } = "";

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            IJSObjectReference module = await JSRuntime.InvokeAsync<IJSObjectReference>("import", "./Pages/RewardExplorer.razor.js");
        }
    }
}
