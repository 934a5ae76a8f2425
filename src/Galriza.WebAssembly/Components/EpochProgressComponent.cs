/*
 * Renders a static information page about a token's purpose, distribution and emission schedule,
 * then live figures that the base class supplies through Tokenomics, IsLoading, IsFailure,
 * NextHalving and the epoch counters. BuildRenderTree writes the fixed markup blocks in order and
 * adds the market rows and an enlargeable distribution picture. It then branches: a spinner while
 * loading, a failure message on error, or otherwise the halving countdown, a progress bar and the
 * epoch statistics. Two private helpers emit the repeated label/value rows inside their own render
 * regions, so their inner sequence numbers can restart at zero on every call.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.ProgressBar;

namespace Galriza.WebAssembly.Components;

public class EpochProgressComponent : EpochProgressComponentBase
{
    /// <summary>
    /// Pattern for the halving and last-emission estimates: four-digit year, month and day, then
    /// 24-hour hours and minutes with no seconds; in a custom pattern the ':' is the culture's time
    /// separator.
    /// </summary>
    private const string DateFormat = "yyyy-MM-dd HH:mm";
    /// <summary>
    /// Groups thousands and shows up to eight decimals, dropping trailing zeros; under a culture
    /// using ',' for grouping and '.' for decimals, 1296000 renders as "1,296,000" and 12.5 as
    /// "12.5", while values with more than eight decimals are rounded.
    /// </summary>
    private const string NumberFormat = "###,##0.########";

    /// <summary>
    /// Raw HTML inserted through AddMarkupContent, so it is not escaped; it ends with the Market
    /// Data heading that the rows added right after it sit under.
    /// </summary>
    private const string IntroMarkup =
        "<p>\n    The Hypergraph's native cryptocurrency is known as $DAG, which operates on an exclusive metagraph that facilitates seamless interaction between metagraphs and network nodes.\n    In other words, $DAG binds network components together and is how the Hypergraph provides utility.\n</p>\n" +
        "<p>\n    As the network’s native currency, $DAG is used to pay for optional transaction fees, snapshot fees, and is distributed as rewards to Hypergraph validator nodes that participate in the consensus process. <br>\n    There is also a priority fee that can be paid in $DAG when metagraphs want to ensure their snapshots are processed as fast as possible, which will be burnt by the network.\n</p>\n" +
        "<p>\n    A $DAG token represents network bandwidth, enabling transactions over the rate limit as well as the monetization of data streams. <br>\n    So within Galriza's network, the $DAG token plays the following roles:\n</p>\n" +
        "<div class=\"col-lg-12\"><ul class=\"fa-ul mb-5\"><li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n            Nodes earn validator rewards in the form of $DAG\n        </li>\n        <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n            $DAG is used to secure throughput on the network\n        </li>\n        <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n            $DAG can be used to purchase validated data sets on the network\n        </li>\n        <li class=\"mb-3\"><span class=\"fa-li\"><i class=\"far fa-dot-circle\"></i></span>\n            $DAG can be used to pay priority fees to ensure faster processing of snapshots to layer 0\n        </li></ul></div>\n\n" +
        "<p>\n    The tokenization of data could one day allow data packages to be traded and sold like commodities.\n</p>\n" +
        "<p>\n    More details can be found in the <a href=\"https://docs.galrizanetwork.io/learn/advanced-concepts/DAG-Token\" target=\"_blank\" rel=\"noopener\">official documentation pages.</a><br>\n    An <a href=\"https://forum.hypercore.org/t/dag-unofficial-tokenomics-by-dag-community/75\" target=\"_blank\" rel=\"noopener\">unofficial community tokenomics document</a> also exists that contains a lot of useful information around tokenomics and broader topics.\n</p>\n\n" +
        "<h2>Market Data</h2>\n";

    /// <summary>
    /// Distribution heading and text; the picture component rendered directly after this block
    /// shows the allocation image.
    /// </summary>
    private const string DistributionMarkup =
        "<p>&nbsp;</p>\n\n\n\n" +
        "<h2>Token Distribution</h2>\n" +
        "<p>\n    You can find the current wallet holder distribution on <a href=\"wallet-explorer\" target=\"_blank\" rel=\"noopener\">my wallet explorer</a></p>\n" +
        "<p>\n    Below you can find the table of the initial token allocation, which was altered in 2019 when the team burned their founder token allocations, to reflect the long-term commitment and community approach in the token model.<br>\n    More info can be found in <a href=\"https://articles.example/token-economics-and-the-role-of-dag\" target=\"_blank\" rel=\"noopener\">this medium article</a> (see part 5) and <a href=\"https://galrizanetwork.io/blog/2022-08-16-galriza-update-token-model-and-token-burn/\" target=\"_blank\" rel=\"noopener\">here</a></p>\n";

    /// <summary>
    /// Emission text, the fixed schedule table and the countdown heading; this always renders,
    /// while the live countdown that follows it depends on the loading and failure flags.
    /// </summary>
    private const string EmissionsMarkup =
        "\n" +
        "<p>\n    * the \"Validator\" allocation is not part of the initial token allocation, but is minted over time as rewards for validators and the different reward pools (see \"Token Emissions\" section).\n</p>\n\n" +
        "<p>&nbsp;</p>\n\n" +
        "<h2>Token Emissions</h2>\n" +
        "<p>\n    The $DAG token has a finite supply and emissions happen according to a fixed schedule. <br>\n    Every time-triggered L0 snapshot is minting new $DAG tokens until the end of the schedule is reached. These minted tokens are distributed across several reward pools.\n</p>\n" +
        "<p>\n    The newly minted $DAG token emissions happen over a period of 4 epochs. Each epoch lasts roughly 2 - 2.5 years and emissions halve each time a new epoch is reached, until the final epoch has ended and we have reached the total supply.\n</p>\n" +
        "<p>\n    An epoch is defined by the amount of time-triggered snapshots that have occured since genesis, which happen roughly every 55 seconds and are tracked by the \"epochProgress\" value.\n    Whenever we enter into a new epoch, the protocol rewards get halved, according to the below schedule.\n</p>\n\n" +
        "<table class=\"table table-striped table-sm\"><thead><tr><th scope=\"col\">Epoch</th>\n            <th scope=\"col\">Until EpochProgress</th>\n            <th scope=\"col\">$DAG emission per snapshot</th></tr></thead>\n    <tbody><tr><td><strong>1</strong></td>\n            <td>1,296,000</td>\n            <td>658,43621389</td></tr>\n        <tr><td><strong>2</strong></td>\n            <td>2,592,000</td>\n            <td>329,21810694</td></tr>\n        <tr><td><strong>3</strong></td>\n            <td>3,888,000</td>\n            <td>164,60905347</td></tr>\n        <tr><td><strong>4</strong></td>\n            <td>5,184,000</td>\n            <td>82,30452674</td></tr></tbody></table>\n\n" +
        "<p>More info about the supply & reward mechanics can be found in <a href=\"https://supply-notes.example/current-supply-reward-mechanics\" target=\"_blank\" rel=\"noopener\">this medium article.</a></p>\n\n" +
        "<h2>Halving Countdown</h2>\n" +
        "<p>We can <strong>estimate</strong> the timing of the next halving based on the current epochProgress value, if we assume that a snapshot happens every 55 seconds:</p>";

    /// <summary>
    /// Spinner markup that takes the place of the whole live section while IsLoading is true.
    /// </summary>
    private const string LoadingMarkup =
        "<div class=\"row gx-5 justify-content-center\"><div class=\"col-lg-2 justify-content-center\"><svg version=\"1.1\" id=\"L7\" xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" x=\"0px\" y=\"0px\" viewBox=\"0 0 100 100\" enable-background=\"new 0 0 100 100\" xml:space=\"preserve\"><path fill=\"#000\" d=\"M31.6,3.5C5.9,13.6-6.6,42.7,3.5,68.4c10.1,25.7,39.2,38.3,64.9,28.1l-3.1-7.9c-21.3,8.4-45.4-2-53.8-23.3\n                    c-8.4-21.3,2-45.4,23.3-53.8L31.6,3.5z\"><animateTransform attributeName=\"transform\" attributeType=\"XML\" type=\"rotate\" dur=\"2s\" from=\"0 50 50\" to=\"360 50 50\" repeatCount=\"indefinite\"></animateTransform></path>\n            <path fill=\"#000\" d=\"M42.3,39.6c5.7-4.3,13.9-3.1,18.1,2.7c4.3,5.7,3.1,13.9-2.7,18.1l4.1,5.5c8.8-6.5,10.6-19,4.1-27.7\n                    c-6.5-8.8-19-10.6-27.7-4.1L42.3,39.6z\"><animateTransform attributeName=\"transform\" attributeType=\"XML\" type=\"rotate\" dur=\"1s\" from=\"0 50 50\" to=\"-360 50 50\" repeatCount=\"indefinite\"></animateTransform></path>\n            <path fill=\"#000\" d=\"M82,35.7C74.1,18,53.4,10.1,35.7,18S10.1,46.6,18,64.3l7.6-3.4c-6-13.5,0-29.3,13.5-35.3s29.3,0,35.3,13.5\n                    L82,35.7z\"><animateTransform attributeName=\"transform\" attributeType=\"XML\" type=\"rotate\" dur=\"2s\" from=\"0 50 50\" to=\"360 50 50\" repeatCount=\"indefinite\"></animateTransform></path></svg></div></div>";

    /// <summary>
    /// Each literal sequence number marks one call site for the diffing renderer, so the numbers
    /// must stay constant per call site and unique within this method; each helper call uses only
    /// one number because the helper wraps its output in a region.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, IntroMarkup);

        // When Tokenomics is null the four rows still render with their labels and an empty value,
        // so the layout is the same before and after market data arrives.
        AddMarketDataRow(__builder, 1, "Market Ranking:", Tokenomics != null ? Tokenomics.MarketRanking : "");
        AddMarketDataRow(__builder, 2, "Token Price:", Tokenomics != null ? Tokenomics.TokenPrice : "");
        AddMarketDataRow(__builder, 3, "Circulating Supply:", Tokenomics != null ? Tokenomics.CirculatingSupply : "");
        AddMarketDataRow(__builder, 4, "24 hour trading volume:", Tokenomics != null ? Tokenomics.TradingVolume : "");

        // The distribution and emission sections and the picture render before any state check, so
        // loading or failure only affects the countdown area below.
        __builder.AddMarkupContent(5, DistributionMarkup);
        __builder.OpenElement(6, "div");
        __builder.AddAttribute(7, "class", "row gx-5");
        __builder.OpenElement(8, "div");
        __builder.AddAttribute(9, "class", "col-lg-6");
        // The picture handles its own click-to-enlarge overlay; only the image path is passed in.
        __builder.OpenComponent<ModalPicture>(10);
        __builder.AddAttribute(11, "ImagePath", "img/illustrations/InitialTokenDistribution.webp");
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(12, EmissionsMarkup);

        // Loading is checked before failure, so if both flags are true the spinner wins; the early
        // return leaves out the countdown, progress bar and all epoch rows.
        if (IsLoading)
        {
            __builder.AddMarkupContent(13, LoadingMarkup);
            return;
        }

        if (IsFailure)
        {
            // Sequence 40 is out of numeric order but unique within this method, which is all the
            // renderer requires; the message is added as raw markup, not as escaped text.
            __builder.AddMarkupContent(40, StatisticsSnapshotFee.FailureMessage);
            return;
        }

        __builder.OpenElement(14, "div");
        __builder.AddAttribute(15, "class", "row gx-5 justify-content-center");
        __builder.OpenElement(16, "div");
        __builder.AddAttribute(17, "class", "col-xl-8 col-lg-10 text-center");
        __builder.AddAttribute(18, "style", "font-size: xx-large;");
        __builder.AddMarkupContent(19, "\n            Next Halving: ");
        __builder.OpenElement(20, "strong");
        // Only the literal " UTC" label is appended; no time zone conversion happens here, so
        // NextHalving is shown exactly as the base class supplies it.
        __builder.AddContent(21, NextHalving.ToString(DateFormat));
        __builder.AddContent(22, " UTC");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(23, "\n        ");
        __builder.OpenElement(24, "div");
        __builder.AddAttribute(25, "class", "col-xl-8 col-lg-10 text-center");
        // The bar's Minimum is 0 and Maximum is 100, so EpochProgressBarValue is drawn as a
        // percentage of the way through the current epoch.
        __builder.OpenComponent<SfProgressBar>(26);
        __builder.AddAttribute(27, "Type", ProgressType.Linear);
        __builder.AddAttribute(28, "IsStriped", true);
        __builder.AddAttribute(29, "ProgressColor", "grey");
        __builder.AddAttribute(30, "Value", EpochProgressBarValue);
        __builder.AddAttribute(31, "ProgressThickness", 14d);
        __builder.AddAttribute(32, "Height", "60");
        __builder.AddAttribute(33, "Minimum", 0d);
        __builder.AddAttribute(34, "Maximum", 100d);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();

        // CurrentEpoch goes in as an object and the builder turns it into text, whereas the two
        // counters below are pre-formatted with NumberFormat so they get thousands separators.
        AddEpochStatRow(__builder, 35, "Current Epoch:", CurrentEpoch);
        AddEpochStatRow(__builder, 36, "Current EpochProgress:", CurrentEpochProgress.ToString(NumberFormat));
        AddEpochStatRow(__builder, 37, "# snapshots to go until next epoch:", NrOfSnapshotsNextEpoch.ToString(NumberFormat));
        // Spacer row that separates the counters from the emission estimate.
        __builder.AddMarkupContent(38, "\n    <div class=\"row gx-5\">&nbsp;</div>");
        // The last-emission estimate uses the same date pattern and literal UTC label as the
        // halving countdown.
        AddEpochStatRow(__builder, 39, "Estimation last reward emission:", LastDAGEmission.ToString(DateFormat) + " UTC");
    }

    /// <summary>
    /// Renders one market-data row with a label column and a value column; the label is
    /// concatenated into HTML and inserted unescaped, while the value goes through AddContent and
    /// is escaped as text.
    /// </summary>
    private static void AddMarketDataRow(RenderTreeBuilder builder, int sequence, string label, string value)
    {
        // Opening a region at the caller's sequence number gives the inner frames their own
        // numbering starting at 0, so calling this helper four times never repeats a sequence
        // number in the parent.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row gx-5");
        builder.AddMarkupContent(2, "<div class=\"col-lg-2\">" + label + "</div>\n    ");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "col-lg-2");
        builder.AddContent(5, value);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(6, "\n");
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders one centred row with a label and a bold value; taking an object lets callers pass
    /// either pre-formatted strings or raw values.
    /// </summary>
    private static void AddEpochStatRow(RenderTreeBuilder builder, int sequence, string label, object value)
    {
        // Same region scheme as AddMarketDataRow: the caller's number keys the region and the
        // inner numbers restart at 0.
        builder.OpenRegion(sequence);
        builder.AddMarkupContent(0, "\n    ");
        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "row gx-5 justify-content-center");
        builder.AddMarkupContent(3, "<div class=\"col-lg-3\">" + label + "</div>\n        ");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "col-lg-2");
        builder.OpenElement(6, "strong");
        builder.AddContent(7, value);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }
}
