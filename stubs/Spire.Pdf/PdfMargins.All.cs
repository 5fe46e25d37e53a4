// Stand-in for Spire.PDF: the one-value margins 012's VitalsPDF_Weekly_12AM passes
// (new PdfMargins(0)), the same on all four sides.
namespace Spire.Pdf.Graphics
{
    public partial class PdfMargins
    {
        public PdfMargins(float margin) : this(margin, margin)
        {
        }
    }
}
