namespace SecondOpinion
{
    using LanraZo.Web.FormInput;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Edits a list of vital devices in a ListView. The rows and their pending edits survive
    /// postbacks in ViewState until GetVitalDeviceChanges turns them into added, updated and
    /// deleted sets.
    /// </summary>
    public class VitalDevicesControl : UserControl
    {
        protected ScriptManagerProxy ScriptManagerProxy1;
        protected HiddenField hidIsEditing;
        protected UpdatePanel UpdatePanel1;
        protected ListView lstvVitalDevices;

        #region Private Members

        // Note: These are stored in the ViewState
        private List<VitalDevice> _VitalDevices;
        private List<VitalDevice> _OriginalVitalDevices;

        /// <summary>
        /// The VitalDevice entities that correspond to the rows in the GridView.
        /// </summary>
        private List<VitalDevice> VitalDevices
        {
            get
            {
                // On a ViewState miss, a new empty list is used but not written back; only the
                // setter stores a list. ViewState serializes the stored reference at save time, so
                // later in-place Add and Remove calls persist.
                if (_VitalDevices == null) _VitalDevices = (List<VitalDevice>)ViewState["VitalDevices"];
                if (_VitalDevices == null) _VitalDevices = new List<VitalDevice>();

                return _VitalDevices;
            }
            set
            {
                _VitalDevices = value;
                ViewState["VitalDevices"] = value;
            }
        }

        /// <summary>
        /// The original VitalDevice entities that were loaded prior to the editing.
        /// </summary>
        private List<VitalDevice> OriginalVitalDevices
        {
            get
            {
                // Same lazy ViewState read as VitalDevices, and the same rule that only the setter
                // stores the list.
                if (_OriginalVitalDevices == null) _OriginalVitalDevices = (List<VitalDevice>)ViewState["OriginalVitalDevices"];
                if (_OriginalVitalDevices == null) _OriginalVitalDevices = new List<VitalDevice>();

                return _OriginalVitalDevices;
            }
            set
            {
                _OriginalVitalDevices = value;
                ViewState["OriginalVitalDevices"] = value;
            }
        }

        #endregion

        private static Dictionary<string, string> SerialToModelDictionary = new Dictionary<string, string>()
        {
            {"3261", "Fora D40g"},
            {"8255", "Fora TN'G SpO2"},
            {"3132", "Fora P20b" },
            {"2555", "Fora TN'G Scale 550"},
            {"4282", "Fora TN'G Voice" }
        };

        /// <summary>
        /// Looks up the model by the first four characters of the serial number, e.g. "3261ABC"
        /// uses the key "3261". The serial must be longer than four characters, so a bare
        /// four-character serial, null, empty or an unknown prefix all give "Unidentified Device".
        /// </summary>
        public static string getModelFromSerialNumber(string serialNumber)
        {
            string model = "";
            if (!String.IsNullOrEmpty(serialNumber) && serialNumber.Length > 4)
            {
                string modelIdentifier = serialNumber.Substring(0, 4);
                string modelResult = SerialToModelDictionary
                    .Where(s => s.Key == modelIdentifier)
                    .Select(s => s.Value).FirstOrDefault();
                if (!String.IsNullOrEmpty(modelResult))
                {
                    model = modelResult;
                }
            }

            if (String.IsNullOrEmpty(model))
            {
                model = "Unidentified Device";
            }

            return model;
        }

        #region Event Handlers

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #endregion

        #region Private Methods

        private void LoadVitalDevicesList()
        {
            this.lstvVitalDevices.DataSource = this.VitalDevices;
            this.lstvVitalDevices.DataBind();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Handles the loading of the Vital Devices system with an empty list.
        /// </summary>
        public void LoadVitalDevices()
        {
            this.VitalDevices = new List<VitalDevice>();
            this.OriginalVitalDevices = new List<VitalDevice>();

            LoadVitalDevicesList();
        }

        private void SaveVitalDevices()
        {
            int i = 0;
            VitalDevice newVitalDevice;
            // Rows are matched to VitalDevices by position, so the ListView must still be bound to
            // this same list in the same order. A row with no matching list entry throws.
            foreach (ListViewItem item in this.lstvVitalDevices.Items)
            {
                newVitalDevice = this.VitalDevices[i++];

                // Save values from Web Form Control to Object
                newVitalDevice.SerialNumber = ((TextBox)item.FindControl("txtSerialNumber")).Text.Trim();
            }
        }

        /// <summary>
        /// Checks the Vital Devices for validation based on business rules.
        /// Any Vital Devices that are invalid will have its associated text box 
        /// highlighted and corresponding error message displayed.
        /// If Vital Devices are not filled out, then nothing is done.
        /// </summary>
        /// <param name="formInputManager">Page's form input manager used to control error message displays</param>
        public void EnsureFieldsAreValid(FormInputManager formInputManager)
        {
            if (formInputManager == null) throw new ArgumentNullException("formInputManager");

            TextBox txtSerialNumber;
            foreach (ListViewItem item in this.lstvVitalDevices.Items)
            {
                txtSerialNumber = (TextBox)item.FindControl("txtSerialNumber");
                // Blank rows are skipped, so unused empty entries are never reported. The pattern
                // check applies only to rows that hold text.
                if (txtSerialNumber.Text.Trim() != string.Empty)
                {
                    formInputManager.EnsureFilledIn(txtSerialNumber, item.FindControl("fldSerialNumber").ClientID,
                        "The Serial Number is required.", @"^[ ',.()\-\w#&]+$",
                        @"The can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
                }
            }
        }

        /// <summary>
        /// New devices get negative IDs so GetVitalDeviceChanges can tell them from stored ones.
        /// </summary>
        private VitalDevice CreateEmptyVitalDevice()
        {
            VitalDevice vitalDevice = new VitalDevice();
            vitalDevice.VitalDeviceID = -1; // Put a negative vitalDeviceID so we know it is a new vital device
            vitalDevice.CreatedDt = DateTime.Now;

            // Make sure there aren't any conflicts in the device ids to prevent binding problems
            foreach (VitalDevice vd in this.VitalDevices)
            {
                // The result ends below every negative ID already in the list, so IDs stay unique
                // and SingleOrDefault lookups by ID never see duplicates. For existing IDs 5, -1
                // and -2: start at -1, then -2, then -3.
                if (vd.VitalDeviceID <= vitalDevice.VitalDeviceID) vitalDevice.VitalDeviceID = vd.VitalDeviceID - 1;
            }

            return vitalDevice;
        }

        /// <summary>
        /// Handles the loading of the Vital Devices system indifferent from the underlying object.
        /// </summary>
        /// <param name="vitalDevices">A collection of Vital Device entities of a patient</param>
        /// <param name="numEmptyEntries">The number of empty vital devices to add so
        /// entering new rows is available</param>
        public void LoadVitalDevices(ICollection<VitalDevice> vitalDevices, int numEmptyEntries)
        {
            // Get a list of vital devices that don't have a valid removed date
            if (vitalDevices != null)
                this.OriginalVitalDevices = new List<VitalDevice>(from v in vitalDevices where v.RemovedDt.Year < 1800 select v);
            else this.OriginalVitalDevices = new List<VitalDevice>();

            // The setter stores this list in ViewState first, so the AddRange and Add calls below
            // change the stored list.
            this.VitalDevices = new List<VitalDevice>();

            // Build a list of Vital Devices to display on the grid
            this.VitalDevices.AddRange(this.OriginalVitalDevices);
            for (int i = 0; i < numEmptyEntries; i++)
            {
                this.VitalDevices.Add(CreateEmptyVitalDevice());
            }

            LoadVitalDevicesList();
        }

        public VitalDeviceChanges GetVitalDeviceChanges()
        {
            VitalDeviceChanges changes = new VitalDeviceChanges();
            List<VitalDevice> deletedVitalDevices = new List<VitalDevice>();
            List<VitalDevice> updatedVitalDevices = new List<VitalDevice>();
            List<VitalDevice> addedVitalDevices = new List<VitalDevice>();

            // We need to get the updated vital devices from the form and set them first, then
            // go through the changes
            SaveVitalDevices();

            // See which vital device entities need to be removed (soft deleted)
            foreach (VitalDevice r in this.OriginalVitalDevices)
            {
                // Devices dropped from the grid by the Delete command are reported as deleted.
                if (this.VitalDevices.SingleOrDefault(p => p.VitalDeviceID == r.VitalDeviceID) == null) deletedVitalDevices.Add(r);
            }
            // This is the same list object the next loop keeps adding to, so rows whose serial was
            // cleared also end up in Deleted.
            changes.Deleted = deletedVitalDevices;

            // If the vital device id is negative, that means that it is a new vital device
            // so we therefore add those to the added collection. Otherwise, we see which ones
            // need to be updated.
            VitalDevice originalVitalDevice;
            foreach (VitalDevice r in this.VitalDevices)
            {
                if (r.VitalDeviceID < 0)
                {
                    // New rows left blank are ignored rather than added.
                    if (r.SerialNumber != string.Empty) addedVitalDevices.Add(r);
                }
                else if (r.SerialNumber == string.Empty) deletedVitalDevices.Add(r);
                else
                {
                    originalVitalDevice = this.OriginalVitalDevices.SingleOrDefault(p => p.VitalDeviceID == r.VitalDeviceID);
                    // Only a changed serial number counts as an update.
                    if (originalVitalDevice.SerialNumber != r.SerialNumber) updatedVitalDevices.Add(r);
                }
            }
            changes.Updated = updatedVitalDevices;

            changes.Added = addedVitalDevices;

            return changes;
        }

        public class VitalDeviceChanges
        {
            public IEnumerable<VitalDevice> Deleted;
            public IEnumerable<VitalDevice> Updated;
            public IEnumerable<VitalDevice> Added;
        }

        #endregion

        #region Grid View Events

        protected void lstvVitalDevices_ItemDeleting(object sender, ListViewDeleteEventArgs e)
        {
        }

        private void DeleteVitalDevice(int vitalDeviceID)
        {
            // Form values are read back before the rebind, so edits in the other rows are not
            // lost.
            SaveVitalDevices();

            // Remove the current vital device from the collection
            VitalDevice vitalDevice = this.VitalDevices.SingleOrDefault(p => p.VitalDeviceID == vitalDeviceID);
            // An unknown ID leaves the list unchanged.
            if (vitalDevice != null) this.VitalDevices.Remove(vitalDevice);

            LoadVitalDevicesList();
        }

        private void NewVitalDevice()
        {
            SaveVitalDevices();

            this.VitalDevices.Add(CreateEmptyVitalDevice());

            LoadVitalDevicesList();
        }

        protected void lstvVitalDevices_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "Delete":
                    // The command argument must be an integer device ID; Convert.ToInt32 throws
                    // otherwise.
                    DeleteVitalDevice(Convert.ToInt32(e.CommandArgument));
                    break;
                case "New":
                    NewVitalDevice();
                    break;
            }
        }

        protected void lstvVitalDevices_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                VitalDevice vitalDevice = (VitalDevice)e.Item.DataItem;
                string vitalDeviceID = vitalDevice.VitalDeviceID.ToString();

                TextBox txtSerialNumber = (TextBox)e.Item.FindControl("txtSerialNumber");
                if (txtSerialNumber != null)
                {
                    // Gives each serial box a per-row class built from its device ID, e.g.
                    // "txtSerialNumber_-2" for a new row, so client script can address a single
                    // row.
                    txtSerialNumber.Attributes.Add("class", "txtSerialNumber_" + vitalDeviceID);
                }
                
            }
        }

        #endregion
    }
}
