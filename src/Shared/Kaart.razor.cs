/*
 * Renders a legend and a Leaflet map through FisSst.BlazorMaps, with an orange marker for the
 * Bedrijf position and a violet marker for the user's position from the cascaded LocationTracker.
 * A violet line through every position the user marker has held is redrawn after each move.
 * Initialization sets the map options, waits one timer tick so the map reference exists, and
 * places both markers. Only then does it subscribe to location updates. The marker and line fields
 * let later calls move or replace them instead of stacking new ones, and Dispose cancels the
 * pending wait and unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FisSst.BlazorMaps;
using help.callanex.nl.Services;
using help.callanex.nl.Shared.Wrappers;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using help.callanex.nl.Localization;

namespace help.callanex.nl.Shared;
public class Kaart : ComponentBase, IDisposable
{
    [Inject] private IMarkerFactory MarkerFactory { get; init; } = default!;
    [Inject] private IIconFactory IconFactory { get; init; } = default!;
    [Inject] private IPolylineFactory polyLineFactory { get; init; } = default!;
    [Inject] private IStringLocalizer<SharedResource> Loc { get; set; } = default!;
    [Inject] private ILogger<Kaart> logger { get; init; } = default!;
    [CascadingParameter] private LocationTracker locationTracker { get; init; } = default!;
    [Parameter, EditorRequired] public Bedrijf Bedrijf { get; set; } = default!;
    private Map mapRef = default!;
    private MapOptions mapOptions = default!;
    
    protected Polyline WatchPath = default!;
    /// <summary>
    /// Each position passed through addYourMarker is appended here in arrival order and never
    /// removed, so the drawn path only grows.
    /// </summary>
    protected List<LatLng> WatchMarkers = new();

    private Marker youMarker = default!;
    
    private Marker markerBedrijf = default!;

    /// <summary>
    /// Cancelled in Dispose. A pending WaitForNextTickAsync then throws OperationCanceledException,
    /// and initialization stops before it touches the map.
    /// </summary>
    private readonly CancellationTokenSource disposed = new();
    /// <summary>
    /// Stored in a field so Dispose removes the same delegate instance that was added.
    /// </summary>
    private EventHandler<LatLng>? locationUpdated;

    /// <summary>
    /// Builds the legend by hand, then the Map component. The fixed sequence numbers let the
    /// renderer match elements across renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<style>\r\n    #mapId {\r\n        height: 600px;\r\n    }\r\n</style>\r\n\r\n");
        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "d-flex justify-content-between legend");
        builder.OpenElement(3, "div");
        builder.AddContent(4, Loc["jij"].Value);
        builder.AddMarkupContent(5, " <img src=\"https://raw.githubusercontent.com/pointhi/leaflet-color-markers/master/img/marker-icon-2x-violet.png\">");
        builder.CloseElement();
        builder.AddMarkupContent(6, "\r\n    ");
        builder.OpenElement(7, "div");
        // Clicking the company entry runs addMarkerBedrijf, which places the marker only if it is
        // missing, so repeated clicks add nothing.
        builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, addMarkerBedrijf));
        builder.AddMarkupContent(9, "<img src=\"https://raw.githubusercontent.com/pointhi/leaflet-color-markers/master/img/marker-icon-2x-orange.png\">   ");
        builder.AddContent(10, Bedrijf.Naam);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(11, "\r\n");
        builder.OpenComponent<Map>(12);
        builder.AddAttribute(13, "MapOptions", mapOptions);
        // mapRef is assigned only after the first render completes, and every marker call passes
        // it to the factories.
        builder.AddComponentReferenceCapture(14, value => mapRef = (Map)value);
        builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        // With 512-pixel tiles, ZoomOffset -1 requests tiles one zoom level lower so they appear
        // at the usual map scale.
        mapOptions = new MapOptions()
        {
            DivId = "mapId",
            Center = new LatLng(52.7225014371751, 6.0834311167782875),
            Zoom = 13,
            UrlTileLayer = "https://{s}.tile.openstreetmap.org/{z}/{x}/{y}.png",
            
            SubOptions = new MapSubOptions()
            {
                Attribution = "&copy; <a href='http://www.openstreetmap.org/copyright'>OpenStreetMap</a>",
                TileSize = 512,
                ZoomOffset = -1,
                MaxZoom = 19
            }
        };
        
        // The timer is disposed inside its first pass, so the next WaitForNextTickAsync returns
        // false and the loop body runs once, about two seconds after start. By then the first
        // render has captured mapRef, which both marker calls need. A map that is disposed
        // before that cancels the wait and never subscribes.
        using var timer = new PeriodicTimer(TimeSpan.FromSeconds(2));
        while (await timer.WaitForNextTickAsync(disposed.Token))
        {
            await addMarkerBedrijf();
            
            timer.Dispose();
            if (locationTracker.Location is not null)
            {
                await addYourMarker(locationTracker.Location);
            }
        }
        
        // The tracker may raise its event outside the renderer's context. InvokeAsync moves the
        // marker update onto the component's dispatcher.
        locationUpdated = async (sender, e) =>
        {
            await InvokeAsync(async () =>
            {
                logger.LogDebug("position changed!");
                await addYourMarker(e);
            });
        };
        locationTracker.OnLocationUpdated += locationUpdated;
    }

    public void Dispose()
    {
        disposed.Cancel();
        locationTracker.OnLocationUpdated -= locationUpdated;
    }
    
    /// <summary>
    /// Each read builds a new IconOptions. IconAnchor (12, 41) puts the bottom centre of the 25 by
    /// 41 image on the coordinate.
    /// </summary>
    private IconOptions orangeIcon => new IconOptions
    {
        IconUrl = "https://raw.githubusercontent.com/pointhi/leaflet-color-markers/master/img/marker-icon-2x-orange.png",
        IconSize = new Point(25, 41),
        IconAnchor = new Point(12, 41),
        ShadowUrl = "https://cdnjs.cloudflare.com/ajax/libs/leaflet/0.7.7/images/marker-shadow.png",
        ShadowSize = new Point(41, 41),
        ShadowAnchor = new Point(4, 62),
        PopupAnchor = new Point(-3, -41)
    };
    
    /// <summary>
    /// Identical to orangeIcon except for the image URL.
    /// </summary>
    private IconOptions purpleIcon => new IconOptions
    {
        IconUrl = "https://raw.githubusercontent.com/pointhi/leaflet-color-markers/master/img/marker-icon-2x-violet.png",
        IconSize = new Point(25, 41),
        IconAnchor = new Point(12, 41),
        ShadowUrl = "https://cdnjs.cloudflare.com/ajax/libs/leaflet/0.7.7/images/marker-shadow.png",
        ShadowSize = new Point(41, 41),
        ShadowAnchor = new Point(4, 62),
        PopupAnchor = new Point(-3, -41)
    };
    
    /// <summary>
    /// Each call creates a fresh icon through IconFactory, so each marker gets its own icon
    /// reference.
    /// </summary>
    private async Task<MarkerOptions> GetOrangeMarkerOptionsAsync()
    {
        var markerOptions = new MarkerOptions
        {
            Opacity = 1,
            Draggable = false,
            IconRef = await IconFactory.Create(orangeIcon)
        };
        return markerOptions;
    }
    
    private async Task<MarkerOptions> GetPurpleMarkerOptionsAsync()
    {
        var markerOptions = new MarkerOptions
        {
            Opacity = 1,
            Draggable = false,
            IconRef = await IconFactory.Create(purpleIcon)
        };
        return markerOptions;
    }

    /// <summary>
    /// On the first call this creates the violet marker and binds the localized label, and later
    /// calls only move it. In both cases the popup is opened, the position is recorded and the line
    /// is redrawn. After three updates, WatchMarkers holds three points and the map shows one line
    /// of two segments.
    /// </summary>
    protected async Task addYourMarker(LatLng position)
    {
        if (youMarker is null)
        {
            logger.LogDebug("New marker created!");

            youMarker = await MarkerFactory.CreateAndAddToMap(position, mapRef, await GetPurpleMarkerOptionsAsync());
            await youMarker.BindPopup(Loc["jij"]);
        }
        else
        {
            logger.LogDebug("Marker updated!");
            await youMarker.SetLatLng(position);
        }
        await youMarker.OpenPopup(position);

        // The stored point is read back from the marker on the map rather than taken from the
        // argument.
        WatchMarkers.Add(await youMarker.GetLatLngAsync());
        // The line is built from the whole list on every update, after the previous line is
        // removed.
        if (WatchPath is not null)
        {
            await WatchPath.RemoveFrom(mapRef);
        }
        WatchPath = await polyLineFactory.CreateAndAddToMap(WatchMarkers, mapRef, new PolylineOptions()
        {
            Color = "violet",
            FillColor = "violet"
        });
    }
    
    protected async Task addMarkerBedrijf()
    {
        // Runs once at most. It skips when the marker exists, when Bedrijf or its position is
        // null, or when both coordinates are exactly zero. Lat 52.7 with Lon 0 passes, and Lat 0
        // with Lon 0 is skipped.
        if (markerBedrijf is null && Bedrijf?.Position is not null && (Bedrijf.Position.Lon != 0 || Bedrijf.Position.Lat != 0))
        {
            var markerOptionsBedrijf = await GetOrangeMarkerOptionsAsync();
            var positionBedrijf = new LatLng(Bedrijf.Position.Lat, Bedrijf.Position.Lon);

            markerBedrijf = await MarkerFactory.CreateAndAddToMap(positionBedrijf, mapRef, markerOptionsBedrijf);
            await markerBedrijf.BindPopup(Bedrijf.Naam);
            // The popup opens at the same coordinate the marker was placed on.
            await markerBedrijf.OpenPopup(new LatLng(Bedrijf.Position.Lat, Bedrijf.Position.Lon));
        }
    }
}
