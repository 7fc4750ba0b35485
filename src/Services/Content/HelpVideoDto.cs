/*
 * Holds a content item read by System.Text.Json and resolves its video URL and extra info. Each
 * falls back from its own value to DefaultLangVideo's, then up the Parent chain, and finally to an
 * empty string.
 */
using System.Text.Json.Serialization;

namespace help.callanex.nl.Services.Content;

public class HelpVideoDto
{
    public HelpVideoDto? Parent { get; set; }
    
    public string? Type { get; set; }
    public string? Template { get; set; }
    public string? Permalink { get; set; }
    
    public string? FormName { get; set; }
    /// <summary>
    /// The JSON keys contain hyphens, so these attributes map them.
    /// </summary>
    [JsonPropertyName("Youtube-url")] public string? Youtubeurl { get; set; }
    [JsonPropertyName("Extra-info")] public string? Extrainfo { get; set; }

    public HelpVideoDto[]? RelatedForms { get; set; }
    public HelpVideoDto? DefaultLangVideo { get; set; }

    /// <summary>
    /// Example: empty own URL, DefaultLangVideo null, Parent URL "u" returns "u";
    /// DefaultLangVideo's own Parent is never consulted.
    /// </summary>
    public string GetYoutubeUrl()
    {
        if (!String.IsNullOrEmpty(this.Youtubeurl))
            return this.Youtubeurl;
        else if (!String.IsNullOrEmpty(this.DefaultLangVideo?.Youtubeurl))
            return DefaultLangVideo.Youtubeurl;
        else return this.Parent is not null ? this.Parent.GetYoutubeUrl() : "";
    }

    public string GetExtraInfo()
    {
        if (!String.IsNullOrEmpty(this.Extrainfo))
            return this.Extrainfo;
        else if (!String.IsNullOrEmpty(this.DefaultLangVideo?.Extrainfo))
            return DefaultLangVideo.Extrainfo;
        else
            return this.Parent is not null ? this.Parent.GetExtraInfo() : "";
    }
}
