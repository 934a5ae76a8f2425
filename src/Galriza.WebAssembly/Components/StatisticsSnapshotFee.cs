/*
 * Renders the daily snapshot-fee view with the same loading and failure handling as the count
 * view, driven by the inherited SnapshotsFee and IsFailure. Once SnapshotsFee is set, it shows a
 * heading and, for a non-empty sequence, a sentence with the summed fee followed by a Syncfusion
 * line chart. The markup constants match the count view's but are internal, so other code in the
 * assembly can reference them. BuildChartContent is handed to the chart as ChildContent and adds a
 * date X axis, a Y axis with its lower bound at zero, tooltips and one line series. That series
 * reads Timestamp and FeeAmount from each item.
 */
using Galriza.WebAssembly.Model;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Microsoft.JSInterop;
using Syncfusion.Blazor.Charts;
using Syncfusion.Blazor.DataVizCommon;

namespace Galriza.WebAssembly.Components
{
    public class StatisticsSnapshotFee : StatisticsSnapshotFeeBase
    {
        internal const string LoadingMessage = "<div class=\"row gx-5 justify-content-center\"><div class=\"col-lg-4 justify-content-center\"><em>Loading data. This can take some time..</em></div></div>\n    ";

        internal const string Spacer = "<div class=\"row gx-5\">&nbsp;</div>";

        internal const string LoadingSpinner = "<div class=\"row gx-5 justify-content-center\"><div class=\"col-lg-2 justify-content-center\"><svg version=\"1.1\" id=\"L7\" xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" x=\"0px\" y=\"0px\" viewBox=\"0 0 100 100\" enable-background=\"new 0 0 100 100\" xml:space=\"preserve\"><path fill=\"#000\" d=\"M31.6,3.5C5.9,13.6-6.6,42.7,3.5,68.4c10.1,25.7,39.2,38.3,64.9,28.1l-3.1-7.9c-21.3,8.4-45.4-2-53.8-23.3\n                    c-8.4-21.3,2-45.4,23.3-53.8L31.6,3.5z\"><animateTransform attributeName=\"transform\" attributeType=\"XML\" type=\"rotate\" dur=\"2s\" from=\"0 50 50\" to=\"360 50 50\" repeatCount=\"indefinite\"></animateTransform></path>\n            <path fill=\"#000\" d=\"M42.3,39.6c5.7-4.3,13.9-3.1,18.1,2.7c4.3,5.7,3.1,13.9-2.7,18.1l4.1,5.5c8.8-6.5,10.6-19,4.1-27.7\n                    c-6.5-8.8-19-10.6-27.7-4.1L42.3,39.6z\"><animateTransform attributeName=\"transform\" attributeType=\"XML\" type=\"rotate\" dur=\"1s\" from=\"0 50 50\" to=\"-360 50 50\" repeatCount=\"indefinite\"></animateTransform></path>\n            <path fill=\"#000\" d=\"M82,35.7C74.1,18,53.4,10.1,35.7,18S10.1,46.6,18,64.3l7.6-3.4c-6-13.5,0-29.3,13.5-35.3s29.3,0,35.3,13.5\n                    L82,35.7z\"><animateTransform attributeName=\"transform\" attributeType=\"XML\" type=\"rotate\" dur=\"2s\" from=\"0 50 50\" to=\"360 50 50\" repeatCount=\"indefinite\"></animateTransform></path></svg></div></div>";

        internal const string FailureMessage = "<div class=\"row gx-5 justify-content-center\"><div class=\"col-lg-6 justify-content-center\"><span style=\"color:red !important\"><b>Uh-Oh... Looks like something went wrong.. The data could not be loaded</b></span></div></div>";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Null means nothing has arrived yet; IsFailure chooses the red error message over the
            // loading text and spinner.
            if (SnapshotsFee == null)
            {
                if (IsFailure)
                {
                    builder.AddMarkupContent(47, FailureMessage);
                    return;
                }

                // The loading branch uses its own fixed sequence numbers, separate from the data
                // branch, so Blazor can diff each call site consistently across renders.
                builder.AddMarkupContent(44, LoadingMessage);
                builder.AddMarkupContent(45, Spacer + "\n    ");
                builder.AddMarkupContent(46, LoadingSpinner);
                return;
            }

            builder.AddMarkupContent(0, "<h2>Snapshot Fees By Day</h2>\n    ");
            builder.AddMarkupContent(1, Spacer);

            // With an empty sequence, only the heading and spacer render, so no total of 0 and no
            // blank chart appear.
            if (SnapshotsFee.Count() <= 0)
            {
                return;
            }

            builder.OpenElement(2, "p");
            builder.AddMarkupContent(3, "\n            Total Snapshot Fees consumed: ");
            builder.OpenElement(4, "strong");
            // This sums FeeAmount over every item and formats the result with the custom format
            // "0", which rounds away the fraction: fees of 10.4 and 2.2 total 12.6 and print as
            // 13. AddContent escapes this text, unlike the raw markup calls above.
            builder.AddContent(5, SnapshotsFee.Sum(x => x.FeeAmount).ToString("0"));
            builder.AddContent(6, " $DAG");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(7, "\n        ");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "control-section");
            builder.AddAttribute(10, "align", "center");
            builder.OpenComponent<SfChart>(11);
            builder.AddAttribute(12, "Title", "");
            builder.AddAttribute(13, "Theme", ChartTheme);
            builder.AddAttribute(14, "Background", ChartBackgroundColor);
            // BuildChartContent is passed as a RenderFragment, so the chart's child components are
            // built when SfChart renders its content.
            builder.AddAttribute(15, "ChildContent", (RenderFragment)BuildChartContent);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(42, "\n        ");
            builder.AddMarkupContent(43, Spacer);
        }

        private void BuildChartContent(RenderTreeBuilder chart)
        {
            // The X axis treats timestamps as date categories labelled year-month-day at a 45
            // degree slant, and it hides labels that would intersect.
            chart.OpenComponent<ChartPrimaryXAxis>(16);
            chart.AddAttribute(17, "LabelFormat", "yyyy-MM-dd");
            chart.AddAttribute(18, "Format", "yyyy-MM-dd");
            chart.AddAttribute(19, "LabelRotation", 45d);
            chart.AddAttribute(20, "LabelIntersectAction", LabelIntersectAction.Hide);
            chart.AddAttribute(21, "ValueType", Syncfusion.Blazor.Charts.ValueType.DateTimeCategory);
            chart.AddAttribute(22, "ChildContent", (RenderFragment)(axis =>
            {
                axis.OpenComponent<ChartAxisMajorGridLines>(23);
                // A width of 0 removes the major grid lines along the X axis.
                axis.AddAttribute(24, "Width", 0d);
                axis.CloseComponent();
                axis.AddMarkupContent(25, "\n                    ");
                axis.OpenComponent<ChartAxisLabelStyle>(26);
                axis.AddAttribute(27, "Size", "11px");
                axis.CloseComponent();
            }));
            chart.CloseComponent();
            chart.AddMarkupContent(28, "\n                ");

            chart.OpenComponent<ChartPrimaryYAxis>(29);
            // This fixes the lower bound of the fee axis at zero and leaves the upper bound to the
            // chart.
            chart.AddAttribute(30, "Minimum", 0);
            chart.CloseComponent();
            chart.AddMarkupContent(31, "\n                ");

            chart.OpenComponent<ChartTooltipSettings>(32);
            chart.AddAttribute(33, "Enable", true);
            chart.CloseComponent();
            chart.AddMarkupContent(34, "\n                ");

            chart.OpenComponent<ChartSeriesCollection>(35);
            chart.AddAttribute(36, "ChildContent", (RenderFragment)(series =>
            {
                series.OpenComponent<ChartSeries>(37);
                // The series binds to the same SnapshotsFee sequence that the total was summed
                // from, so the chart and the printed figure cover the same items. XName and YName
                // are looked up by name on each item at run time.
                series.AddAttribute(38, "DataSource", SnapshotsFee);
                series.AddAttribute(39, "XName", "Timestamp");
                series.AddAttribute(40, "YName", "FeeAmount");
                series.AddAttribute(41, "Type", ChartSeriesType.Line);
                series.CloseComponent();
            }));
            chart.CloseComponent();
        }
    }
}
