/*
 * Edits a Profile's name and remarks and, in a grid, its permission level for each module. Init
 * reads the modules and the profile-level permission rows, and BindData fills the grid from both.
 * The CellValueChanged handler keeps m_colProfilePermissions in step with the grid, adding a row
 * for any module that had none. Text and grid edits go through ObjectChanged, which copies the
 * fields into the profile and marks the parent form's title. SaveObject writes the profile, then
 * each permission row, then copies the new levels into the permission rows of users assigned this
 * profile.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using System.Linq;
using System.Collections.Generic;
namespace TelreTia.Common.Editors {
  public partial class ProfileEditorControl : TelreTia.Common.Editors.EditorControl {

		#region Fields

		#region Private

		private Profile m_profile;
		/// <summary>
		/// Profile-level permission rows; the grid handler changes or adds them in memory, and they
		/// are written only in SaveObject.
		/// </summary>
		private GenericCollection m_colProfilePermissions;
		/// <summary>
		/// Module rows that back the grid and supply the Module object for new permission rows.
		/// </summary>
		private GenericCollection m_colModules;
		private ListSortDirection m_SortDirection = ListSortDirection.Ascending;

		#endregion

		#region protected
		private TabControl tabProfile;
		private TabPage tpGeneral;
		private InputTextBox txtRemarks;
		private InputTextBox txtName;
		private Label lblRemarks;
		private Label lblName;
		private TabControl tabPermissions;
		private TabPage tpDepartmentPermissions;
		protected DataGridView dgvPermissions;
		private DataGridViewTextBoxColumn ID;

		#endregion
		#region public
		#endregion

		#endregion


		#region Constructor

		public ProfileEditorControl(object profile): base(profile) 
		{
			Init();
			// IsLoaded is set only after Init, so TextChanged events raised while the control is
			// built are ignored by ObjectChanged.
			IsLoaded = true;
		}

		#endregion

		#region Methods

		#region Private

		private void Init() 
		{
      InitializeComponent();

      m_profile = (Profile)this.EditedObject;

			#region DataGridView, popunjavanje i configuracija
			dgvPermissions.AutoGenerateColumns = false;

			// These columns come after the designer's hidden ID column, so ModuleName sits at
			// index 1 and Permission at index 2; the event handlers rely on those indices.
			DataGridViewColumn colMN = new DataGridViewColumn();
			colMN.Name = "ModuleName";
			colMN.HeaderText = "Module";
			colMN.DataPropertyName = "Name";
			DataGridViewTextBoxCell _dgvc = new DataGridViewTextBoxCell();
			colMN.CellTemplate = _dgvc;
			colMN.ReadOnly = true;
			colMN.AutoSizeMode  = DataGridViewAutoSizeColumnMode.Fill;
			colMN.SortMode = DataGridViewColumnSortMode.Programmatic;
			dgvPermissions.Columns.Add(colMN);

			colMN = new DataGridViewComboBoxColumn();
			colMN.Name = "Permission";
			colMN.HeaderText = "Permission";
			colMN.DataPropertyName = "Permission";
			colMN.SortMode = DataGridViewColumnSortMode.Programmatic;
			DataGridViewComboBoxCell _dgvcb = new ACComboBoxCell();
			string[] _values = Enum.GetNames(typeof(Permissions));
			System.Collections.ArrayList items = new System.Collections.ArrayList();
			// Each item's value is the name's position in Enum.GetNames order, so the first name
			// gets 0 and the third gets 2; the cell value is later cast straight to Permissions.
			for(int i = 0;i < _values.Length;i++) 
			{
				items.Add(new ACComboBoxItem(i, _values[i]));
			}
			_dgvcb.DataSource = items;
			_dgvcb.ValueMember = "ItemValue";
			_dgvcb.DisplayMember = "ItemText";
			_dgvcb.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;

			colMN.CellTemplate = _dgvcb ;
			colMN.ReadOnly = false;
			dgvPermissions.Columns.Add(colMN);

			m_colModules = new GenericCollection("ModuleRestrictionsView");
			m_colModules.Criteria = "RecordDeleted=0";
			m_colModules.ReadCollection();

			m_colProfilePermissions = new GenericCollection("QuickProfilePermissions");
			// Only rows for this profile with no user and no department are read, which are the
			// profile's own levels.
			m_colProfilePermissions.Criteria = "RecordDeleted=0 AND ProfileID=" + m_profile.ID.ToString() + 
				" AND UserID IS NULL AND DepartmentID IS NULL";
			m_colProfilePermissions.ReadCollection();

			BindData();

			// The handler is attached after BindData, so the Permission values written during
			// binding neither add rows nor mark the form changed.
			dgvPermissions.CellValueChanged += new DataGridViewCellEventHandler(dgvPermissions_CellValueChanged);

			#endregion
		}

		#endregion

		#region Public

		public override void ObjectToControl()
		{
			txtName.Text	 = m_profile.Name;
			txtRemarks.Text  = m_profile.Remarks;
		}

		public override void ControlToObject()
		{
			m_profile.Name     = txtName.Text;
			m_profile.Remarks  = txtRemarks.Text;
		}

		private  void ObjectChanged(object sender, EventArgs e)
		{
			if(IsLoaded)
			{
				ControlToObject();
				// TrimEnd before appending keeps exactly one marker: both "Profile" and "Profile*"
				// become "Profile*".
				ParentForm.Text = ParentForm.Text.TrimEnd('*') + "*";
			}
		}


		private void BindData()
		{
			foreach(System.Data.DataRow dr in m_colModules.TableValue.Rows)
				dr["Name"] = Resources.ResourceManager.GetString(dr["Name"].ToString()) ?? dr["Name"];

			dgvPermissions.DataSource = null;
			dgvPermissions.DataSource = m_colModules.TableValue;
			// Hide ID Column: as narrow as the column allows (.NET raises 0 to MinimumWidth, Mono throws).
			dgvPermissions.Columns[0].Width = dgvPermissions.Columns[0].MinimumWidth;

			foreach(DataGridViewRow _row in dgvPermissions.Rows)
			{
				int _id = Convert.ToInt32(_row.Cells["ID"].Value);
				// The table's Permission value is the default and a matching profile row overrides
				// it; for example, module 7 with a table value of 0 and a profile row of 2 shows
				// 2.
				int _p = Convert.ToInt32(_row.Cells["Permission"].Value);

				foreach(ProfilePermission _permission in m_colProfilePermissions)
				{
					if(_permission.Module.ID == _id)
					{
						_p = (int)_permission.Permission;
						break;
					}
				}

				_row.Cells["Permission"].Value = _p;
			}
			// The initial sort is by module name ascending, and m_SortDirection is still
			// Ascending, so the first header click sorts descending.
			dgvPermissions.Sort(dgvPermissions.Columns[1], ListSortDirection.Ascending);
		}

		public override bool SaveObject()
		{
			bool _ret = false;
			
			_ret = base.SaveObject();

			if(_ret)
			{
				foreach(ProfilePermission _permission in m_colProfilePermissions)
				{
					// Each row is pointed at m_profile before it is written, including rows that
					// the grid handler added.
					_permission.Profile = m_profile;
					_ret = _permission.Write();
					if(!_ret)
					{
						// The first failed write stops the loop, leaves the remaining rows
						// unwritten and makes SaveObject return false.
						break;
					}
				}

				// Runs only when the profile and every permission write succeeded.
				if(_ret)
					UpdateUsersUsingProfile();
			}

			return _ret;
		}

		/// <summary>
		/// Updates user profile permissions for users using this profile.
		/// </summary>
		private void UpdateUsersUsingProfile()
		{
			// Read all users that belongs to a current profile for which we change permissions
			var users = new GenericCollection("Users");
			users.Criteria = String.Format("ProfileID = {0}", m_profile.ID);
			users.ReadCollection();

			foreach (User _user in users)
			{
				var user_permissions = new GenericCollection("ProfilePermissions");
				user_permissions.Criteria = String.Format("UserID = {0}", _user.ID);
				user_permissions.ReadCollection();

				// copy of the profile permissions used to look up the new value for each module
				IEnumerable<ProfilePermission> profile_permissions = m_colProfilePermissions.ToList<ProfilePermission>();

				// Only rows the user already has are changed; a module with no profile row keeps
				// the user's value, and no rows are added.
				foreach (ProfilePermission permission in user_permissions)
				{
					ProfilePermission existing = profile_permissions
						.FirstOrDefault(p => p.Module.ID == permission.Module.ID);

					if (existing != null)
					{
						permission.Permission = existing.Permission;
					}
				}

				user_permissions.WriteCollection();
			}
		}

		#endregion

		#endregion

		#region Event Handlers

		private void dgvPermissions_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Column 2 is Permission; column 0 is the hidden ID and column 1 is the module name.
			if(e.ColumnIndex == 2)
			{
				// _notExists is set to true when a row for the module is found; while it stays
				// false, a new profile-level row is added with the module looked up in
				// m_colModules by "k" plus its ID.
				bool _notExists = false;
				Permissions _permission = (Permissions)Convert.ToInt32(dgvPermissions[e.ColumnIndex, e.RowIndex].Value);
				int _module = Convert.ToInt32(dgvPermissions.Rows[e.RowIndex].Cells[0].Value);

				foreach(ProfilePermission perm in m_colProfilePermissions)
				{
					if(perm.Module.ID == _module)
					{
						_notExists = true;
						perm.Permission = _permission;
						break;
					}
				}
				if (!_notExists)
					m_colProfilePermissions.Add(new ProfilePermission((Module)m_colModules["k"+_module], m_profile, null, null, _permission));

        // Marks the form as changed, the same way a text edit does.
        ObjectChanged(null, null);
			}
		}

		private void dgvPermissions_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Column 0 is the hidden ID column, so clicks on its header are ignored.
			if(e.ColumnIndex < 1) return;

			// All columns share one direction, so moving to another column continues the toggle
			// instead of restarting at Ascending.
			m_SortDirection = (m_SortDirection == ListSortDirection.Ascending) ? ListSortDirection.Descending : ListSortDirection.Ascending;

			dgvPermissions.Sort(dgvPermissions.Columns[e.ColumnIndex], m_SortDirection);
		}

		#endregion

		#region Override
		
		public override void UpdateLanguage()
		{
			tpGeneral.Text					= Resources.General;
			lblName.Text					= Resources.Name;
			lblRemarks.Text					= Resources.Remarks;
			tpDepartmentPermissions.Text	= Resources.Permissions;

			// Removing and then re-adding the same handler leaves exactly one subscription,
			// however often UpdateLanguage runs.
			dgvPermissions.CellValueChanged -= new DataGridViewCellEventHandler(dgvPermissions_CellValueChanged);

			dgvPermissions.Columns["ModuleName"].HeaderText = Resources.Module;
			dgvPermissions.Columns["Permission"].HeaderText = Resources.Permission;

			dgvPermissions.CellValueChanged += new DataGridViewCellEventHandler(dgvPermissions_CellValueChanged);
		}
		#endregion
    }
}
