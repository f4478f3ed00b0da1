using Microsoft.AspNetCore.Components;

namespace OptionsCalcWasm.Shared
{
    /// <summary>
    /// A button that opens a dialog around its child content; Ok and Cancel close it and tell
    /// OnClose which one was pressed.
    /// </summary>
    public partial class Modal : ComponentBase
    {
        private bool IsOpen;

        [Parameter] public string ButtonText { get; set; }
        [Parameter] public string ModalTitle { get; set; }
        [Parameter] public string ButtonClass { get; set; }
        [Parameter] public EventCallback<bool> OnClose { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }

        private async Task Close(bool userResponse)
        {
            IsOpen = false;
            await OnClose.InvokeAsync(userResponse);
        }
    }
}
