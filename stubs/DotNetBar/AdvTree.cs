// Stand-in for the DevComponents DotNetBar ribbon toolkit (not served by any registry): a small working
// replacement built on System.Windows.Forms with only the members the program uses.
namespace DevComponents.AdvTree
{
    /// <summary>Marks the tree namespace of the toolkit, which the program imports but does not use.</summary>
    internal static class NamespaceMarker
    {
    }
}
