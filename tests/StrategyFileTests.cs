/*
 * Tests the page's file features: pasting order text to add legs, saving and loading a strategy as
 * JSON, and exporting the table as CSV. Saved files are read back from the recorded saveFile
 * interop calls, where the first argument is the name and the second the content.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using OptionsCalculatorLib;
using Xunit;

namespace OptionsCalcWasm.Tests
{
    public class StrategyFileTests : OptionsCalcTestContext
    {
        /// <summary>
        /// Two legs and a Total line, which the parser drops because it has no side. "1,610.00"
        /// parses with its group separator, and the Actual Price column is ignored.
        /// </summary>
        private const string OpenOrders = "Instrument\tBuy/Sell\tCall/Put\tAmount\tStrike\tPremium\tExpiry\tActual Price\n"
            + "Gold\tSell\tPut\t10\t1,610.00\t16.0\t30/12/2026\t1650\n"
            + "Gold\tBuy\tCall\t10\t1700\t8.6\t15/01/2027\t1650\n"
            + "Total\t\t\t20\n";

        private IRenderedComponent<IComponent> RenderCoveredCall() => Render<Pages.Covered_Call>();

        private string SavedFile(string name) =>
            (string)JSInterop.Invocations.Single(call => call.Identifier == "saveFile" && (string)call.Arguments[0] == name).Arguments[1];

        [Fact]
        public void PastedOrdersBecomeLegsAndSetTheProduct()
        {
            var cut = RenderCoveredCall();

            Click(cut, "From Ava Options");
            cut.Find(".modal textarea").Change(OpenOrders);
            Click(cut, "Ok");

            // The pasted legs join the page's two legs, and Instrument sets the product. The chart
            // title counts the days to the nearer expiry.
            Assert.Equal(4, cut.FindAll("button .oi-pencil").Count);
            Assert.Equal("Gold", Setting(cut, 0).GetAttribute("value"));
            Assert.Contains("Sell Put", Rows(cut).Single(row => row.StartsWith("1610 |")));
            Assert.Contains($"Payoff at 30/12/2026 - {(new DateTime(2026, 12, 30) - DateTime.Today).Days} days", cut.FindComponent<Plotly.Blazor.PlotlyChart>().Instance.Layout.Title.Text);

            Click(cut, "From Ava Options");
            // Text without side, type or strike columns adds nothing.
            cut.Find(".modal textarea").Change("Instrument\tAmount\nGold\t10");
            Click(cut, "Ok");
            Assert.Equal(4, cut.FindAll("button .oi-pencil").Count);
        }

        [Fact]
        public void SaveDownloadsTheStrategyAndItsSettings()
        {
            var cut = RenderCoveredCall();
            // Disabling the first leg and choosing 7 steps must both reach the saved file, with
            // the untouched bounds saved as Auto.
            cut.Find("tbody input[type=checkbox]").Change(true);
            Setting(cut, 5).Change("7");

            Click(cut, "Save");
            cut.Find(".modal input").Change("mine");
            Click(cut, "Ok");

            var saved = SerializationUtility.GetConfiguration(SavedFile("mine_data.json"));
            Assert.Equal(7, saved.Steps);
            Assert.Equal("Auto", saved.MinRange);
            Assert.Equal(new[] { true, false }, saved.OptionsInput.Select(op => op.IsDisabled));
            Assert.Equal(27.25, saved.OptionsInput[1].Premium);
        }

        [Fact]
        public void LoadReplacesTheStrategyAndItsSettings()
        {
            var cut = RenderCoveredCall();
            // The file brings its own legs, with the call disabled, and settings. The table is
            // computed from the put alone: 1500 to 1700 in three steps, plus the strike, the
            // breakeven and the actual price. P/L is doubled by rate 2, so at 1500 it is −(110 −
            // 16) × 10 × 2 = −1880.
            var file = new OperationsConfiguration
            {
                MinRange = "1500", MaxRange = "1700", Steps = 3, ActualPrice = 1650, ConversionRate = 2, Product = "Gold",
                OptionsInput = AvaOptionsOperationsParser.GetOperationsFromAvaOptions(OpenOrders)
            };
            file.OptionsInput[1].IsDisabled = true;

            Click(cut, "Load");
            cut.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText(SerializationUtility.SerializeConfiguration(file), "gold_data.json"));

            Assert.Equal(2, cut.FindAll("button .oi-pencil").Count);
            Assert.Equal(new[] { "Gold", "1500", "1700", "1650", "2", "3" }, cut.FindAll("form")[0].QuerySelectorAll("input").Select(input => input.GetAttribute("value")));
            Assert.Equal(new[] { "1500 | -1,880.00 |", "1594 | 0.00 | Breakeven", "1600 | 120.00 |", "1610 | 320.00 | Sell Put", "1650 | 320.00 | Actual Price", "1700 | 320.00 |" }, Rows(cut));
            Assert.Contains(JSInterop.Invocations, call => call.Identifier == "openFilePicker");
        }

        [Fact]
        public void ExportWritesTheTableWithTheChosenSeparators()
        {
            var cut = Render<Pages.Long_call>();
            // The second form holds the export separators: ';' between fields and ',' before
            // decimals.
            cut.FindAll("form")[1].QuerySelectorAll("input")[0].Change(";");
            cut.FindAll("form")[1].QuerySelectorAll("input")[1].Change(",");

            Click(cut, "Export to CSV/Excel");

            var lines = SavedFile("_results.csv").Split(Environment.NewLine);
            Assert.Equal("Underlying Price;Profit/Loss;Notes;Actual Price Delta", lines[0]);
            // Numbers use ',' as the decimal point, and there is one line for each table row plus
            // the heading.
            Assert.StartsWith("1,0223;0;Breakeven;-0,0170192", lines.Single(line => line.Contains("Breakeven")));
            Assert.Equal(1 + Rows(cut).Count, lines.Count(line => line.Length > 0));
        }
    }
}
