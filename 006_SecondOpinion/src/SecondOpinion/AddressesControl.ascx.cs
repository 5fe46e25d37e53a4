/*
 * A user control that edits a list of addresses in a ListView and reports what changed.
 * LoadAddresses or LoadAddress fill an editable list (Addresses) and a baseline
 * (OriginalAddresses), both kept in ViewState across postbacks. On later postbacks SaveAddresses
 * copies the ListView's fields back into Addresses by position. GetAddressChanges then compares
 * the two lists into deleted, updated and added sets. Rows added in the editor get negative IDs
 * unique within the list. EnsureFieldsAreValid checks the same rows through a FormInputManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LanraZo.Web;
using LanraZo.Web.FormInput;
using SecondOpinion;

namespace SecondOpinion
{
  public partial class AddressesControl : System.Web.UI.UserControl
  {
    #region [Properties] ----------------------------------

    /// <summary>
    /// Cached per request and kept in ViewState between postbacks. The getter never returns null; it
    /// falls back to an empty list.
    /// </summary>
    private List<Address> Addresses
    {
      // Caches in the field, so ViewState is read at most once per request. The empty fallback
      // list is only cached in the field, not written to ViewState.
      get
      {
        if (this._Addresses == null)
          this._Addresses = (List<Address>)(ViewState["Addresses"]);
        if (this._Addresses == null)
          this._Addresses = new List<Address>();
        return this._Addresses;
      }
      set
      {
        this._Addresses = value;
        ViewState["Addresses"] = value;
      }
    }
    private List<Address> _Addresses;

    /// <summary>
    /// The baseline that GetAddressChanges compares against, with the same caching and fallback as
    /// Addresses.
    /// </summary>
    private List<Address> OriginalAddresses
    {
      get
      {
        if (this._OriginalAddresses == null)
          this._OriginalAddresses = (List<Address>)(ViewState["OriginalAddresses"]);
        if (this._OriginalAddresses == null)
          this._OriginalAddresses = new List<Address>();
        return this._OriginalAddresses;
      }
      set
      {
        this._OriginalAddresses = value;
        ViewState["OriginalAddresses"] = value;
      }
    }
    private List<Address> _OriginalAddresses;

    /// <summary>
    /// Kept in Session, not ViewState, so the value is shared by every instance of this control in
    /// the user's session and outlives the page. LoadAddress sets it to true.
    /// </summary>
    private bool SingleAddress
    {
      get
      {
        if (Session["SingleAddress"] != null)
          return Convert.ToBoolean(Session["SingleAddress"]);
        else
          return false;
      }
      set
      {
        Session["SingleAddress"] = value;
      }
    }

    #endregion

    #region [Control Methods] ------------------------------
    protected void Page_Load(object sender, EventArgs e)
    {
      // Hooks each country list's change event to countryChange and runs countryChange once for
      // the current value. The try/catch stops a script error from breaking the page.
      string text = "try { $('.lstCountry').change(function () { countryChange(this); }); countryChange($('.lstCountry')); }catch(errr){}";
      // Registered against UpdatePanel1, so the script is also sent after partial postbacks that
      // update that panel.
      ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.GetType(), "CountryDefault",
          text, true);
    }

    #endregion

    #region [PublicMethods] -------------------------------
    public void LoadAddresses()
    {
      // Both lists are empty, so the editor shows no rows.
      this.Addresses = new List<Address>();
      this.OriginalAddresses = new List<Address>();
      this.LoadAddressesList();
    }
    public void LoadAddresses(ICollection<Address> addresses, int numEmptyEntries = 0)
    {
      if (addresses != null)
        this.OriginalAddresses = addresses.ToList();
      else
        this.OriginalAddresses = new List<Address>();

      this.Addresses = new List<Address>();
      this.Addresses.AddRange(this.OriginalAddresses);
      // Addresses holds the caller's own objects, so edits are written into them. The baseline is
      // replaced with copies so it keeps the loaded values. Without the copies, both lists would
      // share objects and no field change could be detected.
      this.OriginalAddresses = this.OriginalAddresses.Select(a => this.CopyAddress(a)).ToList();
      // Blank rows get IDs below every ID already present. For example, two blank rows on a list
      // with IDs 5 and 8 get IDs -1 and -2.
      for (int i = 0; i < numEmptyEntries; i++)
        this.Addresses.Add(this.CreateEmptyAddress());

      this.LoadAddressesList();
    }
    public void LoadAddress(Address address)
    {
      // A null address becomes a blank one with a negative ID, which GetAddressChanges reports as
      // added once a street or city is filled in.
      if (address == null)
        address = this.CreateEmptyAddress();

      this.SingleAddress = true;

      this.OriginalAddresses = new List<Address>();
      this.OriginalAddresses.Add(address);

      this.Addresses = new List<Address>();
      this.Addresses.Add(address);

      this.LoadAddressesList();
    }
    #endregion

    #region [PrivateMethods] ------------------------------

    /// <summary>
    /// Copies only the scalar fields. It gives OriginalAddresses objects of its own.
    /// </summary>
    private Address CopyAddress(Address source)
    {
      Address copy = new Address();
      copy.AddressID = source.AddressID;
      copy.AddressType = source.AddressType;
      copy.Country = source.Country;
      copy.Street1 = source.Street1;
      copy.Street2 = source.Street2;
      copy.City = source.City;
      copy.State = source.State;
      copy.PostalCode = source.PostalCode;
      copy.CreatedDt = source.CreatedDt;
      copy.UpdatedDt = source.UpdatedDt;
      return copy;
    }

    private void LoadAddressesList()
    {
      // Rows are bound in list order. SaveAddresses relies on this order to match row i to
      // Addresses[i].
      this.lstvAddresses.DataSource = this.Addresses;
      this.lstvAddresses.DataBind();
    }

    protected void lstvAddresses_ItemCommand(object sender, ListViewCommandEventArgs e)
    {
      // Other command names are ignored. For Delete, CommandArgument is the row's AddressID.
      switch (e.CommandName)
      {
        case "Delete":
          this.DeleteAddress(Convert.ToInt32(e.CommandArgument));
          break;
        case "New":
          this.NewAddress();
          break;
      }
    }

    private void NewAddress()
    {
      // Saves the typed values first, because rebinding rebuilds the rows from Addresses and would
      // lose unsaved edits.
      this.SaveAddresses();
      this.Addresses.Add(this.CreateEmptyAddress());
      this.LoadAddressesList();
    }

    private Address CreateEmptyAddress()
    {
      Address address = new Address();
      // Starts at -1 and steps below each ID at or under the current value. With existing IDs 3,
      // -1 and -2 the loop yields -3. The result is always negative and differs from every ID in
      // the list.
      address.AddressID = -1;
      address.CreatedDt = address.UpdatedDt = DateTime.Now;
      address.Country = SecondOpinion.SecondOpinionBus.Instance.GetDefaultAddressCountry();
      foreach (Address a in this.Addresses)
        if (a.AddressID <= address.AddressID)
          address.AddressID = a.AddressID - 1;
      return address;
    }

    private void DeleteAddress(int addressID)
    {
      // Saves first, then removes by ID. An unknown ID leaves the list unchanged, and
      // SingleOrDefault throws if two rows share the ID.
      this.SaveAddresses();
      Address a = this.Addresses.SingleOrDefault(p => (p.AddressID == addressID));
      if (a != null)
        this.Addresses.Remove(a);
      this.LoadAddressesList();
    }

    protected void lstvAddresses_ItemDataBound(object sender, ListViewItemEventArgs e)
    {
      // Only data rows carry an Address in DataItem.
      if (e.Item.ItemType == ListViewItemType.DataItem)
      {
        Address address = (Address)(e.Item.DataItem);
        string addressID = address.AddressID.ToString();
        string country = address.Country;

        DropDownList lstAddressType = (DropDownList)(e.Item.FindControl("lstAddressType"));
        if (lstAddressType != null)
          WebUtil.SelectListItemByText(lstAddressType, address.AddressType);

        DropDownList lstCountry = (DropDownList)(e.Item.FindControl("lstCountry"));
        if (lstCountry != null)
        {
          WebUtil.SelectListItemByText(lstCountry, address.Country);
          // The country list's class is the address ID, and the state controls get lstState_ and
          // txtState_ classes with the same ID, so client script can pair them by row.
          lstCountry.Attributes.Add("class", addressID);
        }

        DropDownList lstState = (DropDownList)(e.Item.FindControl("lstState"));
        if (lstState != null)
        {
          lstState.Attributes.Add("class", "lstState_" + addressID);
          // "US", "United States of America" in any case, or an empty country shows the state
          // drop-down and hides the text box. Any other country does the reverse.
          if (country == "US" || string.Equals(country, "United States of America", StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(country))
          {
            WebUtil.SelectListItemByValue(lstState, address.State);
            lstState.Style.Add("display", "");
          }
          else
          {
            lstState.Style.Add("display", "none");
          }
        }

        TextBox txtState = (TextBox)(e.Item.FindControl("txtState"));
        if (txtState != null)
        {
          txtState.Attributes.Add("class", "txtState_" + addressID);
          if (country == "US" || string.Equals(country, "United States of America", StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(country))
          {
            txtState.Style.Add("display", "none");
          }
          else
          {
            txtState.Style.Add("display", "");
          }
        }
      }
    }
    public void EnsureFieldsAreValid(FormInputManager formInputManager)
    {
      if (formInputManager == null)
        throw new ArgumentNullException("formInputManager");

      foreach (ListViewItem i in this.lstvAddresses.Items)
      {
        TextBox txtStreet1 = (TextBox)(i.FindControl("txtStreet1"));
        TextBox txtStreet2 = (TextBox)(i.FindControl("txtStreet2"));
        TextBox txtCity = (TextBox)(i.FindControl("txtCity"));
        // A row with street 1, street 2 and city all blank is skipped, so an unused blank row
        // raises no error.
        if (txtStreet1.Text.Trim() == string.Empty && txtStreet2.Text.Trim() == string.Empty && txtCity.Text.Trim() == string.Empty)
        {
          continue;
        }
        // Every other row needs a type, a country, street 1 and city. Street 2 is checked against
        // the pattern only when it is filled in.
        formInputManager.EnsureFilledIn((DropDownList)(i.FindControl("lstAddressType")), i.FindControl("fldAddressType").ClientID, "What type of address is this?");
        formInputManager.EnsureFilledIn((DropDownList)(i.FindControl("lstCountry")), i.FindControl("fldCountry").ClientID, "Select a country.");
        formInputManager.EnsureFilledIn(txtStreet1, i.FindControl("fldStreet1").ClientID, "The street address is required.", @"^[ ',.()\-\w#&]+$", "The address can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
        if (txtStreet2.Text.Trim() != string.Empty)
          formInputManager.EnsureMatchesPattern(txtStreet2, i.FindControl("fldStreet2").ClientID, @"^[ ',.()\-\w#&]+$", "The address can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
        formInputManager.EnsureFilledIn(txtCity, i.FindControl("fldCity").ClientID, "The city is required.", @"^[ ',.()\-\w#&]+$", "The city can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
      }
    }

    public AddressChanges GetAddressChanges()
    {
      AddressChanges changes = new AddressChanges();
      List < Address > deleted = new List<Address>();
      List<Address> updated = new List<Address>();
      List<Address> added = new List<Address>();

      // Reads the form into Addresses first, so the comparison sees what the user typed.
      this.SaveAddresses();

      foreach (Address a in this.OriginalAddresses)
      {
        // A baseline address whose ID is no longer in Addresses was removed with the Delete
        // command.
        if (this.Addresses.SingleOrDefault(p => (p.AddressID == a.AddressID)) == null)
          deleted.Add(a);
      }

      foreach (Address a in this.Addresses)
      {
        // A negative ID marks a row added in the editor. It is reported only if street 1, street 2
        // or city is non-empty; a blank new row is dropped silently.
        if (a.AddressID < 0)
        {
          if (a.Street1 != string.Empty ||
              a.Street2 != string.Empty ||
              a.City != string.Empty)
            added.Add(a);
          continue;
        }
        // An existing address cleared of street 1, street 2 and city counts as deleted.
        if (a.Street1 == string.Empty &&
          a.Street2 == string.Empty &&
          a.City == string.Empty)
        {
          deleted.Add(a);
          continue;
        }

        // Any difference from the baseline copy in type, country, streets, city, state or postal
        // code makes the address updated. The dates are not compared.
        Address original = this.OriginalAddresses.SingleOrDefault(p => p.AddressID == a.AddressID);
        if (original.AddressType != a.AddressType ||
          original.Country != a.Country ||
          original.Street1 != a.Street1 ||
          original.Street2 != a.Street2 ||
          original.City != a.City ||
          original.State != a.State ||
          original.PostalCode != a.PostalCode)
        {
          updated.Add(a);
        }
      }

      changes.Deleted = deleted;
      changes.Updated = updated;
      changes.Added = added;
      return changes;
    }

    private void SaveAddresses()
    {
      // Copies each ListView row into the Addresses entry at the same index. The rows must have
      // been bound from Addresses in the same order and count.
      if (this.lstvAddresses != null &&
          this.lstvAddresses.Items != null &&
          this.lstvAddresses.Items.Count > 0)
      {
        int i = 0;
        foreach (ListViewItem lvi in this.lstvAddresses.Items)
        {
          Address address = this.Addresses[i++];
          // Type and country store the selected item's text, not its value.
          address.AddressType = ((DropDownList)(lvi.FindControl("lstAddressType"))).SelectedItem.Text;
          address.Country = ((DropDownList)(lvi.FindControl("lstCountry"))).SelectedItem.Text;
          address.Street1 = ((TextBox)(lvi.FindControl("txtStreet1"))).Text.Trim();
          address.Street2 = ((TextBox)(lvi.FindControl("txtStreet2"))).Text.Trim();
          address.City = ((TextBox)(lvi.FindControl("txtCity"))).Text.Trim();

          // Here only the exact strings "US" and "United States of America" take the state from
          // the drop-down's value. Any other country, including empty, takes the text box's text
          // untrimmed.
          if (address.Country == "US" || address.Country == "United States of America")
          { // State dropdown
            address.State = ((DropDownList)(lvi.FindControl("lstState"))).SelectedItem.Value;
          }
          else
          { //State textbox
            address.State = ((TextBox)(lvi.FindControl("txtState"))).Text;
          }

          address.PostalCode = ((TextBox)(lvi.FindControl("txtPostalCode"))).Text.Trim();
        }
      }
    }

    protected void lstvAddresses_ItemDeleting(object sender, ListViewDeleteEventArgs e)
    {
      // The ListView raises ItemDeleting for the Delete command and needs a handler when it has no
      // data source control. ItemCommand does the actual removal.
      return;
    }

    #endregion

    #region [Inner Classes] -------------------------------
    /// <summary>
    /// The result of GetAddressChanges: three sets that the caller applies.
    /// </summary>
    public class AddressChanges
    {
      public IEnumerable<Address> Deleted;
      public IEnumerable<Address> Updated;
      public IEnumerable<Address> Added;
    }
    #endregion
  }
}
