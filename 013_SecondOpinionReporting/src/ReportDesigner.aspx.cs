/*
 * Builds an EasyQuery model of the SecondOpinion database, merges in entity models from plugin
 * assemblies listed in the database, and keeps one DbQuery per session for the designer panels.
 * Page_Init restores or builds that query before Page_Load links the panels to it and subscribes
 * to its change events. Page_Unload removes those subscriptions again. Every change rebuilds the
 * SQL preview. Separate handlers run the restricted SQL through MySQL into the grid, export it as
 * CSV, or download the query definition as XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Reflection;
using System.Data.SqlClient;
using System.Text;
using Korzh.EasyQuery;
using Korzh.EasyQuery.Db;

using System.Data;
using System.Data.Common;
using Korzh.EasyQuery.Services;
using Korzh.Utils.Db;
using Korzh.EasyQuery.WebControls;
using Korzh.EasyQuery.EF;
using SecondOpinion;
using MySql.Data.MySqlClient;

namespace SecondOpinion.Reporting
{
    public partial class ReportDesigner : SOBasePage
    {
        private static string appPrefix = "EQN-DEMO-AJAX-"; //necessary to be able to switch between two applications without mixing queries in session
        private static string querySessionName = appPrefix + "QUERY"; //necessary to be able to switch between two applications without mixing queries in session

        /// <summary>
        /// The session-cached query; it is reassigned on every request in Page_Init, so it is never
        /// null once Page_Load runs.
        /// </summary>
        private DbQuery query = null;

        protected void Page_Init(object sender, System.EventArgs e)
        {
            // Init runs before Load, so the query exists before Page_Load binds the panels to it.
            InitSessionObjects();

            // Export buttons start hidden on every request; only a successful
            // UpdateResultBtn_Click shows them.
            BtnExportHideAndShow(false);
        }

        private void InitSessionObjects()
        {
            // if we have no Query (this session) then we need to initialize it 
            query = (DbQuery)Session[querySessionName];
            // The model is built once per session; later requests reuse the stored query along
            // with its columns and conditions.
            if (query == null)
                InitQuery();
        }

        private void InitQuery()
        {
            var SOEModel = new DbModel();
            using(SecondOpinionDbContext DbContext = new SecondOpinionDbContext())
            {
                
                // The context is used only to read entity metadata and is disposed right after
                // loading.
                SOEModel.LoadFromDBContext(DbContext);
                
            }

            // Plugin tables are merged before the "User" removal and the sort, so the sort also
            // orders plugin entities.
            addPluginModels(SOEModel);

            //removing items not supported yet by EQNET for this type of relationship
            SOEModel.Tables.Remove(SOEModel.Tables.FindByAlias("User"));

            // This is to sort the nodes in EQN Desiger alphabetically.
            SOEModel.SortEntities();


            query = new DbQuery();
            query.Model = SOEModel;

            // MySQL formats match the MySqlConnection that getResults uses to run the generated
            // SQL.
            query.Formats.SetDefaultFormats(FormatType.MySql);
            query.Formats.UseDbName = true; //To use entity names without database part e.g. OrdersView istead of [NORTHWIND.DBO.ORDERSVIEW]

            Session[querySessionName] = query;

        }

        /// <summary>
        /// Gets the list of DLLs of the plugin reports from the Plugins table in the db.
        /// Creates a new DBModel of the IDbs of the entire saved DLLs using Entity Framework.
        /// Adds the new DbModel to the existing DbModel which contains entities from the SecondOpinionDb
        /// </summary>
        /// <param name="SOEModel">The DbModel containing the database structure of the SecondOpinionDb</param>
        private void addPluginModels(DbModel SOEModel)
        {
            
            string AppPath = "";
            // The DLL file names stored in PAssemblys are resolved relative to the app domain's
            // private bin search path.
            AppPath = AppDomain.CurrentDomain.RelativeSearchPath + "\\";
            using (var scope = new SecondOpinion.UnitOfWorkScope())
            {
                // ToList loads all plugin rows before iterating, so the loop does not hold an open
                // reader while assemblies load.
                var plugins = scope.DbContext.PAssemblys.ToList();
                foreach (PAssembly pa in plugins)
                {
                    try
                    {

                        Assembly LibAssembly = Assembly.LoadFile(AppPath + pa.DLL);
                        /// find Entity Framework DbContext
                        Type EFClass = LibAssembly.GetType(pa.Namespece + "." + pa.DbContextClass);
                        DbModel PluginModel = new DbModel();
                        // loading meta data about DB hardcoded in the EF DbModel
                        PluginModel.LoadFromDBContext(EFClass, DbContextOptions.IncludeComplexTypesInParentEntity);

                        // The plugin's DbContext is created only to read its connection's database
                        // name, which every plugin table then carries as DBName.
                        using (dynamic Context = Activator.CreateInstance(EFClass))
                        {
                            string dbName = Context.Database.Connection.Database;
                            PluginModel.Tables.ToList().ForEach(t => t.DBName = dbName);
                        }


                        // Plugin tables and top-level entities are appended to the main model, so
                        // they show up in the same entity tree.
                        SOEModel.Tables.AddRange(PluginModel.Tables);
                        PluginModel.EntityRoot.SubEntities.ToList().ForEach(t => SOEModel.EntityRoot.SubEntities.Add(t));

                        // Each stored relationship becomes one equality link. Table1 is looked up
                        // in the merged main model, which may include tables from earlier plugins,
                        // and Table2 only in this plugin's model.
                        foreach (PRelationship pr in pa.Relationships)
                        {
                            TableLink newlink = new TableLink();
                            newlink.Table1 = SOEModel.Tables.FindByAlias(pr.Table1);
                            newlink.Table2 = PluginModel.Tables.FindByAlias(pr.Table2);
                            newlink.AddCondition(LinkCondType.Equal, pr.Table1Field, pr.Table2Field, "=");

                            SOEModel.Links.Add(newlink);

                        }
                    }
                    catch (Exception)
                    {
                        // Any failure inside the try, including type lookup or link building, ends
                        // up as this exception, and its message names the DLL path.
                        throw new ApplicationException("Error finding file: " + AppPath + pa.DLL + "");
                    }

                }
            }
        }

        #region Events Handlers and other methods
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.VerifyUserIsAuthenticated();

            if (!Page.IsPostBack)
            {
                string queryStr = Page.Request.QueryString.Get("query");

            }

            // linking QueryPanel with our Query object
            QueryPanel1.Query = query;
            // All four panels share one DbQuery instance, so an edit in any panel changes the same
            // query.
            QueryColumnsPanel1.Query = QueryPanel1.Query;
            EntitiesPanel1.Query = QueryPanel1.Query;
            SortColumnsPanel1.Query = QueryPanel1.Query;

            // Handlers are attached on every request because the page object is new each time
            // while the query lives on in the session.
            query.ColumnsChanged += new ColumnsChangedEventHandler(query_ColumnsChanged);
            query.ConditionsChanged += new ConditionsChangedEventHandler(query_ConditionsChanged);
            query.SortOrderChanged += new SortOrderChangedEventHandler(query_SortOrderChanged);

            var assemblyAttr = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(QueryPanel1.GetType().Assembly, typeof(AssemblyFileVersionAttribute));

            // Running UpdateSql on every load keeps the SQL preview current even when no change
            // event fires.
            UpdateSql();
        }

        // Event that fires when the page is unloaded
        protected void Page_Unload(object sender, EventArgs e)
        {
            // The query is re-read from the session so the handlers added in Page_Load are removed
            // from the same object. Otherwise the session query would keep references to old page
            // instances.
            query = (DbQuery)Session[querySessionName];
            if (query != null)
            {
                // Removing with a new delegate works because delegates compare equal when their
                // target and method match.
                query.ColumnsChanged -= new ColumnsChangedEventHandler(query_ColumnsChanged);
                query.ConditionsChanged -= new ConditionsChangedEventHandler(query_ConditionsChanged);
                query.SortOrderChanged -= new SortOrderChangedEventHandler(query_SortOrderChanged);
            }
        }

        // Event that saves the current query to an XML file
        protected void SaveBtn_Click(object sender, EventArgs e)
        {
            // The headers and buffer are cleared so that only the XML goes out, as a download
            // named query.xml.
            Response.ClearHeaders();
            Response.ContentType = "text/xml";
            Response.Clear();
            Response.BufferOutput = true;
            Response.AddHeader("Content-Disposition", "attachment;filename=query.xml");

            string queryStr = QueryPanel1.Query.SaveToString();

            byte[] TextAsByte = System.Text.Encoding.UTF8.GetBytes(queryStr);
            Response.OutputStream.Write(TextAsByte, 0, TextAsByte.GetLength(0));

            // Ending the response stops the page from appending its HTML after the XML.
            Response.End();
        }

        // Event that clears the query's fields
        protected void ClearBtn_Click(object sender, EventArgs e)
        {
            QueryPanel1.Query.Clear();
            ResultGrid.Columns.Clear();
            EntitiesPanel1.SelectNone();
            EntitiesPanel1.RefreshEntityTree();

            SqlTextBox.Text = string.Empty;
            ResultLabel.Text = string.Empty;
            // Results are cleared, so the export buttons are hidden until the query is run again.
            BtnExportHideAndShow(false);
            
        }

        // Event handles when there's a change in the Query Panel/Column Panel
        protected void query_ColumnsChanged(object sender, ColumnsChangeEventArgs e)
        {
            UpdateSql();
        }

        protected void query_ConditionsChanged(object sender, ConditionsChangeEventArgs e)
        {
            UpdateSql();
        }

        protected void query_SortOrderChanged(object sender, SortOrderChangedEventArgs e)
        {
            UpdateSql();
        }

        // Updates the sql display
        protected void UpdateSql()
        {
            try
            {

                var builder = new SqlQueryBuilder(query);
                builder.BuildSQL();
                SqlTextBox.Text = builder.Result.SQL;


                QueryTextFormats fmt = new QueryTextFormats();
                fmt.UseHtml = true;
                fmt.UseMathSymbolsForOperators = true;
                literalQueryText.Text = query.GetConditionsText(fmt);

                // A query change makes any shown results stale, so the grid is hidden until Update
                // Result runs again.
                ResultGrid.Visible = false; //we should not show the grid with an old data
            }
            catch
            {
                // If the SQL cannot be built, for example from an incomplete query, the previews
                // are blanked instead of failing the request.
                SqlTextBox.Text = "";
                literalQueryText.Text = "";
            }
        }
           
        protected DataTable getResults(string sql)
        {            
            DataTable dt = new DataTable();

            // Only statements starting with SELECT, in any case, are executed; anything else
            // returns an empty table.
            if (sql.StartsWith("SELECT", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    using (var ctx = new SecondOpinionDbContext())
                    {
                       // Only the EF connection string is reused; a separate MySqlConnection is
                       // opened and disposed here.
                       DbConnection objConn = ctx.Database.Connection;
                        using (MySqlConnection dbcon = new MySqlConnection(objConn.ConnectionString))
                        {
                            MySqlCommand dbcom = new MySqlCommand(sql, dbcon);
                            dbcon.Open();
                            MySqlDataAdapter sda = new MySqlDataAdapter(dbcom);
                            sda.Fill(dt);
                            return dt;
                        }
                    }
                }
                catch (Exception)
                {
                    // The bare throw rethrows with the original stack trace, so callers see the
                    // real error.
                    throw;
                }

            }
            return dt;
        }

        // Builds the SQL statement from the current query definition
        private string GetQuerySql()
        {
            try
            {
                var builder = new SqlQueryBuilder(query);
                builder.BuildSQL();
                // A null or failed build yields an empty string, which fails the callers' SELECT
                // check, so nothing is executed.
                return builder.Result.SQL ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        protected void UpdateResultBtn_Click(object sender, EventArgs e)
        {
            // The SQL is rebuilt from the query itself rather than read from SqlTextBox.
            string sql = GetQuerySql();
            if (sql.StartsWith("SELECT", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {

                    List<string> results = new List<string>();
                    using (var ctx = new SecondOpinion.UnitOfWorkScope())
                    {

                        // The SQL is rewritten by RestrictQuery.getRestrictedQuery for the current
                        // user and page before it runs.
                        ResultGrid.DataSource = getResults(RestrictQuery.getRestrictedQuery(sql, CurrentUser, Page));

                    }
                    ResultGrid.DataBind();
                    ResultLabel.Visible = false;
                    ResultGrid.Visible = true;
                    BtnExportHideAndShow(true);



                }
                catch (Exception exc)
                {
                    // Errors from the rewrite or from MySQL are shown in the label in place of the
                    // grid.
                    ResultGrid.Visible = false;
                    ResultLabel.Width = new Unit("100%");
                    ResultLabel.Text = "Error in SQL statement: " + exc.Message;
                    ResultLabel.Visible = true;
                }
            }
        }

        // Exports result as csv
        protected void ExportResultToCSV(string fileName)
        {
            Response.Clear();
            Response.ContentType = "text/csv";
            // The file name is URL-encoded so the Content-Disposition header stays valid for
            // non-ASCII names.
            Response.AddHeader("Content-Disposition", 
                string.Format("attachment; filename=\"{0}\"", HttpUtility.UrlEncodeUnicode(fileName)));

            // The export reruns the same restricted query instead of reading the grid, so it
            // reflects the data at export time.
            DbExport.ExportToCsv(getResults(RestrictQuery.getRestrictedQuery(GetQuerySql(), CurrentUser, Page)), Response.Output, CsvFormats.Default);
            // Ending the response keeps page markup out of the CSV.
            Response.End();
        }

        // Allows Csv to render in the server
        public override void VerifyRenderingInServerForm(System.Web.UI.Control control)
        {
            // The server-form check is skipped for GridView and CheckBox controls only; every
            // other control still goes through the base check.
            if (!(control is GridView) && !(control is CheckBox))
                base.VerifyRenderingInServerForm(control);
        }

        // Event for when the Export to Csv button is clicked
        protected void ExportCsvBtn_Click(object sender, EventArgs e)
        {
            ExportResultToCSV("result.csv");
        }
        private void BtnExportHideAndShow(bool isActiv)
        {
            // Both export buttons always share the same visibility.
            if(isActiv)
            {
                this.btnExportExcel.Visible = true;
                this.btnExportCsv.Visible = true;
            }
            else
            {
                this.btnExportExcel.Visible = false;
                this.btnExportCsv.Visible = false;
            }
        }
        #endregion
    }
}
