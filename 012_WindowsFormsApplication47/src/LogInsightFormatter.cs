/*
 * Converts a text log of SMS delivery records into an Excel workbook. GetAllData reads every line
 * after the first, drops a fixed 24-character prefix, and deserializes the rest as JSON into
 * dataObj with Newtonsoft.Json. WriteToExcel then drives Excel through COM interop, writing a
 * header row and one row per record, saving the workbook and releasing the COM objects. The load
 * handler runs the two in that order against fixed file paths and ignores any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SecondOpinion;
using System.IO;
using System.Web;
using System.Net.Mail;
using SecondOpinion.instantMailer;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;

namespace WindowsFormsApplication47
{
    public partial class LogInsightFormatter : Form
    {
        public LogInsightFormatter()
        {
            InitializeComponent();
        }

        public List<dataObj> GetAllData(string filePathToTxtData)
        {
            List<dataObj> AllData = new List<dataObj>();
            string[] LinesInFile = File.ReadAllLines(filePathToTxtData);
            // Q starts at 1, so the first line of the file is skipped.
            for (int Q = 1; Q < LinesInFile.Count(); Q++)
            {
                string Line = LinesInFile[Q];
                // Doubled quotes are swapped to a temporary marker, all remaining quotes are
                // removed, then the marker becomes a single quote: "{""a"":""b""}" becomes
                // {"a":"b"}. A line shorter than 24 characters makes Substring throw
                // ArgumentOutOfRangeException.
                string json = Line.Substring(24, Line.Length - 24).Replace("\"\"", "bebo109--+").Replace("\"", "").Replace("bebo109--+", "\"");
                var newData = JsonConvert.DeserializeObject<dataObj>(json);
                AllData.Add(newData);
            }
            return AllData;

        }
       
        public void WriteToExcel(string outputFilePath, List<dataObj> allData)
        {
            Excel.Application xlApp = new Excel.Application();

            // All workbook work, saving and cleanup happen only inside this check.
            if (xlApp != null)
            {

                Excel.Workbook workBook = xlApp.Workbooks.Add();
                // Sheets.Add inserts a new sheet into the new workbook, and every cell below is
                // written to that sheet.
                Excel.Worksheet sheet = (Excel.Worksheet)workBook.Sheets.Add();

                sheet.Cells[1, 1] = "Timestamp (GMT)";
                sheet.Cells[1, 2] = "MessageID";
                sheet.Cells[1, 3] = "Status";
                sheet.Cells[1, 4] = "phoneCarrier";
                sheet.Cells[1, 5] = "mnc";
                sheet.Cells[1, 6] = "numberOfMessageParts";
                sheet.Cells[1, 7] = "destination";
                sheet.Cells[1, 8] = "priceInUSD";
                sheet.Cells[1, 9] = "smsType";
                sheet.Cells[1, 10] = "mcc";
                sheet.Cells[1, 11] = "providerResponse";
                sheet.Cells[1, 12] = "dwellTimeMs";
                sheet.Cells[1, 13] = "dwellTimeMsUntilDeviceAck";


                // Row Q holds allData[Q-2] because row 1 is the header, so three records fill rows
                // 2 to 4. A record with a null notification or delivery throws
                // NullReferenceException here.
                for (int Q = 2; Q < allData.Count() + 2; Q++)
                {
                    sheet.Cells[Q, 1] = allData[Q-2].notification.timestamp;
                    sheet.Cells[Q, 2] = allData[Q-2].notification.messageId;
                    sheet.Cells[Q, 3] = allData[Q-2].status;
                    sheet.Cells[Q, 4] = allData[Q-2].delivery.phoneCarrier;
                    sheet.Cells[Q, 5] = allData[Q-2].delivery.mnc;


                    sheet.Cells[Q, 6] = allData[Q-2].delivery.numberOfMessageParts;
                    sheet.Cells[Q, 7] = allData[Q-2].delivery.destination;
                    sheet.Cells[Q, 8] = allData[Q-2].delivery.priceInUSD;
                    sheet.Cells[Q, 9] = allData[Q-2].delivery.smsType;


                    sheet.Cells[Q, 10] = allData[Q-2].delivery.mcc;
                    sheet.Cells[Q, 11] = allData[Q-2].delivery.providerResponse;
                    sheet.Cells[Q, 12] = allData[Q-2].delivery.dwellTimeMs;
                    sheet.Cells[Q, 13] = allData[Q-2].delivery.dwellTimeMsUntilDeviceAck;

                }

                // ActiveWorkbook is the workbook just added; it is saved in the xlWorkbookNormal
                // format, with Type.Missing for the optional arguments.
                xlApp.ActiveWorkbook.SaveAs(outputFilePath, Excel.XlFileFormat.xlWorkbookNormal, Type.Missing,
          Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange,
          Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // The workbook is closed and Excel quit before the COM references are released, so
                // no released wrapper is used afterward.
                workBook.Close(Type.Missing, Type.Missing, Type.Missing);
                xlApp.Quit();

                Marshal.FinalReleaseComObject(sheet);
                Marshal.FinalReleaseComObject(workBook);
                Marshal.FinalReleaseComObject(xlApp);

                // Collecting and waiting for finalizers cleans up any remaining COM wrappers, such
                // as the ones the Cells and Sheets calls produce.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        private void LogInsightFormatter_Load(object sender, EventArgs e)
        {
            try
            {
                // Read data from text file
                string filePathToTxtData = "C:\\Users\\belvovo\\Desktop\\temp\\ToParse.txt";
                List<dataObj> allData=GetAllData(filePathToTxtData);
                WriteToExcel("C:\\Users\\belvovo\\Desktop\\temp\\AWSSNSLog.xls", allData);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Mirrors the JSON shape: Newtonsoft matches these property names to JSON keys, and every
        /// delivery field is held as a string, so the values go into Excel as text.
        /// </summary>
        public class dataObj
        {

            public notificationObj notification { get; set; }
            public deliveryObj delivery { get; set; }
            public string status { get; set; }
            public class notificationObj
            {
                public string messageId { get; set; }
                public string timestamp { get; set; }
            }
            public class deliveryObj
            { 
                public string phoneCarrier { get; set; }
                public string mnc { get; set; }
                public string numberOfMessageParts { get; set; }
                public string destination { get; set; }
                public string priceInUSD { get; set; }
                public string smsType { get; set; }
                public string mcc { get; set; }
                public string providerResponse { get; set; }
                public string dwellTimeMs { get; set; }
                public string dwellTimeMsUntilDeviceAck { get; set; }
            }

        }
    }
}
