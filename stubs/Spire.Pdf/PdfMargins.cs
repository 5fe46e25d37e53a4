// Stand-in for Spire.PDF (commercial, not served by any registry): page margins passed to the
// HTML converter by 006 (PDFCreator, VitalsReportController, VitalsPDF_Weekly_12AM, testPage).
namespace Spire.Pdf.Graphics
{
    public partial class PdfMargins
    {
        internal float Left, Top, Right, Bottom;

        public PdfMargins(float horizontal, float vertical)
        {
            Left = Right = horizontal;
            Top = Bottom = vertical;
        }
    }
}
