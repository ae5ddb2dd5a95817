/*
 * A base user control that edits one persistent business object; subclasses override
 * ObjectToControl and ControlToObject, whose base versions throw. Setting IsLoaded runs the
 * customize hooks when it is set to true, then ObjectToControl, then clears the object's dirty
 * flag. SaveObject validates the whole control tree, writes the object, and only after a
 * successful write runs the side effects: a price-list email, a client balance update for new
 * payments, activity records, the ObjectSaved event and the change log.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.Exporter;
using TelreTia.Common.Localization;

namespace TelreTia.Common.Editors
{
	public class EditorControl : System.Windows.Forms.UserControl, IUICustomize
	{
		public EditorControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			InitializeComponent();
		}

		private object m_EditedObject = null;
		private object m_ParentObject = null;
		public event System.EventHandler ObjectSaved;
		/// <summary>
		/// Only the two-argument overload also stores a parent object.
		/// </summary>
		public EditorControl (object obj)
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			m_EditedObject = obj;
			InitializeComponent();
		}

		public EditorControl (object obj, object parentObj)
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			m_EditedObject = obj;
			m_ParentObject  = parentObj;
			InitializeComponent();
		}

		public virtual object EditedObject { get  { return m_EditedObject; } }

		public virtual void ObjectToControl()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public virtual void ControlToObject()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public virtual bool SaveObject()
		{
			// Taken before the write, and written at the end only when the save succeeds and the
			// log is not null.
			ChangeLog changes = BOLibrary.GetObjectChanges(EditedObject);

			// Read before Write so the later branches know whether the object was new before
			// saving. The edited object must be a PersistentObject, or this cast yields null and
			// the line throws.
			bool isnew = (m_EditedObject as PersistentObject).IsNew;
			// save object to db
			bool cond = ValidateInput() && (m_EditedObject as PersistentObject).Write();

			if (cond && m_EditedObject is PriceList)
				EDLibrary.SendPriceListUpdateEmail(m_EditedObject as PriceList);

			//update balance on client
			if (cond && isnew &&
				m_EditedObject as PersistentObject is Payment)
			{
				// The client is read fresh by ID and given the payment's Balance before being
				// written.
				Client cli = new Client();
				cli.Read((m_EditedObject as Payment).Client.ID);
				cli.Balance = (m_EditedObject as Payment).Balance;
				cli.Write();
			}

			// create Activity if save object is successful
			if (cond && ObjectSaved != null)
			{
				// Activities are recorded only when an ObjectSaved handler is attached. Type is 2
				// for a new object and 5 otherwise, and the same pattern repeats for vehicles and
				// projects.
				if (m_EditedObject as PersistentObject is Product)
				{
					Activities Act = new Activities();
					Act.RefNo = (int)DBAccess.GetNextRefNo("Activities", BOLibrary.CurrentDepartment);
					Act.UserID = EDLibrary.CurrentUser.ID;
					Act.ProductID = (m_EditedObject as Product).ID;
					if (isnew)
						Act.Type = 2;
					else
						Act.Type = 5;
					Act.Write();

					// Only for new products under the LPS application with the QBCheckLineItemsSDK
					// setting true. The product is re-read by ID before WriteQB, and any failure
					// only shows a message and leaves the result true.
					if (isnew 	&& BOLibrary.CurrentApplication == TelreTiaApps.LPS 
								&& Convert.ToBoolean( DBAccess.GetAppSetting("QBCheckLineItemsSDK", false, null, BOLibrary.CurrentDepartment, null).Value)) {
						try {
							Product prod = new Product();
							prod.Read((m_EditedObject as Product).ID);
							prod.WriteQB();
						}
						catch (Exception x) {
							MessageBox.Show(x.Message.ToString());
						}
					}
				}
				else if (m_EditedObject as PersistentObject is Vehicle)
				{
					Activities Act = new Activities();
					Act.RefNo = (int)DBAccess.GetNextRefNo("Activities", BOLibrary.CurrentDepartment);
					Act.UserID = EDLibrary.CurrentUser.ID;
					Act.VehicleID = (m_EditedObject as Vehicle).ID;
					if (isnew)
						Act.Type = 2;
					else
						Act.Type = 5;
					Act.Write();
				}
				else if (m_EditedObject as PersistentObject is Project)
				{
					Activities Act = new Activities();
					Act.RefNo = (int)DBAccess.GetNextRefNo("Activities", BOLibrary.CurrentDepartment);
					Act.UserID = EDLibrary.CurrentUser.ID;
					Act.ProjectID = (m_EditedObject as Project).ID;
					if (isnew)
						Act.Type = 2;
					else
						Act.Type = 5;
					Act.Write();
				}
			}

			if (cond && ObjectSaved != null)
				ObjectSaved(this, new EventArgs());
			if (cond && changes != null)
				changes.Write();

			return cond;
		}

		public virtual void RunExcelExporter()
		{
			MessageBox.Show("Editor Control:" + m_EditedObject.ToString());
		}

		public virtual void AdjustPriceListPrices()
		{
			MessageBox.Show("Editor Control:" + m_EditedObject.ToString());
		}

		public virtual bool ValidateInput() {
			return HasValidControls(this.Controls);
		}

		/// <summary>
		/// A control with children is checked only through its children. Every control is visited
		/// with no early exit; for example, a panel holding an invalid InputTextBox and a valid
		/// ACComboBox yields false.
		/// </summary>
		private bool HasValidControls(Control.ControlCollection container) {

			bool cond = true;
			foreach (Control c in container) {

				if(c.HasChildren){
					cond &= HasValidControls(c.Controls);
					continue;
				}

				if (c is InputTextBox) {
					if(!(c as InputTextBox).HasValidInput)
						cond = false;
				}
				else if (c is ACComboBox) {
					if (!(c as ACComboBox).HasValidSelection)
						cond = false;
				}
			}
			return cond;
		}

		private bool m_IsLoaded = false;
		protected bool IsLoaded
		{
			get { return m_IsLoaded; }
			set
			{

				// The hooks run only on true, but ObjectToControl and the dirty reset run for
				// either value.
				if (value)
				{
					UpdateMU();
					UpdatePrices();
					UpdateLanguage();
					UpdateSecurity();
				}
				ObjectToControl();
				(m_EditedObject as TelreTia.Common.DBEngine.PersistentObject).IsDirty = false;
				// Assigned last, so code run by ObjectToControl still sees the previous value.
				m_IsLoaded = value;
			}
		}

		public event MessageEventHandler ShowMessage;

		#region IUICustomize Members

		/// <summary>
		/// The base hooks do nothing; subclasses override the ones they need.
		/// </summary>
		public virtual void UpdateLanguage()
		{}

		public virtual void UpdateMU()
		{ }

		public virtual void UpdatePrices()
		{ }

		public virtual void UpdateSecurity()
		{}
		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // EditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EditorControl";
            this.Size = new System.Drawing.Size(163, 71);
            this.ResumeLayout(false);
		}

        #endregion
    }
}
