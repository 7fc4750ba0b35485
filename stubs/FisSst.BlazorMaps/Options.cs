// Stand-in for the option types of FisSst.BlazorMaps. Options reach Leaflet as it spells them
// (camelCase), and those left unset don't reach it at all.
using System.Text.Json.Serialization;
using Microsoft.JSInterop;
using static System.Text.Json.Serialization.JsonIgnoreCondition;

namespace FisSst.BlazorMaps;

public record LatLng(double Lat, double Lng);

public record Point(double X, double Y);

public class MapOptions
{
    public string DivId { get; set; } = "map";
    public LatLng Center { get; set; } = new(0, 0);
    public int Zoom { get; set; }
    public string UrlTileLayer { get; set; } = string.Empty;
    public MapSubOptions SubOptions { get; set; } = new();
}

public class MapSubOptions
{
    [JsonIgnore(Condition = WhenWritingNull)] public string? Attribution { get; set; }
    [JsonIgnore(Condition = WhenWritingNull)] public int? TileSize { get; set; }
    [JsonIgnore(Condition = WhenWritingNull)] public int? ZoomOffset { get; set; }
    [JsonIgnore(Condition = WhenWritingNull)] public int? MaxZoom { get; set; }
}

public class IconOptions
{
    [JsonIgnore(Condition = WhenWritingNull)] public string? IconUrl { get; set; }
    [JsonIgnore(Condition = WhenWritingNull)] public Point? IconSize { get; set; }
    [JsonIgnore(Condition = WhenWritingNull)] public Point? IconAnchor { get; set; }
    [JsonIgnore(Condition = WhenWritingNull)] public string? ShadowUrl { get; set; }
    [JsonIgnore(Condition = WhenWritingNull)] public Point? ShadowSize { get; set; }
    [JsonIgnore(Condition = WhenWritingNull)] public Point? ShadowAnchor { get; set; }
    [JsonIgnore(Condition = WhenWritingNull)] public Point? PopupAnchor { get; set; }
}

public class MarkerOptions
{
    [JsonIgnore(Condition = WhenWritingNull)] public double? Opacity { get; set; }
    [JsonIgnore(Condition = WhenWritingNull)] public bool? Draggable { get; set; }
    [JsonIgnore] public Icon? IconRef { get; set; }

    [JsonPropertyName("icon"), JsonIgnore(Condition = WhenWritingNull)]
    public IJSObjectReference? LeafletIcon => IconRef?.JsReference;
}

public class PolylineOptions
{
    [JsonIgnore(Condition = WhenWritingNull)] public int? Weight { get; set; }
    [JsonIgnore(Condition = WhenWritingNull)] public string? Color { get; set; }
    [JsonIgnore(Condition = WhenWritingNull)] public string? FillColor { get; set; }
}
