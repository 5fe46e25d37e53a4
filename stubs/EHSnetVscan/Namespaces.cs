// Stand-in for the EHSnetVscan antivirus client: namespaces 006 imports without using anything
// from them (ws/utility.cs, utility.ShareCreation, utility.ObjectInfoIds, utility.FormDraftLocks, utility.ObjectRenameMove).
// A namespace reaches other assemblies only with a type in it.
namespace EHSNetVscan { internal static class NamespaceAnchor { } }
namespace EHSProtocol.Vscan { internal static class NamespaceAnchor { } }
