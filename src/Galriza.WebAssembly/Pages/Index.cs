/*
 * Renders a fixed landing page with no parameters, state or event handlers. BuildRenderTree first
 * emits a PageTitle component, which sets the browser document title from PageTitleText. It then
 * appends four constant HTML blocks (welcome, introduction, partnerships, learning resources) in
 * that order as raw markup. Because every input is a compile-time constant, each render produces
 * the same frames. Changing the page means editing the string constants or the order of the
 * AddMarkupContent calls.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Linq;

namespace Galriza.WebAssembly.Pages
{
    /// <summary>
    /// Both routes map to this same component, so the site root and "/index" show identical
    /// content; a route template added or removed here changes which URLs reach this page.
    /// </summary>
    [Route("/")]
    [Route("/index")]
    public class Index : ComponentBase
    {
        /// <summary>
        /// Passed to PageTitle as text content rather than markup, so any characters in it are
        /// encoded and never parsed as HTML.
        /// </summary>
        private const string PageTitleText = "Galriza Network - Nebula Tech Venture";

        /// <summary>
        /// AddMarkupContent inserts this string into the DOM as raw HTML without encoding, so it
        /// must stay well-formed. Every tag opened here, starting with the outer container div, has
        /// to close inside the same string. The relative href "contact" resolves against the
        /// document's base URL under normal HTML rules, not against the C# route.
        /// </summary>
        private const string WelcomeMarkup =
            "<div class=\"container px-5\"><h1>Welcome</h1>\n" +
            "    <p>\n" +
            "        Hi! Welcome to my datapreneur landing page for Galriza network.<br>\n" +
            "        I created this website for educational purposes and as a resource for my datapreneur efforts.\n" +
            "    </p>\n" +
            "    <p>\n" +
            "        If you would have any questions or find any inconsistencies or incorrect information, please get in touch.\n" +
            "        <br>\n" +
            "        You can find my contact info in the\n" +
            "        <a href=\"contact\">contact page.</a></p></div>\n";

        /// <summary>
        /// Raw HTML for the introduction, a use-case list and an embedded video iframe. External
        /// links use target="_blank" with rel="noopener", so the opened tab gets no window.opener
        /// reference back to this page. The list items rely on the "fa-ul"/"fa-li" classes and the
        /// "far fa-dot-circle" icon class, which come from stylesheets loaded elsewhere.
        /// </summary>
        private const string IntroductionMarkup =
            "<div class=\"container px-5\"><h1>Introduction</h1>\n" +
            "    <p>\n" +
            "        Galriza Network represents an innovative approach in the blockchain space, aiming to provide a scalable and secure framework for handling big data and\n" +
            "        ensuring data integrity across various industries.\n" +
            "        Its core technology, the Hypergraph Transfer Protocol (HGTP), is pivotal to its design and functionality.\n" +
            "    </p>\n" +
            "    <p>\n" +
            "        The network was built to address limitations of existing blockchain technologies, such as scalability, speed, and cost,\n" +
            "        by introducing a distributed ledger technology (DLT) that can handle high volumes of data efficiently.\n" +
            "        It is designed to support complex data structures and enable secure, tamper-proof data transport and storage.\n" +
            "    </p>\n" +
            "    <p>\n" +
            "        It targets a wide range of applications, especially in industries that require reliable data validation and secure communication channels,\n" +
            "        such as finance, automotive, healthcare, and the Internet of Things (IoT).\n" +
            "    </p>\n" +
            "    <p>\n" +
            "        HGTP is the underlying protocol of the network, differentiating it from traditional blockchains.\n" +
            "        It uses a dual consensus mechanism where you have a Directed Acyclic Graph (DAG) architecture as the first consensus layer and a linear architecture on the global layer.\n" +
            "        This structure allows for concurrent processing of transactions, leading to high throughput and scalability on the application layer, while providing additional security and interoperability capabilities on the global layer.\n" +
            "    </p>\n" +
            "    <p>\n" +
            "        The network also offers minimal to zero transaction fees, making it an attractive option for applications requiring high-frequency data exchanges.\n" +
            "        The interoperability layer is designed to facilitate secure data exchange between different blockchains and systems, enhancing its utility in multi-chain and cross-industry applications.\n" +
            "    </p>\n" +
            "    <h1>Use Cases and advantages</h1>\n" +
            "    <ul class=\"fa-ul\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "            <strong>Data Integrity and Security</strong>\n" +
            "            : by enabling the secure and tamper-proof transfer of data, Galriza is ideal for industries where data integrity is paramount.\n" +
            "        </li>\n" +
            "        <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "            <strong>Scalable DApps</strong>\n" +
            "            : developers can build scalable decentralized applications (DApps) that require high throughput and data complexity, such as big data analytics, supply chain management, and IoT ecosystems.\n" +
            "        </li>\n" +
            "        <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "            <strong>Cross-Chain Communication</strong>\n" +
            "            : its ability to interoperate with other blockchains allows for seamless data and value transfer across different networks, expanding the possibilities for decentralized finance (DeFi) and other blockchain applications.\n" +
            "        </li></ul>\n" +
            "    <p>\n" +
            "        In summary, Galriza Network and its Hypergraph technology present a forward-thinking solution to the challenges of scalability, data integrity, and interoperability in the blockchain space.\n" +
            "        Its emphasis on handling complex data structures and providing a secure, scalable platform makes it a compelling choice for industries and applications where traditional blockchains may fall short.\n" +
            "    </p>\n" +
            "    <p><a href=\"https://articles.example/decoding-galriza-networks-hypergraph-a-simple-analogy-b50cce960829\" target=\"_blank\" rel=\"noopener\">This medium article</a> goes deeper in the network architecture.<br>\n" +
            "        The introductory video below is also a must-watch if you are new to this network.\n" +
            "    </p>\n" +
            "    <iframe width=\"560\" height=\"315\" src=\"https://www.youtube.com/embed/CWMayIxyHN8\" title=\"GALRIZA - Honest Data for a connected future\" frameborder=\"0\" allow=\"accelerometer; autoplay; clipboard-write; encrypted-media; gyroscope; picture-in-picture; web-share\" allowfullscreen></iframe>\n" +
            "    <p>&nbsp;</p></div>\n";

        /// <summary>
        /// Raw HTML for the partnerships section, built from the same list pattern as the
        /// introduction. The final item links with the relative href "dor/overview", which resolves
        /// against the base URL like the welcome block's contact link. External links again open in
        /// a new tab with rel="noopener".
        /// </summary>
        private const string PartnershipsMarkup =
            "<div class=\"container px-5\"><h1>Partnerships, contracts & advisors</h1>\n" +
            "    <p>\n" +
            "        The Galriza Network team has some impressive partnerships & contracts that will help with adoption globally.\n" +
            "        I listed the most notable ones below:\n" +
            "    </p>\n" +
            "    <ul class=\"fa-ul\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "            <strong>US Government Contracts:</strong>\n" +
            "            The team is working together with the US Federal government to help them with end-to-end data security solution across their different domains. They have been given a direct contract with the department of defense after successful implementations of their <a href=\"https://www.enterprisetimes.co.uk/2021/09/01/galriza-network-awarded-sbir-phase-ii-usaf-contract/\" target=\"_blank\" rel=\"noopener\">SBIR contracts</a>.\n" +
            "            Read more about their federal efforts in <a href=\"https://medium.com/galrizalabs/iron-spidr-a-universal-blockchain-toolkit-for-the-u-s-federal-government-f9bbfa87cd23\" target=\"_blank\" rel=\"noopener\">this article & video</a>.\n" +
            "        </li>\n" +
            "        <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "            <strong>NDF Foundation Member:</strong>\n" +
            "            They are a foundation member of the <a href=\"https://www.digifoundry.org/\" target=\"_blank\" rel=\"noopener\">NDF</a>, which is funded by the US National Science Foundation and includes involvement of Microsoft & IBM, where they lead the secure information sharing workgroup.\n" +
            "            <a href=\"https://www.loom.com/share/952b8c439df54c72b5ba93896ec2fb8b\" target=\"_blank\" rel=\"noopener\">This video</a> explains more in-depth what they are working on there.\n" +
            "        </li>\n" +
            "        <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "            <strong>Enterprise Advisory Board:</strong>\n" +
            "            They have put together a remarkable <a href=\"https://finance.yahoo.com/news/us-blockchain-company-galriza-network-170000085.html?guccounter=1\" target=\"_blank\" rel=\"noopener\">enterprise advisory board</a> to help them push mainstream adoption.\n" +
            "        </li>\n" +
            "        <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "            <strong>DOR:</strong>\n" +
            "            They have acquired the company \"DOR\", that is specialized in retail analytics solution and foot traffic IoT sensors. Read more about this on my <a href=\"dor/overview\">DOR overview page</a>.\n" +
            "        </li></ul></div>\n";

        /// <summary>
        /// Raw HTML for two lists, learning resources and community channels, with a warning block
        /// between them. It is the last block rendered on the page, so its closing tags end the
        /// page body.
        /// </summary>
        private const string ResourcesMarkup =
            "<div class=\"container px-5\"><h1>Learning Resources</h1>\n" +
            "    <div class=\"col-lg-9\"><h5 class=\"mb-4\">Here is a list of resources that are very helpful to learn what the galriza network is all about</h5>\n" +
            "        <ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "                <a href=\"https://galrizanetwork.io/\" target=\"_blank\" rel=\"noopener\">https://galrizanetwork.io/</a>\n" +
            "                : an obvious start would be the official site. You can also find all the links to their socials in the footer of the website. The community is very helpful in answering any queries you might have.\n" +
            "            </li>\n" +
            "            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "                <a href=\"https://docs.galrizanetwork.io/\" target=\"_blank\" rel=\"noopener\">https://docs.galrizanetwork.io/</a>\n" +
            "                : the documentation hub is a great place to learn about the different concepts and learn how to integrate or develop on the hypergraph.\n" +
            "            </li>\n" +
            "            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "                <a href=\"https://www.youtube.com/channel/UChMBV4al3p_iO4bnfzcIzVQ\" target=\"_blank\" rel=\"noopener\">Galriza Network YouTube Channel</a></li>\n" +
            "            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "                <a href=\"https://www.youtube.com/channel/UCe7ZIi9bXHONM3ovA05akbw/videos\" target=\"_blank\" rel=\"noopener\">Stardust Collective YouTube Channel</a></li>\n" +
            "            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "                <a href=\"https://articles.example/\" target=\"_blank\" rel=\"noopener\">norbelix medium articles</a>\n" +
            "                : here you can find some articles I wrote about DAG and the ecosystem.\n" +
            "            </li>\n" +
            "            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "                <a href=\"https://dagchads.com/\" target=\"_blank\" rel=\"noopener\">https://dagchads.com/</a>\n" +
            "                : this is a central hub, created by community members, that contain a large collection of resources about Galriza Network. A great place to learn all about the Galriza ecosystem.\n" +
            "            </li>\n" +
            "            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "                <a href=\"https://medium.com/the-dawn-of-dag/goodbye-smart-contracts-hello-state-channels-9f866153720\" target=\"_blank\" rel=\"noopener\">State Channels Are The Evolution of Smart Contracts</a>\n" +
            "                : learn the differences between state channels &amp; smart contracts\n" +
            "            </li>\n" +
            "            <li><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "                <a href=\"https://www.youtube.com/watch?v=fqrJDVqyYzw\" target=\"_blank\" rel=\"noopener\">$DAG explained in 15 minutes</a>\n" +
            "                : great introduction video about what Galriza network is about\n" +
            "            </li></ul></div>\n" +
            "    <div class=\"container px-5\"></div>\n" +
            "    <h1>Community Channels</h1>\n" +
            "    <div class=\"col-lg-9\"><h5 class=\"mb-4\">Join the community for discussion or questions.</h5>\n" +
            "        <div class=\"row gx-5\"><div class=\"col-lg-12\"><div class=\"text-gray-500\"><strong>Be Aware!</strong>\n" +
            "                    Since these are public channels, there are a lot of scammers around trying to get your crypto funds. Anyone that messages you first, can be considered a scammer. They do their best to impersonate admins or team members, never click on any links they give or provide keys to your wallet and block them!\n" +
            "                    <br>\n" +
            "                    <br></div></div></div>\n" +
            "        <ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "                <a href=\"https://t.me/galrizacommunity\" target=\"_blank\" rel=\"noopener\">Official Telegram Community Channel:</a>\n" +
            "                discussions about the $DAG technology & ecosystem. Token price discussions are not allowed in here.\n" +
            "            </li>\n" +
            "            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "                <a href=\"https://discord.gg/wu92nJWmZe\" target=\"_blank\" rel=\"noopener\">Official Discord Server:</a>\n" +
            "                technical discussions about the $DAG technology & development.\n" +
            "            </li>\n" +
            "            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "                <a href=\"https://discord.gg/WmsuAHAFv7\" target=\"_blank\" rel=\"noopener\">DAG Chads Discord Server:</a>\n" +
            "                DAG Chads community server.\n" +
            "            </li>\n" +
            "            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "                <a href=\"https://discord.gg/nJaR5qRmgf\" target=\"_blank\" rel=\"noopener\">PylonFi Discord:</a>\n" +
            "                Community for crypto investors & fractional node opportunities.\n" +
            "            </li>\n" +
            "            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "                <a href=\"https://t.co/3T1p3rIO88\" target=\"_blank\" rel=\"noopener\">Dagnums Unofficial Discussion Community Channel:</a>\n" +
            "                open discussions about everything crypto/stocks related.\n" +
            "            </li>\n" +
            "            <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n" +
            "                <a href=\"https://t.me/GalrizaTrader\" target=\"_blank\" rel=\"noopener\">Unofficial Trading Telegram Community Channel:</a>\n" +
            "                discussions about the $DAG ecosystem & token price action.\n" +
            "            </li></ul></div></div>";

        /// <summary>
        /// Writes the render tree by hand instead of from a .razor template. Sequence numbers 0 to
        /// 7 are literal constants tied to each call site. The diffing algorithm compares frames by
        /// sequence number, so computed or reordered numbers would force needless DOM rebuilds.
        /// With constant content, a re-render finds no differences and leaves the DOM unchanged.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // OpenComponent starts a component frame; the attribute added next becomes a parameter
            // of that PageTitle instance.
            builder.OpenComponent<PageTitle>(0);
            // The attribute name must match PageTitle's ChildContent parameter exactly, or the
            // title text is not delivered. The cast is required because a bare lambda has no type
            // to bind to AddAttribute's object-typed value. The lambda adds PageTitleText as
            // encoded text with its own fixed sequence number, 2.
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(2, PageTitleText)));
            // Closes the frame opened by OpenComponent; without this call the markup frames below
            // would become children of PageTitle instead of siblings.
            builder.CloseComponent();
            // Emits only whitespace between the title component and the first content block, so it
            // adds no visible element.
            builder.AddMarkupContent(3, "\n\n");
            // The call order of these four AddMarkupContent calls is the visual order of the
            // sections on the page.
            builder.AddMarkupContent(4, WelcomeMarkup);
            builder.AddMarkupContent(5, IntroductionMarkup);
            builder.AddMarkupContent(6, PartnershipsMarkup);
            // The resources block goes last, matching its position at the bottom of the page.
            builder.AddMarkupContent(7, ResourcesMarkup);
        }
    }
}
