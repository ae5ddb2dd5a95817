/*
 * Creates selector forms for an Editors value, then either shows them modally to pick objects or
 * docks them as non-modal views. ShowSelector checks permission and gets a form from
 * ObjectSelector. It copies its arguments onto the form's SelectorControl, restores a saved size
 * for modal use and returns the selection. The static LoadOnShowOverride flag is shared across
 * calls, and each full ShowSelector call resets it. MessageEventArgs carries a message and a
 * display time.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    public class Selector
    {
        /// <summary>
        /// One-shot switch: setting it false suppresses automatic loading for the next full
        /// ShowSelector call only, which then resets it to true.
        /// </summary>
        public static bool LoadOnShowOverride = true;

        #region ShowSelector Functions

        /// <summary>
        /// Shows Selector
        /// </summary>
        /// <param name="selector">Editors enumerator value of selector</param>
        /// <param name="parentControl">Control as parent to display selector as child</param>
        /// <param name="parentObject">Object that is parent to the selector. It is used for setting default and secludes selector programmatically</param>
        /// <param name="isSelector">If true, selector enable selecting. Selector returns objecs</param>
        /// <param name="filterVisible">If true, selector has filter visible</param>
        /// <param name="loadOnShow">If true, selector load data automatically on show</param>
        /// <returns>Selector form object</returns>
        public static object ShowSelector(Editors selector, object parentControl, PersistentObject parentObject, bool isSelector, 
                                              bool filterVisible, bool loadOnShow, string quickFilter, ObjectSelectionTypes selectionType)
        {
            // Delegates with permission checking turned on.
            return ShowSelector(selector, parentControl, parentObject, isSelector, filterVisible, loadOnShow, quickFilter, true, selectionType);
        }

        public static object ShowSelector(Editors selector, object parentControl, PersistentObject parentObject, bool isSelector,
                                              bool filterVisible, bool loadOnShow, string quickFilter)
        {
            // Single-object selection with permission checking turned on.
            return ShowSelector(selector, parentControl, parentObject, isSelector, filterVisible, loadOnShow, quickFilter, true, ObjectSelectionTypes.SingleObject);
        }

        public static object ShowSelector(Editors selector, object parentControl, PersistentObject parentObject, bool isSelector,
                                             bool filterVisible, bool loadOnShow)
        {
            // With an empty quick filter, loading on show depends only on loadOnShow and the
            // override.
            return ShowSelector(selector, parentControl, parentObject, isSelector, filterVisible, loadOnShow, string.Empty);
        }

        public static object ShowSelector(Editors selector, object parentControl, PersistentObject parentObject, bool isSelector,
                                              bool filterVisible, bool loadOnShow, string quickFilter, bool checkPermission, ObjectSelectionTypes selectionType)
        {
            // ObjectSelector repeats this test with the same flag and has no other null path, so
            // the form obtained below is never null.
            if (checkPermission && EDLibrary.GetPermission(selector) == Permissions.ReadOnly) return null;

            // Created with loadOnShow false, because the caller's loadOnShow is applied to the
            // control further down instead.
            var m_Selector = ObjectSelector(selector, parentObject, false, checkPermission);

            EDLibrary.MainDockManager.FindForm().Cursor = Cursors.WaitCursor;

            m_Selector.SelectorControl.SelectionTypes = selectionType;
            // Replaces the FilterVisible default chosen in ObjectSelector with the caller's value.
            m_Selector.SelectorControl.FilterVisible = filterVisible;
            m_Selector.SelectorControl.ParentObject = parentObject;
            m_Selector.SelectorControl.IsSelector = isSelector;
            m_Selector.SelectorControl.QuickFilter = quickFilter;
            // Loads on show only when the override is true and either loadOnShow is set or a quick
            // filter is given. For example, loadOnShow false with filter "IsTrailer = 1" loads,
            // unless the override was cleared.
            m_Selector.SelectorControl.LoadOnShow = LoadOnShowOverride & (loadOnShow | !String.IsNullOrEmpty(quickFilter));

            LoadOnShowOverride = true;

            EDLibrary.MainDockManager.FindForm().Cursor = Cursors.Default;

            if (isSelector)
            {
                // Default sizes are 800x500 for external orders and 400x500 for every other
                // selector; they stay when no saved size exists.
                if (selector == Editors.ExternalOrders) m_Selector.Size = new System.Drawing.Size(800, 500);
                else m_Selector.Size = new System.Drawing.Size(400, 500);

                try
                {
                    // A per-user setting named "SS_" plus the selector name holds "width,height",
                    // e.g. "640,480" gives a 640x480 form. A non-numeric value or one without a
                    // comma throws, and the empty catch keeps the default size.
                    var selectorSize = DBAccess.GetAppSetting("SS_" + selector.ToString(), String.Empty, 
                                                               null, null, 
                                                               EDLibrary.CurrentUser);
                    if (!selectorSize.IsNew)
                    {
                        string[] vec = selectorSize.Value.Split(new char[] { ',' });
                        m_Selector.Size = new System.Drawing.Size(Convert.ToInt32(vec[0]), Convert.ToInt32(vec[1]));
                    }
                }
                catch
                { 
                }

                // Vehicle selectors whose quick filter contains "Trailer = 1" get the title
                // Trailers; this substring test also matches "IsTrailer = 1".
                if (selector == Editors.Vehicles && m_Selector.SelectorControl.QuickFilter.Contains("Trailer = 1"))
                {
                    m_Selector.Text = "Trailers";
                    m_Selector.Refresh();
                }
                m_Selector.UpdateSecurity();
                
                // Only OK returns a selection: SelectedObject for single selection,
                // SelectedObjects for any other selection type. Any other result gives null.
                if (m_Selector.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    m_Selector.Refresh();
                    // The is test is false for null, so only a parent that is a Form gets
                    // refreshed.
                    if (parentControl != null & parentControl is Form) ((Form)parentControl).Refresh();

                    if (selectionType == ObjectSelectionTypes.SingleObject) return m_Selector.SelectedObject;
                    else return m_Selector.SelectedObjects;
                }
                else return null;
            }
            else
            {
                // Without selection, the form is docked non-modally and the method returns null at
                // once. parentControl must be a DockManager, or the cast throws.
                m_Selector.Show((DockManager)parentControl);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Permission-checked overload where loadOnShow defaults to true, unlike the false that
        /// ShowSelector passes.
        /// </summary>
        public static ObjectSelectorForm ObjectSelector(Editors selector, PersistentObject parentObject = null, bool loadOnShow = true)
        {
            return ObjectSelector(selector, parentObject, loadOnShow, true);
        }

        public static ObjectSelectorForm ObjectSelector(Editors selector, PersistentObject parentObject, bool loadOnShow, bool checkPermission)
        {
            // The only null return; every other call gets a form.
            if (checkPermission && EDLibrary.GetPermission(selector) == Permissions.ReadOnly) return null;

            ObjectSelectorForm retravalSelector = null;
            SelectorControl selectorControl = null;

            // Only a default branch exists, so every Editors value goes through the same
            // construction.
            switch (selector)
            {
                default:
                    selectorControl = new SelectorControl(selector, parentObject, false);
                    // The filter starts visible for cards, clients, products, vehicles, price
                    // lists and picker price lists. External orders and transport routes get it
                    // only when BOLibrary.ExternalOrdersAdvanced is set.
                    selectorControl.FilterVisible = selector == Editors.CardsView | selector == Editors.Clients
                        | selector == Editors.Products | selector == Editors.Vehicles | selector == Editors.PriceLists
                        | selector == Editors.PickerPriceListView
                        | (selector == Editors.ExternalOrders && BOLibrary.ExternalOrdersAdvanced)
                        | (selector == Editors.TransportRoutes && BOLibrary.ExternalOrdersAdvanced);


                    // The orders view shows its filter only when EDLibrary.ShowOrdersFilter is on.
                    if (selector == Editors.OrdersView && EDLibrary.ShowOrdersFilter) selectorControl.FilterVisible = true;
                    selectorControl.LoadOnShow = loadOnShow;
                    retravalSelector = new ObjectSelectorForm(selectorControl);
                    break;
            }

            return retravalSelector;
        }
    }

    /// <summary>
    /// The message is fixed by the constructor; the display time defaults to 3000 milliseconds and
    /// stays settable afterwards.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        private string m_Message = null;
        private int m_DisplayMiliseconds = 3000;

        public MessageEventArgs(string message)
        {
            m_Message = message;
        }

        public MessageEventArgs(string message, int displayMiliseconds)
            : this(message)
        {
            m_DisplayMiliseconds = displayMiliseconds;
        }

        public int DisplayMiliseconds
        {
            get { return m_DisplayMiliseconds; }
            set { m_DisplayMiliseconds = value; }
        }

        public string Message
        {
            get { return m_Message; }
        }
    }


}
