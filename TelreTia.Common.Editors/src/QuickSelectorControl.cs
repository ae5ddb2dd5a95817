/*
 * Lets the user resolve typed text to one or several database objects of the kind set in
 * ObjectType, either as one object (SelectedObject) or as a list (SelectedObjects). Enter goes
 * through OnKeyPress to GetMatchItem, which tries an exact match per quick-filter column. If that
 * finds nothing, StartQuickSearch builds a broader filter with GetQuickFilter, counts the rows,
 * and then selects a single hit, adds a new object, skips ahead or opens a selector dialog. The
 * two selection setters write the display text, and Delete clears both selections. A timer started
 * on entering the control enables Enter-triggered searching after 300 ms. For external orders,
 * remote order sources are refreshed into the local table before the count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common.UIControls;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Reflection;
using System.Timers;

namespace TelreTia.Common.Editors
{
    public class QuickSelectorControl : InputTextBox
    {
        /// <summary>
        /// Its ToString() is used as the table or collection name in every query (GenericCollection
        /// and DBAccess.GetCount) and picks the special cases in the filter builders.
        /// </summary>
        private Editors m_ObjectType;
        /// <summary>
        /// Kept even when the object is new, but the public getter hides unsaved (IsNew) objects,
        /// so Enter and leave treat such a selection as empty.
        /// </summary>
        private object m_SelectedObject;
        /// <summary>
        /// Used when SelectionTypes is MultipleObjects; its text form is a comma-separated list of
        /// key values.
        /// </summary>
        private List<PersistentObject> m_SelectedObjects;
        /// <summary>
        /// Passed to EDLibrary.AddCriteriaParentToCollection to narrow every query, and to the add
        /// and edit dialogs.
        /// </summary>
        private PersistentObject m_ParentObject;
        /// <summary>
        /// Name of a property read by reflection whose value is shown instead of the object's
        /// ToString().
        /// </summary>
        private string m_TextColumn;
        private string m_Criteria = string.Empty;
        /// <summary>
        /// Comma-separated "Column:type" pairs, e.g. "RefNo:int,Name:string". Type "int" gives a
        /// numeric equality test and any other type a string comparison. Every entry needs a colon,
        /// since the part after it is read unconditionally.
        /// </summary>
        private string m_QuickFilterColumns = string.Empty;
        /// <summary>
        /// Background used when the field is not Required, both after creation and after leaving.
        /// </summary>
        private Color m_BackkColor = System.Drawing.SystemColors.Info;
        /// <summary>
        /// One-shot 300 ms timer started on entering the control; its tick enables searching.
        /// </summary>
        private System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer();
        /// <summary>
        /// False on enter and true after the timer ticks. OnKeyPress only searches on Enter when
        /// this is true or the field is Required.
        /// </summary>
        private bool allowSearch = false;
        bool m_ShowOnlyRefNo = false;
        bool m_AutoShowSelector = true;
        /// <summary>
        /// True only while Insert is being handled. StartQuickSearch then neither auto-selects a
        /// single hit nor skips to the next control, so the selector dialog opens.
        /// </summary>
        bool m_InsertPressed = false;
        /// <summary>
        /// When true, OnKeyPress returns at once without passing the key to the base class.
        /// </summary>
        bool m_KeyPressDisabled = false;

        ObjectSelectionTypes _selectionType = ObjectSelectionTypes.SingleObject;

        public bool KeyPressDisabled
        {
            get { return m_KeyPressDisabled; }
            set { m_KeyPressDisabled = value; }
        }

        public bool AutoShowSelector
        {
            get { return m_AutoShowSelector; }
            set { m_AutoShowSelector = value; }
        }

        public bool ShowOnlyRefNo
        {
            get { return m_ShowOnlyRefNo; }
            set { m_ShowOnlyRefNo = value; }
        }

        public string Criteria
        {
            // Never returns null, so the string concatenation in the filter builders can use it
            // directly.
            get { return m_Criteria == null ? string.Empty : m_Criteria; }
            set { m_Criteria = value; }
        }

        public string QuickFilterColumns
        {
            get { return m_QuickFilterColumns; }
            set { m_QuickFilterColumns = value; }
        }

        public PersistentObject ParentObject
        {
            get { return m_ParentObject; }
            set { m_ParentObject = value; }
        }

        public object SelectedObject
        {
            get
            {
                return m_SelectedObject != null && !(m_SelectedObject as PersistentObject).IsNew ? m_SelectedObject : null;
            }
            set
            {
                m_SelectedObject = value;

                if (m_SelectedObject == null)
                    this.Text = string.Empty;
                else
                {
                    // Clearing first lets the IsNullOrEmpty check below tell whether TextColumn
                    // produced any text.
                    Text = null;

                    if (!string.IsNullOrEmpty(m_TextColumn))
                    {
                        // If the named property does not exist, the text stays empty and the
                        // ToString() fallback below is used.
                        PropertyInfo pInfo = m_SelectedObject.GetType().GetProperty(m_TextColumn);
                        if (pInfo != null)
                            this.Text = pInfo.GetValue(m_SelectedObject, null).ToString();
                    }

                    if (string.IsNullOrEmpty(Text))
                    {
                        // Keeps the part before the first '-', e.g. "1024-Depot A" is shown as
                        // "1024".
                        if (ShowOnlyRefNo)
                        {
                            //remove ref.num
                            string[] arr = m_SelectedObject.ToString().Split('-');
                            this.Text = arr[0];
                        }
                        else
                            this.Text = m_SelectedObject.ToString();
                    }
                }
                // Raised only for a non-null object on a control that sits in a form. Clearing
                // through this setter is silent, so the Delete handling raises the event itself.
                if (SelectedObjectChanged != null
                    && this.FindForm() != null
                    && m_SelectedObject != null)
                    SelectedObjectChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Builds the text from each object's RefNo, e.g. RefNo 5 and 7 give "5, 7". The setter
        /// does not raise SelectedObjectChanged, so callers raise it where needed.
        /// </summary>
        public List<PersistentObject> SelectedObjects
        {
            get { return m_SelectedObjects; }
            set
            {
                m_SelectedObjects = value;

                string s = string.Empty;

                if (m_SelectedObjects != null)
                {
                    foreach (PersistentObject p in m_SelectedObjects)
                    {
                        PropertyInfo pInfo = p.GetType().GetProperty("RefNo");
                        if (pInfo != null)
                            s += pInfo.GetValue(p, null).ToString() + ", ";
                    }
                }

                // Removes the trailing ", " separator; an empty or null list leaves empty text.
                Text = s.TrimEnd(',', ' ');
            }
        }

        public Editors ObjectType
        {
            get { return m_ObjectType; }
            set { m_ObjectType = value; }
        }

        public string TextColumn
        {
            get { return m_TextColumn; }
            set { m_TextColumn = value; }
        }

        public event EventHandler SelectedObjectChanged;

        /// <summary>
        /// The parent is passed to the add dialog only once it is saved. The new object is selected
        /// only if the dialog ends with OK.
        /// </summary>
        public void AddFromContextMenu()
        {
            PersistentObject p;
            p = (PersistentObject)Editor.AddNewObject(ObjectType, this.FindForm(), m_ParentObject != null && !m_ParentObject.IsNew ? m_ParentObject : null);
            if (Editor.DialogResult == DialogResult.OK)
                SelectedObject = p;
        }

        public void EditFromContectMenu()
        {
            if (SelectedObject != null)
            {
                object p = Editor.EditObject(ObjectType, SelectedObject, this.FindForm());
                if (Editor.DialogResult == DialogResult.OK)
                    SelectedObject = p;
            }
        }

        /// <summary>
        /// Clears the current selection through the Delete handling, which raises the change event.
        /// The search then runs with empty text, so GetQuickFilter uses Criteria alone.
        /// </summary>
        public void SelectFromContextMenu()
        {
            this.OnKeyDown(new KeyEventArgs(Keys.Delete));
            this.StartQuickSearch();
        }

        public void ClearData()
        {
            this.OnKeyDown(new KeyEventArgs(Keys.Delete));
        }

        /// <summary>
        /// The tick handler is attached here rather than in a constructor, so it is wired once each
        /// time the control is created.
        /// </summary>
        protected override void OnCreateControl()
        {
            // color controle pri sozdanii      
            base.OnCreateControl();
            if (!(this.Required)) this.BackColor = m_BackkColor;
            tmr.Interval = 300;
            tmr.Tick += new EventHandler(tmr_Tick);
        }
        
        /// <summary>
        /// Gold signals that Enter now searches; stopping the timer makes it fire only once per
        /// focus.
        /// </summary>
        private void tmr_Tick(object sender, EventArgs e)
        {
            this.allowSearch = true;
            this.BackColor = Color.Gold;
            tmr.Stop();
        }

        protected override void OnKeyPress(object sender, KeyPressEventArgs e)
        {

            if (m_KeyPressDisabled)
                return;
            // Char 13 is Enter. A search runs only when there is no saved selection, after the
            // timer tick or for a Required field, and, for transport zones, only when the text
            // contains no comma.
            if (e.KeyChar == 13 && (SelectedObject == null || (SelectedObject as PersistentObject).IsNew) && (allowSearch || Required) && !(ObjectType == Editors.TransportZones && (Text.Contains(",") || Text.Contains(","))))
            {
                object p = null;

                // Empty text or single selection tries an exact match and falls back to the quick
                // search. Multi-selection with text parses comma-separated numbers through
                // FindObjects.
                if (string.IsNullOrEmpty(Text) || SelectionTypes == ObjectSelectionTypes.SingleObject)
                {
                    if (Text.Trim().Length > 0)
                        p = GetMatchItem();

                    if (p == null)
                        this.StartQuickSearch();
                    else
                        this.SelectedObject = p;
                }
                else
                {
                    this.SelectedObjects = FindObjects();
                    if (SelectedObjectChanged != null)
                        SelectedObjectChanged(this, new EventArgs());
                }

                // The key reaches the base handler in both branches.
                base.OnKeyPress(sender, e);
            }
            else
            {
                base.OnKeyPress(sender, e);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {

            if (e.KeyCode == Keys.F1)
            {
                // F1 shows the usage hints near the control, at the point computed by
                // GetHelpPoint.
                Help.ShowPopup(this, Properties.Resources.TypeNumberOrStringThenEnter + "\r\n" +
                    Properties.Resources.PressEnterOrInsNoSelection + "\r\n" +
                    Properties.Resources.PressDelToClearSelection + "\r\n" +
                    Properties.Resources.PressInsToEdit,
                    GetHelpPoint());

                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Fields are cleared directly to skip the setters' text building. The event is
                // raised here because the SelectedObject setter stays silent for null.
                m_SelectedObject = m_SelectedObjects = null;
                this.Text = string.Empty;
            
                if (SelectedObjectChanged != null)
                    SelectedObjectChanged(this, new EventArgs());
                
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Insert)
            {
                // Insert reuses the double-click path: it edits an existing selection, or
                // otherwise searches with the flag forcing the selector. The flag is reset so that
                // later searches behave normally.
                m_InsertPressed = true;
                OnDoubleClick(null);
                m_InsertPressed = false;
            }
            else if (e.KeyCode == (
                Keys.LButton | Keys.MButton | Keys.Back | Keys.Control))
            {
                return;
            }
            else if (e.KeyCode != Keys.Return && char.IsLetterOrDigit((char)e.KeyValue)
                && e.KeyCode != Keys.F4 && e.KeyCode != Keys.F2)
            {
                if (this.SelectionLength > 0)
                    this.Text = string.Empty;

                if (m_SelectedObject != null && !(m_SelectedObject as PersistentObject).IsNew && string.IsNullOrEmpty(Text))
                {
                    m_SelectedObject = m_SelectedObjects = null;
                    if (SelectedObjectChanged != null)
                        SelectedObjectChanged(this, new EventArgs());
                    e.Handled = true;
                }
            }
        }
        
        /// <summary>
        /// With nothing selected, the weighing application resolves the typed text as Enter would,
        /// and other applications discard it. With a selection, the display text is rebuilt from
        /// it, because the user may have typed over it.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            if (m_SelectedObject == null & m_SelectedObjects == null)
            {
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                {
                    if (Text == string.Empty)
                    {
                        Text = string.Empty;
                    }
                    else
                    {
                        object p = null;

                        // The text is non-empty in this branch, so only single selection resolves
                        // here; multi-selection text is left as typed.
                        if (string.IsNullOrEmpty(Text) || SelectionTypes == ObjectSelectionTypes.SingleObject)
                        {
                            if (Text.Trim().Length > 0)
                                p = GetMatchItem();

                            if (p == null)
                                this.StartQuickSearch();
                            else
                                this.SelectedObject = p;
                        }
                    }
                }
                else
                    Text = string.Empty;
            }
            else
            {
                // Same text resolution as the SelectedObject setter: the TextColumn property
                // first, then ToString().
                if (!string.IsNullOrEmpty(m_TextColumn) && m_SelectedObject != null)
                {
                    PropertyInfo pInfo = m_SelectedObject.GetType().GetProperty(m_TextColumn);
                    if (pInfo != null)
                        this.Text = pInfo.GetValue(m_SelectedObject, null).ToString();
                }

                if (string.IsNullOrEmpty(Text))
                {
                    if (SelectionTypes == ObjectSelectionTypes.SingleObject)
                    {
                        if (ShowOnlyRefNo)
                        {
                            //remove ref.num
                            string[] arr = m_SelectedObject.ToString().Split('-');
                            this.Text = arr[0];
                        }
                        else
                            this.Text = m_SelectedObject.ToString();
                    }
                    else
                    {
                        string s = string.Empty;

                        if (m_SelectedObjects != null)
                        {
                            foreach (PersistentObject p in m_SelectedObjects)
                            {
                                // The key column must match the one FindObjects filters on:
                                // DepRunningNo for OrdersView, CountyNo for PostCodes, RefNo
                                // otherwise.
                                string val = "RefNo";
                                if (ObjectType == Editors.OrdersView)
                                    val = "DepRunningNo";
                                else if (ObjectType == Editors.PostCodes)
                                    val = "CountyNo";

                                PropertyInfo pInfo = p.GetType().GetProperty(val);
                                if (pInfo != null)
                                    s += pInfo.GetValue(p, null).ToString() + ", ";
                            }
                        }

                        Text = s.TrimEnd(',', ' ');
                    }
                }
            }

            base.OnLeave(e);
            // Stopping here keeps a pending tick from turning the box gold and enabling search
            // after focus has gone.
            tmr.Stop();
        }
        
        protected override void OnEnter(object sender, EventArgs e)
        {

            // Each entry restarts the delay, so Enter pressed within 300 ms of focusing does not
            // search unless the field is Required.
            this.BackColor = this.MaskColor;
            this.allowSearch = false;
            tmr.Start();
        }

        protected override void OnLeave(object sender, EventArgs e)
        {
            // Discards text that was never resolved, then restores the idle colour: GetBackColor
            // for Required fields, otherwise the info colour.
            if (SelectedObject == null && SelectedObjects == null) this.Text = string.Empty;
            this.BackColor = Required ? GetBackColor() : m_BackkColor;
        }

        protected override void OnDoubleClick(EventArgs e)
        {

            if (SelectedObject != null)
            {
                // The edit result replaces the selection only when the dialog ends with OK;
                // otherwise the old object stays.
                object p = Editor.EditObject(ObjectType, SelectedObject, this.FindForm());
                if (Editor.DialogResult == DialogResult.OK)
                    SelectedObject = p;
            }
            else
                StartQuickSearch();
        }

        /// <summary>
        /// Returns null both when nothing matches and when any step throws, because the empty catch
        /// swallows the error. Callers get either null or a non-empty list.
        /// </summary>
        private List<PersistentObject> FindObjects()
        {
            List<PersistentObject> poList = null;
            try
            {
                GenericCollection c = new GenericCollection(ObjectType.ToString());
                c.Criteria = "RecordDeleted = 0";
                EDLibrary.AddCriteriaParentToCollection(c, m_ParentObject, m_ObjectType);

                string where = string.Empty;

                // Only numeric entries count. "12, 15, x" gives "RefNo = 12 OR RefNo = 15 OR ",
                // and the Substring below drops the last three characters "OR ". If no entry is
                // numeric, where is empty, Substring throws, and the method returns null.
                string[] vals = Text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in vals)
                {
                    if (!EDLibrary.IsLong(s.Trim()))
                        continue;

                    if (m_ObjectType == Editors.OrdersView)
                        where += "DepRunningNo = " + s + " OR ";
                    else if (m_ObjectType == Editors.PostCodes)
                        where += "CountyNo = " + s + " OR ";
                    else
                        where += "RefNo = " + s + " OR ";
                }

                c.Criteria += " AND (" + where.Substring(0, where.Length - 3) + ")";

                if (!string.IsNullOrEmpty(Criteria))
                    c.Criteria += " AND " + Criteria;

                c.ReadCollection();

                if (c.Count > 0)
                {
                    poList = new List<PersistentObject>();

                    // Postcodes are reduced to one per CountyNo, keeping the first row read for
                    // each county, so selecting counties does not list every postcode in them.
                    if (m_ObjectType == Editors.PostCodes) // filter one object by some column
                    {
                        List<int> countyIDs = new List<int>();
                        foreach (PersistentObject p in c)
                        {
                            int countyNo = p["CountyNo"].ValueAsInt32();
                            if (!countyIDs.Contains(countyNo))
                            {
                                poList.Add(p);
                                countyIDs.Add(countyNo);
                            }
                        }
                    }
                    else
                    {
                        foreach (PersistentObject p in c)
                            poList.Add(p);
                    }
                }
            }
            catch { }

            return poList;
        }

        public ObjectSelectionTypes SelectionTypes
        {
            get { return _selectionType; }
            set { _selectionType = value; }
        }

        private void StartQuickSearch()
        {
            // Multi-selection with text is resolved by FindObjects from OnKeyPress, so nothing is
            // done here.
            if(SelectionTypes == ObjectSelectionTypes.MultipleObjects && !string.IsNullOrEmpty(Text))
                return;// there is old singl select mechanism, nothing to do
            
            if (BOLibrary.CTCMagStripe)
            {
                // Card-stripe input such as "%1234?rest" is cut to the part between '%' and the
                // first '?', here "1234". Nothing changes when that part is empty.
                if (Text.StartsWith("%"))
                {
                    string[] data = Text.Split(new char[] { '?' });
                    if (data[0].Length > 1)
                        Text = data[0].Substring(1);
                }
            }
            // create collection according to parent information. For example filter drivers lisk accoding to company selected.
            GenericCollection c = new GenericCollection(m_ObjectType.ToString());
            EDLibrary.AddCriteriaParentToCollection(c, m_ParentObject, m_ObjectType);
            // create filter for quick search
            string filter = GetQuickFilter();
            // The parent criteria now sit inside filter, which is what the later counts and the
            // final read use.
            if (c.Criteria.Length != 0)
                filter = (filter.Length > 0) ? c.Criteria + " AND " + filter : c.Criteria;
            // Joins an "AND OR" that the concatenation of column conditions can leave into a plain
            // OR.
            filter = filter.Replace("AND OR", "OR");
            // if our application working with external system orders, execute updete before search in local DB
            #region Keystone
            if (ObjectType == Editors.ExternalOrders && EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is TelreTia.Common.RemoteOrders.RemoteOrderKeystone)
            {
                // Remote refresh failures are ignored, and the search goes on with whatever the
                // local table holds.
                try
                {
                    if (filter.Contains("VehicleRegNo")) // filter by vehicle, do update of orders by vehicle
                    {
                        // The vehicle is the text after the first "like '%" (any case) following
                        // VehicleRegNo, up to the next '%' or quote. It relies on the regno fragment built by GetQuickFilter.
                        string vehicle = filter.Substring(filter.IndexOf("like '%", filter.IndexOf("VehicleRegNo"), StringComparison.OrdinalIgnoreCase) + 7);
                        // For an ExternalOrders text "AB123" the filter holds "VehicleRegNo LIKE
                        // '%AB123' OR ...". The text after "like '%" is cut at the first quote or
                        // '%', giving "AB123". Without a vehicle filter, grouped external orders
                        // that no Orders row references are marked deleted instead.
                        vehicle = vehicle.Substring(0, vehicle.IndexOfAny(new char[] { '%', '\'' }));

                        (EDLibrary.CurrentRemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderKeystone).Login();
                        (EDLibrary.CurrentRemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderKeystone).ProcessScalePlan(vehicle);
                    }
                    else
                        Engine.ExtecuteSQLReturnResult("UPDATE ExternalOrders SET "
                            + "RecordDeleted = 1 WHERE RecordDeleted = 0 AND NOT GroupOrderNo IS NULL AND NOT EXISTS "
                            + "(SELECT * FROM Orders WHERE ExternalOrderID = ExternalOrders.ID)");
            }
                catch (Exception) { }
            }
            #region Keystone v2
            else if (ObjectType == Editors.ExternalOrders && EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is TelreTia.Common.RemoteOrders.RemoteOrderKeystoneV2)
            {
                // Same refresh as the block above, for the second scale-plan remote type.
                try
                {
                    if (filter.Contains("VehicleRegNo")) // filter by vehicle, do update of orders by vehicle
                    {
                        string vehicle = filter.Substring(filter.IndexOf("like '%", filter.IndexOf("VehicleRegNo"), StringComparison.OrdinalIgnoreCase) + 7);
                        vehicle = vehicle.Substring(0, vehicle.IndexOfAny(new char[] { '%', '\'' }));

                        (EDLibrary.CurrentRemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderKeystoneV2).Login();
                        (EDLibrary.CurrentRemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderKeystoneV2).ProcessScalePlan(vehicle);
                    }
                    else
                        Engine.ExtecuteSQLReturnResult("UPDATE ExternalOrders SET "
                            + "RecordDeleted = 1 WHERE RecordDeleted = 0 AND NOT GroupOrderNo IS NULL AND NOT EXISTS "
                            + "(SELECT * FROM Orders WHERE ExternalOrderID = ExternalOrders.ID)");
                }
                catch (Exception) {}
            }
            #endregion
            #region IFlow
            else if (ObjectType == Editors.ExternalOrders && EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is TelreTia.Common.RemoteOrders.RemoteOrderIFlow)
            {
                // Unlinked external orders of the current company are marked deleted first, so the
                // search sees only freshly imported plans. If the vehicle import adds none, or
                // there is no vehicle filter, the plans for today are imported.
                try
                {
                    // first, remove old plans that are not used for current department
                    Engine.ExtecuteSQLReturnResult("UPDATE ExternalOrders SET " +
                        "RecordDeleted = 1 WHERE RecordDeleted = 0 " +
                        "AND NOT EXISTS (SELECT * FROM Orders WHERE ExternalOrderID = ExternalOrders.ID) " +
                        string.Format("AND CompanyID = {0}", BOLibrary.CurrentCompany .ID));
                    
                    int plansAdded = 0;
                    if (filter.Contains("VehicleRegNo")) // filter by vehicle, do update of orders by vehicle
                    {
                        string vehicle = filter.Substring(filter.IndexOf("like '%", filter.IndexOf("VehicleRegNo"), StringComparison.OrdinalIgnoreCase) + 7);
                        vehicle = vehicle.Substring(0, vehicle.IndexOfAny(new char[] { '%', '\'' }));
                        plansAdded = (EDLibrary.CurrentRemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderIFlow).ImportPlansVehicle(vehicle);
                    }
                    if(plansAdded == 0) // search by vehicle was not imported plans all both are imported
                    (EDLibrary.CurrentRemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderIFlow).ImportPlansToday();
                }
                catch (Exception) { }
            }
            #endregion

            #endregion
            // check count of objects matching to entered quick filter
            int cnt = 0;
            // Soft-deleted rows are always excluded from the count, whether or not a filter
            // exists.
            if (filter.Length > 0)
                cnt = DBAccess.GetCount(ObjectType.ToString(), filter + " AND RecordDeleted = 0");
            else
                cnt = DBAccess.GetCount(ObjectType.ToString(), "RecordDeleted = 0");

            // Runs only when the typed text matched nothing locally. For two remote types, a
            // status of "1" shows an error and ends the search with nothing selected. If
            // CheckRemoteOrder returns true, the count is taken again. Exception messages are
            // looked up as resource keys and shown raw when no resource exists.
            if (ObjectType == Editors.ExternalOrders && EDLibrary.CurrentRemoteOrder != null && !string.IsNullOrEmpty(Text) && cnt == 0)
            {
                try
                {
                    if (EDLibrary.CurrentRemoteOrder is TelreTia.Common.RemoteOrders.RemoteOrderAxaptaMinerals)
                    {
                        try
                        {
                            if ((EDLibrary.CurrentRemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderAxaptaMinerals).GetOrderStatus(Text) == "1")
                            {
                                System.Windows.Forms.MessageBox.Show("Ordren er allerede brukt / fakturert!", "Error",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                                return;
                            }
                        }
                        catch { }
                    }
                    else if (EDLibrary.CurrentRemoteOrder is TelreTia.Common.RemoteOrders.RemoteOrderAxaptaWaste)
                    {
                        try
                        {
                            if ((EDLibrary.CurrentRemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderAxaptaWaste).GetOrderStatus(Text) == "1")
                            {
                                System.Windows.Forms.MessageBox.Show("Ordren er allerede brukt / fakturert!", "Error",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                                return;
                            }
                        }
                        catch { }
                    }
                    // find order in remote system, every order might have / not have requred data, so check it and get updated list of orders.
                    if (EDLibrary.CurrentRemoteOrder.CheckRemoteOrder(string.Empty, Text, string.Empty))
                        cnt = DBAccess.GetCount(ObjectType.ToString(), filter.Length > 0 ? filter + " AND RecordDeleted = 0" : "RecordDeleted = 0");
                }
                catch (Exception exc)
                {
                    string msg = Properties.Resources.ResourceManager.GetString(exc.Message);
                    System.Windows.Forms.MessageBox.Show((string.IsNullOrEmpty(msg) ? exc.Message : msg), "Error",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

            // if only one object found, show it immediatly.
            if (!m_InsertPressed && (cnt == 1 || (cnt > 1 && (ObjectType == Editors.PostCodes && QuickFilterColumns == "CountyNo:int" && !string.IsNullOrEmpty(Text)))))
            {
                // Criteria is replaced rather than appended, which is sound because filter already
                // contains the parent criteria.
                c.Criteria = "RecordDeleted = 0 " + (string.IsNullOrEmpty(filter) ? string.Empty : " AND " + filter);
                c.ReadCollection();

                if (SelectionTypes == ObjectSelectionTypes.SingleObject)
                    SelectedObject = c[0];
                else
                {
                    List<PersistentObject> cList = new List<PersistentObject>();
                    cList.Add(c[0] as PersistentObject);
                    SelectedObjects = cList;
                }
            }
            else if (cnt == 0)
            {
                // With AutoShowSelector off, an unmatched text stays as typed and nothing is
                // selected.
                if (!AutoShowSelector) return;
                // Fallbacks in order: add a new object from the text (never for external orders),
                // add a vehicle, move to the next control when the text is empty, and otherwise
                // open the selector.
                if (EDLibrary.AddWhenNotExist
                    && !string.IsNullOrEmpty(Text) && !(ObjectType == Editors.ExternalOrders))
                    // if allow adding obj when not exists && text is not empty - add new
                    SelectedObject = Editor.AddNewObject(ObjectType, this.FindForm(), this.ParentObject, this.Text, this);
                else if(EDLibrary.AddVehicleWhenNotExist && !string.IsNullOrEmpty(Text) && ObjectType == Editors.Vehicles) // vehicle, if it is not used in company, register
                    SelectedObject = Editor.AddNewObject(ObjectType, this.FindForm(), this.ParentObject, this.Text, this);
                else if (EDLibrary.SkipWhenNotExist && string.IsNullOrEmpty(Text) && !m_InsertPressed) // if skip when text is empty
                    this.FindForm().SelectNextControl(this, true, true, true, true);
                else
                {
                    // cnt is 0 here, so the selector gets Criteria alone, without the text filter.
                    object rs = Selector.ShowSelector(ObjectType, this.FindForm(), this.ParentObject, true, false, true,
                        cnt > 1 ? filter : this.Criteria, SelectionTypes);

                    if (SelectionTypes == ObjectSelectionTypes.SingleObject)
                        SelectedObject = rs;
                    else
                        SelectedObjects = rs as List<PersistentObject>;
                }
            }
            else
            {
                // if collection is too big, or when key was pressed, and insert - load data wehn list is shown.
                Selector.LoadOnShowOverride = this.Text.Length > 0 || EDLibrary.LoadDataOnShow ? true
                    : (ObjectType == Editors.Clients || ObjectType == Editors.Products || ObjectType == Editors.Vehicles || ObjectType == Editors.CardsView) && !EDLibrary.LoadDataOnShow ? false : true;

                // Reached for several hits, or for one hit while Insert is held. The override set
                // above loads rows when the dialog opens if text was typed or LoadDataOnShow is
                // on; otherwise it loads them for every type except clients, products, vehicles
                // and cards. With several hits, the dialog is restricted to the filter.
                object rs = Selector.ShowSelector(ObjectType, this.FindForm(), this.ParentObject, true, true, true,
                    cnt > 1 ? filter : this.Criteria, SelectionTypes);

                if (SelectionTypes == ObjectSelectionTypes.SingleObject)
                    SelectedObject = rs;
                else
                {
                    // Raised here because the SelectedObjects setter does not raise it.
                    SelectedObjects = rs as List<PersistentObject>;
                    if (SelectedObjectChanged != null)
                        SelectedObjectChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Tests the quick-filter columns in order and stops at the first exact count of one.
        /// Conditions accumulate in c.Criteria: with "RefNo:int,Name:string" and text "42", the
        /// Name test runs ANDed with "RefNo = 42". Returns null when no step gives exactly one row.
        /// </summary>
        private object GetMatchItem()
        {
            int cnt = 0;
            object firstItem = null;

            GenericCollection c = new GenericCollection(m_ObjectType.ToString());
            c.Criteria = "RecordDeleted = 0";
            EDLibrary.AddCriteriaParentToCollection(c, m_ParentObject, m_ObjectType);

            string[] filters = QuickFilterColumns.Split(',');
            foreach (string filter in filters)
            {
                string s = string.Empty;
                string[] tmp = filter.Split(':');

                // Numeric columns accept a long for clients and an int for others; non-numeric
                // text skips the column and adds nothing.
                if (tmp[1] == "int")
                {
                    if (m_ObjectType == Editors.Clients)
                    {
                        if (!EDLibrary.IsLong(Text))
                            continue;
                    }
                    else
                    {
                        if (!EDLibrary.IsInteger(Text))
                            continue;
                    }
                    s = tmp[0] + " = " + Text;
                }
                else
                {
                    // Spaces and hyphens are stripped on both sides, so "AB 12-345" matches a
                    // stored "AB-12 345".
                    if (m_ObjectType == Editors.Vehicles && tmp[0].ToLower() == "regno")
                        s = "replace(replace(regno, ' ', ''), '-', '') = '" + Text.Replace(" ", "").Replace("-", "").Replace("'", "''") + "'";
                    else if (m_ObjectType == Editors.ExternalOrders && Text.Contains("."))
                    {
                        if (tmp[0].ToLower() == "orderno" || tmp[0].ToLower() == "grouporderno")
                            s = tmp[0] + " = '" + Text.Split('.')[0].Replace("'", "''") + "'";
                        else if (tmp[0].ToLower() == "orderlineno")
                            s = tmp[0] + " = '" + Text.Split('.')[1].Replace("'", "''") + "'";
                    }
                    else if (m_ObjectType == Editors.ExternalOrders && !Text.Contains("."))
                    {
                        // Suffix match: the column must end with the typed text.
                        s = tmp[0] + " LIKE '%" + Text.Replace("'", "''") + "'";
                    }
                    else
                    {
                        if (m_ObjectType == Editors.ExternalOrders && !Text.Contains(".") && tmp[0].ToLower() == "orderlineno")
                            continue;
                        s = tmp[0] + " = '" + Text.Replace("'", "''") + "'";
                    }
                }

                // Criteria is repeated for every column, and it alone is appended when this column
                // produced no condition.
                s = s.Length == 0 ? Criteria : Criteria + (Criteria.Length == 0 ? string.Empty : " AND ") + "(" + s + ")";

                c.Criteria += (c.Criteria.Length > 0 ? " AND " : string.Empty) + s;

                cnt = DBAccess.GetCount(m_ObjectType.ToString(), c.Criteria);

                // For vehicles in the weighing application, no match is ever taken here, so null
                // is returned and the caller falls back to the quick search.
                if (m_ObjectType == Editors.Vehicles && EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    continue;

                if (cnt == 1)
                {
                    c.ReadCollection();
                    firstItem = c[0];
                    break;
                }
            }

            // After matching, the text is passed to one of two remote integrations: client data
            // for clients, order import for external orders. Their errors are ignored and do not
            // change the result.
            if (m_ObjectType == Editors.Clients && EDLibrary.CurrentRemoteOrder != null && !string.IsNullOrEmpty(Text)
                && EDLibrary.CurrentRemoteOrder is TelreTia.Common.RemoteOrders.RemoteOrderAxaptaMinerals)
            {
                try
                {
                    (EDLibrary.CurrentRemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderAxaptaMinerals).ProcessClientInfo(BOLibrary.CurrentDepartment, Text);
                }
                catch (Exception) { }
            }
            else if (m_ObjectType == Editors.ExternalOrders && EDLibrary.CurrentRemoteOrder is TelreTia.Common.RemoteOrders.RemoteOrderCallerenXML
                && !string.IsNullOrEmpty(Text))
            {
                try
                {
                    (EDLibrary.CurrentRemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderCallerenXML).ImportOrderFromCalleren(Text);
                }
                catch { }
            }

            return firstItem;
        }

        /// <summary>
        /// Builds an OR of the column conditions and ANDs it after Criteria. With Criteria
        /// "CompanyID = 2", columns "RefNo:int,Name:string", text "12" and anywhere-search off, it
        /// returns "CompanyID = 2 AND ((RefNo = 12 OR Name like '12%'))". Empty text returns
        /// Criteria unchanged.
        /// </summary>
        private string GetQuickFilter()
        {
            string s = string.Empty;

            if (this.Text.Length == 0)
                return this.Criteria;

            string[] filters = QuickFilterColumns.Split(',');
            foreach (string filter in filters)
            {
                string[] columns = filter.Split(':');

                if (columns[1] == "int")
                {
                    // Leading dots are ignored, so ".25" is tested as 25.
                    if (!EDLibrary.IsInteger(Text.TrimStart('.')))
                        continue;

                    s += columns[0] + " = " + Text.TrimStart('.') + " OR ";
                }
                else
                {
                    // Prefix match, or a match anywhere when SearchAnyhereInString is on, on
                    // registration numbers stripped of spaces and hyphens.
                    if (m_ObjectType == Editors.Vehicles && columns[0].ToLower() == "regno")
                        s += "replace(replace(regno, ' ', ''), '-', '') like '" + (EDLibrary.SearchAnyhereInString ? "%" : string.Empty) + Text.Replace(" ", "").Replace("-", "").Replace("'", "''") + "%' OR ";
                    else if (m_ObjectType == Editors.ExternalOrders && Text.Contains("."))
                    {
                        if (columns[0].ToLower() == "grouporderno" || columns[0].ToLower() == "orderno")
                            s += columns[0] + " like '" + Text.Split('.')[0].Replace("'", "''") + "%' AND ";
                        else if (columns[0].ToLower() == "orderlineno")
                            s += columns[0] + " like '" + Text.Split('.')[1].Replace("'", "''") + "%' OR ";
                    }
                    else
                    {
                        if (m_ObjectType == Editors.ExternalOrders && !Text.Contains(".") && columns[0].ToLower() == "orderlineno")
                            continue;
                        if (m_ObjectType == Editors.ExternalOrders && !Text.Contains("."))
                        {
                            s += columns[0] + " LIKE '%" + Text.Replace("'", "''") + "' OR ";
                        }
                        //If search for client by CTC number (as a part of barcode scanned from licence) then serarch only by exact value - don't use LIKE() function
                        else if (m_ObjectType == Editors.Clients && columns[0] == "CTCNumber")
                        {
                            s += columns[0] + " = '" + Text.Replace("'", "''") + "' OR ";
                        }
                        else
                            s += columns[0] + " like '" + (EDLibrary.SearchAnyhereInString ? "%" : string.Empty) + Text.Replace("'", "''") + "%' OR ";
                    }
                }
            }
            // Drops the trailing " OR " (four characters) and wraps the alternatives in
            // parentheses.
            if (s.Length > 0)
                s = "(" + s.Remove(s.Length - 4, 4) + ")";

            s = s.Length == 0 ? this.Criteria : this.Criteria + (this.Criteria.Length == 0 ? string.Empty : " AND ") + "(" + s + ")";

            return s;
        }

        /// <summary>
        /// Places the F1 popup. In a modal form, the form converts the control's location to screen
        /// coordinates and the point is shifted 150 px right. Otherwise, the control converts it
        /// and the point is shifted 80 px left. The control must be inside a form.
        /// </summary>
        private Point GetHelpPoint()
        {
            Point p;
            if (this.FindForm().Modal)
            {
                p = this.FindForm().PointToScreen(this.Location);
                p.X += 150;
            }
            else
            {
                p = this.PointToScreen(this.Location);
                p.X -= 80;
            }
            return p;
        }
    }
}
