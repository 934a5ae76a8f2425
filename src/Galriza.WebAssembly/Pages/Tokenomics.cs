/*
 * Renders the /tokenomics page: sets the browser title, then a container holding a heading, an
 * optional failure message and an epoch progress component, reading failure state from the
 * inherited base.
 */
using Galriza.WebAssembly.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galriza.WebAssembly.Pages
{
    [Route("/tokenomics")]
    public class Tokenomics : TokenomicsBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            // The title text reaches PageTitle as its child content through a render fragment.
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Tokenomics - Galriza Network")));
            builder.CloseComponent();

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "container px-5");
            builder.AddMarkupContent(5, "<h1>Tokenomics</h1>");
            if (IsFailure)
            {
                // Added as markup, so any HTML tags in the message render as elements.
                builder.AddMarkupContent(7, StatisticsSnapshotFee.FailureMessage);
            }

            // Rendered whether or not the failure message shows, without parameters.
            builder.OpenComponent<EpochProgressComponent>(6);
            builder.CloseComponent();

            builder.CloseElement();
        }
    }
}
