/*
 * Shows a Leaflet map that tracks the user's position against a company location and a route.
 * Startup builds the map options and subscribes to location updates from the cascaded tracker.
 * Each parameter set cancels any earlier drawing loop and starts a new one that ticks once per
 * second, re-placing the company marker, the user's marker and the route. The user's marker and
 * its trail are also updated whenever the tracker raises an event. Disposal stops the loop and
 * removes the event subscription.
 */
using backend.help.callanex.nl.Shared.Dto.Routes;
using FisSst.BlazorMaps;
using help.callanex.nl.Localization;
using help.callanex.nl.Services;
using help.callanex.nl.Shared.Wrappers;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace help.callanex.nl.Shared;

public partial class KaartTrack : IDisposable
{
    [Inject]
    private IMarkerFactory MarkerFactory { get; init; } = default!;

    [Inject]
    private IIconFactory IconFactory { get; init; } = default!;

    [Inject] 
    private IPolylineFactory polyLineFactory { get; init; } = default!; //Polyline

    [Inject]
    private IStringLocalizer<SharedResource> Loc { get; set; } = default!;

    [Inject]
    private ILogger<KaartTrack> logger { get; init; } = default!;

    [CascadingParameter]
    private LocationTracker locationTracker { get; init; } = default!;

    [Parameter]
    [EditorRequired]
    public Bedrijf Bedrijf { get; set; }

    [Parameter]
    [EditorRequired]
    public Route Route { get; set; }

    /// <summary>
    /// Holds the map instance that every marker and polyline factory call adds to or removes from.
    /// </summary>
    private Map mapRef = default;
    private MapOptions mapOptions = default;
    protected Polyline WatchPath;
    /// <summary>
    /// Every point the user's marker has been at, in order; each call to addYourMarker appends one
    /// point, and the whole violet trail is redrawn from this list.
    /// </summary>
    protected List<LatLng> WatchMarkers = new List<LatLng>();
    private Polyline trackPoints;
    private Polyline trackPointsShadow;

    private Marker youMarker;

    private Marker markerBedrijf;

    /// <summary>
    /// Cancelling this token ends the current one-second drawing loop; it is replaced on each
    /// parameter set.
    /// </summary>
    private CancellationTokenSource drawing = new();
    /// <summary>
    /// Kept in a field so that Dispose can unsubscribe the same delegate instance it subscribed.
    /// </summary>
    private EventHandler<LatLng> locationUpdated;

    protected override async Task OnInitializedAsync()
    {
        // NEVER INLINE MAPOPTIONS ( js error..)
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
                MaxZoom = 19,
            }
        };

        locationUpdated = async (_, e) =>
        {
            // The tracker may raise its event outside the renderer's synchronization context, so
            // the marker work is marshalled back through InvokeAsync.
            await InvokeAsync(async () =>
            {
                logger.LogDebug("position changed!");
                await addYourMarker(e);
            });
        };
        locationTracker.OnLocationUpdated += locationUpdated;
    }

    protected override async Task OnParametersSetAsync()
    {
        // The loop runs until the next parameter update, which stops it and starts its own
        // one-second loop, or until the component is disposed.
        drawing.Cancel();
        // The previous source is cancelled but not disposed before being replaced.
        drawing = new CancellationTokenSource();
        var token = drawing.Token;
        using var timer = new PeriodicTimer(TimeSpan.FromSeconds(1));

        // WaitForNextTickAsync observes the token, so cancelling from a later parameter set or
        // from Dispose ends this loop.
        while (await timer.WaitForNextTickAsync(token))
        {
            await addMarkerBedrijf();

            if (locationTracker.Location != null)
            {
                // Redraws from the tracker's last known location on every tick, not only when the
                // update event fires.
                await addYourMarker(locationTracker.Location);
            }

            if (Route != null)
            {
                // Converts the route's track points to map coordinates; this list is shared by
                // both polylines below.
                var waypoints = Route.track.Select(x => new LatLng(x.lat, x.lng)).ToList();

                // Old lines are removed before new ones are drawn, so each tick shows only one
                // copy of the route.
                if (trackPoints != null)
                {
                    await trackPoints.RemoveFrom(mapRef);
                }

                if (trackPointsShadow != null)
                {
                    await trackPointsShadow.RemoveFrom(mapRef);
                }

                // Drawn first and 7 wide, so the 5-wide coloured line on top leaves a light border
                // of (7 - 5) / 2 = 1 pixel on each side.
                trackPointsShadow = await polyLineFactory.CreateAndAddToMap(waypoints, mapRef, new PolylineOptions
                {
                    Weight = 7,
                    Color = "#EEE"
                });

                trackPoints = await polyLineFactory.CreateAndAddToMap(waypoints, mapRef, new PolylineOptions
                {
                    Weight = 5,
                    Color = Route.routeColor
                });
            }
        }
    }

    public void Dispose()
    {
        drawing.Cancel();
        locationTracker.OnLocationUpdated -= locationUpdated;
    }

    /// <summary>
    /// Anchor (12, 41) on a 25 by 41 icon puts the pin's tip, at bottom centre, on the coordinate.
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
    /// A new icon is created through the factory on each call.
    /// </summary>
    private async Task<MarkerOptions> GetOrangeMarkerOptionsAsync()
    {
        var markerOptions = new MarkerOptions()
        {
            Opacity = 1.0f,
            Draggable = false,
            IconRef = await IconFactory.Create(orangeIcon),
        };

        return markerOptions;
    }

    private async Task<MarkerOptions> GetPurpleMarkerOptionsAsync()
    {
        var markerOptions = new MarkerOptions()
        {
            Opacity = 1.0f,
            Draggable = false,
            IconRef = await IconFactory.Create(purpleIcon),
        };
        return markerOptions;
    }

    /// <summary>
    /// Creates the user's marker once with its popup, then only moves it. In both cases it opens
    /// the popup, appends the position to the trail and replaces the violet trail polyline.
    /// </summary>
    protected async Task addYourMarker(LatLng position)
    {
        if (youMarker == null)
        {
            logger.LogDebug("New marker created!");

            // You need to take full control of the creation of the Marker so you can keep a reference
            youMarker = await MarkerFactory.CreateAndAddToMap(position, mapRef, await GetPurpleMarkerOptionsAsync());

            // Bind the popup after the Marker gets created with our factory
            await youMarker.BindPopup(Loc["jij"]);
        }
        else
        {
            logger.LogDebug("Marker updated!");
            await youMarker.SetLatLng(position);
        }

        await youMarker.OpenPopup(position);

        // Reads the position back from the marker rather than using the argument.
        WatchMarkers.Add(await youMarker.GetLatLngAsync());

        if (WatchPath != null)
        {
            await WatchPath.RemoveFrom(mapRef);
        }

        WatchPath = await polyLineFactory.CreateAndAddToMap(WatchMarkers, mapRef, new PolylineOptions
        {
            Color="violet",
            FillColor="violet",
        });
    }

    protected async Task addMarkerBedrijf()
    {
        if (markerBedrijf == null)
        {
            // Skips the marker when the position is missing or both coordinates are exactly zero.
            // It stays null and is tried again on the next tick.
            if (Bedrijf?.Position != null && Bedrijf?.Position is { Lon: 0.00f, Lat: 0.00f } is false )
            {
                markerBedrijf = await MarkerFactory.CreateAndAddToMap(
                    new LatLng(Bedrijf.Position.Lat, Bedrijf.Position.Lon)
                    , mapRef
                    , await GetOrangeMarkerOptionsAsync()
                );

                // Once created, the marker is never moved, so later changes to Bedrijf's position
                // are not shown.
                await markerBedrijf.BindPopup(Bedrijf.Naam);

                // Open the popup (it's not by default)
                await markerBedrijf.OpenPopup(new LatLng(Bedrijf.Position.Lat, Bedrijf.Position.Lon));
            }
        }
    }
}
