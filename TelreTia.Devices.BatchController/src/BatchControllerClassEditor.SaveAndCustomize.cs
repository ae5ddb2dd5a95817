/*
 * Copies the values of the form's text boxes and check box into the batch controller class object
 * held in m_BatchControllerClass, checks two required fields, and asks that object to save itself.
 * The Save and OK buttons both go through Save, which runs ValidateInput, then UIToObject, then
 * SaveDeviceClass in that order. OK also closes the form, but only after validation passes. Cancel
 * closes without copying anything. The form also meets the IUICustomize contract: UpdateLanguage
 * refreshes the window title, the first tab caption and three label captions from the Resources
 * strings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Devices.Properties;
using TelreTia.Common.UIControls;

namespace TelreTia.Devices
{
    public partial class BatchControllerClassEditor : Form, IUICustomize
    {
        /// <summary>
        /// Writes every editor control into m_BatchControllerClass in place, with no parsing,
        /// trimming or range checks. Each value is stored as the raw control text, so "  12 " is
        /// kept with its spaces, and a non-numeric entry in a Block, ByteOffset or Size box is
        /// stored as typed. Because the object is changed before SaveDeviceClass runs, the object
        /// still holds the new values if that save call fails.
        /// </summary>
        private void UIToObject()
        {
            // FileName and Name are the only two fields that ValidateInput checks. Description may
            // be empty and is copied as it is.
            m_BatchControllerClass.FileName = txtBatchControllerClassFileName.Text;
            m_BatchControllerClass.Name = txtBatchControllerClassName.Text;
            m_BatchControllerClass.Description = txtBatchControllerClassDescription.Text;
            // Boolean.ToString stores the check box state as the text "True" or "False", not as a
            // bool.
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.IntegratedDevices].Value = chkIntegratedDevices.Checked.ToString();
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.CommandGrossWeight].Value = txtCommandGrossWeight.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.CommandModelInformation].Value = txtCommandModelInformation.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.CommandLockKeyboardAndDisplayMsg].Value = txtCommandLockKeyboardAndDisplayMsg.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.CommandStatus].Value = txtCommandStatus.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.CommandGetExtendedMemory].Value = txtCommandGetExtendedMemory.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.CommandSetExtendedMemory].Value = txtCommandSetExtendedMemory.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.ACK].Value = txtACK.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.NAK].Value = txtNAK.Text;
            // Each MM entry is filled from four text boxes, one each for Block, ByteOffset, Size
            // and Value. The same four-line pattern repeats below for every MM key. To add a new
            // entry, a maintainer needs a matching BatchControllerStreamProperties key and four
            // controls, and the pattern must be followed or some of its members keep their old
            // values.
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMTotal].Block = txtMMTotalBlock.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMTotal].ByteOffset = txtMMTotalByteOffset.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMTotal].Size = txtMMTotalSize.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMTotal].Value = txtMMTotalValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMCount].Block = txtMMCountBlock.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMCount].ByteOffset = txtMMCountByteOffset.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMCount].Size = txtMMCountSize.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMCount].Value = txtMMCountValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMOrdered].Block = txtMMOrderedBlock.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMOrdered].ByteOffset = txtMMOrderedByteOffset.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMOrdered].Size = txtMMOrderedSize.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMOrdered].Value = txtMMOrderedValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMRecipe].Block = txtMMRecipeBlock.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMRecipe].ByteOffset = txtMMRecipeByteOffset.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMRecipe].Size = txtMMRecipeSize.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMRecipe].Value = txtMMRecipeValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStartBatch].Block = txtMMStartBatchBlock.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStartBatch].ByteOffset = txtMMStartBatchByteOffset.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStartBatch].Size = txtMMStartBatchSize.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStartBatch].Value = txtMMStartBatchValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMPauseBatch].Block = txtMMPauseBatchBlock.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMPauseBatch].ByteOffset = txtMMPauseBatchByteOffset.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMPauseBatch].Size = txtMMPauseBatchSize.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMPauseBatch].Value = txtMMPauseBatchValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAbortBatch].Block = txtMMAbortBatchBlock.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAbortBatch].ByteOffset = txtMMAbortBatchByteOffset.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAbortBatch].Size = txtMMAbortBatchSize.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAbortBatch].Value = txtMMAbortBatchValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMResumeBatch].Block = txtMMResumeBatchBlock.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMResumeBatch].ByteOffset = txtMMResumeBatchByteOffset.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMResumeBatch].Size = txtMMResumeBatchSize.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMResumeBatch].Value = txtMMResumeBatchValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMFlow].Block = txtMMFlowBlock.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMFlow].ByteOffset = txtMMFlowByteOffset.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMFlow].Size = txtMMFlowSize.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMFlow].Value = txtMMFlowValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMEmptyOK].Block = txtMMEmptyOKBlock.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMEmptyOK].ByteOffset = txtMMEmptyOKByteOffset.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMEmptyOK].Size = txtMMEmptyOKSize.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMEmptyOK].Value = txtMMEmptyOKValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMClearAlarm].Block = txtMMClearAlarmBlock.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMClearAlarm].ByteOffset = txtMMClearAlarmByteOffset.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMClearAlarm].Size = txtMMClearAlarmSize.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMClearAlarm].Value = txtMMClearAlarmValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMZero].Block = txtMMZeroBlock.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMZero].ByteOffset = txtMMZeroByteOffset.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMZero].Size = txtMMZeroSize.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMZero].Value = txtMMZeroValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAlarm].Block = txtMMAlarmBlock.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAlarm].ByteOffset = txtMMAlarmByteOffset.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAlarm].Size = txtMMAlarmSize.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAlarm].Value = txtMMAlarmValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStatus].Block = txtMMStatusBlock.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStatus].ByteOffset = txtMMStatusByteOffset.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStatus].Size = txtMMStatusSize.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStatus].Value = txtMMStatusValue.Text;
            // The entries from here down set only Value. Any Block, ByteOffset or Size that these
            // stream entries may have is not touched by this form.
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.SStableWait].Value = txtSStableWaitValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.SCoarseWait].Value = txtSCoarseWaitValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.SFineInit].Value = txtSFineInitValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.SFineWait].Value = txtSFineWaitValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.SEmptyWait].Value = txtSEmptyWaitValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.SEmptying].Value = txtSEmptyingValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.SFinished].Value = txtSFinishedValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.SBatchCompleted].Value = txtSBatchCompletedValue.Text;
            
            // Like the group above, each of these entries takes its Value straight from one text
            // box, and an empty box stores an empty string.
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.AAllOK].Value = txtAAllOKValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.AADOverrange].Value = txtAADOverrangeValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.ABatchTimeout].Value = txtABatchTimeoutValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.ADeviationMinus].Value = txtADeviationMinusValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.ASerialPort].Value = txtASerialPortValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.ATachoError].Value = txtATachoErrorValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.ANoFeed].Value = txtANoFeedValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.ANotEmpty].Value = txtANotEmptyValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.AMathError].Value = txtAMathErrorValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.ADeviationPlus].Value = txtADeviationPlusValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.AHighEmptyWeight].Value = txtAHighEmptyWeightValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.AEmptyError].Value = txtAEmptyErrorValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.ABadFrequence].Value = txtABadFrequenceValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.ABadOrderSize].Value = txtABadOrderSizeValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.ABadSelection].Value = txtABadSelectionValue.Text;
            m_BatchControllerClass.Stream[BatchControllerStreamProperties.ASmallComponent].Value = txtASmallComponentValue.Text;
        }

        /// <summary>
        /// Saves but leaves the form open, so the user can go on editing. If validation fails, the
        /// error icons show and nothing is copied or saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {           
            Save();
        }

        /// <summary>
        /// Validation runs here before Save so that an invalid form stays open. Save returns no
        /// result, so this method could not otherwise tell whether the save was skipped. Save then
        /// validates a second time, which gives the same answer because nothing changes in between.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ValidateInput()) return;
            Save();
            Close();
        }

        /// <summary>
        /// The order matters. UIToObject must run before SaveDeviceClass, or the values saved would
        /// be the ones held before this edit. Validating first means that an empty file name or
        /// class name never reaches the object or the save call.
        /// </summary>
        private void Save()
        {
            if (!ValidateInput()) return;
            UIToObject();
            m_BatchControllerClass.SaveDeviceClass();
        }
                
        /// <summary>
        /// Both checks always run, with no early return. This way each required field's error icon
        /// is set or cleared in the same pass, and the user sees every missing field at once. Trim
        /// makes a value of only spaces, such as "   ", count as empty.
        /// </summary>
        private bool ValidateInput()
        {
            // c starts true and is set to false by each check that fails. It is true at the end
            // only when both fields contain non-blank text.
            bool c = true;
            if (txtBatchControllerClassFileName.Text.Trim() == String.Empty)
            {
                // err (an ErrorProvider, given the SetError(control, text) calls) shows this
                // message next to the file name box until a later validation clears it.
                err.SetError(txtBatchControllerClassFileName, "Must enter file name!");
                c = false;
            }
            else err.SetError(txtBatchControllerClassFileName, String.Empty);

            if (txtBatchControllerClassName.Text.Trim() == String.Empty)
            {
                err.SetError(txtBatchControllerClassName, "Must enter BatchController class name!");
                c = false;
            }
            else err.SetError(txtBatchControllerClassName, String.Empty);

            return c;
        }

        /// <summary>
        /// Closes without calling UIToObject, so edits made since the last Save are not copied to
        /// m_BatchControllerClass. Anything already saved with the Save button stays saved.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region IUICustomize Members
        /// <summary>
        /// Part of the IUICustomize contract, declared with the MessageEventHandler delegate type.
        /// </summary>
        public event MessageEventHandler ShowMessage;

        /// <summary>
        /// Only the window title, the first tab page and the three General-tab labels named below
        /// are refreshed. All other controls keep the text set in the designer. Calling this after
        /// the current UI culture changes makes the Resources lookups return the strings for that
        /// culture.
        /// </summary>
        public void UpdateLanguage()
        {
            Text = Resources.BatchControllerClass;
            // TabPages[0] assumes the tab control has at least one page. If it had none, indexing
            // it would throw.
            tab.TabPages[0].Text = Resources.General;
            label12.Text = Resources.FileName;
            label10.Text = Resources.BatchControllerClassName;
            label11.Text = Resources.BatchControllerClassDescription;
            
        }

        public void UpdateMU()
        {
        }

        public void UpdatePrices()
        {
        }

        public void UpdateSecurity()
        {
        }

        #endregion

        #region Windows.Forms designer

        /// <summary>
        /// Standard designer disposal. components is disposed only when disposing is true, meaning
        /// Dispose was called and not the finalizer, and only if the designer created it.
        /// base.Dispose then releases the form itself, whether or not components existed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #endregion
    }
}
