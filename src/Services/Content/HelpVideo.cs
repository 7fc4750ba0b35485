/*
 * Immutable positional record pairing a video URL string with extra-info text.
 */
namespace help.callanex.nl.Services.Content;

public record HelpVideo(string Youtubeurl, string Extrainfo);
