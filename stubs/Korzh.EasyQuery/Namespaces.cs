// Stand-in for Korzh EasyQuery.NET: a namespace 013 (ReportDesigner, Reporting1.asmx) imports
// without using anything from it. A namespace reaches other assemblies only with a type in it.
namespace Korzh.EasyQuery.Services { internal static class NamespaceAnchor { } }
