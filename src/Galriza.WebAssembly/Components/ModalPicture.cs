/*
 * Shows an image at full container width and, when it is clicked, an overlay containing a second
 * copy of the same image; clicking the overlay hides it again. Both clicks call one toggle method
 * that flips ShowOverlay, and the renderer re-runs BuildRenderTree afterwards, so the overlay
 * appears or disappears.
 */
namespace Galriza.WebAssembly.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen.Blazor;

public class ModalPicture : ComponentBase
{
    [Parameter]
    public string ImagePath { get; set; }

    /// <summary>
    /// Setting this field from outside does not by itself trigger a re-render; only the click
    /// callbacks, created with this component as receiver, do.
    /// </summary>
    public bool ShowOverlay = false;

    /// <summary>
    /// The two branches amount to ShowOverlay = !ShowOverlay.
    /// </summary>
    public void ShowCloseableFromOverlayDialog()
    {
        if (ShowOverlay)
        {
            ShowOverlay = false;
            return;
        }

         ShowOverlay = true;
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<RadzenImage>(0);
        __builder.AddAttribute(1, "Path", ImagePath);
        __builder.AddAttribute(2, "Style", "width: 100%;");
        __builder.AddAttribute(3, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ShowCloseableFromOverlayDialog));
        __builder.CloseComponent();

        if (ShowOverlay)
        {
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "modal fade show");
            __builder.AddAttribute(6, "id", "cotiModal");
            __builder.AddAttribute(7, "tabindex", "-1");
            __builder.AddAttribute(8, "role", "dialog");
            __builder.AddAttribute(9, "aria-modal", "true");
            // The inline display: block together with the show class makes the dialog visible
            // without any script.
            __builder.AddAttribute(10, "style", "display: block; padding-left: 0px;");
            // The close handler sits on the outermost element, so a click anywhere in the overlay,
            // including on the enlarged image, which has no handler of its own, bubbles up here
            // and closes it.
            __builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowCloseableFromOverlayDialog));
            __builder.OpenElement(12, "div");
            __builder.AddAttribute(13, "class", "modal-dialog modal-xl modal-dialog-centered");
            __builder.AddAttribute(14, "role", "document");
            __builder.OpenElement(15, "div");
            __builder.AddAttribute(16, "class", "modal-content");
            __builder.OpenElement(17, "div");
            __builder.AddAttribute(18, "class", "modal-body");
            __builder.OpenComponent<RadzenImage>(19);
            __builder.AddAttribute(20, "Path", ImagePath);
            __builder.AddAttribute(21, "Style", "width: 100%;");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();__builder.CloseElement();__builder.CloseElement();
        }
    }
}
