/*
 * Builds the wallet explorer page directly as a Blazor render tree: a metagraph picker with
 * details, then either the wallet overview, a loading spinner or an error message. The overview
 * has six wallet-count cards, one or two donut charts, a total balance and a paged, filterable
 * grid of wallet addresses. All data and selection state (WalletAddresses, Metagraphs,
 * SelectedMetagraph, SelectedAddress, SelectedTags, chart data and colors) come from the base
 * class, which this class only reads. UI events go back through the base handlers SyncWalletData,
 * OnChangeAddress and OnChangeTag, and through plain assignments to the bound selection
 * properties. Helpers that are called more than once wrap their output in a render-tree region so
 * they can reuse sequence numbers from zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Galriza.WebAssembly.Model;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;
using Radzen.Blazor;
using Syncfusion.Blazor.Charts;

namespace Galriza.WebAssembly.Components
{
    /// <summary>
    /// Overrides only rendering; every value shown and every callback target is inherited from
    /// WalletExplorerGridBase.
    /// </summary>
    public class WalletExplorerGrid : WalletExplorerGridBase
    {
        /// <summary>
        /// Empty Bootstrap row used as vertical spacing between sections; stacked twice where a
        /// larger gap is wanted.
        /// </summary>
        private const string SpacerRow = "<div class=\"row gx-5\">&nbsp;</div>";

        /// <summary>
        /// Static markup shown while addresses are not yet available and no failure is flagged: a
        /// message row, a spacer and an inline animated SVG spinner.
        /// </summary>
        private const string LoadingMarkup =
            "<div class=\"row gx-5 justify-content-center\"><div class=\"col-lg-4 justify-content-center\"><em>Loading data. This can take some time..</em></div></div>\n    " +
            "<div class=\"row gx-5\">&nbsp;</div>\n    " +
            "<div class=\"row gx-5 justify-content-center\"><div class=\"col-lg-2 justify-content-center\"><svg version=\"1.1\" id=\"L7\" xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" x=\"0px\" y=\"0px\" viewBox=\"0 0 100 100\" enable-background=\"new 0 0 100 100\" xml:space=\"preserve\"><path fill=\"#000\" d=\"M31.6,3.5C5.9,13.6-6.6,42.7,3.5,68.4c10.1,25.7,39.2,38.3,64.9,28.1l-3.1-7.9c-21.3,8.4-45.4-2-53.8-23.3\n                    c-8.4-21.3,2-45.4,23.3-53.8L31.6,3.5z\"><animateTransform attributeName=\"transform\" attributeType=\"XML\" type=\"rotate\" dur=\"2s\" from=\"0 50 50\" to=\"360 50 50\" repeatCount=\"indefinite\"></animateTransform></path>\n            <path fill=\"#000\" d=\"M42.3,39.6c5.7-4.3,13.9-3.1,18.1,2.7c4.3,5.7,3.1,13.9-2.7,18.1l4.1,5.5c8.8-6.5,10.6-19,4.1-27.7\n                    c-6.5-8.8-19-10.6-27.7-4.1L42.3,39.6z\"><animateTransform attributeName=\"transform\" attributeType=\"XML\" type=\"rotate\" dur=\"1s\" from=\"0 50 50\" to=\"-360 50 50\" repeatCount=\"indefinite\"></animateTransform></path>\n            <path fill=\"#000\" d=\"M82,35.7C74.1,18,53.4,10.1,35.7,18S10.1,46.6,18,64.3l7.6-3.4c-6-13.5,0-29.3,13.5-35.3s29.3,0,35.3,13.5\n                    L82,35.7z\"><animateTransform attributeName=\"transform\" attributeType=\"XML\" type=\"rotate\" dur=\"2s\" from=\"0 50 50\" to=\"360 50 50\" repeatCount=\"indefinite\"></animateTransform></path></svg></div></div>";

        /// <summary>
        /// Static markup shown whenever IsFailure is set, replacing the overview even if some
        /// addresses were loaded.
        /// </summary>
        private const string FailureMarkup =
            "<div class=\"row gx-5 justify-content-center\"><div class=\"col-lg-6 justify-content-center\"><span style=\"color:red !important\"><b>Uh-Oh... Looks like something went wrong.. The data could not be loaded</b></span></div></div>";

        /// <summary>
        /// The metagraph fieldset is always rendered first, so the user can switch metagraphs in
        /// all three states. Exactly one of sequence numbers 4, 5 or 6 is emitted, and each branch
        /// has its own number so the diff treats a state change as replacing content.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenFieldset>(0);
            builder.AddAttribute(1, "Text", "Select Metagraph");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderMetagraphSelection);
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\n" + SpacerRow + "\n" + SpacerRow);

            // The overview needs at least one address and no failure. A null or empty list with no
            // failure counts as still loading, and IsFailure takes precedence over both.
            if (WalletAddresses != null && WalletAddresses.Count() > 0 && !IsFailure)
            {
                // The region gives RenderWalletOverview its own sequence-number space, so its
                // numbers starting at 0 do not clash with 0–6 used here.
                builder.OpenRegion(4);
                RenderWalletOverview(builder);
                builder.CloseRegion();
            }
            else if (!IsFailure)
            {
                builder.AddMarkupContent(5, LoadingMarkup);
            }
            else
            {
                builder.AddMarkupContent(6, FailureMarkup);
            }
        }

        /// <summary>
        /// Renders the label and dropdown row, then, only when a metagraph object is resolved, its
        /// description, website, optional address and optional price rows. Nothing here resolves
        /// SelectedMetagraphObject; it is read from the base class.
        /// </summary>
        private void RenderMetagraphSelection(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row gx-5");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-lg-2");
            builder.AddAttribute(4, "style", "align-self: center;");
            builder.OpenComponent<RadzenLabel>(5);
            builder.AddAttribute(6, "Text", "Metagraph:");
            builder.CloseComponent();
            builder.CloseElement();
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-lg-2");
            // Dropdown over Metagraphs, using each item's MetagraphName as both display text and
            // value, so SelectedMetagraph holds a name string rather than an object.
            builder.OpenComponent<RadzenDropDown<string>>(9);
            builder.AddAttribute(10, "AllowClear", false);
            builder.AddAttribute(11, "Class", "w-100");
            builder.AddAttribute(12, "Data", Metagraphs);
            builder.AddAttribute(13, "TextProperty", "MetagraphName");
            builder.AddAttribute(14, "ValueProperty", "MetagraphName");
            // Change fires after the user picks an item and triggers SyncWalletData to reload data
            // for the new selection. ValueChanged writes the name into SelectedMetagraph so the
            // sync can read it.
            builder.AddAttribute(15, "Change", EventCallback.Factory.Create<object>(this, args => SyncWalletData()));
            builder.AddAttribute(16, "Value", SelectedMetagraph);
            builder.AddAttribute(17, "ValueChanged", EventCallback.Factory.Create<string>(this, value => SelectedMetagraph = value));
            // Value, ValueChanged and ValueExpression together form the standard Blazor two-way
            // binding triple; the expression lets the component identify the bound property.
            builder.AddAttribute(18, "ValueExpression", (Expression<Func<string>>)(() => SelectedMetagraph));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Without a resolved metagraph object only the picker row is shown, and all detail
            // rows below are skipped.
            if (SelectedMetagraphObject == null)
            {
                return;
            }

            builder.AddMarkupContent(19, SpacerRow);

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "row gx-5");
            builder.AddMarkupContent(22, "<div class=\"col-lg-2\"><em>Description:</em></div>");
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "col-lg-10");
            builder.OpenElement(25, "span");
            builder.AddContent(26, SelectedMetagraphObject.Description);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "row gx-5");
            builder.AddMarkupContent(29, "<div class=\"col-lg-2\"><em>Website:</em></div>");
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "col-lg-10");
            builder.OpenElement(32, "span");
            builder.OpenElement(33, "a");
            builder.AddAttribute(34, "href", SelectedMetagraphObject.Website);
            builder.AddAttribute(35, "target", "_blank");
            builder.AddAttribute(36, "rel", "noopener");
            builder.AddContent(37, SelectedMetagraphObject.Website);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The address row is omitted when MetagraphAddress is null or empty, rather than
            // showing an empty value.
            if (!string.IsNullOrEmpty(SelectedMetagraphObject.MetagraphAddress))
            {
                builder.OpenElement(38, "div");
                builder.AddAttribute(39, "class", "row gx-5");
                builder.AddMarkupContent(40, "<div class=\"col-lg-2\"><em>Metagraph Address:</em></div>");
                builder.OpenElement(41, "div");
                builder.AddAttribute(42, "class", "col-lg-10");
                builder.OpenElement(43, "span");
                builder.AddContent(44, SelectedMetagraphObject.MetagraphAddress);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            // The price row appears only when CurrentPrice has a value, which is why the
            // null-conditional below always yields a string here.
            if (SelectedMetagraphObject.CurrentPrice.HasValue)
            {
                builder.OpenElement(45, "div");
                builder.AddAttribute(46, "class", "row gx-5");
                builder.AddMarkupContent(47, "<div class=\"col-lg-2\"><em>Current Price:</em></div>");
                builder.OpenElement(48, "div");
                builder.AddAttribute(49, "class", "col-lg-10");
                builder.OpenElement(50, "span");
                builder.AddContent(51, "$ ");
                // The format gives thousands separators, at least one integer digit and up to six
                // optional decimals, e.g. 1234.5 becomes "1,234.5" and 0.0000012 becomes
                // "0.000001".
                builder.AddContent(52, SelectedMetagraphObject.CurrentPrice?.ToString("###,##0.######"));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Emits, in order: last sync text, count cards, optional charts, total balance and the
        /// address grid. Sequence numbers 0–38 are local to the region opened by the caller.
        /// </summary>
        private void RenderWalletOverview(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row gx-5");
            builder.OpenElement(2, "em");
            builder.AddContent(3, LastSyncText);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(4, SpacerRow);

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "row gx-5");
            // Each card recounts WalletAddresses with its own predicate on every render. The
            // ranges overlap: a balance of 300000 is counted in "> 0", "> 10k" and "> 250k", and
            // "< 10k" also counts zero balances.
            RenderWalletCountCard(builder, x => x.Balance > 0d, "Wallets > 0 ");
            RenderWalletCountCard(builder, x => x.Balance < 10000d, "Wallets < 10k ");
            RenderWalletCountCard(builder, x => x.Balance >= 10000d, "Wallets > 10k ");
            RenderWalletCountCard(builder, x => x.Balance >= 250000d, "Wallets > 250k ");
            // 1e+06 and 1e+07 are one million and ten million, matching the "1M" and "10M"
            // captions.
            RenderWalletCountCard(builder, x => x.Balance >= 1e+06, "Wallets > 1M ");
            RenderWalletCountCard(builder, x => x.Balance >= 1e+07, "Wallets > 10M ");
            builder.CloseElement();
            builder.AddMarkupContent(7, SpacerRow);

            // The chart row is skipped entirely when the selected metagraph name is exactly "PACA"
            // (case-sensitive string comparison).
            if (SelectedMetagraph != "PACA")
            {
                builder.OpenElement(8, "div");
                builder.AddAttribute(9, "class", "row gx-5");
                // The wallet-size donut plots WalletCount per HolderRange, with labels inside and
                // legend toggling off.
                RenderDistributionChart(builder, "Distribution Wallet Sizes", ChartHolderDistributionData,
                    "HolderRange", "WalletCount", AccumulationLabelPosition.Inside, false);
                // The tagged-wallet donut is added only when ShowDistributionCharts is set; with
                // it off, the row holds a single half-width chart.
                if (ShowDistributionCharts)
                {
                    RenderDistributionChart(builder, "Distribution Tagged Wallets", ChartTagDistributionData,
                        "Tag", "WalletBalance", AccumulationLabelPosition.Outside, true);
                }
                builder.CloseElement();
            }

            builder.AddMarkupContent(10, SpacerRow + "\n" + SpacerRow);

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "row gx-5");
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "col-lg-2");
            builder.OpenElement(15, "em");
            builder.AddContent(16, "Total ");
            // The heading reads "Total " plus the selected metagraph name plus " Balance:".
            // TotalBalance is rendered as content exactly as the base class provides it.
            builder.AddContent(17, SelectedMetagraph);
            builder.AddContent(18, " Balance:");
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "col-lg-2");
            builder.OpenElement(21, "span");
            builder.AddAttribute(22, "style", "font-weight:bold;");
            builder.AddContent(23, TotalBalance);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(24, SpacerRow);

            // Grid over WalletAddresses with 15 rows per page, sorting, and advanced,
            // case-insensitive filtering. Column filters are combined with AND, so an address
            // search and a tag filter must both match.
            builder.OpenComponent<RadzenDataGrid<WalletAddress>>(25);
            builder.AddAttribute(26, "AllowFiltering", true);
            builder.AddAttribute(27, "AllowColumnResize", false);
            builder.AddAttribute(28, "FilterMode", FilterMode.Advanced);
            builder.AddAttribute(29, "PageSize", 15);
            builder.AddAttribute(30, "ShowPagingSummary", true);
            builder.AddAttribute(31, "Density", Density.Default);
            builder.AddAttribute(32, "AllowPaging", true);
            builder.AddAttribute(33, "AllowSorting", true);
            builder.AddAttribute(34, "Data", WalletAddresses);
            builder.AddAttribute(35, "FilterCaseSensitivity", FilterCaseSensitivity.CaseInsensitive);
            builder.AddAttribute(36, "LogicalFilterOperator", LogicalFilterOperator.And);
            builder.AddAttribute(37, "Columns", (RenderFragment)RenderGridColumns);
            // Stores the rendered grid instance in the grid field after each render, so code
            // elsewhere in the class can act on the live component.
            builder.AddComponentReferenceCapture(38, value => grid = (RadzenDataGrid<WalletAddress>)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders one half-row Bootstrap column holding a card with the count of wallets matching
        /// predicate and a caption. It is wrapped in a region because it is called six times in a
        /// row with the same sequence numbers.
        /// </summary>
        private void RenderWalletCountCard(RenderTreeBuilder builder, Func<WalletAddress, bool> predicate, string caption)
        {
            builder.OpenRegion(0);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-lg-2");
            builder.OpenComponent<RadzenCard>(2);
            builder.AddAttribute(3, "Class", "m-3");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenComponent<RadzenText>(0);
                card.AddAttribute(1, "TextStyle", TextStyle.H6);
                card.AddAttribute(2, "Class", "d-flex mt-1 mb-0");
                card.AddAttribute(3, "ChildContent", (RenderFragment)(text =>
                {
                    text.OpenElement(0, "b");
                    // Count(predicate) enumerates all addresses each time the card renders.
                    // "#,##0" adds thousands separators and no decimals, e.g. 12345 becomes
                    // "12,345".
                    text.AddContent(1, WalletAddresses.Count(predicate).ToString("#,##0"));
                    text.CloseElement();
                }));
                card.CloseComponent();
                card.OpenComponent<RadzenText>(4);
                card.AddAttribute(5, "TextStyle", TextStyle.Overline);
                card.AddAttribute(6, "ChildContent", (RenderFragment)(text =>
                {
                    // The caption strings end with a space, so the metagraph name appended next
                    // reads as a separate word.
                    text.AddContent(0, caption);
                    text.AddContent(1, SelectedMetagraph);
                }));
                card.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders one half-width Syncfusion accumulation chart with a single series. xName and
        /// yName name the properties read from each item in data, and xName is also used as the
        /// series name. Wrapped in a region so the two calls in RenderWalletOverview can share
        /// sequence numbers.
        /// </summary>
        private void RenderDistributionChart(RenderTreeBuilder builder, string title, IEnumerable<object> data,
            string xName, string yName, AccumulationLabelPosition labelPosition, bool toggleLegend)
        {
            builder.OpenRegion(0);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-lg-6");
            builder.OpenComponent<SfAccumulationChart>(2);
            builder.AddAttribute(3, "Title", title);
            builder.AddAttribute(4, "EnableSmartLabels", true);
            builder.AddAttribute(5, "Theme", ChartTheme);
            builder.AddAttribute(6, "Background", ChartBackgroundColor);
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(chart =>
            {
                chart.OpenComponent<AccumulationChartSeriesCollection>(0);
                chart.AddAttribute(1, "ChildContent", (RenderFragment)(seriesCollection =>
                {
                    seriesCollection.OpenComponent<AccumulationChartSeries>(0);
                    seriesCollection.AddAttribute(1, "DataSource", data);
                    seriesCollection.AddAttribute(2, "XName", xName);
                    seriesCollection.AddAttribute(3, "YName", yName);
                    seriesCollection.AddAttribute(4, "Name", xName);
                    // A non-zero inner radius turns the pie into a donut; 40% of the outer radius
                    // is left hollow.
                    seriesCollection.AddAttribute(5, "InnerRadius", "40%");
                    // Tooltips take their text from each data item's Text property, which the
                    // tooltip format below inserts as point.tooltip.
                    seriesCollection.AddAttribute(6, "TooltipMappingName", "Text");
                    seriesCollection.AddAttribute(7, "ChildContent", (RenderFragment)(series =>
                    {
                        series.OpenComponent<AccumulationChartSeriesBorder>(0);
                        series.AddAttribute(1, "Color", ChartBorderColor);
                        series.AddAttribute(2, "Width", 2d);
                        series.CloseComponent();
                        // The label settings also take Name "Text", mapping labels to the same
                        // Text property; Visible, Position and the curved dashed connector are all
                        // applied through this component.
                        series.OpenComponent<AccumulationDataLabelSettings>(3);
                        series.AddAttribute(4, "Name", "Text");
                        series.AddAttribute(5, "Visible", false);
                        series.AddAttribute(6, "Position", labelPosition);
                        series.AddAttribute(7, "ChildContent", (RenderFragment)(labels =>
                        {
                            labels.OpenComponent<AccumulationChartConnector>(0);
                            labels.AddAttribute(1, "Type", ConnectorType.Curve);
                            labels.AddAttribute(2, "Width", 2d);
                            labels.AddAttribute(3, "Length", "15px");
                            labels.AddAttribute(4, "DashArray", "5,3");
                            labels.CloseComponent();
                        }));
                        series.CloseComponent();
                    }));
                    seriesCollection.CloseComponent();
                }));
                chart.CloseComponent();
                chart.OpenComponent<AccumulationChartLegendSettings>(2);
                chart.AddAttribute(3, "Visible", true);
                // toggleLegend controls whether clicking a legend entry hides its slice: enabled
                // for the tag chart, disabled for the wallet-size chart.
                chart.AddAttribute(4, "ToggleVisibility", toggleLegend);
                chart.AddAttribute(5, "EnableHighlight", true);
                chart.CloseComponent();
                chart.OpenComponent<AccumulationChartTooltipSettings>(6);
                chart.AddAttribute(7, "Enable", true);
                chart.AddAttribute(8, "Header", "");
                // The Header is set to an empty string so only the formatted point text appears in
                // the tooltip.
                chart.AddAttribute(9, "Format", "${point.tooltip}");
                chart.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Defines the grid columns in display order: Rank, Address, Tag, three numeric value
        /// columns and Rewards. Sequence numbers 0–29 are unique within this fragment, except
        /// inside the region opened by each RenderValueColumn call.
        /// </summary>
        private void RenderGridColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenDataGridColumn<WalletAddress>>(0);
            builder.AddAttribute(1, "Property", "Rank");
            builder.AddAttribute(2, "Filterable", false);
            builder.AddAttribute(3, "Title", "Rank");
            builder.AddAttribute(4, "FormatString", "{0:0}");
            builder.AddAttribute(5, "Width", "80px;");
            // Rank carries the initial sort, so the grid opens in ascending rank order; it cannot
            // be filtered.
            builder.AddAttribute(6, "SortOrder", SortOrder.Ascending);
            builder.CloseComponent();

            builder.OpenComponent<RadzenDataGridColumn<WalletAddress>>(7);
            builder.AddAttribute(8, "Property", "Address");
            builder.AddAttribute(9, "Title", "ADDRESS");
            builder.AddAttribute(10, "Width", "200px;");
            // The column's filter value is SelectedAddress with Contains, so any substring typed
            // into the filter box narrows the rows.
            builder.AddAttribute(11, "FilterValue", SelectedAddress);
            builder.AddAttribute(12, "FilterOperator", FilterOperator.Contains);
            // Each address cell is a link to that address on the public DAG explorer, opening in a
            // new tab.
            builder.AddAttribute(13, "Template", (RenderFragment<WalletAddress>)(data => cell =>
            {
                cell.OpenComponent<RadzenLink>(0);
                cell.AddAttribute(1, "Path", "https://mainnet.dagexplorer.io/address/" + data.Address);
                cell.AddAttribute(2, "Text", data.Address);
                cell.AddAttribute(3, "target", "_blank");
                cell.CloseComponent();
            }));
            // The custom filter template replaces the built-in filter UI with a text box bound to
            // SelectedAddress. Its Change event calls OnChangeAddress once the edit is committed.
            builder.AddAttribute(14, "FilterTemplate", (RenderFragment<RadzenDataGridColumn<WalletAddress>>)(context => filter =>
            {
                filter.OpenComponent<RadzenTextBox>(0);
                filter.AddAttribute(1, "Placeholder", "Search Address");
                filter.AddAttribute(2, "Style", "width:100%;");
                filter.AddAttribute(3, "Change", EventCallback.Factory.Create<string>(this, OnChangeAddress));
                filter.AddAttribute(4, "Value", SelectedAddress);
                filter.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<string>(this, value => SelectedAddress = value));
                filter.AddAttribute(6, "ValueExpression", (Expression<Func<string>>)(() => SelectedAddress));
                filter.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<RadzenDataGridColumn<WalletAddress>>(15);
            builder.AddAttribute(16, "Property", "Tag");
            builder.AddAttribute(17, "Filterable", true);
            builder.AddAttribute(18, "Title", "Tag");
            builder.AddAttribute(19, "Width", "220px;");
            // The column is typed as a string sequence so the multi-select filter's value, a set
            // of tags, can be matched with Contains against each row's Tag.
            builder.AddAttribute(20, "Type", typeof(IEnumerable<string>));
            builder.AddAttribute(21, "FilterValue", SelectedTags);
            builder.AddAttribute(22, "FilterOperator", FilterOperator.Contains);
            builder.AddAttribute(23, "FilterTemplate", (RenderFragment<RadzenDataGridColumn<WalletAddress>>)(context => filter =>
            {
                // Multi-select dropdown over Tags, bound two-way to SelectedTags. AllowClear lets
                // the user drop every tag at once, and Change calls OnChangeTag.
                filter.OpenComponent<RadzenDropDown<IEnumerable<string>>>(0);
                filter.AddAttribute(1, "Placeholder", "Filter Tags");
                filter.AddAttribute(2, "Style", "width:100%;");
                filter.AddAttribute(3, "Change", EventCallback.Factory.Create<object>(this, OnChangeTag));
                filter.AddAttribute(4, "Data", Tags);
                filter.AddAttribute(5, "AllowClear", true);
                filter.AddAttribute(6, "Multiple", true);
                filter.AddAttribute(7, "Value", SelectedTags);
                filter.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create<IEnumerable<string>>(this,
                    value => SelectedTags = value));
                filter.AddAttribute(9, "ValueExpression", (Expression<Func<IEnumerable<string>>>)(() => SelectedTags));
                filter.CloseComponent();
            }));
            builder.CloseComponent();

            // Shows up to ten decimals, e.g. 1234.5 becomes "1,234.5".
            RenderValueColumn(builder, "Balance", "Balance", "{0:###,##0.##########}", "160px;");
            // Rounds to two decimals with a dollar sign, e.g. 1234.567 becomes "$1,234.57".
            RenderValueColumn(builder, "BalanceUSD", "Usd Value", "{0:$###,##0.##}", "140px;");
            // The "%" specifier multiplies by 100, so a stored fraction of 0.012345 is shown as
            // "1.2345%".
            RenderValueColumn(builder, "SupplyPercentage", "% Supply", "{0:0.####%}", "90px;");

            // Bound to Address only so the column has a property, but filtering is off and the
            // template shows a link instead of the address text.
            builder.OpenComponent<RadzenDataGridColumn<WalletAddress>>(24);
            builder.AddAttribute(25, "Property", "Address");
            builder.AddAttribute(26, "Filterable", false);
            builder.AddAttribute(27, "Title", "Rewards");
            builder.AddAttribute(28, "Width", "120px;");
            builder.AddAttribute(29, "Template", (RenderFragment<WalletAddress>)(data => cell =>
            {
                // The choice follows the selected metagraph, not the row. With RewardsEnabled
                // every row gets a relative link to reward-explorer/{address} in a new tab;
                // otherwise every row shows "Not Available".
                if (SelectedMetagraphObject.RewardsEnabled)
                {
                    cell.OpenElement(0, "a");
                    cell.AddAttribute(1, "href", "reward-explorer/" + data.Address);
                    cell.AddAttribute(2, "target", "_blank");
                    cell.AddAttribute(3, "rel", "noopener");
                    cell.AddContent(4, "View Rewards");
                    cell.CloseElement();
                }
                else
                {
                    // Uses a sequence number (5) distinct from the link branch, so switching
                    // branches replaces the cell content cleanly.
                    cell.AddMarkupContent(5, "<span>Not Available</span>");
                }
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Adds one non-filterable column for a numeric property with the given title, format
        /// string and width. Static because it uses no instance state. The region lets each of its
        /// three calls start sequence numbers at 0.
        /// </summary>
        private static void RenderValueColumn(RenderTreeBuilder builder, string property, string title, string formatString, string width)
        {
            builder.OpenRegion(0);
            builder.OpenComponent<RadzenDataGridColumn<WalletAddress>>(0);
            builder.AddAttribute(1, "Property", property);
            builder.AddAttribute(2, "Filterable", false);
            builder.AddAttribute(3, "Title", title);
            builder.AddAttribute(4, "FormatString", formatString);
            builder.AddAttribute(5, "Width", width);
            builder.CloseComponent();
            builder.CloseRegion();
        }
    }
}
