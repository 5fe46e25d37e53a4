// Stand-in for the AjaxControlToolkit: a namespace 006 ws/utility.LockStatusToggles.asmx.cs imports without
// using anything from it.
// A namespace reaches other assemblies only with a type in it.
namespace AjaxControlToolkit.HTMLEditor { internal static class NamespaceAnchor { } }
