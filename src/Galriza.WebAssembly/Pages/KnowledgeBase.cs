/*
 * Renders a fixed index page of server-management articles. BuildRenderTree sets the browser title
 * through a PageTitle component, then appends one constant HTML block. The block holds a heading
 * and a list of card links, each pointing to a relative article path. No state or parameters are
 * involved, so every render emits the same frames.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq;

namespace Galriza.WebAssembly.Pages
{
    /// <summary>
    /// Two routes reach the same component, so "/knowledgebase" and "/nodes/knowledgebase" render
    /// identical content.
    /// </summary>
    [Route("/knowledgebase")]
    [Route("/nodes/knowledgebase")]
    public class KnowledgeBase : ComponentBase
    {
        /// <summary>
        /// Delivered to PageTitle as plain text, so it is encoded rather than parsed as markup.
        /// </summary>
        private const string PageTitleText = "Knowledge Base - Galriza Network";

        /// <summary>
        /// Inserted as raw, unencoded HTML, so it must stay well-formed as one unit. Each card is
        /// an anchor wrapping a background-image div, with image paths under "img/illustrations/".
        /// The card hrefs such as "knowledgebase/sftp" are relative and resolve against the
        /// document's base URL, so where they lead depends on that base, not on which of the two
        /// routes matched.
        /// </summary>
        private const string ArticlesMarkup =
            "<div class=\"container px-5\"><div class=\"d-flex align-items-center mb-5\"><div class=\"icon-stack icon-stack-lg bg-primary text-white\"><i class=\"oi oi-hard-drive\"></i></div>\n" +
            "        <div class=\"ms-3\"><h2 class=\"mb-0\">Server Management</h2>\n" +
            "            <p class=\"lead mb-0\">Here you can find some articles on how to maintain your server. These are generic articles that contain some basics on how to manage a server. For DAG node specific documentation, please go to the official documentation portal.</p></div></div>\n" +
            "    <div class=\"container px-5\"><a class=\"card post-preview post-preview-featured lift mb-5 overflow-hidden\" href=\"knowledgebase/server-updates\"><div class=\"row g-0\"><div class=\"col-lg-5\"><div class=\"post-preview-featured-img\" style=\"background-image: url('img/illustrations/kb-serverupdate-icon.png');background-size: 156px 156px;\"></div></div>\n" +
            "                <div class=\"col-lg-7\"><div class=\"card-body\"><div class=\"py-5\"><h5 class=\"card-title\">Installing security updates</h5>\n" +
            "                            <p class=\"card-text\">Frequently installing security updates is very important to keep your server secure! This article describes how to install these updates in your node.</p></div></div></div></div></a>\n" +
            "        <a class=\"card post-preview post-preview-featured lift mb-5 overflow-hidden\" href=\"knowledgebase/server-monitoring\"><div class=\"row g-0\"><div class=\"col-lg-5\"><div class=\"post-preview-featured-img\" style=\"background-image: url('img/illustrations/kb-servermonitor-icon.png');background-size: 156px 156px;\"></div></div>\n" +
            "                <div class=\"col-lg-7\"><div class=\"card-body\"><div class=\"py-5\"><h5 class=\"card-title\">Monitoring your server</h5>\n" +
            "                            <p class=\"card-text\">Learn how to setup monitoring so you get notifications when your node goes down.</p></div></div></div></div></a>\n" +
            "        <a class=\"card post-preview post-preview-featured lift mb-5 overflow-hidden\" href=\"knowledgebase/ubuntu-pro\"><div class=\"row g-0\"><div class=\"col-lg-5\"><div class=\"post-preview-featured-img\" style=\"background-image: url('img/illustrations/ubuntu.png');background-size: 156px 156px;\"></div></div>\n" +
            "                <div class=\"col-lg-7\"><div class=\"card-body\"><div class=\"py-5\"><h5 class=\"card-title\">Activate Ubuntu Pro</h5>\n" +
            "                            <p class=\"card-text\">This article describes how to activate Ubuntu Pro on your node.</p></div></div></div></div></a>\n" +
            "        <a class=\"card post-preview post-preview-featured lift mb-5 overflow-hidden\" href=\"knowledgebase/logs-cleanup\"><div class=\"row g-0\"><div class=\"col-lg-5\"><div class=\"post-preview-featured-img\" style='background-image: url(\"img/illustrations/kb-cleanup-icon.png\");background-size: 156px 156px;\"'></div></div>\n" +
            "                <div class=\"col-lg-7\"><div class=\"card-body\"><div class=\"py-5\"><h5 class=\"card-title\">Cleanup old log files</h5>\n" +
            "                            <p class=\"card-text\">Setup an automatic cleanup schedule for old log files</p></div></div></div></div></a>\n" +
            "        <a class=\"card post-preview post-preview-featured lift mb-5 overflow-hidden\" href=\"knowledgebase/sftp\"><div class=\"row g-0\"><div class=\"col-lg-5\"><div class=\"post-preview-featured-img\" style='background-image: url(\"img/illustrations/kb-sftp-icon.png\");background-size: 200px 200px;\"'></div></div>\n" +
            "                <div class=\"col-lg-7\"><div class=\"card-body\"><div class=\"py-5\"><h5 class=\"card-title\">Transfer files through SFTP</h5>\n" +
            "                            <p class=\"card-text\">Learn how to backup or restore files from/to your node using SFTP.</p></div></div></div></div></a></div></div>";

        /// <summary>
        /// Follows the same fixed-sequence pattern as the landing page, with constant sequence
        /// numbers 0 to 4, so re-renders diff to no DOM changes.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(2, PageTitleText)));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\n\n");
            // The only content frame; editing the article list means editing ArticlesMarkup, not
            // this call.
            builder.AddMarkupContent(4, ArticlesMarkup);
        }
    }
}
