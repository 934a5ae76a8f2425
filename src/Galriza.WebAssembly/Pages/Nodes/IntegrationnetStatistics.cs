/*
 * Renders a fixed page for the integration network: a tab title sent to the head, then one markup
 * block holding a short description and an embedded external report in an iframe. Nothing is
 * computed. The report's contents come from the iframe's source, not from this component, so
 * changes to the shown data happen outside this code.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galriza.WebAssembly.Pages.Nodes
{
    [Route("/nodes/integrationnet")]
    [Route("/integrationnet")]
    public class IntegrationnetStatistics : ComponentBase
    {
        /// <summary>
        /// The container div is written inside the markup string rather than opened and closed
        /// through the builder. Only sequences 0 to 3 are used, and no Open and Close pairs need to
        /// balance outside the title.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Integration Nodes - Galriza Network")));
            builder.CloseComponent();

            builder.AddMarkupContent(3, """
                <div class="container px-5"><h1>Integrationnet Global Validator Nodes</h1>
                    <p>
                        This network is a more stable test environment where people that are building metagraphs can deploy and test the integration with the global L0.
                    </p>
                    <p>
                        Below you can find the overview of all the connected L0 integrationnet nodes &amp; their location.
                        <br />
                        The data is updated every 30 minutes, so it's not a realtime map.
                        <br /></p>
                    <iframe title="Integrationnet Nodes" width="100%" height="804" src="https://app.powerbi.com/view?r=eyJrIjoiMGMwMDIwODYtM2I3YS00NmVhLTg2NDgtODNkNWM0NWY2ZTNhIiwidCI6IjNlNjg3Nzg1LTUzMTItNGFhYi1iZTQwLWU5M2I3N2QyZDM0NyIsImMiOjl9" frameborder="0" allowFullScreen="true"></iframe></div>
                """);
        }
    }
}
