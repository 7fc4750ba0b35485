/*
 * Refit GET placing bedrijfId, then language, as path segments; (12, "en") gives
 * /api/route/byBedrijf/12/en.
 */
using backend.help.callanex.nl.Shared.Dto.Routes;
using Refit;

namespace help.callanex.nl.Services.Route;

public interface IRouteService
{
    [Get("/api/route/byBedrijf/{bedrijfId}/{language}")]
    Task<IEnumerable<backend.help.callanex.nl.Shared.Dto.Routes.Route>> GetRouteAsync(int bedrijfId, string language);
}
