// Stand-in for the PayPal SDKs: namespaces 006 imports without using anything from them
// (ws/utility.ShareCreation.asmx.cs, ws/utility.BRISATRAIntakeForm.asmx.cs).
// A namespace reaches other assemblies only with a type in it.
namespace PayPal.Manager.EnumValues { internal static class NamespaceAnchor { } }
namespace PayPal.PayPalAPIInterfaceService.Model { internal static class NamespaceAnchor { } }
