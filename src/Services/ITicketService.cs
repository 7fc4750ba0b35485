/*
 * Refit contract for support-ticket calls. Two GETs read a ticket or its details. POSTs create a
 * ticket, update its location or content, or hit one of three priority routes, and each id segment
 * comes from the request object's id property.
 */
using backend.help.callanex.nl.Shared.Dto.SupportTicket;
using Refit;

namespace help.callanex.nl.Services;

public interface ITicketService
{
    [Get("/supportticket/{request.id}")]
    Task<SupportTicketDto> GetTicketAsync(GetSupportTicketRequest request);

    [Get("/supportticket/{request.id}/details")]
    Task<SupportTicketDetailsDto> GetTicketDetailsAsync(GetSupportTicketRequest request);

    /// <summary>
    /// Takes no parameters, so the path carries no values; the response is read as a Guid.
    /// </summary>
    [Post("/supportticket")]
    Task<Guid> CreateTicketAsync();

    [Post("/supportticket/{request.id}/location")]
    Task UpdateTicketLocationAsync(UpdateLocationRequest request);
    
    [Post("/supportticket/{request.id}/update")]
    Task UpdateTicketAsync(UpdateSupportTicketRequest request);
    
    [Post("/supportticket/{request.id}/priority/lost")]
    Task Lost(ChangePriorityRequest request);

    [Post("/supportticket/{request.id}/priority/broke")]
    Task Broke(ChangePriorityRequest request);

    [Post("/supportticket/{request.id}/priority/contact")]
    Task Contact(ChangePriorityRequest request);
}
