using backend.help.callanex.nl.Shared.Dto.SupportTicket;
using Darnton.Blazor.DeviceInterop.Geolocation;
using FisSst.BlazorMaps;
using help.callanex.nl.Services;

namespace help.callanex.nl.Shared.Wrappers;

/// <summary>
/// Follows the device: each new position goes to the subscribers and to the item's ticket.
/// </summary>
public class LocationTracker(IGeolocationService geolocationService, ITicketService ticketService, AppState appState)
{
    private (Guid TicketId, LatLng Position)? reported;

    public LatLng? Location { get; private set; }

    public event EventHandler<LatLng>? OnLocationUpdated;

    /// <summary>
    /// Asks for the position now and every few seconds after, for as long as the app runs.
    /// </summary>
    public async Task Start()
    {
        using var timer = new PeriodicTimer(TimeSpan.FromSeconds(5));
        do
        {
            try
            {
                var result = await geolocationService.GetCurrentPosition();
                // A refused or missing position leaves the last one standing.
                if (result.Position is null)
                    continue;
                var position = new LatLng(result.Position.Coords.Latitude, result.Position.Coords.Longitude);
                if (position != Location)
                {
                    Location = position;
                    OnLocationUpdated?.Invoke(this, position);
                }
                // A ticket opened after the last move still gets the position.
                if (appState.TicketId != Guid.Empty && reported != (appState.TicketId, position))
                {
                    await ticketService.UpdateTicketLocationAsync(new UpdateLocationRequest(appState.TicketId, position.Lat, position.Lng));
                    reported = (appState.TicketId, position);
                }
            }
            catch (Exception)
            {
                // A failed look-up or report is tried again at the next tick.
            }
        } while (await timer.WaitForNextTickAsync());
    }
}
