/*
 * Renders a fixed page for the test network: the tab title through PageTitle, then one raw markup
 * block with a description of the network, a note on how often the data refreshes, and an iframe
 * holding an external report of node locations. There is no state or input, so every render yields
 * the same frames.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galriza.WebAssembly.Pages.Nodes
{
    /// <summary>
    /// These are two equivalent paths to the same page, and neither carries a parameter.
    /// </summary>
    [Route("/nodes/testnet")]
    [Route("/testnet")]
    public class TestnetStatistics : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Testnet Nodes - Galriza Network")));
            builder.CloseComponent();

            // The whole block is emitted as a single markup frame, so the renderer treats the text
            // and the iframe as one opaque unit. HTML entities are written out as given, and the
            // raw literal strips indentation up to its closing quotes.
            builder.AddMarkupContent(3, """
                <div class="container px-5"><h1>Testnet Global Validator Nodes</h1>
                    <p>
                        A testnet network is crucial to test and validate changes on the protocol before deploying them on integrationnet and mainnet.
                        <br />
                        It's a place where the team can test out new versions of the tessellation software and is considered an unstable environment.
                        <br />
                        The testnet program is limited to only a small group of dedicated people in the DAG community, to keep it manageable. 
                    </p>
                    <p>
                        Below you can find the overview of all the connected L0 testnet nodes &amp; their location.
                        <br />
                        The data is updated every 30 minutes, so it's not a realtime map.
                        <br /></p>
                    <iframe title="TestnodesGeolocationMap-public - Testnet Nodes Map" width="100%" height="804" src="https://app.powerbi.com/view?r=eyJrIjoiYWJiZDVkYWMtZWYzYy00ZDFmLWE4M2MtYzJlMWRjNzc1MDcxIiwidCI6IjNlNjg3Nzg1LTUzMTItNGFhYi1iZTQwLWU5M2I3N2QyZDM0NyIsImMiOjl9" frameborder="0" allowfullscreen="true"></iframe></div>
                """);
        }
    }
}
