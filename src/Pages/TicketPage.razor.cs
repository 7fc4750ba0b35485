/*
 * Blazor page at /ticket/{guid} in the admin layout that shows one support ticket. Each time its
 * parameters are set it awaits the ticket details from the injected ticket service and stores them
 * in a field. The render tree reads that field. It shows nothing until the field is filled. After
 * that it shows the priority and the exemplaar in two definition lists, then a table of actions
 * and a table of positions, each sorted newest first with times shown as local HH:mm:ss.
 */
namespace help.callanex.nl.Pages
{
    using System.Linq;
    using backend.help.callanex.nl.Shared.Dto.SupportTicket;
    using help.callanex.nl.Services;
    using help.callanex.nl.Shared;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;

    /// <summary>
    /// The guid constraint means an address whose last segment is not a GUID does not reach this
    /// page at all.
    /// </summary>
    [Layout(typeof(AdminLayout))]
    [Route("/ticket/{id:guid}")]
    public class TicketPage : ComponentBase
    {
        /// <summary>
        /// Null until the first load finishes; written only by OnParametersSetAsync and read only
        /// by BuildRenderTree.
        /// </summary>
        private SupportTicketDetailsDto ticket;

        /// <summary>
        /// Bound from the {id:guid} route segment.
        /// </summary>
        [Parameter]
        public Guid Id { get; set; }

        /// <summary>
        /// Used only in OnParametersSetAsync to fetch the ticket for Id.
        /// </summary>
        [Inject]
        private ITicketService ticketService { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Nothing renders until the ticket arrives from the service, so the first render
            // before OnParametersSetAsync completes produces an empty page.
            if (this.ticket is null)
            {
                return;
            }

            // Sequence numbers are fixed literals per call site, so Blazor's diff can match frames
            // between renders; rows in the loops below reuse the same numbers each iteration.
            builder.OpenElement(0, "dl");
            builder.AddMarkupContent(1, "<dd>\r\n            Prioriteit\r\n        </dd>\r\n        ");
            builder.OpenElement(2, "dt");
            builder.AddContent(3, this.ticket.Priority);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(4, "\r\n    ");

            builder.OpenElement(5, "dl");
            builder.AddMarkupContent(6, "<dd>\r\n            Status\r\n        </dd>\r\n        ");
            builder.OpenElement(7, "dt");
            builder.AddContent(8, this.ticket.Exemplaar);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(9, "table");
            builder.AddAttribute(10, "class", "table table-sm");
            builder.AddMarkupContent(11, "<thead><tr><th>\r\n                    Tijd\r\n                </th>\r\n                <th>\r\n                    Actie\r\n                </th></tr></thead>");
            // Newest first: actions committed at 10:00 and 11:00 UTC give the 11:00 row on top.
            foreach (var action in this.ticket.Actions.OrderByDescending(o => o.CommitDateUtc))
            {
                builder.OpenElement(12, "tr");
                builder.OpenElement(13, "th");
                // Converted from UTC to the local zone, and only the time is kept (for example
                // 13:05:09), so actions on different days with the same time look alike.
                builder.AddContent(14, action.CommitDateUtc.ToLocalTime().ToString("HH:mm:ss"));
                builder.CloseElement();
                builder.AddMarkupContent(15, "\r\n                ");
                builder.OpenElement(16, "td");
                builder.AddContent(17, action.ActionName);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(18, "table");
            builder.AddAttribute(19, "class", "table table-sm");
            builder.AddMarkupContent(20, "<thead><tr><th>\r\n                    Tijd\r\n                </th>\r\n                <th>\r\n                    Latitude\r\n                </th>\r\n                <th>\r\n                    Longitude\r\n                </th></tr></thead>");
            // Positions are sorted by their own update time, newest first, independently of the
            // actions table.
            foreach (var position in this.ticket.Positions.OrderByDescending(o => o.UpdatedUTC))
            {
                builder.OpenElement(21, "tr");
                builder.OpenElement(22, "th");
                builder.AddContent(23, position.UpdatedUTC.ToLocalTime().ToString("HH:mm:ss"));
                builder.CloseElement();
                builder.AddMarkupContent(24, "\r\n                ");
                builder.OpenElement(25, "td");
                // Latitude and longitude are written with the default text form of their values,
                // without rounding.
                builder.AddContent(26, position.Coordinates.Latitude);
                builder.CloseElement();
                builder.AddMarkupContent(27, "\r\n                ");
                builder.OpenElement(28, "td");
                builder.AddContent(29, position.Coordinates.Longitude);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// The field is not cleared before the await, so when Id changes the previous ticket stays
        /// on screen until the new one arrives.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // The ticket is loaded for every Id the page is given, also when the same instance
            // moves from one ticket's address to another.
            this.ticket = await this.ticketService.GetTicketDetailsAsync(new GetSupportTicketRequest(this.Id));
        }
    }
}
