/*
 * Renders a fixed page for the main network's nodes: the tab title via PageTitle, then one raw
 * markup block with a heading, a note on the update interval and an iframe showing an external
 * report. The component has no state or parameters, and every render produces the same tree.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galriza.WebAssembly.Pages.Nodes
{
    [Route("/nodes/mainnet")]
    [Route("/mainnet")]
    public class MainnetStatistics : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Mainnet Nodes - Galriza Network")));
            builder.CloseComponent();

            // The container, heading and iframe form a single markup frame. The iframe spans the
            // container's full width at a fixed pixel height, and its source string is passed
            // through unchanged.
            builder.AddMarkupContent(3, """
                <div class="container px-5"><h1>Mainnet Global Validator Nodes</h1>
                    <p>
                        Below you can find an overview of all the connected L0 mainnet nodes &amp; their location.
                        <br />
                        The data is updated every 30 minutes, so it's not a realtime map.
                        <br /></p>
                    <iframe title="MainnodesGeolocationMap-public - Mainnet Nodes Map" width="100%" height="804" src="https://app.powerbi.com/view?r=eyJrIjoiYWE5YmQ2Y2MtYWU2YS00M2EzLWI4NWYtYzg0YWM5ODlmNmExIiwidCI6IjNlNjg3Nzg1LTUzMTItNGFhYi1iZTQwLWU5M2I3N2QyZDM0NyIsImMiOjl9" frameborder="0" allowfullscreen="true"></iframe></div>
                """);
        }
    }
}
