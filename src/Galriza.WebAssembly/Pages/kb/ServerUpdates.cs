/*
 * Renders a static knowledge-base article on installing updates, built by hand with
 * RenderTreeBuilder. The page title is set first through PageTitle. A nest of layout divs is then
 * opened, filled mostly with prebuilt HTML markup frames, and closed again in reverse order at the
 * end. Only the one list item that hosts a ModalPicture component is built as a real element,
 * because a component cannot live inside a markup string. Every Open call must be matched by a
 * Close, and sequence numbers must stay fixed literals that rise in source order.
 */
using Galriza.WebAssembly.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galriza.WebAssembly.Pages.kb;
/// <summary>
/// Both route templates map to this one component, and the page renders the same output for either
/// path.
/// </summary>
[Route("/kb-server-updates"), Route("/knowledgebase/server-updates")]
public class ServerUpdates : ComponentBase {
    /// <summary>
    /// Nothing here reads state or parameters, so every render produces the same frames and the
    /// diff after the first render finds nothing to update.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        // Sequences 0 to 2 carry the title text in through PageTitle's ChildContent fragment,
        // where AddContent encodes it as plain text, unlike the AddMarkupContent calls below,
        // which insert raw HTML.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Server Updates - Galriza Network")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");

        // This div and the five opened after it (sequences 4, 6, 8, 10, 14 and 17) stay open until
        // the six CloseElement calls at the end of the method, which close them in reverse order.
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "container px-5");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "row gx-5 justify-content-center");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "col-lg-10 col-xl-8");
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "single-post");
        // Markup frames are inserted as HTML without encoding, so any quotes and ampersands in
        // these literals must already be valid HTML; the trailing newline and spaces only repeat
        // the source indentation.
        builder.AddMarkupContent(12, "<h1>Installing security updates</h1>\n                ");
        builder.AddMarkupContent(13, "<p class=\"lead\">Frequently installing security updates is very important to keep your server secure! This article describes how to install these updates in your node.</p>\n                ");

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "single-post-text my-5");
        builder.AddMarkupContent(16, "<p>Follow these steps in the correct order</p>\n                    ");
        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "col-lg-12");
        builder.OpenElement(19, "ul");
        builder.AddAttribute(20, "class", "fa-ul mb-5");
        // The first list item is a single markup frame because it holds only static HTML.
        builder.AddMarkupContent(21, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                Connect to your node and run the following command to update your system:\n                                <br>\n                                <br>\n                                <pre><code>sudo apt -y update && sudo apt -y upgrade</code></pre>\n                                <br></li>\n                            ");

        // This li is opened as an element rather than written as markup so that the ModalPicture
        // component at sequence 25 can be nested inside it.
        builder.OpenElement(22, "li");
        builder.AddAttribute(23, "class", "mb-3");
        builder.AddMarkupContent(24, "<span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                If you don't get any errors, it means that the updates were successfully installed.\n                                <br>\n                                <br>\n                                If you would see the message: \"The following packages have been kept back\", it means that some packages weren't updated because additional packages need to be installed (so new dependencies were introduced on those packages).\n                                <br>\n                                <br>\n                                ");
        // ModalPicture receives only the ImagePath parameter, and the path is passed exactly as
        // written.
        builder.OpenComponent<ModalPicture>(25);
        builder.AddAttribute(26, "ImagePath", "img/kb/kb-updates-keptback.jpg");
        builder.CloseComponent();
        builder.AddMarkupContent(27, "\n                                <br>\n                                <br>\n                                You can install those updates by using the below command followed by the name of the packages.:\n                                <br>\n                                <br>\n                                ");
        builder.AddMarkupContent(28, "<pre><code>sudo apt -y install --only-upgrade</code></pre>\n                                <br>\n                                Example:\n                                <br>\n                                <br>\n                                ");
        builder.AddMarkupContent(29, "<pre><code>sudo apt -y install --only-upgrade libnss-systemd libpam-systemd libsystemd0 libudev1 systemd systemd-sysv systemd-timesyncd udev</code></pre>\n                                <br>");
        // Closes the li opened at sequence 22; the list items after it go back to being plain
        // markup frames.
        builder.CloseElement();

        builder.AddMarkupContent(30, "\n                            ");
        // The article link is relative, so the browser resolves it against the document's base URL
        // rather than the current route.
        builder.AddMarkupContent(31, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                Some updates require a server reboot, to check if this is required, you can run this command:\n                                <br>\n                                <br>\n                                <pre><code>sudo cat /var/run/reboot-required</code></pre>\n                                <br>\n                                You can activate the Ubuntu Pro live patch service to avoid rebooting your server after a kernel update. This is described in <a href=\"knowledgebase/ubuntu-pro\">this article</a>.\n                                <br></li>\n                            ");
        builder.AddMarkupContent(32, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                If it shows \"No such file or directory\", then it means no reboot is required and you are done! <span style=\"font-weight:700;\">You don't need to execute the next steps and can stop here.</span>\n                                <br><br>\n                                If the output shows \"system restart required\", then you will need to reboot your server to activate the updates. <span style=\"font-weight:700;\">Continue with the next steps.</span>\n                                <br>\n                                <br>\n                                To reboot your server, you can execute the command below.\n                                <br>\n                                <br>\n                                <pre><code>sudo reboot</code></pre>\n                                <br></li>\n                            ");
        builder.AddMarkupContent(33, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                When your server is rebooting, you will get a connection error from your SSH client. This is normal!\n                                <br>\n                                <br>\n                                A reboot will turn your server off and on again, so any clients that are connected to your server will lose the connection.\n                                <br>\n                                <br>\n                                Reconnect to your server and verify everything is ok.\n                            </li>");
        // Closes the ul from sequence 19, so the back link that follows sits inside the col-lg-12
        // div and outside the list.
        builder.CloseElement();

        builder.AddMarkupContent(34, "\n                        ");
        builder.AddMarkupContent(35, "<div class=\"text-center\"><a class=\"btn btn-transparent-custom\" href=\"knowledgebase\">Back to Knowledge Base</a></div>");
        // Closes the divs from sequences 17, 14, 10, 8, 6 and 4, innermost first. Dropping or
        // adding any one leaves the frame tree unbalanced, and the renderer rejects unbalanced
        // output.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
