/*
 * Renders the short call ladder example by passing three call entries, a chart range and a current
 * price to OptionColorUI.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using OptionsCalcWasm.Shared;
using OptionsCalculatorLib;


namespace OptionsCalcWasm.Pages
{

    ///<summary>
    /// Short Call Ladder example page. 
    ///</summary>
    [Route("/short_call_ladder")]
    public class Short_Call_Ladder : ComponentBase
    {
        /// <summary>
        /// One call sell at 17900 comes first, then call buys at 18000 and 18100, all with 10 as
        /// their first number. The entries are listed by rising third argument.
        /// </summary>
        private List<Operation> optionsInput = new ()
        {
            new Operation(OperationCommand.Sell, OperationType.Call, 10, 17900, 160),
            new Operation(OperationCommand.Buy, OperationType.Call, 10, 18000, 90),
            new Operation(OperationCommand.Buy, OperationType.Call, 10, 18100, 50),
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Short Call Ladder")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            builder.OpenComponent<OptionColorUI>(4);
            builder.AddAttribute(5, "OptionsInput", optionsInput);
            builder.AddAttribute(6, "MinRange", "17000");
            builder.AddAttribute(7, "MaxRange", "18500");
            // The .0 makes the boxed value a double, the same type the long call page passes with
            // 1.04. A plain 18000 would box as int and could not be assigned to a double-typed
            // parameter. The value matches the middle entry and lies inside 17000 to 18500.
            builder.AddAttribute(8, "ActualPrice", 18000.0);
            builder.CloseComponent();
        }
    }
}
