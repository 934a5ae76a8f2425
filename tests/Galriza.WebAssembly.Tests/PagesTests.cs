/*
 * Walks the App router through every static route and checks that each one renders inside the
 * layout with its expected heading. It then checks the open and close cycle of the picture
 * overlay. All routes share one rendered App, so each NavigateTo re-renders the same component
 * tree instead of building a new one.
 */
using Galriza.WebAssembly.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace Galriza.WebAssembly.Tests
{
    /// <summary>The static pages, reached through the App's router, and the enlarged picture.</summary>
    public class PagesTests : SiteContext
    {
        /// <summary>
        /// Pairs each route with a heading that appears on its page. Several aliases, such as
        /// "/mainnet" and "/nodes/mainnet", lead to the same page, and the three SFTP sub-routes
        /// all show the SFTP heading. A new page needs its route and a heading found in a section
        /// h1 or h2.
        /// </summary>
        private static readonly (string Route, string Heading)[] StaticPages =
        {
            ("/", "Welcome"),
            ("/index", "Welcome"),
            ("/knowledgebase", "Server Management"),
            ("/nodes/knowledgebase", "Server Management"),
            ("/knowledgebase/server-updates", "Installing security updates"),
            ("/kb-server-updates", "Installing security updates"),
            ("/knowledgebase/server-monitoring", "Monitoring your server"),
            ("/kb-server-monitoring", "Monitoring your server"),
            ("/knowledgebase/ubuntu-pro", "What is Ubuntu Pro?"),
            ("/ubuntu-pro", "What is Ubuntu Pro?"),
            ("/knowledgebase/logs-cleanup", "Cleanup old log files"),
            ("/kb-server-cleanup", "Cleanup old log files"),
            ("/knowledgebase/sftp", "Transfer files through SFTP"),
            ("/kb-server-sftp", "Transfer files through SFTP"),
            ("/knowledgebase/sftp/apple-terminal", "Transfer files through SFTP"),
            ("/knowledgebase/sftp/termius", "Transfer files through SFTP"),
            ("/knowledgebase/sftp/windows-winscp", "Transfer files through SFTP"),
            ("/node-guide", "Node Guide"),
            ("/nodes/guide", "Node Guide"),
            ("/nodes/mainnet", "Mainnet Global Validator Nodes"),
            ("/mainnet", "Mainnet Global Validator Nodes"),
            ("/nodes/integrationnet", "Integrationnet Global Validator Nodes"),
            ("/integrationnet", "Integrationnet Global Validator Nodes"),
            ("/nodes/testnet", "Testnet Global Validator Nodes"),
            ("/testnet", "Testnet Global Validator Nodes"),
            ("/nodes/norbelix-status", "Uptime Statistics"),
            ("/norbelix-nodes", "Uptime Statistics"),
            ("/donate", "Donate"),
        };

        [Fact]
        public void EachStaticRouteRendersItsPageInsideTheLayout()
        {
            var navigation = Services.GetRequiredService<NavigationManager>();
            var cut = Render<App>();

            foreach (var (route, heading) in StaticPages)
            {
                navigation.NavigateTo(route);

                // The header text shows that the page was placed inside the layout. The absence of
                // the not-found text shows that the router matched the route.
                Assert.Contains("Galriza Network", cut.Find("header h1").TextContent);
                // Headings are trimmed and compared whole, so a heading with extra words does not
                // count. The message names the failing route because one test covers them all.
                Assert.True(cut.FindAll("section h1, section h2").Any(h => h.TextContent.Trim() == heading), $"{route} shows no heading '{heading}'");
                Assert.DoesNotContain("nothing at this address", cut.Markup);
            }
        }

        [Fact]
        public void PictureClickOpensTheOverlayAndASecondClickClosesIt()
        {
            var cut = Render<ModalPicture>(p => p.Add(x => x.ImagePath, "img/illustrations/thank-you-meme.jfif"));
            // The overlay markup is absent until the picture is clicked, not merely hidden.
            Assert.Empty(cut.FindAll(".modal"));

            cut.Find("img").Click();
            Assert.Single(cut.FindAll(".modal.show"));

            // Clicking the overlay removes its markup entirely again.
            cut.Find(".modal").Click();
            Assert.Empty(cut.FindAll(".modal"));
        }
    }
}
