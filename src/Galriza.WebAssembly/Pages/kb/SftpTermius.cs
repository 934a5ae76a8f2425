/*
 * Renders a static knowledge-base article on transferring files with the Termius SFTP client,
 * built by hand on a RenderTreeBuilder. After the page title, it opens a nest of layout divs and
 * writes the static HTML as markup frames. It also places two collapsible RadzenFieldset panels,
 * one for setting up the host and one for using SFTP, each mixing instruction lists with
 * ModalPicture screenshots. Each panel's header and body are passed as RenderFragment lambdas that
 * run against their own builder. Two shared constants supply the back link, shown above and below
 * the article, and the spacing after the screenshots. Open and Close calls must pair exactly, and
 * sequence numbers stay fixed and rising.
 */
using Galriza.WebAssembly.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen.Blazor;

namespace Galriza.WebAssembly.Pages.kb;
/// <summary>
/// This is the single route to the page, and it sits beneath the knowledgebase/sftp path used by
/// the back link.
/// </summary>
[Route("/knowledgebase/sftp/termius")]
public class SftpTermius : ComponentBase {
    /// <summary>
    /// This raw HTML is emitted twice, at sequences 10 and 74, and its relative href resolves
    /// against the document's base URL.
    /// </summary>
    private const string BackLink = "<div class=\"text-center\"><a class=\"btn btn-transparent-custom\" href=\"knowledgebase/sftp\">Back to previous page</a></div>";
    /// <summary>
    /// Two line breaks plus source indentation, added after each screenshot except the last, so the
    /// next step's list does not sit directly against the image.
    /// </summary>
    private const string PictureSpacing = "\n                            <br>\n                            <br>\n                            ";

    /// <summary>
    /// The output depends on no component state or parameters, so every render builds identical
    /// frames.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        // The title is set through PageTitle's ChildContent, and AddContent encodes it as plain
        // text.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "SFTP Termius - Galriza Network")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "container px-5");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "row gx-5 justify-content-center");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "col-lg-10 col-xl-8");
        // A const joined to a literal is still a compile-time constant. The top back link is
        // placed inside the col-lg-10 div, before the single-post div opens.
        builder.AddMarkupContent(10, BackLink + "\n            ");

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "single-post");
        builder.AddMarkupContent(13, "<h1>Transfer files through SFTP</h1>\n                ");
        builder.AddMarkupContent(14, "<p class=\"lead\">Learn how to backup or restore files from/to your node using SFTP.</p>\n                ");
        // This is raw markup; target=_blank with rel=noopener opens the external article in a new
        // tab without giving that tab a reference back to this window.
        builder.AddMarkupContent(15, "<p>\n                    If this guide is not sufficient, you can also read\n                    <a href=\"https://support.termius.com/hc/en-us/articles/4402367330201-SFTP\" target=\"_blank\" rel=\"noopener\">this article</a></p>\n                ");

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "single-post-text my-5");
        builder.AddMarkupContent(18, "<h4>Using an SFTP client application</h4>\n                    ");
        builder.AddMarkupContent(19, "<h5>1. Installing your SFTP client</h5>\n                    ");
        builder.AddMarkupContent(20, "<p>\n                        If you have already installed &amp; configured your SFTP client, you can skip to section 2.\n                        <br>\n                        <br>\n                        To configure the SFTP client on your device, you'll need to have these files at hand:\n                    </p>\n                    ");
        // The requirements list is one markup frame because it contains no components, and its
        // ampersands are written as &amp; because markup is inserted unencoded.
        builder.AddMarkupContent(21, "<div class=\"col-lg-12\"><ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                Your SSH (putty) private key &amp; passphrase\n                            </li>\n                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                Your server IP address &amp; SSH port (default = 22)\n                            </li>\n                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                The username you use to connect to your node\n                            </li></ul></div>\n                    ");
        builder.AddMarkupContent(22, "<p><strong>Step 1:</strong>\n                        Install the\n                        <a href=\"https://www.termius.com/\" target=\"_blank\" rel=\"noopener\" )>Termius</a>\n                        application\n                    </p>\n                    ");
        builder.AddMarkupContent(23, "<p><strong>Step 2:</strong>\n                        Configure your node connection in the SFTP tool\n                    </p>\n                    ");

        // RadzenFieldset is a component, so it must be opened with OpenComponent rather than
        // written into markup. With AllowCollapse on and Collapsed set true, the panel starts
        // folded and the reader can expand it.
        builder.OpenComponent<RadzenFieldset>(24);
        builder.AddAttribute(25, "AllowCollapse", true);
        builder.AddAttribute(26, "Collapsed", true);
        // The header fragment renders into its own builder. Its sequence numbers only need to be
        // stable within that fragment, and continuing the outer count is allowed.
        builder.AddAttribute(27, "HeaderTemplate", (RenderFragment)(header =>
            header.AddMarkupContent(28, "<h4 class=\"m-0 d-flex align-items-center\">\n                                How to configure your node connection in Termius\n                            </h4>")));
        // The body repeats an instruction list, a screenshot and spacing four times, then ends
        // with the save step. Each step is its own ul so that a ModalPicture can sit between the
        // lists.
        builder.AddAttribute(29, "ChildContent", (RenderFragment)(content => {
            content.AddMarkupContent(30, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                    Open Termius and go to the \"Hosts\" section. Click on \"+ NEW HOST\"\n                                </li></ul>\n                            ");
            // Each ModalPicture receives only ImagePath, and the four screenshots in this panel
            // are named step1 to step4 in display order.
            content.OpenComponent<ModalPicture>(31);
            content.AddAttribute(32, "ImagePath", "img/kb/kb-sftp-termius-step1.png");
            content.CloseComponent();
            content.AddMarkupContent(33, PictureSpacing);
            content.AddMarkupContent(34, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                    Fill in the details in the form:\n                                    <br>\n                                    Field 1: Give this a nice name so you can easily identify the host (useful if you have multiple hosts in termius\n                                    <br>\n                                    Field 2: Enter your node IP address\n                                    <br>\n                                    Field 3: You can leave this empty if you use the default 22 port\n                                    <br>\n                                    Field 4: Enter your node username\n                                    <br>\n                                    Field 5: Click on the \"keys\" button to import your SSH key\n                                </li></ul>\n                            ");
            content.OpenComponent<ModalPicture>(35);
            content.AddAttribute(36, "ImagePath", "img/kb/kb-sftp-termius-step2.png");
            content.CloseComponent();
            content.AddMarkupContent(37, PictureSpacing);
            content.AddMarkupContent(38, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                    After clicking the \"Keys\" button a new pane appears, click on \"+ ADD KEY\" button\n                                </li></ul>\n                            ");
            content.OpenComponent<ModalPicture>(39);
            content.AddAttribute(40, "ImagePath", "img/kb/kb-sftp-termius-step3.png");
            content.CloseComponent();
            content.AddMarkupContent(41, PictureSpacing);
            content.AddMarkupContent(42, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                    Fill in these fields:\n                                    <br>\n                                    Key name: which can be any label you choose, for example \"ssh-testnode-key\"\n                                    <br>\n                                    Passphrase: enter your SSH private key passphrase\n                                    <br>\n                                    Click on \"Import from key file\", choose your SSH private key file. It should automatically fill in the \"private key\" area\n                                </li></ul>\n                            ");
            content.OpenComponent<ModalPicture>(43);
            content.AddAttribute(44, "ImagePath", "img/kb/kb-sftp-termius-step4.png");
            content.CloseComponent();
            content.AddMarkupContent(45, PictureSpacing);
            // This last fragment also carries text outside the ul, ending the panel with a
            // confirmation line.
            content.AddMarkupContent(46, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                    Click on the \"SAVE\" button in the right top corner\n                                    <br></li></ul>\n                            You have now configured your host!\n                        ");
        }));
        // Closes the first fieldset; the CloseElement after it closes the single-post-text div
        // from sequence 16, so section 2 gets its own wrapper.
        builder.CloseComponent();
        builder.CloseElement();

        builder.AddMarkupContent(47, "\n\n                ");
        builder.OpenElement(48, "div");
        builder.AddAttribute(49, "class", "single-post-text my-5");
        builder.AddMarkupContent(50, "<h5>2. Connect to your node using an SFTP client</h5>\n                    ");
        builder.AddMarkupContent(51, "<p>Once you have configured your node connection in the SFTP client, follow these steps to transfer files from/to your server</p>\n\n                    ");

        // The second collapsible panel is set up the same way as the first, using sequences 52 to
        // 72.
        builder.OpenComponent<RadzenFieldset>(52);
        builder.AddAttribute(53, "AllowCollapse", true);
        builder.AddAttribute(54, "Collapsed", true);
        builder.AddAttribute(55, "HeaderTemplate", (RenderFragment)(header =>
            header.AddMarkupContent(56, "<h4 class=\"m-0 d-flex align-items-center\">\n                                How to use SFTP in Termius\n                            </h4>")));
        // This body holds four list-and-screenshot pairs, and unlike the first panel, the final
        // screenshot has no spacing or text after it.
        builder.AddAttribute(57, "ChildContent", (RenderFragment)(content => {
            content.AddMarkupContent(58, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                    Open Termius application and navigate to the \"SFTP\" tab. You should see 2 panes where you can connect to hosts.\n                                </li></ul>\n                            ");
            content.OpenComponent<ModalPicture>(59);
            content.AddAttribute(60, "ImagePath", "img/kb/kb-sftp-termius-use-step1.png");
            content.CloseComponent();
            content.AddMarkupContent(61, PictureSpacing);
            content.AddMarkupContent(62, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                    In the left pane, open a connection to \"Local\", in case it doesn't do that by default. In this pane, navigate to your local computer folder where you want to download or upload the files from.\n                                </li></ul>\n                            ");
            content.OpenComponent<ModalPicture>(63);
            content.AddAttribute(64, "ImagePath", "img/kb/kb-sftp-termius-use-step3.png");
            content.CloseComponent();
            content.AddMarkupContent(65, PictureSpacing);
            content.AddMarkupContent(66, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                    In the right pane, open a connection to your node. So click on \"Select Host\" and choose your node connection\n                                </li></ul>\n                            ");
            content.OpenComponent<ModalPicture>(67);
            content.AddAttribute(68, "ImagePath", "img/kb/kb-sftp-termius-use-step2.png");
            content.CloseComponent();
            content.AddMarkupContent(69, PictureSpacing);
            content.AddMarkupContent(70, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                    Now you can drag and drop files between your local computer and your node.\n                                </li></ul>\n                            ");
            content.OpenComponent<ModalPicture>(71);
            content.AddAttribute(72, "ImagePath", "img/kb/kb-sftp-termius-use-step4.png");
            content.CloseComponent();
        }));
        // Closes the fieldset, then the div from sequence 48, then the single-post div from
        // sequence 11.
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(73, "\n            ");
        // The same BackLink is repeated below the article, still inside the col-lg-10 div.
        builder.AddMarkupContent(74, BackLink);
        // Closes the divs from sequences 8, 6 and 4, innermost first, to balance the opens at the
        // top; a missing close leaves the frame tree invalid.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
