/*
 * Renders a static knowledge-base article on moving files between a Windows machine and a node
 * over SFTP with WinSCP, building the whole page in one render-tree pass. Layout wrappers are
 * opened as elements, and text comes in as prebuilt HTML markup strings. Two collapsible Radzen
 * fieldsets hold the step-by-step instructions along with ModalPicture screenshots. The page has
 * no parameters, state or service calls, so every render produces the same tree.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace Galriza.WebAssembly.Pages.kb
{
    /// <summary>
    /// Binds the page to this one URL. Both back links on the page point to the parent article
    /// under knowledgebase/sftp.
    /// </summary>
    [Route("/knowledgebase/sftp/windows-winscp")]
    public class SftpWindows : ComponentBase
    {
        /// <summary>
        /// Each builder call takes a sequence number as its first argument, which the renderer uses
        /// to match nodes between renders. The numbers stay hard-coded and rising through the
        /// method, and any new node added during an edit needs its own unused number. Every Open
        /// call needs a matching Close in reverse order. Attributes must come straight after their
        /// Open and before any child content, or the builder throws.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // PageTitle puts its child content into the document title. AddContent adds the text
            // encoded, while the AddMarkupContent calls below insert their strings as raw HTML.
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Web.PageTitle>(0);
            __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(2, "SFTP Windows WinSCP - Galriza Network");
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\r\n\r\n");
            // Three nested wrappers (container, row and column) open here and stay open until the
            // last three CloseElement calls. Everything else on the page sits inside the column.
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "container px-5");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "row gx-5 justify-content-center");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "col-lg-10 col-xl-8");
            // The href has no leading slash, so the browser resolves it against the document's
            // base URI rather than the current path.
            __builder.AddMarkupContent(10, "<div class=\"text-center\"><a class=\"btn btn-transparent-custom\" href=\"knowledgebase/sftp\">Back to previous page</a></div>\r\n            ");
            // The single-post wrapper stays open across both numbered sections. It closes only
            // after the second section closes, just before the closing back link.
            __builder.OpenElement(11, "div");
            __builder.AddAttribute(12, "class", "single-post");
            __builder.AddMarkupContent(13, "<h1>Transfer files through SFTP</h1>\r\n                ");
            __builder.AddMarkupContent(14, "<p class=\"lead\">Learn how to backup or restore files from/to your node using SFTP.</p>\r\n                ");
            // First section wrapper. It holds the checklist, the install steps and the first
            // fieldset, and closes right after that fieldset.
            __builder.OpenElement(15, "div");
            __builder.AddAttribute(16, "class", "single-post-text my-5");
            __builder.AddMarkupContent(17, "<h4>Using an SFTP client application</h4>\r\n                    ");
            __builder.AddMarkupContent(18, "<h5>1. Installing your SFTP client</h5>\r\n                    ");
            __builder.AddMarkupContent(19, "<p>\r\n                        If you have already installed & configured your SFTP client, you can skip to section 2.\r\n                        <br>\r\n                        <br>\r\n                        To configure the SFTP client on your device, you\'ll need to have these files at hand:\r\n                    </p>\r\n                    ");
            __builder.AddMarkupContent(20, "<div class=\"col-lg-12\"><ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                Your SSH (putty) private key & passphrase\r\n                            </li>\r\n                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                Your server IP address & SSH port (default = 22)\r\n                            </li>\r\n                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                The username you use to connect to your node\r\n                            </li></ul></div>\r\n                    ");
            // target _blank opens the download page in a new tab, and rel noopener keeps that tab
            // from getting a reference back to this window.
            __builder.AddMarkupContent(21, "<p><strong>Step 1:</strong>\r\n                        Install the\r\n                        <a href=\"https://winscp.net/eng/download.php\" target=\"_blank\" rel=\"noopener\" )>WinScp</a>\r\n                        application\r\n                    </p>\r\n                    ");
            __builder.AddMarkupContent(22, "<p><strong>Step 2:</strong>\r\n                        Configure your node connection in the SFTP tool\r\n                    </p>\r\n\r\n                    ");
            // AllowCollapse lets the reader toggle the fieldset, and Collapsed starts it closed,
            // so the configuration walkthrough stays hidden until expanded.
            __builder.OpenComponent<Radzen.Blazor.RadzenFieldset>(23);
            __builder.AddAttribute(24, "AllowCollapse", true);
            __builder.AddAttribute(25, "Collapsed", true);
            // HeaderTemplate and ChildContent are passed as RenderFragment delegates, so the
            // fieldset builds their content with its own builder when it renders. Sequence numbers
            // inside the delegates continue the outer numbering, so no two call sites share one.
            __builder.AddAttribute(26, "HeaderTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddMarkupContent(27, "<h4 class=\"m-0 d-flex align-items-center\">\r\n                                How to configure your node connection in Winscp\r\n                            </h4>");
            }
            ));
            __builder.AddAttribute(28, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddMarkupContent(29, "\r\n                            After you installed Winscp, open the Winscp application. It could be that it detects your existing ssh connections if you use putty. Then it\'s very easy, simply select your existing ssh connection in the import prompt and click \"ok\" to import it to your sites. Then you can skip the next steps and move to section 2.2.\r\n                            <br>\r\n                            <br>\r\n                            In case it doesn\'t prompt you to import your SSH connections or you don\'t use putty, follow these steps to add your node connection.\r\n                            <br>\r\n                            <br>\r\n                            ");
                __builder2.AddMarkupContent(30, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                    In the \"New Site\" window, fill in your node details:\r\n                                    <br>\r\n                                    Host name: Enter your node IP address\r\n                                    <br>\r\n                                    Port number: SSH port (default = 22)\r\n                                    <br>\r\n                                    User name: Your node username\r\n                                    <br>\r\n                                    <br>\r\n                                    Then click on the \"Advanced\" button\r\n                                </li></ul>\r\n                            ");
                // Screenshots are ModalPicture components given an ImagePath string. A component
                // cannot sit inside a markup string, so each picture splits the instructions into
                // separate markup calls around it.
                __builder2.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(31);
                __builder2.AddAttribute(32, "ImagePath", "img/kb/kb-sftp-winscp-step1.png");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(33, "\r\n                            <br>\r\n                            <br>\r\n                            ");
                __builder2.AddMarkupContent(34, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                    In advanced site settings pane, go to \"SSH > Authentication\" and click on the highlighted button. Select your SSH putty private key here.\r\n                                    <br>\r\n                                    Click on the \"ok\" button when done.\r\n                                </li></ul>\r\n                            ");
                __builder2.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(35);
                __builder2.AddAttribute(36, "ImagePath", "img/kb/kb-sftp-winscp-step2.png");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(37, "\r\n                            <br>\r\n                            <br>\r\n                            ");
                __builder2.AddMarkupContent(38, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                    Click on \"Save\" and give your site a friendly name\r\n                                </li></ul>\r\n                            ");
                __builder2.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(39);
                __builder2.AddAttribute(40, "ImagePath", "img/kb/kb-sftp-winscp-step3.png");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(41, "\r\n                            <br>\r\n                            <br>\r\n                            You have now configured your host!\r\n                        ");
            }
            ));
            // Closes the first fieldset, then the first section wrapper that was opened before its
            // heading.
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(42, "\r\n                ");
            // The second section follows the same pattern as the first: a heading, an intro
            // paragraph and a collapsed fieldset with three screenshot steps.
            __builder.OpenElement(43, "div");
            __builder.AddAttribute(44, "class", "single-post-text my-5");
            __builder.AddMarkupContent(45, "<h5>2. Connect to your node using an SFTP client</h5>\r\n                    ");
            __builder.AddMarkupContent(46, "<p>Once you have configured your node connection in the SFTP client, follow these steps to transfer files from/to your server</p>\r\n\r\n                    ");
            __builder.OpenComponent<Radzen.Blazor.RadzenFieldset>(47);
            __builder.AddAttribute(48, "AllowCollapse", true);
            __builder.AddAttribute(49, "Collapsed", true);
            __builder.AddAttribute(50, "HeaderTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddMarkupContent(51, "<h4 class=\"m-0 d-flex align-items-center\">\r\n                                How to use Winscp\r\n                            </h4>");
            }
            ));
            __builder.AddAttribute(52, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddMarkupContent(53, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                    Open the Winscp application, select your node connection on the left and click on \"login\" on the right\r\n                                </li></ul>\r\n                            ");
                __builder2.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(54);
                __builder2.AddAttribute(55, "ImagePath", "img/kb/kb-sftp-winscp-usage-step1.png");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(56, "\r\n                            <br>\r\n                            <br>\r\n                            ");
                __builder2.AddMarkupContent(57, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                    You will be prompted for your SSH key passphrase\r\n                                </li></ul>\r\n                            ");
                __builder2.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(58);
                __builder2.AddAttribute(59, "ImagePath", "img/kb/kb-sftp-winscp-usage-step2.png");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(60, "\r\n                            <br>\r\n                            <br>\r\n                            ");
                __builder2.AddMarkupContent(61, "<ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                    Now your files on your node are shown in the right pane.\r\n                                    <br>\r\n                                    In the left pane, you see your local computer folders. You can change that directory by right clicking in that pane and click on \"go to > Open Directory/Bookmark\".\r\n                                    <br>\r\n                                    You can easily drag/drop files in both directions.\r\n                                </li></ul>\r\n                            ");
                __builder2.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(62);
                __builder2.AddAttribute(63, "ImagePath", "img/kb/kb-sftp-winscp-usage-step3.png");
                __builder2.CloseComponent();
            }
            ));
            // Unwinds in reverse order of opening: the second fieldset, the second section, then
            // the single-post wrapper. This places the closing back link in the column, outside
            // the article body.
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(64, "\r\n            ");
            __builder.AddMarkupContent(65, "<div class=\"text-center\"><a class=\"btn btn-transparent-custom\" href=\"knowledgebase/sftp\">Back to previous page</a></div>");
            // Closes the column, row and container opened at the top, which leaves every Open call
            // matched by a Close.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
