/*
 * Renders the wallet explorer page: a tab title, a container with fixed introductory text, and a
 * grid component that is handed the Currency value from the route. The component derives from
 * WalletExplorerBase, which provides Currency. Apart from forwarding that value, this code only
 * lays out the page.
 */
using Galriza.WebAssembly.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galriza.WebAssembly.Pages
{
    /// <summary>
    /// The second template takes one segment as Currency. On the bare path no segment is supplied,
    /// and the grid gets whatever Currency holds at that moment.
    /// </summary>
    [Route("/wallet-explorer")]
    [Route("/wallet-explorer/{Currency}")]
    public class WalletExplorer : WalletExplorerBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Wallet Explorer - Galriza Network")));
            builder.CloseComponent();

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "container px-5");
            builder.AddMarkupContent(5, """
                <h1>Wallet Explorer</h1>
                <p>
                    Below you can find an overview of all the wallets and their balance.
                    <br />
                    The data is synchronized every 15 minutes.
                    <br />
                    <br />
                    <strong>Disclaimer:</strong>
                    This is a community-created tool and not officially backed by the team.
                    <br />
                    <br />
                </p>
                """);

            // Currency is forwarded by name as the grid's CurrencyParameterString parameter. A
            // navigation that changes only the segment re-renders this page and passes the new
            // value down.
            builder.OpenComponent<WalletExplorerGrid>(6);
            builder.AddAttribute(7, "CurrencyParameterString", Currency);
            builder.CloseComponent();

            builder.CloseElement();
        }
    }
}
