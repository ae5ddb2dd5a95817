/*
 * Builds a two-pane split container that docks into a parent control and can hold an order editor
 * control in each pane, either fixed at construction or, in designer mode, chosen and rearranged
 * by the user. The full constructor places the panel and an optional Splitter in the parent, names
 * both panes, and fills them through GetControlByType. In designer mode a context menu shared by
 * both panes lets the user nest new dock panels inside a pane, swap or clear a pane's editor,
 * remove the container, or pass save and load requests to the hosting OrderEditorDockForm. The two
 * editor-type fields record what each pane holds, so the host can read the layout back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelreTia.Common.Editors
{
	public class OrderDockPanel : SplitContainer
	{
	    /// <summary>
	    /// Created only when the dock style is not Fill; miDeleteCont_Click removes it from the
	    /// parent together with this panel.
	    /// </summary>
	    private Splitter sp = null;

		/// <summary>
		/// Editor kinds currently recorded for Panel1 and Panel2; None means the pane has no
		/// editor, and the context menu handlers update these when the user picks or removes an
		/// editor.
		/// </summary>
		private OrderEditorControls m_OrderEditorControlType1 = OrderEditorControls.None;
		private OrderEditorControls m_OrderEditorControlType2 = OrderEditorControls.None;
		/// <summary>
		/// Set only by the constructor; a later combo pick puts its new control straight into the
		/// pane and does not update these fields.
		/// </summary>
		private UserControl m_OrderEditorControl1 = null;
		private UserControl m_OrderEditorControl2 = null;
		/// <summary>
		/// Rebuilt by LoadCustomFields each time a CustomFields editor is requested, then passed to
		/// that editor's constructor.
		/// </summary>
		private BusinessObjects.GenericCollection m_Collection;

		/// <summary>
		/// Chosen once in the constructor; it controls the context menu, the black splitter
		/// drawing, the title asterisk and whether new editors get DisableInputControls(true).
		/// </summary>
		private bool m_IsDesigner = false;
		/// <summary>
		/// Read by GetMenuStrip to enable "Delete layout from database", so it affects the menu
		/// only when set before the menu is built in the constructor.
		/// </summary>
		private bool m_LoadedFromDatabase = false;

		/// <summary>
		/// Returns the editor placed in Panel1 by the constructor, or null when that pane started
		/// empty.
		/// </summary>
		public UserControl OrderEditorControl1 
		{
			get{return m_OrderEditorControl1;}
		}

		public UserControl OrderEditorControl2 
		{
			get{return m_OrderEditorControl2;}
		}

		/// <summary>
		/// Setting this only records the type; it neither creates nor replaces the control in the
		/// pane.
		/// </summary>
		public OrderEditorControls OrderEditorControlType1 
		{
			get{return m_OrderEditorControlType1;}
			set{m_OrderEditorControlType1 = value;}
		}

		public OrderEditorControls OrderEditorControlType2
		{
			get{return m_OrderEditorControlType2;}
			set{m_OrderEditorControlType2 = value;}
		}

		public bool LoadedFromDatabase
		{
			get{return m_LoadedFromDatabase;}
			set{m_LoadedFromDatabase = value;}
		}
	
		/// <summary>
		/// The parent must already sit on a form when isDesigner is true, because the final block
		/// calls FindForm() on this panel after it has been added to that parent.
		/// </summary>
		public OrderDockPanel(Control parent, Orientation orientation, DockStyle dock, string panel1Name, string panel2Name, OrderEditorControls editorControl1, OrderEditorControls editorControl2, bool isDesigner, bool isLoadedFromDatabase)
		{
            this.DoubleBuffered = true;

			m_IsDesigner = isDesigner;
			m_LoadedFromDatabase = isLoadedFromDatabase;
			// Container and default pane names are built from the current time, so they differ
			// only when created at different times.
			Name = "S" + DateTime.Now.ToString();          
            Orientation = orientation;
			Dock = dock;
			
			// Panel events
			SplitterMoved += new SplitterEventHandler(OrderDockPanel_SplitterMoved);
			// Both handlers act only in designer mode, repainting the splitter bar black and
			// marking the form title as changed.
			Resize += new EventHandler (OrderDockPanel_Resize);
			
			// Panel properties
			TabStop = false;
			
			// Added first and then moved to index 0; WinForms docks the control at index 0 last,
			// so this panel takes its docked edge after the parent's existing children.
			parent.Controls.Add(this);
			parent.Controls.SetChildIndex(this, 0);

			// A Fill panel takes all remaining space and needs no Splitter; the Top and Bottom
			// styles get one so the user can resize the docked area.
			if (dock != DockStyle.Fill)
			{
				sp = new Splitter();
				sp.Dock = dock; 
				if (isDesigner) sp.BackColor = Color.Black;
			
				parent.Controls.Add(sp);
				// Moving the splitter to index 0 after this panel places it on the inner side of
				// the panel, between it and the space left to later controls.
				parent.Controls.SetChildIndex(sp, 0);
			}

			// Both panes share one menu; its handlers find the clicked pane through
			// ContextMenuStrip.SourceControl.
			if (m_IsDesigner) Panel1.ContextMenuStrip = Panel2.ContextMenuStrip = GetMenuStrip();
			
			// An empty name gets a "P1" or "P2" prefix; miCombo_SelectedIndexChanged and
			// miDeleteType_Click rely on "P1" in the name to tell the first pane from the second.
			Panel1.Name = (panel1Name == string.Empty ? "P1" + DateTime.Now.ToString() : panel1Name);
			
			// Adding one second makes the default Panel2 timestamp differ from Panel1's even when
			// both are named in the same instant.
			Panel2.Name = (panel2Name == string.Empty ? "P2" + DateTime.Now.AddSeconds(1).ToString() : panel2Name);
			

			// None skips creation because GetControlByType has no case for it and would have no
			// control to dock.
			if (editorControl1 != OrderEditorControls.None)
			{
				OrderEditorControlType1 =  editorControl1;
				// Layout is suspended while the editor is added so the pane lays out once, after
				// the Fill-docked control is in place.
				Panel1.SuspendLayout();
				m_OrderEditorControl1 = GetControlByType(editorControl1); 
				Panel1.Controls.Add(m_OrderEditorControl1);

				Panel1.ResumeLayout();
			}

			if (editorControl2 != OrderEditorControls.None)
			{
	            Panel2.SuspendLayout();
				OrderEditorControlType2 = editorControl2;
				m_OrderEditorControl2 = GetControlByType(editorControl2); 
				Panel2.Controls.Add(m_OrderEditorControl2);

				Panel2.ResumeLayout();
			}

			if (m_IsDesigner) 
				{
						// TrimEnd followed by one added "*" keeps exactly one trailing asterisk no
						// matter how many edits occur, for example "Layout*" stays "Layout*".
						this.FindForm().Text = this.FindForm().Text.TrimEnd('*') + "*";
						// The host's red background shows through any area the dock panels leave
						// uncovered, while this panel resets its own background to the normal
						// control color.
						this.Parent.BackColor = Color.Red;
						this.BackColor = System.Drawing.SystemColors.Control;
				}
		}

		/// <summary>
		/// Designer-mode shortcut used by the context menu: auto-named panes, no editors, and not
		/// marked as loaded from the database.
		/// </summary>
		public OrderDockPanel(Control parent, Orientation orientation, DockStyle dock) : this(parent, orientation, dock, string.Empty, string.Empty, OrderEditorControls.None, OrderEditorControls.None, true, false)
		{
			
		}

		#region Control Events

		private void OrderDockPanel_Resize(object sender, EventArgs e)
		{
			if (m_IsDesigner) 
				{
						this.FindForm().Text = this.FindForm().Text.TrimEnd('*') + "*";
						// Draws straight onto the control surface so the black bar appears at once
						// at the new SplitterRectangle after a resize.
						this.CreateGraphics().FillRectangle(Brushes.Black, SplitterRectangle);

				}
		}

		private void OrderDockPanel_SplitterMoved(object sender, SplitterEventArgs e)
		{
			if (m_IsDesigner) 
			{
				this.FindForm().Text = this.FindForm().Text.TrimEnd('*') + "*";
                this.CreateGraphics().FillRectangle(Brushes.Black, SplitterRectangle);
			}
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{    
			// In designer mode every paint fills the splitter bar black so the pane boundary stays
			// visible.
			if (m_IsDesigner)e.Graphics.FillRectangle(Brushes.Black, SplitterRectangle);        
		}

		#endregion

		#region Context Menu Events

		/// <summary>
		/// The menu item's Owner is the shared ContextMenuStrip, and its SourceControl is the pane
		/// that was right-clicked, which becomes the parent of the new nested designer panel.
		/// </summary>
		private void miVertTop_Click(object sender, EventArgs e)
		{
			// The new panel attaches itself to the parent in its constructor, so the local
			// variable is not needed afterwards.
			OrderDockPanel od = new OrderDockPanel((((sender as ToolStripDropDownItem).Owner as ContextMenuStrip)).SourceControl, Orientation.Vertical, DockStyle.Top);		
		}

		private void miVertBot_Click(object sender, EventArgs e)
		{
			OrderDockPanel od = new OrderDockPanel((((sender as ToolStripDropDownItem).Owner as ContextMenuStrip)).SourceControl, Orientation.Vertical, DockStyle.Bottom);
		}

		private void miVertFill_Click(object sender, EventArgs e)
		{
			OrderDockPanel od = new OrderDockPanel((((sender as ToolStripDropDownItem).Owner as ContextMenuStrip)).SourceControl, Orientation.Vertical, DockStyle.Fill);
		}
		
		private void miHorizTop_Click(object sender, EventArgs e)
		{
			OrderDockPanel od = new OrderDockPanel((((sender as ToolStripDropDownItem).Owner as ContextMenuStrip)).SourceControl, Orientation.Horizontal, DockStyle.Top);
		}

		private void miHorizBot_Click(object sender, EventArgs e)
		{
            OrderDockPanel od = new OrderDockPanel((((sender as ToolStripDropDownItem).Owner as ContextMenuStrip)).SourceControl, Orientation.Horizontal, DockStyle.Bottom);
		}

		private void miHorizFill_Click(object sender, EventArgs e)
		{
			OrderDockPanel od = new OrderDockPanel((((sender as ToolStripDropDownItem).Owner as ContextMenuStrip)).SourceControl, Orientation.Horizontal, DockStyle.Fill);
		}

		/// <summary>
		/// Swaps the editor shown in the right-clicked pane for the one chosen in the combo and
		/// records its type in the matching field.
		/// </summary>
		private void miCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// menu_Opening resets SelectedIndex to -1, which raises this event again; that reset
			// is ignored here.
			if ((sender as ToolStripComboBox).SelectedIndex == -1) return;

			Control parent = (((sender as ToolStripComboBox).Owner as ContextMenuStrip)).SourceControl;
			Control control = null;
			
			// Panes whose name lacks "P1" are treated as Panel2, so a custom pane name must keep
			// the "P1" convention for this to pick the first pane.
			if (parent.Name.Contains("P1"))
			{
				// The combo position is cast straight to the enum, so the item order in
				// GetMenuStrip must match the enum's numeric values; for example, position 0
				// becomes whatever enum member has value 0.
				m_OrderEditorControlType1 = (OrderEditorControls) (sender as ToolStripComboBox).SelectedIndex;
				control = GetControlByType(m_OrderEditorControlType1);
			}
			else
			{
				m_OrderEditorControlType2 = (OrderEditorControls) (sender as ToolStripComboBox).SelectedIndex;
				control = GetControlByType(m_OrderEditorControlType2);
			}

			// Clearing first leaves the pane with exactly one editor, the new one.
			parent.Controls.Clear();
			parent.Controls.Add(control);
            (((sender as ToolStripComboBox).Owner as ContextMenuStrip)).Hide();
			this.FindForm().Text = this.FindForm().Text.TrimEnd('*') + "*";
		}
		
		/// <summary>
		/// Empties the right-clicked pane and sets its recorded type back to None, using the same
		/// "P1" name test as the combo handler.
		/// </summary>
		private void miDeleteType_Click(object sender, EventArgs e)
		{
			Control parent = (((sender as ToolStripDropDownItem).Owner) as ContextMenuStrip).SourceControl;
			if (parent.Name.Contains("P1"))
				m_OrderEditorControlType1 = OrderEditorControls.None;
			else
				m_OrderEditorControlType2 = OrderEditorControls.None;
						
			parent.Controls.Clear();	
			
		}

		/// <summary>
		/// SourceControl is a pane, its Parent is the dock panel that owns that pane, and that
		/// panel's Parent is the host control, from which this instance's splitter and the dock
		/// panel are both removed.
		/// </summary>
		private void miDeleteCont_Click(object sender, EventArgs e)
		{
			Control parent = (((sender as ToolStripDropDownItem).Owner) as ContextMenuStrip).SourceControl;
			if (sp != null) parent.Parent.Parent.Controls.Remove(sp);
			parent.Parent.Parent.Controls.Remove(parent.Parent);
		
		}

		/// <summary>
		/// Save and load entries forward to public handlers on the host form, so the form holding
		/// this panel must be an OrderEditorDockForm.
		/// </summary>
		private void miSave_Click(object sender, EventArgs e)
		{
			OrderEditorDockForm form = (((sender as ToolStripDropDownItem).Owner) as ContextMenuStrip).SourceControl.FindForm() as OrderEditorDockForm;
			form.saveLayoutToolStripMenuItem_Click(sender,e);
		}

		private void miSaveToDatabase_Click(object sender, EventArgs e)
		{
			OrderEditorDockForm form = (((sender as ToolStripDropDownItem).Owner) as ContextMenuStrip).SourceControl.FindForm() as OrderEditorDockForm;
			form.saveToDatabaseLayoutToolStripMenuItem_Click(sender,e);
		}

		private void miLoadToDatabase_Click(object sender, EventArgs e)
		{
			OrderEditorDockForm form = (((sender as ToolStripDropDownItem).Owner) as ContextMenuStrip).SourceControl.FindForm() as OrderEditorDockForm;
			form.loadLayoutFromDatabaseToolStripMenuItem_Click(sender,e);
		}

		private void miDeleteFromDatabase_Click(object sender, EventArgs e)
		{
			OrderEditorDockForm form = (((sender as ToolStripDropDownItem).Owner) as ContextMenuStrip).SourceControl.FindForm() as OrderEditorDockForm;
			form.deleteFromDatabaseLayoutToolStripMenuItem_Click(sender,e);
		}

		private void miLoad_Click(object sender, EventArgs e)
		{
			OrderEditorDockForm form = (((sender as ToolStripDropDownItem).Owner) as ContextMenuStrip).SourceControl.FindForm() as OrderEditorDockForm;
			form.loadLayoutToolStripMenuItem_Click(sender,e);
		}

		/// <summary>
		/// Resets the editor combo each time the menu opens so it shows its prompt and a repeated
		/// choice of the same editor still fires SelectedIndexChanged.
		/// </summary>
		private void menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{

			// Item 10 is the combo: three vertical entries, a separator, three horizontal entries,
			// a separator, "Remove container" and another separator fill positions 0 to 9. Any
			// error here is ignored and the menu still opens.
			try
			{
				((sender as ContextMenuStrip).Items[10] as ToolStripComboBox).DropDownWidth = 200 ;
				((sender as ContextMenuStrip).Items[10] as ToolStripComboBox).SelectedIndex = -1;
				((sender as ContextMenuStrip).Items[10] as ToolStripComboBox).Text = "Add object editor"  ;
			}
			catch{}
		}

		#endregion

		#region Designer methods

		/// <summary>
		/// Builds the designer menu in a fixed order; menu_Opening finds the combo by position, so
		/// inserting or removing items before it shifts that index.
		/// </summary>
		private ContextMenuStrip GetMenuStrip()
		{
			ContextMenuStrip menu = new ContextMenuStrip();

			ToolStripMenuItem miVertTop = new ToolStripMenuItem("Vertical top");
			miVertTop.Click += new EventHandler(miVertTop_Click);			
			menu.Items.Add(miVertTop);	
			
			ToolStripMenuItem miVertBot = new ToolStripMenuItem("Vertical bottom");
			miVertBot.Click += new EventHandler(miVertBot_Click);			
			menu.Items.Add(miVertBot);	
			
			ToolStripMenuItem miVertFill = new ToolStripMenuItem("Vertical fill");
			miVertFill.Click += new EventHandler(miVertFill_Click);			
			menu.Items.Add(miVertFill);	
			
			ToolStripSeparator line1 = new ToolStripSeparator();
			menu.Items.Add(line1);
			
			ToolStripMenuItem miHorizTop = new ToolStripMenuItem("Horizontal top");
			miHorizTop.Click += new EventHandler(miHorizTop_Click);			
			menu.Items.Add(miHorizTop);	
			
			ToolStripMenuItem miHorizBot = new ToolStripMenuItem("Horizontal bottom");
			miHorizBot.Click += new EventHandler(miHorizBot_Click);			
			menu.Items.Add(miHorizBot);	
			
			ToolStripMenuItem miHorizFill = new ToolStripMenuItem("Horizontal fill");
			miHorizFill.Click += new EventHandler(miHorizFill_Click);			
			menu.Items.Add(miHorizFill);	
			
			ToolStripSeparator line2= new ToolStripSeparator();
			menu.Items.Add(line2);

			ToolStripMenuItem miDeleteCont= new ToolStripMenuItem("Remove container");
			miDeleteCont.Click += new EventHandler(miDeleteCont_Click);			
			menu.Items.Add(miDeleteCont);
			
			ToolStripSeparator line3 = new ToolStripSeparator();
			menu.Items.Add(line3);

			ToolStripComboBox comboEditors = new ToolStripComboBox();
			comboEditors.Text = "Add object editor"  ;
			// Each item name comes from Enum.GetName, and its position is later cast back to the
			// enum in miCombo_SelectedIndexChanged.
			comboEditors.MaxDropDownItems = 15;
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.General));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.Vehicle));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.Customer));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.Project));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.CustomerInvoiced));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.Haulier));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.Notes));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.DeliveryNotes));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.County));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.Lines));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.TransportZone));
            comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.Supplier));
            comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.ProjectOrderedQuantity));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.Notes2));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.ProjectSupplier));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.ProjectSupplierOrderedQuantity));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.Line));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.LocationFrom));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.LocationTo));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.ExternalOrder));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.LineContainers));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.TransportRoute));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.PaymentCard));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.OrderInvoiceShippingNote));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.SignaturePad));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.Scan));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.MediaPreview));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.CameraView));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.FingerprintView));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.FingerprintView2));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.OrderTrailer));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.ScrapLines));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.CustomFields));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.Storage));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.DriversLicenseView));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.ProductLimit));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.SimpleProject));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.Peldaria));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.HazardousWaste));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.Synevel));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.ScanCTC));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.ScanProfessionalLicense));
			comboEditors.Items.Add(Enum.GetName(typeof(OrderEditorControls), OrderEditorControls.ScannedDocuments));


			// Starting with no selection lets the first real pick raise SelectedIndexChanged.
			comboEditors.SelectedIndex = -1;
			comboEditors.SelectedIndexChanged += new EventHandler(miCombo_SelectedIndexChanged);

			menu.Items.Add(comboEditors);

			ToolStripMenuItem miDeleteType = new ToolStripMenuItem("Remove object editor");
			miDeleteType.Click += new EventHandler(miDeleteType_Click);			
			menu.Items.Add(miDeleteType);	
			
			ToolStripSeparator line4 = new ToolStripSeparator();
			menu.Items.Add(line4);

			ToolStripMenuItem miSaveToDatabase = new ToolStripMenuItem("Save layout to database...");
			miSaveToDatabase.Click  += new EventHandler(miSaveToDatabase_Click);			
			menu.Items.Add(miSaveToDatabase);	
			
			ToolStripMenuItem miLoadToDatabase = new ToolStripMenuItem("Load layout from database...");
			miLoadToDatabase.Click  += new EventHandler(miLoadToDatabase_Click);			
			menu.Items.Add(miLoadToDatabase);	
			
			
			ToolStripMenuItem miDeleteFromDatabase= new ToolStripMenuItem("Delete layout from database");
			miDeleteFromDatabase.Click += new EventHandler(miDeleteFromDatabase_Click);			
			menu.Items.Add(miDeleteFromDatabase);			
			// Fixed when the menu is built, so changing LoadedFromDatabase later does not change
			// this item.
			miDeleteFromDatabase.Enabled = m_LoadedFromDatabase;

			
			ToolStripSeparator line5 = new ToolStripSeparator();
			menu.Items.Add(line5);

			ToolStripMenuItem miSave= new ToolStripMenuItem("Save layout to file...");
			miSave.Click += new EventHandler(miSave_Click);				
			menu.Items.Add(miSave);				
			
			ToolStripMenuItem miLoad= new ToolStripMenuItem("Load layout from file...");
			miLoad.Click += new EventHandler(miLoad_Click);				
			menu.Items.Add(miLoad);		

			menu.Opening +=new System.ComponentModel.CancelEventHandler(menu_Opening);	
			
			return menu;
		}

		/// <summary>
		/// Creates the editor for one enum value, disables its input in designer mode and docks it
		/// to fill its pane; callers must not pass None or any value without a case, since control
		/// is still null at the final Dock assignment.
		/// </summary>
		private UserControl GetControlByType(OrderEditorControls controlType)
		{
			UserControl control = null;
			
			switch(controlType)
			{
				case OrderEditorControls.General:
					control = new OrderGeneral();
					if (m_IsDesigner) (control as OrderGeneral).DisableInputControls(true);
					break;
				case OrderEditorControls.Vehicle:
					control = new OrderVehicle();
					if (m_IsDesigner) (control as OrderVehicle).DisableInputControls(true);
					break;
				case OrderEditorControls.Customer:
					control = new OrderCustomer();
					if (m_IsDesigner) (control as OrderCustomer).DisableInputControls(true);
					break;
				case OrderEditorControls.Supplier:
					control = new OrderSupplier();
					if (m_IsDesigner) (control as OrderSupplier).DisableInputControls(true);
					break;
				case OrderEditorControls.Project:
					control = new OrderProject();
					if (m_IsDesigner) (control as OrderProject).DisableInputControls(true);
					break;
				case OrderEditorControls.ProjectOrderedQuantity:
					control = new OrderProjectOrderedQuantity();
					if (m_IsDesigner) (control as OrderProjectOrderedQuantity).DisableInputControls(true);
					break;
				case OrderEditorControls.ProjectSupplierOrderedQuantity:
					control = new OrderProjectSupplierOrderedQuantity();
					if (m_IsDesigner) (control as OrderProjectSupplierOrderedQuantity).DisableInputControls(true);
					break;
				case OrderEditorControls.ProjectSupplier:
					control = new OrderProjectSupplier();
					if (m_IsDesigner) (control as OrderProjectSupplier).DisableInputControls(true);
					break;
				case OrderEditorControls.CustomerInvoiced:
					control = new OrderCustomerInvoiced();
					if (m_IsDesigner) (control as OrderCustomerInvoiced).DisableInputControls(true);
					break;
				case OrderEditorControls.Haulier:
					control = new OrderHaulier();
					if (m_IsDesigner) (control as OrderHaulier).DisableInputControls(true);
					break;
				case OrderEditorControls.Notes:
					control = new OrderNotes();
					if (m_IsDesigner) (control as OrderNotes).DisableInputControls(true);
					break;
				case OrderEditorControls.Notes2:
					control = new OrderNotes2();
					if (m_IsDesigner) (control as OrderNotes2).DisableInputControls(true);
					break;
				case OrderEditorControls.DeliveryNotes:
					control = new OrderDeliveryNotes();
					if (m_IsDesigner) (control as OrderDeliveryNotes).DisableInputControls(true);
					break;
				case OrderEditorControls.County:
					control = new OrderCounty();
					if (m_IsDesigner) (control as OrderCounty).DisableInputControls(true);
					break;
				case OrderEditorControls.Lines:
					control = new OrderLinesList();
						// In designer mode the lines list gets a new Order tied to the current
						// department and one added line before input is disabled, so the list has
						// data to display in the layout.
						if (m_IsDesigner)
						{
							(control as OrderLinesList).Order = new BusinessObjects.Order();
							(control as OrderLinesList).Order.Department = BusinessObjects.BOLibrary.CurrentDepartment;
							(control as OrderLinesList).AddNewOrderLine(true);
							(control as OrderLinesList).DisableInputControls(true);
						}
					break;
				case OrderEditorControls.TransportZone:
					control = new OrderTransportZone();
					if (m_IsDesigner) (control as OrderTransportZone).DisableInputControls(true);
					break;
				case OrderEditorControls.TransportRoute:
					control = new OrderTransportRoute();
					if (m_IsDesigner) (control as OrderTransportRoute).DisableInputControls(true);
					break;
				case OrderEditorControls.PaymentCard:
					control = new OrderPaymentCard();
					if (m_IsDesigner) (control as OrderPaymentCard).DisableInputControls(true);
					break;

				// The Line kind maps to OrderLinesListEx, a different class from the Lines kind
				// above.
				case OrderEditorControls.Line:
					control = new OrderLinesListEx();
						if (m_IsDesigner) (control as OrderLinesListEx).DisableInputControls(true);
					break;
				case OrderEditorControls.LineContainers:
					control = new OrderLinesListEx2();
						// Same designer setup as the Lines case: a new Order for the current
						// department with one added line, then input disabled.
						if (m_IsDesigner)
						{
							(control as OrderLinesListEx2).Order = new BusinessObjects.Order();
							(control as OrderLinesListEx2).Order.Department = BusinessObjects.BOLibrary.CurrentDepartment;
							(control as OrderLinesListEx2).AddNewOrderLine(true);
							(control as OrderLinesListEx2).DisableInputControls(true);
						}
					break;

				case OrderEditorControls.LocationFrom:
					control = new OrderLocationFrom();
					if (m_IsDesigner) (control as OrderLocationFrom).DisableInputControls(true);
					break;
				case OrderEditorControls.LocationTo:
					control = new OrderLocationTo();
					if (m_IsDesigner) (control as OrderLocationTo).DisableInputControls(true);
					break;
				case OrderEditorControls.ExternalOrder:
					control = new OrderExternalOrder();
					if (m_IsDesigner) (control as OrderExternalOrder).DisableInputControls(true);
					break;
				case OrderEditorControls.OrderInvoiceShippingNote:
					control = new OrderInvoiceShippingNote();
					if (m_IsDesigner) (control as OrderInvoiceShippingNote).DisableInputControls(true);
					break;
				case OrderEditorControls.SignaturePad:
					control = new OrderSignature();
					if (m_IsDesigner) (control as OrderSignature).DisableInputControls(true);
					break;
				case OrderEditorControls.Scan:
					control = new OrderScan();
					if (m_IsDesigner) (control as OrderScan).DisableInputControls(true);
					break;
				case OrderEditorControls.ScannedDocuments:
					control = new OrderScannedDocuments();
					if (m_IsDesigner) (control as OrderScannedDocuments).DisableInputControls(true);
					break;
				case OrderEditorControls.DriversLicenseView:
					control = new OrderDriversLicenseView();
					if (m_IsDesigner) (control as OrderDriversLicenseView).DisableInputControls(true);
					break;
				case OrderEditorControls.MediaPreview:
					control = new OrderMediaPreview();
					if (m_IsDesigner) (control as OrderMediaPreview).DisableInputControls(true);
					break;
				case OrderEditorControls.CameraView:
					control = new OrderCamera();
					if (m_IsDesigner) (control as OrderCamera).DisableInputControls(true);
					break;
				case OrderEditorControls.FingerprintView:
					control = new OrderFingerprint();
					if (m_IsDesigner) (control as OrderFingerprint).DisableInputControls(true);
					break;
				case OrderEditorControls.FingerprintView2:
					control = new OrderFingerprint2();
					if (m_IsDesigner) (control as OrderFingerprint2).DisableInputControls(true);
					break;
				case OrderEditorControls.OrderTrailer:
					control = new OrderTrailer();
					if (m_IsDesigner) (control as OrderTrailer).DisableInputControls(true);
					break;
				case OrderEditorControls.ScrapLines:
					control = new OrderLinesListScrap();
					if (m_IsDesigner) (control as OrderLinesListScrap).DisableInputControls(true);
					break;
				// Custom fields are reloaded on every request and passed to the editor; unlike the
				// other cases, designer mode does not call DisableInputControls here.
				case OrderEditorControls.CustomFields:
						LoadCustomFields();
						control = new OrderCustomFields(m_Collection);
					break;
				case OrderEditorControls.Storage:
					control = new OrderStorage();
					if (m_IsDesigner) (control as OrderStorage).DisableInputControls(true);
					break;
				case OrderEditorControls.ProductLimit:
					control = new OrderProductLimit();
					if (m_IsDesigner) (control as OrderProductLimit).DisableInputControls(true);
					break;
				case OrderEditorControls.SimpleProject:
					control = new OrderSimpleProject();
					if (m_IsDesigner) (control as OrderSimpleProject).DisableInputControls(true);
					break;
				case OrderEditorControls.Peldaria:
					control = new OrderPeldaria();
					if (m_IsDesigner) (control as OrderPeldaria).DisableInputControls(true);
					break;
				case OrderEditorControls.Synevel:
					control = new OrderSynevel();
					if (m_IsDesigner) (control as OrderSynevel).DisableInputControls(true);
					break;
				case OrderEditorControls.ScanCTC:
					control = new OrderScanCTC();
					if (m_IsDesigner) (control as OrderScanCTC).DisableInputControls(true);
					break;
				case OrderEditorControls.HazardousWaste:
					control = new OrderHazardousWaste();
					if (m_IsDesigner) (control as OrderHazardousWaste).DisableInputControls(true);
					break;
				case OrderEditorControls.ScanProfessionalLicense:
					control = new OrderScanProfessionalLicense();
					if (m_IsDesigner) (control as OrderScanProfessionalLicense).DisableInputControls(true);
					break;
			}

			// Filling the pane lets the editor resize with the splitter.
			control.Dock = DockStyle.Fill;
			return control;

		}

		/// <summary>
		/// Replaces m_Collection with a fresh read of CustomFields filtered to the current
		/// department; for a department whose ID is 7 the criteria string is "DepartmentID = 7".
		/// </summary>
		private void LoadCustomFields()
		{
			m_Collection = new BusinessObjects.GenericCollection("CustomFields");
			m_Collection.Criteria = "DepartmentID = " + BusinessObjects.BOLibrary.CurrentDepartment.ID.ToString();
			m_Collection.ReadCollection(true);
		}
		#endregion
	}
}
