// Stand-in for the geolocation service of Darnton.Blazor.DeviceInterop: the browser's current
// position, through wwwroot/geolocation.js.
using Microsoft.JSInterop;

namespace Darnton.Blazor.DeviceInterop.Geolocation;

public interface IGeolocationService
{
    Task<GeolocationResult> GetCurrentPosition();
}

public class GeolocationService(IJSRuntime jsRuntime) : IGeolocationService
{
    public async Task<GeolocationResult> GetCurrentPosition() =>
        await jsRuntime.InvokeAsync<GeolocationResult>("deviceGeolocation.getCurrentPosition");
}

/// <summary>
/// Holds the Position, or the Error for which the browser gave none.
/// </summary>
public record GeolocationResult(GeolocationPosition? Position, string? Error);

public record GeolocationPosition(GeolocationCoordinates Coords);

public record GeolocationCoordinates(double Latitude, double Longitude);
