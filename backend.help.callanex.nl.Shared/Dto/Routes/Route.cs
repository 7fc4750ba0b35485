using backend.help.callanex.nl.Shared.Models;

namespace backend.help.callanex.nl.Shared.Dto.Routes;

/// <summary>
/// A sailing route of a company, as the routes service sends it; Length and ToClosestPoint are
/// computed from its track.
/// </summary>
public class Route
{
    public int id { get; set; }
    public string name { get; set; } = string.Empty;
    public string routeColor { get; set; } = string.Empty;
    public List<TrackPoint> track { get; set; } = new();
    public TimeSpan Duration { get; set; }

    public Distance Length => new(track.Zip(track.Skip(1), (a, b) => Distance.Between(a.lat, a.lng, b.lat, b.lng).Meters).Sum());

    public Distance ToClosestPoint(double lat, double lng) => new(track.Min(p => Distance.Between(lat, lng, p.lat, p.lng).Meters));
}

public record TrackPoint(double lat, double lng);
