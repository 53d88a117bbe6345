using System.Globalization;

static partial class StringPool
{
    // Only looks id up in c; where it is not there (never, as nothing fills c) returns id's number as text.
    internal static string j(int id)
    {
        string text;
        return c.TryGetValue(id, out text) ? text : id.ToString(CultureInfo.InvariantCulture);
    }
}
