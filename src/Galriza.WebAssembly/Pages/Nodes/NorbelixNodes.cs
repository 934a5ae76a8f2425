/*
 * Renders a fixed uptime page: the tab title, then one markup block with an explanation, a list
 * describing what each monitored check means, and an iframe that loads an external status page.
 * All changing content lives in that external page; the component only emits constant frames and
 * keeps no state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galriza.WebAssembly.Pages.Nodes
{
    /// <summary>
    /// Both templates resolve to this component. The two paths are worded differently, so a link to
    /// either one works only while both attributes remain.
    /// </summary>
    [Route("/nodes/norbelix-status")]
    [Route("/norbelix-nodes")]
    public class NorbelixNodes : ComponentBase
    {
        /// <summary>
        /// Sequence numbers 0 to 3 are enough, because the list and the iframe are embedded in the
        /// markup string rather than built element by element.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Norbelix Nodes - Galriza Network")));
            builder.CloseComponent();

            // The list takes its bullets from the icon-list classes on the ul and span elements.
            // The iframe's fixed height of 1200 pixels sets how much of the external status page
            // is visible before it scrolls inside the frame, while its width follows the
            // container.
            builder.AddMarkupContent(3, """
                <div class="container px-5"><h1>Uptime Statistics</h1>
                    <p>
                        Below you can find the uptime statistics for my DAG testnet node, I won't show my DAG mainnet node stats here.
                        <br />
                        This is to give you an idea how I monitor my nodes. Whenever something goes down, I get a recurring notification so I know I need to take action.
                    </p>
                    <div class="col-lg-12">
                        <ul class="fa-ul mb-5">
                            <li class="mb-3">
                                <span class="fa-li"><i class="far fa-dot-circle"></i></span>
                                DAG TEST L0: monitors when the node is connected to the testnet L0 cluster
                                <br />
                                When this shows "down", it means that my node is unable to join the testnet L0 cluster. This is usually due to maintenance/upgrades on the testnet source node, which happens often on a testnet as updates are deployed very often (so low uptime is normal in this case).
                            </li>
                            <li class="mb-3">
                                <span class="fa-li"><i class="far fa-dot-circle"></i></span>
                                DAG TEST L1: monitors when the node is connected to the testnet L1 cluster
                                <br />
                                When this shows "down", it means that my node is unable to join the testnet L1 cluster. This is usually due to maintenance/upgrades on the testnet source node, which happens often on a testnet as updates are deployed very often (so low uptime is normal in this case).
                            </li>
                        </ul>
                    </div>
                    <iframe title="Norbelix test node" width="100%" height="1200" src="https://status.nodes.example/" frameborder="0" allowfullscreen="true"></iframe></div>
                """);
        }
    }
}
