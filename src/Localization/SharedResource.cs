/*
 * Declares an empty public class with no members; only its type is usable.
 */
namespace help.callanex.nl.Localization;

public class SharedResource
{
}
