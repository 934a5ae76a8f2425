using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galriza.WebAssembly.Pages
{
    [Route("/tokenomics")]
    public class Tokenomics : TokenomicsBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Tokenomics - Galriza Network")));
            builder.CloseComponent();

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "container px-5");
            builder.AddMarkupContent(5, """
                <h1>Tokenomics</h1>

                <p>
                    The Hypergraph's native cryptocurrency is known as $DAG, which operates on an exclusive metagraph that facilitates seamless interaction between metagraphs and network nodes.
                    In other words, $DAG binds network components together and is how the Hypergraph provides utility.
                </p>
                <p>
                    As the network’s native currency, $DAG is used to pay for optional transaction fees, snapshot fees, and is distributed as rewards to Hypergraph validator nodes that participate in the consensus process. <br />
                    There is also a priority fee that can be paid in $DAG when metagraphs want to ensure their snapshots are processed as fast as possible, which will be burnt by the network.
                </p>
                <p>
                    A $DAG token represents network bandwidth, enabling transactions over the rate limit as well as the monetization of data streams. <br />
                    So within Galriza's network, the $DAG token plays the following roles:
                </p>
                <div class="col-lg-12">
                    <ul class="fa-ul mb-5">
                        <li class="mb-3">
                            <span class="fa-li"><i class="far fa-dot-circle"></i></span>
                            Validator collateral
                        </li>
                        <li class="mb-3">
                            <span class="fa-li"><i class="far fa-dot-circle"></i></span>
                            Network participation incentives
                        </li>
                        <li class="mb-3">
                            <span class="fa-li"><i class="far fa-dot-circle"></i></span>
                            $DAG is needed to secure throughput on the network and pay for snapshot fees
                        </li>
                        <li class="mb-3">
                            <span class="fa-li"><i class="far fa-dot-circle"></i></span>
                            $DAG can be used to pay transaction fees to ensure faster inclusion of transactions in a snapshot
                        </li>
                    </ul>
                </div>

                <p>
                    The tokenization of data could one day allow data packages to be traded and sold like commodities.
                </p>
                <p>
                    More details can be found in the <a href="https://docs.galrizanetwork.io/learn/tools-resources/metanomics-litepaper" target="_blank" rel="noopener">Metanomics litepaper.</a></p>

                <h2>Market Data</h2>
                """);

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row gx-5");
            builder.AddMarkupContent(8, "<div class=\"col-lg-2\">Market Ranking:</div>");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "col-lg-2");
            builder.AddContent(11, TokenomicsInfo?.MarketRanking);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "row gx-5");
            builder.AddMarkupContent(14, "<div class=\"col-lg-2\">Token Price:</div>");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "col-lg-2");
            builder.AddContent(17, TokenomicsInfo?.TokenPrice);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "row gx-5");
            builder.AddMarkupContent(20, "<div class=\"col-lg-2\">Circulating Supply:</div>");
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "col-lg-2");
            builder.AddContent(23, TokenomicsInfo?.CirculatingSupply);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "row gx-5");
            builder.AddMarkupContent(26, "<div class=\"col-lg-2\">24 hour trading volume:</div>");
            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "col-lg-2");
            builder.AddContent(29, TokenomicsInfo?.TradingVolume);
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(30, """
                <p>&nbsp;</p>

                <h2>Token Distribution</h2>
                <p>
                    You can find the current wallet holder distribution on <a href="wallet-explorer" target="_blank" rel="noopener">my wallet explorer</a></p>
                """);

            builder.CloseElement();
        }
    }
}
