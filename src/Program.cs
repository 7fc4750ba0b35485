/*
 * Starts the WebAssembly app: App is rendered into the #app element, AddHelpServices registers
 * what the pages inject, and the LocationTracker loop starts before the host runs. The tests call
 * AddHelpServices too, so anything registered there reaches both the app and its tests.
 */
using Darnton.Blazor.DeviceInterop.Geolocation;
using FisSst.BlazorMaps;
using HashidsNet;
using help.callanex.nl;
using help.callanex.nl.Services;
using help.callanex.nl.Services.Content;
using help.callanex.nl.Services.Route;
using help.callanex.nl.Shared;
using help.callanex.nl.Shared.Wrappers;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Refit;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");
builder.Services.AddHelpServices(builder.Configuration);

var host = builder.Build();
// Start is not awaited because its loop polls every five seconds for as long as the app runs.
// Awaiting it would mean RunAsync is never reached.
_ = host.Services.GetRequiredService<LocationTracker>().Start();
await host.RunAsync();

namespace help.callanex.nl
{
    public static class HelpServices
    {
        /// <summary>
        /// What the pages inject: the backend at ApiUrl, the help content at CmsUrl.
        /// </summary>
        public static IServiceCollection AddHelpServices(this IServiceCollection services, IConfiguration configuration)
        {
            // The three backend Refit clients below share this base address. Only the help content
            // uses CmsUrl.
            var apiUrl = configuration["ApiUrl"]!;
            services.AddSingleton(RestService.For<IExemplaarService>(apiUrl));
            services.AddSingleton(RestService.For<ITicketService>(apiUrl));
            services.AddSingleton(RestService.For<IRouteService>(apiUrl));
            services.AddSingleton(RestService.For<IBMCMSServiceEndpoint>(configuration["CmsUrl"]!));
            services.AddSingleton<IAllRoutes, AllRoutes>();
            services.AddSingleton<IHelpVideoService, HelpVideoService>();
            // AppState decodes each item's address with this, so the salt must match the one that
            // made the address.
            services.AddSingleton<IHashids>(new Hashids(configuration["HashidsSalt"]));
            services.AddLocalization();
            // There is one AppState for the whole app, so the pages and LocationTracker all see
            // the same opened item and ticket.
            services.AddSingleton<AppState>();
            services.AddSingleton<LocationTracker>();
            services.AddSingleton<IGeolocationService, GeolocationService>();
            return services.AddBlazorMaps();
        }
    }
}
