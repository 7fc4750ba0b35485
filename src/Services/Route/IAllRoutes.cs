/*
 * Declares an asynchronous route lookup taking language first, then bedrijfId, unlike
 * IRouteService.GetRouteAsync.
 */
using backend.help.callanex.nl.Shared.Dto.Routes;

namespace help.callanex.nl.Services.Route;

public interface IAllRoutes
{ 
    Task<IEnumerable<backend.help.callanex.nl.Shared.Dto.Routes.Route>> GetAllRoutes(string language, int bedrijfId);
}
