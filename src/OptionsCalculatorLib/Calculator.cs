namespace OptionsCalculatorLib
{
    /// <summary>
    /// Payoff at expiry of a strategy's legs.
    /// </summary>
    public class Calculator
    {
        /// <summary>
        /// Rows evenly spread over [fromPrice, toPrice], plus an annotated row at each strike or
        /// spot price, breakeven and the actual price, sorted by price. A bound of 0 is chosen
        /// from those prices.
        /// </summary>
        public List<CalculationResult> CalculateTablePayoff(IEnumerable<Operation> operations, int steps, int decimals, double fromPrice, double toPrice, double actualPrice, double conversionRate)
        {
            var ops = operations.ToList();
            double Payoff(double price) => ops.Sum(op => op.UnitPL(price) * op.Volume);

            var notes = ops.Select(op => (Price: op.StrikeOrPrice, Note: $"{op.OperationCommand} {op.OperationType}")).ToList();
            // The payoff is a straight line from 0 to the lowest strike, between neighbouring
            // strikes and beyond the highest, so each breakeven is the zero of one of those pieces;
            // a point past the highest strike gives the slope of the last one.
            var kinks = ops.Select(op => op.StrikeOrPrice).Append(0).Distinct().OrderBy(p => p).ToList();
            kinks.Add(kinks[^1] + Math.Max(kinks[^1], 1));
            for (int i = 1; i < kinks.Count; i++)
            {
                double a = kinks[i - 1], b = kinks[i], pa = Payoff(a), pb = Payoff(b);
                if (pa == pb) continue;
                double zero = a - pa * (b - a) / (pb - pa);
                if (zero > a && (zero <= b || i == kinks.Count - 1))
                    notes.Add((zero, "Breakeven"));
            }
            if (actualPrice > 0)
                notes.Add((actualPrice, "Actual Price"));

            double low = notes.Min(n => n.Price), high = notes.Max(n => n.Price);
            double margin = Math.Max((high - low) / 2, high * 0.02);
            if (fromPrice == 0)
                fromPrice = Math.Max(low - margin, 0);
            if (toPrice == 0)
                toPrice = high + margin;

            var rows = new SortedDictionary<double, List<string>>();
            for (int i = 0; i < steps; i++)
                rows.TryAdd(Math.Round(fromPrice + i * (toPrice - fromPrice) / Math.Max(steps - 1, 1), decimals), new List<string>());
            foreach (var (price, note) in notes.Where(n => n.Price >= fromPrice && n.Price <= toPrice))
            {
                double rowPrice = Math.Round(price, decimals);
                if (!rows.TryGetValue(rowPrice, out var rowNotes))
                    rows[rowPrice] = rowNotes = new List<string>();
                if (!rowNotes.Contains(note))
                    rowNotes.Add(note);
            }

            return rows.Select(row => new CalculationResult
            {
                UnderlyingPrice = row.Key,
                // Adding 0.0 turns a rounded -0 into 0.
                PL = Math.Round(Payoff(row.Key) * conversionRate, decimals) + 0.0,
                annotation = string.Join(" / ", row.Value),
                PercChangeOnActualPrice = actualPrice == 0 ? 0 : (row.Key - actualPrice) / actualPrice
            }).ToList();
        }

        /// <summary>
        /// The nearest expiry among the legs, null when none has one.
        /// </summary>
        public DateTime? GetExpirationDate(IEnumerable<Operation> operations)
        {
            return operations.Min(op => op.ExpirationDate);
        }

        public int GetDaysToExpiration(IEnumerable<Operation> operations)
        {
            var expiration = GetExpirationDate(operations);
            return expiration.HasValue ? (expiration.Value.Date - DateTime.Today).Days : 0;
        }
    }
}
