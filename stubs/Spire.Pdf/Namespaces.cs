// Stand-in for Spire.PDF: namespaces that 006 imports (stray `using`s, no member used), so
// those imports resolve: utility.SchedulerReminder, utility.PreOpSummaryResponse, utility.CRTIntakeQAnswers, Provider_Summary, scheduler2, utility.ObjectDelete.
// A namespace reaches other assemblies only with a type in it.
namespace Spire.License { internal static class NamespaceAnchor { } }
namespace Spire.Pdf.Actions { internal static class NamespaceAnchor { } }
namespace Spire.Pdf.Exporting.Text { internal static class NamespaceAnchor { } }
namespace Spire.Pdf.Exporting.XPS.Schema { internal static class NamespaceAnchor { } }
namespace Spire.Pdf.Forms { internal static class NamespaceAnchor { } }
namespace Spire.Pdf.FormFields.Collections { internal static class NamespaceAnchor { } }
