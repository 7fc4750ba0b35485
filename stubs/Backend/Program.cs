// Stand-in for the app's backend (items, routes, support tickets) and its help-content service,
// which can't be had here: a minimal API on 127.0.0.1 that answers from data.json and from what
// the app posted. Tickets live in memory while it runs.
using System.Text.Json.Nodes;
using backend.help.callanex.nl.Shared.Dto.SupportTicket;
using HashidsNet;

StubBackend.Create(args).Run();

public static class StubBackend
{
    private static readonly Dictionary<string, TicketPriority> PriorityOfReason = new()
    {
        ["contact"] = TicketPriority.Medium,
        ["broke"] = TicketPriority.High,
        ["lost"] = TicketPriority.High
    };

    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Services.AddCors();
        var app = builder.Build();
        app.UseCors(policy => policy.WithOrigins(app.Configuration["AppOrigin"] ?? "").AllowAnyHeader().AllowAnyMethod());

        var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")))!;
        var exemplaren = data["exemplaren"]!.AsArray();
        var tickets = new Dictionary<Guid, SupportTicketDetailsDto>();

        app.MapGet("/api/v1/exemplaar/{id:int}", (int id) =>
        {
            var exemplaar = exemplaren.FirstOrDefault(e => (int)e!["Id"]! == id)?.DeepClone();
            if (exemplaar is null) return Results.NotFound();
            exemplaar["Bedrijven"] = data["bedrijven"]!.DeepClone();
            return Results.Json(exemplaar);
        });

        app.MapGet("/api/route/byBedrijf/{bedrijfId:int}/{language}", (int bedrijfId, string language) =>
            data["routes"]!.AsArray().Where(r => (int)r!["bedrijfId"]! == bedrijfId).Select(r =>
            {
                var route = r!.DeepClone();
                route["name"] = r["name"]![language]?.DeepClone();
                return route;
            }));

        // A language the content doesn't have gets an empty reply, which Refit hands back as null.
        app.MapGet("/api/form/CallaNex/bm-help/Get/{permalink}", (string permalink, string language) =>
            data["help"]![language] is not { } tree ? Results.NoContent()
            : Find(tree, permalink) is { } node ? Results.Json(node)
            : Results.NotFound());

        app.MapPost("/supportticket", () =>
        {
            var id = Guid.NewGuid();
            lock (tickets)
                tickets[id] = new(id, TicketPriority.Low, string.Empty, [new(DateTime.UtcNow, "geopend")], []);
            return id;
        });

        app.MapPost("/supportticket/{id:guid}/update", (Guid id, UpdateSupportTicketRequest request) =>
            Change(id, "exemplaar " + request.Exemplaar, ticket => ticket with { Exemplaar = request.Exemplaar }));

        app.MapPost("/supportticket/{id:guid}/location", (Guid id, UpdateLocationRequest request) => Change(id, null, ticket =>
        {
            ticket.Positions.Add(new(DateTime.UtcNow, new(request.Latitude, request.Longitude)));
            return ticket;
        }));

        // A priority is raised, never lowered.
        app.MapPost("/supportticket/{id:guid}/priority/{reason}", (Guid id, string reason) =>
            PriorityOfReason.TryGetValue(reason, out var priority)
                ? Change(id, "prioriteit " + reason, ticket => ticket with { Priority = (TicketPriority)Math.Max((int)ticket.Priority, (int)priority) })
                : Results.NotFound());

        app.MapGet("/supportticket/{id:guid}", (Guid id) => View(id, ticket => new SupportTicketDto(ticket.Id, ticket.Priority)));

        app.MapGet("/supportticket/{id:guid}/details", (Guid id) => View(id, ticket => ticket with { Actions = [.. ticket.Actions], Positions = [.. ticket.Positions] }));

        IResult Change(Guid id, string? action, Func<SupportTicketDetailsDto, SupportTicketDetailsDto> change)
        {
            lock (tickets)
            {
                if (!tickets.TryGetValue(id, out var ticket)) return Results.NotFound();
                tickets[id] = change(ticket);
                if (action is not null) ticket.Actions.Add(new(DateTime.UtcNow, action));
                return Results.Ok();
            }
        }

        IResult View(Guid id, Func<SupportTicketDetailsDto, object> view)
        {
            lock (tickets)
                return tickets.TryGetValue(id, out var ticket) ? Results.Json(view(ticket)) : Results.NotFound();
        }

        // The README's start passes the app's salt, so that the sample items' addresses can be shown.
        if (app.Configuration["HashidsSalt"] is { } salt)
            app.Lifetime.ApplicationStarted.Register(() =>
            {
                foreach (var exemplaar in exemplaren)
                    Console.WriteLine($"Info hub of {exemplaar!["Rental"]!["Name"]}: {app.Configuration["AppOrigin"]}/exemplaar/{new Hashids(salt).Encode((int)exemplaar["Id"]!)}");
            });

        return app;
    }

    private static JsonNode? Find(JsonNode node, string permalink) =>
        (string?)node["Permalink"] == permalink ? node
        : node["RelatedForms"]!.AsArray().Select(child => Find(child!, permalink)).FirstOrDefault(found => found is not null);
}
