// Stand-in for the Map component of FisSst.BlazorMaps: a div in which Leaflet draws the map.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace FisSst.BlazorMaps;

public class Map : ComponentBase
{
    private readonly TaskCompletionSource<IJSObjectReference> created = new();

    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

    [Parameter] public MapOptions MapOptions { get; set; } = default!;

    /// <summary>
    /// Leaflet's map, once the first render has created it.
    /// </summary>
    internal Task<IJSObjectReference> JsReference => created.Task;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", MapOptions.DivId);
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender) return;
        var map = await JsRuntime.InvokeAsync<IJSObjectReference>("L.map", MapOptions.DivId, new { center = MapOptions.Center, zoom = MapOptions.Zoom });
        var tiles = await JsRuntime.InvokeAsync<IJSObjectReference>("L.tileLayer", MapOptions.UrlTileLayer, MapOptions.SubOptions);
        await tiles.InvokeVoidAsync("addTo", map);
        created.SetResult(map);
    }
}
