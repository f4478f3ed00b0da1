/*
 * Renders the long call example by passing a single call buy to OptionColorUI, together with a
 * chart range and a current price.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using OptionsCalcWasm.Shared;
using OptionsCalculatorLib;


namespace OptionsCalcWasm.Pages
{
    ///<summary>
    /// Long call example page.
    ///</summary>
    [Route("/long_call")]
    public class Long_call : ComponentBase
    {


        /// <summary>
        /// This is a one-entry list. Its third argument, 1.0150, lies inside the 0.98 to 1.055
        /// range set below.
        /// </summary>
        private List<Operation> optionsInput = new()
        {
            new Operation(OperationCommand.Buy, OperationType.Call, 100000, 1.0150, 0.0073)
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Long Call")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            builder.OpenComponent<OptionColorUI>(4);
            builder.AddAttribute(5, "OptionsInput", optionsInput);
            builder.AddAttribute(6, "MinRange", "0.98");
            builder.AddAttribute(7, "MaxRange", "1.055");
            // Passed as the double literal 1.04, unlike the string range bounds. It falls between
            // the entry's 1.0150 and the 1.055 upper bound.
            builder.AddAttribute(8, "ActualPrice", 1.04);
            builder.CloseComponent();
        }
    }
}
