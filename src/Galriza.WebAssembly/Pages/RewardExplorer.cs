/*
 * Renders the reward explorer page: a tab title, a container with fixed introductory markup, and a
 * grid component that receives the route's address value. The page derives from
 * RewardExplorerBase, which supplies the Address read here. Everything past the intro text is left
 * to the grid.
 */
using Galriza.WebAssembly.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galriza.WebAssembly.Pages
{
    /// <summary>
    /// The second template captures one path segment as Address. The bare path matches the first
    /// template, where no segment is supplied.
    /// </summary>
    [Route("/reward-explorer")]
    [Route("/reward-explorer/{Address}")]
    public class RewardExplorer : RewardExplorerBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Reward Explorer - Galriza Network")));
            builder.CloseComponent();

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "container px-5");
            builder.AddMarkupContent(5, """
                <h1>Reward Explorer</h1>
                <p><strong>Disclaimer:</strong>
                    This is a community-created tool and not officially backed by the team.
                </p>
                <p>
                    This explorer shows the rewards for DAG and DOR metagraphs.
                </p>
                """);

            // Address is passed on every render, so the grid gets the new value when navigation
            // changes the segment while this page stays mounted. The attribute name must match the
            // grid's parameter name, because it is matched as a string.
            builder.OpenComponent<RewardExplorerGrid>(6);
            builder.AddAttribute(7, "AddressParameterString", Address);
            builder.CloseComponent();

            builder.CloseElement();
        }
    }
}
