/*
 * Declares an asynchronous lookup returning a HelpVideo from three string arguments.
 */
namespace help.callanex.nl.Services.Content;

public interface IHelpVideoService
{
    Task<HelpVideo> GetHelpVideo(string exemplaarIdentifier, string bootpermalink, string language);
}
