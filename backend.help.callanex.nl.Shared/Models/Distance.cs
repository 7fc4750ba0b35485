namespace backend.help.callanex.nl.Shared.Models;

public enum DistanceUnit
{
    Kilometers,
    Miles
}

/// <summary>
/// A length in meters. Between is the one place that computes the distance of two coordinates.
/// </summary>
public readonly record struct Distance(double Meters)
{
    private const double EarthRadiusMeters = 6371000;
    private const double MetersPerMile = 1609.344;

    /// <summary>
    /// Great-circle distance by the haversine formula.
    /// </summary>
    public static Distance Between(double lat1, double lng1, double lat2, double lng2)
    {
        double Radians(double degrees) => degrees * Math.PI / 180;
        var a = Math.Pow(Math.Sin(Radians(lat2 - lat1) / 2), 2)
              + Math.Cos(Radians(lat1)) * Math.Cos(Radians(lat2)) * Math.Pow(Math.Sin(Radians(lng2 - lng1) / 2), 2);
        return new Distance(2 * EarthRadiusMeters * Math.Asin(Math.Sqrt(a)));
    }

    /// <summary>
    /// Whole meters under a kilometre, tenths of a kilometre above: the precision Rounded shows, so
    /// that two distances that show alike sort alike.
    /// </summary>
    public double RoundedMeters() => Meters < 1000 ? Math.Round(Meters) : Math.Round(Meters / 100) * 100;

    public string Rounded(DistanceUnit unit) => unit switch
    {
        DistanceUnit.Miles => $"{Meters / MetersPerMile:0.0} mi",
        _ => RoundedMeters() < 1000 ? $"{RoundedMeters():0} m" : $"{RoundedMeters() / 1000:0.0} km"
    };
}
