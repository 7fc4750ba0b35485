/*
 * Declares a Refit GET that places the integer id into the exemplaar path.
 */
using Refit;

namespace help.callanex.nl.Services;

public interface IExemplaarService
{
    [Get("/api/v1/exemplaar/{id}")]
    public Task<Exemplaar> GetExemplaar(int id);
}
