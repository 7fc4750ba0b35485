using help.callanex.nl.Services.Content;
using Microsoft.AspNetCore.Components;

namespace help.callanex.nl.Pages;

/// <summary>
/// Breakdown help: the video and extra info for the item, else its boat, else the default.
/// </summary>
public partial class BrokePage
{
    [Inject] private IHelpVideoService helpVideoService { get; init; } = default!;

    private HelpVideo? helpVideo;
    private string errorMessage = string.Empty;

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        if (appState.Exemplaar is null)
            return;
        try
        {
            helpVideo = await helpVideoService.GetHelpVideo(appState.Exemplaar.Identifier, appState.Exemplaar.Rental.PermalinkBoot, appState.SelectedLanguage.Key);
        }
        catch (Exception ex)
        {
            errorMessage = ex.Message;
        }
    }
}
