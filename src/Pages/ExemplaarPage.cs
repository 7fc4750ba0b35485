using help.callanex.nl.Shared;
using Microsoft.AspNetCore.Components;

namespace help.callanex.nl.Pages;

/// <summary>
/// A page whose address carries the item's id: opening it opens that item in the AppState.
/// </summary>
public abstract class ExemplaarPage : ComponentBase
{
    [CascadingParameter] protected AppState appState { get; init; } = default!;

    [Parameter] public string Id { get; set; } = string.Empty;

    protected override Task OnParametersSetAsync() => appState.Open(Id);
}
