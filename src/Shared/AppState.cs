using backend.help.callanex.nl.Shared.Dto.SupportTicket;
using backend.help.callanex.nl.Shared.Models;
using HashidsNet;
using help.callanex.nl.Services;

namespace help.callanex.nl.Shared;

/// <summary>
/// The item opened by its address, with its company and the visit's support ticket, and the
/// visitor's language and unit.
/// </summary>
public class AppState(IHashids hashids, IExemplaarService exemplaarService, ITicketService ticketService)
{
    private Task opening = Task.CompletedTask;

    public string Id { get; private set; } = string.Empty;
    public Exemplaar? Exemplaar { get; private set; }
    public Bedrijf? SelectedBedrijf { get; private set; }
    public KeyValuePair<string, string> SelectedLanguage { get; set; } = new("nl", "Nederlands");
    public DistanceUnit SelectedUnit { get; set; }
    public Guid TicketId { get; private set; }

    /// <summary>
    /// Why the item of Id could not be opened; empty while it opens and once it has.
    /// </summary>
    public string Error { get; private set; } = string.Empty;

    /// <summary>
    /// Opens the item of a page's address, once per id: its other pages keep its ticket.
    /// </summary>
    public Task Open(string id)
    {
        if (id != Id)
        {
            Id = id;
            opening = Load(id);
        }
        return opening;
    }

    private async Task Load(string id)
    {
        Exemplaar = null;
        SelectedBedrijf = null;
        TicketId = Guid.Empty;
        Error = string.Empty;
        try
        {
            var numbers = hashids.Decode(id);
            if (numbers.Length != 1)
                throw new ArgumentException($"Onbekend exemplaar: {id}");
            var exemplaar = await exemplaarService.GetExemplaar(numbers[0]);
            SelectedBedrijf = exemplaar.Bedrijven.Single(b => b.Permalink == exemplaar.Rental.PermalinkBedrijf);
            TicketId = await ticketService.CreateTicketAsync();
            await ticketService.UpdateTicketAsync(new UpdateSupportTicketRequest(TicketId, exemplaar.Identifier));
            Exemplaar = exemplaar;
        }
        catch (Exception e)
        {
            Error = e.Message;
        }
    }
}
