/*
 * Handles the modify action for the selected entry of a list control, choosing a path by the kind
 * of object the selector shows. Media rows are opened through the shell and VIN rows in their own
 * dialog. Picker order lines and all other objects go through Editor.EditObject, after which the
 * list or collection is refreshed according to the object type and the current application. A
 * helper asks whether per-item reasons should be skipped when voiding several tickets or invoices.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.Localization;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.UIControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PersistentObject = TelreTia.Common.DBEngine.PersistentObject;

namespace TelreTia.Common.Editors
{
    public partial class SelectorControl : System.Windows.Forms.UserControl, IUICustomize
    {
        /// <summary>
        /// Does nothing when permission is None. It also does nothing when permission is ReadOnly,
        /// except for Clients, which read-only users may still open.
        /// </summary>
        protected internal void tsbModify_Click(object sender, EventArgs e)
        {
            if ((permission == Permissions.ReadOnly && ObjectType != Editors.Clients) || 
                permission == Permissions.None) return;

            // The flag is cleared on every call that passes the permission check, and this method
            // never sets it back.
            BusinessObjects.DBAccess.UseCachedObjects = false;

            object obj = null;

            // Invoices are opened one at a time. When more than one row is selected, only a
            // message is shown.
            if (m_objectType == Editors.Invoices && this.dgList.SelectedRows.Count > 1)
            {
                MessageBox.Show("Only open one invoice at a time.");
            }
            else if (this.ObjectType == Editors.Media)
            {
                try
                {
                    // Tries the colPath file first and falls back to colBackupPath if that throws.
                    // A null path cell also throws, so it moves on to the next attempt. If both
                    // fail, a warning naming the primary path is shown.
                    System.Diagnostics.Process.Start(this.dgList.SelectedRows[0].Cells["colPath"].Value.ToString());
                }
                catch
                {
                    try
                    {
                        System.Diagnostics.Process.Start(this.dgList.SelectedRows[0].Cells["colBackupPath"].Value.ToString());

                    }
                    catch
                    {
                        // The ?. keeps the message buildable even when the colPath cell is null.
                        MessageBox.Show(Properties.Resources.FileDoesNotExist + " ("+ this.dgList.SelectedRows[0].Cells["colPath"].Value?.ToString() + ")", Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
            }
            else if (this.ObjectType == Editors.VINData)
            {
                // The dialog is keyed by the row's colID cell, and the list is re-queried only
                // when it returns OK.
                VINDataForm vinDataForm = new VINDataForm(this.dgList.SelectedRows[0].Cells["colID"].Value.ToString());
                DialogResult dialogResult = vinDataForm.ShowDialog();

                if (dialogResult == DialogResult.OK)
                    FindObjects();
            }
            else
            {
                // When a picker order-line selector is attached, its selection is edited instead
                // of this control's SelectedObject. More than one line gives a warning, and an
                // empty list does nothing.
                if (_pickerOrderLineSelectorControl != null)
                {
                    List<OrderLine> lines = _pickerOrderLineSelectorControl.SelectedObjects;

                    if (lines != null)
                    {
                        if (lines.Count > 1)
                            MessageBox.Show(Resources.CannotEditMultipleItems, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        else if (lines.Count == 1)
                        {
                            obj = lines[0];
                            (obj as PersistentObject).Reload();

                            Editor.EditObject(Editors.PickerOrderLinesView, obj, this.ParentForm);
                            this.FindForm().Refresh();
                        }

                    }
                }
                else
                {
                    obj = SelectedObject;

                    if (obj != null)
                    {
                        try
                        {
                            // The finally block resets this wait cursor on every exit, including
                            // the early return for application defaults.
                            EDLibrary.MainDockManager.FindForm().Cursor = Cursors.WaitCursor;

                            // Application default objects are never opened for editing.
                            if (EDLibrary.IsApplicationDefault(obj))
                            {
                                EDLibrary.MainDockManager.FindForm().Cursor = Cursors.Default;
                                return;
                            }

                            // Order views are passed to the editor without a reload, while every
                            // other type is reloaded first.
                            if (ObjectType != Editors.OrdersView)
                                (obj as PersistentObject).Reload();



                            // EditObject's result replaces obj. A null result ends the method
                            // before any refresh.
                            obj = Editor.EditObject(m_objectType, obj, this.ParentForm);
                            EDLibrary.MainDockManager.FindForm().Cursor = Cursors.Default;

                            if (obj == null) return;

                            this.FindForm().Refresh();

                            if (ObjectType == Editors.Inventory)
                                FindObjects();

                            // Outside Picker, the edited object is refreshed in m_Collection
                            // unless it is an order view or an external order while a remote order
                            // is current. In Picker, the whole list is re-queried instead.
                            if (EDLibrary.CurrentApplication != TelreTiaApplications.Picker)
                            {
                                if (ObjectType != Editors.OrdersView &&
                                (ObjectType != Editors.ExternalOrders ||
                                (ObjectType == Editors.ExternalOrders && EDLibrary.CurrentRemoteOrder is null)))
                                    m_Collection.RefreshCollection(obj as PersistentObject);
                            }
                            else if (EDLibrary.CurrentApplication == TelreTiaApplications.Picker)
                                FindObjects();

                            // Order views reactivate the current order editor. Editing the
                            // signed-in user re-reads that user. Cards, and external orders when
                            // the advanced option is on, re-run the search.
                            if (this.m_objectType == Editors.OrdersView ||
                                this.m_objectType == Editors.OrdersLabDryView ||
                                this.m_objectType == Editors.OrdersLabWetView)
                                EDLibrary.EditedOrdersCollections.ActivateCurrentOrderEditor();
                            else if (m_objectType == Editors.Users && (obj as PersistentObject).ID == EDLibrary.CurrentUser.ID)
                                EDLibrary.CurrentUser.Read(EDLibrary.CurrentUser.ID);
                            else if (m_objectType == Editors.CardsView || (ObjectType == Editors.ExternalOrders && BOLibrary.ExternalOrdersAdvanced))
                                FindObjects();

                        }
                        catch (Exception ex)
                        {
                            // Any exception from the editing steps is shown as a warning and not
                            // rethrown.
                            MessageBox.Show(ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        finally
                        {
                            EDLibrary.MainDockManager.FindForm().Cursor = Cursors.Default;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Yes/No/Cancel answer unchanged for the caller to act on. The wording names
        /// invoices for the Invoices type and tickets for every other type.
        /// </summary>
        DialogResult multipleVoiding()
        {
            DialogResult result;
            string question = "Do you want to skip putting a reason for each individual ticket?";
            if (m_objectType == Editors.Invoices)
            {
                question = "Do you want to skip putting a reason for each individual invoice?";
            }
                string caption = "Question";
            MessageBoxIcon icon = MessageBoxIcon.Question;
            MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;

            result = MessageBox.Show(question, caption, buttons, icon);
            return result;
        }
    }
}
