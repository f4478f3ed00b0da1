/*
 * Renders the covered call example by handing OptionColorUI a two-entry list, a spot buy and a
 * call sell, as its only parameter.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using OptionsCalcWasm.Shared;
using OptionsCalculatorLib;

namespace OptionsCalcWasm.Pages
{
    ///<summary>
    /// Covered Call example page.
    ///</summary>
    [Route("/covered_call")]
    public class Covered_Call : ComponentBase
    {
        /// <summary>
        /// Both entries use 10 as their first number. The call's third argument, 1720.00, sits
        /// above the spot's 1710.00, and the spot's last argument is 0.
        /// </summary>
        private List<Operation> optionsInput = new()
        {
            new Operation(OperationCommand.Buy, OperationType.Spot, 10, 1710.00, 0),
            new Operation(OperationCommand.Sell, OperationType.Call, 10, 1720.00, 27.25),
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Covered Call")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            // No MinRange, MaxRange or ActualPrice is passed, so OptionColorUI's own handling of
            // those parameters applies.
            builder.OpenComponent<OptionColorUI>(4);
            builder.AddAttribute(5, "OptionsInput", optionsInput);
            builder.CloseComponent();
        }
    }
}
