using System;
using System.Collections;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// Holds the open order editor tabs (as PickerMainOrderLineEditorCollection does for order
    /// lines). Adding or removing an editor raises OrdersCountChanged, and the events of each
    /// editor are passed on to the listeners of the collection.
    /// </summary>
    public class MainOrderEditorCollection : ArrayList
    {
        public event EventHandler OrdersCountChanged;
        public event EventHandler ActiveOrderChanged;
        public event EventHandler ActiveOrderFinished;
        public event EventHandler ActiveOrderPictureRequest;
        public event EventHandler ActiveOrderPictureRequestSave;
        public event MessageEventHandler ShowMessage;

        private MainOrderEditor m_WeightWaitingEditor = null;

        /// <summary>Opens an editor on a new order, or brings forward the new order already open.</summary>
        public void AddNewOrder()
        {
            foreach (MainOrderEditor ed in this)
            {
                if (ed.EditedOrder.IsNew)
                {
                    ed.ShowOrderEditor();
                    return;
                }
            }
            AddNewOrder(new Order());
        }

        /// <summary>Opens an editor on the given order that is not saved yet.</summary>
        public void AddNewOrder(Order order)
        {
            Open(order);
        }

        /// <summary>Brings forward the editor of the order, opening one when there is none.</summary>
        public void EditOrder(Order order)
        {
            foreach (MainOrderEditor ed in this)
            {
                if (!order.IsNew && order.ID == ed.EditedOrder.ID)
                {
                    ed.ShowOrderEditor();
                    return;
                }
            }
            Open(order);
        }

        /// <summary>
        /// Switches from the order being edited to another one: the current order's editor is
        /// closed without saving, then the other order is edited.
        /// </summary>
        public void EditOrder(Order currentOrder, Order order)
        {
            for (int i = Count; i > 0; i--)
                if (this[i - 1].EditedOrder == currentOrder)
                    this[i - 1].CloseWithoutSaving();
            EditOrder(order);
        }

        private void Open(Order order)
        {
            MainOrderEditor orderEditor = new MainOrderEditor(order);
            orderEditor.ContentDisposed += new EventHandler(orderEditor_ContentDisposed);
            orderEditor.ObjectSaved += new EventHandler(orderEditor_ObjectSaved);
            orderEditor.WeightRequest += new EventHandler(orderEditor_WeightRequest);
            orderEditor.ActiveOrderChanged += new EventHandler(orderEditor_ActiveOrderChanged);
            orderEditor.ActiveOrderFinished += new EventHandler(orderEditor_ActiveOrderFinished);
            orderEditor.ActiveOrderPictureRequestSave += new EventHandler(orderEditor_ActiveOrderPictureRequestSave);
            orderEditor.ShowMessage += new MessageEventHandler(orderEditor_ShowMessage);
            // Added before it is shown, so GetActiveOrderEditor finds it when the form activates.
            Add(orderEditor);
            orderEditor.ShowOrderEditor();
        }

        /// <summary>
        /// Asks the cameras for a picture. The request text is "device|line|name|AquirePicture|weight|..."
        /// and is passed as the sender, as the listeners read it.
        /// </summary>
        public void RequestPicture(string request)
        {
            if (ActiveOrderPictureRequest != null)
                ActiveOrderPictureRequest(request, new EventArgs());
        }

        /// <summary>Open order lists are read again after an order has been saved.</summary>
        private void orderEditor_ObjectSaved(object sender, EventArgs e)
        {
            foreach (IDockContent dockContent in EDLibrary.MainDockManager.Contents)
            {
                Content content = dockContent as Content;
                if (content == null)
                    continue;
                foreach (Control control in content.Controls)
                    if (control is SelectorControl && ((SelectorControl)control).ObjectType == TelreTia.Common.Editors.Editors.OrdersView)
                        ((SelectorControl)control).RefreshFindObjects();
            }

            if (ActiveOrderChanged != null)
                ActiveOrderChanged(sender, new EventArgs());
        }

        private void orderEditor_ContentDisposed(object sender, EventArgs e)
        {
            Remove(sender);
            if (OrdersCountChanged != null)
                OrdersCountChanged(this, new EventArgs());
        }

        private void orderEditor_ActiveOrderChanged(object sender, EventArgs e)
        {
            if (ActiveOrderChanged != null)
                ActiveOrderChanged(sender, new EventArgs());
        }

        private void orderEditor_ActiveOrderFinished(object sender, EventArgs e)
        {
            if (ActiveOrderFinished != null)
                ActiveOrderFinished(sender, new EventArgs());
        }

        private void orderEditor_ActiveOrderPictureRequestSave(object sender, EventArgs e)
        {
            if (ActiveOrderPictureRequestSave != null)
                ActiveOrderPictureRequestSave(sender, new EventArgs());
        }

        private void orderEditor_ShowMessage(object sender, MessageEventArgs e)
        {
            if (ShowMessage != null)
                ShowMessage(sender, e);
        }

        /// <summary>
        /// A positive reading of the scale goes to the active editor at once; otherwise the
        /// editor waits for the next reading the scales report.
        /// </summary>
        private void orderEditor_WeightRequest(object sender, EventArgs e)
        {
            IScaleWeightsManager scales = (IScaleWeightsManager)EDLibrary.ScaleWeightsManager.ScalesForm;
            ScaleAquiredData data = scales.GetScaleAquiredData();
            MainOrderEditor editor = GetActiveOrderEditor;
            if (editor == null)
                return;

            if (data != null && data.Weight > 0)
                editor.EditorControl.TakeWeight(data);
            else if (m_WeightWaitingEditor == null)
            {
                m_WeightWaitingEditor = editor;
                scales.WeightAquired += new EventHandler(MainOrderEditorCollection_WeightAquired);
            }
        }

        // Raised by a scale when a weight has been read; a null sender means the scales are
        // shutting down, and the waiting editor gets an empty reading.
        private void MainOrderEditorCollection_WeightAquired(object sender, EventArgs e)
        {
            IScaleWeightsManager scales = (IScaleWeightsManager)EDLibrary.ScaleWeightsManager.ScalesForm;
            scales.WeightAquired -= new EventHandler(MainOrderEditorCollection_WeightAquired);
            MainOrderEditor editor = m_WeightWaitingEditor;
            m_WeightWaitingEditor = null;
            if (editor == null || !Contains(editor))
                return;
            editor.EditorControl.TakeWeight(sender == null ? new ScaleAquiredData() : scales.GetScaleAquiredData(sender as ScaleReader));
        }

        /// <summary>The editor whose window is active, or null.</summary>
        public MainOrderEditor GetActiveOrderEditor
        {
            get
            {
                foreach (MainOrderEditor editor in this)
                    if (editor.ContentEditor.IsActivated)
                        return editor;
                return null;
            }
        }

        public MainOrderEditor this[int index]
        {
            get { return (MainOrderEditor)base[index]; }
        }

        /// <summary>Every Add raises OrdersCountChanged after the item is stored.</summary>
        public override int Add(object value)
        {
            int val = base.Add(value);
            if (OrdersCountChanged != null)
                OrdersCountChanged(this, new EventArgs());
            return val;
        }

        public void ActivateCurrentOrderEditor()
        {
            MainOrderEditor editor = GetActiveOrderEditor;
            if (editor == null)
                return;
            Content ctrl = editor.ContentEditor;
            ctrl.Focus();
            ctrl.SelectNextControl(ctrl, true, true, true, true);
        }

        public void CloseAll()
        {
            for (int i = Count; i > 0; i--)
                this[i - 1].ContentEditor.Close();
            EDLibrary.MainDockManager.RefreshDocuments();
        }

        public void SaveAll()
        {
            for (int i = Count; i > 0; i--)
                this[i - 1].EditorControl.SaveObject();
        }

        public bool HasDirtyObjects
        {
            get
            {
                foreach (MainOrderEditor ed in this)
                    if (ed.EditedOrder.IsDirty)
                        return true;
                return false;
            }
        }
    }
}
