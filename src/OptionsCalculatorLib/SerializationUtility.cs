/*
 * Turns a strategy and its settings into JSON and back with System.Text.Json, and writes the
 * payoff table as CSV text. The JSON that SerializeConfiguration writes is what GetConfiguration
 * reads, as the save and load tests check.
 */
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace OptionsCalculatorLib
{
    public static class SerializationUtility
    {
        public static string SerializeConfiguration(OperationsConfiguration configuration)
        {
            return JsonSerializer.Serialize(configuration);
        }

        public static OperationsConfiguration GetConfiguration(string json)
        {
            return JsonSerializer.Deserialize<OperationsConfiguration>(json);
        }

        /// <summary>
        /// A heading line, then a line per row; numbers are written with the given decimal separator.
        /// </summary>
        public static string ExportResultsToCsv(IEnumerable<CalculationResult> results, string fieldSeparator, string decimalSeparator)
        {
            // Invariant formatting always writes '.' as the decimal point, which is then swapped:
            // with ',' the value 1.0223 becomes 1,0223.
            string Number(double value) => value.ToString(CultureInfo.InvariantCulture).Replace(".", decimalSeparator);
            var csv = new StringBuilder();
            csv.AppendLine(string.Join(fieldSeparator, "Underlying Price", "Profit/Loss", "Notes", "Actual Price Delta"));
            foreach (var result in results)
                csv.AppendLine(string.Join(fieldSeparator, Number(result.UnderlyingPrice), Number(result.PL), result.annotation, Number(result.PercChangeOnActualPrice)));
            return csv.ToString();
        }
    }
}
