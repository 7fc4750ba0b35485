/*
 * Implements the four Refit interfaces IBMCMSServiceEndpoint, IExemplaarService, ITicketService
 * and IRouteService as private nested classes, each holding an HttpClient and a Refit
 * IRequestBuilder. Every method follows one path. It boxes its parameters into an object array in
 * declaration order and asks the builder for the request delegate keyed by the interface method's
 * name and parameter types. It then runs that delegate with the client and the array, and casts
 * the result to the declared Task type. Verb, path template and response handling come from the
 * interface attributes. Each interface method is written twice, public and explicit, with
 * identical bodies.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Web;
using Refit;
using backend.help.callanex.nl.Shared.Dto.Routes;
using backend.help.callanex.nl.Shared.Dto.SupportTicket;

#pragma warning disable
#nullable enable
namespace Refit.Implementation {
    using global::help.callanex.nl.Services.Content;
    using global::help.callanex.nl.Services;
    using global::help.callanex.nl.Services.Route;


    /// <inheritdoc />
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::help.callanex.nlRefitInternalGenerated.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static partial class Generated
    {
        /// <summary>
        /// Serves IBMCMSServiceEndpoint; the lookups below succeed only if the builder knows a
        /// method GetHelpVideo taking two strings, so the strings here must track the interface
        /// signature.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::help.callanex.nlRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private class helpcallanexnlServicesContentIBMCMSServiceEndpoint
            : global::help.callanex.nl.Services.Content.IBMCMSServiceEndpoint
        {
            /// <summary>
            /// Supplies the per-method request delegates; readonly, so it is fixed once the
            /// constructor has run.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Refit combines the relative paths in the interface attributes with this client's
            /// BaseAddress, and every request of this class is sent through it.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public helpcallanexnlServicesContentIBMCMSServiceEndpoint(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                // Stores both dependencies as given; neither is checked for null here, so a null
                // only shows up when a method runs.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::help.callanex.nl.Services.Content.HelpVideoDto?> GetHelpVideo(
                string permalink,
                string language)
            {
                // Order must match the Type array below: permalink first, language second, e.g.
                // ("intro", "nl") yields {"intro", "nl"}.
                var arguments = new object?[] { permalink, language };
                // Name plus parameter types pick the method; with the interface's template the
                // example becomes GET /api/form/CallaNex/bm-help/Get/intro?Language=nl. The
                // trailing ! only silences the nullable warning and adds no runtime check.
                return (global::System.Threading.Tasks.Task<global::help.callanex.nl.Services.Content.HelpVideoDto?>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetHelpVideo",
                    new global::System.Type?[] { typeof(string), typeof(string) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::help.callanex.nl.Services.Content.HelpVideoDto?> global::help.callanex.nl.Services.Content.IBMCMSServiceEndpoint.GetHelpVideo(string permalink, string language)
            {
                // C# maps IBMCMSServiceEndpoint.GetHelpVideo to this explicit implementation ahead
                // of the public method, so callers holding the interface land here; keep both
                // bodies in step.
                var arguments = new object?[] { permalink, language };
                // Each call asks the builder for the delegate again; any reuse of built delegates
                // is left to the builder.
                return (global::System.Threading.Tasks.Task<global::help.callanex.nl.Services.Content.HelpVideoDto?>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetHelpVideo",
                    new global::System.Type?[] { typeof(string), typeof(string) }
                )(Client, arguments)!;
            }
        }

        /// <summary>
        /// Serves IExemplaarService with the same client-plus-builder layout as the class above.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::help.callanex.nlRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private class helpcallanexnlServicesIExemplaarService
            : global::help.callanex.nl.Services.IExemplaarService
        {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Read-only after construction; the nested class exposes it publicly.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public helpcallanexnlServicesIExemplaarService(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                // Same wiring as the other constructors: no validation, both values stored as
                // given.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::help.callanex.nl.Services.Exemplaar> GetExemplaar(
                int id)
            {
                // The int is boxed into the array; GetExemplaar(5) becomes GET /api/v1/exemplaar/5
                // under the interface template.
                var arguments = new object?[] { id };
                // The lookup uses this type list, so typeof(int) must mirror the interface
                // parameter for GetExemplaar to be found.
                return (global::System.Threading.Tasks.Task<global::help.callanex.nl.Services.Exemplaar>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetExemplaar",
                    new global::System.Type?[] { typeof(int) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::help.callanex.nl.Services.Exemplaar> global::help.callanex.nl.Services.IExemplaarService.GetExemplaar(int id)
            {
                // Interface calls bind here rather than to the public method above; the body is
                // the same.
                var arguments = new object?[] { id };
                return (global::System.Threading.Tasks.Task<global::help.callanex.nl.Services.Exemplaar>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetExemplaar",
                    new global::System.Type?[] { typeof(int) }
                )(Client, arguments)!;
            }
        }

        /// <summary>
        /// Serves ITicketService, whose eight methods are each written twice; every one except
        /// CreateTicketAsync passes a single request object whose id property fills the path.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::help.callanex.nlRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private class helpcallanexnlServicesITicketService
            : global::help.callanex.nl.Services.ITicketService
        {
            /// <summary>
            /// Shared by every ticket method; the only per-call state is the local arguments array.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Every ticket request, including CreateTicketAsync, goes through this client.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public helpcallanexnlServicesITicketService(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::backend.help.callanex.nl.Shared.Dto.SupportTicket.SupportTicketDto> GetTicketAsync(
                global::backend.help.callanex.nl.Shared.Dto.SupportTicket.GetSupportTicketRequest request)
            {
                // The whole request object is passed; Refit reads its id property for the
                // {request.id} segment, so that value becomes the path segment after
                // /supportticket/.
                var arguments = new object?[] { request };
                return (global::System.Threading.Tasks.Task<global::backend.help.callanex.nl.Shared.Dto.SupportTicket.SupportTicketDto>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetTicketAsync",
                    new global::System.Type?[] { typeof(global::backend.help.callanex.nl.Shared.Dto.SupportTicket.GetSupportTicketRequest) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::backend.help.callanex.nl.Shared.Dto.SupportTicket.SupportTicketDetailsDto> GetTicketDetailsAsync(
                global::backend.help.callanex.nl.Shared.Dto.SupportTicket.GetSupportTicketRequest request)
            {
                // Same argument as GetTicketAsync; only the method name differs, and that name
                // selects the /details path.
                var arguments = new object?[] { request };
                return (global::System.Threading.Tasks.Task<global::backend.help.callanex.nl.Shared.Dto.SupportTicket.SupportTicketDetailsDto>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetTicketDetailsAsync",
                    new global::System.Type?[] { typeof(global::backend.help.callanex.nl.Shared.Dto.SupportTicket.GetSupportTicketRequest) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::System.Guid> CreateTicketAsync()
            {
                // No parameters, so both arrays are empty and the name alone identifies the
                // method.
                var arguments = new object?[] {  };
                // The delegate's result must be exactly a Task<Guid>, or this cast throws
                // InvalidCastException.
                return (global::System.Threading.Tasks.Task<global::System.Guid>)requestBuilder.BuildRestResultFuncForMethod(
                    "CreateTicketAsync",
                    new global::System.Type?[] {  }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task UpdateTicketLocationAsync(
                global::backend.help.callanex.nl.Shared.Dto.SupportTicket.UpdateLocationRequest request)
            {
                // Non-generic Task: the caller learns of completion or failure but receives no
                // value.
                var arguments = new object?[] { request };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(
                    "UpdateTicketLocationAsync",
                    new global::System.Type?[] { typeof(global::backend.help.callanex.nl.Shared.Dto.SupportTicket.UpdateLocationRequest) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task UpdateTicketAsync(
                global::backend.help.callanex.nl.Shared.Dto.SupportTicket.UpdateSupportTicketRequest request)
            {
                // Maps to POST /supportticket/{id}/update through the interface attribute.
                var arguments = new object?[] { request };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(
                    "UpdateTicketAsync",
                    new global::System.Type?[] { typeof(global::backend.help.callanex.nl.Shared.Dto.SupportTicket.UpdateSupportTicketRequest) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task Lost(
                global::backend.help.callanex.nl.Shared.Dto.SupportTicket.ChangePriorityRequest request)
            {
                // Lost, Broke and Contact share the parameter type ChangePriorityRequest, so the
                // name string is all that tells their lookups apart; a copied string left
                // unchanged would post to the wrong priority path.
                var arguments = new object?[] { request };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(
                    "Lost",
                    new global::System.Type?[] { typeof(global::backend.help.callanex.nl.Shared.Dto.SupportTicket.ChangePriorityRequest) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task Broke(
                global::backend.help.callanex.nl.Shared.Dto.SupportTicket.ChangePriorityRequest request)
            {
                // The name "Broke" selects the /priority/broke route.
                var arguments = new object?[] { request };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(
                    "Broke",
                    new global::System.Type?[] { typeof(global::backend.help.callanex.nl.Shared.Dto.SupportTicket.ChangePriorityRequest) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task Contact(
                global::backend.help.callanex.nl.Shared.Dto.SupportTicket.ChangePriorityRequest request)
            {
                // The name "Contact" selects the /priority/contact route.
                var arguments = new object?[] { request };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(
                    "Contact",
                    new global::System.Type?[] { typeof(global::backend.help.callanex.nl.Shared.Dto.SupportTicket.ChangePriorityRequest) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::backend.help.callanex.nl.Shared.Dto.SupportTicket.SupportTicketDto> global::help.callanex.nl.Services.ITicketService.GetTicketAsync(backend.help.callanex.nl.Shared.Dto.SupportTicket.GetSupportTicketRequest request)
            {
                // Interface calls to GetTicketAsync end here; this body and the public one must
                // change together.
                var arguments = new object?[] { request };
                return (global::System.Threading.Tasks.Task<global::backend.help.callanex.nl.Shared.Dto.SupportTicket.SupportTicketDto>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetTicketAsync",
                    new global::System.Type?[] { typeof(global::backend.help.callanex.nl.Shared.Dto.SupportTicket.GetSupportTicketRequest) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::backend.help.callanex.nl.Shared.Dto.SupportTicket.SupportTicketDetailsDto> global::help.callanex.nl.Services.ITicketService.GetTicketDetailsAsync(backend.help.callanex.nl.Shared.Dto.SupportTicket.GetSupportTicketRequest request)
            {
                // Explicit GetTicketDetailsAsync; same array and type list as the public version.
                var arguments = new object?[] { request };
                return (global::System.Threading.Tasks.Task<global::backend.help.callanex.nl.Shared.Dto.SupportTicket.SupportTicketDetailsDto>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetTicketDetailsAsync",
                    new global::System.Type?[] { typeof(global::backend.help.callanex.nl.Shared.Dto.SupportTicket.GetSupportTicketRequest) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Guid> global::help.callanex.nl.Services.ITicketService.CreateTicketAsync()
            {
                // Explicit CreateTicketAsync: empty arrays, as in the public version.
                var arguments = new object?[] {  };
                return (global::System.Threading.Tasks.Task<global::System.Guid>)requestBuilder.BuildRestResultFuncForMethod(
                    "CreateTicketAsync",
                    new global::System.Type?[] {  }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::help.callanex.nl.Services.ITicketService.UpdateTicketLocationAsync(backend.help.callanex.nl.Shared.Dto.SupportTicket.UpdateLocationRequest request)
            {
                // Explicit UpdateTicketLocationAsync; same array and type list as the public
                // method.
                var arguments = new object?[] { request };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(
                    "UpdateTicketLocationAsync",
                    new global::System.Type?[] { typeof(global::backend.help.callanex.nl.Shared.Dto.SupportTicket.UpdateLocationRequest) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::help.callanex.nl.Services.ITicketService.UpdateTicketAsync(backend.help.callanex.nl.Shared.Dto.SupportTicket.UpdateSupportTicketRequest request)
            {
                // Explicit UpdateTicketAsync; same body as the public one.
                var arguments = new object?[] { request };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(
                    "UpdateTicketAsync",
                    new global::System.Type?[] { typeof(global::backend.help.callanex.nl.Shared.Dto.SupportTicket.UpdateSupportTicketRequest) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::help.callanex.nl.Services.ITicketService.Lost(backend.help.callanex.nl.Shared.Dto.SupportTicket.ChangePriorityRequest request)
            {
                // Explicit Lost, Broke and Contact below differ only in the name string, matching
                // their public counterparts.
                var arguments = new object?[] { request };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(
                    "Lost",
                    new global::System.Type?[] { typeof(global::backend.help.callanex.nl.Shared.Dto.SupportTicket.ChangePriorityRequest) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::help.callanex.nl.Services.ITicketService.Broke(backend.help.callanex.nl.Shared.Dto.SupportTicket.ChangePriorityRequest request)
            {
                var arguments = new object?[] { request };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(
                    "Broke",
                    new global::System.Type?[] { typeof(global::backend.help.callanex.nl.Shared.Dto.SupportTicket.ChangePriorityRequest) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::help.callanex.nl.Services.ITicketService.Contact(backend.help.callanex.nl.Shared.Dto.SupportTicket.ChangePriorityRequest request)
            {
                var arguments = new object?[] { request };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(
                    "Contact",
                    new global::System.Type?[] { typeof(global::backend.help.callanex.nl.Shared.Dto.SupportTicket.ChangePriorityRequest) }
                )(Client, arguments)!;
            }
        }

        /// <summary>
        /// Serves IRouteService with one lookup that takes bedrijfId and language.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::help.callanex.nlRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private class helpcallanexnlServicesRouteIRouteService
            : global::help.callanex.nl.Services.Route.IRouteService
        {
            /// <summary>
            /// Consulted on every GetRouteAsync call for the request delegate.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public helpcallanexnlServicesRouteIRouteService(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                // Assigns the client and builder; nothing is sent until a method is called.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::backend.help.callanex.nl.Shared.Dto.Routes.Route>> GetRouteAsync(
                int bedrijfId,
                string language)
            {
                // bedrijfId first, then language; (12, "en") fills the template to GET
                // /api/route/byBedrijf/12/en.
                var arguments = new object?[] { bedrijfId, language };
                // The result is cast to a task of IEnumerable<Route>, the exact type the interface
                // declares.
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::backend.help.callanex.nl.Shared.Dto.Routes.Route>>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetRouteAsync",
                    new global::System.Type?[] { typeof(int), typeof(string) }
                )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::backend.help.callanex.nl.Shared.Dto.Routes.Route>> global::help.callanex.nl.Services.Route.IRouteService.GetRouteAsync(int bedrijfId, string language)
            {
                // Explicit implementation reached through IRouteService references; same body as
                // above.
                var arguments = new object?[] { bedrijfId, language };
                // The ! applies to the delegate's object result before the cast, so a null result
                // would pass through as a null task.
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::backend.help.callanex.nl.Shared.Dto.Routes.Route>>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetRouteAsync",
                    new global::System.Type?[] { typeof(int), typeof(string) }
                )(Client, arguments)!;
            }
        }
    }
}
#pragma warning restore
#nullable restore
