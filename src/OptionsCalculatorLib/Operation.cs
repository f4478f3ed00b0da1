namespace OptionsCalculatorLib
{
    public enum OperationCommand { Buy, Sell }

    public enum OperationType { Call, Put, Spot }

    /// <summary>
    /// One leg of a strategy: an option (Call or Put) at a strike, or a Spot trade at a price.
    /// </summary>
    public class Operation
    {
        public Operation(OperationCommand operationCommand, OperationType operationType, int volume, double strikeOrPrice, double premium)
        {
            OperationCommand = operationCommand;
            OperationType = operationType;
            Volume = volume;
            StrikeOrPrice = strikeOrPrice;
            Premium = premium;
        }

        public OperationCommand OperationCommand { get; set; }
        public OperationType OperationType { get; set; }
        public int Volume { get; set; }
        public double StrikeOrPrice { get; set; }
        public double Premium { get; set; }
        public bool IsDisabled { get; set; }
        public string Product { get; set; }
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Profit or loss of one unit at expiry, with the underlying at the given price; a Spot
        /// leg is worth the price itself, an option its intrinsic value.
        /// </summary>
        public double UnitPL(double price)
        {
            double value = OperationType switch
            {
                OperationType.Call => Math.Max(price - StrikeOrPrice, 0),
                OperationType.Put => Math.Max(StrikeOrPrice - price, 0),
                _ => price - StrikeOrPrice
            };
            double pl = value - Premium;
            return OperationCommand == OperationCommand.Buy ? pl : -pl;
        }
    }
}
