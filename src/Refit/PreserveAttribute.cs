namespace help.callanex.nlRefitInternalGenerated;

/// <summary>
/// Marks the clients of Refit/Implementation/Generated.cs, which name it.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal sealed class PreserveAttribute : Attribute
{
}
