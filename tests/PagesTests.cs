/*
 * Renders the help, the examples list, each example strategy and the Black-Scholes form, and
 * checks a few shown values.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using OptionsCalcWasm.Pages;
using OptionsCalcWasm.Shared;
using Xunit;

namespace OptionsCalcWasm.Tests
{
    public class PagesTests : OptionsCalcTestContext
    {
        [Fact]
        public void HelpShowsTheManual()
        {
            var cut = Render<Help>();

            Assert.Equal("Help/Manual", cut.Find("h2").TextContent);
            Assert.Equal(8, cut.FindAll("article").Count);
        }

        [Fact]
        public void ExamplesShowSixCardsLinkingToTheirRoutes()
        {
            var cut = Render<Examples>();

            Assert.Equal(new[] { "long_call", "covered_call", "Collar", "short_strangle", "short_iron_condor", "short_butterfly" },
                cut.FindAll(".card a").Select(link => link.GetAttribute("href")));
        }

        /// <summary>
        /// Page type, leg count (counted by edit buttons), and one expected row as price | P/L |
        /// notes, with P/L grouped and to two decimals.
        /// </summary>
        public static TheoryData<Type, int, string> ExamplePages => new()
        {
            { typeof(Long_call), 1, "1.0223 | 0.00 | Breakeven" },
            { typeof(Covered_Call), 2, "1682.75 | 0.00 | Breakeven" },
            { typeof(Collar), 3, "75 | -2,500.00 | Buy Put" },
            { typeof(Short_strangle), 2, "0.9392 | 0.00 | Breakeven" },
            { typeof(Short_Iron_Condor), 4, "1610 | 104.00 | Sell Put" },
            { typeof(Short_Butterfly), 4, "0.72049 | 0.00 | Breakeven" },
            { typeof(Short_Synthetic_Straddle), 3, "0.9767 | 2,284.00 | Buy Spot / Sell Call" },
            { typeof(Long_Synthetic_Straddle), 3, "0.9767 | -2,284.00 | Buy Spot / Buy Put" },
            { typeof(Short_Call_Ladder), 3, "18000 | -800.00 | Buy Call / Actual Price" },
        };

        [Theory]
        [MemberData(nameof(ExamplePages))]
        public void ExampleOpensWithItsLegsAndPayoff(Type page, int legs, string row)
        {
            // DynamicComponent renders the page type passed as data, so one theory covers every
            // example.
            IRenderedComponent<IComponent> cut = Render<DynamicComponent>(parameters => parameters.Add(p => p.Type, page));

            Assert.Equal(legs, cut.FindAll("button .oi-pencil").Count);
            Assert.Contains(row, Rows(cut));
        }

        [Fact]
        public void BlackScholesUIPricesTheOption()
        {
            var cut = Render<BlackScholesUI>();
            // The third input is the days: 365 days with the defaults of 100, 100, 20% and 5% give
            // the one-year prices of 10.45 and 5.57.
            cut.FindAll("form input")[2].Change("365");

            cut.Find("button.btn-primary").Click();
            Assert.Equal("10.45", cut.Find("#optionValue").TextContent);

            cut.Find("select").Change("Put");
            cut.Find("button.btn-primary").Click();
            Assert.Equal("5.57", cut.Find("#optionValue").TextContent);
        }
    }
}
