/*
 * Test page that shows a map around a fixed point, a status text and a button that adds markers.
 * OnInitializedAsync asks the browser's geolocation once for the current position. Each click
 * creates an icon and marker options, adds a marker at that position when one was found and always
 * adds one at a second fixed point. mapRef is filled by the component reference capture during
 * rendering, so addMarker depends on the map having rendered first. hashedId encodes IdToHash with
 * the injected hashids.
 */
using backend.help.callanex.nl.Shared.Models;
using Darnton.Blazor.DeviceInterop.Geolocation;
using FisSst.BlazorMaps;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace help.callanex.nl.Pages
{
    [Route("/test")]
    public class Testt : ComponentBase
    {
        [Inject]        private IHashids                   hashids          { get; set; }     = default!;
        [Inject]        private NavigationManager?         navigationManager{ get; set; }     = default!;
        [Inject]        private IMarkerFactory             MarkerFactory    { get; init; }    = default!;
        [Inject]        private IIconFactory               IconFactory      { get; init; }    = default!;
        [Inject]        private IGeolocationService        geolocationService { get; init; }  = default!;

        
        Marker                             marker1 = default!;
        GeolocationCoordinates?            location;
        public string LastUpdated { get; set; }    = "not updated";
        private Map                        mapRef           = default!;
        /// <summary>
        /// DivId has to match the #mapId rule in the style block, which gives the map container its
        /// 800px height. TileSize 512 with ZoomOffset -1 is the usual Leaflet pairing for 512-pixel
        /// tiles, so tiles line up with the zoom levels.
        /// </summary>
        private MapOptions mapOptions = new MapOptions
        {
            DivId = "mapId",
            Center = new LatLng(52.7225014371751, 6.0834311167782875),
            Zoom  = 13,
            UrlTileLayer = "https://{s}.tile.openstreetmap.org/{z}/{x}/{y}.png",
            SubOptions = new MapSubOptions
            {
                Attribution = "&copy; <a href='http://www.openstreetmap.org/copyright'>OpenStreetMap</a>",
                TileSize = 512,
                ZoomOffset = -1,
                MaxZoom = 19,
            }
        };
        /// <summary>
        /// Encoded again on every read, so it follows the current value of IdToHash.
        /// </summary>
        private string hashedId => hashids.Encode(IdToHash);

        public int    IdToHash { get; set; }  =2000;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<h3>Test</h3>");
            builder.AddMarkupContent(1, "<style>\r\n    #mapId {\r\n        height: 800px;\r\n    }\r\n</style>");

            builder.OpenComponent<Map>(2);
            builder.AddAttribute(3, "MapOptions", mapOptions);
            // mapRef is assigned only after the Map component has rendered; before that it holds
            // the default.
            builder.AddComponentReferenceCapture(4, value => mapRef = (Map)value);
            builder.CloseComponent();

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "alertt alert-info m-3");
            builder.AddContent(7, LastUpdated);
            builder.CloseElement();

            builder.AddMarkupContent(8, "<div class=\"alert alert-info m-3\"><h3>You are here</h3></div>");

            builder.OpenElement(9, "button");
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, addMarker));
            builder.AddContent(11, "+");
            builder.CloseElement();
        }

        /// <summary>
        /// Position is read once at start; the marker does not follow later movement. A refused or
        /// failed look-up leaves no position.
        /// </summary>
        protected override async Task OnInitializedAsync ()
        {
            // When the lookup fails or is refused, Position is null and the null-conditional
            // leaves location null.
            var fulllocation = await  geolocationService.GetCurrentPosition ();
            location = fulllocation.Position?.Coords;
        }

        /// <summary>
        /// Each click adds two more markers, or only the fixed one without a position; earlier ones
        /// stay on the map and marker1 keeps only the latest.
        /// </summary>
        protected async Task addMarker()
        {
            var iOptions = new IconOptions();
            // ReSharper disable once UseObjectOrCollectionInitializer
            var markerOpt         = new MarkerOptions();
            markerOpt.Opacity   = 1.0;
            markerOpt.Draggable = false;
            markerOpt.IconRef   = await IconFactory.Create(iOptions);

            // Only where the start-up position lookup found a position, since location is only set
            // there.
            if (location is not null)
            {
                // LatLng takes latitude first, then longitude, matching the geolocation coordinate
                // fields.
                marker1 = await MarkerFactory.CreateAndAddToMap(new LatLng(location.Latitude, location.Longitude), mapRef);
            }
            
            await MarkerFactory.CreateAndAddToMap(new LatLng(52.7221014371751, 6.073431116778288), mapRef);
        }
    }
}
