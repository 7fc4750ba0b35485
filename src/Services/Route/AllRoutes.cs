/*
 * Fetches every route for a company in one language by forwarding the call to the route service;
 * the injected configuration is kept alongside.
 */
using backend.help.callanex.nl.Shared.Dto.Routes;
using Microsoft.Extensions.Configuration;

namespace help.callanex.nl.Services.Route;

public class AllRoutes : IAllRoutes
{
    private readonly IRouteService routeService;
    private readonly IConfiguration configuration;
    public AllRoutes(IRouteService routeService, IConfiguration configuration)
    {
        this.routeService = routeService;
        this.configuration = configuration;
    }

    public async Task<IEnumerable<backend.help.callanex.nl.Shared.Dto.Routes.Route>> GetAllRoutes(string language, int bedrijfId)
    {
        // The arguments are passed in the service's order, company id first and then language, the
        // reverse of this method's own.
        return await this.routeService.GetRouteAsync(bedrijfId, language);
    }
}
