/*
 * Renders the page at a URL into a PDF file using the Spire.PDF Qt HTML converter. When asked, it
 * first fetches the page once over HTTP and skips the conversion if that fetch throws. Conversion
 * errors are logged, not rethrown. Success is judged only by whether the output file exists
 * afterwards.
 */
using System.Net;
using System;
using System.Web.Hosting;
using Spire.Pdf.Graphics;
using System.IO;
using Spire.Pdf.HtmlConverter;



namespace SecondOpinion
{
    public class PDFCreator
    {
        private log4net.ILog _Log = SecondOpinionBus.Instance.Log;

        public bool GeneratePDFFromURL(string queryURL, string outputFile, bool useForceLoadPageFirst)
        {
            //The way this app generate the caseslink URL seems to not work with the Sprire.PDF Html Converter, so we force-load the pase first.
            bool loaded = true;
            if (useForceLoadPageFirst)
            {
                // A failed fetch sets loaded to false and skips the conversion, but the result
                // still comes from the file check below. A file already present at outputFile
                // therefore still yields true.
                loaded = ForceLoadPage(queryURL);
            }

            if (loaded)
            {
                // PluginPath is static on the converter, so every caller shares it. It is set
                // before each conversion to the plugins folder under the site's bin directory.
                String path = Path.Combine(System.Web.Hosting.HostingEnvironment.MapPath("~/bin"), "plugins");
                Spire.Pdf.HtmlConverter.Qt.HtmlConverter.PluginPath = path;

                try
                {
                    // The page size is passed as width 595 by height 842, with margins built from
                    // 0 and 30.
                    Spire.Pdf.HtmlConverter.Qt.HtmlConverter.Convert(
                        queryURL,
                        outputFile, 
                        true, 
                        6000000, 
                        new System.Drawing.SizeF(595f, 842f), 
                        new PdfMargins(0f, 30f)
                    );
                }
                catch (Exception e)
                {
                    _Log.Error(e);
                }
            }

            if (!File.Exists(outputFile)) 
            {
                return false;
            }

            return true;
        }

        public bool ForceLoadPage(String pageURL)
        {
            using (var wc = new WebClient())
            {
                try
                {
                    // The response stream is opened and disposed at once. Any exception, such as a
                    // WebException for a failed request, makes the method return false.
                    using (wc.OpenRead(pageURL))
                    {
                        // Actually don't need to do anything with the content
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
