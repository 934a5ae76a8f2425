/*
 * Renders a static page that directs readers to SFTP guides according to their operating system
 * and SSH client. It uses one title component and a single raw HTML frame for the whole body.
 */
using Microsoft.AspNetCore.Components;

namespace Galriza.WebAssembly.Pages.kb
{
    /// <summary>
    /// Both route templates map to this component.
    /// </summary>
    [Route("/knowledgebase/sftp")]
    [Route("/kb-server-sftp")]
    public class ServerSFTP : ComponentBase
    {
        /// <summary>
        /// Because the body holds no components, it is emitted as one markup frame. Adding a
        /// component inside it would require splitting it into explicit element frames.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The title is passed as a ChildContent fragment with its own builder.
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Web.PageTitle>(0);
            __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(2, "SFTP - Galriza Network");
    }
    ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\n\n");
            // The four links are relative routes under knowledgebase/sftp, and the two termius
            // entries share one target. Raw markup is inserted unencoded, so tags in this string
            // become real elements and must be well-formed.
            __builder.AddMarkupContent(4, "<div class=\"container px-5\"><div class=\"row gx-5 justify-content-center\"><div class=\"col-lg-10 col-xl-8\"><div class=\"single-post\"><h1>Transfer files through SFTP</h1>\n                <p class=\"lead\">Learn how to backup or restore files from/to your node using SFTP.</p>\n                <div class=\"single-post-text my-5\"><p>There are different methods to use SFTP and it depends on how you connect to your node through SSH.</p>\n                    <div class=\"col-lg-12\"><ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                <a href=\"knowledgebase/sftp/apple-terminal\">Click here if you are an Apple user and use the terminal to connect to your node</a></li>\n                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                <a href=\"knowledgebase/sftp/termius\">Click here if you are an Apple user and use termius to connect to your node</a></li>\n                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                <a href=\"knowledgebase/sftp/windows-winscp\">Click here if you are a Windows user and use putty to connect to your node</a></li>\n                            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                <a href=\"knowledgebase/sftp/termius\">Click here if you are a Windows user and use termius to connect to your node</a></li></ul></div></div></div>\n            <div class=\"text-center\"><a class=\"btn btn-transparent-custom\" href=\"knowledgebase\">Back to Knowledge Base</a></div></div></div></div>");
        }
    }
}
