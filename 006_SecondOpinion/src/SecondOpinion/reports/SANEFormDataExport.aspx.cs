/*
 * Lets permitted users download the NBSANEForms records as an Excel workbook, optionally filtered
 * by examination date. Page_Load checks authentication and calls IsAllowed, which shows either the
 * Allowed or the NotAllowed panel and enables the generate button to match. On click the role
 * check runs again before the export. The export parses the date boxes, filters the query, copies
 * the rows into a DataTable by reflection, writes them to a worksheet and sends the bytes as the
 * response.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using OfficeOpenXml;
using SecondOpinion.DataModel;

namespace SecondOpinion.reports {
  public class SANEFormXLSExport : SOBasePage {
    protected HiddenField hidIsEditing;
    protected HiddenField hfDateFormat;
    protected HtmlGenericControl Allowed;
    protected HtmlInputText txtDateRangeStart;
    protected HtmlInputText txtDateRangeEnd;
    protected Button btnGenerate;
    protected HtmlGenericControl NotAllowed;

    /// <summary>
    /// Builds one column per public instance property not named in excludeColumns, using the
    /// underlying type for nullable properties. Each row's values are gathered in the same property
    /// order with the same exclusions, so they line up with the columns.
    /// </summary>
    static System.Data.DataTable ToDataTable<T>(List<T> items, List<string> excludeColumns) {
      var tb = new System.Data.DataTable(typeof(T).Name);
      var props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
      foreach (var prop in props) {
        if (!excludeColumns.Contains(prop.Name)) {
          tb.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
        }
      }
      foreach (var item in items) {
        var values = new List<object>();
        foreach (var prop in props) {
          if (!excludeColumns.Contains(prop.Name)) {
            values.Add(prop.GetValue(item, null));
          }
        }
        tb.Rows.Add(values.ToArray());
      }
      return tb;
    }

    private void ExportNBSANEFormToExcelAndStreamToUser() {
      var strDRS = txtDateRangeStart.Value;
      var strDRE = txtDateRangeEnd.Value;
      CultureInfo provider = CultureInfo.InvariantCulture;
      // Both boxes must match dd/MM/yyyy exactly, for example 05/03/2024; any other text leaves
      // that date unparsed.
      var IsDRSParsed = DateTime.TryParseExact(strDRS, "dd/MM/yyyy", provider, DateTimeStyles.None, out var dateRangeStart);
      var IsDRSREParsed = DateTime.TryParseExact(strDRE, "dd/MM/yyyy", provider, DateTimeStyles.None, out var dateRangeEnd);
      using(var unitOfWork = new UnitOfWorkScope()) {
        var filteredNBSANEForms = unitOfWork.DbContext.NBSANEForms.AsQueryable();

        // With both dates the range is inclusive at both ends. With only a start date, forms from
        // that date onward are kept. Otherwise every form is exported.
        if (IsDRSREParsed && IsDRSParsed) {
          filteredNBSANEForms = filteredNBSANEForms.Where(d => d.DateOfExamination >= dateRangeStart && d.DateOfExamination <= dateRangeEnd);
        } else if (IsDRSParsed) {
          filteredNBSANEForms = filteredNBSANEForms.Where(d => d.DateOfExamination >= dateRangeStart);
        }

        // These properties are matched by exact name and left out of the sheet.
        var excludeColumns = new List<string>();
        excludeColumns.Add("Locked");
        excludeColumns.Add("LockedBy");
        excludeColumns.Add("Document");
        var dataTable = ToDataTable(filteredNBSANEForms.ToList(), excludeColumns);
        using (ExcelPackage pck = new ExcelPackage()) {
          var sheet = pck.Workbook.Worksheets.Add("Sheet1");
          for (var col = 0; col < dataTable.Columns.Count; col++) {
            sheet.Cells[1, col + 1].Value = dataTable.Columns[col].ColumnName;
          }
          // Data starts on row 2 because row 1 holds the headers, and Excel cells are 1-based.
          for (var row = 0; row < dataTable.Rows.Count; row++) {
            for (var col = 0; col < dataTable.Columns.Count; col++) {
              if (dataTable.Columns[col].DataType == typeof(DateTime)) {
                DateTime dt = (DateTime)dataTable.Rows[row][col];
                // A year of 1 means DateTime.MinValue, so the cell is left blank. Other dates are
                // written as dd/MM/yyyy text.
                if (dt.Year > 1) {
                  sheet.Cells[row + 2, col + 1].Value = dt.ToString("dd/MM/yyyy");
                }
              } else {
                sheet.Cells[row + 2, col + 1].Value = dataTable.Rows[row][col];
              }
            }
          }
          var bComplete = pck.GetAsByteArray();
          // Stream output
          HttpContext.Current.Response.Clear();
          HttpContext.Current.Response.ClearHeaders();
          HttpContext.Current.Response.ClearContent();
          HttpContext.Current.Response.Buffer = true;
          HttpContext.Current.Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
          HttpContext.Current.Response.AddHeader("content-disposition", "attachment;filename=NBSANEFormDataExport.xlsx");
          HttpContext.Current.Response.OutputStream.Write(bComplete, 0, bComplete.Length);
          // Ends the request so no page markup is added after the file bytes.
          HttpContext.Current.Response.End();
        }
      }
    }

    protected void Page_Load(object sender, EventArgs e) {
      Security.VerifyUserIsAuthenticated();
      IsAllowed();
    }

    /// <summary>
    /// Starts from the denied state and grants access to serviceadmin, to supersiteadmin, or to
    /// siteuser only when CoordinatorAttr is set.
    /// </summary>
    private bool IsAllowed() {
      btnGenerate.Enabled = false;
      NotAllowed.Visible = true;
      Allowed.Visible = false;
      if (CurrentUser != null) {
        if (CurrentUser.Roles.Contains("serviceadmin") ||
          CurrentUser.Roles.Contains("supersiteadmin") ||
          (CurrentUser.Roles.Contains("siteuser") && CurrentUser.CoordinatorAttr)
        ) {
          NotAllowed.Visible = false;
          Allowed.Visible = true;
          btnGenerate.Enabled = true;
          return true;
        }
      }
      return false;
    }

    protected void btnGenerate_Click(object sender, EventArgs e) {
      // Checks the roles again on postback rather than relying on the button being disabled.
      if (IsAllowed()) {
        ExportNBSANEFormToExcelAndStreamToUser();
      }
    }

  }
}
