// Stand-in for the layers and factories of FisSst.BlazorMaps: each wraps the Leaflet object that
// L.icon, L.marker or L.polyline returns.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;

namespace FisSst.BlazorMaps;

public class Icon(IJSObjectReference jsReference)
{
    internal IJSObjectReference JsReference => jsReference;
}

public class Marker(IJSObjectReference jsReference)
{
    public ValueTask BindPopup(string content) => jsReference.InvokeVoidAsync("bindPopup", content);

    public ValueTask OpenPopup(LatLng latLng) => jsReference.InvokeVoidAsync("openPopup", latLng);

    public ValueTask SetLatLng(LatLng latLng) => jsReference.InvokeVoidAsync("setLatLng", latLng);

    public ValueTask<LatLng> GetLatLngAsync() => jsReference.InvokeAsync<LatLng>("getLatLng");
}

public class Polyline(IJSObjectReference jsReference)
{
    public async Task RemoveFrom(Map map) => await jsReference.InvokeVoidAsync("removeFrom", await map.JsReference);
}

public interface IIconFactory
{
    Task<Icon> Create(IconOptions options);
}

public interface IMarkerFactory
{
    Task<Marker> CreateAndAddToMap(LatLng latLng, Map map, MarkerOptions? options = null);
}

public interface IPolylineFactory
{
    Task<Polyline> CreateAndAddToMap(List<LatLng> latLngs, Map map, PolylineOptions options);
}

internal class LeafletFactory(IJSRuntime jsRuntime) : IIconFactory, IMarkerFactory, IPolylineFactory
{
    public async Task<Icon> Create(IconOptions options) => new(await jsRuntime.InvokeAsync<IJSObjectReference>("L.icon", options));

    public async Task<Marker> CreateAndAddToMap(LatLng latLng, Map map, MarkerOptions? options = null) =>
        new(await AddToMap(await jsRuntime.InvokeAsync<IJSObjectReference>("L.marker", latLng, options ?? new()), map));

    public async Task<Polyline> CreateAndAddToMap(List<LatLng> latLngs, Map map, PolylineOptions options) =>
        new(await AddToMap(await jsRuntime.InvokeAsync<IJSObjectReference>("L.polyline", latLngs, options), map));

    private static async Task<IJSObjectReference> AddToMap(IJSObjectReference layer, Map map)
    {
        await layer.InvokeVoidAsync("addTo", await map.JsReference);
        return layer;
    }
}

public static class BlazorMapsServiceCollectionExtensions
{
    public static IServiceCollection AddBlazorMaps(this IServiceCollection services) => services
        .AddScoped<IIconFactory, LeafletFactory>()
        .AddScoped<IMarkerFactory, LeafletFactory>()
        .AddScoped<IPolylineFactory, LeafletFactory>();
}
