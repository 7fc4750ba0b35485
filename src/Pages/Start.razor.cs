/*
 * Landing page for an instance id taken from the URL: each time parameters are set it asks
 * appState.Open to load that Exemplaar, then renders either appState.Error in a message box or a
 * set of buttons. The routes button only navigates. The other two buttons first send a
 * ChangePriorityRequest for appState.TicketId to the ticket service (Lost or Broke), ignore any
 * failure of that call and then navigate to the matching page. Every navigation target is built
 * from appState.Id.
 */
using backend.help.callanex.nl.Shared.Dto.SupportTicket;
using help.callanex.nl.Localization;
using help.callanex.nl.Services;
using help.callanex.nl.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;

namespace help.callanex.nl.Pages;

[Route("/exemplaar/{id}")]
public class Start : ComponentBase
{
    [Inject] private ITicketService                               ticketService     { get; init; } = null!;
    [Inject] private IStringLocalizer<SharedResource>             Loc               { get; set; } = null!;
    [Inject] private NavigationManager?                           navigationManager { get; set; } = null!;
    [CascadingParameter] private AppState?                        appState          { get; init; } = default!;

    [Parameter]
    public string Id { get; set; } = string.Empty;
    Exemplaar     exemplaar => appState.Exemplaar;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Info hub")));
        builder.CloseComponent();

        // While Exemplaar is not loaded, which includes the time before Open has finished, only
        // the page title and appState.Error are shown.
        if (appState.Exemplaar is null)
        {
            builder.OpenComponent<MessageBox>(18);
            builder.AddAttribute(19, "Message", appState.Error);
            builder.CloseComponent();
            return;
        }

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "px-4");

        builder.OpenElement(5, "h1");
        builder.AddContent(6, Loc["informatie"].Value);
        builder.CloseElement();

        builder.OpenComponent<StandardButton>(7);
        builder.AddAttribute(8, "Text", Loc["routes"].Value);
        builder.AddAttribute(9, "onclick", EventCallback.Factory.Create(this, routeClicked));
        builder.CloseComponent();

        builder.OpenElement(10, "h1");
        builder.AddContent(11, Loc["hulp"].Value);
        builder.CloseElement();

        builder.OpenComponent<StandardButton>(12);
        builder.AddAttribute(13, "Text", Loc["waarbenik"].Value);
        builder.AddAttribute(14, "onclick", EventCallback.Factory.Create(this, waarBenIkClicked));
        builder.CloseComponent();

        builder.OpenComponent<StandardButton>(15);
        builder.AddAttribute(16, "Text", Loc["ikhebeenstoring"].Value);
        builder.AddAttribute(17, "onclick", EventCallback.Factory.Create(this, ikHebEenStoringClicked));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Runs on first load and whenever the Id parameter is set again; Blazor re-renders once the
    /// returned task completes.
    /// </summary>
    protected override Task OnParametersSetAsync() => appState.Open(Id);

    private async Task routeClicked()
    {
        // forceLoad false keeps navigation inside the running app; replace false adds a history
        // entry, so Back returns here.
        navigationManager.NavigateTo("/route/" + appState.Id, false, false);
        await Task.CompletedTask;
    }

    private async Task waarBenIkClicked()
    {
        try
        {
            // Any failure of the priority call is swallowed, so the user always reaches the next
            // page.
            await ticketService.Lost(new ChangePriorityRequest(appState.TicketId));
        }
        catch (Exception e)
        {
            // ignore
        }

        navigationManager.NavigateTo("/lost/" + appState.Id, false, false);
    }

    private async Task ikHebEenStoringClicked()
    {
        try
        {
            await ticketService.Broke(new ChangePriorityRequest(appState.TicketId));
        }
        catch (Exception e)
        {
            // ignore
        }

        navigationManager.NavigateTo("/broke/" + appState.Id, false, false);
    }

    private enum pageState
    {
        showReady,
        showSelectLanguage,
        showSelectVerhuurder
    }
}
