/*
 * Runs saved reports and builds ad-hoc SQL from an EasyQuery model. That model is merged from the
 * main EF context and the plugin assemblies listed in the database, and kept as one DbQuery in
 * session. Page_Init restores that query, or builds it once through InitQuery and addPluginModels,
 * and hides the export buttons. Page_Load binds the panels to the query, subscribes its change
 * events so UpdateSql regenerates SQL, then calls loadReports. loadReports restricts a stored
 * report's query and runs it through UpdateResultBtn_Click and getResults. Page_Unload detaches
 * the handlers again, because the query outlives the page.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.Common;
using System.Reflection;
using MySql.Data;
using MySql.Data.MySqlClient;

using Korzh.Utils;
using Korzh.Utils.Db;

using Korzh.EasyQuery;
using Korzh.EasyQuery.Db;
using Korzh.EasyQuery.EF;
using Korzh.EasyQuery.WebControls;

using System.Linq.Expressions;

namespace SecondOpinion.Reporting
{
    public partial class ReportViewer : SOBasePage
    {
        /// <summary>
        /// Set in Page_Init from session before Page_Load uses it, so it refers to the instance
        /// stored under querySessionName.
        /// </summary>
        private DbQuery query = null;

        // the controls on/off the page
        private EntitiesPanel EntitiesPanel1 = new EntitiesPanel();
        /// <summary>
        /// These controls are created in code rather than declared in the page markup. SqlTextBox
        /// carries SQL between methods: UpdateSql and loadReports write it, and
        /// UpdateResultBtn_Click and ExportResultToCSV read it.
        /// </summary>
        private SortColumnsPanel SortColumnsPanel1 = new SortColumnsPanel();
        private TextBox SqlTextBox = new TextBox();
        private QueryPanel QueryPanel1 = new QueryPanel();

        private static string appPrefix = "EQN-DEMO-AJAX-";
        /// <summary>
        /// InitQuery, InitSessionObjects and Page_Unload must all use this same key to find the
        /// shared query.
        /// </summary>
        private static string querySessionName = appPrefix + "QUERY";

        protected void Page_Init(object sender, EventArgs e)
        {
            // Done in Init so the query exists before Page_Load hands it to the panels.
            this.InitSessionObjects();

            // Initialie Buttons - Excel & Csv - when when are not active / unseen
            this.BtnExportHideAndShow(false);
        }

        private void InitSessionObjects()
        {


            // The cast yields null when the key is absent, which triggers building the model once
            // for the session.
            this.query = (DbQuery)Session[querySessionName];
            if (this.query == null)
                this.InitQuery();
        }

        private void InitQuery()
        {
            DbModel model = new DbModel();
            model.LoadFromDBContext(typeof(SecondOpinionDbContext), DbContextOptions.EnableDBDiagram);

            using (var context = new SecondOpinionDbContext())
            {
                //Set the database name taken from the context's connection
                var dbName = context.Database.Connection.Database;

                // Each main table gets the physical database name of the context's connection, so
                // with UseDbName set below, main and plugin tables keep their own database names.
                model.Tables.ToList().ForEach(t => t.DBName = dbName);

            }

            // Plugins are merged before SortEntities so their entities are sorted together with
            // the main ones.
            this.addPluginModels(model);

            model.SortEntities();

            query = new DbQuery();
            query.Model = model;

            query.Formats.SetDefaultFormats(FormatType.All);
            query.Formats.UseDbName = true;

            // Stored only after the model is complete; if plugin loading throws, nothing is stored
            // and the next request tries again.
            this.Session[querySessionName] = query;
        }

        private void addPluginModels(DbModel SOEModel)
        {
            ///Loop over all registered Plugins - related to Data Model
            ///Add to SOEModel for use within Query Builder
            string pluginDLLPath = "";
            // Each plugin's DLL file name from the database is appended to the app domain's
            // relative search path plus a backslash.
            pluginDLLPath = AppDomain.CurrentDomain.RelativeSearchPath + "\\";
            using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                var paList = unitOfWork.DbContext.PAssemblys.ToList();
                //add plugin DataModel here
                foreach (var plugin in paList)
                {
                    try
                    {

                        Assembly dataModelAssembly = Assembly.LoadFile(pluginDLLPath + plugin.DLL);
                        // The context type is found by joining the row's namespace and class name
                        // with a dot.
                        Type conType = dataModelAssembly.GetType(plugin.Namespece + "." + plugin.DbContextClass);
                        DbModel pluginModel = new DbModel();

                        pluginModel.LoadFromDBContext(conType, DbContextOptions.EnableDBDiagram);
                        // A context instance is created only to read its connection's database
                        // name; dynamic allows the Database call without a compile-time type, and
                        // the using block disposes it.
                        using (dynamic db = Activator.CreateInstance(conType))
                        {
                            string pluginDBName = db.Database.Connection.Database;

                            pluginModel.Tables.ToList().ForEach(t => t.DBName = pluginDBName);
                        }

                        // The plugin's tables and top-level entities are appended to the main
                        // model so the query panels show them alongside the main entities.
                        SOEModel.Tables.AddRange(pluginModel.Tables);
                        pluginModel.EntityRoot.SubEntities.ToList().ForEach(t => SOEModel.EntityRoot.SubEntities.Add(t));


                        // Each stored relationship becomes an equality join. Table1 is looked up
                        // in the merged model, which by now also holds this plugin's tables, and
                        // Table2 only in the plugin's own model.
                        foreach (var relation in plugin.Relationships)
                        {

                            TableLink tableLink = new TableLink();
                            tableLink.Table1 = SOEModel.Tables.FindByAlias(relation.Table1);
                            tableLink.Table2 = pluginModel.Tables.FindByAlias(relation.Table2);
                            tableLink.AddCondition(LinkCondType.And
                                , relation.Table1Field
                                , relation.Table2Field
                                , "=");
                            SOEModel.Links.Add(tableLink);
                        }
                    }
                    catch (Exception exc)
                    {
                        // A failure anywhere for one plugin ends the whole model build with this
                        // message naming the file path.
                        throw new ApplicationException("Error finding file: " + pluginDLLPath + plugin.DLL);
                    }
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Authentication is checked before the query is bound or any report runs.
            this.Security.VerifyUserIsAuthenticated();

            if (!Page.IsPostBack)
            {
                string key = Page.Request.QueryString.Get("query");
            }

            // All panels point at the same session query, so a change made in any of them raises
            // the events subscribed below.
            QueryPanel1.Query = query;
            QueryColumnsPanel qp = new QueryColumnsPanel();
            qp.Query = QueryPanel1.Query;
            EntitiesPanel1.Query = QueryPanel1.Query;

            this.SortColumnsPanel1.Query = QueryPanel1.Query;

            // Handlers are added on every request and removed in Page_Unload. The query lives in
            // session, and without removal it would keep calling UpdateSql on pages from earlier
            // requests.
            query.ColumnsChanged += new ColumnsChangedEventHandler(query_ColumnsChanged);
            query.ConditionsChanged += new ConditionsChangedEventHandler(query_ConditionsChanged);
            query.SortOrderChanged += new SortOrderChangedEventHandler(query_SortOrderChanged);

            var attr = (System.Reflection.AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(this.QueryPanel1.GetType().Assembly, typeof(System.Reflection.AssemblyFileVersionAttribute));

            // UpdateSql runs before loadReports, so a saved report's restricted SQL written by
            // loadReports replaces the builder's output.
            this.UpdateSql();
            loadReports();
        }

        private void loadReports()
        {
            string queryString = "";
            using (UnitOfWorkScope unitOfWorker = new UnitOfWorkScope())
            {
                // All saved reports are listed, whether or not one is selected.
                lstvReports.DataSource = unitOfWorker.DbContext.Reportings.Select(r => r).ToList();
                lstvReports.DataBind();

                // A missing rid gives -1 and skips loading; a non-numeric rid makes int.Parse
                // throw.
                int rid = Request.QueryString["rid"] == null ? -1 : int.Parse(Request.QueryString["rid"]);
                if (rid > -1)
                {
                    string name = Request.QueryString["rName"] == null ? string.Empty : Request.QueryString["rName"];
                    if (!string.IsNullOrEmpty(name))
                    {
                        // Encoded because txtResult is a Literal, which writes its text into the
                        // page unescaped.
                        txtResult.Text = HttpUtility.HtmlEncode(name);
                    }
                    // FirstOrDefault gives null when no report has this id, and then no query
                    // runs.
                    queryString = unitOfWorker.DbContext.Reportings.Where(r => r.ReportingID == rid).Select(r => r.Query).FirstOrDefault();
                }
            }


            if (!string.IsNullOrEmpty(queryString))
            {
                // True when Session["filters"] holds non-empty text, meaning filters were already
                // chosen for this run.
                bool isForcedQuery = !string.IsNullOrEmpty(Session["filters"] == null ? "" : Session["filters"].ToString());
                bool hasPatientRecordId = RestrictQuery.determineIfPatientRecord(queryString);
                bool hasReferralRecordId = RestrictQuery.determineIfReferralRecord(queryString);

                //Logic to determine how to launch filter window
                string pattern = @"'\d{4}-(\d|\d\d)-\d{2}\s\d{2}:\d{2}:\d{2}'";
                // The pattern looks for a single-quoted timestamp literal: a four-digit year, a
                // one- or two-digit month, a two-digit day and hh:mm:ss. isDateFound only tells
                // the filter page whether the SQL contains one.
                Match matches = Regex.Match(queryString, pattern);
                bool isDateFound = matches.Length > 0 ? true : false;
                // The filter window opens only when the query refers to patient or referral record
                // ids and no filters are stored yet. In both branches the restricted query still
                // runs at once.
                if ((hasPatientRecordId || hasReferralRecordId) && !isForcedQuery)
                {
                    //This signals that the filter window should be displayed only if the report supports it
                    string src = "/forms/Plugins/Reporting/Filters.aspx?patientFilter=" + hasPatientRecordId + "&referralFilter=" + hasReferralRecordId + "&isDateFound=" + isDateFound;
                    // The booleans are written into the URL by bool.ToString as "True" or "False",
                    // and the startup script calls the client-side launchFilters with that
                    // address.
                    string launchFilters = "launchFilters('" + src + "');";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "launchFilters", launchFilters, true);

                    //First set default value of SqlTextBox.Text

                    using (var unitOfWorker = new SecondOpinion.UnitOfWorkScope())
                    {
                        // The stored query is never run as saved; RestrictQuery rewrites it for
                        // the current user and page first.
                        this.SqlTextBox.Text = RestrictQuery.getRestrictedQuery(queryString, this.CurrentUser, this.Page);
                    }

                    // Calling the click handler directly shows results without waiting for a
                    // button postback.
                    this.UpdateResultBtn_Click(new object(), new EventArgs());
                }
                else
                {
                    // Stored filters are consumed by one run. Clearing them means the next report
                    // with record ids shows the filter window again.
                    Session["filters"] = null;
                    using (var unitOfWorker = new SecondOpinion.UnitOfWorkScope())
                    {
                        this.SqlTextBox.Text = RestrictQuery.getRestrictedQuery(queryString, this.CurrentUser, this.Page);
                    }
                    this.UpdateResultBtn_Click(new object(), new EventArgs());
                }
            }


        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Reads the query back from session with the same key, so the handlers come off the
            // instance they were added to.
            this.query = (DbQuery)Session[querySessionName];
            if (this.query != null)
            {
                // Removal with a new delegate works because delegates with the same target and
                // method compare equal.
                this.query.ColumnsChanged -= new ColumnsChangedEventHandler(query_ColumnsChanged);
                this.query.ConditionsChanged -= new ConditionsChangedEventHandler(query_ConditionsChanged);
                this.query.SortOrderChanged -= new SortOrderChangedEventHandler(query_SortOrderChanged);
            }
        }

        protected void query_ColumnsChanged(object sender, ColumnsChangeEventArgs e)
        {
            this.UpdateSql();
        }

        protected void query_ConditionsChanged(object sender, ConditionsChangeEventArgs e)
        {
            this.UpdateSql();
        }

        protected void query_SortOrderChanged(object sender, SortOrderChangedEventArgs e)
        {
            this.UpdateSql();
        }

        /// <summary>
        /// Any builder or text error empties both outputs. An empty SqlTextBox then makes
        /// UpdateResultBtn_Click do nothing, since the text no longer starts with SELECT.
        /// </summary>
        protected void UpdateSql()
        {
            try
            {
                SqlQueryBuilder builder = new SqlQueryBuilder(this.query);
                builder.BuildSQL();
                SqlTextBox.Text = builder.Result.SQL;
                this.literalQueryText.Text = query.GetConditionsText(new QueryTextFormats() { UseHtml = true, UseMathSymbolsForOperators = true });

                // The grid is hidden after each query change so results from the previous SQL are
                // not shown next to the new SQL.
                this.ResultGrid.Visible = false;
            }
            catch
            {
                this.SqlTextBox.Text = "";
                this.literalQueryText.Text = "";
            }
        }

        /// <summary>
        /// Returns an empty DataTable when the SQL does not start with SELECT in any letter case;
        /// database errors are rethrown to the caller.
        /// </summary>
        protected DataTable getResults(String sql)
        {
            DataTable dataTable = new DataTable();
            // This is to prevent an injection attack where the user can modify the SQL returned by query builder to insert or update data (At the moment only the UI enforces this
            //                  but for added surty enforcing it here makes sense)
            if (sql.StartsWith("SELECT", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    //Use the Model to get the physical database - Take connection from Ef DBContext 
                    using (var dbContest = new SecondOpinionDbContext())
                    {

                        DbConnection DB = dbContest.Database.Connection;

                        // A raw MySQL connection is opened with the EF context's connection
                        // string, so the SQL runs against the same database the model was loaded
                        // from.
                        using (MySqlConnection connection = new MySqlConnection(DB.ConnectionString))
                        {
                            MySqlCommand cmd = new MySqlCommand(sql, connection);
                            connection.Open();
                            MySqlDataAdapter adapter = new MySqlDataAdapter(cmd);
                            adapter.Fill(dataTable);
                            return dataTable;
                        }
                    }
                }
                catch (Exception err)
                { throw; }
            }

            return dataTable;
        }



        protected void UpdateResultBtn_Click(object sender, EventArgs e)
        {
            // Text not starting with SELECT leaves the grid, label and export buttons as they are.
            if (SqlTextBox.Text.StartsWith("SELECT", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    List<String> headerNames = new List<string>();
                    //Use the Model to get the physical database - Take connection from Ef DBContext 
                    ResultGrid.DataSource = this.getResults(SqlTextBox.Text);
                    ResultGrid.DataBind();
                    ResultLabel.Visible = false;
                    ResultGrid.Visible = true;
                    // The export buttons appear only after a successful bind; Page_Init hides them
                    // again on every request.
                    BtnExportHideAndShow(true);
                }
                catch (Exception err)
                {
                    ResultGrid.Visible = false;

                    ResultLabel.Width = new Unit("100%");
                    // The database error message is shown in the label instead of escaping the
                    // page.
                    ResultLabel.Text = "Error in SQL statement: " + err.Message;
                    ResultLabel.Visible = true;

                }
            }
        }

        /// <summary>
        /// Runs the SQL in SqlTextBox again rather than reading the grid. Response.End stops the
        /// page after writing, so only the CSV reaches the client.
        /// </summary>
        protected void ExportResultToCSV(string fileName)
        {
            Response.Clear();
            Response.ContentType = "text/csv";
            // The file name is URL-encoded so non-ASCII characters survive in the
            // Content-Disposition header.
            Response.AddHeader("Content-Disposition", string.Format("attachment; filename=\"{0}\"", HttpUtility.UrlEncodeUnicode(fileName)));

            DbExport.ExportToCsv(this.getResults(SqlTextBox.Text), Response.Output, CsvFormats.Default);
            Response.End();
        }

        //*************************************************************************
        // We need to override this method to avoid errors when 
        // the system tries to apply list buttons to the GridView
        // In this place we can also do other checks of the form, like
        // checking of form elements names etc.
        //*************************************************************************
        public override void VerifyRenderingInServerForm(Control control)
        {
            // Every other control still goes through the base check.
            if (!(control is GridView) && !(control is CheckBox))
                base.VerifyRenderingInServerForm(control);
        }



        protected void ExportCsvBtn_Click(object sender, EventArgs e)
        {
            ExportResultToCSV("result.csv");
        }



        /// <summary>
        /// Sets the visibility for EXCEL and CSV export buttons
        /// </summary>
        /// <param name="isActiv">flag that determines wether the button should become visible or not</param>
        private void BtnExportHideAndShow(bool isActiv)
        {
            // Both export buttons are always shown or hidden together.
            if (isActiv)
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
        /// <summary>
        /// Same test loadReports makes inline, except the query is lowercased first. Returns true
        /// when either patient or referral record ids are found.
        /// </summary>
        private bool supportsFilters(string queryString)
        {
            queryString = queryString.ToLower();
            /***
                     *     Entity recordId
                     * */
            bool patientRecord = RestrictQuery.determineIfPatientRecord(queryString);


            /***
             * Entity -->  PollEvent
             * Property --> PollEventID
             * */
            return (patientRecord || RestrictQuery.determineIfReferralRecord(queryString)) ? true : false;
        }
    }
}
