/*
 * Declares a Refit GET that puts permalink into the path and language into the query string.
 */
using Refit;

namespace help.callanex.nl.Services.Content;

public interface IBMCMSServiceEndpoint
{
    [Get("/api/form/CallaNex/bm-help/Get/{permalink}?Language={language}")]
    public Task<HelpVideoDto> GetHelpVideo(string permalink, string language);
}
