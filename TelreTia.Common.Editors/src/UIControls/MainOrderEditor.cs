/*
 * Wraps one order in a dock tab. It builds an OrderEditorForm that hosts an OrderEditorControlEx
 * for the order and re-raises the control's events to the owner, mostly with the order as sender.
 * The tab title follows the order's state and is refreshed after each save. On closing, a changed
 * order is saved, kept or read back, and CloseWithoutSaving sets a one-shot flag that skips the
 * question. Disposal of the form is reported through ContentDisposed so the owner can drop this
 * wrapper.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// One docked document tab, which hosts an OrderEditorControlEx for a single order, plus the
    /// events that the collection relays (as PickerMainOrderLineEditor does for order lines).
    /// </summary>
    public class MainOrderEditor
    {
        private OrderEditorForm m_ContentEditor;
        private OrderEditorControlEx m_OrderEditorControl;
        private Order m_EditedOrder;
        /// <summary>
        /// One-shot flag read by the closing handler. The closing handler's finally block resets it
        /// whether or not the close went ahead.
        /// </summary>
        private bool m_DiscardChanges = false;

        public event EventHandler ContentDisposed;
        public event EventHandler ObjectSaved;
        public event EventHandler ActiveOrderChanged;
        public event EventHandler ActiveOrderFinished;
        public event EventHandler ActiveOrderPictureRequestSave;
        public event EventHandler WeightRequest;
        /// <summary>
        /// All events except WeightRequest and ContentDisposed pass the edited order as sender.
        /// WeightRequest passes the control's sender, and ContentDisposed passes this wrapper.
        /// </summary>
        public event MessageEventHandler ShowMessage;

        public MainOrderEditor(Order order)
        {
            m_EditedOrder = order;

            m_ContentEditor = new OrderEditorForm();
            m_ContentEditor.AutoScaleDimensions = new System.Drawing.Size(0, 0);
            m_ContentEditor.ClientSize = new System.Drawing.Size(0, 0);
            m_ContentEditor.Text = DateTime.Now.ToString();

            m_ContentEditor.Disposed += new EventHandler(m_ContentEditor_Disposed);
            m_ContentEditor.FormClosing += new FormClosingEventHandler(m_ContentEditor_FormClosing);
            m_ContentEditor.Layout += new LayoutEventHandler(m_ContentEditor_Layout);

            m_OrderEditorControl = new OrderEditorControlEx(m_EditedOrder, BOLibrary.CurrentDepartment);
            m_OrderEditorControl.Dock = DockStyle.Fill;
            m_OrderEditorControl.ObjectSaved += new EventHandler(EditorControl_ObjectSaved);
            m_OrderEditorControl.WeightRequest += new EventHandler(m_OrderEditorControl_WeightRequest);
            m_OrderEditorControl.Enter += new EventHandler(m_OrderEditorControl_Enter);
            // Focus entering the editor and a change of order both raise ActiveOrderChanged.
            m_OrderEditorControl.OrderChanged += new EventHandler(m_OrderEditorControl_Enter);
            m_OrderEditorControl.OrderFinished += new EventHandler(EditorControl_OrderFinished);
            m_OrderEditorControl.PictureRequestSave += new EventHandler(EditorControl_PictureRequestSave);
            m_OrderEditorControl.ShowMessage += new MessageEventHandler(m_OrderEditorControl_ShowMessage);
            m_ContentEditor.Controls.Add(m_OrderEditorControl);
            // Overwrites the placeholder text with the order's real title.
            UpdateTitle();
        }

        /// <summary>"[ticket] client - date" for a saved order, "New weighing" for a new one.</summary>
        private void UpdateTitle()
        {
            // With running number 42 and S1_Datetime left at DateTime.MinValue, the date part is
            // dropped and the title is "[42] " followed by the client name.
            m_ContentEditor.TabText = m_ContentEditor.Text = (m_EditedOrder.IsNew ? Resources.NewWeighing : "[" + m_EditedOrder.DepRunningNo.ToString() + "] " + m_EditedOrder.ClientName + (m_EditedOrder.S1_Datetime != DateTime.MinValue ? " - " + m_EditedOrder.S1_Datetime.ToString("dd/MM/yyyy") : string.Empty));
        }

        private void m_OrderEditorControl_ShowMessage(object sender, MessageEventArgs e)
        {
            if (ShowMessage != null)
                ShowMessage(m_EditedOrder, e);
        }

        private void m_OrderEditorControl_Enter(object sender, EventArgs e)
        {
            if (ActiveOrderChanged != null)
                ActiveOrderChanged(m_EditedOrder, new EventArgs());
        }

        private void m_ContentEditor_Layout(object sender, LayoutEventArgs e)
        {
            // Each layout pass of the form puts focus back into the editor control when it does
            // not already hold it.
            if (!EditorControl.ContainsFocus)
                EditorControl.SetFocus();
        }

        /// <summary>
        /// A changed order asks whether to save it: Yes keeps the window open if the save fails,
        /// Cancel keeps it open, No reads the order back so the discarded edits do not stay in
        /// the shared object. An order being switched away from without saving is read back
        /// without asking.
        /// </summary>
        private void m_ContentEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (m_EditedOrder.IsDirty)
                {
                    // When the discard flag is set, the question is skipped and the order is
                    // treated as a No answer.
                    DialogResult result = m_DiscardChanges ? DialogResult.No : MessageBox.Show(Resources.DoYouWantToSaveChanges, Resources.ChangesDetected, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            // If SaveObject returns false, the close is cancelled so the unsaved
                            // edits stay on screen.
                            if (!m_OrderEditorControl.SaveObject())
                                e.Cancel = true;
                            break;
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            break;
                        default:
                            // A new order has nothing stored to read back, so its edits are simply
                            // dropped with the window.
                            if (!m_EditedOrder.IsNew)
                                m_EditedOrder.Reload();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Any error while saving or reloading is shown in full and stops the close, so the
                // tab stays open with its state as it was.
                e.Cancel = true;
            }
            finally
            {
                m_DiscardChanges = false;
            }
        }

        private void m_ContentEditor_Disposed(object sender, EventArgs e)
        {
            if (ContentDisposed != null)
                ContentDisposed(this, new EventArgs());
        }

        private void EditorControl_ObjectSaved(object sender, EventArgs e)
        {
            // The title is refreshed before the owner is told, so it already matches the order's
            // state after the save.
            UpdateTitle();
            if (ObjectSaved != null)
                ObjectSaved(m_EditedOrder, new EventArgs());
        }

        private void m_OrderEditorControl_WeightRequest(object sender, EventArgs e)
        {
            if (WeightRequest != null)
                WeightRequest(sender, new EventArgs());
        }

        private void EditorControl_OrderFinished(object sender, EventArgs e)
        {
            if (ActiveOrderFinished != null)
                ActiveOrderFinished(m_EditedOrder, new EventArgs());
        }

        private void EditorControl_PictureRequestSave(object sender, EventArgs e)
        {
            if (ActiveOrderPictureRequestSave != null)
                ActiveOrderPictureRequestSave(m_EditedOrder, new EventArgs());
        }

        public Order EditedOrder { get { return m_EditedOrder; } }

        public Content ContentEditor { get { return m_ContentEditor; } }

        public OrderEditorControlEx EditorControl { get { return m_OrderEditorControl; } }

        /// <summary>Closes the window without asking to save; the order's edits are dropped.</summary>
        public void CloseWithoutSaving()
        {
            m_DiscardChanges = true;
            // Close still raises FormClosing, which reads the flag and reloads the order if it is
            // dirty and already saved.
            m_ContentEditor.Close();
        }

        public void ShowOrderEditor()
        {
            // Layout stays suspended while the form is shown in the main dock manager and its
            // language and focus are set up. Resuming then lets any pending layout run, and the
            // Layout handler moves focus into the editor control.
            m_ContentEditor.SuspendLayout();
            m_ContentEditor.Show(EDLibrary.MainDockManager);
            m_ContentEditor.UpdateLanguage();
            m_ContentEditor.Focus();
            // Selects the first tab stop inside the form, searching nested controls and wrapping
            // around.
            m_ContentEditor.SelectNextControl(m_ContentEditor, true, true, true, true);
            m_ContentEditor.ResumeLayout();
        }
    }
}
