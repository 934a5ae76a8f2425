/*
 * Renders a static guide page: a tab title sent to the document head, a container of fixed HTML
 * describing node types with an embedded video, and a centered picture component below it.
 * BuildRenderTree is the only member and writes every frame straight into the render tree with
 * hand-numbered sequence values, so there is no state, no parameter and no lifecycle work, and
 * each render yields the same output. The container element opened near the start stays open
 * across the markup block and the picture row and is closed last, so all visible content nests
 * inside it.
 */
using Galriza.WebAssembly.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galriza.WebAssembly.Pages
{
    /// <summary>
    /// Both templates map to this same component, so either path renders the page, and neither
    /// carries a parameter. Removing one template breaks any link that uses that path.
    /// </summary>
    [Route("/node-guide")]
    [Route("/nodes/guide")]
    public class NodeGuide : ComponentBase
    {
        /// <summary>
        /// Sequence numbers 0 through 11 are constants that rise in source order, and the
        /// renderer's diffing relies on them to match frames between renders. Reusing or reordering
        /// them during an edit can make the diff pair the wrong frames. Nothing here varies, so a
        /// later render produces an identical tree and the diff finds no changes.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // PageTitle does not render in place; its child content goes to the head outlet to set
            // the browser tab title, which is why it sits outside the container div.
            builder.OpenComponent<PageTitle>(0);
            // The fragment gets its own builder, so sequence 2 belongs to the fragment's frame
            // list, not the page's. The attribute name must match the child's ChildContent
            // parameter exactly, because string-keyed attributes are matched by name when the
            // component receives its parameters.
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Node Guide - Galriza Network")));
            builder.CloseComponent();

            // This element stays open through the markup and the picture row, and its partner is
            // the last CloseElement in the method. Every Open call must be paired with a Close in
            // reverse order, or the tree nests wrongly.
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "container px-5");
            // Markup content goes in as one raw HTML frame rather than separate element frames, so
            // the renderer neither parses nor diffs inside it, and tags and entities are emitted
            // as written. The raw string literal strips the leading whitespace up to the column of
            // its closing quotes from every line, so changing that indentation changes what is
            // removed.
            builder.AddMarkupContent(5, """
                <h1>Node Guide</h1>
                <p>
                    The
                    <a href="https://docs.galrizanetwork.io/nodes" target="_blank" rel="noopener">developer documentation</a>
                    contains the guide how to setup a node.
                    <br />
                    The automated install with
                    <a href="https://docs.galrizanetwork.io/nodes/automated/nodectl" target="_blank" rel="noopener">nodectl</a>
                    makes it a breeze to setup.
                    <br />
                    <br />
                    There are different type of nodes you can run in the network.
                    <br />
                    Be sure to check out the requirements for the different node types, before building your node.
                </p>
                <p>
                    I created a video tutorial on setting up a validator node:
                </p>
                <iframe width="560" height="315" src="https://www.youtube.com/embed/5Nxof84PJuA" title="YouTube video player" frameborder="0" allow="accelerometer; autoplay; clipboard-write; encrypted-media; gyroscope; picture-in-picture; web-share" allowfullscreen></iframe>
                <p>&nbsp;</p>

                <h1>Node Types</h1>
                <div class="row gx-5">
                    <div class="col-lg-12">
                        <ul class="fa-ul mb-5">
                            <li class="mb-3">
                                <span class="fa-li"><i class="far fa-dot-circle"></i></span>
                                Global Validator Node: operates on the global L0 network and accepts / validates layer 1 metagraph snapshots to store data on-chain.
                                <br />
                                <strong>Requirements:</strong>
                                these operators need to be on the
                                <a href="https://github.com/Galriza-Labs/tessellation/blob/develop/mainnet/mainnet-seedlist" target="_blank" rel="noopener">whitelist</a>
                                and need to hold 250.000 DAG tokens in collateral.
                                <br />
                                <br />
                                The whitelist is in place to provide an extra layer of security and stability as the ecosystem matures and will eventually be phased out for anyone to join.
                                <br />
                                If you are interested in hosting a global validator node, you can submit your details in the form that is mentioned in
                                <a href="https://docs.galrizanetwork.io/nodes" target="_blank" rel="noopener">the developer documentation</a>
                                .
                            </li>
                            <li class="mb-3">
                                <span class="fa-li"><i class="far fa-dot-circle"></i></span>
                                Metagraph L0 Node (hybrid node): Metagraph L0 nodes, which are responsible for submitting snapshots to the Global L0, must all be run as hybrid nodes, supporting both Global L0 and their Metagraph L0 processes on the same node.
                                <br />
                                <strong>Requirements:</strong>
                                These nodes need to hold 250.000 DAG tokens in collateral as they need to run as a global validator node. However, it is conceivable that DAG staking incentivized by Metagraph networks would allow for a reduction in Global L0 collateral requirements while maintaining high levels of locked value on the network. This opens the network for node participation with less than 250k DAG collateral requirement.
                            </li>
                            <li class="mb-3">
                                <span class="fa-li"><i class="far fa-dot-circle"></i></span>
                                Metagraph L1 Validator Node: operates on its own L1 network and can run its own business logic.
                                <br />
                                <strong>Requirements:</strong>
                                Metagraphs can set their own requirements and can either decide to make their network public &amp; decentralized or to stay private.
                                <br />
                                <br />
                                Companies can decide to build a metagraph to create their own L1 network to validate and process transactions. By using the L0 standard, they can make that data interoperable for any business and use the hypergraph as a secure data sharing platform.
                                <br />
                                <br />
                                One example of a state channel is
                                <a href="https://lattice.is/" target="_blank" rel="noopener">Lattice Gateway,</a>
                                which is building a web 3 gateway for Constallation's ecosystem, built on the hypergraph.
                                <br />
                                Another example is
                                <a href="https://www.alkimi.org/" target="_blank" rel="noopener">Alkimi Exchange,</a>
                                a decentralised ad exchange which uses the hypergraph for matching advertisers &amp; publishers and allows them to transact in real time with greater transparency and much lower fees as traditional ad exchanges.
                            </li>
                            <li class="mb-3">
                                <span class="fa-li"><i class="far fa-dot-circle"></i></span>
                                Lite Node: this is a special type of node that is specific to a state channel or business and can be run on a variety of devices by users who do not possess the required collateral to run a full node. These nodes usually run on devices such as mobile phones, cars, consumer devices, smart watches, etc. and provide validation of data at the source.
                                <br />
                                <br />
                                One example of a Lite node is the
                                <a href="https://galrizanetwork.io/dtm" target="_blank" rel="noopener">Dor Traffic Miner,</a>
                                which collects foot traffic data and uses the hypergraph to validate and store the data, so it can be sold to interested parties (one of which is foursquare).
                            </li>
                        </ul>
                    </div>
                </div>
                <p>
                    More details are explained in the litepaper on 
                    <a href="https://docs.galrizanetwork.io/learn/tools-resources/tokenomics-litepaper" target="_blank" rel="noopener">this page</a>
                    .
                </p>
                """);

            // A row with centered content and a narrower column holds the picture beneath the
            // text. The two elements opened here are closed by the two CloseElement calls right
            // after the component closes, innermost first.
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row gx-5 justify-content-center");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "col-lg-8");
            // ModalPicture receives only an image path; how it shows the image is up to that
            // component. The path is relative, so it resolves against the document's base URL
            // rather than the current route.
            builder.OpenComponent<ModalPicture>(10);
            builder.AddAttribute(11, "ImagePath", "img/illustrations/hgtp_architecture.png");
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Closes the container opened with sequence 3, ending the page's outer element after
            // the picture row.
            builder.CloseElement();
        }
    }
}
