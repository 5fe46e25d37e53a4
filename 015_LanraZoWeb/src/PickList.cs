/*
 * Renders a two-list picker: a source ListBox of unselected items, a destination ListBox of
 * selected items, and a hidden field holding the comma-joined values of the destination list.
 * Items is the master list, and each ListItem's Selected flag decides which child list it lands
 * in. UpdateChildControlData rebuilds both lists and the hidden field from Items. Items come from
 * DataBind or from view state, which SaveViewState packs into one tab- and pipe-delimited string.
 * In the browser, registered script moves options between lists and rewrites the hidden field, and
 * on postback OnLoad feeds that field back through SelectedAsText to re-mark Items.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LanraZo.Web
{
    /// <summary>
    /// INamingContainer prefixes the child IDs with this control's ID, so several pickers on one
    /// page get distinct ClientIDs for the script calls.
    /// </summary>
    public class PickList : WebControl, INamingContainer
    {
        /// <summary>
        /// Chooses client behaviour: Alpha sorts the destination list after each add, User shows
        /// Move Up and Move Down buttons, and None does neither.
        /// </summary>
        public enum ResultSort
        {
            None,
            Alpha,
            User
        }

        /// <summary>
        /// Orders ListItems by Text with String.CompareTo, a culture-sensitive comparison, and is
        /// used only to sort the server-built source list; both arguments must be ListItems or the
        /// cast throws.
        /// </summary>
        public class ListItemComparer : IComparer
        {
            public int Compare( object x, object y )
            {
                string x_Text = ((ListItem) x).Text;
                string y_Text = ((ListItem) y).Text;

                return x_Text.CompareTo( y_Text );
            }
        }

        /// <summary>
        /// Starting Rows for both child ListBoxes, applied in CreateChildControls.
        /// </summary>
        private const int _DefaultRows = 10;

        #region Properties

        /// <summary>
        /// Both child lists are rebuilt from Items on each bind or postback, so their own view
        /// state is turned off.
        /// </summary>
        private ListBox _SourceList;
        private ListBox _DestinationList;

        /// <summary>
        /// Holds the comma-separated values of the destination list; client script writes it and
        /// the server reads it back on postback.
        /// </summary>
        private HtmlInputHidden _ResultField = null;

        /// <summary>
        /// Each string property below stores its value in ViewState and returns its built-in
        /// default while no value has been set.
        /// </summary>
        [
        Category( "Appearance" ),
        Bindable( true ),
        DefaultValue( "Available items" ),
        Description( "Text to display above the source list." )
        ]
        public string SourceLabel
        {
            get { return (ViewState[ "SourceLabel" ] == null)
                            ? "Available items"
                            : (string) ViewState[ "SourceLabel" ]; }
            set { ViewState[ "SourceLabel" ] = value; }
        }

        [
        Category( "Appearance" ),
        Bindable( true ),
        DefaultValue( "Selected items" ),
        Description( "Text to display above the final result list." )
        ]
        public string DestinationLabel
        {
            get
            {
                object obj = ViewState[ "DestinationLabel" ];
                return (obj == null) ? "Selected items" : (string) obj;
            }
            set { ViewState[ "DestinationLabel" ] = value; }
        }

        /// <summary>
        /// Read by Render to choose the sort argument passed to __PLAdd and to decide whether the
        /// ordering buttons appear.
        /// </summary>
        [
        Category( "Appearance" ),
        Bindable( true ),
        DefaultValue( ResultSort.User ),
        Description( "How the result list should be sorted." )
        ]
        public ResultSort ResultSortMode
        {
            get
            {
                object obj = ViewState[ "ResultSortMode" ];
                return (obj == null) ? ResultSort.User : (ResultSort) obj;
            }
            set { ViewState[ "ResultSortMode" ] = value; }
        }

        [
        Category( "Appearance" ),
        Bindable( true ),
        DefaultValue( "Move Down" ),
        Description( "Text to display for that button the moves the " +
                     "selected destination list item down." )
        ]
        public string MoveDownButtonText
        {
            get { return (ViewState[ "MoveDownButtonText" ] == null)
                            ? "Move Down"
                            : (string) ViewState[ "MoveDownButtonText" ]; }
            set { ViewState[ "MoveDownButtonText" ] = value; }
        }

        [
        Category( "Appearance" ),
        Bindable( true ),
        DefaultValue( "Move Up" ),
        Description( "Text to display for the button that moves the " +
                     "selected destination list item up." )
        ]
        public string MoveUpButtonText
        {
            get { return (ViewState[ "MoveUpButtonText" ] == null)
                            ? "Move Up"
                            : (string) ViewState[ "MoveUpButtonText" ]; }
            set { ViewState[ "MoveUpButtonText" ] = value; }
        }

        [
        Category( "Appearance" ),
        Bindable( true ),
        DefaultValue( ">>" ),
        Description( "Text to display for the button that adds the selected " +
                     "item to the destination list." )
        ]
        public string AddButtonText
        {
            get { return (ViewState[ "AddButtonText" ] == null)
                            ? ">>"
                            : (string) ViewState[ "AddButtonText" ]; }
            set { ViewState[ "AddButtonText" ] = value; }
        }

        [
        Category( "Appearance" ),
        Bindable( true ),
        DefaultValue( "<<" ),
        Description( "Text to display for the button that removes the selected " +
                     "item from the destination list." )
        ]
        public string RemoveButtonText
        {
            get { return (ViewState[ "RemoveButtonText" ] == null)
                            ? "<<"
                            : (string) ViewState[ "RemoveButtonText" ]; }
            set { ViewState[ "RemoveButtonText" ] = value; }
        }

        // The backing store for the Items property.
        private ListItemCollection _Items = null;
        /// <summary>
        /// Master list of all items, where Selected marks the ones shown in the destination list;
        /// it is created on first access with view state tracking already on.
        /// </summary>
        public virtual ListItemCollection Items
        {
            get
            {
                if( _Items == null )
                {
                    _Items = new ListItemCollection();
                    ((IStateManager) _Items).TrackViewState();
                }
                return _Items;
            }
        }

        /// <summary>
        /// Not kept in ViewState: the value lives on the two child ListBoxes, so reading or writing
        /// it first forces the children to exist.
        /// </summary>
        [
        Category( "Appearance" ),
        Bindable( true ),
        DefaultValue( _DefaultRows ),
        Description( "Number or rows to display in the lists." )
        ]
        public int Rows
        {
            get
            {
                EnsureChildControls();
                return _SourceList.Rows;
            }
            set
            {
                EnsureChildControls();
                _SourceList.Rows = value;
                _DestinationList.Rows = value;
            }
        }

        #endregion

        #region Data Binding Members

        /// <summary>
        /// The data properties below are plain fields rather than ViewState entries, so they must
        /// be set in the same request as DataBind.
        /// </summary>
        private object _DataSource = null;
        [
        Category( "Data" ),
        Bindable( true ),
        Description( "Data source in that populates the items of the source list control." )
        ]
        public object DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; }
        }

        private string _DataMember;
        [
        Category( "Data" ),
        Bindable( true ),
        DefaultValue( "" ),
        Description( "Specific table in the source list's DataSource to bind to the control." )
        ]
        public string DataMember
        {
            get { return _DataMember; }
            set { _DataMember = value; }
        }

        private string _DataTextField;
        [
        Category( "Data" ),
        Bindable( true ),
        DefaultValue( "" ),
        Description( "Field of the data source that provides the text content of the source list items." )
        ]
        public string DataTextField
        {
            get { return _DataTextField; }
            set { _DataTextField = value; }
        }

        private string _DataTextFormatString;
        [
        Category( "Data" ),
        Bindable( true ),
        DefaultValue( "" ),
        Description( "Formatting string used to control how data bound to the source list " +
                     "control is displayed." )
        ]
        public string DataTextFormatString
        {
            get { return _DataTextFormatString; }
            set { _DataTextFormatString = value; }
        }

        private string _DataValueField;
        [
        Category( "Data" ),
        Bindable( true ),
        DefaultValue( "" ),
        Description( "Field of the data source that provides the value of each source list item." )
        ]
        public string DataValueField
        {
            get { return _DataValueField; }
            set { _DataValueField = value; }
        }

        #endregion

        #region Selected Result Members

        /// <summary>
        /// Getter splits the hidden field on commas; setter replaces the selection on Items and
        /// rebuilds the children.
        /// </summary>
        public string[] SelectedAsArray
        {
            get
            {
                EnsureChildControls();
                // Example: a field of "3,1" gives {"3","1"}, while an empty field gives a
                // one-element array holding an empty string.
                return _ResultField.Value.Split( ',' );
            }
            set
            {
                EnsureChildControls();

                // Selection is replaced, not merged, because every item is cleared first.
                foreach( ListItem li in Items )
                {
                    li.Selected = false;
                }

                foreach( string item in value )
                {
                    // FindByValue returns the first match, so if two items share a Value only the
                    // first is selected; values with no match are ignored.
                    ListItem li = Items.FindByValue( item );
                    if( null != li )
                    {
                        li.Selected = true;
                    }
                }

                // Rebuilds source, destination and hidden field from the new flags; the
                // destination follows Items order, not the order of the given values.
                UpdateChildControlData();
            }
        }

        public string SelectedAsText
        {
            get
            {
                EnsureChildControls();

                return _ResultField.Value;
            }
            set
            {
                // Routes through SelectedAsArray, so text "2,5" re-marks the items whose Values
                // are 2 and 5.
                SelectedAsArray = value.Split( ',' );
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Data fields start as empty strings because DataBind and LoadDataView compare them with
        /// "" to decide whether a field name was given.
        /// </summary>
        public PickList()
        {
            _DataSource = null;         // doh!, but guaranteed for doc purposes
            _DataMember = "";
            _DataValueField = "";
            _DataTextField = "";
            _DataTextFormatString = "";
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Forces child creation on any access to Controls, so code that walks the collection finds
        /// the three children.
        /// </summary>
        public override ControlCollection Controls
        {
            get
            {
                EnsureChildControls();
                return base.Controls;
            }
        }

        /// <summary>
        /// Creates three children in this order: source list, destination list and hidden result
        /// field. Their IDs Source, Dest and Result combine with this control's ID to form the
        /// ClientIDs written into the script calls.
        /// </summary>
        protected override void CreateChildControls()
        {
            _SourceList                        = new ListBox();
            _SourceList.Rows                   = _DefaultRows;
            _SourceList.SelectionMode          = ListSelectionMode.Multiple;
            Controls.Add( _SourceList );
            _SourceList.ID                     = "Source";
            _SourceList.EnableViewState        = false;

            _DestinationList                   = new ListBox();
            _DestinationList.Rows              = _DefaultRows;
            _DestinationList.SelectionMode     = ListSelectionMode.Multiple;
            Controls.Add( _DestinationList );
            _DestinationList.ID                = "Dest";
            _DestinationList.EnableViewState   = false;

            _ResultField                       = new HtmlInputHidden();
            Controls.Add( _ResultField );
            _ResultField.ID                    = "Result";
            _ResultField.EnableViewState       = false;
        }

        /// <summary>
        /// Packs Items into one string saved next to the base state. Each item becomes Text|Value|T
        /// or Text|Value|F, with items separated by tabs; Apple/1 selected and Pear/2 unselected
        /// give "Apple|1|T\tPear|2|F". LoadViewState reverses this.
        /// </summary>
        protected override object SaveViewState()
        {
            StringBuilder builder = new StringBuilder();

            // Saving the list in one big string.
            foreach( ListItem li in Items )
            {
                // A tab goes only between items, never before the first.
                if( builder.Length > 0 )
                {
                    builder.Append ('\t');
                }
                builder.Append( li.Text );
                builder.Append( '|' );
                builder.Append( li.Value );

                if( li.Selected )
                {
                    builder.Append( "|T" );
                }
                else
                {
                    builder.Append( "|F" );
                }
            }

            Pair pair   = new Pair();
            pair.First  = base.SaveViewState();
            pair.Second = builder.ToString();

            return pair;
        }

        /// <summary>
        /// Splits the second half of the Pair back into ListItems and appends them to Items, then
        /// passes the first half to the base class.
        /// </summary>
        protected override void LoadViewState( object savedState )
        {
            if( null != savedState )
            {
                Pair pair = (Pair) savedState;
                string[] items = ((string) pair.Second).Split( '\t' );

                foreach( string item in items )
                {
                    string[] itemArray = item.Split( '|' );
                    // Skips fragments with fewer than three parts; with no saved items the string
                    // is empty, Split yields one empty fragment, and it is dropped here.
                    if( itemArray.Length < 3 )
                    {
                        continue;
                    }
                    ListItem li = new ListItem( );
                    li.Text = itemArray[ 0 ];
                    li.Value = itemArray[ 1 ];
                    // Any flag other than T counts as unselected.
                    li.Selected = (itemArray[ 2 ] == "T");
                    Items.Add( li );
                }

                base.LoadViewState( pair.First );
            }
        }

        /// <summary>
        /// Creating the children during Init puts the hidden field in the control tree before the
        /// page loads posted form values into it.
        /// </summary>
        protected override void OnInit( EventArgs e )
        {
            base.OnInit( e );

            EnsureChildControls();
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            if( Page.IsPostBack )
            {
                // When visible, the posted values re-mark Items through SelectedAsText, which also
                // rebuilds both lists and the field.
                if( null != _ResultField && Visible )
                {
                    // Handle the question of load order. OnLoad is called first on
                    // controls and then the controls loaded state is busting over wnthing
                    // here. So, we manually store the result set in the ResultsField.
                    SelectedAsText = _ResultField.Value;
                }
                else
                {
                    // Otherwise both lists are rebuilt from Items alone, since the child lists
                    // keep no view state of their own.
                    UpdateChildControlData();
                }
            }
        }

        /// <summary>
        /// The script runs entirely in the browser; the server sees its effect only through the
        /// posted hidden field.
        /// </summary>
        protected override void OnPreRender( EventArgs e )
        {
            StringBuilder JS = new StringBuilder();

            JS.Append( "<script language=\"javascript\">\r\n" );
            JS.Append( "<!--\r\n" );
            JS.Append( "var NS4 = (navigator.appName == \"Netscape\" && parseInt(navigator.appVersion) < 5);\r\n" );
            // Case-insensitive comparison of option text, used by Array.sort.
            JS.Append( "function __PLCompareOptionText(a, b) {\r\n" );
            JS.Append( " var aNew = a.text.toLowerCase();\r\n" );
            JS.Append( " var bNew = b.text.toLowerCase();\r\n" );
            JS.Append( " if(aNew<bNew) return -1;\r\n" );
            JS.Append( " if(aNew>bNew) return 1;\r\n" );
            JS.Append( " return 0;\r\n" );
            JS.Append( "}\r\n" );
            // Copies toList's options, appends fromList's selected options as unselected ones,
            // optionally sorts, writes the array back into toList, then deletes the moved options
            // from fromList. Does nothing when fromList has no selection.
            JS.Append( "function __PLTransfer(toList,fromList,sort) {\r\n" );
            JS.Append( " if(fromList.selectedIndex==-1) return;\r\n" );
            JS.Append( " newDestList = new Array(toList.options.length);\r\n" );
            JS.Append( " var len=0;\r\n" );
            JS.Append( " for( len=0; len<toList.options.length; len++) {\r\n" );
            JS.Append( "  if(toList.options[len] != null)\r\n" );
            JS.Append( "   newDestList[len] = new Option( toList.options[len].text, toList.options[len].value, false, false);\r\n" );
            JS.Append( " }\r\n" );
            JS.Append( " for(var i=0; i<fromList.options.length; i++) { \r\n" );
            JS.Append( "  if(fromList.options[i] != null && fromList.options[i].selected == true) {\r\n" );
            JS.Append( "   newDestList[len] = new Option( fromList.options[i].text, fromList.options[i].value, false, false);\r\n" );
            JS.Append( "   len++;\r\n" );
            JS.Append( "  }\r\n" );
            JS.Append( " }\r\n" );
            JS.Append( " if(sort)\r\n" );
            JS.Append( "  newDestList.sort( __PLCompareOptionText );\r\n" );
            JS.Append( " for(var j = 0; j < newDestList.length; j++) {\r\n" );
            JS.Append( "  if(newDestList[j] != null )\r\n" );
            JS.Append( "   toList.options[ j ] = newDestList[ j ];\r\n" );
            JS.Append( " }\r\n" );
            // Deletes from the end so that removing an option does not shift the indexes still to
            // be checked.
            JS.Append( " for(var i=fromList.options.length-1; i>=0; i--) {\r\n" );
            JS.Append( "  if(fromList.options[i] != null && fromList.options[i].selected == true )\r\n" );
            JS.Append( "   fromList.options[i] = null;\r\n" );
            JS.Append( " }\r\n" );
            JS.Append( "}\r\n" );
            // Add moves options from source to destination, sorting only when asked; Remove moves
            // them back and always sorts the source. Both then rewrite the hidden field from the
            // destination list.
            JS.Append( "function __PLAdd(source,dest,sort,res) {\r\n" );
            JS.Append( " __PLTransfer(dest,source,sort);\r\n" );
            JS.Append( " __PLAssembleResult(dest,res);\r\n" );
            JS.Append( "}\r\n" );
            JS.Append( "function __PLRemove(source,dest,res) {\r\n" );
            JS.Append( " __PLTransfer(source,dest,true);\r\n" );
            JS.Append( " __PLAssembleResult(dest,res);\r\n" );
            JS.Append( "}\r\n" );
            // Swaps the selected option with its neighbour, where to is -1 for up and +1 for down,
            // and returns at once with no selection or at either end. Example: [A,B,C] with B
            // selected and to = -1: i=2 rewrites C, i=1 writes B (selected) to slot 0 and A to
            // slot 1, and slot 0 is then skipped, giving [B,A,C]. With to = +1, slot 2 gets B and
            // slot 1 gets C, giving [A,C,B].
            JS.Append( "function __PLOrderOptions(list,to,res) {\r\n" );
            JS.Append( " var index = list.selectedIndex;\r\n" );
            JS.Append( " var total = list.options.length-1;\r\n" );
            JS.Append( " if (index == -1) \r\n" );
            JS.Append( "  return false;\r\n" );
            JS.Append( " if (to == +1 && index == total)\r\n" );
            JS.Append( "  return false;\r\n" );
            JS.Append( " if (to == -1 && index == 0)\r\n" );
            JS.Append( "  return false;\r\n" );
            JS.Append( " var items = new Array;\r\n" );
            JS.Append( " var values = new Array;\r\n" );
            JS.Append( " for (i = total; i >= 0; i--) {\r\n" );
            JS.Append( "  items[i] = list.options[i].text;\r\n" );
            JS.Append( "  values[i] = list.options[i].value;\r\n" );
            JS.Append( " }\r\n" );
            JS.Append( " for (i = total; i >= 0; i--) {\r\n" );
            JS.Append( "  if (index == i) {\r\n" );
            JS.Append( "   list.options[i + to] = new Option(items[i],values[i], 0, 1);\r\n" );
            JS.Append( "   list.options[i] = new Option(items[i + to], values[i + to]);\r\n" );
            // Skips the neighbour slot, which the swap has already written.
            JS.Append( "   i--;\r\n" );
            JS.Append( "  }\r\n" );
            JS.Append( "  else {\r\n" );
            JS.Append( "   list.options[i] = new Option(items[i], values[i]);\r\n" );
            JS.Append( "  }\r\n" );
            JS.Append( " }\r\n" );
            JS.Append( " __PLAssembleResult(list,res);\r\n" );
            JS.Append( " list.focus();\r\n" );
            JS.Append( "}\r\n" );
            // Joins every option's value in list order with commas into the hidden field; whether
            // an option is selected does not matter.
            JS.Append( "function __PLAssembleResult(list,res) {\r\n" );
            JS.Append( " var theList = \"\";\r\n" );
            JS.Append( " for (i = 0; i <= list.options.length-1; i++) {\r\n" );
            JS.Append( "  if ( i > 0 )\r\n" );
            JS.Append( "   theList += \",\";\r\n" );
            JS.Append( "  theList += list.options[i].value;\r\n" );
            JS.Append( " }\r\n" );
            JS.Append( " res.value = theList;\r\n" );
            JS.Append( "}\r\n" );
            JS.Append( "-->\r\n" );
            JS.Append( "</script>" );

            // Registering under this type and the key "__PickList" emits the block once per page,
            // however many pickers the page holds.
            Page.ClientScript.RegisterClientScriptBlock( GetType(), "__PickList", JS.ToString() );

            base.OnPreRender( e );
        }

        /// <summary>
        /// Writes a four-column table holding the source list, the add and remove buttons, the
        /// destination list, and then the ordering buttons and hidden field. Nothing is written
        /// while the control is hidden. Every script call reaches elements as
        /// this.form.&lt;ClientID&gt;, so the control must sit inside the page's form.
        /// </summary>
        protected override void Render( HtmlTextWriter output )
        {
            if( Visible )
            {
                StringBuilder dblClickScript = new StringBuilder();
                dblClickScript.Append( "__PLAdd(this.form." );
                dblClickScript.Append( _SourceList.ClientID );
                dblClickScript.Append( ", this.form." );
                dblClickScript.Append( _DestinationList.ClientID );
                dblClickScript.Append( "," );
                // The sort argument is true only in Alpha mode.
                dblClickScript.Append( ResultSortMode == ResultSort.Alpha ? "true" : "false" );
                dblClickScript.Append( ", this.form." );
                dblClickScript.Append( _ResultField.ClientID );
                dblClickScript.Append( ");" );
                // Double-clicking a source option adds it, just like the add button.
                _SourceList.Attributes[ "ondblclick" ] = dblClickScript.ToString();

                dblClickScript = new StringBuilder();
                dblClickScript.Append( "__PLRemove(this.form." );
                dblClickScript.Append( _SourceList.ClientID );
                dblClickScript.Append( ", this.form." );
                dblClickScript.Append( _DestinationList.ClientID );
                dblClickScript.Append( ", this.form." );
                dblClickScript.Append( _ResultField.ClientID );
                dblClickScript.Append( ");" );
                // Double-clicking a destination option removes it, just like the remove button.
                _DestinationList.Attributes[ "ondblclick" ] = dblClickScript.ToString();

                output.Write( "<TABLE class=\"gContentSection\" cellSpacing=\"0\" cellPadding=\"4\" border=\"0\">\r\n" );
                output.Write( "<TR><TD>" );
                output.Write( SourceLabel );
                output.Write( "</TD><TD></TD><TD>" );
                output.Write( DestinationLabel );
                output.Write( "</TD><TD></TD></TR>\r\n" );
                output.Write( "<TR><TD>" );
                _SourceList.RenderControl( output );
                output.Write( "</TD><TD>\r\n" );
                output.Write( "<P><INPUT onclick=\"__PLAdd(this.form." );
                output.Write( _SourceList.ClientID );
                output.Write( ", this.form." );
                output.Write( _DestinationList.ClientID );
                output.Write( "," );
                output.Write( ResultSortMode == ResultSort.Alpha ? "true" : "false" );
                output.Write( ", this.form." );
                output.Write( _ResultField.ClientID );
                output.Write( ");\" type=\"button\" value=\"" );
                output.Write( AddButtonText );
                output.Write( "\"></P>\r\n" );
                output.Write( "<P><INPUT onclick=\"__PLRemove(this.form." );
                output.Write( _SourceList.ClientID );
                output.Write( ", this.form." );
                output.Write( _DestinationList.ClientID );
                output.Write( ", this.form." );
                output.Write( _ResultField.ClientID );
                output.Write( ");\" type=\"button\" value=\"" );
                output.Write( RemoveButtonText );
                output.Write( "\"></P>\r\n" );
                output.Write( "</TD><TD>\r\n" );
                _DestinationList.RenderControl( output );
                output.Write( "</TD><TD>\r\n" );
                // Ordering buttons appear only in User mode.
                if( ResultSortMode == ResultSort.User )
                {
                    output.Write( "<P><INPUT onclick=\"__PLOrderOptions(this.form." );
                    output.Write( _DestinationList.ClientID );
                    output.Write( ", -1, this.form." );
                    output.Write( _ResultField.ClientID );
                    output.Write( ");\" type=\"button\" value=\"" );
                    output.Write( MoveUpButtonText );
                    output.Write( "\"></P>\r\n" );
                    output.Write( "<P><INPUT onclick=\"__PLOrderOptions(this.form." );
                    output.Write( _DestinationList.ClientID );
                    output.Write( ", +1, this.form." );
                    output.Write( _ResultField.ClientID );
                    output.Write( ");\" type=\"button\" value=\"" );
                    output.Write( MoveDownButtonText );
                    // The paragraph stays open so the hidden field renders inside it, and it is
                    // closed after the field under the same mode check.
                    output.Write( "\">" );
                }
                _ResultField.RenderControl( output );
                if( ResultSortMode == ResultSort.User )
                {
                    output.Write( "</P>\r\n" );
                }
                output.Write( "</TD></TR></TABLE>" );
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Both helpers touch the child controls, so callers must have run EnsureChildControls
        /// first.
        /// </summary>
        private void UpdateChildControlData()
        {
            UpdateSourceList();
            UpdateDestinationList();
        }

        /// <summary>
        /// Fills the source list with the unselected items sorted by Text, adding the same ListItem
        /// objects held in Items rather than copies.
        /// </summary>
        private void UpdateSourceList()
        {
            _SourceList.Items.Clear();

            ArrayList unselected = new ArrayList();

            foreach( ListItem li in Items )
            {
                if( !li.Selected )
                {
                    unselected.Add( li );
                }
            }

            unselected.Sort( new ListItemComparer() );

            foreach( ListItem li in unselected )
            {
                _SourceList.Items.Add( li );
            }
        }

        /// <summary>
        /// Copies each selected item into the destination list in Items order and writes their
        /// values, comma-joined, to the hidden field; Values 4 and 9 give "4,9", and no selection
        /// gives an empty field.
        /// </summary>
        private void UpdateDestinationList()
        {
            StringBuilder sb = new StringBuilder();

            _DestinationList.Items.Clear();

            foreach( ListItem li in Items )
            {
                if( li.Selected )
                {
                    ListItem newli = new ListItem( li.Text, li.Value );
                    _DestinationList.Items.Add( newli );

                    if( sb.Length > 0 )
                    {
                        sb.Append( ',' );
                    }
                    sb.Append( li.Value );
                }
            }

            _ResultField.Value = sb.ToString();
        }

        /// <summary>
        /// Turns each row of the view's table into a ListItem. Text comes from DataTextField, or
        /// from column 0 if no field was named, and then goes through DataTextFormatString. Value
        /// comes from DataValueField, or else equals the final text. Example: format "Item {0}" and
        /// text 7 with no value field give both text and value "Item 7".
        /// </summary>
        private void LoadDataView( DataView view )
        {
            foreach( DataRow dr in view.Table.Rows )
            {
                string textValue  = null;
                string valueValue = null;

                textValue = (_DataTextField != "")
                                ? dr[ _DataTextField ].ToString()
                                : dr[ 0 ].ToString();

                if( _DataTextFormatString != "" )
                {
                    textValue = String.Format( _DataTextFormatString, textValue );
                }

                valueValue = (_DataValueField != "")
                                 ? dr[ _DataValueField ].ToString()
                                 : textValue;

                ListItem li = new ListItem( textValue, valueValue );
                Items.Add( li );
            }
        }

        #endregion

        #region Binding
        /// <summary>
        /// Clears Items and refills them from DataSource. A DataSet uses the table named by
        /// DataMember or else its first table, a DataTable uses its default view, and any other
        /// IEnumerable turns each element's ToString into an item; other types throw. A null source
        /// leaves Items empty, and new items start unselected, so they all land in the source list.
        /// </summary>
        public override void DataBind()
        {
            EnsureChildControls();

            Items.Clear();

            if( null != _DataSource )
            {
                if( _DataSource is DataSet )
                {
                    if( _DataMember != "" )
                    {
                        LoadDataView( ((DataSet) _DataSource).Tables[ _DataMember ].DefaultView );
                    }
                    else
                    {
                        LoadDataView( ((DataSet) _DataSource).Tables[ 0 ].DefaultView );
                    }
                }
                else if( _DataSource is DataTable )
                {
                    LoadDataView( ((DataTable) _DataSource).DefaultView );
                }
                else if( _DataSource is IEnumerable )
                {
                    ListItemCollection c = Items;
                    foreach( object o in (IEnumerable) _DataSource )
                    {
                        string text = (_DataTextFormatString == "")
                                          ? o.ToString()
                                          : String.Format( _DataTextFormatString, o.ToString() );
                        // With only text given, the item's Value reads back as that text.
                        ListItem item = new ListItem( text );
                        c.Add( item );
                    }
                }
                else
                {
                    throw new ArgumentException( "Unexpected data type " + _DataSource.GetType().ToString() +
                                                 " for DataSource" );
                }
            }

            // Rebuilds the children before the base call so that the lists and hidden field match
            // the new Items.
            UpdateChildControlData();
            base.DataBind();
        }

        #endregion
    }
}
