/*
 * Constructing the class with a product immediately runs an interactive flow that adds a storage
 * bin for that product. It first reads the product's non-deleted storages for the current company.
 * If any exist, it asks whether to add another bin and then prompts for a name. The dialog results
 * are passed by ref between the steps, so a "No" or a Cancel at any point stops creation. When the
 * flow goes ahead, it writes a new primary storage with the lowest free reference number, then a
 * zero-amount history record that initializes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors.Classes
{
    class AutoInitializeAdvancedInventory
    {
        /// <summary>
        /// Backing field for Product; every query, name and message in the flow reads the product
        /// from here.
        /// </summary>
        private Product m_Product;

        public Product Product
        {
            get { return m_Product; }
            set { m_Product = value; }
        }

        /// <summary>
        /// The whole process runs inside the constructor, so creating an instance shows dialogs and
        /// writes records before the caller gets the object back.
        /// </summary>
        public AutoInitializeAdvancedInventory(Product product)
        {
            Product = product;
            SelnoviaInvCreationProcess();
        }

        private void SelnoviaInvCreationProcess()
        {
            // The defaults Yes and OK make a product with no storages go straight to creation with
            // an empty name, which later falls back to the product name.
            DialogResult checkStep = DialogResult.Yes;
            DialogResult storageNameStep = DialogResult.OK;

            string storageName = string.Empty;

            // CheckForStorage changes checkStep only when at least one storage exists, so the Yes
            // default survives the no-storage case.
            GenericCollection existingInventory = CheckForStorage(ref checkStep);

            if (existingInventory.Count > 0 && checkStep == DialogResult.Yes)
            {
                InputBox storageInputBox;
                // A new InputBox is created on each pass, and storageName is passed by ref, so the
                // last text entered is kept between attempts.
                do
                {
                    storageInputBox = new InputBox();
                    storageNameStep = storageInputBox.Show("Storage Name", "Enter storage name", ref storageName, 180, 110);

                    // Cancel turns checkStep into Cancel, so the creation step below is skipped
                    // entirely.
                    if (storageNameStep == DialogResult.Cancel)
                    {
                        checkStep = DialogResult.Cancel;
                        break;
                    }

                    // An empty name shows a warning and the loop asks again; only a non-empty name
                    // or Cancel ends the loop.
                    if (storageName == string.Empty)
                        MessageBox.Show("Please enter a storage name and try again.", "Storage Name Empty!", MessageBoxButtons.OK);

                } while (storageName == string.Empty);

            }

            // Creation runs for a fresh product (defaults kept) or after a confirmed Yes with a
            // name; a No from CheckForStorage skips it.
            if (checkStep == DialogResult.Yes)
                CreateAndInitializeStorage(ref existingInventory, ref storageNameStep, storageName);
        }

        private GenericCollection CheckForStorage(ref DialogResult nextStep)
        {
            GenericCollection storages = new GenericCollection("Storages");

            // The filter is built by concatenating numeric IDs, matching live storages of this
            // product in the current company only.
            storages.Criteria = "RecordDeleted = 0 AND ProductID = " + m_Product.ID.ToString() + " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            storages.ReadCollection();

            // The two branches differ only in wording for one versus several storages; with zero
            // storages no question is asked.
            if (storages.Count == 1)
                nextStep = MessageBox.Show("An inventory for " + m_Product.Name + " already exists. Do you want to create a new storage bin?", "Inventory Exists", MessageBoxButtons.YesNo);
            else if (storages.Count > 1)
                nextStep = MessageBox.Show("Inventories for " + m_Product.Name + " already exist. Do you want to create a new storage bin?", "Inventories Exist", MessageBoxButtons.YesNo);

            return storages;
        }

        /// <summary>
        /// Only an OK name step leads to any database write; existingInventory is accepted but not
        /// read in the body.
        /// </summary>
        private void CreateAndInitializeStorage(ref GenericCollection existingInventory, ref DialogResult storageNameStep, string storageName)
        {
            if (storageNameStep == DialogResult.OK)
            {
                bool storageCreated = false;
                bool storageInitialized = false;

                Storage storage = new Storage();

                // A failure here is reported in a message box, and the method still goes on to the
                // history step below.
                try
                {
                    storage.RefNo = GetNextStorageRefNo();
                    // For example, a product named "Gravel" with an empty storageName gets a
                    // storage named "Gravel".
                    storage.Name = storageName != string.Empty ? storageName : m_Product.Name;
                    storage.StorageType = StorageTypes.Primary;
                    storage.Product = m_Product;
                    storage.Company = BOLibrary.CurrentCompany;
                    storage.Write();

                    storageCreated = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error creating storage.\n\n" + ex.ToString(), TelreTia.Common.Editors.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // This block runs whatever the outcome of the first; the success message below
                // needs both flags to be true.
                StorageHistory storageInit = new StorageHistory();

                try
                {
                    storageInit.DocumentDate = DateTime.Now;
                    storageInit.DocumentType = MovementType.AdvancedInventory;
                    storageInit.Storage = storage;
                    storageInit.RelatedID = storage.Product.ID;
                    storageInit.RefNo = storageInit.RefNo;
                    storageInit.User = EDLibrary.CurrentUser;
                    storageInit.Remarks = "Auto Initialized Advanced Inventory by User " + EDLibrary.CurrentUser.Name;
                    // A zero amount and price record the initialization without putting any stock
                    // into the new storage.
                    storageInit.AmountIn = 0;
                    storageInit.PriceIn = 0;
                    storageInit.Write();

                    storageInitialized = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error initialzing new storage.\n\n" + ex.ToString(), TelreTia.Common.Editors.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (storageCreated && storageInitialized)
                    MessageBox.Show("Storage for " + m_Product.Name + " successfully created and initialized.", "Creation Successful", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Reference numbers are unique across every live storage in the company, not per product.
        /// The method returns the smallest positive integer not yet taken. For example, existing
        /// numbers {1, 2, 4} give 3, and no storages at all give 1.
        /// </summary>
        private int GetNextStorageRefNo()
        {
            GenericCollection storages = new GenericCollection("Storages");

            storages.Criteria = "RecordDeleted = 0" + " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            storages.ReadCollection();

            List<int> refNos = storages.ToList<Storage>().Select(s => s.RefNo).ToList<int>();

            bool notExists = false;
            int refNo = 1;

            // This is a linear scan upward from 1; List.Contains makes each step a full pass over
            // the list.
            while (!notExists)
            {
                if (refNos.Contains(refNo))
                    refNo++;
                else
                    notExists = true;
            }

            return refNo;
        }
    }
}
