/*
 * Declares static state for the partial StringPool class: a 35-capacity int-to-string dictionary,
 * a BinaryReader, two byte arrays, a short and a bool.
 */
using System.Collections.Generic;
using System.IO;

static partial class StringPool
{
    private static readonly Dictionary<int, string> c = new Dictionary<int, string>(35);
    private static BinaryReader d;
    private static byte[] f;
    private static short g;
    private static bool h;
    private static byte[] i;
}
