/*
 * Drives the main calculator page through its markup: the settings inputs, the leg dialog, the row
 * buttons and Update Payoff. It then reads the payoff table, the chart layout and the quote
 * requests that the test context records. Most tests start from a range of 90 to 110 and one
 * bought call.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Plotly.Blazor;
using Xunit;

namespace OptionsCalcWasm.Tests
{
    public class CalculatorPageTests : OptionsCalcTestContext
    {
        private IRenderedComponent<IComponent> RenderWithCall()
        {
            IRenderedComponent<IComponent> cut = Render<Pages.Index>();
            // Settings inputs by position: 0 product, 1 and 2 the bounds, 3 actual price, 4
            // conversion rate, 5 steps.
            Setting(cut, 1).Change("90");
            Setting(cut, 2).Change("110");
            AddLeg(cut, "Buy", "Call", 10, 100, 5);
            return cut;
        }

        [Fact]
        public void AddedLegShowsItsPayoffAndStrikeLine()
        {
            var cut = RenderWithCall();

            var rows = Rows(cut);
            // Ten calls at 100 for 5 lose 10 × 5 = 50 below the strike, break even at 105 and make
            // 50 at 110. The chart gets a vertical line at the strike.
            Assert.Equal("90 | -50.00 |", rows[0]);
            Assert.Contains("100 | -50.00 | Buy Call", rows);
            Assert.Contains("105 | 0.00 | Breakeven", rows);
            Assert.Equal("110 | 50.00 |", rows[^1]);
            var layout = cut.FindComponent<PlotlyChart>().Instance.Layout;
            Assert.Contains(layout.Shapes, shape => (double?)shape.X0 == 100 && (double?)shape.X1 == 100);
        }

        [Fact]
        public void EditAndDeleteChangeThePayoff()
        {
            var cut = RenderWithCall();

            cut.Find("button .oi-pencil").ParentElement.Click();
            // The dialog's first number is the volume: 20 contracts double the loss at 90, and
            // editing keeps one leg.
            cut.FindAll(".modal input[type=number]")[0].Change("20");
            Click(cut, "Ok");
            Assert.Equal("90 | -100.00 |", Rows(cut)[0]);
            Assert.Single(cut.FindAll("button .oi-pencil"));

            cut.Find("button .oi-trash").ParentElement.Click();
            Assert.Empty(Rows(cut));
            Assert.Contains("No Data", cut.Markup);
        }

        [Fact]
        public void DisabledLegStopsCountingOnUpdatePayoff()
        {
            var cut = RenderWithCall();
            AddLeg(cut, "Sell", "Put", 10, 100, 5);
            // The sold put at 100 for 5 adds −50 at 90.
            Assert.Equal("90 | -100.00 |", Rows(cut)[0]);

            // After Update Payoff the disabled put no longer counts, and only one strike line is
            // left at 100.
            cut.FindAll("tbody input[type=checkbox]")[1].Change(true);
            Click(cut, "Update Payoff");

            Assert.Equal("90 | -50.00 |", Rows(cut)[0]);
            Assert.Single(cut.FindComponent<PlotlyChart>().Instance.Layout.Shapes, shape => (double?)shape.X0 == 100);
        }

        [Fact]
        public void SettingsTakeEffectOnUpdatePayoff()
        {
            var cut = RenderWithCall();
            Setting(cut, 0).Change("EUR/GBP");
            Setting(cut, 3).Change("104");
            Setting(cut, 5).Change("3");
            Assert.Equal("EUR/GBP Price", cut.Find("table.table-bordered th").TextContent);

            Click(cut, "Update Payoff");
            // Actual price 104 adds a row at 10 × (4 − 5) = −10. EUR/GBP puts P/L in GBP, and a
            // typed price makes no quote request.
            Assert.Equal(new[] { "90 | -50.00 |", "100 | -50.00 | Buy Call", "104 | -10.00 | Actual Price", "105 | 0.00 | Breakeven", "110 | 50.00 |" }, Rows(cut));
            Assert.Equal("Profit/Loss (GBP)", cut.FindAll("table.table-bordered th")[1].TextContent);
            Assert.Empty(RequestedUrls);

            Setting(cut, 4).Change("2");
            Click(cut, "Update Payoff");
            // A rate of 2 doubles P/L and drops the currency, as CurrencyRetriever does for any
            // rate but 1.
            Assert.Equal("90 | -100.00 |", Rows(cut)[0]);
            Assert.Equal("Profit/Loss", cut.FindAll("table.table-bordered th")[1].TextContent);
        }

        [Fact]
        public void ClearAllEmptiesTheStrategyAndResetsTheSettings()
        {
            var cut = RenderWithCall();
            Setting(cut, 4).Change("2");

            Click(cut, "Clear All");

            Assert.Contains("No Data", cut.Markup);
            Assert.Empty(Rows(cut));
            // Product empty, Auto bounds, actual price 0, rate 1 and 10 steps.
            Assert.Equal(new[] { "", "Auto", "Auto", "0", "1", "10" }, cut.FindAll("form")[0].QuerySelectorAll("input").Select(input => input.GetAttribute("value")));
        }

        [Fact]
        public void ActualPriceIsFetchedOnlyForAKnownProduct()
        {
            var cut = RenderWithCall();
            Setting(cut, 0).Change("Unknown");
            Click(cut, "Update Payoff");
            // An unknown product makes no request. EUR/USD asks the proxy once, and the answer's
            // price fills the actual price input and the chart's third trace.
            Assert.Empty(RequestedUrls);

            Setting(cut, 0).Change("EUR/USD");
            Click(cut, "Update Payoff");

            Assert.Equal("http://127.0.0.1:5100/?https%3A%2F%2Fquery1.finance.yahoo.com%2Fv8%2Ffinance%2Fchart%2FEURUSD%3DX", Assert.Single(RequestedUrls));
            Assert.Equal("1.0825", Setting(cut, 3).GetAttribute("value"));
            var actualPriceTrace = (Plotly.Blazor.Traces.Scatter)cut.FindComponent<PlotlyChart>().Instance.Data[2];
            Assert.Equal(1.0825, Assert.Single(actualPriceTrace.X));
        }
    }
}
