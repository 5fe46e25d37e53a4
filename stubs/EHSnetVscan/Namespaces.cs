// Stand-in for the EHSnetVscan antivirus client: namespaces 006 imports without using anything
// from them (ws/utility.cs, ws/utility.6/.41 asmx, MiteRen ws/utility.5/.6 asmx).
// A namespace reaches other assemblies only with a type in it.
namespace EHSNetVscan { internal static class NamespaceAnchor { } }
namespace EHSProtocol.Vscan { internal static class NamespaceAnchor { } }
