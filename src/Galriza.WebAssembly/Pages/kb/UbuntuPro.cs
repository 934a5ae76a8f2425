/*
 * Renders a static knowledge-base article that explains the Ubuntu Pro subscription and walks
 * through attaching a node to it, as one fixed render tree. Most text goes in as raw HTML markup
 * strings. List items that contain a ModalPicture screenshot are built element by element, because
 * a component cannot be embedded in a markup string. The page has no parameters, state or service
 * calls, so each render yields the same output.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace Galriza.WebAssembly.Pages.kb
{
    /// <summary>
    /// The two Route attributes register a short URL and the knowledge-base path for the same page.
    /// Either one renders it, and removing one breaks any link that uses it.
    /// </summary>
    [Route("/ubuntu-pro")]
    [Route("/knowledgebase/ubuntu-pro")]
    public class UbuntuPro : ComponentBase
    {
        /// <summary>
        /// The first argument of each builder call is a stable, rising sequence number that the
        /// renderer uses to diff renders. Every Open must close in reverse order, and attributes
        /// must be added right after their Open, before any child content.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Sets the browser tab title through PageTitle. AddContent encodes this text, unlike
            // the AddMarkupContent calls that follow.
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Web.PageTitle>(0);
            __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(2, "Ubuntu Pro - Galriza Network");
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\r\n\r\n");
            // Six wrappers open from here down to the step list: container, row, column,
            // single-post, section and an inner column. The six CloseElement calls at the end
            // close them innermost first.
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "container px-5");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "row gx-5 justify-content-center");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "col-lg-10 col-xl-8");
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "single-post");
            __builder.AddMarkupContent(12, "<h1>What is Ubuntu Pro?</h1>\r\n                ");
            // This single raw HTML block carries the linked intro and a three-item feature list.
            // Its text is emitted as-is, without encoding.
            __builder.AddMarkupContent(13, "<p class=\"lead\"><a href=\"https://ubuntu.com/pro\" target=\"_blank\" rel=\"noopener\">Ubuntu Pro</a> is a premium subscription service offered by Canonical, the company behind Ubuntu.\r\n                    It\'s designed for businesses and professionals using Ubuntu in production environments,\r\n                    offering several enhanced features and benefits compared to the standard Ubuntu release:\r\n                    <div class=\"col-lg-12\"><ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                <span style=\"font-weight:700;\">Extended Security Maintenance (ESM)</span>: Ubuntu Pro provides extended security updates and patches for up to 10 years, significantly longer than the standard support period\r\n                            </li>\r\n                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                <span style=\"font-weight:700;\">Livepatch Service</span>: This feature allows for critical kernel patches to be applied without rebooting the system, ensuring minimal downtime. It\'s particularly useful for servers and systems where uptime is critical.\r\n                            </li>\r\n                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                <span style=\"font-weight:700;\">Expanded Security Coverage</span>: Ubuntu Pro includes security updates for an expanded set of applications and packages, including those not in the main Ubuntu repository. This broader coverage ensures a more secure environment.\r\n                            </li></ul></div></p>\r\n                ");
            __builder.AddMarkupContent(14, "<p>The livepatch service is the most interesting one, since that enables you to install kernel updates without the need of rebooting your system after the patch is installed! Follow the below steps to activate Ubuntu Pro on your node:</p>\r\n                ");
            __builder.OpenElement(15, "div");
            __builder.AddAttribute(16, "class", "single-post-text my-5");
            __builder.AddMarkupContent(17, "<p></p>\r\n                    ");
            __builder.OpenElement(18, "div");
            __builder.AddAttribute(19, "class", "col-lg-12");
            // The step list is an open ul element rather than a markup string because two of its
            // items contain components. The items without pictures are still added as markup
            // strings inside it.
            __builder.OpenElement(20, "ul");
            __builder.AddAttribute(21, "class", "fa-ul mb-5");
            __builder.AddMarkupContent(22, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                Create an Ubuntu One account if you don\'t have that already: <a href=\"https://login.ubuntu.com/\" target=\"_blank\" rel=\"noopener\">https://login.ubuntu.com/</a></li>\r\n                            ");
            __builder.AddMarkupContent(23, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                Login on <a href=\"https://ubuntu.com/\" target=\"_blank\" rel=\"noopener\">https://ubuntu.com</a> and subscribe to Ubuntu Pro: <a href=\"https://ubuntu.com/pro/subscribe\" target=\"_blank\" rel=\"noopener\">https://ubuntu.com/pro/subscribe</a></li>\r\n                            ");
            // Built as an element so the ModalPicture screenshot can sit inside the list item. The
            // div and then the li close right after the component.
            __builder.OpenElement(24, "li");
            __builder.AddAttribute(25, "class", "mb-3");
            __builder.AddMarkupContent(26, "<span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                Select \"Myself\" and click on \"Register\"\r\n                                ");
            __builder.OpenElement(27, "div");
            __builder.AddAttribute(28, "class", "col-lg-12");
            __builder.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(29);
            __builder.AddAttribute(30, "ImagePath", "img/kb/Ubuntu-Pro-Register.png");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(31, "\r\n                            ");
            __builder.AddMarkupContent(32, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                Once registered, it will take you to the dashboard page where you can find your personal token: <a href=\"https://ubuntu.com/pro/dashboard\" target=\"_blank\" rel=\"noopener\">https://ubuntu.com/pro/dashboard</a><br><br></li>\r\n                            ");
            // The token placeholder appears literally inside pre/code. The reader substitutes
            // their own token when running the command.
            __builder.AddMarkupContent(33, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                Connect to your node and activate the service using the command/token you found in the previous step (replace XXXXXXXXX with your actual token):<br><br>\r\n                                <pre><code>sudo pro attach XXXXXXXXX</code></pre></li>\r\n                            ");
            // Same pattern as the register step: an li element wraps a column div around a
            // ModalPicture of the expected command output.
            __builder.OpenElement(34, "li");
            __builder.AddAttribute(35, "class", "mb-3");
            __builder.AddMarkupContent(36, "<span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                You should see the following output:<br><br>\r\n                                ");
            __builder.OpenElement(37, "div");
            __builder.AddAttribute(38, "class", "col-lg-12");
            __builder.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(39);
            __builder.AddAttribute(40, "ImagePath", "img/kb/Ubuntu-Pro-Attach.png");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(41, "\r\n                            ");
            __builder.AddMarkupContent(42, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                Now run the update command to make sure your system is up to date:<br><br>\r\n                                <pre><code>sudo apt -y update && sudo apt -y upgrade</code></pre></li>\r\n                            ");
            __builder.AddMarkupContent(43, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                That\'s it! Ubuntu Pro is now activated and includes the live patch service. Your system does not require a reboot anymore from here on :-)\r\n                            </li>\r\n                            ");
            // The href has no leading slash, so it resolves against the document base URI and
            // leads to the server-updates article.
            __builder.AddMarkupContent(44, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\r\n                                You still need to frequently install security updates manually, the live patch service only covers kernel updates automatically! The procedure to install security updates is covered in <a href=\"knowledgebase/server-updates\">this article</a>.\r\n                            </li>");
            // Closes the step list. The back link that follows still sits inside the inner column
            // div.
            __builder.CloseElement();
            __builder.AddMarkupContent(45, "\r\n                        ");
            __builder.AddMarkupContent(46, "<div class=\"text-center\"><a class=\"btn btn-transparent-custom\" href=\"knowledgebase\">Back to Knowledge Base</a></div>");
            // Unwinds the remaining wrappers innermost first: inner column, section, single-post,
            // column, row and container.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
