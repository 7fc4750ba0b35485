using System.Reflection;
using Bunit;
using Darnton.Blazor.DeviceInterop.Geolocation;
using HashidsNet;
using help.callanex.nl;
using help.callanex.nl.Shared.Wrappers;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace help.callanex.nl.Tests;

/// <summary>
/// The stub backend on a loopback port, for the tests of one class.
/// </summary>
public sealed class Backend : IAsyncLifetime
{
    private readonly WebApplication app = StubBackend.Create(["--Urls", "http://127.0.0.1:0"]);

    public string Url => app.Urls.First();

    public Task InitializeAsync() => app.StartAsync();

    public Task DisposeAsync() => app.DisposeAsync().AsTask();
}

/// <summary>
/// The app as Program.cs joins it, against the stub backend, with the browser's JavaScript answered
/// by bUnit.
/// </summary>
public abstract class AppTest : BunitContext, IClassFixture<Backend>
{
    protected const double SampleLat = 52.7225, SampleLng = 6.0834;

    protected AppTest(Backend backend)
    {
        IConfiguration configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ApiUrl"] = backend.Url,
            ["CmsUrl"] = backend.Url,
            ["HashidsSalt"] = "test"
        }).Build();
        // As the WebAssembly host does, the settings are a service too.
        Services.AddSingleton(configuration);
        Services.AddHelpServices(configuration);
        JSInterop.Mode = JSRuntimeMode.Loose;
        // The first calls of a run wait for the backend to warm up.
        DefaultWaitTimeout = TimeSpan.FromSeconds(10);
    }

    /// <summary>
    /// The browser grants this position from now on.
    /// </summary>
    protected void GrantPosition(double lat, double lng) =>
        JSInterop.Setup<GeolocationResult>("deviceGeolocation.getCurrentPosition").SetResult(new(new(new(lat, lng)), null));

    /// <summary>
    /// How many handlers follow the device's position.
    /// </summary>
    protected int Followers() => (typeof(LocationTracker).GetField(nameof(LocationTracker.OnLocationUpdated), BindingFlags.Instance | BindingFlags.NonPublic)!
        .GetValue(Services.GetRequiredService<LocationTracker>()) as Delegate)?.GetInvocationList().Length ?? 0;

    /// <summary>
    /// Renders the app at this page of the first sample item, whose number is 2000.
    /// </summary>
    protected IRenderedComponent<App> Open(string page)
    {
        NavigateTo(page);
        return Render<App>();
    }

    /// <summary>
    /// Goes to this page of the first sample item.
    /// </summary>
    protected void NavigateTo(string page) =>
        Services.GetRequiredService<NavigationManager>().NavigateTo($"/{page}/{Services.GetRequiredService<IHashids>().Encode(2000)}");
}
