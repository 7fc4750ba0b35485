using Microsoft.AspNetCore.Components;

namespace help.callanex.nl.Shared;

public class HomeButton : ComponentBase
{
    /// <summary>
    /// Supplied by an ancestor cascading value; with none present this stays null and the click
    /// handler throws.
    /// </summary>
    [CascadingParameter]
    AppState appState { get; init; } = null!;

    [Inject]
    private Microsoft.Extensions.Localization.IStringLocalizer<help.callanex.nl.Localization.SharedResource> Loc { get; set; } = null!;

    [Inject]
    private NavigationManager navigationManager { get; set; } = null!;
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Sequence numbers 0–3 must stay fixed constants so the renderer can diff frames between
        // renders.
        __builder.OpenComponent<LargeButton>(0);
        __builder.AddAttribute(1, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>((((Microsoft.Extensions.Localization.IStringLocalizer)Loc)["Terug"])));
        __builder.AddAttribute(2, "onclick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, 
        () =>
        {
            // The target is read from appState when the click happens, not when the button
            // renders, so it follows whatever item is current at that moment.
            navigationManager.NavigateTo($"/exemplaar/{appState.Id}");
        }
        )));
        __builder.AddAttribute(3, "ButtonType", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<help.callanex.nl.Shared.LargeButton.ButtonTypeEnum>(LargeButton.ButtonTypeEnum.Secondary));
        __builder.CloseComponent();
    }
}
