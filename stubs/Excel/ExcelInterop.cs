// Stand-in for the namespace of Excel's interop (Microsoft.Office.Interop.Excel), whose package
// no registry serves here: SessionHelperAsync and UserHelperAsync name the namespace and use
// nothing from it, so it only has to exist.
namespace Microsoft.Office.Interop.Excel
{
    internal static class NamespaceStandIn
    {
    }
}
