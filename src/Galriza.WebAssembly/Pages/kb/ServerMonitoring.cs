/*
 * Renders a static help page explaining how to set up keyword monitors with the uptimerobot
 * service for three checks. These are whether each node layer reports the Ready state, whether a
 * wallet appears in a rewards listing, and whether the node appears in cluster information for
 * each layer. One BuildRenderTree override emits a fixed sequence of frames: a page title, nested
 * layout divs, raw HTML blocks, and image components placed inside a paragraph or list items. Each
 * section follows the same pattern of heading, intro text and a col-lg-12 div holding a list of
 * steps. No parameters or state are read, so the output never varies.
 */
using Microsoft.AspNetCore.Components;
using Galriza.WebAssembly.Components;

namespace Galriza.WebAssembly.Pages.kb
{
    /// <summary>
    /// Two route templates resolve to this component, so links using either form land on the same
    /// page.
    /// </summary>
    [Route("/knowledgebase/server-monitoring")]
    [Route("/kb-server-monitoring")]
    public class ServerMonitoring : ComponentBase
    {
        /// <summary>
        /// Sequence numbers run from 0 to 99 in source order and must remain unique and stable so
        /// the renderer can diff frames. Inserting content means choosing numbers that do not
        /// collide with existing ones, and every Open needs a matching Close in nesting order.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The title is supplied as a ChildContent fragment built with a separate builder; its
            // content frame uses sequence 2, which the outer frames skip.
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Web.PageTitle>(0);
            __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(2, "Server Monitoring - Galriza Network");
    }
    ));
            __builder.CloseComponent();
            // Whitespace-only markup frames keep the spacing of the source layout between elements
            // and add no structure.
            __builder.AddMarkupContent(3, "\n\n");
            // Opens the container, row, column, post and text divs. The text, post, column and row
            // divs close together near the end, while the container closes last, after the back
            // link.
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "container px-5");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "row gx-5 justify-content-center");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "col-lg-10 col-xl-8");
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "single-post");
            // The heading and lead paragraph are single raw HTML frames because they contain no
            // components.
            __builder.AddMarkupContent(12, "<h1>Monitoring your server</h1>\n                ");
            __builder.AddMarkupContent(13, "<p class=\"lead\">Learn how to setup basic monitoring so you get notifications when your node goes down.</p>\n                ");
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "single-post-text my-5");
            // The ampersand is written as an HTML entity because markup frames are inserted
            // without encoding.
            __builder.AddMarkupContent(16, "<p>\n                        An easy &amp; free way to setup these checks, is through\n                        <a href=\"https://uptimerobot.com/\" target=\"_blank\" rel=\"noopener\">uptimerobot.</a></p>\n                    ");
            __builder.AddMarkupContent(17, "<p>\n                        If the below guide wouldn't be sufficient or you want a step by step guide on how get alerts through telegram, you can check out\n                        <a href=\"https://docs.google.com/document/d/EXAMPLE_DOCUMENT_ID/edit\" target=\"_blank\" rel=\"noopener\">this guide</a>\n                        written by\n                        <a href=\"https://twitter.com/node_helper_two\" target=\"_blank\" rel=\"noopener\">NodeHelperTwo.</a></p>\n                    ");
            // This paragraph is opened as a real element instead of one markup string because it
            // must hold the contact-setup image component between two text fragments.
            __builder.OpenElement(18, "p");
            __builder.AddMarkupContent(19, "\n                        After you created an uptimerobot account, you can navigate to \"My Settings\" and add an alert contact.\n                        <br>\n                        There are different types of alert contacts that you can create (e-mail, telegram, ..)\n                        <br>\n                        <br>\n                        If you install the uptimerobot mobile app, you should also see your phone automatically appear in there, so you can enable push notifications through the app.\n                        <br>\n                        <br>\n                        Here is an example of setting up notifications by email:\n                        <br>\n                        ");
            // The image component receives only a relative image path; it is closed before the
            // trailing line breaks and the paragraph close.
            __builder.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(20);
            __builder.AddAttribute(21, "ImagePath", "img/kb/kb-monitor-uptimerobot-contact.jpg");
            __builder.CloseComponent();
            __builder.AddMarkupContent(22, "\n                        <br>\n                        <br>");
            __builder.CloseElement();
            __builder.AddMarkupContent(23, "\n\n                    ");
            // The Node State section begins here, with the same heading, intro and list layout as
            // the two sections that follow.
            __builder.AddMarkupContent(24, "<p>Follow these steps to configure uptimerobot alerts that check if your node is connected to the network:</p>\n\n                    ");
            __builder.AddMarkupContent(25, "<h2>Monitor Node State</h2>\n                    ");
            // Unlike the other two sections, this col-lg-12 div also wraps the intro paragraph
            // ahead of its list, so its CloseElement comes right after the list closes.
            __builder.OpenElement(26, "div");
            __builder.AddAttribute(27, "class", "col-lg-12");
            __builder.AddMarkupContent(28, "<p>This monitor will check if your node is in \"Ready\" state, which means it's connected to the network and actively participating to consensus rounds.</p>\n                        ");
            __builder.OpenElement(29, "ul");
            __builder.AddAttribute(30, "class", "fa-ul mb-5");
            // Each monitor step is an li opened explicitly because it ends with an image
            // component; its text is split across several consecutive markup frames.
            __builder.OpenElement(31, "li");
            __builder.AddAttribute(32, "class", "mb-3");
            // The steps describe a keyword monitor that alerts when the keyword is absent, so a
            // response that lacks the word Ready raises an alert.
            __builder.AddMarkupContent(33, "<span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                Add a new \"Keyword\" monitor for your L0 connection, that checks the state of your node IP address for the L0 profile.\n                                <br>\n                                <br>\n                                The \"Friendly name\" can be whatever you like, this will be the name of the monitor, so give it an appropriate name so you can easily identify it.\n                                <br>\n                                <br>\n                                The \"Keyword\" needs to be \"Ready\"\n                                <br>\n                                <br>\n                                Select the \"alert when Keyword Not Exists\" option if you are configuring it through the website (or the \"Keyword should be present\" option if you configure it through the mobile app).\n                                <br>\n                                <br>\n                                The \"URL (or IP)\" needs to be filled in with the following URL (depending on the network you are in and your node IP). ");
            __builder.AddMarkupContent(34, "<strong>In the example I'm using 203.0.113.111, replace this with your node IP address!</strong>\n                                <br>\n                                <br>\n                                Testnet:\n                                ");
            // The three state URLs differ only in the network path segment. The L1 step repeats
            // them with the layer query value changed from l0 to l1.
            __builder.AddMarkupContent(35, "<pre><code>https://api.node-status.example/dag/v1/nodes/state/testnet/203.0.113.111?layer=l0</code></pre>\n                                <br>\n                                Integrationnet:\n                                ");
            __builder.AddMarkupContent(36, "<pre><code>https://api.node-status.example/dag/v1/nodes/state/integrationnet/203.0.113.111?layer=l0</code></pre>\n                                <br>\n                                Mainnet:\n                                ");
            __builder.AddMarkupContent(37, "<pre><code>https://api.node-status.example/dag/v1/nodes/state/mainnet/203.0.113.111?layer=l0</code></pre>\n                                <br>\n                                On the right side, check on which contacts the alerts need to be send to in case of downtime or when it's back online.\n                                <br>\n                                <br>\n                                Optionally, you can enable \"recurring alerts\" on a contact (if you have a pro subscription of uptimerobot). This means that you can get recurring alerts, every x minutes, whenever your node is down.\n                                <br>\n                                <br>\n                                ");
            // Closing the component and then the li, in that order, keeps the screenshot inside
            // this step's list item.
            __builder.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(38);
            __builder.AddAttribute(39, "ImagePath", "img/kb/kb-monitor-uptimerobot-NodeStatus-L0.png");
            __builder.CloseComponent();
            __builder.AddMarkupContent(40, "\n                                <br>\n                                <br>");
            __builder.CloseElement();
            __builder.AddMarkupContent(41, "\n                            ");
            // The L1 step mirrors the L0 step frame for frame, changing only the wording, the
            // layer parameter and the screenshot path; an edit to one step usually needs the same
            // edit in the other.
            __builder.OpenElement(42, "li");
            __builder.AddAttribute(43, "class", "mb-3");
            __builder.AddMarkupContent(44, "<span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                Add a new \"Keyword\" monitor for your L1 connection, that checks the state of your node IP address for the L1 profile.\n                                <br>\n                                <br>\n                                The \"Friendly name\" can be whatever you like, this will be the name of the monitor, so give it an appropriate name so you can easily identify it.\n                                <br>\n                                <br>\n                                The \"Keyword\" needs to be \"Ready\"\n                                <br>\n                                <br>\n                                Select the \"alert when Keyword Not Exists\" option if you are configuring it through the website (or the \"Keyword should be present\" option if you configure it through the mobile app).\n                                <br>\n                                <br>\n                                The \"URL (or IP)\" needs to be filled in with the following URL (depending on the network you are in and your node IP). ");
            __builder.AddMarkupContent(45, "<strong>In the example I'm using 203.0.113.111, replace this with your node IP address!</strong>\n                                <br>\n                                <br>\n                                Testnet:\n                                ");
            __builder.AddMarkupContent(46, "<pre><code>https://api.node-status.example/dag/v1/nodes/state/testnet/203.0.113.111?layer=l1</code></pre>\n                                <br>\n                                Integrationnet:\n                                ");
            __builder.AddMarkupContent(47, "<pre><code>https://api.node-status.example/dag/v1/nodes/state/integrationnet/203.0.113.111?layer=l1</code></pre>\n                                <br>\n                                Mainnet:\n                                ");
            __builder.AddMarkupContent(48, "<pre><code>https://api.node-status.example/dag/v1/nodes/state/mainnet/203.0.113.111?layer=l1</code></pre>\n                                <br>\n                                On the right side, check on which contacts the alerts need to be send to in case of downtime or when it's back online.\n                                <br>\n                                <br>\n                                Optionally, you can enable \"recurring alerts\" on a contact (if you have a pro subscription of uptimerobot). This means that you can get recurring alerts, every x minutes, whenever your node is down.\n                                <br>\n                                <br>\n                                ");
            __builder.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(49);
            __builder.AddAttribute(50, "ImagePath", "img/kb/kb-monitor-uptimerobot-NodeStatus-L1.png");
            __builder.CloseComponent();
            __builder.AddMarkupContent(51, "\n                                <br>\n                                <br>");
            __builder.CloseElement();
            __builder.AddMarkupContent(52, "\n                            ");
            // The final step has no component, so it is emitted as one markup frame containing its
            // own li tags.
            __builder.AddMarkupContent(53, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                That's it! Uptimerobot now checks the status of your node in the cluster and you'll get notifications in case the status for one of the profiles is not \"Ready\"\n                            </li>");
            // Closes the list and then the section's col-lg-12 div.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(54, "\n\n                    ");
            // The rewards section applies to one network only. Its intro paragraphs sit outside
            // the col-lg-12 div that follows.
            __builder.AddMarkupContent(55, "<h2>Monitor Validator Rewards</h2>\n                    ");
            __builder.AddMarkupContent(56, "<p><strong>This is for Mainnet only!</strong> (rewards for the other networks are distributed through Lattice)</p>\n                    ");
            __builder.AddMarkupContent(57, "<p>On mainnet, rewards are distributed every snapshot. I created an API service that checks if your node has received any rewards during the last 15 minutes. It's recommended to also monitor this.</p>\n                    ");
            __builder.OpenElement(58, "div");
            __builder.AddAttribute(59, "class", "col-lg-12");
            __builder.OpenElement(60, "ul");
            __builder.AddAttribute(61, "class", "fa-ul mb-5");
            __builder.OpenElement(62, "li");
            __builder.AddAttribute(63, "class", "mb-3");
            // Here the keyword is a wallet address rather than Ready, so an alert means that
            // address is missing from the listing returned by the URL below.
            __builder.AddMarkupContent(64, "<span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                Add a new \"Keyword\" monitor for the rewards check, that checks if your node wallet address is present in the output of below URL. If your node wallet address is missing from that output, it means your node hasn't received rewards in the last 15 minutes.\n                                <br>\n                                <br>\n                                The \"Friendly name\" can be whatever you like, this will be the name of the monitor, so give it an appropriate name so you can easily identify it.\n                                <br>\n                                <br>\n                                The \"Keyword\" needs to be filled in with your node wallet address.\n                                <br>\n                                <br>\n                                Select the \"alert when Keyword Not Exists\" option if you are configuring it through the website (or the \"Keyword should be present\" option if you configure it through the mobile app).\n                                <br>\n                                <br>\n                                The \"URL (or IP)\" needs to be filled in with the following URL:\n                                <br>\n                                <br>\n                                ");
            // This section gives a single URL, with no per-network variants.
            __builder.AddMarkupContent(65, "<pre><code>https://api.node-status.example/dag/v1/nodes/rewards/wallets</code></pre>\n                                <br>\n                                On the right side, check on which contacts the alerts need to be send to in case of downtime (your node not receiving rewards) or when it's back online (your node receiving rewards).\n                                <br>\n                                <br>\n                                Optionally, you can enable \"recurring alerts\" on a contact (if you have a pro subscription of uptimerobot). This means that you can get recurring alerts, every x minutes, whenever your node is not receiving rewards.\n                                <br>\n                                <br>\n                                ");
            // The rewards screenshot component is closed before its list item, like the others.
            __builder.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(66);
            __builder.AddAttribute(67, "ImagePath", "img/kb/kb-monitor-uptimerobot-ValidatorRewardsCheck.png");
            __builder.CloseComponent();
            __builder.AddMarkupContent(68, "\n                                <br>\n                                <br>");
            // These three closes end the list item, the list and the section div, in that order.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(69, "\n\n\n                    ");
            // The Cluster Connection section begins here; its second paragraph says it overlaps
            // the Node State check.
            __builder.AddMarkupContent(70, "<h2>Monitor Node Cluster Connection</h2>\n                    ");
            __builder.AddMarkupContent(71, "<p>This monitor checks if your node IP or ID is connected to the cluster but doesn't check the status of the node.</p>\n                    ");
            __builder.AddMarkupContent(72, "<p><strong>If you already configured the \"Monitor Node State\" alert, you don't really need to configure this <br>\n                        But I'm including it here for completeness sake and archive reference.</strong></p>\n                    ");
            __builder.OpenElement(73, "div");
            __builder.AddAttribute(74, "class", "col-lg-12");
            __builder.OpenElement(75, "ul");
            __builder.AddAttribute(76, "class", "fa-ul mb-5");
            __builder.OpenElement(77, "li");
            __builder.AddAttribute(78, "class", "mb-3");
            // The keyword is the node IP or ID, and the per-network URLs differ by host name
            // rather than by a path segment.
            __builder.AddMarkupContent(79, "<span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                Add a new \"Keyword\" monitor for your L0 connection, that checks if your node IP address or node ID (whichever your prefer) is present in the output of below URL. If your node IP or node ID is missing from that output, it means your node is not connected to the L0 network.\n                                <br>\n                                <br>\n                                The \"Friendly name\" can be whatever you like, this will be the name of the monitor, so give it an appropriate name so you can easily identify it.\n                                <br>\n                                <br>\n                                The \"Keyword\" needs to be filled in with your node IP address or node ID.\n                                <br>\n                                <br>\n                                Select the \"alert when Keyword Not Exists\" option if you are configuring it through the website (or the \"Keyword should be present\" option if you configure it through the mobile app).\n                                <br>\n                                <br>\n                                The \"URL (or IP)\" needs to be filled in with the following URL (depending on whether it's a testnet node, an integrationnet node or a mainnet node):\n                                <br>\n                                <br>\n                                Testnet:\n                                ");
            // The L1 step below uses the same three hosts with the l0 prefix swapped for l1.
            __builder.AddMarkupContent(80, "<pre><code>http://l0-lb-testnet.galrizanetwork.io/cluster/info</code></pre>\n                                <br>\n                                Integrationnet:\n                                ");
            __builder.AddMarkupContent(81, "<pre><code>http://l0-lb-integrationnet.galrizanetwork.io/cluster/info</code></pre>\n                                <br>\n                                Mainnet:\n                                ");
            __builder.AddMarkupContent(82, "<pre><code>http://l0-lb-mainnet.galrizanetwork.io/cluster/info</code></pre>\n                                <br>\n                                On the right side, check on which contacts the alerts need to be send to in case of downtime or when it's back online.\n                                <br>\n                                <br>\n                                Optionally, you can enable \"recurring alerts\" on a contact (if you have a pro subscription of uptimerobot). This means that you can get recurring alerts, every x minutes, whenever your node is down.\n                                <br>\n                                <br>\n                                ");
            // The L0 cluster screenshot is closed before the li close that follows.
            __builder.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(83);
            __builder.AddAttribute(84, "ImagePath", "img/kb/kb-monitor-uptimerobot-keyword-L0.jpg");
            __builder.CloseComponent();
            __builder.AddMarkupContent(85, "\n                                <br>\n                                <br>");
            __builder.CloseElement();
            __builder.AddMarkupContent(86, "\n                            ");
            // The L1 counterpart of the previous step has the same frame layout but a different
            // host prefix and screenshot path.
            __builder.OpenElement(87, "li");
            __builder.AddAttribute(88, "class", "mb-3");
            __builder.AddMarkupContent(89, "<span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                Add a new monitor for your L1 connection, that checks if your node IP address or node ID (whichever your prefer) is present in the output of below URL. If your node IP or node ID is missing from that output, it means your node is not connected to the L1 network.\n                                <br>\n                                <br>\n                                The \"Friendly name\" can be whatever you like, this will be the name of the monitor, so give it an appropriate name so you can easily identify it.\n                                <br>\n                                <br>\n                                The \"Keyword\" needs to be filled in with your node IP address or node ID.\n                                <br>\n                                <br>\n                                Select the \"alert when Keyword Not Exists\" option if you are configuring it through the website (or the \"Keyword should be present\" option if you configure it through the mobile app).\n                                <br>\n                                <br>\n                                The \"URL (or IP)\" needs to be filled in with the following URL (depending on whether it's a testnet node, an integrationnet node or a mainnet node):\n                                <br>\n                                <br>\n                                Testnet:\n                                ");
            __builder.AddMarkupContent(90, "<pre><code>http://l1-lb-testnet.galrizanetwork.io/cluster/info</code></pre>\n                                <br>\n                                Integrationnet:\n                                ");
            __builder.AddMarkupContent(91, "<pre><code>http://l1-lb-integrationnet.galrizanetwork.io/cluster/info</code></pre>\n                                <br>\n                                Mainnet:\n                                ");
            __builder.AddMarkupContent(92, "<pre><code>http://l1-lb-mainnet.galrizanetwork.io/cluster/info</code></pre>\n                                <br>\n                                On the right side, check on which contacts the alerts need to be send to in case of downtime or when it's back online.\n                                <br>\n                                <br>\n                                Optionally, you can enable \"recurring alerts\" on a contact (if you have a pro subscription of uptimerobot). This means that you can get recurring alerts, every x minutes, whenever your node is down.\n                                <br>\n                                <br>\n                                ");
            __builder.OpenComponent<Galriza.WebAssembly.Components.ModalPicture>(93);
            __builder.AddAttribute(94, "ImagePath", "img/kb/kb-monitor-uptimerobot-keyword-L1.jpg");
            __builder.CloseComponent();
            __builder.AddMarkupContent(95, "\n                                <br>\n                                <br>");
            __builder.CloseElement();
            __builder.AddMarkupContent(96, "\n                            ");
            // The closing step of the section is again a single markup frame with its own li tags.
            __builder.AddMarkupContent(97, "<li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n                                That's it! Uptimerobot now checks the status of your L0 profile in the cluster and you'll get notifications in case the status is not \"Ready\"\n                            </li>");
            // Six closes in a row end the list, the section div, then the text, post, column and
            // row divs, leaving only the container open.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(98, "\n    ");
            // The back link is placed after the row closes, directly inside the container. Its
            // href is relative, so it resolves against the document base address rather than the
            // current route.
            __builder.AddMarkupContent(99, "<div class=\"text-center\"><a class=\"btn btn-transparent-custom\" href=\"knowledgebase\">Back to Knowledge Base</a></div>");
            // Closes the container, the last open element, which balances the five divs opened at
            // the top.
            __builder.CloseElement();
        }
    }
}
