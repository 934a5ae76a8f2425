// Stand-in for Syncfusion's Blazor charts and progress bar (Syncfusion.Blazor.*), which the package registry here does not serve.
// It holds only what the site names. Each component declares the parameters it reads and keeps the others in one dictionary;
// a chart renders its title and child content, a series renders its data source as a plain table of its XName and YName values,
// and the progress bar renders a bar whose width is Value %. It draws no chart.
using System.Collections;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor
{
    public enum Theme { Bootstrap5, Bootstrap5Dark, BootstrapDark, Tailwind, TailwindDark }
}

namespace Syncfusion.Blazor.DataVizCommon
{
    /// <summary>Base of every stand-in component: renders its child content, keeps the parameters it does not read.</summary>
    public abstract class DataVizComponent : ComponentBase
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter(CaptureUnmatchedValues = true)]
        public Dictionary<string, object> OtherParameters { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddContent(0, ChildContent);
        }
    }
}

namespace Syncfusion.Blazor.Charts
{
    using Syncfusion.Blazor.DataVizCommon;

    public enum ChartSeriesType { Line, Column, StackingColumn }
    public enum LabelIntersectAction { Hide }
    public enum ValueType { DateTimeCategory, Category }
    public enum AccumulationLabelPosition { Inside, Outside }
    public enum ConnectorType { Curve }

    public class SfChart : DataVizComponent
    {
        [Parameter]
        public string Title { get; set; }

        /// <summary>
        /// Renders a div holding only the title and the child content, while Syncfusion's SfChart
        /// draws the chart as SVG.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "chart");
            if (!string.IsNullOrEmpty(Title))
            {
                builder.OpenElement(2, "h5");
                builder.AddContent(3, Title);
                builder.CloseElement();
            }
            builder.AddContent(4, ChildContent);
            builder.CloseElement();
        }
    }

    public class SfAccumulationChart : SfChart { }

    public class ChartSeries : DataVizComponent
    {
        [Parameter]
        public IEnumerable<object> DataSource { get; set; }

        [Parameter]
        public string XName { get; set; }

        [Parameter]
        public string YName { get; set; }

        [Parameter]
        public string Name { get; set; }

        /// <summary>
        /// Writes each point as a table row holding its XName and YName values instead of plotting
        /// it, and a name that matches no public property of the point gives an empty cell.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "table");
            builder.AddAttribute(1, "class", "chart-series");
            if (!string.IsNullOrEmpty(Name))
            {
                builder.OpenElement(2, "caption");
                builder.AddContent(3, Name);
                builder.CloseElement();
            }
            foreach (var point in DataSource ?? Enumerable.Empty<object>())
            {
                builder.OpenElement(4, "tr");
                AddCell(builder, point, XName);
                AddCell(builder, point, YName);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddContent(5, ChildContent);
        }

        private static void AddCell(RenderTreeBuilder builder, object point, string name)
        {
            object value = point.GetType().GetProperty(name)?.GetValue(point);
            builder.OpenElement(6, "td");
            builder.AddContent(7, value is DateTime date ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture));
            builder.CloseElement();
        }
    }

    public class AccumulationChartSeries : ChartSeries { }

    public class ChartPrimaryXAxis : DataVizComponent { }
    public class ChartPrimaryYAxis : DataVizComponent { }
    public class ChartAxisMajorGridLines : DataVizComponent { }
    public class ChartAxisLabelStyle : DataVizComponent { }
    public class ChartTooltipSettings : DataVizComponent { }
    public class ChartSeriesCollection : DataVizComponent { }
    public class AccumulationChartSeriesCollection : DataVizComponent { }
    public class AccumulationChartSeriesBorder : DataVizComponent { }
    public class AccumulationDataLabelSettings : DataVizComponent { }
    public class AccumulationChartConnector : DataVizComponent { }
    public class AccumulationChartLegendSettings : DataVizComponent { }
    public class AccumulationChartTooltipSettings : DataVizComponent { }
}

namespace Syncfusion.Blazor.ProgressBar
{
    using Syncfusion.Blazor.DataVizCommon;

    public enum ProgressType { Linear }

    public class SfProgressBar : DataVizComponent
    {
        [Parameter]
        public double Value { get; set; }

        /// <summary>
        /// Renders two nested divs, the inner one with a width of Value percent, instead of the SVG
        /// bar that Syncfusion's SfProgressBar draws.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "progress");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "progress-bar");
            builder.AddAttribute(4, "style", FormattableString.Invariant($"width: {Value:0.##}%"));
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
