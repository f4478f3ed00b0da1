/*
 * Renders the root route by setting the browser tab title and mounting OptionColorUI with no
 * parameters, so this page presets no operations, range or price.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using OptionsCalcWasm.Shared;

namespace OptionsCalcWasm.Pages
{
    ///<summary>
    /// Main page, reflect simple calculator
    ///</summary>
    [Route("/")]
    public class Index : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            // The ChildContent fragment runs with its own builder when PageTitle renders, so its
            // sequence number 2 belongs to that nested frame list.
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Options Calculator")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            builder.OpenComponent<OptionColorUI>(4);
            builder.CloseComponent();
        }
    }
}
