namespace backend.help.callanex.nl.Shared.Dto.SupportTicket;

// Every request carries the Id that the "{request.id}" routes of the ticket service bind.
public record GetSupportTicketRequest(Guid Id);

public record ChangePriorityRequest(Guid Id);

public record UpdateLocationRequest(Guid Id, double Latitude, double Longitude);

/// <summary>
/// Tells a new ticket which item it concerns: the Exemplaar's Identifier.
/// </summary>
public record UpdateSupportTicketRequest(Guid Id, string Exemplaar);

public enum TicketPriority
{
    Low,
    Medium,
    High
}

public record SupportTicketDto(Guid Id, TicketPriority Priority);

public record SupportTicketDetailsDto(Guid Id, TicketPriority Priority, string Exemplaar, List<SupportTicketAction> Actions, List<SupportTicketPosition> Positions);

public record SupportTicketAction(DateTime CommitDateUtc, string ActionName);

public record SupportTicketPosition(DateTime UpdatedUTC, Coordinates Coordinates);

public record Coordinates(double Latitude, double Longitude);
