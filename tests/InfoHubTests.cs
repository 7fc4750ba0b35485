/*
 * Runs the whole app against the stub backend. Opening an item's address creates a ticket, and
 * Waar ben ik? raises that ticket's priority. An address that does not decode leaves no ticket.
 * The tracker's position reaches the ticket, and TicketPage lists actions and positions newest
 * first. Each test reads the ticket back by the AppState's TicketId, through the same
 * ITicketService the app uses.
 */
using backend.help.callanex.nl.Shared.Dto.SupportTicket;
using Bunit;
using FisSst.BlazorMaps;
using help.callanex.nl.Pages;
using help.callanex.nl.Services;
using help.callanex.nl.Shared;
using help.callanex.nl.Shared.Wrappers;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace help.callanex.nl.Tests;

public class InfoHubTests(Backend backend) : AppTest(backend)
{
    /// <summary>
    /// This only reads the right ticket once Load has set TicketId. That is why every caller first
    /// waits for the item to open.
    /// </summary>
    private Task<SupportTicketDetailsDto> Ticket() => Services.GetRequiredService<ITicketService>()
        .GetTicketDetailsAsync(new GetSupportTicketRequest(Services.GetRequiredService<AppState>().TicketId));

    [Fact]
    public async Task InfoHubOpensTheItemWithATicketAndWhereAmIRaisesItsPriority()
    {
        var app = Open("exemplaar");
        // The wait covers the backend round trips that AppState.Load makes. The asserts after it
        // read the state Load left behind.
        app.WaitForAssertion(() => Assert.Equal(3, app.FindAll("button").Count));
        var appState = Services.GetRequiredService<AppState>();
        Assert.Equal("12-de-haven", appState.Exemplaar!.Identifier);
        Assert.Equal("de-haven", appState.SelectedBedrijf!.Permalink);
        var ticket = await Ticket();
        Assert.Equal(TicketPriority.Low, ticket.Priority);
        Assert.Equal("12-de-haven", ticket.Exemplaar);

        app.FindAll("button").Single(b => b.TextContent == "Waar ben ik?").Click();

        app.WaitForAssertion(() => Assert.EndsWith("/lost/" + appState.Id, Services.GetRequiredService<NavigationManager>().Uri));
        // The stub maps the lost reason to High, so the ticket goes from Low straight to High.
        Assert.Equal(TicketPriority.High, (await Ticket()).Priority);
    }

    [Fact]
    public void AnAddressThatDoesNotDecodeShowsAMessageAndOpensNoTicket()
    {
        Services.GetRequiredService<NavigationManager>().NavigateTo("/exemplaar/nonsense");
        var app = Render<App>();

        // This message is the one Load stores in Error when the address does not decode to exactly
        // one number. Load throws before it creates a ticket, so TicketId stays Guid.Empty.
        app.WaitForAssertion(() => Assert.Contains("Onbekend exemplaar", app.Find(".alert").TextContent));
        Assert.Empty(app.FindAll("button"));
        Assert.Equal(Guid.Empty, Services.GetRequiredService<AppState>().TicketId);
    }

    [Fact]
    public async Task ANewPositionIsAnnouncedAndReachesTheTicket()
    {
        var app = Open("exemplaar");
        app.WaitForAssertion(() => Assert.NotNull(Services.GetRequiredService<AppState>().Exemplaar));
        var tracker = Services.GetRequiredService<LocationTracker>();
        var announced = new List<LatLng>();
        tracker.OnLocationUpdated += (_, position) => announced.Add(position);
        // The position is granted before Start runs. Start's first look-up happens at once, not
        // after five seconds, so it already finds the position.
        GrantPosition(SampleLat, SampleLng);

        // The loop keeps polling for the rest of the test. The reported field stops the same
        // position from being sent to the same ticket twice, which is what makes Assert.Single
        // hold.
        _ = tracker.Start();

        // Ticket().Result blocks inside the retried assertion until the tracker's report has
        // reached the stub.
        app.WaitForAssertion(() => Assert.Single(Ticket().Result.Positions));
        Assert.Equal([new LatLng(SampleLat, SampleLng)], announced);
        Assert.Equal(new Coordinates(SampleLat, SampleLng), (await Ticket()).Positions[0].Coordinates);
    }

    [Fact]
    public async Task TheDeskSeesTheTicketsActionsAndPositionsNewestFirst()
    {
        var app = Open("exemplaar");
        app.WaitForAssertion(() => Assert.NotNull(Services.GetRequiredService<AppState>().Exemplaar));
        var ticketId = Services.GetRequiredService<AppState>().TicketId;
        var tickets = Services.GetRequiredService<ITicketService>();
        // The stub records no action for a position, so only the opening, the item update and this
        // priority change appear as actions.
        await tickets.UpdateTicketLocationAsync(new UpdateLocationRequest(ticketId, 52.1, 6.1));
        await tickets.UpdateTicketLocationAsync(new UpdateLocationRequest(ticketId, 52.2, 6.2));
        await tickets.Broke(new ChangePriorityRequest(ticketId));

        var desk = Render<TicketPage>(parameters => parameters.Add(p => p.Id, ticketId));

        desk.WaitForAssertion(() => Assert.Equal(2, desk.FindAll("table").Count));
        Assert.Equal("High", desk.Find("dt").TextContent);
        var actions = desk.FindAll("table")[0].QuerySelectorAll("tr").Skip(1).Select(r => r.Children[1].TextContent).ToList();
        // The priority change came last, so it heads the list. The geopend entry written when the
        // ticket was created comes at the bottom.
        Assert.Equal(["prioriteit broke", "exemplaar 12-de-haven", "geopend"], actions);
        var latitudes = desk.FindAll("table")[1].QuerySelectorAll("tr").Skip(1).Select(r => r.Children[1].TextContent).ToList();
        Assert.Equal(["52.2", "52.1"], latitudes);

        // The same page shows another ticket when its address changes.
        var other = await tickets.CreateTicketAsync();
        // Re-rendering with a new Id checks that TicketPage loads again on each parameter change.
        // The new ticket has had no priority raise, so it shows Low.
        desk.Render(parameters => parameters.Add(p => p.Id, other));
        desk.WaitForAssertion(() => Assert.Equal("Low", desk.Find("dt").TextContent));
    }
}
