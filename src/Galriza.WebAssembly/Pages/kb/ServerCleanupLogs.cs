/*
 * Renders a static help page on scheduling a daily crontab job that deletes archived compressed
 * log files older than seven days, then checking the result. One BuildRenderTree override writes a
 * fixed sequence of render frames: a page title component, nested layout divs, raw HTML blocks,
 * and two image components inside list items. No parameters, state or lifecycle methods are
 * involved, so every render emits the same tree.
 */
using Microsoft.AspNetCore.Components;
using Galriza.WebAssembly.Components;

namespace Galriza.WebAssembly.Pages.kb
{
    /// <summary>
    /// Both route templates resolve to this one component, so either URL renders the same page;
    /// removing one would break any link that still uses it.
    /// </summary>
    [Route("/knowledgebase/logs-cleanup")]
    [Route("/kb-server-cleanup")]
    public class ServerCleanupLogs : ComponentBase
    {
        /// <summary>
        /// Each frame carries a hard-coded sequence number that the renderer uses to match frames
        /// between renders, so the numbers must stay unique and stable within this method. Every
        /// Open call must also be paired with a Close in nesting order.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The title text is passed as a ChildContent render fragment written through its own
            // builder; its frame uses sequence 2, which the outer frames skip.
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Web.PageTitle>(0);
            __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(2, "Logs Cleanup - Galriza Network");
    }
    ));
            __builder.CloseComponent();
            // Markup frames are inserted as raw HTML without encoding, which is why the text
            // blocks below can embed tags, entities and escaped quotes directly.
            __builder.AddMarkupContent(3, "\n\n");
            // Opens the container, row, column, post and text divs; they stay open until the run
            // of CloseElement calls at the end of the method.
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "container px-5");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "row gx-5 justify-content-center");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "col-lg-10 col-xl-8");
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "single-post");
            __builder.AddMarkupContent(12, "<h1>Cleanup old log files</h1>\n                ");
            __builder.AddMarkupContent(13, "<p class=\"lead\">This guide shows you how you can setup a daily cleanup schedule to remove log files that are older than 7 days.</p>\n                ");
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "single-post-text my-5");
            __builder.AddMarkupContent(16, "<p>We can use a crontab for scheduling the cleanup command. Follow these steps:</p>\n                    ");
            __builder.OpenElement(17, "div");
            __builder.AddAttribute(18, "class", "col-lg-12");
            __builder.OpenElement(19, "ul");
            __builder.AddAttribute(20, "class", "fa-ul mb-5");
            // Steps with no component are emitted as one markup frame that includes their own li
            // tags. Steps holding an image component are opened as real elements, because a
            // component cannot be placed inside a raw HTML string.
            __builder.AddMarkupContent(21, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                Connect to your node through a SSH session and run the following command:\n                                <br>\n                                <br>\n                                <pre><code>sudo crontab -e</code></pre>\n                                <br></li>\n                            ");
            __builder.OpenElement(22, "li");
            __builder.AddAttribute(23, "class", "mb-3");
            __builder.AddMarkupContent(24, "<span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                The first time you run this command, it will ask you in which editor you want to open it. Choose option 1. /bin/nano\n                                <br>\n                                <br>\n                                ");
            // The image component is given only a relative path, and it is closed before
            // CloseElement ends the enclosing list item.
            __builder.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(25);
            __builder.AddAttribute(26, "ImagePath", "img/kb/kb-cleanup-crontab-1.png");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(27, "\n                            ");
            // The cron expression 0 12 * * * fires at minute 0 of hour 12 each day. The filter
            // -mtime +7 matches files whose age in whole days, rounded down, is greater than
            // seven: a file modified 7.5 days ago counts as 7 and is kept, while one modified 8.2
            // days ago counts as 8 and is deleted.
            __builder.AddMarkupContent(28, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                Add the following lines in the bottom of the screen, depending on the environment your node is running in:\n                                <br>\n                                <br>\n                                <strong>Testnet or Mainnet:</strong>\n                                <pre><code>0 12 * * * sudo find /var/tessellation/dag-l0/logs/archived/ -name \"*.log.gz\" -mtime +7 -delete</code></pre>\n                                <pre><code>0 12 * * * sudo find /var/tessellation/dag-l1/logs/archived/ -name \"*.log.gz\" -mtime +7 -delete</code></pre>\n                                <br>\n                                <strong>Integrationnet:</strong>\n                                <pre><code>0 12 * * * sudo find /var/tessellation/intnet-l0/logs/archived/ -name \"*.log.gz\" -mtime +7 -delete</code></pre>\n                                <pre><code>0 12 * * * sudo find /var/tessellation/intnet-l1/logs/archived/ -name \"*.log.gz\" -mtime +7 -delete</code></pre>\n                                <br>\n                                This means that every day, at 12:00, it will run the command to delete files older than 7 days and that end with \".log.gz\" in the filename, from the specified directory\n                                <br>\n                                <br>\n                                If you prefer to run it at a different time, feel free to change the \"12\" value to a different hour. You can play around with different cron schedules in\n                                <a href=\"https://crontab.guru/#0_12_*_*_*\" target=\"_blank\" rel=\"noopener\" )>crontab guru</a>\n                                <br></li>\n                            ");
            __builder.OpenElement(29, "li");
            __builder.AddAttribute(30, "class", "mb-3");
            __builder.AddMarkupContent(31, "<span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                After you added the lines, hold the CTRL button on your keyboard (or the \"Command\" button if you are on Mac) and press the letter \"O\". In the bottom, you should now see the prompt \"File Name to write: ...\", hit \"enter\" on your keyboard to confirm\n                                <br>\n                                <br>\n                                ");
            __builder.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(32);
            __builder.AddAttribute(33, "ImagePath", "img/kb/kb-cleanup-crontab-2.png");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(34, "\n                            ");
            __builder.AddMarkupContent(35, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                Hold the CTRL button on your keyboard (or the \"Command\" button if you are on Mac) and press the letter \"X\" to exit the screen and go back to your regular terminal. The schedule is now configured. You might need to wait until the next day before the schedule runs the first time.\n                            </li>\n                            ");
            // The check runs the same find filter without -delete and pipes it into wc -l, which
            // counts the matching paths. A result of 0 means no file older than the threshold
            // remains in either directory.
            __builder.AddMarkupContent(36, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                After the schedule ran successfully, this command should give you the result \"0\" (which means there are 0 files to cleanup):\n                                <br>\n                                <strong>Testnet or Mainnet:</strong>\n                                <pre><code>sudo find /var/tessellation/dag-l0/logs/archived/ /var/tessellation/dag-l1/logs/archived/ -name \"*.log.gz\" -mtime +7 | wc -l</code></pre>\n                                <br>\n                                <strong>Integrationnet:</strong>\n                                <pre><code>sudo find /var/tessellation/intnet-l0/logs/archived/ /var/tessellation/intnet-l1/logs/archived/ -name \"*.log.gz\" -mtime +7 | wc -l</code></pre></li>\n                            ");
            __builder.AddMarkupContent(37, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                Credits to\n                                <a href=\"https://twitter.com/node_helper_one\" target=\"_blank\" rel=\"noopener\" )>NodeHelperOne</a>\n                                for the commands\n                            </li>");
            // Closes the list; the back link that follows stays inside the col-lg-12 div, below
            // the list.
            __builder.CloseElement();
            __builder.AddMarkupContent(38, "\n                        ");
            __builder.AddMarkupContent(39, "<div class=\"text-center\"><a class=\"btn btn-transparent-custom\" href=\"knowledgebase\">Back to Knowledge Base</a></div>");
            // These six closes unwind, innermost first, the col-lg-12, text, post, column, row and
            // container divs opened above.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
