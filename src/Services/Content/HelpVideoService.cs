/*
 * Picks the help video for an exemplaar from a tree fetched from the CMS endpoint. The tree for
 * the requested language and an English tree are both loaded. Each node of the requested-language
 * tree is then linked to its parent and to the matching English node. The tree is searched by the
 * exemplaar identifier, then by the boat permalink, then by "default". The match yields a YouTube
 * id and extra info.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Configuration;

namespace help.callanex.nl.Services.Content;

public class HelpVideoService : IHelpVideoService
{
    private readonly IBMCMSServiceEndpoint bMCMSServiceEndpoint;

    public HelpVideoService(IBMCMSServiceEndpoint bMCMSServiceEndpoint)
    {
        this.bMCMSServiceEndpoint = bMCMSServiceEndpoint;
    }

    /// <summary>
    /// Throws a plain Exception only when the requested-language tree is missing; a missing English
    /// tree just leaves every DefaultLangVideo null.
    /// </summary>
    public async Task<HelpVideo> GetHelpVideo(string exemplaarIdentifier, string bootpermalink, string language)
    {
        var defaults = await bMCMSServiceEndpoint.GetHelpVideo("default", language);
        var defaultsEng = await bMCMSServiceEndpoint.GetHelpVideo("default", "en");

        if(defaults == null)
        {
            throw new Exception();
        }

        // Linking happens before any search, so the node found later already carries its parent
        // and English counterpart.
        this.SetParentOnHelpVideo(defaults, null, defaultsEng);

        //Find help on exemplaar, else boot, else default
        var found = this.FindHelpVideo(defaults, exemplaarIdentifier);
        found ??= this.FindHelpVideo(defaults, bootpermalink);
        found ??= this.FindHelpVideo(defaults, "default");

        return new HelpVideo(found.GetYoutubeUrl().Replace("https://youtu.be/", ""), found.GetExtraInfo());
    }

    /// <summary>
    /// Depth-first pre-order search that returns the first node whose Permalink matches, or null
    /// for a null root or no match.
    /// </summary>
    private HelpVideoDto FindHelpVideo(HelpVideoDto root, string permalink)
    {
        if (root == null)
            return null;
        if (root.Permalink == permalink)
            return root;
        foreach (var item in root.RelatedForms)
        {
            var found = this.FindHelpVideo(item, permalink);
            if (found != null)
                return found;
        }
        return null;
    }

    private void SetParentOnHelpVideo(HelpVideoDto root, HelpVideoDto parent, HelpVideoDto defaultLang)
    {
        root.Parent = parent;
        // Looks only inside the English subtree matched for the parent, so a node whose parent had
        // no English match also gets null.
        root.DefaultLangVideo = this.FindHelpVideo(defaultLang, root.Permalink);

        foreach (var item in root.RelatedForms)
        {
            // Passes this node's English match down, narrowing each child's English lookup to that
            // subtree.
            this.SetParentOnHelpVideo(item, root, root.DefaultLangVideo);
        }
    }
}
