/*
 * Lets the user arrange up to five PricingMethod values into an ordered price structure, shows the
 * saved order, and writes it to a PriceList. The working selection lives in priceStructure, keyed
 * by each combo box's position in flp_Select_ComboBoxes. Load fills it from the list, the
 * selection handler edits it, and Save compacts it into an array, writes it and rebuilds it. Every
 * change made from code to SelectedIndex detaches the handler first, so only user changes reach
 * the duplicate check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors.Controls.Editors
{
    public partial class PriceStructureEditorControl : UserControl
    {
        #region Members

        /// <summary>
        /// Backing field for PriceList; UpdateLabels and UpdateComboboxes read it directly, so they
        /// expect Load to have set it.
        /// </summary>
        PriceList priceList;
        /// <summary>
        /// Key is the combo box position, value is the method chosen there; the handler keeps the
        /// values of different positions distinct.
        /// </summary>
        Dictionary<int, PricingMethod> priceStructure;

        #endregion

        #region Properties

        /// <summary>
        /// The getter creates an empty PriceList on first read, and the setter ignores null, so the
        /// list is never cleared back to null.
        /// </summary>
        public PriceList PriceList
        {
            get
            {
                return priceList ?? (priceList = new PriceList());
            }
            set
            {
                if (value != null)
                    priceList = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Reset needs the combo boxes that InitializeComponent creates, so it must run after it.
        /// </summary>
        public PriceStructureEditorControl()
        {
            InitializeComponent();

            Reset();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Seeds the positions from the list's array, so [B, A] becomes {0: B, 1: A}. When the
        /// array is null, the previous selection is kept.
        /// </summary>
        internal void Load(PriceList priceList)
        {
            this.PriceList = priceList;

            if (this.PriceList.PriceStructure != null)
                this.priceStructure = this.PriceList.PriceStructure.ToDictionary(k => Array.IndexOf(this.PriceList.PriceStructure, k), v => v);

            this.UpdateComboboxes();
            this.UpdateLabels();
        }

        /// <summary>
        /// Gives each combo box a fresh list of all PricingMethod values with nothing selected, and
        /// empties the working selection; the labels still show the last saved structure.
        /// </summary>
        private void Reset()
        {
            this.priceStructure = new Dictionary<int, PricingMethod>();

            foreach (Control control in this.flp_Select_ComboBoxes.Controls)
            {
                var cmb = control as ComboBox;

                // Detaching before binding keeps the binding from firing the handler, and
                // reattaching afterwards leaves exactly one subscription.
                cmb.SelectedIndexChanged -= PriceStructureEditorControl_SelectedIndexChanged;

                cmb.DataSource = Enum.GetValues(typeof(PricingMethod)).Cast<PricingMethod>().ToList();
                cmb.SelectedIndex = -1;

                cmb.SelectedIndexChanged += PriceStructureEditorControl_SelectedIndexChanged;
            }
        }

        private void PriceStructureEditorControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;

            // The sender's position among the combo boxes is the dictionary key.
            int iCmb = this.flp_Select_ComboBoxes.Controls.IndexOf(sender as Control);

            try
            {
                if (cmb.SelectedItem == null)
                {
                    if (this.priceStructure.ContainsKey(iCmb))
                        this.priceStructure.Remove(iCmb);

                    return;
                }

                PricingMethod priceMethod;

                bool isPriceMethod = Enum.TryParse(cmb.SelectedItem.ToString(), out priceMethod);

                if (isPriceMethod)
                {
                    // The combo box's own entry is removed first, so picking its current value
                    // again is not taken as a duplicate.
                    if (this.priceStructure.ContainsKey(iCmb))
                        this.priceStructure.Remove(iCmb);

                    // Example: position 0 holds A and the user picks A in position 2. The message
                    // is shown and position 2 is cleared with no entry.
                    if (this.priceStructure.ContainsValue(priceMethod))
                    {
                        MessageBox.Show("Duplicate selection! Clearing the field. Try again.");
                        cmb.SelectedIndexChanged -= PriceStructureEditorControl_SelectedIndexChanged;
                        cmb.SelectedIndex = -1;
                        cmb.SelectedIndexChanged += PriceStructureEditorControl_SelectedIndexChanged;
                        return;
                    }

                    this.priceStructure.Add(iCmb, priceMethod);
                }
            }
            catch (Exception)
            {
                // On any exception, the combo box is cleared and its entry dropped.
                cmb.SelectedIndexChanged -= PriceStructureEditorControl_SelectedIndexChanged;
                cmb.SelectedIndex = -1;
                if (this.priceStructure.ContainsKey(iCmb))
                    this.priceStructure.Remove(iCmb);
                cmb.SelectedIndexChanged += PriceStructureEditorControl_SelectedIndexChanged;
            }

            // Save is only ever enabled here, never disabled.
            if (this.priceStructure.Count > 0)
                this.btnSave.Enabled = true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            var priceStructureArray = new PricingMethod[this.priceStructure.Count];

            // Copies entries in key order and closes gaps: {0: A, 3: C} gives Max 3 and the array
            // [A, C]. DefaultIfEmpty(-1) makes Max -1 on an empty selection, so an empty array is
            // saved.
            for (int i = 0, j = 0; j <= this.priceStructure.Keys.DefaultIfEmpty(-1).Max(); j++)
            {
                if (this.priceStructure.ContainsKey(j))
                    priceStructureArray[i++] = this.priceStructure[j];
            }

            this.PriceList.PriceStructure = priceStructureArray;
            this.PriceList.Write();

            // Rebuilding from the saved array renumbers keys 0..n-1, matching the compacted combo
            // boxes that UpdateComboboxes sets next.
            this.priceStructure = this.PriceList.PriceStructure.ToDictionary(k => Array.IndexOf(this.PriceList.PriceStructure, k), v => v);

            this.UpdateLabels();
            this.UpdateComboboxes();
        }

        /// <summary>
        /// Set Current Price Structure Labels
        /// </summary>
        private void UpdateLabels()
        {
            if (this.priceList.PriceStructure != null)
            {
                // Control 0 of flp_Info is the title panel, so entry i goes to panel i + 1.
                for (int i = 0; i < this.priceList.PriceStructure.Length; i++)
                    ((this.flp_Info.Controls[i + 1]) as Panel).Controls[0].Text = this.priceList.PriceStructure[i].ToString();

                // Blanks the panels after the last entry. With two entries and six panels, panels
                // 5, 4 and 3 are cleared.
                for (int i = this.flp_Info.Controls.Count; i > this.priceList.PriceStructure.Length + 1; i--)
                    ((this.flp_Info.Controls[i - 1]) as Panel).Controls[0].Text = string.Empty;
            }
        }

        /// <summary>
        /// Set Current Price Structure comboboxes
        /// </summary>
        private void UpdateComboboxes()
        {
            if (this.priceList.PriceStructure != null)
            {
                foreach (Control control in this.flp_Select_ComboBoxes.Controls)
                {
                    (control as ComboBox).SelectedIndexChanged -= PriceStructureEditorControl_SelectedIndexChanged;
                    (control as ComboBox).SelectedIndex = -1;
                    (control as ComboBox).SelectedIndexChanged += PriceStructureEditorControl_SelectedIndexChanged;

                }

                // SelectedIndex is set to the method's numeric value, which needs item n of the
                // list bound in Reset to be the value n.
                for (int i = 0; i < this.priceList.PriceStructure.Length; i++)
                {
                    (this.flp_Select_ComboBoxes.Controls[i] as ComboBox).SelectedIndexChanged -= PriceStructureEditorControl_SelectedIndexChanged;
                    (this.flp_Select_ComboBoxes.Controls[i] as ComboBox).SelectedIndex = (int)this.priceList.PriceStructure[i];
                    (this.flp_Select_ComboBoxes.Controls[i] as ComboBox).SelectedIndexChanged += PriceStructureEditorControl_SelectedIndexChanged;
                }

            }
        }

        #endregion

        #region Clicks

        /// <summary>
        /// Reset all comboboxes to default selection
        /// </summary>
        private void btnDefaults_Click(object sender, EventArgs e)
        {
            // Maps every method's numeric value to itself, and combo box i shows item i; nothing
            // is written until Save.
            this.priceStructure = Enum.GetValues(typeof(PricingMethod)).Cast<PricingMethod>().ToDictionary(k=>(int)k, v=>v);

            foreach (Control control in this.flp_Select_ComboBoxes.Controls)
            {
                int iCmb = this.flp_Select_ComboBoxes.Controls.IndexOf(control);

                (control as ComboBox).SelectedIndexChanged -= PriceStructureEditorControl_SelectedIndexChanged;
                (control as ComboBox).SelectedIndex = iCmb;
                (control as ComboBox).SelectedIndexChanged += PriceStructureEditorControl_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Reset combobox content
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            this.Reset();
        }

        /// <summary>
        /// Clear combobox selection
        /// </summary>
        private void flp_DeleteButton_Click(object sender, EventArgs e)
        {
            // The delete button's position matches its combo box; the handler stays attached, so
            // clearing the combo box also removes its entry.
            int iDel = this.flp_Select_DeleteButtons.Controls.IndexOf(sender as Control);

            (this.flp_Select_ComboBoxes.Controls[iDel] as ComboBox).SelectedIndex = -1;
        }

        #endregion
    }
}
