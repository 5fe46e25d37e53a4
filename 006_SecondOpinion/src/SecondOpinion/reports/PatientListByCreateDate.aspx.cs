/*
 * Builds an Excel export of patients created within an optional date range at sites the current
 * user can access, and streams it to the browser as a download. Page_Load and the Generate click
 * both run IsAllowed, which sets the allowed and denied panels and the button state, and the click
 * exports only when that check passes. The export filters the requested site IDs against the
 * user's accessible sites and queries patients by whichever date bounds parse. It then fills each
 * row's site path by walking parent sites, converts the rows to a DataTable by reflection and
 * writes that table cell by cell into a worksheet.
 */
using myLFLib;
using OfficeOpenXml;
using SecondOpinion.DataModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;

namespace SecondOpinion.reports
{
    public partial class PatientListByCreateDate : SOBasePage
    {
        /// <summary>
        /// Row shape for the export. SiteId is internal, so the public-only reflection in
        /// ToDataTable leaves it out of the spreadsheet, while it is still used to look up the site
        /// path.
        /// </summary>
        public class PatientList
        {
            internal Int32 SiteId { get; set; }
            public String Site { get; set; }
            public String FirstName { get; set; }
            public String LastName { get; set; }
            public String VisibleId { get; set; }
            public String MedicareNumber { get; set; }
            public DateTime CreateDate { get; set; }
        }

        /// <summary>
        /// Makes a table with one column per public instance property of T not named in
        /// excludeColumns, typed as the underlying type for nullable properties, and one row per
        /// item.
        /// </summary>
        private static DataTable ToDataTable<T>(List<T> items, List<String> excludeColumns)
        {
            var tb = new DataTable(typeof(T).Name);

            var props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (var prop in props)
            {
                if (excludeColumns.Contains(prop.Name) == false)
                {
                    tb.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                }
            }

            // Values are read by position from props, so each row lines up with the columns when
            // excludeColumns is empty, as in the only call here.
            var columnCount = props.Length - excludeColumns.Count;

            foreach (var item in items)
            {
                var values = new object[columnCount];

                for (var i = 0; i < columnCount; i++)
                {
                    values[i] = props[i].GetValue(item, null);
                }

                tb.Rows.Add(values);
            }

            return tb;
        }

        void ExportNBSANEFormToExcelAndStreamToUser()
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                //Capture list of included sites
                var myCheckedSites = hfCheckedSites.Value;
                var siteList = new List<Int32>();
                var sites = Bus.GetUserAccessibleSites(CurrentUser); // Retrieve List of Sites a User can Access, which is passed into SQL Query to Database
                // Holds the accessible IDs in a set so each requested site can be checked in
                // constant time.
                var accessibleSiteIds = new HashSet<Int32>();
                foreach (var s in sites)
                {
                    accessibleSiteIds.Add(s.SiteID);
                }
                // The hidden field may end with a comma, so "3,7," becomes "3,7" and then 3 and 7.
                // Any ID the user cannot access is silently dropped, and a non-numeric entry makes
                // int.Parse throw.
                if (myCheckedSites != "")
                {
                    myCheckedSites = myCheckedSites.TrimEnd(',');
                    var myCheckedSitesArray = myCheckedSites.Split(',');
                    foreach (var siteID in myCheckedSitesArray)
                    {
                        var mysiteid = int.Parse(siteID);
                        if (accessibleSiteIds.Contains(mysiteid))
                        {
                            siteList.Add(mysiteid);
                        }
                    }
                }
                else
                {
                    var user = uow.DbContext.Users.Where(x => x.UserID == this.CurrentUserID).FirstOrDefault();
                    // With no sites checked, the report covers every site the user can access.
                    foreach (var siteId in accessibleSiteIds)
                    {
                        siteList.Add(siteId);
                    }
                }

                //Capture Date Range
                string dateRangeFrom = txtDateRangeStart.Value;
                string dateRangeTo = txtDateRangeEnd.Value;

                // Force the day first parsing convention
                CultureInfo ci = CultureInfo.InvariantCulture;

                DateTime dateRangeStart;
                DateTime dateRangeEnd;

                // Parsing is exact day/month/year, so an empty or malformed value leaves that
                // bound unparsed, and the branches below then leave it out of the filter.
                bool dateRangeStartParse = DateTime.TryParseExact(dateRangeFrom, "dd/MM/yyyy", ci,
                                                    DateTimeStyles.None, out dateRangeStart);
                bool dateRangeEndParse = DateTime.TryParseExact(dateRangeTo, "dd/MM/yyyy", ci,
                                    DateTimeStyles.None, out dateRangeEnd);

                if (dateRangeEndParse)
                {
                    // Moves the end to the last millisecond of that day so the inclusive <= filter
                    // keeps patients created at any time on the end date; an end day D becomes D
                    // 23:59:59.999.
                    dateRangeEnd = dateRangeEnd.AddDays(1).AddMilliseconds(-1);
                }

                var patients = new List<PatientList>();
                // If only the end date parses, there is no lower bound. If only the start parses,
                // there is no upper bound.
                if (dateRangeEndParse && dateRangeStartParse)
                {
                    // An empty siteList matches no patient, so a user whose checked sites were all
                    // filtered out gets a header-only sheet.
                    patients = uow.DbContext.Patients.Where(d => d.CreatedDt >= dateRangeStart && d.CreatedDt <= dateRangeEnd && siteList.Contains(d.Site.SiteID)).Select(d => new PatientList
                    {
                        SiteId = d.Site.SiteID,
                        FirstName = d.FirstName,
                        LastName = d.LastName,
                        VisibleId = d.VisibleID,
                        CreateDate = d.CreatedDt,
                        MedicareNumber = d.InsuranceMemberID,
                    }).ToList();
                }
                else if (dateRangeStartParse)
                {
                    patients = uow.DbContext.Patients.Where(d => d.CreatedDt >= dateRangeStart && siteList.Contains(d.Site.SiteID)).Select(d => new PatientList
                    {
                        SiteId = d.Site.SiteID,
                        FirstName = d.FirstName,
                        LastName = d.LastName,
                        VisibleId = d.VisibleID,
                        CreateDate = d.CreatedDt,
                        MedicareNumber = d.InsuranceMemberID,
                    }).ToList();
                }
                else if (dateRangeEndParse)
                {
                    patients = uow.DbContext.Patients.Where(d => d.CreatedDt <= dateRangeEnd && siteList.Contains(d.Site.SiteID)).Select(d => new PatientList
                    {
                        SiteId = d.Site.SiteID,
                        FirstName = d.FirstName,
                        LastName = d.LastName,
                        VisibleId = d.VisibleID,
                        CreateDate = d.CreatedDt,
                        MedicareNumber = d.InsuranceMemberID,
                    }).ToList();
                }
                else
                {
                    // Neither date parsed, so only the site filter applies.
                    patients = uow.DbContext.Patients.Where(d => siteList.Contains(d.Site.SiteID)).Select(d => new PatientList
                    {
                        SiteId = d.Site.SiteID,
                        FirstName = d.FirstName,
                        LastName = d.LastName,
                        VisibleId = d.VisibleID,
                        CreateDate = d.CreatedDt,
                        MedicareNumber = d.InsuranceMemberID,
                    }).ToList();
                }


                // Site is filled after the query by loading each patient's site and following
                // ParentSite up to the root, with one lookup per patient.
                foreach (var x in patients)
                {
                    var Levels = new List<String>();
                    String hierarchy = "";

                    // Each step prepends its name, so a site Clinic under Region under Root yields
                    // " -> Root -> Region -> Clinic". A site that is not found leaves the path
                    // empty.
                    for (Site y = uow.DbContext.Sites.Where(site => site.SiteID == x.SiteId).FirstOrDefault(); y != null; y = y.ParentSite)
                        hierarchy = " -> " + y.Name + hierarchy;

                    // These trims strip the leading " -> ", giving "Root -> Region -> Clinic".
                    hierarchy = hierarchy.TrimStart(' ');
                    hierarchy = hierarchy.TrimStart('-');
                    hierarchy = hierarchy.TrimStart('>');
                    hierarchy = hierarchy.TrimStart(' ');
                    x.Site = hierarchy;
                }
                List<String> excludeColumns = new List<String>();
                // No column is excluded, so every public property of PatientList becomes a column.
                var dataTable = ToDataTable(patients.ToList(), excludeColumns);

                ExcelPackage pck = new OfficeOpenXml.ExcelPackage();
                try
                {
                    //Create the worksheet
                    ExcelWorksheet ws = pck.Workbook.Worksheets.Add("Sheet1");

                    //Load the datatable into the sheet, starting from cell A1. Print the column names on row 1
                    for (var i = 0; i < dataTable.Columns.Count; i++)
                    {
                        // Row 1 holds the property names as headers, and data starts at row 2
                        // because EPPlus cell indexes are 1-based.
                        ws.Cells[1, i + 1].Value = dataTable.Columns[i].ColumnName;
                    }
                    for (var i = 0; i < dataTable.Rows.Count; i++)
                    {
                        for (var j = 0; j < dataTable.Columns.Count; j++)
                        {
                            if (dataTable.Columns[j].DataType == typeof(DateTime))
                            {
                                DateTime dateValue = (DateTime)dataTable.Rows[i][j];
                                // A DateTime in year 1 is the default value, so such cells are
                                // left blank instead of showing it.
                                if (dateValue.Year > 1)
                                {
                                    // The date is written as text in day/month/year form rather
                                    // than as an Excel date value.
                                    ws.Cells[i + 2, j + 1].Value = dateValue.ToString("dd/MM/yyyy");
                                }
                            }
                            else
                            {
                                ws.Cells[i + 2, j + 1].Value = dataTable.Rows[i][j];
                            }
                        }
                    }
                    // Serializes the workbook before the response is reset, so the bytes are ready
                    // to write.
                    Byte[] contentOfFile = pck.GetAsByteArray();
                    // Streaming the content to the client Excel format file
                    HttpContext.Current.Response.Clear();
                    HttpContext.Current.Response.ClearHeaders();
                    HttpContext.Current.Response.ClearContent();
                    HttpContext.Current.Response.Buffer = true;
                    HttpContext.Current.Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    // Attachment disposition makes the browser download the file under this name.
                    HttpContext.Current.Response.AddHeader("content-disposition", "attachment;filename=PatientListByCreatedDateExport.xlsx");
                    HttpContext.Current.Response.OutputStream.Write(contentOfFile, 0, contentOfFile.Length);
                    // Response.End stops the rest of the page from rendering into the download. It
                    // ends by throwing ThreadAbortException, so the finally block still disposes
                    // the package.
                    HttpContext.Current.Response.End();
                }
                finally
                {
                    ((IDisposable)pck).Dispose();
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.VerifyUserIsAuthenticated();
            // The result is ignored here, because the call is made for its effect of showing the
            // right panel and enabling or disabling the button on every request.
            IsAllowed();
        }

        /// <summary>
        /// Starts from the denied state and switches to allowed only for service admins, super site
        /// admins, or site users with CoordinatorAttr. A null CurrentUser stays denied.
        /// </summary>
        private bool IsAllowed()
        {
            btnGenerate.Enabled = false;
            NotAllowed.Visible = true;
            Allowed.Visible = false;

            if (CurrentUser != null)
            {
                if (CurrentUser.Roles.Contains("serviceadmin") || CurrentUser.Roles.Contains("supersiteadmin") || (CurrentUser.Roles.Contains("siteuser") && CurrentUser.CoordinatorAttr))
                {
                    NotAllowed.Visible = false;
                    Allowed.Visible = true;
                    btnGenerate.Enabled = true;
                    return true;
                }
            }
            return false; //permission denied and fallback
        }

        protected void btnGenerate_Click(object sender, EventArgs e)
        {
            // The permission is checked again at click time, so a postback from a user without
            // access exports nothing.
            if (IsAllowed())
                ExportNBSANEFormToExcelAndStreamToUser();
        }
    }
}
