/*
 * Lists records of one kind, chosen by the Editors value in m_objectType, in a grid with a
 * toolbar, a collapsible filter panel and a status strip, and lets the user search, add and pick
 * them. Both constructors run Init, which builds the filter control for that kind and wires its
 * FilterChanged event, the quick search timers and, for grouped picker orders, a second list of
 * order lines; then RefreshMe, which replaces the GenericCollection behind the grid and sets up
 * its columns. Searches go through FindObjects, which runs after filter changes, the Find and
 * Clear buttons, loading with LoadOnShow set, or an add. A selected row becomes a business object
 * either by looking its ID up in m_Collection or by reading a fresh object from the database,
 * depending on the kind. Setting ParentObject reruns RefreshMe, so the collection is rebuilt for
 * the new parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.DDL;
using TelreTia.Common.Scanners;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    public partial class SelectorControl : UserControl, IUICustomize
    {
        /// <summary>
        /// Parent record handed to the filter control built in Init and, when it exists and is not
        /// new, to objects created through the Add button; the ParentObject setter replaces it and
        /// rebuilds the collection.
        /// </summary>
        private PersistentObject m_ParentObject;
        /// <summary>
        /// Collection bound to the grid; RefreshMe disposes and recreates it, and SelectedObject
        /// and SelectedObjects find selected rows in it by their ID cell value.
        /// </summary>
        private GenericCollection m_Collection;
        /// <summary>
        /// Kind of record listed; it drives the branches in Init, RefreshMe, SelectedObject and the
        /// Add handler. The ObjectType setter only stores the value and does not rerun Init, so the
        /// filter control keeps the type chosen at construction.
        /// </summary>
        private Editors m_objectType;
        /// <summary>
        /// Filter panel content; Init picks its concrete class from m_objectType and docks it to
        /// fill grbFilter.
        /// </summary>
        private DefaultFilter m_filterControl;
        private int m_FilterHeight = 42;
        private ToolStripItemDisplayStyle m_DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        private ToolStripRenderMode m_RenderMode = ToolStripRenderMode.System;
        private bool m_FilterVisible = false;
        private bool m_IsSelector = false;
        private bool m_LoadOnShow = false;
        private bool m_ShowScheduler = false;
        private string m_QuickFilter = string.Empty;
        private Bitmap m_SourceBitmap = null;
        private System.ComponentModel.ListSortDirection m_SortDirection = System.ComponentModel.ListSortDirection.Ascending;

        // quick search
        private string m_QuickSearch = string.Empty;
        /// <summary>
        /// Init sets this timer to 2500 ms and m_QuickSearchTimerEx to a tenth of that, 250 ms; the
        /// tspb progress bar is given a range of 0 to 2501 to match.
        /// </summary>
        private System.Windows.Forms.Timer m_QuickSearchTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer m_QuickSearchTimerEx = new System.Windows.Forms.Timer();

        /// <summary>
        /// The Add handler returns unless this equals Permissions.Full; it starts at None.
        /// </summary>
        private Permissions permission = Permissions.None;
        private bool m_ExactMatch = false;
        private bool m_IsCodebar = false;
        private bool m_IsCodebarWetSample = false;
        private string weightsFormat;
        private string pricesFormat;
        private SelectorColumns m_SelectorColumns = null;
        private GenericCollection m_PostCodes = null;
        private List<ProjectType> m_ProjectTypes = null;
        private PickerOrderLineSelectorControl _pickerOrderLineSelectorControl;

        /// <summary>
        /// Last list built by the SelectedObjects getter; when no rows are selected the getter
        /// returns this unchanged, so it can be a previous selection, a value given to the setter,
        /// or null.
        /// </summary>
        private List<PersistentObject> m_SelectedObjects = null;

        private System.ComponentModel.IContainer components = null;
        private ToolStripContainer tsc;
        protected StatusStrip ss;
        protected ToolStripStatusLabel tslTotal;
        public ToolStrip tsMenu;
        public ToolStripButton tsbAdd;
        public ToolStripButton tsbModify;
        public ToolStripButton tsbDelete;
        protected ToolStripSeparator toolStripSeparator3;
        protected ToolStripDropDownButton tsdFilter;
        protected ToolStripMenuItem tsmFilterVisible;
        protected ToolStripMenuItem tsmFilterClear;
        public ToolStripButton tsbFind;
        protected ToolStripSeparator tssSeparator;
        public ToolStripButton tsbSelect;
        private TableLayoutPanel tlpContent;
        private Panel pnlFilter;
        private GroupBox grbFilter;
        private ToolStripSeparator tssScheduler;
        protected ToolStripButton tsbSchedule;
        public DataGridViewDoubleBuffered dgList;
        private ToolStripStatusLabel tslQuickSearch;
        private ToolStripProgressBar tspb;
        private ToolStripButton tsbBatchDataAmending;
        public ToolStripButton tsbExport;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem columnsToolStripMenuItem;
        private ToolStripMenuItem saveLayoutToolStripMenuItem;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewCheckBoxColumn RecordDeleted;
        private DataGridViewImageColumn GraphicInfo;
        private DataGridViewImageColumn ItemColor;
        private ToolStripButton tsbAddScan;
        private ToolStripButton tsbCopy;
        public ToolStripButton tsbFinsih;
        private ToolStripButton tsbPrint;
        private ToolStripButton tsbMerge;
        private ToolStripButton tsbAdjust;

        public event EventHandler SelectedObjectChanged;
        public event EventHandler FilterDropdownChangedEvent;
        /// <summary>
        /// Selection mode exposed through SelectionTypes; starts as a single object.
        /// </summary>
        private ObjectSelectionTypes _selectionType = ObjectSelectionTypes.SingleObject;
        #region Constructor
        /// <summary>
        /// Leaves m_objectType at the enum's default value, so Init builds the filter for that
        /// value, DefaultFilter unless it matches one of the listed cases, and RefreshMe names the
        /// collection after it.
        /// </summary>
        public SelectorControl()
        {
            Init();
            RefreshMe();
        }

        public SelectorControl(Editors objectType, PersistentObject parent, bool isSelector)
        {
            m_objectType = objectType;
            m_ParentObject = parent;

            m_IsSelector = isSelector;
            Init();
            RefreshMe();
        }
        #endregion

        private void Init()
        {
            // Creates the designer controls; every step below refers to them, so this must run
            // first.
            InitializeComponent();

            // User painting with double buffering, which reduces flicker when the list area
            // repaints.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // With auto-generation off, binding a table such as m_Collection.TableValue adds no
            // columns of its own; only the columns already defined are shown.
            this.dgList.AutoGenerateColumns = false;

            // Runs the FilterVisible setter with the stored false value, collapsing filter row 0
            // to zero height; that false branch does not read m_filterControl, which is only
            // created further down.
            FilterVisible = m_FilterVisible;

            // Drops a filter control attached by an earlier run before a new one is created and
            // added, so grbFilter does not end up holding two.
            if (grbFilter.Contains(m_filterControl))
                this.grbFilter.Controls.Remove(m_filterControl);

            switch (m_objectType)
            {
                case Editors.Clients:
                    // The Picker application gets its own client filter; every other application
                    // uses ClientsFilter.
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.Picker)
                        m_filterControl = new PickerClientFilter(this.m_ParentObject);
                    else
                        m_filterControl = new ClientsFilter(this.m_ParentObject);
                    break;
                case Editors.CTC_Applications:
                    m_filterControl = new CTCFilter(m_ParentObject);
                    break;
                case Editors.CardsView:
                    m_filterControl = new CardsFilter(m_ParentObject);
                    break;
                case Editors.Products:
                    m_filterControl = new ProductsFilter(this.m_ParentObject);
                    tsbAdjust.Visible = true;
                    break;
                case Editors.Vehicles:
                    // For a wet-business department in the weighing application with at least one
                    // order editor open, the vehicle filter also receives the order being edited
                    // in the active editor.
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem
                        && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Wet
                        && EDLibrary.EditedOrdersCollections.Count > 0)
                        m_filterControl = new VehiclesFilter(this.m_ParentObject, EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditedOrder);
                    else
                        m_filterControl = new VehiclesFilter(this.m_ParentObject);
                    break;
                case Editors.OrdersView:
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        m_filterControl = new OrdersFilterUSA(this.m_ParentObject);
                        // The weighing application uses the US orders filter and hides the Add
                        // button for this kind.
                        tsbAdd.Visible = false;
                    }
                    else
                        m_filterControl = new OrdersFilter(this.m_ParentObject);
                    break;
                case Editors.OrdersLabWetView:
                    m_filterControl = new OrdersWetFilter(this.m_ParentObject);
                    break;
                case Editors.PriceLists:
                    m_filterControl = new PriceListsFilter(m_ParentObject);
                    // The Adjust button for price lists is shown only when the app setting read
                    // for the current user converts to true.
                    tsbAdjust.Visible = Convert.ToBoolean(DBAccess.GetAppSetting("UserPriceListsAdjust", false, null, null, EDLibrary.CurrentUser).Value);
                    break;
                case Editors.PaymentsView:
                    m_filterControl = new PaymentsFilter(this.m_ParentObject);
                    break;
                case Editors.PickerOrderLinesView:
                // Both picker views share one order-lines filter.
                case Editors.PickerGrouppedOrdersView:
                    m_filterControl = new PickerOrderLinesFilter(this.m_ParentObject);
                    break;

                case Editors.Projects:
                    m_filterControl = new ProjectsFilter(this.m_ParentObject);
                    break;

                case Editors.ExternalOrders:
                    // External orders and post codes get filters built with no parent, even when a
                    // parent was passed in.
                    m_filterControl = new ExternalOrdersFilter(null);
                    break;

                case Editors.PostCodes:
                    m_filterControl = new PostCodesFilter(null);
                    break;

                case Editors.Inventory:
                    m_filterControl = new InventoryFilter(this.m_ParentObject);
                    break;

                case Editors.VINData:
                    m_filterControl = new VINDataFilter(this.m_ParentObject);
                    break;

                case Editors.TransportRoutes:
                    m_filterControl = new TransportRoutesFilter(this.m_ParentObject);
                    break;
                case Editors.Invoices:
                    m_filterControl = new InvoicesFilter(this.m_ParentObject);
                    break;
                default:
                    m_filterControl = new DefaultFilter(m_ParentObject);
                    break;
            }
            // Every filter change, whatever filter class was chosen above, reaches
            // m_filterControl_ShowDeletedChanged, which reruns the search.
            m_filterControl.FilterChanged += new EventHandler(m_filterControl_ShowDeletedChanged);
            this.grbFilter.Controls.Add(m_filterControl);
            m_filterControl.Dock = DockStyle.Fill;

            // quick search
            m_QuickSearchTimer.Tick += new EventHandler(m_QuickSearchTimer_Tick);
            m_QuickSearchTimer.Interval = 2500;

            // quick search progress bar extender
            m_QuickSearchTimerEx.Tick += new EventHandler(m_QuickSearchTimerEx_Tick);
            // 2500 / 10 gives 250 ms, so this timer ticks ten times during one wait of the main
            // timer.
            m_QuickSearchTimerEx.Interval = m_QuickSearchTimer.Interval / 10;

            // quick search progress bar 
            tspb.Maximum = m_QuickSearchTimer.Interval + 1;
            tspb.Minimum = 0;

            // Grouped picker orders get a second list of order lines under the main grid: the
            // layout grows to three rows, the new control goes in row 2, and rows 1 and 2 each
            // take 50 percent of the height. Its SelectedObjectChanged feeds UpdateDeleteCaption,
            // and ParentSelector gives it a reference back to this control.
            if (this.m_objectType == Editors.PickerGrouppedOrdersView)
            {
                #region _pickerOrderLineSelectorControl
                _pickerOrderLineSelectorControl = new PickerOrderLineSelectorControl();
                _pickerOrderLineSelectorControl.ParentSelector = this;
                _pickerOrderLineSelectorControl.SelectedObjectChanged += new EventHandler(UpdateDeleteCaption);
                tlpContent.RowCount = 3;
                tlpContent.Controls.Add(_pickerOrderLineSelectorControl, 0, 2);
                _pickerOrderLineSelectorControl.Dock = DockStyle.Fill;
                tlpContent.RowStyles.Add(new RowStyle());
                tlpContent.RowStyles[1].SizeType = tlpContent.RowStyles[2].SizeType = SizeType.Percent;
                tlpContent.RowStyles[1].Height = tlpContent.RowStyles[2].Height = 50F;
                #endregion
            }

            // The Add Scan button is shown only for media in the weighing application.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem
                && m_objectType == Editors.Media)
                this.tsbAddScan.Visible = true;
            else
                this.tsbAddScan.Visible = false;

            // The Copy button is turned on for price lists; for other kinds its visibility is left
            // as the designer set it.
            if (m_objectType == Editors.PriceLists)
                this.tsbCopy.Visible = true;
        }

        #region RefreshMe
        /// <summary>
        /// Rebuilds the data source: disposes the old collection, creates a new one for the current
        /// kind, lets AddCriteriaParent and PrepareGrid set it and the grid up, then shows the
        /// scheduler and group icon columns the kind needs and loads post codes for clients.
        /// </summary>
        private void RefreshMe()
        {
            if (m_Collection != null)
                m_Collection.Dispose();

            // The collection is named after the enum member, for example Editors.Invoices gives
            // "Invoices".
            m_Collection = new GenericCollection(Enum.GetName(typeof(Editors), m_objectType));
            // The invoice list shows the names of the party and the project an invoice is for.
            if (m_objectType == Editors.Invoices)
                m_Collection.ExtraOrderField = "(SELECT Name FROM Clients WHERE Clients.ID = Invoices.ClientID) AS ClientName, (SELECT Name FROM Projects WHERE Projects.ID = Invoices.ProjectID) AS ProjectName";

            AddCriteriaParent();
            PrepareGrid();

            // Outside the Picker application, the scheduler column at index 2 is shown and
            // m_ShowScheduler set when the kind is PriceLists, CardsView, Products, Vehicles or
            // Clients; the negated chain of != tests reduces to "is one of the first four".
            if (EDLibrary.CurrentApplication != TelreTiaApplications.Picker
                && (!(m_objectType != Editors.PriceLists
                    && m_objectType != Editors.CardsView
                    && m_objectType != Editors.Products
                    && m_objectType != Editors.Vehicles
                    )
                || m_objectType == Editors.Clients))
                dgList.Columns[2].Visible = m_ShowScheduler = true;

            // Batch data amending is hidden for grouped picker orders.
            if (m_objectType == Editors.PickerGrouppedOrdersView)
                tsbBatchDataAmending.Visible = false;

            // Column 3 shows a group-type icon for products, clients, vehicles and their groups,
            // users, transport routes and project types, and m_SourceBitmap keeps the icon for
            // that kind. The single | evaluates both comparisons and gives the same result as ||.
            if (m_objectType == Editors.ProductGroups
                | m_objectType == Editors.Products)
            {
                dgList.Columns[3].Visible = true;
                m_SourceBitmap = global::TelreTia.Common.Editors.Properties.Resources.ICOProductGroup.ToBitmap();
            }
            else if (m_objectType == Editors.Clients
                | m_objectType == Editors.ClientGroups)
            {
                dgList.Columns[3].Visible = true;
                m_SourceBitmap = global::TelreTia.Common.Editors.Properties.Resources.ICOClientGroup.ToBitmap();
            }
            else if (m_objectType == Editors.Vehicles
                | m_objectType == Editors.VehicleGroups)
            {
                dgList.Columns[3].Visible = true;
                m_SourceBitmap = global::TelreTia.Common.Editors.Properties.Resources.ICOVehicleGroup.ToBitmap();
            }
            else if (m_objectType == Editors.Users)
            {
                dgList.Columns[3].Visible = true;
                m_SourceBitmap = global::TelreTia.Common.Editors.Properties.Resources.ICOUser.ToBitmap();
            }
            else if (m_objectType == Editors.TransportRoutes)
            {
                dgList.Columns[3].Visible = true;//Setting Group Type Icon
                m_SourceBitmap = global::TelreTia.Common.Editors.Properties.Resources.ICORoutes.ToBitmap();
            }
            else if (m_objectType == Editors.ProjectTypes)
            {
                dgList.Columns[3].Visible = true;//Setting Group Type Icon
                m_SourceBitmap = global::TelreTia.Common.Editors.Properties.Resources.ICOProjectTypes.ToBitmap();
            }

            // Post codes are read once, for client lists, and the null check keeps them across
            // later RefreshMe calls; only ID and PostCode are selected.
            if (m_objectType == Editors.Clients
                && m_PostCodes == null)
            {
                m_PostCodes = new GenericCollection("PostCodes");
                m_PostCodes.SelectCommandText = "SELECT ID, PostCode FROM PostCodes";
                m_PostCodes.ReadCollection(false);
            }
        }
        #endregion

        /// <summary>
        /// Handles every FilterChanged from the filter control, not only changes to the
        /// show-deleted option. Inventory reloads through LoadFromDatabase; other kinds search with
        /// FindObjects and, when the picker order-lines list exists, hand it the Order for the row
        /// of the first selected cell, or null when no cell is selected.
        /// </summary>
        private void m_filterControl_ShowDeletedChanged(object sender, EventArgs e)
        {
            if (m_objectType == Editors.Inventory)
                LoadFromDatabase();
            else
            {
                FindObjects();
                if (_pickerOrderLineSelectorControl != null)
                    if (this.dgList.SelectedCells.Count > 0)
                    {
                        // Collection keys here are "k" plus the row's ID value, so ID 42 gives key
                        // "k42"; the cast to Order throws if the stored object is of another type.
                        Order order = (Order)((PersistentCollection)m_Collection)["k" + this.dgList.Rows[this.dgList.SelectedCells[0].RowIndex].Cells["ID"].Value];
                        _pickerOrderLineSelectorControl.Order = order;
                    }
                    else
                        _pickerOrderLineSelectorControl.Order = null;
            }
        }

        #region Properties

        /// <summary>
        /// Only stored here; setting it resizes nothing in this class.
        /// </summary>
        public int FilterHeight
        {
            get { return m_FilterHeight; }
            set { m_FilterHeight = value; }
        }

        [Browsable(true)]
        public Editors ObjectType
        {
            get
            {
                return m_objectType;
            }
            set
            {
                m_objectType = value;
            }
        }

        /// <summary>
        /// Showing the filter grows row 0 to at least the filter's original height plus 20, so a
        /// filter 100 pixels high makes the row at least 120, but never shrinks it; hiding sets row
        /// 0 to an absolute height of 0.
        /// </summary>
        [Browsable(true), DefaultValue(typeof(bool), "False")]
        public bool FilterVisible
        {
            get { return m_FilterVisible; }
            set
            {
                m_FilterVisible = value;
                this.pnlFilter.Visible = true;
                if (value)
                {
                    // validation for controls being sufficient
                    if (tlpContent.RowStyles[0].Height < m_filterControl.OriginalSize.Height + 20)
                        tlpContent.RowStyles[0].Height = m_filterControl.OriginalSize.Height + 20;
                }
                else
                {
                    this.tlpContent.RowStyles[0].SizeType = SizeType.Absolute;
                    this.tlpContent.RowStyles[0].Height = 0;
                }
                pnlFilter.Visible = value;
                SetProperties();
            }
        }

        [Browsable(true), DefaultValue(typeof(bool), "True")]
        public bool IsSelector
        {
            get { return m_IsSelector; }
            set
            {
                m_IsSelector = value;
                SetProperties();
            }
        }

        [Browsable(true), DefaultValue(typeof(bool), "True")]
        public bool ShowDeleted
        {
            // Returns false while no filter control exists; the setter writes straight to the
            // filter control.
            get { return m_filterControl == null ? false : m_filterControl.ShowDeleted; }
            set
            {
                m_filterControl.ShowDeleted = value;
            }
        }

        [Browsable(true), DefaultValue(typeof(bool), "True")]
        public bool LoadOnShow
        {
            get { return m_LoadOnShow; }
            set
            {
                // Turning this on searches at once when the collection is still empty; otherwise
                // the search waits for SelectorControl_Load, which also runs FindObjects when this
                // flag is set.
                m_LoadOnShow = value;
                if (m_LoadOnShow && m_Collection.Count == 0)
                    FindObjects();
            }
        }

        [Browsable(true)]
        public string QuickFilter
        {
            get { return m_QuickFilter; }
            set
            {
                m_QuickFilter = value;
            }
        }

        #endregion

        #region
        private void ControlMouseEnter(object sender, EventArgs e)
        {
        }

        private void ControlMouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// SetProperties runs before the optional first search, so display settings are in place
        /// when rows arrive.
        /// </summary>
        private void SelectorControl_Load(object sender, EventArgs e)
        {
            SetProperties();

            if (m_LoadOnShow)
                FindObjects();
        }


        /// <summary>
        /// Turns the current selection into one object. For the picker views with selected order
        /// lines, the first selected line is returned. With exactly one grid row selected, orders,
        /// custom fields, inventory and invoices are read fresh from the database by the ID cell,
        /// CTC applications read the Client whose ID is in colCTCClient, and other kinds are looked
        /// up in m_Collection. With several rows, only invoices and orders return an object, read
        /// from the first selected row since k is 0; other kinds, and an empty selection, give
        /// null.
        /// </summary>
        public object SelectedObject
        {
            get
            {
                int k = 0;
                object value = null;

                if ((m_objectType == Editors.PickerGrouppedOrdersView ||
                    m_objectType == Editors.PickerOrderLinesView)
                    && _pickerOrderLineSelectorControl != null
                    && _pickerOrderLineSelectorControl.SelectedObjects.Count > 0)
                    value = _pickerOrderLineSelectorControl.SelectedObjects[k];
                else
                {
                    if (dgList.SelectedRows.Count == 1)
                    {
                        if (ObjectType == Editors.OrdersView)
                        {
                            value = new Order();
                            ((PersistentObject)value).Read(Convert.ToInt32(dgList.SelectedRows[0].Cells["ID"].Value));
                        }
                        else if (m_objectType == Editors.CustomFields)
                        {
                            value = new CustomField();
                            ((PersistentObject)value).Read(Convert.ToInt32(dgList.SelectedRows[0].Cells["ID"].Value));
                        }
                        else if (m_objectType == Editors.Inventory)
                        {
                            value = new Inventory();
                            ((PersistentObject)value).Read(Convert.ToInt32(dgList.SelectedRows[0].Cells["ID"].Value));
                        }
                        else if (m_objectType == Editors.Invoices)
                        {
                            value = new Invoices();
                            ((PersistentObject)value).Read(Convert.ToInt32(dgList.SelectedRows[0].Cells["ID"].Value));
                        }
                        else if (m_objectType == Editors.CTC_Applications)
                        {
                            value = new Client();
                            ((PersistentObject)value).Read(Convert.ToInt32(dgList.SelectedRows[0].Cells["colCTCClient"].Value));
                        }
                        else
                            value = ((PersistentCollection)m_Collection)[dgList.SelectedRows[0].Cells["ID"].Value];
                    }
                    else if (dgList.SelectedRows.Count > 1)
                    {
                        if (m_objectType == Editors.Invoices)
                        {
                            value = new Invoices();
                            ((PersistentObject)value).Read(Convert.ToInt32(dgList.SelectedRows[k].Cells["ID"].Value));
                        }
                        if (m_objectType == Editors.OrdersView)
                        {
                            value = new Order();
                            ((PersistentObject)value).Read(Convert.ToInt32(dgList.SelectedRows[k].Cells["ID"].Value));
                        }
                    }
                    else
                        value = null;
                }
                return value;
            }
        }

        public List<PersistentObject> SelectedObjects
        {
            // Builds a fresh list from the selected rows by looking each ID up in m_Collection;
            // "as" turns any item that is not a PersistentObject into a null entry. With no row
            // selected, the previous list is returned unchanged.
            get
            {
                if (dgList.SelectedRows.Count > 0)
                {
                    m_SelectedObjects = new List<PersistentObject>();
                    for (int i = 0; i < dgList.SelectedRows.Count; i++)
                        m_SelectedObjects.Add(((PersistentCollection)m_Collection)[dgList.SelectedRows[i].Cells["ID"].Value] as PersistentObject);
                }
                return m_SelectedObjects;
            }
            set { m_SelectedObjects = value; }
        }

        /// <summary>
        /// For order lists, the columns are rebuilt through SelectorColumns and the language text
        /// reapplied; for media with a parent outside the weighing application, the relation
        /// columns are hidden and the scan-type column fills the width. Every branch ends in
        /// RefreshMe, so the collection is recreated after the parent changes.
        /// </summary>
        public PersistentObject ParentObject
        {
            get { return m_ParentObject; }
            set
            {
                m_ParentObject = value;

                if (m_objectType == Editors.OrdersView)
                {
                    m_SelectorColumns = new SelectorColumns(m_objectType, dgList);
                    m_SelectorColumns.Refresh();
                    UpdateLanguage();
                }
                else
                    if (m_objectType == Editors.Media)
                    {
                        if (m_ParentObject != null)
                        {
                            if (EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem)
                            {
                                // The Contains checks keep these lines from failing when the grid
                                // has no column by that name.
                                if (dgList.Columns.Contains("colRelateType"))
                                    dgList.Columns["colRelateType"].Visible = false;
                                if (dgList.Columns.Contains("colRelateID"))
                                    dgList.Columns["colRelateID"].Visible = false;
                                if (dgList.Columns.Contains("colScanType"))
                                    dgList.Columns["colScanType"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            }
                        }

                    }
                RefreshMe();
            }
        }

        public ToolStripItemDisplayStyle DisplayStyle
        {
            get { return m_DisplayStyle; }
            set { m_DisplayStyle = value; SetProperties(); }
        }

        public ToolStripRenderMode RenderMode
        {
            get { return m_RenderMode; }
            set { m_RenderMode = value; SetProperties(); }
        }

        public DataGridViewDoubleBuffered DataGridControl
        {
            get { return dgList; }
            // The setter only swaps the reference; the new grid is not added to the layout here.
            set { dgList = value; }
        }

        public DataGridViewColumnCollection DataGridColumnCollection
        {
            get { return dgList.Columns; }
        }

        public ToolStrip ToolStripControl
        {
            get { return this.tsMenu; }
            set { tsMenu = value; }
        }

        public StatusStrip StatusStripControl
        {
            get { return this.ss; }
            set { ss = value; }
        }

        public string SelectionCriteria
        {
            // Null while no collection exists; otherwise the current criteria, which the Add
            // handler may have widened with OR ID clauses.
            get { return m_Collection == null ? null : m_Collection.Criteria; }
        }

        public ObjectSelectionTypes SelectionTypes
        {
            get { return _selectionType; }
            set { _selectionType = value; }
        }
        #endregion

        #region Helper Methods

        private void tsmFilterVisible_Click(object sender, EventArgs e)
        {
            FilterVisible = !m_FilterVisible;
        }

        private void tsmFilterClear_Click(object sender, EventArgs e)
        {
            // Clears the filter, then searches again so the grid matches the cleared filter.
            m_filterControl.ClearFilter();
            FindObjects();
        }

        #endregion
        #region tsbAdd_Click
        /// <summary>
        /// Reloads the scanner SDK on each click by unloading it first; if LoadSDK fails nothing
        /// else happens, and an empty scanner name is reported as not found. The scan dialog gets
        /// bounds at (500, 100), 465 by 282, and only an OK result refreshes the list.
        /// </summary>
        private void tsbAddScan_Click(object sender, EventArgs e)
        {
            Scanner scanner = new Scanner();
            
            scanner.UnLoadSdk();
            if (scanner.LoadSDK())
            {
               
                if (scanner.GetScannerName() != String.Empty)
                {
                    ScannerForm frm = new ScannerForm();
                    Point locationPoint = new Point(500, 100);
                    frm.BoundsEx = new Rectangle(locationPoint,
                        new Size(465,282));
                    DialogResult Result = frm.ShowDialog(this);
                    if (Result == DialogResult.OK)
                        FindObjects();


                }
                else
                {
                    MessageBox.Show("Scanner not found!", "Scanner", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// Adds a record of the current kind. Media go through a FileSaver dialog tied to the
        /// parent and refresh on OK; VIN data are refused with a message. Other kinds, including
        /// the CashDrawer branch, which runs the same steps, open Editor.AddNewObject, passing the
        /// parent only when it exists and is saved.
        /// </summary>
        private void tsbAdd_Click(object sender, EventArgs e)
        {
            // Returns unless permission equals Permissions.Full.
            if (permission != Permissions.Full
                && permission != Permissions.Full)
                return;

            // reset objects cached
            DBAccess.UseCachedObjects = false;
            if (m_objectType == Editors.Media)
            {
                FileSaver fileSaver = new FileSaver();
                fileSaver.ParentObject = this.ParentObject;
                DialogResult result = fileSaver.ShowDialog();
                if (result == DialogResult.OK)
                    FindObjects();
            }
            else if (m_objectType == Editors.VINData)
            {
                MessageBox.Show("Purchasing of a vehicle must be done through a ticket.", "Add Vehicle", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                if (m_objectType == Editors.CashDrawer)
                {
                    PersistentObject i = (PersistentObject)Editor.AddNewObject(m_objectType, this.ParentForm, m_ParentObject != null && !m_ParentObject.IsNew ? m_ParentObject : null);
                    // When an object comes back, the collection is emptied and its criteria
                    // widened so the new row joins the current results: criteria "Status = 1" with
                    // new ID 57 becomes "Status = 1 OR  ID = 57", and empty criteria becomes " ID
                    // = 57". The list is then reread ordered by ID, rebound to the grid and the
                    // totals updated.
                    if (i != null)
                    {
                        this.FindForm().Refresh();
                        m_Collection.Clear();
                        m_Collection.Criteria += (m_Collection.Criteria.Length > 0 ? " OR " : string.Empty) + " ID = " + i.ID.ToString();
                        if (ObjectType == Editors.OrdersView)
                            m_Collection.OrderBy = "ID DESC";
                        else
                            m_Collection.OrderBy = "ID ASC";
                        m_Collection.ReadCollection(false);
                        dgList.DataSource = m_Collection.TableValue;
                        FindObjectsDisplayTotals();
                    }
                }
                else
                {
                    PersistentObject i = (PersistentObject)Editor.AddNewObject(m_objectType, this.ParentForm, m_ParentObject != null && !m_ParentObject.IsNew ? m_ParentObject : null);
                    // Same steps as the CashDrawer branch; order lists sort by ID descending so
                    // the new order comes first, other kinds ascending.
                    if (i != null)
                    {
                        this.FindForm().Refresh();
                        m_Collection.Clear();
                        m_Collection.Criteria += (m_Collection.Criteria.Length > 0 ? " OR " : string.Empty) + " ID = " + i.ID.ToString();
                        if (ObjectType == Editors.OrdersView)
                            m_Collection.OrderBy = "ID DESC";
                        else
                            m_Collection.OrderBy = "ID ASC";
                        m_Collection.ReadCollection(false);
                        dgList.DataSource = m_Collection.TableValue;
                        FindObjectsDisplayTotals();
                    }
                }
        }
        #endregion

        #region tsbFind_Click
        /// <summary>
        /// Changing the type combo rebuilds the collection and grid setup through RefreshMe.
        /// </summary>
        private void CboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshMe();
        }
        /// <summary>
        /// In image-only toolbar mode, projects first open the Selector dialog for this control and
        /// its parent; the list search runs afterwards in every case.
        /// </summary>
        private void tsbFind_Click(object sender, EventArgs e)
        {
            if (DisplayStyle == ToolStripItemDisplayStyle.Image && ObjectType == Editors.Projects)
                Selector.ShowSelector(ObjectType, this, m_ParentObject, true, true, true);

            FindObjects();
        }
        #endregion

    }
}
