/*
 * Renders the static help manual as nine fixed HTML chunks. After the heading comes an
 * introduction that lists the fields each operation needs. Then one bordered article per task
 * covers adding, editing and removing operations, adjusting settings, toggling operations, saving
 * and loading strategies, and importing trades from an external trading platform. Nothing is
 * computed and no state is kept, so every render produces the same markup.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace OptionsCalcWasm.Pages
{
    ///<summary>
    /// Help page.
    ///</summary>
    [Route("/help")]
    public class Help : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Each chunk is inserted as raw HTML, so tags must open and close within the same
            // string. The backslash-escaped quotes are C# escapes and show as plain quotes in the
            // page.
            builder.AddMarkupContent(0, "<h2>Help/Manual</h2>\r\n");
            // The definition lists name five fields per operation: B/S, operation type, volume,
            // strike or spot price, and premium. The text says the premium stays 0 for spot
            // trades, and every spot entry on the example pages has 0 as its last argument.
            builder.AddMarkupContent(1, "<article><p>\r\n        Options Calculator is an online application that allows you to calculate an options\r\n        strategy both in graphical and tabular form.\r\n        <img src=\"./img/payoff.png\" class=\"img-fluid\" alt=\"Payoff\"></p>\r\n    <p class=\"fw-bold\">Features:</p>\r\n    <ul><li>\r\n            You can add as many \"legs\" as you like to your strategy (even spot/directional type trades) and change them later.\r\n        </li>\r\n        <li>\r\n            Individual operations can be enabled or disabled temporarily to see the effect on the final result.\r\n        </li>\r\n        <li>\r\n            Strategies can be saved and loaded to your local device.\r\n        </li>\r\n        <li>\r\n            Finally, you can import trades (both active and new ones) directly from the Ava Options platform.\r\n        </li></ul>\r\n    <p>For each single operation the following fields must be specified:</p>\r\n    <dl class=\"row\"><dt class=\"col-sm-2\">B/S</dt>\r\n        <dd class=\"col-sm-4\">Buy if an option or the underlying has been bought, Sell if an option or the underlying has been sold</dd></dl>\r\n    <dl class=\"row\"><dt class=\"col-sm-2\">Operation Type</dt>\r\n        <dd class=\"col-sm-4\">\r\n            You can choose one from Call Option, Put Option or Spot\r\n        </dd></dl>\r\n    <dl class=\"row\"><dt class=\"col-sm-2\">Volume</dt>\r\n        <dd class=\"col-sm-4\">The amount of underlying that has been traded. It is normally 100 for a standard contract.</dd></dl>\r\n    <dl class=\"row\"><dt class=\"col-sm-2\">Strike or Spot price</dt>\r\n        <dd class=\"col-sm-4\">The Strike Price in case of option. The buying or selling price in the case of a direct transaction on the underlying.</dd></dl>\r\n    <dl class=\"row\"><dt class=\"col-sm-2\">Option Premium</dt>\r\n        <dd class=\"col-sm-4\">\r\n            The premium paid or received for the option. Leave it at 0 for Spot operations.\r\n        </dd></dl></article>\r\n<hr>\r\n\r\n");
            // Each task article shares the mb-4 p-2 border classes, which give uniform spacing and
            // a frame around its text and image.
            builder.AddMarkupContent(2, "<article class=\"mb-4 p-2 border\"><h5 class=\"fw-bold\">Adding operation to strategy</h5>\r\n    <p>To add an operation to current strategy, use <i>Add New</i> button</p>\r\n    <img src=\"./img/AddOperation.gif\" alt=\"Add Operation\" class=\"img-fluid\"></article>\r\n\r\n");
            // Explains the per-operation edit and delete buttons with a single static screenshot
            // rather than an animation.
            builder.AddMarkupContent(3, "<article class=\"mb-4 p-2 border\"><h5 class=\"fw-bold\">Edit or remove operations from current strategy</h5>\r\n    <p>To edit or remove operations from current strategy, use the buttons near the operation itself</p>\r\n    <img src=\"./img/edit_delete.png\" class=\"img-fluid\" alt=\"Edit Delete Operations\"></article>\r\n\r\n");
            // Describes the chart-range, price-point and conversion-rate settings, which the text
            // says take effect through the Update Payoff button.
            builder.AddMarkupContent(4, "<article class=\"mb-4 p-2 border\"><h5 class=\"fw-bold\">Customize view using settings</h5>\r\n    <p>\r\n        By acting on the various settings it is possible to:\r\n    </p>\r\n    <ul><li>Scale the chart within a price range</li>\r\n        <li>View Profit/Loss at specific price</li>\r\n        <li>Change the convertion rate according to account currency</li></ul>\r\n    <p>Click on the \"Update Payoff\" button to update the data.</p>\r\n    <img src=\"./img/Settings.gif\" class=\"img-fluid\" alt=\"Disable Operations\"></article>\r\n\r\n");
            // Describes switching single operations off with a checkbox, again followed by Update
            // Payoff to refresh the result.
            builder.AddMarkupContent(5, "<article class=\"mb-4 p-2 border\"><h5 class=\"fw-bold\">Enable and Disable operation</h5>\r\n    <p>\r\n        Sometimes it can be useful to see how a single trade affects the overall payoff.<br>\r\n        By clicking on a checkbox it is possible to temporarily disable a single operation.<br>\r\n        Click on the \"Update Payoff\" button to update the data.\r\n    </p>\r\n    <img src=\"./img/Enable_Disable.gif\" class=\"img-fluid\" alt=\"Disable Operations\"></article>\r\n\r\n");
            // The warning span says that loading a saved strategy replaces the current one. The
            // text-warning and bg-dark classes show it as warning-colored text on a dark
            // background.
            builder.AddMarkupContent(6, "<article class=\"mb-4 p-2 border\"><h5 class=\"fw-bold\">Loading and Saving strategies</h5>\r\n    <p>\r\n        Every strategy (and its settings) can be saved to local file.<br>\r\n        Use \"Save\" button to store the current strategy to your local device.<br>\r\n        Or \"Load\" button to load previously saved strategy from your local device.<br>\r\n        <span class=\"text-warning bg-dark\">WARNING: Loading new strategy replace the current one</span></p>\r\n    <img src=\"./img/Loading_Saving.gif\" class=\"img-fluid\" alt=\"Loading Saving\"></article>\r\n\r\n");
            // Gives the steps for importing existing orders. The browser requirement sits in this
            // warning span and again in the next chunk, so a change to it has to be made in both
            // strings.
            builder.AddMarkupContent(7, "<article class=\"mb-4 p-2 border\"><h5 class=\"fw-bold\">Importing existing strategy from Ava Options</h5>\r\n    <p>You can import an existing strategy from Ava Options platform:</p>\r\n    <ol><li>Select \"Open Orders\" tab in Ava Options</li>\r\n        <li>(Optional) Apply a filter to the instrument you want to import</li>\r\n        <li>Open contextual menu (right mouse button) and use \"Web Selection\"</li>\r\n        <li>Select the table from the begin to \"Actual Price\" column then press the copy button</li>\r\n        <li>Press \"From Ava Options\" button and paste the text in the dialog window</li></ol>\r\n\r\n\r\n    <p><span class=\"text-warning bg-dark\">WARNING: In order to use this feature you need <strong>EDGE Browser (Windows or OSX)</strong></span></p>\r\n\r\n    <img src=\"./img/ImportOrders.gif\" class=\"img-fluid\" alt=\"Import Orders\"></article>\r\n\r\n");
            // The last chunk, sequence 8, covers importing a new order as a what-if addition to
            // the current strategy. It has no trailing whitespace because nothing follows it.
            builder.AddMarkupContent(8, "<article class=\"mb-4 p-2 border\"><h5 class=\"fw-bold\">Importing new operation from Ava Options</h5>\r\n    <p>\r\n        You can import a new operation from Ava Options platform and add it to the current strategy. <br>\r\n        This can be usefull to see the effect of the new operation on the current strategy (a sort of \"What if\"). <br>\r\n        You can even select a spot pending order to see effect once is trigged.\r\n    </p>\r\n    <ol><li>Open \"New Order\" tab in Ava Options and choose any strategy you want</li>\r\n        <li>Open contextual menu (right mouse button) and use \"Web Selection\"</li>\r\n        <li>Select all the text before \"Execute\" button</li>\r\n        <li>Press \"From Ava Options\" button and paste the text in the dialog window</li></ol>\r\n\r\n\r\n    <p><span class=\"text-warning bg-dark\">WARNING: In order to use this feature you need <strong>EDGE Browser (Windows or OSX)</strong></span></p>\r\n\r\n    <img src=\"./img/ImportNewOrder.gif\" class=\"img-fluid\" alt=\"Import New Order\"></article>");
        }
    }
}
