/*
 * Renders a static knowledge-base article on backing up and restoring node files with the
 * command-line sftp client. Apart from the page title, the whole body is one compile-time string
 * constant. It is emitted as a single raw-HTML markup frame, so the renderer treats the article as
 * one block with no element frames of its own. Because there are no OpenElement/CloseElement pairs
 * here, the tags inside the string must balance on their own. The back link to the SFTP overview
 * appears both above and below the article within that same string.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galriza.WebAssembly.Pages.kb;
/// <summary>
/// This is the only route to the page, and it sits beneath the path that the back links point to.
/// </summary>
[Route("/knowledgebase/sftp/apple-terminal")]
public class SftpTerminal : ComponentBase {
    /// <summary>
    /// A const built from concatenated literals is folded at compile time into one string, so
    /// assembling it costs nothing at runtime. The text goes out unencoded, which is why ampersands
    /// in the prose are written as &amp;amp;; the backslash escapes only serve the C# literal. The
    /// four divs opened at the very start are closed by the four closing tags at the very end, and
    /// both back links sit inside the innermost of them.
    /// </summary>
    private const string PageMarkup =
        "<div class=\"container px-5\"><div class=\"row gx-5 justify-content-center\"><div class=\"col-lg-10 col-xl-8\"><div class=\"text-center\"><a class=\"btn btn-transparent-custom\" href=\"knowledgebase/sftp\">Back to previous page</a></div>\n" +
        "            <div class=\"single-post\"><h1>Transfer files through SFTP</h1>\n" +
        "                <p class=\"lead\">Learn how to backup or restore files from/to your node using SFTP.</p>\n" +
        "                <h4>Using the terminal</h4>\n" +
        "                <h5>1. Backup files from your node</h5>\n" +
        "                <div class=\"single-post-text my-5\"><div class=\"col-lg-12\"><ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
        "                                Open a new terminal session. Navigate to the folder where you want to store the backup files using the \"cd\" command (the downloaded files wil be saved there). <br><br> For example, let's say I want to save the files in a directory called \"node_backup\" in my documents directory of my computer (make sure this directory exists!!):\n" +
        "                                <br>\n" +
        "                                <br>\n" +
        "                                <pre><code>cd ~/documents/node_backup</code></pre>\n" +
        "                                <br></li>\n" +
        "                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
        "                                Enter the sftp command to open a SFTP connection to your server (uses the same structure as the ssh command). Replace the username &amp; ip address in the example below to your actual username &amp; ip address:\n" +
        "                                <br>\n" +
        "                                <br>\n" +
        "                                <pre><code>sftp username@203.0.113.111</code></pre>\n" +
        "                                <br></li>\n" +
        "                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
        "                                Use the following command to download files from your server to your local computer. Replace \"/home/username/path-to-file\" with the full path (including filename) to the file you want to download.\n" +
        "                                <br>\n" +
        "                                <br>\n" +
        "                                <pre><code>get /home/username/path-to-file</code></pre>\n" +
        "                                <br></li>\n" +
        "                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
        "                                The file should be downloaded now (if you get no errors) and should be present in the directory on your local computer (in this example in the \"node_backup\" folder in my \"documents\" location). You can exit the terminal now.\n" +
        "                            </li></ul></div>\n" +
        "                    <h5>2. Restore files to your node</h5>\n" +
        "                    <div class=\"col-lg-12\"><ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
        "                                Open a new terminal session. Navigate to the folder that contains the files you want to upload to your server, using the \"cd\" command\n" +
        "                                <br>\n" +
        "                                <br>\n" +
        "                                For example, let's say I want to upload the files from a directory called \"node_backup\" in my documents directory of my computer:\n" +
        "                                <br>\n" +
        "                                <br>\n" +
        "                                <pre><code>cd ~/documents/node_backup</code></pre>\n" +
        "                                <br></li>\n" +
        "                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
        "                                Enter the sftp command to open a SFTP connection to your server (uses the same structure as the ssh command). Replace the username &amp; ip address in the example below to your actual username &amp; ip address:\n" +
        "                                <br>\n" +
        "                                <br>\n" +
        "                                <pre><code>sftp username@203.0.113.111</code></pre>\n" +
        "                                <br></li>\n" +
        "                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
        "                                Use the following command to upload files from your local computer to your server.\n" +
        "                                <br>\n" +
        "                                Replace \"/home/username/path-to-file\" with the path to the target directory.\n" +
        "                                <br>\n" +
        "                                Replace \"myfile\" with the filename that you want to upload\n" +
        "                                <br>\n" +
        "                                <br>\n" +
        "                                <pre><code>put myfile /home/username/path-to-file</code></pre>\n" +
        "                                <br></li>\n" +
        "                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
        "                                The file should be uploaded to your server now (if you don't see errors). You can exit the terminal now.\n" +
        "                            </li></ul></div></div></div>\n" +
        "            <div class=\"text-center\"><a class=\"btn btn-transparent-custom\" href=\"knowledgebase/sftp\">Back to previous page</a></div></div></div></div>";

    /// <summary>
    /// Emits the same four frames on every render, so after the first render the diff never finds
    /// anything to change.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        // The title reaches PageTitle through its ChildContent fragment, where AddContent encodes
        // it as text rather than markup.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "SFTP Apple terminal - Galriza Network")));
        builder.CloseComponent();
        // This whitespace-only markup separates the title component from the body and adds no
        // visible content.
        builder.AddMarkupContent(3, "\n\n");
        // The entire article is one frame at sequence 4. Its relative hrefs, such as
        // knowledgebase/sftp, resolve against the document's base URL, and the &amp; entities
        // inside it are decoded by the browser because the string is not encoded again.
        builder.AddMarkupContent(4, PageMarkup);
    }
}
