/*
 * Component base that imports a JavaScript module after its first render and releases it on
 * disposal, holding the module reference between the two.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace Galriza.WebAssembly.Pages
{
    public class RewardExplorerBase : ComponentBase, IAsyncDisposable
    {
        [Inject]
        protected IJSRuntime JSRuntime { get; set; }
        [Parameter]
        public string Address { get; set; } = "";
        private IJSObjectReference module;

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                module = await JSRuntime.InvokeAsync<IJSObjectReference>("import", "./Pages/RewardExplorer.razor.js");
            }
        }

        public async ValueTask DisposeAsync()
        {
            // The module stays null if the component is disposed before the import in the first
            // render completes.
            if (module != null)
            {
                await module.DisposeAsync();
            }
        }
    }
}
