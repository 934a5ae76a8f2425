/*
 * Renders MainLayout around a StatisticsSnapshotFee chart and flips the theme switch twice. It
 * checks that the section, the footer and the cascaded chart theme change together and then change
 * back. The snapshot fee answer lets the chart load its data inside the layout.
 */
using Galriza.WebAssembly.Components;
using Galriza.WebAssembly.Shared;
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor;

namespace Galriza.WebAssembly.Tests
{
    /// <summary>The layout with its menu, and the light/dark switch that cascades to the page inside.</summary>
    public class LayoutTests : SiteContext
    {
        [Fact]
        public void SwitchTurnsTheLayoutAndThePageDarkAndBackLight()
        {
            Answer($"{DagApi}/snapshotfees", """[{ "timestamp": "2026-12-03T00:00:00", "feeAmount": 1.75 }]""");
            var cut = Render<MainLayout>(p => p.Add(x => x.Body, (RenderFragment)(body =>
            {
                body.OpenComponent<StatisticsSnapshotFee>(0);
                body.CloseComponent();
            })));
            var chart = cut.FindComponent<StatisticsSnapshotFee>();
            Assert.Contains(cut.FindAll("nav a"), a => a.GetAttribute("href") == "wallet-explorer");

            cut.Find(".rz-switch").Click();

            // In dark mode the section gets bg-dark while the footer takes the opposite class,
            // footer-light. The next click restores both.
            Assert.Contains("bg-dark", cut.Find("section").ClassList);
            Assert.Contains("footer-light", cut.Find("footer").ClassList);
            Assert.Equal(Theme.TailwindDark, chart.Instance.ChartTheme);

            cut.Find(".rz-switch").Click();

            Assert.Contains("bg-light", cut.Find("section").ClassList);
            Assert.Contains("footer-dark", cut.Find("footer").ClassList);
            Assert.Equal(Theme.Tailwind, chart.Instance.ChartTheme);
        }
    }
}
