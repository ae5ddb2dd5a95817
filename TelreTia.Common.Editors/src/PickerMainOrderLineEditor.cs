/*
 * Wraps one order line in a dockable document window. The constructor builds an OrderEditorForm
 * and fills it with a WeighingEditorControl bound to the line and the current department. It then
 * titles the window from the line. Events from the inner control are raised again as this class's
 * own events, mostly with the edited object or the line as sender, so one owner can subscribe per
 * editor. Closing asks whether to save a dirty line, disposal of the window is reported through
 * ContentDisposed, and ShowOrderEditor makes the window visible.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors.Picker;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.DDL;

namespace TelreTia.Common.Editors
{
    public class PickerMainOrderLineEditor
	{
		private Content m_ContentEditor;
        private WeighingEditorControl m_WeighingEditorControl;
		private OrderLine m_EditedOrderLine;

		public event EventHandler ContentDisposed;
		public event EventHandler ObjectSaved;
        public event EventHandler ActiveOrderLineChanged;
        public event EventHandler ActiveOrderLineFinished;
        public event EventHandler WeightRequest;
        public event MessageEventHandler ShowMessage;

		public PickerMainOrderLineEditor(OrderLine orderLine)
		{
			m_EditedOrderLine = orderLine;

            m_ContentEditor = new OrderEditorForm();
			m_ContentEditor.AutoScaleDimensions = new System.Drawing.Size(0, 0);
			m_ContentEditor.ClientSize = new System.Drawing.Size(0, 0);
			// The window is limited to the document area: both the hint and the allowed states
			// name only the document state.
			m_ContentEditor.ShowHint = DockState.Document;
			m_ContentEditor.AllowedStates = ContentStates.Document;
			m_ContentEditor.Text = DateTime.Now.ToString();

			m_ContentEditor.Disposed += new System.EventHandler(m_ContentEditor_Disposed);
			m_ContentEditor.FormClosing += new FormClosingEventHandler(m_ContentEditor_FormClosing);
			m_ContentEditor.Layout += new System.Windows.Forms.LayoutEventHandler(m_ContentEditor_Layout);

			m_WeighingEditorControl = new WeighingEditorControl(m_EditedOrderLine, BOLibrary.CurrentDepartment);
			m_WeighingEditorControl.Dock = DockStyle.Fill;
			m_WeighingEditorControl.ObjectSaved += new EventHandler(EditorControl_ObjectSaved);
			m_WeighingEditorControl.WeightRequest += new EventHandler(m_OrderEditorControl_WeightRequest);
            m_WeighingEditorControl.Enter += new EventHandler(m_OrderEditorControl_Enter);
            // Entering the control and a change of its order line go to the same handler, so
            // either one raises ActiveOrderLineChanged.
            m_WeighingEditorControl.OrderLineChanged += new EventHandler(m_OrderEditorControl_Enter);
            m_WeighingEditorControl.OrderLineFinished += new EventHandler(EditorControl_OrderLineFinished);
            m_WeighingEditorControl.ShowMessage += new MessageEventHandler(m_OrderEditorControl_ShowMessage);
			m_ContentEditor.Controls.Add(m_WeighingEditorControl);
			// Title example: a new line shows Resources.NewWeighing. An existing line with ID 42
			// shows "[42] ", then the order's client name, then, when BrutDateTime is not
			// DateTime.MinValue, " - " and that date as dd/MM/yyyy.
			m_ContentEditor.TabText = m_ContentEditor.Text = (m_EditedOrderLine.IsNew ? Resources.NewWeighing : "[" + m_EditedOrderLine.ID.ToString() + "] " + m_EditedOrderLine.Order.ClientName + (m_EditedOrderLine.BrutDateTime != DateTime.MinValue ? " - " + m_EditedOrderLine.BrutDateTime.ToString("dd/MM/yyyy") : string.Empty));
		}

        /// <summary>
        /// Relays with the edited object as sender, not the inner control, so listeners can tell
        /// which line produced the message.
        /// </summary>
        void m_OrderEditorControl_ShowMessage(object sender, MessageEventArgs e)
        {
            if (ShowMessage != null)
                ShowMessage(EditorControl.EditedObject, e);
        }

        void m_OrderEditorControl_Enter(object sender, EventArgs e)
        {
            if (ActiveOrderLineChanged != null)
                ActiveOrderLineChanged(EditorControl.EditedObject, new EventArgs());
        }

		private void m_ContentEditor_Layout(object sender, LayoutEventArgs e)
		{
			// Layout runs many times while the form is shown and resized, so focus is pushed back
			// into the editor control only when it does not already hold it; a layout then does
			// not take focus away from a field inside the control.
			if (!EditorControl.ContainsFocus)
				EditorControl.SetFocus();
		}

		private void m_ContentEditor_FormClosing(object sender, FormClosingEventArgs e)
		{	
			try
			{
				// Only a dirty line prompts; a clean one closes without asking.
				if (EditedOrderLine.IsDirty)
				{
					DialogResult result = MessageBox.Show(Resources.DoYouWantToSaveChanges, Resources.ChangesDetected, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					switch(result)
					{
						case DialogResult.Yes:
							// A failed save keeps the window open, so the unsaved edits are not
							// lost.
							if (! m_WeighingEditorControl.SaveObject())
								e.Cancel = true;
							break;
						case DialogResult.Cancel:
							e.Cancel = true;
							break;
						// Any answer other than Yes or Cancel throws away the edits by reloading
						// the line, so the OrderLine object does not keep unsaved values after its
						// window closes.
						default:// DialogResult no
							// Reload object from database
							EditedOrderLine.Reload();
							break;
					}
				}
			}
			catch(Exception ex)
			{
				// An exception while prompting, saving or reloading is shown in full and cancels
				// the close, leaving the window open.
				MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}

		private void m_ContentEditor_Disposed(object sender, EventArgs e)
		{
			if (ContentDisposed != null)
				ContentDisposed(this, new System.EventArgs());
		}

		private void EditorControl_ObjectSaved(object sender, EventArgs e)
		{
            // After a save the line has an ID, so the window text becomes "[ID] " alone; TabText
            // keeps the title set in the constructor.
            m_ContentEditor.Text = "[" + m_EditedOrderLine.ID.ToString() + "] ";

			if (ObjectSaved != null)
				ObjectSaved(m_EditedOrderLine, new EventArgs());
		}

		private void m_OrderEditorControl_WeightRequest(object sender, EventArgs e)
		{
			if (WeightRequest != null)
				WeightRequest(sender, new EventArgs()); 
		}

        private void EditorControl_OrderLineFinished(object sender, EventArgs e)
        {
            if (ActiveOrderLineFinished != null)
                ActiveOrderLineFinished(sender, new EventArgs());
        }

		public OrderLine EditedOrderLine { get { return m_EditedOrderLine; }}

		public Content ContentEditor { get { return m_ContentEditor; } }
        public WeighingEditorControl EditorControl { get { return m_WeighingEditorControl; } }

		public void ShowOrderEditor()
		{			
			// Layout is suspended while the window is docked into the main dock manager, localized
			// through IUICustomize and given focus on its first tab stop; ResumeLayout then
			// applies the pending layout in one pass.
			m_ContentEditor.SuspendLayout();
			m_ContentEditor.Show(EDLibrary.MainDockManager);
			(m_ContentEditor as IUICustomize).UpdateLanguage();
			m_ContentEditor.Focus();
			m_ContentEditor.SelectNextControl(m_ContentEditor, true, true, true, true);
			m_ContentEditor.ResumeLayout();
		}
	}
}
