/*
 * Keeps a working list of option operations, computes a payoff table from the enabled ones through
 * Calculator, and draws it as a Plotly chart with profit, loss and current-price traces. Every
 * edit path (add or edit through AddOperation, delete, clear, pasted import, JSON file load)
 * changes optionsList and then calls UpdatePayoff. UpdatePayoff may fetch the current price,
 * refills calculationResults and builds the title, then calls UpdateGraph. UpdateGraph picks a
 * subset of rows and hands arrays to AddScatter, which rebuilds the shared layout and asks the
 * chart to React. newOperation is one edit buffer shared by SelectOperation and AddOperation.
 */
using Plotly.Blazor;
using OptionsCalculatorLib;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using Plotly.Blazor.Traces;
using Plotly.Blazor.LayoutLib;
using System.Net.Http;
using System.Net;

namespace OptionsCalcWasm.Shared
{
    public partial class OptionColorUI : ComponentBase
    {
        /// <summary>
        /// Used only in UpdatePayoff, to fetch the current price when none is set.
        /// </summary>
        [Inject]
        HttpClient Http { get; set; }

        [Inject] IJSRuntime js { get; set; }

        /// <summary>
        /// Read for the "PriceProxyUrl" key when a price is fetched.
        /// </summary>
        [Inject] IConfiguration Configuration { get; set; }

        /// <summary>
        /// Holds disabled operations too; they are filtered out both when calculating and when
        /// drawing strike lines.
        /// </summary>
        private List<Operation> optionsList = new();
        private Calculator calculator = new();
        /// <summary>
        /// Rows from the last calculation. UpdateGraph reads the first and last rows, and
        /// ExportToCsv writes them all.
        /// </summary>
        private List<CalculationResult> calculationResults = new();
        /// <summary>
        /// Edit buffer for the operation form. AddOperation copies it into a fresh Operation, so
        /// list items never share this instance.
        /// </summary>
        private Operation newOperation = new(OperationCommand.Buy, OperationType.Call, 0, 0, 0);
        private bool BeginAddNewOp;
        /// <summary>
        /// -1 means AddOperation appends; otherwise it is the list index that AddOperation
        /// overwrites, set by SelectOperation.
        /// </summary>
        private int CurrentOperationIdx = -1;
        private string PayoffTitle;
        /// <summary>
        /// Both separators are passed to the CSV export.
        /// </summary>
        private string FieldSeparator = ",";
        private string DecimalSeparator = ".";
        private string PastedTextFromAvaOptions;
        private string SaveFileName;
        /// <summary>
        /// Null until the chart has rendered, which is why AddScatter checks it before calling
        /// React.
        /// </summary>
        private PlotlyChart chart;
        private Config config = new();
        /// <summary>
        /// Shared across redraws: UpdateGraph overwrites the title texts, and AddScatter clears and
        /// refills Shapes and Annotations.
        /// </summary>
        private Layout layout = new()
        {
            Title = new Title { Text = "Payoff" },
            XAxis = new List<XAxis> { new() { Title = new LayoutLib.XAxisLib.Title() } },
            YAxis = new List<YAxis> { new() { Title = new LayoutLib.YAxisLib.Title() } },
            Shapes = new List<Shape>(),
            Annotations = new List<Annotation>()
        };
        /// <summary>
        /// The three traces are read by position in AddScatter (0 profit, 1 loss, 2 actual price),
        /// so their order must not change.
        /// </summary>
        private IList<ITrace> data = new List<ITrace>
        {
            new Scatter { Name = "Profit", Fill = Plotly.Blazor.Traces.ScatterLib.FillEnum.ToZeroY, Line = new() { Color = "green" }, X = new List<object>(), Y = new List<object>() },
            new Scatter { Name = "Loss", Fill = Plotly.Blazor.Traces.ScatterLib.FillEnum.ToZeroY, Line = new() { Color = "red" }, X = new List<object>(), Y = new List<object>() },
            new Scatter { Name = "Actual Price", Mode = Plotly.Blazor.Traces.ScatterLib.ModeFlag.Markers, Marker = new() { Color = "blue", Size = 10 }, X = new List<object>(), Y = new List<object>() }
        };

        /// <summary>
        /// Copied into optionsList once, at initialization; later edits do not write back to it.
        /// </summary>
        [Parameter] public List<Operation> OptionsInput { get; set; }
        /// <summary>
        /// Either "Auto" or numeric text, which UpdatePayoff parses with double.Parse; "Auto" sends
        /// 0 to the calculator.
        /// </summary>
        [Parameter] public string MinRange { get; set; } = "Auto";
        [Parameter] public string MaxRange { get; set; } = "Auto";
        [Parameter] public int Steps { get; set; } = 10;
        /// <summary>
        /// 0 means no price was given, which lets UpdatePayoff fetch one for a recognised product.
        /// </summary>
        [Parameter] public double ActualPrice { get; set; }
        [Parameter] public double ConversionRate { get; set; } = 1.0;
        [Parameter] public string Product { get; set; }

        /// <summary>
        /// Falls back to a generic label when Product is blank; Product "X" gives "X Price".
        /// </summary>
        private string ProductName => string.IsNullOrWhiteSpace(Product) ? "Underlyng Price" : Product + " Price";
        private string PLString => CurrencyRetriever.GetCurrency(Product, ConversionRate, "Profit/Loss");
        protected override async Task OnInitializedAsync()
        {
            // With no input, nothing is computed and the chart stays empty until the first edit.
            if (OptionsInput == null || OptionsInput.Count == 0) return;
            optionsList.AddRange(OptionsInput);
            await UpdatePayoff();
        }

        /// <summary>
        /// Places labels in paper coordinates above the plot area (y above 1): a faint dashed rule
        /// spanning the x range at 1.04, a centred header at 1.18, and one percentage per point.
        /// Labels alternate between 1.10 and 1.14, so neighbouring points do not overlap. x and
        /// percentages must have the same length; UpdateGraph always passes at least two entries.
        /// </summary>
        private void AddDeltaPriceAnnotationsToChart(double[] x, double[] percentages)
        {
            int lineWidth = 1;

            // Aggiunta della linea dashed
            layout.Shapes.Add(new LayoutLib.Shape
            {
                X0 = x.Min(),
                Y0 = 1.04,
                X1 = x.Max(),
                Y1 = 1.04,
                XRef = "x",
                YRef = "paper",
                Line = new LayoutLib.ShapeLib.Line
                {
                    Dash = "dash",
                    Width = lineWidth,
                    Color = "gray"
                },
                Opacity = 0.2m
            });
            layout.Annotations.Add(new LayoutLib.Annotation
            {
                X = 0.5,
                Y = 1.18,
                XRef = "paper",
                YRef = "paper",
                ShowArrow = false,
                Text = "Actual Price Delta"
            });
            // Aggiunta delle annotazioni per ciascun punto x e percentuale
            for (int i = 0; i < x.Length; i++)
            {
                layout.Annotations.Add(new LayoutLib.Annotation
                {
                    X = x[i],
                    Y = i % 2 == 0 ? 1.10 : 1.14,
                    XRef = "x",
                    YRef = "paper",
                    ShowArrow = false,
                    Text = percentages[i].ToString("P2")
                });
            }
        }
        /// <summary>
        /// Splits y into a positive series and a negative series, each filled to zero. Values of
        /// zero stay zero in both: y = [-3, 0, 4] gives y1 = [0, 0, 4] and y2 = [-3, 0, 0].
        /// </summary>
        private async Task AddScatter(double[] x, double[] y, double actualPrice, double actualPL, double[] percentages)
        {
            int lineWidth = 1; // Larghezza della linea dashed
            int annotationAngle = -90; // Angolazione del testo nelle annotations
            double[] y1 = new double[y.Length];
            double[] y2 = new double[y.Length];

            for (int i = 0; i < y.Length; i++)
            {
                if (y[i] > 0) y1[i] = y[i];
                if (y[i] < 0) y2[i] = y[i];
            }

            var convertedX = x.Cast<object>().ToList();
            var convertedY1 = y1.Cast<object>().ToList();
            var convertedY2 = y2.Cast<object>().ToList();


            var scatter1 = data.ElementAt(0) as Scatter;
            var scatter2 = data.ElementAt(1) as Scatter;
            var scatterActualPrice = data.ElementAt(2) as Scatter;

            // The layout and traces persist between calls, so they are emptied first; without
            // this, shapes and annotations would pile up on every redraw.
            layout.Annotations.Clear();
            layout.Shapes.Clear();
            scatter1.X.Clear();
            scatter1.Y.Clear();
            scatter2.X.Clear();
            scatter2.Y.Clear();
            scatterActualPrice.X.Clear();
            scatterActualPrice.Y.Clear();

            // The profit and loss traces get the same X list instance; values are boxed to object
            // because the trace lists are List<object>.
            scatter1.X = convertedX;
            scatter2.X = convertedX;
            scatter1.Y = convertedY1;
            scatter2.Y = convertedY2;

            // The marker and arrow are only drawn for a positive price, so an unknown price of 0
            // adds nothing.
            if (actualPrice > 0)
            {
                scatterActualPrice.X.Add(actualPrice);
                scatterActualPrice.Y.Add(actualPL);
                layout.Annotations.Add(new LayoutLib.Annotation
                {
                    X = actualPrice,
                    Y = actualPL,
                    ShowArrow = true,
                    Text = "Actual Price"
                });
            }

            // Must run after the clearing above, since this method only adds to Annotations.
            AddDeltaPriceAnnotationsToChart(x, percentages);

            // Adds one vertical dash-dot line per enabled operation at its strike, from 5% to 95%
            // of plot height, with a rotated label. The label is green for Buy and red otherwise;
            // for example, "Buy 2 Call".
            foreach (Operation op in optionsList.Where(cr => !cr.IsDisabled).ToArray())
            {
                string color = op.OperationCommand == OperationCommand.Buy ? "green" : "red";
                layout.Shapes.Add(new LayoutLib.Shape
                {
                    X0 = op.StrikeOrPrice,
                    Y0 = 0.05,
                    X1 = op.StrikeOrPrice,
                    Y1 = 0.95,
                    XRef = "x",
                    YRef = "paper",
                    Line = new LayoutLib.ShapeLib.Line
                    {
                        Dash = "dashdot",
                        Width = lineWidth,
                        Color = "black"
                    },
                    Opacity = 0.3m
                });
                layout.Annotations.Add(new LayoutLib.Annotation
                {
                    X = op.StrikeOrPrice,
                    Y = .2,
                    XRef = "x",
                    YRef = "paper",
                    ShowArrow = false,
                    TextAngle = annotationAngle,
                    XShift = -8,
                    BgColor = "white",
                    Font = new LayoutLib.AnnotationLib.Font { Color = color },
                    Text = $"{op.OperationCommand} {op.Volume:N0} {op.OperationType}"
                });
            }
            // React pushes the modified data and layout to the existing plot; it is skipped when
            // the chart has not rendered yet, such as during initialization.
            if (chart is not null)
                await chart.React();
        }

        /// <summary>
        /// Charts only the first row, every row with a non-empty annotation, and the last row,
        /// joined by straight lines. For 100 rows with 2 annotated, the chart gets 4 points. An
        /// annotated first or last row appears twice.
        /// </summary>
        private async Task UpdateGraph()
        {
            List<CalculationResult> calculationResultsToChart = new List<CalculationResult> { calculationResults[0] };

            calculationResultsToChart.AddRange(calculationResults.Where(cr => !string.IsNullOrEmpty(cr.annotation)));

            calculationResultsToChart.Add(calculationResults[calculationResults.Count - 1]);

            double[] xCoordinates = calculationResultsToChart.Select(cr => cr.UnderlyingPrice).ToArray();
            double[] plValues = calculationResultsToChart.Select(cr => cr.PL).ToArray();
            // Matches the price exactly against the full table; if no row equals ActualPrice, the
            // marker P/L is 0.
            double actualPriceCalculated = calculationResults.FirstOrDefault(cr => cr.UnderlyingPrice == ActualPrice)?.PL ?? 0;
            double[] percentageChangeArray = calculationResultsToChart.Select(cr => cr.PercChangeOnActualPrice).ToArray();

            layout.XAxis[0].Title.Text = ProductName;
            layout.YAxis[0].Title.Text = PLString;
            layout.Title.Text = PayoffTitle;

            await AddScatter(xCoordinates, plValues, ActualPrice, actualPriceCalculated, percentageChangeArray);
        }
        private async Task UpdatePayoff()
        {
            // Only enabled operations take part in the price fetch, the calculation and the
            // expiration lookup.
            Operation[] optionsEnabled = optionsList.Where(cr => !cr.IsDisabled).ToArray();
            if (optionsEnabled.Length == 0)
            {
                // Results are cleared without a redraw, so the chart keeps its last drawing.
                this.calculationResults.Clear();
                return;
            }
            // When every enabled volume is zero, there is nothing to compute, so this case is
            // treated like an empty list.
            if (optionsEnabled.All(cr => cr.Volume == 0))
            {
                this.calculationResults.Clear();
                return;
            }
            double fromPrice = 0.0;
            double toPrice = 0.0;
            if (MinRange != "Auto")
                fromPrice = double.Parse(MinRange);
            if (MaxRange != "Auto")
                toPrice = double.Parse(MaxRange);

            // The price is fetched only when none was entered and the product is recognised; the
            // request goes through a CORS proxy, set in the app settings, because the browser
            // blocks the direct call.
            if(ActualPrice == 0 && PriceFeeder.IsValidInstrument(Product))
            {
                string proxyUrl = Configuration["PriceProxyUrl"];
                string baseURI = PriceFeeder.GetBaseURI(Product);
                // The encoded target address is appended directly, so the configured proxy URL
                // must end where that address is expected.
                string url = proxyUrl + WebUtility.UrlEncode(baseURI);
                // Writing the fetched price into ActualPrice means later recalculations skip the
                // request. A failed request throws out of UpdatePayoff.
                ActualPrice = PriceFeeder.ParseJsonResponse(await Http.GetStringAsync(url));
            }
            // This local shadows the field; the field is refilled in place, so the list instance
            // stays the same.
            var calculationResults = this.calculator.CalculateTablePayoff(optionsEnabled, Steps, 5, fromPrice, toPrice, ActualPrice, ConversionRate);
            this.calculationResults.Clear();
            this.calculationResults.AddRange(calculationResults);
            PayoffTitle = "Payoff";
            var expDate = this.calculator.GetExpirationDate(optionsEnabled);
            var daysToExp = this.calculator.GetDaysToExpiration(optionsEnabled);
            // The expiration date and day count are appended only when the calculator returns a
            // date.
            if (expDate.HasValue)
            {
                PayoffTitle += $" at {expDate.Value.ToString("dd/MM/yyyy")} - {daysToExp} days to expiration";
            }
            await UpdateGraph();
        }

        /// <summary>
        /// Leaves newOperation as it was; only AddOperation resets the buffer.
        /// </summary>
        private void Cancel()
        {
            BeginAddNewOp = false;
            CurrentOperationIdx = -1;
        }
        /// <summary>
        /// Restores the same defaults the parameters declare; the empty list then makes
        /// UpdatePayoff clear the results.
        /// </summary>
        private async Task Clear()
        {
            this.optionsList.Clear();
            MinRange = "Auto";
            MaxRange = "Auto";
            Steps = 10;
            ActualPrice = 0;
            ConversionRate = 1.0;
            Product = string.Empty;
            await UpdatePayoff();
        }
        private async Task AddOperation()
        {
            // SelectOperation gets -1 from IndexOf when the operation is not in the list, so that
            // case also appends.
            if (CurrentOperationIdx == -1)
                this.optionsList.Add(new Operation(newOperation.OperationCommand, newOperation.OperationType, newOperation.Volume, newOperation.StrikeOrPrice, newOperation.Premium));
            else
            {
                optionsList[CurrentOperationIdx].OperationCommand = newOperation.OperationCommand;
                optionsList[CurrentOperationIdx].OperationType = newOperation.OperationType;
                optionsList[CurrentOperationIdx].Volume = newOperation.Volume;
                optionsList[CurrentOperationIdx].StrikeOrPrice = newOperation.StrikeOrPrice;
                optionsList[CurrentOperationIdx].Premium = newOperation.Premium;
            }
            // Resets the buffer to the same values as its initializer, so the next form starts
            // blank.
            newOperation.OperationCommand = OperationCommand.Buy;
            newOperation.OperationType = OperationType.Call;
            newOperation.Volume = 0;
            newOperation.StrikeOrPrice = 0;
            newOperation.Premium = 0;
            CurrentOperationIdx = -1;
            BeginAddNewOp = false;
            await UpdatePayoff();
        }
        private void SelectOperation(Operation operation)
        {
            newOperation.OperationCommand = operation.OperationCommand;
            newOperation.OperationType = operation.OperationType;
            newOperation.Volume = operation.Volume;
            newOperation.StrikeOrPrice = operation.StrikeOrPrice;
            newOperation.Premium = operation.Premium;
            // IndexOf finds the first match by Equals.
            CurrentOperationIdx = optionsList.IndexOf(operation);
            BeginAddNewOp = true;
        }
        private async Task DeleteOperation(Operation operation)
        {
            optionsList.Remove(operation);
            await UpdatePayoff();
        }

        /// <summary>
        /// Imported operations are appended to the existing ones, and Product is taken from the
        /// first import. The pasted text is cleared whether or not the user confirmed.
        /// </summary>
        private async Task OnCopyFromAvaOptions(bool userResponse)
        {
            if (userResponse)
            {
                var importedOperations = AvaOptionsOperationsParser.GetOperationsFromAvaOptions(PastedTextFromAvaOptions);
                if (importedOperations != null && importedOperations.Count > 0)
                {
                    this.optionsList.AddRange(importedOperations);
                    Product = importedOperations[0].Product;
                    await UpdatePayoff();
                }
            }
            PastedTextFromAvaOptions = string.Empty;
        }
        private async Task Download(bool userResponse)
        {
            // Produces the JSON that OnInputFileChange reads back. Serialization runs even when
            // the save is declined; only the JS "saveFile" call depends on the answer.
            string contentJson = SerializationUtility.SerializeConfiguration(new OperationsConfiguration
            {
                ActualPrice = ActualPrice,
                ConversionRate = ConversionRate,
                MaxRange = MaxRange,
                MinRange = MinRange,
                Steps = Steps,
                Product = Product,
                OptionsInput = optionsList
            });
            if (userResponse)
                await js.InvokeAsync<object>("saveFile", SaveFileName + "_data.json", contentJson);
        }
        private async Task ExportToCsv()
        {
            // Exports the rows of the last calculation, which is empty after a clear or when every
            // volume is zero.
            string contentCsv = SerializationUtility.ExportResultsToCsv(calculationResults, FieldSeparator, DecimalSeparator);
            await js.InvokeAsync<object>("saveFile", SaveFileName + "_results.csv", contentCsv);
        }

        private async Task OpenFilePicker()
        {
            // Calls a JS function that opens the file picker.
            await js.InvokeVoidAsync("openFilePicker");
        }
        private async Task OnInputFileChange(InputFileChangeEventArgs e)
        {
            using var ms = new MemoryStream();
            // OpenReadStream throws when the file exceeds the 512000-byte limit.
            await using (var fileStream = e.File.OpenReadStream(512000))
                await fileStream.CopyToAsync(ms);
            var buf = ms.ToArray();
            ms.Close();
            // The file bytes are decoded as UTF-8 before being parsed.
            OperationsConfiguration opConf = SerializationUtility.GetConfiguration(System.Text.Encoding.UTF8.GetString(buf));
            // A file with no operations changes nothing; otherwise the list and all settings are
            // replaced, not merged.
            if (opConf.OptionsInput.Count > 0)
            {
                this.optionsList.Clear();
                this.optionsList.AddRange(opConf.OptionsInput);
                this.MinRange = opConf.MinRange;
                this.MaxRange = opConf.MaxRange;
                this.Steps = opConf.Steps;
                this.ActualPrice = opConf.ActualPrice;
                this.ConversionRate = opConf.ConversionRate;
                this.Product = opConf.Product;
                await UpdatePayoff();
            }
        }
    }
}
