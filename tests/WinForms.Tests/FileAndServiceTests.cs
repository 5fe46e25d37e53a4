/*
 * Checks four forms' handlers and one static XML parser against controlled inputs: a loopback HTTP
 * listener that answers SNS queries, files written into a throwaway working folder, and inline
 * XML. Handlers run through Forms.Raise, often on uninitialized forms from Forms.Bare. The tests
 * then assert on the recorded requests, the spreadsheet cells written, the text box and clipboard
 * text, or the returned strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using WindowsFormsApplication47;
using Xunit;

namespace WinForms.Tests
{
    public class Form4AwsTests
    {
        /// <summary>A local SNS endpoint: records each form-encoded query and answers it.</summary>
        static List<string> ServeSns(Action run)
        {
            // Binding port 0 lets the OS pick a free port. The listener is then stopped so that
            // HttpListener can claim the same port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var requests = new List<string>();
            // Loops until listener.Close makes GetContext throw HttpListenerException or
            // ObjectDisposedException, which ends the thread so that Join can return.
            var serving = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var ctx = listener.GetContext();
                        var body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        // The body is stored URL-decoded so that asserts can match "+15555550101"
                        // or "Test message" literally, while the Action is parsed from the raw
                        // body.
                        requests.Add(WebUtility.UrlDecode(body));
                        // Substring(7) skips the seven characters of "Action=", so
                        // "Action=Publish" yields "Publish".
                        var action = body.Split('&').First(p => p.StartsWith("Action=")).Substring(7);
                        // The reply wraps the Action name as <PublishResponse><PublishResult>…,
                        // and only Publish gets a MessageId.
                        var xml = Encoding.UTF8.GetBytes("<" + action + "Response xmlns=\"http://sns.amazonaws.com/doc/2010-03-31/\"><" + action + "Result>" +
                            (action == "Publish" ? "<MessageId>m-1</MessageId>" : "") + "</" + action + "Result><ResponseMetadata><RequestId>r-1</RequestId></ResponseMetadata></" + action + "Response>");
                        ctx.Response.ContentType = "text/xml";
                        ctx.Response.OutputStream.Write(xml, 0, xml.Length);
                        ctx.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            });
            serving.Start();
            // Points SNS calls made through the AWS SDK at this listener for the duration of run.
            Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_SNS", "http://127.0.0.1:" + port);
            try { run(); }
            finally
            {
                Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_SNS", null);
                // The listener is closed before Join; otherwise the thread would stay blocked in
                // GetContext and Join would never return.
                listener.Close();
                serving.Join();
            }
            // Read only after Join, so no request can still be added to the list.
            return requests;
        }

        [Fact]
        public void LoadSetsPromotionalSmsAndTextsEachRecipient()
        {
            var requests = ServeSns(() => Forms.Raise(Forms.Bare<Form4_AWS>(), "Form4_AWS_Load"));
            // Exactly two calls are expected, in order: the SMS attributes first, then a single
            // Publish.
            Assert.Equal(2, requests.Count);
            Assert.Contains("Action=SetSMSAttributes", requests[0]);
            Assert.Contains("value=Promotional", requests[0]);
            Assert.Contains("value=100", requests[0]);
            Assert.Contains("Action=Publish", requests[1]);
            Assert.Contains("PhoneNumber=+15555550101", requests[1]);
            Assert.Contains("Message=Test message", requests[1]);
            Assert.Contains("Value.StringValue=+15555550102", requests[1]);
        }
    }

    public class LogInsightFormatterTests
    {
        [Fact]
        public void LoadTurnsTheSnsDeliveryLogIntoASheet()
        {
            XDocument sheet = null;
            Files.InFolder(() =>
            {
                // Each line after the header pairs a timestamp with a quoted JSON log entry whose
                // quotes are doubled for CSV. The second entry has no notification timestamp and
                // carries a providerResponse instead.
                File.WriteAllLines(Files.Local(@"C:\Users\belvovo\Desktop\temp\ToParse.txt"), new[] {
                    "timestamp,message",
                    "2024-12-13 10:00:00.000,\"{\"\"notification\"\":{\"\"messageId\"\":\"\"m-1\"\",\"\"timestamp\"\":\"\"2024-12-13 10:00:00.000\"\"},\"\"delivery\"\":{\"\"destination\"\":\"\"+15555550101\"\",\"\"priceInUSD\"\":\"\"0.00645\"\"},\"\"status\"\":\"\"SUCCESS\"\"}\"",
                    "2024-12-13 10:05:00.000,\"{\"\"notification\"\":{\"\"messageId\"\":\"\"m-2\"\"},\"\"delivery\"\":{\"\"destination\"\":\"\"+15555550102\"\",\"\"providerResponse\"\":\"\"Unreachable\"\"},\"\"status\"\":\"\"FAILURE\"\"}\"" });
                Forms.Raise(Forms.Bare<LogInsightFormatter>(), "LogInsightFormatter_Load");
                // The form writes the sheet to the same location relative to the working folder.
                sheet = XDocument.Load("C:/Users/belvovo/Desktop/temp/AWSSNSLog.xls");
            });
            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            // Rows and cells are looked up by their ss:Index attribute. SingleOrDefault gives null
            // when a row has no cell at that column.
            string Cell(int row, int col) => sheet.Descendants(ss + "Row").Single(r => (int)r.Attribute(ss + "Index") == row)
                .Elements(ss + "Cell").SingleOrDefault(c => (int)c.Attribute(ss + "Index") == col)?.Value;
            Assert.Equal("MessageID", Cell(1, 2));
            Assert.Equal(new[] { "2024-12-13 10:00:00.000", "m-1", "SUCCESS", "+15555550101", "0.00645" }, new[] { Cell(2, 1), Cell(2, 2), Cell(2, 3), Cell(2, 7), Cell(2, 8) });
            Assert.Equal(new[] { "m-2", "FAILURE", "Unreachable" }, new[] { Cell(3, 2), Cell(3, 3), Cell(3, 11) });
            // The second entry has no notification timestamp, so its row has no cell in column 1.
            Assert.Null(Cell(3, 1));
        }
    }

    public class Form9Tests
    {
        [Fact]
        public void LoadListsTheBitmapBytesSixteenALine()
        {
            // Form9 is built with its real controls, which need a display.
            Forms.NeedDisplay();
            string text = null;
            Files.InFolder(() =>
            {
                // Writes 18 bytes of value i*15: 0→00 up to i=16→240=F0 and i=17→255=FF. At
                // sixteen per line, that gives one full line and a last line of two bytes.
                File.WriteAllBytes(Files.Local(@"C:\Users\exampleuser\Desktop\temp\office8bit192Index.bmp"), Enumerable.Range(0, 18).Select(i => (byte)(i * 15)).ToArray());
                using (var form = new Form9())
                {
                    Forms.Raise(form, "Form9_Load");
                    text = Forms.Field<TextBox>(form, "textBox1").Text;
                }
            });
            var n = Environment.NewLine;
            var expected = @"C:\Users\exampleuser\Desktop\temp\office8bit192Index.bmp" + n + "{" + n +
                "'00 0F 1E 2D 3C 4B 5A 69 78 87 96 A5 B4 C3 D2 E1'" + n + "'F0 FF'" + n + "}" + n;
            Assert.Equal(expected, text);
            // The same listing is expected on the clipboard.
            Assert.Equal(expected, Clipboard.GetText());
        }
    }

    public class NewZoomTestTests
    {
        /// <summary>
        /// Two identifiers: only the one whose type text is " epi ", padding included, should
        /// supply the MRN.
        /// </summary>
        const string Fhir = "<patient xmlns=\"http://hl7.org/fhir\">" +
            "<identifier><use value=\"usual\"><type><text value=\"EXTERNAL\"></text></type><system value=\"urn:oid:1\"><value value=\"Z6130\"></value></system></use></identifier>" +
            "<identifier><use value=\"usual\"><type><text value=\" epi \"></text></type><system value=\"urn:oid:2\"><value value=\"203714\"></value></system></use></identifier>" +
            "</patient>";

        [Fact]
        public void MrnIsTheValueOfTheEpiIdentifier()
        {
            Assert.Equal("203714", NewZoomTest.ExtractMRNFromXml(Fhir));
            // Once no identifier's type text matches, the result is the "MRN not found" string
            // rather than the other identifier's value.
            Assert.Equal("MRN not found", NewZoomTest.ExtractMRNFromXml(Fhir.Replace(" epi ", "CEID")));
            // Malformed XML comes back as a string starting with "Error: " instead of an
            // exception.
            Assert.StartsWith("Error: ", NewZoomTest.ExtractMRNFromXml("<patient>"));
        }
    }
}
