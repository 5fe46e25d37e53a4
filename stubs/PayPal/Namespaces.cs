// Stand-in for the PayPal SDKs: namespaces 006 imports without using anything from them
// (ws/utility.6.asmx.cs, ws/utility.33.asmx.cs).
// A namespace reaches other assemblies only with a type in it.
namespace PayPal.Manager.EnumValues { internal static class NamespaceAnchor { } }
namespace PayPal.PayPalAPIInterfaceService.Model { internal static class NamespaceAnchor { } }
