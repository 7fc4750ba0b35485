/*
 * Immutable records describing a rented exemplaar, its rental, the companies linked to it, and
 * their locations and opening hours.
 */
namespace help.callanex.nl.Services
{
    using Microsoft.AspNetCore.Components.Forms;
    using System.Text.Json;
    using System.Net.Http.Json;
    using FisSst.BlazorMaps;
    using help.callanex.nl.Shared;
    using Darnton.Blazor.DeviceInterop.Geolocation;
    using Microsoft.AspNetCore.Components;
    using System.Security.AccessControl;
    using System;
    using Microsoft.Extensions.Configuration;

    /// <summary>
    /// Equality is by value over all four members, though the Bedrijven array compares by
    /// reference.
    /// </summary>
    public record Exemplaar(int Id, string Number, Bedrijf[] Bedrijven, Rental Rental)
    {
        /// <summary>
        /// Number "12" with PermalinkBedrijf "haven" gives "12-haven"; this throws if Rental is
        /// null.
        /// </summary>
        public string Identifier => $"{Number}-{Rental.PermalinkBedrijf}";
    }

    public record Rental(int Id, string Name, string PermalinkBedrijf, string PermalinkBoot);
    public record Bedrijf(int Id, string Naam, string Permalink, string Telefoon, string Adres, string PostCode, string Woonplaats, Position Position, Openingstijden Openingstijden);
    /// <summary>
    /// Coordinates are stored as float, so they keep only about seven significant digits.
    /// </summary>
    public record Position(float Lat, float Lon);
    public record Openingstijden(bool Gesloten, DateTime Vanaf, DateTime Tot);

}
