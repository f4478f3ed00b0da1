/*
 * Maps instrument names to quote-service symbols, builds the chart request URL for one, and reads
 * the last price from the JSON reply. Call IsValidInstrument before GetBaseURI, because its
 * indexer throws on an unknown name.
 */
using System.Text.Json;

namespace OptionsCalculatorLib
{
    /// <summary>
    /// The last price of a product from a public quote service.
    /// </summary>
    public static class PriceFeeder
    {
        // Instrument names as the Ava Options import gives them, to the quote service's symbols.
        private static readonly Dictionary<string, string> Symbols = new(StringComparer.OrdinalIgnoreCase)
        {
            ["EUR/USD"] = "EURUSD=X",
            ["GBP/USD"] = "GBPUSD=X",
            ["USD/JPY"] = "USDJPY=X",
            ["AUD/USD"] = "AUDUSD=X",
            ["USD/CHF"] = "USDCHF=X",
            ["USD/CAD"] = "USDCAD=X",
            ["EUR/GBP"] = "EURGBP=X",
            ["Gold"] = "GC=F",
            ["Silver"] = "SI=F",
            ["S&P 500"] = "^GSPC",
            ["NASDAQ 100"] = "^NDX",
            ["DAX"] = "^GDAXI"
        };

        public static bool IsValidInstrument(string product)
        {
            // Null gives false instead of throwing; trimming lets names with stray spaces still
            // match, in any letter case.
            return product != null && Symbols.ContainsKey(product.Trim());
        }

        public static string GetBaseURI(string product)
        {
            return "https://query1.finance.yahoo.com/v8/finance/chart/" + Symbols[product.Trim()];
        }

        public static double ParseJsonResponse(string json)
        {
            using var document = JsonDocument.Parse(json);
            // Reads chart.result[0].meta.regularMarketPrice; GetProperty throws if any step is
            // missing, and an empty result array throws too.
            return document.RootElement.GetProperty("chart").GetProperty("result")[0]
                .GetProperty("meta").GetProperty("regularMarketPrice").GetDouble();
        }
    }
}
