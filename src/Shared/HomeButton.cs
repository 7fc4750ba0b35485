/*
 * Renders a secondary-style LargeButton labelled with the localized "Terug" text; clicking it
 * navigates to the /exemplaar/ page for the Id in the cascaded AppState.
 */
using help.callanex.nl.Localization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;

namespace help.callanex.nl.Shared;

public class HomeButton : ComponentBase
{
    [CascadingParameter]
    AppState appState { get; init; } = null!;

    [Inject]
    private IStringLocalizer<SharedResource> Loc { get; set; } = null!;

    [Inject]
    private NavigationManager navigationManager { get; set; } = null!;
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<LargeButton>(0);
        builder.AddAttribute(1, "Text", Loc["Terug"].Value);
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create(this, 
        () =>
        {
            // appState.Id is read when the click happens, not at render time, so the link follows
            // the current Id without re-rendering.
            navigationManager.NavigateTo($"/exemplaar/{appState.Id}");
        }
        ));
        builder.AddAttribute(3, "ButtonType", LargeButton.ButtonTypeEnum.Secondary);
        builder.CloseComponent();
    }
}
