/*
 * Renders the collar example. A fixed list of three operations is built once per component
 * instance and passed, with a chart range, to OptionColorUI, which does the payoff work.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using OptionsCalcWasm.Shared;
using OptionsCalculatorLib;

namespace OptionsCalcWasm.Pages
{
    ///<summary>
    /// Collar example page.
    ///</summary>
    [Route("/collar")]
    public class Collar : ComponentBase
    {

        /// <summary>
        /// The same list object is handed over on every render. Its third arguments, 100, 125 and
        /// 75, all lie inside the 60 to 140 range given below.
        /// </summary>
        private List<Operation> optionsInput = new  List<Operation>
        {
            new Operation(OperationCommand.Buy, OperationType.Spot, 100, 100, 0),
            new Operation(OperationCommand.Sell, OperationType.Call, 100, 125, 5),
            new Operation(OperationCommand.Buy, OperationType.Put, 100, 75, 5),
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Collar")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            builder.OpenComponent<OptionColorUI>(4);
            builder.AddAttribute(5, "OptionsInput", optionsInput);
            // The bounds go in as strings, while other pages pass ActualPrice as a double. Blazor
            // assigns the boxed value as it is, so its runtime type must match the child's
            // parameter type.
            builder.AddAttribute(6, "MinRange", "60");
            builder.AddAttribute(7, "MaxRange", "140");
            builder.CloseComponent();
        }
    }
}
