/*
 * Checks the library's rules directly, without a page: the payoff table's auto range, notes and
 * sums, breakevens, the nearest expiry, how the parser treats text, and Black-Scholes prices. Each
 * test builds Operation values and reads the returned rows or values.
 */
using OptionsCalculatorLib;
using Xunit;

namespace OptionsCalcWasm.Tests
{
    public class CalculationRulesTests
    {
        /// <summary>
        /// Three steps, five decimals, no actual price and a rate of 1, so P/L is the plain payoff.
        /// </summary>
        private static List<CalculationResult> Payoff(double from, double to, params Operation[] operations) =>
            new Calculator().CalculateTablePayoff(operations, 3, 5, from, to, 0, 1);

        [Fact]
        public void AutoRangeShowsEveryStrikeAndBreakeven()
        {
            // A put sold at 50 for 5 and a spot bought at 60 break even at 55.
            var rows = Payoff(0, 0, new Operation(OperationCommand.Sell, OperationType.Put, 1, 50, 5), new Operation(OperationCommand.Buy, OperationType.Spot, 1, 60, 0));

            // With both bounds 0 the range comes from the notes: low 50, high 60, margin max(5,
            // 1.2) = 5, so the range is 45 to 65. The rows are 45, 50, 55, 60 and 65, and the
            // breakeven falls on the middle step.
            Assert.Equal(new[] { "Sell Put", "Breakeven", "Buy Spot" }, rows.Where(row => row.annotation != "").Select(row => row.annotation));
            Assert.Equal(55, rows.Single(row => row.annotation == "Breakeven").UnderlyingPrice);
            Assert.True(rows[0].UnderlyingPrice < 50 && rows[^1].UnderlyingPrice > 60);
            Assert.Equal(rows.OrderBy(row => row.UnderlyingPrice), rows);
        }

        [Fact]
        public void LegsAddUpAtEachPriceTimesVolumeAndConversionRate()
        {
            var operations = new[]
            {
                new Operation(OperationCommand.Sell, OperationType.Call, 2, 100, 3),
                new Operation(OperationCommand.Buy, OperationType.Put, 1, 90, 1),
                new Operation(OperationCommand.Sell, OperationType.Spot, 1, 95, 0),
            };

            // Two steps give only the rows 80 and 120. The strikes 90, 95 and 100 add rows, 120 is
            // annotated as the actual price, and the only breakeven is 100, where the piece from
            // 95 falls from 5 to 0.
            var rows = new Calculator().CalculateTablePayoff(operations, 2, 5, 80, 120, 120, 0.5);

            Assert.Equal(new[] { 80.0, 90, 95, 100, 120 }, rows.Select(row => row.UnderlyingPrice));
            Assert.Equal(new[] { "", "Buy Put", "Sell Spot", "Sell Call / Breakeven", "Actual Price" }, rows.Select(row => row.annotation));
            // At 80: calls +6, put 10 - 1, spot +15: 30, halved; at 120: calls 6 - 40, put -1, spot -25: -60, halved.
            Assert.Equal(new[] { 15, 5, 2.5, 0, -30 }, rows.Select(row => row.PL));
            // (80 − 120) / 120 = −1/3.
            Assert.Equal(-1 / 3.0, rows[0].PercChangeOnActualPrice, 10);
        }

        [Fact]
        public void BreakevenBeyondTheHighestStrikeIsFound()
        {
            // A single kink at 1.015 means the breakeven lies on the last piece, up to 2.03, at
            // 1.015 + 0.0073 = 1.0223.
            var rows = Payoff(0, 0, new Operation(OperationCommand.Buy, OperationType.Call, 1, 1.015, 0.0073));

            Assert.Equal(1.0223, rows.Single(row => row.annotation == "Breakeven").UnderlyingPrice);
            Assert.Equal(0, rows.Single(row => row.annotation == "Breakeven").PL);
        }

        [Fact]
        public void ExpirationIsTheNearestOneOrNone()
        {
            var calculator = new Calculator();
            var near = new Operation(OperationCommand.Buy, OperationType.Call, 1, 1, 0) { ExpirationDate = DateTime.Today.AddDays(3) };
            var far = new Operation(OperationCommand.Buy, OperationType.Call, 1, 1, 0) { ExpirationDate = DateTime.Today.AddDays(9) };
            var spot = new Operation(OperationCommand.Buy, OperationType.Spot, 1, 1, 0);

            // Min over nullable dates passes over the spot leg's null, so the leg three days out
            // wins. With no dates at all the result is null.
            Assert.Equal(near.ExpirationDate, calculator.GetExpirationDate(new[] { far, spot, near }));
            Assert.Equal(3, calculator.GetDaysToExpiration(new[] { far, spot, near }));
            Assert.Null(calculator.GetExpirationDate(new[] { spot }));
        }

        /// <summary>
        /// Null or empty text has no headings. A first line that is itself a leg matches no
        /// heading, and the last text lacks a Call/Put or Type column, so parsing stops before any
        /// row.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("Buy\tCall\t10\t100")]
        [InlineData("Instrument\tBuy/Sell\tAmount\tStrike\nGold\tBuy\t10\t100")]
        public void TextWithoutLegsGivesNoOperations(string text)
        {
            Assert.Empty(AvaOptionsOperationsParser.GetOperationsFromAvaOptions(text));
        }

        [Fact]
        public void ParserFindsColumnsByHeadingAndSkipsOtherLines()
        {
            // Headings may come in any order or case, Rate serves as Strike, and "100,000" reads
            // as 100000. The "Pending" line has no side, and with no Premium or Expiry column the
            // leg gets 0 and null.
            var operations = AvaOptionsOperationsParser.GetOperationsFromAvaOptions(
                "Rate\tAmount\ttype\tBuy/Sell\tInstrument\r\n0.9767\t100,000\tSpot\tSell\tEUR/USD\r\nPending\t\t\t\t\r\n");

            var operation = Assert.Single(operations);
            Assert.Equal((OperationCommand.Sell, OperationType.Spot, 100000, 0.9767, 0.0, "EUR/USD", (DateTime?)null),
                (operation.OperationCommand, operation.OperationType, operation.Volume, operation.StrikeOrPrice, operation.Premium, operation.Product, operation.ExpirationDate));
        }

        [Fact]
        public void BlackScholesPricesCallPutAndExpiry()
        {
            // Spot 100, strike 100, one year, 20% and 5%. Call minus put is 100·(1 − e^−0.05) ≈
            // 4.877, and at 0 days only intrinsic value is left.
            Assert.Equal(10.4506, BlackScholes.Price(OperationType.Call, 100, 100, 365, 0.2, 0.05), 4);
            Assert.Equal(5.5735, BlackScholes.Price(OperationType.Put, 100, 100, 365, 0.2, 0.05), 4);
            Assert.Equal(10, BlackScholes.Price(OperationType.Call, 110, 100, 0, 0.2, 0.05));
            Assert.Equal(0, BlackScholes.Price(OperationType.Put, 110, 100, 0, 0.2, 0.05));
        }
    }
}
