/*
 * Registers a factory for each of the four Refit interfaces as soon as the module initializes,
 * before AddHelpServices calls RestService.For on any of them. RestService.For then builds the
 * generated client classes through these factories.
 */
using System.Runtime.CompilerServices;
using help.callanex.nl.Services;
using help.callanex.nl.Services.Content;
using help.callanex.nl.Services.Route;

namespace Refit.Implementation;

internal static partial class Generated
{
    /// <summary>
    /// Hands the clients of Generated.cs to RestService.For, which doesn't find them by their names.
    /// </summary>
    [ModuleInitializer]
    internal static void RegisterClients()
    {
        // Each interface passed to RestService.For needs its own line here. Without one,
        // RestService.For cannot reach its generated client.
        RestService.RegisterGeneratedFactory<IBMCMSServiceEndpoint>((client, builder) => new helpcallanexnlServicesContentIBMCMSServiceEndpoint(client, builder));
        RestService.RegisterGeneratedFactory<IExemplaarService>((client, builder) => new helpcallanexnlServicesIExemplaarService(client, builder));
        RestService.RegisterGeneratedFactory<ITicketService>((client, builder) => new helpcallanexnlServicesITicketService(client, builder));
        RestService.RegisterGeneratedFactory<IRouteService>((client, builder) => new helpcallanexnlServicesRouteIRouteService(client, builder));
    }
}
