/*
 * Keeps the list of open order line editors and sits between them and the rest of the application.
 * AddNewOrderLine and EditOrderLine bring forward an editor that is already open when they find
 * one. Otherwise they create an editor, subscribe to its events, add it and show it. Editor events
 * are relayed outward, and count changes are raised by Add and by the removal that follows an
 * editor's disposal. A save refreshes selector views that list order lines. A weight request is
 * answered at once when the scale already holds a positive weight, or later when the scale manager
 * raises WeightAquired.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;

using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
	public class PickerMainOrderLineEditorCollection : ArrayList
	{
		public event EventHandler OrdersLinesCountChanged;
		public event EventHandler ActiveOrderLineChanged;
		public event EventHandler ActiveOrderLineFinished;
		public event EventHandler DoActionEvent;
        public event MessageEventHandler ShowMessage;

		public void AddNewOrderLine()
		{
			// Check if a new order form is opened and activate it if so
			foreach (PickerMainOrderLineEditor ed in this)
			{
				// When the editor of a new line is already open, it is brought forward and no second
				// editor is created, so this method opens at most one new editor at a time; editors of
				// existing lines do not count.
				if (ed.EditedOrderLine.IsNew)
				{
					// When the editor of a new line is already open it is activated and no second
					// editor is created; editors of existing lines do not count here.
					ed.ContentEditor.Activate();
					return;
				}
			}

			// The same six handlers are hooked in EditOrderLine, so both paths relay events the
			// same way; Add runs before ShowOrderEditor, so the count event fires before the
			// window appears.
			PickerMainOrderLineEditor orderLineEditor = new PickerMainOrderLineEditor(new OrderLine());
            orderLineEditor.ContentDisposed += new EventHandler(orderLineEditor_ContentDisposed);
            orderLineEditor.ObjectSaved += new EventHandler(orderLineEditor_ObjectSaved);
			orderLineEditor.WeightRequest += new EventHandler(orderEditor_WeightRequest);
            orderLineEditor.ActiveOrderLineChanged += new EventHandler(orderLineEditor_ActiveOrderLineChanged);
            orderLineEditor.ActiveOrderLineFinished += new EventHandler(orderLineEditor_ActiveOrderLineFinished);
            orderLineEditor.ShowMessage += new MessageEventHandler(orderLineEditor_ShowMessage);
			Add(orderLineEditor);

			orderLineEditor.ShowOrderEditor();
		}

		public void EditOrderLine(OrderLine orderLine)
		{
            PickerMainOrderLineEditor editor = null;
			foreach(PickerMainOrderLineEditor ed in this)
			{
				// Editors are matched by order line ID, so a second request for a line that is
				// already open shows its existing window again instead of opening another.
				if (orderLine.ID == ed.EditedOrderLine.ID)
				{
					editor = ed;
					break;
				}
			}
			if (editor != null)
				editor.ShowOrderEditor();
			else
			{
                PickerMainOrderLineEditor orderLineEditor = new PickerMainOrderLineEditor(orderLine);
				orderLineEditor.ContentDisposed += new EventHandler(orderLineEditor_ContentDisposed);
				orderLineEditor.ObjectSaved += new EventHandler(orderLineEditor_ObjectSaved);
				orderLineEditor.WeightRequest += new EventHandler(orderEditor_WeightRequest);
                orderLineEditor.ActiveOrderLineChanged += new EventHandler(orderLineEditor_ActiveOrderLineChanged);
                orderLineEditor.ActiveOrderLineFinished += new EventHandler(orderLineEditor_ActiveOrderLineFinished);
                orderLineEditor.ShowMessage += new MessageEventHandler(orderLineEditor_ShowMessage);
				Add(orderLineEditor);

				orderLineEditor.ShowOrderEditor();
			}
		}

		public void DoAction(string action)
		{
			// The action string is passed as the event sender; the collection does nothing else
			// with it.
			if (DoActionEvent != null)
				DoActionEvent(action, new EventArgs());
		}

		private void orderLineEditor_ObjectSaved(object sender, EventArgs e)
		{
            // Refresh find form factories with factory type OrderLine
            foreach (IDockContent IDcontent in EDLibrary.MainDockManager.Contents)
            {
                Content content = (Content)IDcontent;
                foreach (Control control in content.Controls)
                {
                    // Only the direct child controls of each docked content are checked. A
                    // selector is refreshed when it lists PickerOrderLinesView or
                    // PickerGrouppedOrdersView objects, so lists of order lines show the saved
                    // values.
                    if (control is SelectorControl && (((SelectorControl)control).ObjectType == Editors.PickerOrderLinesView ||
                        ((SelectorControl)control).ObjectType == Editors.PickerGrouppedOrdersView))
                        ((SelectorControl)control).RefreshFindObjects();
                }
            }

            // Refresh order lines editors
            if (ActiveOrderLineChanged != null)
                ActiveOrderLineChanged(sender, new EventArgs());
		}

        private void orderLineEditor_ContentDisposed(object sender, EventArgs e)
		{
			// Removes the editor whose window was disposed, which keeps the list in step with the
			// open windows.
			Remove(sender);
            if (OrdersLinesCountChanged != null)
                OrdersLinesCountChanged(this, new EventArgs());
		}

        private void orderLineEditor_ActiveOrderLineChanged(object sender, EventArgs e)
        {
            if (ActiveOrderLineChanged != null)
                ActiveOrderLineChanged(sender, new EventArgs());
        }

        private void orderLineEditor_ActiveOrderLineFinished(object sender, EventArgs e)
        {
            if (ActiveOrderLineFinished != null)
                ActiveOrderLineFinished(sender, new EventArgs());
        }

        private void orderLineEditor_ShowMessage(object sender, MessageEventArgs e)
        {
            if (ShowMessage != null)
                ShowMessage(sender, e);
        }

        private void orderEditor_WeightRequest(object sender, EventArgs e)
		{
            // The scale's current reading is tried first, and a positive weight goes at once to
            // the active editor together with the control that asked for it. Otherwise the request
            // is deferred: the asking control is stored and this collection subscribes to
            // WeightAquired, so the weight is delivered when the scale next reports one.
            ScaleAquiredData data = ((IScaleWeightsManager)EDLibrary.ScaleWeightsManager.ScalesForm).GetScaleAquiredData();

            // Scale aquired data is != null also in case of shutdown in progress (MIT-47561)
            if (data != null && data.Weight > 0 && GetActiveOrderEditor.EditorControl != null)
            {
                GetActiveOrderEditor.EditorControl.TakeWeight(data, sender);
            }
            else
            {
                m_WeightRequestSender = sender;
                ((IScaleWeightsManager)EDLibrary.ScaleWeightsManager.ScalesForm).WeightAquired += new EventHandler(MainOrderEditorCollection_WeightAquired);
            }
		}

        /// <summary>
        /// Holds the control that asked for a deferred weight, so the later TakeWeight gets the
        /// same sender as an immediate one would; a newer deferred request overwrites it.
        /// </summary>
        private object m_WeightRequestSender;

        /// <summary>
        /// Returns the first editor whose window is activated, or null when none is;
        /// GetActiveOrderLineEditor runs the same search.
        /// </summary>
        public PickerMainOrderLineEditor GetActiveOrderEditor
		{
			get
			{
				foreach(PickerMainOrderLineEditor editor in this)
				{
					if (editor.ContentEditor.IsActivated)
						return editor;
				}

				return null;
			}
		}

		// Event triggered by a scale when a weight has been read
		private void MainOrderEditorCollection_WeightAquired(object sender, EventArgs e)
		{
			// On shutdown the event comes with a null sender
			if (sender == null)
			{
				GetActiveOrderEditor.EditorControl.TakeWeight(new ScaleAquiredData(), null);        // Send an invalid weight to inform that an error happened
			}
			else
			{
                // Reads the weight from the scale reader that raised the event, then unsubscribes
                // so that this subscription ends after that reading.
                ScaleAquiredData data = ((IScaleWeightsManager)EDLibrary.ScaleWeightsManager.ScalesForm).GetScaleAquiredData(sender as ScaleReader);
                ((IScaleWeightsManager)EDLibrary.ScaleWeightsManager.ScalesForm).WeightAquired -= new EventHandler(MainOrderEditorCollection_WeightAquired);
                if (data != null && GetActiveOrderEditor.EditorControl != null)
                    GetActiveOrderEditor.EditorControl.TakeWeight(data, m_WeightRequestSender);
			}
		}

		public PickerMainOrderLineEditor this[int index]
		{
			get { return (PickerMainOrderLineEditor)base[index]; }
		}

		/// <summary>
		/// Each addition raises OrdersLinesCountChanged after the item is stored, so listeners
		/// already see the new Count.
		/// </summary>
		public override int Add(object value)
		{
			int val =  base.Add(value);
			if (OrdersLinesCountChanged != null)
				OrdersLinesCountChanged(this, new EventArgs());
			return val;
		}

		public PickerMainOrderLineEditor GetActiveOrderLineEditor
		{
			get
			{
				foreach(PickerMainOrderLineEditor editor in this)
				{
					if (editor.ContentEditor.IsActivated)
						return editor;
				}

				return null;
			}
		}

		public void ActivateCurrentOrderEditor()
		{
			// Moves focus into the active editor's window, then to its first tab stop, searching
			// forward through nested controls and wrapping at the end.
			Content ctrl = GetActiveOrderLineEditor.ContentEditor;
			ctrl.Focus();
			ctrl.SelectNextControl(ctrl, true, true, true, true);
		}

		public void CloseAll()
		{
			// Close all order editors
			for (int i = Count; i > 0; i--)
			{
				// Walking from the last index down keeps the remaining indices valid when a closed
				// window is disposed and its editor is removed from the list during Close; a close
				// cancelled at the save prompt leaves the editor in place and the loop moves on.
				this[i - 1].ContentEditor.Close();
			}

			// Refresh main window dock control size
			EDLibrary.MainDockManager.RefreshDocuments();
		}

        public void Close(PickerMainOrderLineEditor editor)
        {
            for (int i = Count; i > 0; i--)
            {
                this[i - 1].ContentEditor.Close();
            }
        }

		public void SaveAll()
		{
			// SaveAll all order editors
			for (int i = Count; i > 0; i--)
			{
                // Saves each editor's line in turn, from the last editor to the first.
                this[i - 1].EditorControl.SaveObject();
			}
		}

		public bool HasDirtyObjects
		{
			get
			{
				// True as soon as any open editor holds a dirty line; an empty collection gives
				// false.
				foreach(PickerMainOrderLineEditor ed in this)
				{
					if (ed.EditedOrderLine.IsDirty)
						return true;
				}
				return false;
			}
		}
	}
}
