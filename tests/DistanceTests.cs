/*
 * Checks Distance directly and through Route. Route lengths and closest-point distances are
 * compared with exact great-circle values along one meridian. The rounding tests check that
 * Rounded and RoundedMeters group values alike around the metre and kilometre boundary.
 */
using backend.help.callanex.nl.Shared.Dto.Routes;
using backend.help.callanex.nl.Shared.Models;
using Xunit;

namespace help.callanex.nl.Tests;

public class DistanceTests
{
    // One degree along a meridian on a sphere of 6371 km.
    private const double MetersPerDegree = 6371000 * Math.PI / 180;

    [Fact]
    public void RouteLengthAndClosestPointAreGreatCircleDistances()
    {
        // All three points lie on meridian 6, one degree apart. Each leg is therefore exactly
        // MetersPerDegree, and the length is twice that.
        var route = new Route { track = [new(52, 6), new(53, 6), new(54, 6)] };

        Assert.Equal(2 * MetersPerDegree, route.Length.Meters, 3);
        Assert.Equal(0.1 * MetersPerDegree, route.ToClosestPoint(54.1, 6).Meters, 3);
        // 52.75 is 0.75° from 52 and 0.25° from 53, so Min picks the middle point.
        Assert.Equal(0.25 * MetersPerDegree, route.ToClosestPoint(52.75, 6).Meters, 3);
    }

    [Fact]
    public void DistancesThatShowAlikeSortAlike()
    {
        var km = DistanceUnit.Kilometers;
        Assert.Equal("850 m", new Distance(850.4).Rounded(km));
        Assert.Equal(new Distance(849.6).RoundedMeters(), new Distance(850.4).RoundedMeters());
        // 999.6 rounds up to 1000, which falls into the km branch and shows as 1.0 km. 1000.4
        // gives round(10.004)*100, which is also 1000.
        Assert.Equal(new Distance(999.6).Rounded(km), new Distance(1000.4).Rounded(km));
        Assert.Equal(new Distance(999.6).RoundedMeters(), new Distance(1000.4).RoundedMeters());
        Assert.Equal(new Distance(1201).Rounded(km), new Distance(1249).Rounded(km));
        Assert.Equal(new Distance(1201).RoundedMeters(), new Distance(1249).RoundedMeters());

        // 1249 gives round(12.49)*100 = 1200, shown as 1.2 km. 1251 gives 1300, shown as 1.3 km.
        Assert.NotEqual(new Distance(1249).Rounded(km), new Distance(1251).Rounded(km));
        Assert.NotEqual(new Distance(1249).RoundedMeters(), new Distance(1251).RoundedMeters());
        Assert.EndsWith(" mi", new Distance(1609.344).Rounded(DistanceUnit.Miles));
    }
}
