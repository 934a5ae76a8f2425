using Microsoft.AspNetCore.Components;

namespace Galriza.WebAssembly.Pages
{
    public class WalletExplorerBase : ComponentBase
    {
        [Parameter]
        public string Currency { get; set; } = "DAG";
    }
}
