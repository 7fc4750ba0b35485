/*
 * Drives the app's pages through bUnit against a shared Backend fixture and checks what they send
 * to JavaScript interop and put in the DOM. Tests that need a location grant one with
 * GrantPosition, start LocationTracker where a page follows it, then open or render a page and
 * wait on recorded calls such as L.marker, L.polyline and getLatLng. Leaving a page is checked by
 * Followers falling to zero. The last test calls IHelpVideoService directly to check its fallback
 * order.
 */
using Bunit;
using Darnton.Blazor.DeviceInterop.Geolocation;
using FisSst.BlazorMaps;
using HashidsNet;
using help.callanex.nl.Pages;
using help.callanex.nl.Services.Content;
using help.callanex.nl.Shared;
using help.callanex.nl.Shared.Wrappers;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace help.callanex.nl.Tests;

public class PagesTests(Backend backend) : AppTest(backend)
{
    [Fact]
    public void TestPagePlusPutsAMarkerAtTheDeviceAndAtTheFixedPoint()
    {
        GrantPosition(SampleLat, SampleLng);
        var page = Render<Testt>();

        page.Find("button").Click();

        // Markers are compared in call order, the granted device position first and the fixed
        // point second; WaitForAssertion retries until the click's asynchronous work has reached
        // interop.
        page.WaitForAssertion(() => Assert.Equal(
            [new LatLng(SampleLat, SampleLng), new LatLng(52.7221014371751, 6.073431116778288)],
            JSInterop.Invocations["L.marker"].Select(invocation => invocation.Arguments[0])));

        // Without a position the page still opens, and "+" places the fixed marker alone.
        JSInterop.Setup<GeolocationResult>("deviceGeolocation.getCurrentPosition").SetResult(new(null, "denied"));
        Render<Testt>().Find("button").Click();
        page.WaitForAssertion(() => Assert.Equal(new LatLng(52.7221014371751, 6.073431116778288), JSInterop.Invocations["L.marker"][2].Arguments[0]));
        // Three markers in total means the second page added only the fixed marker and no device
        // marker.
        Assert.Equal(3, JSInterop.Invocations["L.marker"].Count);
    }

    [Fact]
    public void RoutesComeNearestFirstAndTheClickedOneGoesToTheMap()
    {
        GrantPosition(SampleLat, SampleLng);
        // The task from Start is discarded rather than awaited; the WaitForAssertion calls below
        // wait for its effects instead.
        _ = Services.GetRequiredService<LocationTracker>().Start();
        var app = Open("route");

        // Skip(1) drops the table's first row, so the names are the route rows in the expected
        // order, nearest to the sample position first.
        app.WaitForAssertion(() => Assert.Equal(["Rondje dorp", "Naar het meer", "Lange tocht"],
            app.FindAll(".routetable > .row").Skip(1).Select(row => row.Children[0].TextContent)));
        // Index 2 counts the skipped first row, so this clicks the second route, which must be
        // route id 3.
        app.FindAll(".routetable > .row")[2].Click();

        app.WaitForAssertion(() => Assert.Equal(3, app.FindComponent<KaartTrack>().Instance.Route.id));

        // Leaving the page lets go of the position and stops drawing.
        NavigateTo("exemplaar");
        app.WaitForAssertion(() => Assert.Equal(0, Followers()));
        // The getLatLng count taken after leaving must be unchanged 1.5 seconds later, which shows
        // no further drawing.
        var drawn = JSInterop.Invocations["getLatLng"].Count;
        Thread.Sleep(1500);
        Assert.Equal(drawn, JSInterop.Invocations["getLatLng"].Count);
    }

    [Fact]
    public void LostPageShowsTheCompanyOnTheMap()
    {
        GrantPosition(SampleLat, SampleLng);
        _ = Services.GetRequiredService<LocationTracker>().Start();
        var app = Open("lost");

        app.WaitForAssertion(() => Assert.Equal("de-haven", app.FindComponent<Kaart>().Instance.Bedrijf.Permalink));
        Assert.Contains("Botenverhuur De Haven", app.Find(".legend").TextContent);

        // A move redraws the walked path in place of the line before.
        app.WaitForAssertion(() => Assert.Equal(1, Followers()));
        // A position 0.01 degrees north of the first is granted, and Start is run again.
        GrantPosition(SampleLat + 0.01, SampleLng);
        _ = Services.GetRequiredService<LocationTracker>().Start();
        // Two polylines and a single removeFrom mean the new line was drawn and the old one taken
        // off.
        app.WaitForAssertion(() => Assert.Equal(2, JSInterop.Invocations["L.polyline"].Count));
        Assert.Single(JSInterop.Invocations["removeFrom"]);

        // Leaving the page, also before the map is drawn, lets go of the position.
        NavigateTo("exemplaar");
        app.WaitForAssertion(() => Assert.Equal(0, Followers()));
        NavigateTo("lost");
        // Waiting only until Kaart exists and then leaving at once tests leaving during setup; the
        // 2.5 second sleep gives delayed setup time to run before followers are counted.
        app.WaitForAssertion(() => app.FindComponent<Kaart>());
        NavigateTo("exemplaar");
        Thread.Sleep(2500);
        Assert.Equal(0, Followers());
    }

    [Fact]
    public void BreakdownShowsTheBoatsVideoWhereTheItemHasNone()
    {
        var app = Open("broke");

        app.WaitForAssertion(() => Assert.Equal("https://www.youtube.com/embed/tender720NL", app.Find("iframe").GetAttribute("src")));
        Assert.Equal("Sloep 12: de accuschakelaar zit onder de achterbank.", app.Find("p").TextContent);

        // "Terug" leads back to the item's info hub.
        app.Find("button").Click();
        // The expected address ends with item id 2000, encoded by the same IHashids service the
        // app resolves.
        app.WaitForAssertion(() => Assert.EndsWith("/exemplaar/" + Services.GetRequiredService<IHashids>().Encode(2000), Services.GetRequiredService<NavigationManager>().Uri));
    }

    [Fact]
    public async Task HelpFallsBackFromItemToBoatToDefaultAndFromEmptyToEnglish()
    {
        var help = Services.GetRequiredService<IHelpVideoService>();

        // The item's own video; its empty extra info comes from its English node, not its boat.
        Assert.Equal(new HelpVideo("boot7eigen", "Boat 7: the key hangs by the wheel."), await help.GetHelpVideo("7-de-haven", "fluisterboot", "nl"));
        // An item without its own video gets its boat's video, and an unknown boat gets the
        // default.
        Assert.Equal(new HelpVideo("tender720NL", "Tender: check the fuel first."), await help.GetHelpVideo("99-de-haven", "tender-720", "nl"));
        Assert.Equal(new HelpVideo("hulpAlgNL1", "Bel de verhuurder."), await help.GetHelpVideo("99-de-haven", "onbekend", "nl"));
        // No fallback covers French, so the call must throw; any exception type passes.
        await Assert.ThrowsAnyAsync<Exception>(() => help.GetHelpVideo("7-de-haven", "fluisterboot", "fr"));
    }
}
