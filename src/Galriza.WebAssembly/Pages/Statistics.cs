/*
 * Renders the statistics page as a container holding an intro paragraph, followed by three child
 * components, each in its own grid row, stacked in the order fee, count, reward distribution. None
 * of them receives parameters from this page, so each handles its own data. This component only
 * fixes their layout and order and sets the tab title.
 */
using Galriza.WebAssembly.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galriza.WebAssembly.Pages
{
    [Route("/statistics")]
    public class Statistics : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Statistics - Galriza Network")));
            builder.CloseComponent();

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "container px-5");
            builder.AddMarkupContent(5, """
                <h1>Statistics</h1>
                <p>
                    Below you can find some on-chain statistics for the mainnet 2.0 network.
                    <br />
                    <br />
                </p>
                """);

            // Each row opens a div, adds its component with no attributes, closes the component
            // and then the div. The sequence numbers keep rising through the three blocks, from 6
            // to 14, which lets the diff match each row to its component.
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row gx-5");
            builder.OpenComponent<StatisticsSnapshotFee>(8);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "row gx-5");
            builder.OpenComponent<StatisticsSnapshotCount>(11);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "row gx-5");
            builder.OpenComponent<StatisticsRewardDistribution>(14);
            builder.CloseComponent();
            builder.CloseElement();

            // Closes the container opened at sequence 3, after the last row.
            builder.CloseElement();
        }
    }
}
