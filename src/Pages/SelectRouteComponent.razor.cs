/*
 * Shows a table of routes with each route's distance from the user's current position, and reports
 * the clicked route through the two-way Value/ValueChanged binding. OnInitializedAsync loads the
 * routes once for appState.SelectedLanguage and appState.SelectedBedrijf, takes the tracker's
 * current position, builds view models through bindViewmodel and then subscribes to location
 * updates. Each later update sets the new position, rebuilds the view models and re-renders. Until
 * a position is known, only the loading indicator, the message box and a waiting note are
 * rendered. Dispose detaches the location handler from the tracker.
 */
using backend.help.callanex.nl.Shared.Dto.Routes;
using backend.help.callanex.nl.Shared.Models;
using FisSst.BlazorMaps;
using help.callanex.nl.Localization;
using help.callanex.nl.Services.Route;
using help.callanex.nl.Shared;
using help.callanex.nl.Shared.Wrappers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Route = backend.help.callanex.nl.Shared.Dto.Routes.Route;
namespace help.callanex.nl.Pages;

public class SelectRouteComponent : ComponentBase, IDisposable
{
    [Inject] private IAllRoutes                                   routeService    { get; set; } = null!;
    [CascadingParameter] private AppState?                        appState        { get; init; } = default!;
    [CascadingParameter] private LocationTracker?                 locationTracker { get; set; }  = default!;
    [Inject]             private IStringLocalizer<SharedResource> Loc             { get; set; } = null!;

    [Parameter]            public Route                                 Value        { get; set; } = null!;
    [Parameter]            public EventCallback<Route>                  ValueChanged { get; set; }
    private                bool                                         isLoading;
    private                LatLng?                                      location;
    /// <summary>
    /// Rebuilt from originalRoutes whenever the position changes, while originalRoutes keeps the
    /// loaded Route objects that a click hands back to the parent.
    /// </summary>
    private                IEnumerable<ViewModel>                       routes         = Enumerable.Empty<ViewModel>();
    private                IEnumerable<Route>                           originalRoutes = Enumerable.Empty<Route>();
    private                string                                       errorMessage   = string.Empty;
    /// <summary>
    /// Kept in a field so Dispose can remove the same delegate instance; a new lambda with the same
    /// body would not match and would stay subscribed.
    /// </summary>
    private                EventHandler<LatLng>?                        locationUpdated;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Loading>(0);
        builder.AddAttribute(1, "IsLoading", isLoading);
        builder.CloseComponent();
        builder.OpenComponent<MessageBox>(2);
        builder.AddAttribute(3, "Message", errorMessage);
        builder.CloseComponent();

        // Without a position no distances can be computed, so the table is skipped entirely.
        if (location == null)
        {
            builder.AddMarkupContent(4, "<span>Waiting for location</span>");
            return;
        }

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "routetable");

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "row");
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "col-6");
        builder.AddContent(11, Loc["RouteNaam"].Value);
        builder.CloseElement();
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "col-2");
        builder.AddContent(14, Loc["AfstandTotRoute"].Value);
        builder.CloseElement();
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "col-2");
        builder.AddContent(17, Loc["LengteRoute"].Value);
        builder.CloseElement();
        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "col-2");
        builder.AddContent(20, Loc["DuurRoute"].Value);
        builder.CloseElement();
        builder.CloseElement();

        // Sorted again on every render; routes whose distances round to the same value are then
        // ordered by their rounded length.
        foreach (var route in routes.OrderBy(x => x.DistanceToTrack.RoundedMeters()).ThenBy(o => o.TrackLength.RoundedMeters()))
        {
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "row");
            // C# foreach gives each iteration its own route variable, so each row's handler
            // reports its own route and not the last one.
            builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => valueClicked(route)));

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "col-6");
            builder.AddContent(26, route.Name);
            builder.CloseElement();

            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "col-2");
            // appState.SelectedUnit decides how the distance is shown, so distances and lengths
            // follow the same unit choice.
            builder.AddContent(29, route.DistanceToTrack.Rounded(appState.SelectedUnit));
            builder.CloseElement();

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "col-2");
            builder.AddContent(32, route.TrackLength.Rounded(appState.SelectedUnit));
            builder.CloseElement();

            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "col-2 d-flex justify-content-between");
            builder.OpenElement(35, "div");
            // The colon is escaped because it is a literal in a custom TimeSpan format; hh is the
            // hours part only, so 1 hour 5 minutes renders as "01:05".
            builder.AddContent(36, route.Duration.ToString(@"hh\:mm"));
            builder.CloseElement();
            builder.AddMarkupContent(37, "<div><i class=\"bi bi-caret-right-fill\"></i></div>");
            builder.CloseElement();

            builder.CloseElement();
        }

        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        errorMessage = string.Empty;
        try
        {
            // Stops a second load from starting while one is still running.
            if (isLoading) return;
            isLoading      = true;
            originalRoutes = await routeService.GetAllRoutes(appState.SelectedLanguage.Key, appState.SelectedBedrijf.Id);
            // Read only after the routes have arrived, so the first bind uses a position from
            // after the await.
            location       = locationTracker.Location;
            await bindViewmodel();
            // The tracker may raise the event outside the renderer's context; InvokeAsync runs the
            // update there, and StateHasChanged is needed because an external event does not
            // trigger a re-render by itself.
            locationUpdated = async (_, e) =>
            {
                await InvokeAsync(async () =>
                {
                    location = e;
                    await bindViewmodel();
                    StateHasChanged();
                });
            };
            // Reached only when loading succeeded; if GetAllRoutes throws, no handler is attached
            // and the exception message is shown instead.
            locationTracker.OnLocationUpdated += locationUpdated;
        }
        catch (Exception ex)
        {
            errorMessage = ex.Message;
        }
        finally
        {
            isLoading = false;
        }
    }

    private async Task bindViewmodel()
    {
        // Select is lazy, so ToClosestPoint is evaluated again each time routes is enumerated,
        // once per render, against the location captured here.
        routes = location != null ? originalRoutes.Select(r => new ViewModel(r.id, r.name, r.routeColor, r.ToClosestPoint(location.Lat, location.Lng), r.Length, r.Duration)) : Enumerable.Empty<ViewModel>();
        await Task.CompletedTask;
    }

    private async Task valueClicked(ViewModel selectedRoute)
    {
        // Single throws if no loaded route, or more than one, has the clicked id.
        Value = originalRoutes.Single(x => x.id == selectedRoute.Id);
        await ValueChanged.InvokeAsync(Value);
    }

    public void Dispose()
    {
        // Unsubscribes before clearing the reference so the tracker no longer calls into this
        // component.
        locationTracker!.OnLocationUpdated -= locationUpdated;
        locationTracker = null;
    }

    /// <summary>
    /// Row data for the table; DistanceToTrack comes from ToClosestPoint for the current position,
    /// the other values are copied from the Route.
    /// </summary>
    private record ViewModel(int Id, string Name, string color, Distance DistanceToTrack, Distance TrackLength, TimeSpan Duration);
}
