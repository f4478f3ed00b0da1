using System.Globalization;

namespace OptionsCalculatorLib
{
    /// <summary>
    /// Reads the text copied from the Ava Options platform (the Open Orders table, or a New
    /// Order's text): tab-separated lines, the first naming the columns, then a leg a line.
    /// </summary>
    public static class AvaOptionsOperationsParser
    {
        public static List<Operation> GetOperationsFromAvaOptions(string text)
        {
            var operations = new List<Operation>();
            var lines = (text ?? string.Empty).Split('\n').Select(line => line.Split('\t').Select(cell => cell.Trim()).ToArray()).ToList();
            int Column(params string[] headings) => Array.FindIndex(lines[0], cell => headings.Contains(cell, StringComparer.OrdinalIgnoreCase));
            string Cell(string[] cells, int column) => column >= 0 && column < cells.Length ? cells[column] : string.Empty;

            int instrument = Column("Instrument"), command = Column("Buy/Sell"), type = Column("Call/Put", "Type"),
                amount = Column("Amount"), strike = Column("Strike", "Rate"), premium = Column("Premium"), expiry = Column("Expiry");
            if (Math.Min(Math.Min(command, type), Math.Min(amount, strike)) < 0)
                return operations;

            foreach (var cells in lines.Skip(1))
            {
                // A line without a side, a type, an amount and a strike or rate is not a leg.
                if (!Enum.TryParse(Cell(cells, command), true, out OperationCommand operationCommand)
                    || !Enum.TryParse(Cell(cells, type), true, out OperationType operationType)
                    || !int.TryParse(Cell(cells, amount), NumberStyles.Number, CultureInfo.InvariantCulture, out int volume)
                    || !double.TryParse(Cell(cells, strike), NumberStyles.Number, CultureInfo.InvariantCulture, out double strikeOrPrice))
                    continue;
                double.TryParse(Cell(cells, premium), NumberStyles.Number, CultureInfo.InvariantCulture, out double operationPremium);
                var operation = new Operation(operationCommand, operationType, volume, strikeOrPrice, operationPremium) { Product = Cell(cells, instrument) };
                if (DateTime.TryParseExact(Cell(cells, expiry).Split(' ')[0], new[] { "dd/MM/yyyy", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var expirationDate))
                    operation.ExpirationDate = expirationDate;
                operations.Add(operation);
            }
            return operations;
        }
    }
}
