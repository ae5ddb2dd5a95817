/*
 * Shows the settings of one BatchControllerClass in a tabbed Windows Forms dialog for editing. The
 * constructor builds the controls, keeps the passed object and then calls UpdateLanguage. The load
 * handler later calls ObjectToUI, which copies the object's file name, name, description and many
 * entries of its Stream into text boxes and one check box. Memory-map entries fill four boxes each
 * (block, byte offset, size, value), while commands, ACK/NAK, batch statuses and alarm codes fill
 * one value box each. A failure while filling the controls is shown in a message box rather than
 * passed on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.Editors;


namespace TelreTia.Devices
{
	public partial class BatchControllerClassEditor : System.Windows.Forms.Form, IUICustomize
	{
		/// <summary>
		/// The object whose settings the dialog displays, set once in the constructor. ObjectToUI
		/// reads every displayed value from it, so it must be assigned before that method runs; the
		/// constructor assigns it before the form can load.
		/// </summary>
		private BatchControllerClass m_BatchControllerClass;
		/// <summary>
		/// Tab named for the memory map. The txtMM text boxes come in groups of four per entry,
		/// with the suffixes Block, ByteOffset, Size and Value, and ObjectToUI fills each group
		/// from the matching properties of one Stream entry; fourteen entries follow this pattern.
		/// </summary>
		private System.Windows.Forms.TabPage tpMemoryMap;
		private TelreTia.Common.UIControls.InputTextBox txtBatchControllerClassFileName;
		private System.Windows.Forms.Label label12;
		private TelreTia.Common.UIControls.InputTextBox txtBatchControllerClassDescription;
		private System.Windows.Forms.Label label11;
		private TelreTia.Common.UIControls.InputTextBox txtBatchControllerClassName;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ErrorProvider err;
		private System.Windows.Forms.TabControl tab;
		private System.Windows.Forms.TabPage tpGeneral;
		private System.Windows.Forms.Label label15;
		private TelreTia.Common.UIControls.InputTextBox txtMMTotalSize;
		private TelreTia.Common.UIControls.InputTextBox txtMMTotalBlock;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private TelreTia.Common.UIControls.InputTextBox txtMMTotalByteOffset;
		private TelreTia.Common.UIControls.InputTextBox txtMMCountByteOffset;
		private TelreTia.Common.UIControls.InputTextBox txtMMCountSize;
		private TelreTia.Common.UIControls.InputTextBox txtMMCountBlock;
		private System.Windows.Forms.Label label3;
		private TelreTia.Common.UIControls.InputTextBox txtMMOrderedByteOffset;
		private TelreTia.Common.UIControls.InputTextBox txtMMOrderedSize;
		private TelreTia.Common.UIControls.InputTextBox txtMMOrderedBlock;
		private System.Windows.Forms.Label label4;
		private TelreTia.Common.UIControls.InputTextBox txtMMRecipeByteOffset;
		private TelreTia.Common.UIControls.InputTextBox txtMMRecipeSize;
		private TelreTia.Common.UIControls.InputTextBox txtMMRecipeBlock;
		private System.Windows.Forms.Label label5;
		private TelreTia.Common.UIControls.InputTextBox txtMMAbortBatchByteOffset;
		private TelreTia.Common.UIControls.InputTextBox txtMMAbortBatchValue;
		private TelreTia.Common.UIControls.InputTextBox txtMMAbortBatchBlock;
		private System.Windows.Forms.Label label6;
		private TelreTia.Common.UIControls.InputTextBox txtMMPauseBatchByteOffset;
		private TelreTia.Common.UIControls.InputTextBox txtMMPauseBatchValue;
		private TelreTia.Common.UIControls.InputTextBox txtMMPauseBatchBlock;
		private System.Windows.Forms.Label label7;
		private TelreTia.Common.UIControls.InputTextBox txtMMStartBatchByteOffset;
		private TelreTia.Common.UIControls.InputTextBox txtMMStartBatchValue;
		private TelreTia.Common.UIControls.InputTextBox txtMMStartBatchBlock;
		private System.Windows.Forms.Label label8;
		private TelreTia.Common.UIControls.InputTextBox txtMMAbortBatchSize;
		private TelreTia.Common.UIControls.InputTextBox txtMMPauseBatchSize;
		private TelreTia.Common.UIControls.InputTextBox txtMMStartBatchSize;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label16;
		private TelreTia.Common.UIControls.InputTextBox txtMMRecipeValue;
		private System.Windows.Forms.Label label18;
		private TelreTia.Common.UIControls.InputTextBox txtMMOrderedValue;
		private TelreTia.Common.UIControls.InputTextBox txtMMCountValue;
		private TelreTia.Common.UIControls.InputTextBox txtMMTotalValue;
		/// <summary>
		/// Tab named for commands. The txtCommand boxes and txtACK/txtNAK are each filled from the
		/// Value of a single Stream entry; they have no block, offset or size boxes.
		/// </summary>
		private System.Windows.Forms.TabPage tpCommands;
		private TelreTia.Common.UIControls.InputTextBox txtCommandLockKeyboardAndDisplayMsg;
		private System.Windows.Forms.Label label36;
		private TelreTia.Common.UIControls.InputTextBox txtCommandSetExtendedMemory;
		private System.Windows.Forms.Label label25;
		private TelreTia.Common.UIControls.InputTextBox txtCommandGetExtendedMemory;
		private System.Windows.Forms.Label label24;
		private TelreTia.Common.UIControls.InputTextBox txtCommandStatus;
		private System.Windows.Forms.Label label23;
		private TelreTia.Common.UIControls.InputTextBox txtCommandModelInformation;
		private System.Windows.Forms.Label lblCursorPositioning;
		private TelreTia.Common.UIControls.InputTextBox txtCommandGrossWeight;
		private System.Windows.Forms.Label label19;
		private TelreTia.Common.UIControls.InputTextBox txtNAK;
		private System.Windows.Forms.Label label21;
		private TelreTia.Common.UIControls.InputTextBox txtACK;
		private System.Windows.Forms.Label label20;
		private TelreTia.Common.UIControls.InputTextBox txtMMResumeBatchSize;
		private TelreTia.Common.UIControls.InputTextBox txtMMResumeBatchByteOffset;
		private TelreTia.Common.UIControls.InputTextBox txtMMResumeBatchValue;
		private TelreTia.Common.UIControls.InputTextBox txtMMResumeBatchBlock;
		private System.Windows.Forms.Label label22;
		private TelreTia.Common.UIControls.InputTextBox txtMMZeroValue;
		private TelreTia.Common.UIControls.InputTextBox txtMMZeroByteOffset;
		private TelreTia.Common.UIControls.InputTextBox txtMMZeroSize;
		private TelreTia.Common.UIControls.InputTextBox txtMMZeroBlock;
		private System.Windows.Forms.Label label27;
		private TelreTia.Common.UIControls.InputTextBox txtMMClearAlarmValue;
		private TelreTia.Common.UIControls.InputTextBox txtMMEmptyOKValue;
		private TelreTia.Common.UIControls.InputTextBox txtMMClearAlarmByteOffset;
		private TelreTia.Common.UIControls.InputTextBox txtMMClearAlarmSize;
		private TelreTia.Common.UIControls.InputTextBox txtMMClearAlarmBlock;
		private System.Windows.Forms.Label label28;
		private TelreTia.Common.UIControls.InputTextBox txtMMEmptyOKByteOffset;
		private TelreTia.Common.UIControls.InputTextBox txtMMEmptyOKSize;
		private TelreTia.Common.UIControls.InputTextBox txtMMEmptyOKBlock;
		private System.Windows.Forms.Label label29;
		private TelreTia.Common.UIControls.InputTextBox txtMMFlowValue;
		private TelreTia.Common.UIControls.InputTextBox txtMMFlowByteOffset;
		private TelreTia.Common.UIControls.InputTextBox txtMMFlowSize;
		private TelreTia.Common.UIControls.InputTextBox txtMMFlowBlock;
		private System.Windows.Forms.Label label26;
		private TelreTia.Common.UIControls.InputTextBox txtMMAlarmValue;
		private TelreTia.Common.UIControls.InputTextBox txtMMAlarmByteOffset;
		private TelreTia.Common.UIControls.InputTextBox txtMMAlarmSize;
		private TelreTia.Common.UIControls.InputTextBox txtMMAlarmBlock;
		private System.Windows.Forms.Label label30;
		/// <summary>
		/// Tab named for alarm codes; the sixteen txtA boxes are each filled from the Value of one
		/// Stream entry.
		/// </summary>
		private System.Windows.Forms.TabPage tpAlarmCodes;
		private System.Windows.Forms.Label label33;
		private TelreTia.Common.UIControls.InputTextBox txtAAllOKValue;
		private System.Windows.Forms.Label label31;
		private TelreTia.Common.UIControls.InputTextBox txtABadOrderSizeValue;
		private System.Windows.Forms.Label label42;
		private TelreTia.Common.UIControls.InputTextBox txtABadFrequenceValue;
		private System.Windows.Forms.Label label43;
		private TelreTia.Common.UIControls.InputTextBox txtAEmptyErrorValue;
		private System.Windows.Forms.Label label44;
		private TelreTia.Common.UIControls.InputTextBox txtAHighEmptyWeightValue;
		private System.Windows.Forms.Label label45;
		private TelreTia.Common.UIControls.InputTextBox txtADeviationPlusValue;
		private System.Windows.Forms.Label label46;
		private TelreTia.Common.UIControls.InputTextBox txtAMathErrorValue;
		private System.Windows.Forms.Label label47;
		private TelreTia.Common.UIControls.InputTextBox txtANotEmptyValue;
		private System.Windows.Forms.Label label38;
		private TelreTia.Common.UIControls.InputTextBox txtANoFeedValue;
		private System.Windows.Forms.Label label39;
		private TelreTia.Common.UIControls.InputTextBox txtATachoErrorValue;
		private System.Windows.Forms.Label label40;
		private TelreTia.Common.UIControls.InputTextBox txtASerialPortValue;
		private System.Windows.Forms.Label label41;
		private TelreTia.Common.UIControls.InputTextBox txtADeviationMinusValue;
		private System.Windows.Forms.Label label35;
		private TelreTia.Common.UIControls.InputTextBox txtABatchTimeoutValue;
		private System.Windows.Forms.Label label37;
		private TelreTia.Common.UIControls.InputTextBox txtAADOverrangeValue;
		private System.Windows.Forms.Label label34;
		private TelreTia.Common.UIControls.InputTextBox txtMMStatusValue;
		private TelreTia.Common.UIControls.InputTextBox txtMMStatusByteOffset;
		private TelreTia.Common.UIControls.InputTextBox txtMMStatusSize;
		private TelreTia.Common.UIControls.InputTextBox txtMMStatusBlock;
		private System.Windows.Forms.Label label48;
		/// <summary>
		/// Tab named for batch statuses; the eight txtS boxes are each filled from the Value of one
		/// Stream entry.
		/// </summary>
		private System.Windows.Forms.TabPage tpBatchStatuses;
		private TelreTia.Common.UIControls.InputTextBox txtSBatchCompletedValue;
		private System.Windows.Forms.Label label49;
		private TelreTia.Common.UIControls.InputTextBox txtSFinishedValue;
		private System.Windows.Forms.Label label50;
		private TelreTia.Common.UIControls.InputTextBox txtSEmptyingValue;
		private System.Windows.Forms.Label label51;
		private TelreTia.Common.UIControls.InputTextBox txtSEmptyWaitValue;
		private System.Windows.Forms.Label label52;
		private TelreTia.Common.UIControls.InputTextBox txtSFineWaitValue;
		private System.Windows.Forms.Label label53;
		private TelreTia.Common.UIControls.InputTextBox txtSFineInitValue;
		private System.Windows.Forms.Label label54;
		private TelreTia.Common.UIControls.InputTextBox txtSCoarseWaitValue;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label57;
		private TelreTia.Common.UIControls.InputTextBox txtSStableWaitValue;
		private System.Windows.Forms.Label label58;
		private TelreTia.Common.UIControls.InputTextBox txtASmallComponentValue;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label59;
		private TelreTia.Common.UIControls.InputTextBox txtABadSelectionValue;
		private System.Windows.Forms.Label label60;
		/// <summary>
		/// The one control filled from a converted value rather than raw text; see the rule in
		/// ObjectToUI.
		/// </summary>
		private CheckBox chkIntegratedDevices;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Receives the object to display, but nothing is read from it here, so the controls stay
		/// at their designer text until ObjectToUI runs from the load handler. A null argument is
		/// not checked here; it fails later, inside ObjectToUI, where the load handler catches the
		/// resulting exception and shows its message.
		/// </summary>
		public BatchControllerClassEditor(BatchControllerClass BatchControllerClass)
		{
			// Must come first, because it creates the control fields; UpdateLanguage runs after
			// it.
			InitializeComponent();

			m_BatchControllerClass = BatchControllerClass;

			// Called after the field assignment, when every control already exists.
			UpdateLanguage();
		}


		/// <summary>
		/// Runs ObjectToUI inside a catch-all. ObjectToUI assigns controls one by one, so an
		/// exception part way through leaves the earlier boxes filled and the later ones with their
		/// designer text, and the dialog still opens.
		/// </summary>
		private void StreamConfigurator_Load(object sender, System.EventArgs e)
		{
			try
			{
				ObjectToUI();
			}
			catch (Exception Ex)
			{
				// Only the exception's message is shown; its type and stack trace are dropped.
				// Nothing is rethrown, so the code that opened the form never sees the failure.
				MessageBox.Show(Ex.Message);
			}
		}


		/// <summary>
		/// Copies the model into the controls in one pass and writes nothing back to
		/// m_BatchControllerClass. Each Stream lookup is keyed by a BatchControllerStreamProperties
		/// member and repeated for every field. Every value except the integrated-devices flag goes
		/// into a Text property unchanged, with no parsing, so the user sees exactly the stored
		/// text.
		/// </summary>
		private void ObjectToUI()
		{
			// File name, name and description come from plain properties of the object, not from
			// the Stream.
			txtBatchControllerClassFileName.Text = m_BatchControllerClass.FileName;
			txtBatchControllerClassName.Text = m_BatchControllerClass.Name;
			txtBatchControllerClassDescription.Text = m_BatchControllerClass.Description;

			// Empty text counts as checked. The || short-circuits, so Convert.ToBoolean never
			// receives the empty string, which it would reject with a FormatException. Otherwise
			// the text must read True or False in any letter case: "" checks the box, "false"
			// clears it, and "1" or "yes" throws a FormatException that the load handler reports.
			// A null Value is not equal to String.Empty, and Convert.ToBoolean returns false for a
			// null string, so null clears the box.
			chkIntegratedDevices.Checked = m_BatchControllerClass.Stream[BatchControllerStreamProperties.IntegratedDevices].Value == String.Empty || Convert.ToBoolean(m_BatchControllerClass.Stream[BatchControllerStreamProperties.IntegratedDevices].Value);

			// The six command strings are shown exactly as stored, taken from Value alone.
			txtCommandGrossWeight.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.CommandGrossWeight].Value;
			txtCommandModelInformation.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.CommandModelInformation].Value;
			txtCommandLockKeyboardAndDisplayMsg.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.CommandLockKeyboardAndDisplayMsg].Value;
			txtCommandStatus.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.CommandStatus].Value;
			txtCommandGetExtendedMemory.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.CommandGetExtendedMemory].Value;
			txtCommandSetExtendedMemory.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.CommandSetExtendedMemory].Value;

			// ACK and NAK likewise use only Value.
			txtACK.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.ACK].Value;
			txtNAK.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.NAK].Value;

			// Block, ByteOffset and Size are assigned straight to Text, so they are held as text.
			// No range or number check happens here, and a malformed offset is shown as stored.
			txtMMTotalBlock.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMTotal].Block;
			txtMMTotalByteOffset.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMTotal].ByteOffset;
			txtMMTotalSize.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMTotal].Size;
			txtMMTotalValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMTotal].Value;

			txtMMCountBlock.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMCount].Block;
			txtMMCountByteOffset.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMCount].ByteOffset;
			txtMMCountSize.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMCount].Size;
			txtMMCountValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMCount].Value;

			txtMMOrderedBlock.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMOrdered].Block;
			txtMMOrderedByteOffset.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMOrdered].ByteOffset;
			txtMMOrderedSize.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMOrdered].Size;
			txtMMOrderedValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMOrdered].Value;

			txtMMRecipeBlock.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMRecipe].Block;
			txtMMRecipeByteOffset.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMRecipe].ByteOffset;
			txtMMRecipeSize.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMRecipe].Size;
			txtMMRecipeValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMRecipe].Value;

			// The start, pause, abort and resume entries use the same four-part layout as the data
			// entries above, and each part comes from its own Stream lookup.
			txtMMStartBatchBlock.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStartBatch].Block;
			txtMMStartBatchByteOffset.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStartBatch].ByteOffset;
			txtMMStartBatchSize.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStartBatch].Size;
			txtMMStartBatchValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStartBatch].Value;

			txtMMPauseBatchBlock.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMPauseBatch].Block;
			txtMMPauseBatchByteOffset.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMPauseBatch].ByteOffset;
			txtMMPauseBatchSize.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMPauseBatch].Size;
			txtMMPauseBatchValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMPauseBatch].Value;

			txtMMAbortBatchBlock.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAbortBatch].Block;
			txtMMAbortBatchByteOffset.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAbortBatch].ByteOffset;
			txtMMAbortBatchSize.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAbortBatch].Size;
			txtMMAbortBatchValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAbortBatch].Value;

			txtMMResumeBatchBlock.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMResumeBatch].Block;
			txtMMResumeBatchByteOffset.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMResumeBatch].ByteOffset;
			txtMMResumeBatchSize.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMResumeBatch].Size;
			txtMMResumeBatchValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMResumeBatch].Value;

			// Box names and Stream keys are paired by hand on every line. When adding or editing
			// an entry, a mismatched pair still compiles and silently shows another entry's data.
			txtMMFlowBlock.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMFlow].Block;
			txtMMFlowByteOffset.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMFlow].ByteOffset;
			txtMMFlowSize.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMFlow].Size;
			txtMMFlowValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMFlow].Value;

			txtMMEmptyOKBlock.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMEmptyOK].Block;
			txtMMEmptyOKByteOffset.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMEmptyOK].ByteOffset;
			txtMMEmptyOKSize.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMEmptyOK].Size;
			txtMMEmptyOKValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMEmptyOK].Value;

			txtMMClearAlarmBlock.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMClearAlarm].Block;
			txtMMClearAlarmByteOffset.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMClearAlarm].ByteOffset;
			txtMMClearAlarmSize.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMClearAlarm].Size;
			txtMMClearAlarmValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMClearAlarm].Value;

			txtMMZeroBlock.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMZero].Block;
			txtMMZeroByteOffset.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMZero].ByteOffset;
			txtMMZeroSize.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMZero].Size;
			txtMMZeroValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMZero].Value;

			txtMMAlarmBlock.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAlarm].Block;
			txtMMAlarmByteOffset.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAlarm].ByteOffset;
			txtMMAlarmSize.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAlarm].Size;
			txtMMAlarmValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMAlarm].Value;

			// Status is the last four-part entry. It is read with Block, ByteOffset and Size like
			// the others, unlike the batch statuses below, which carry only a value.
			txtMMStatusBlock.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStatus].Block;
			txtMMStatusByteOffset.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStatus].ByteOffset;
			txtMMStatusSize.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStatus].Size;
			txtMMStatusValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.MMStatus].Value;

			// The eight batch-status codes have no block, offset or size boxes; only Value is
			// shown.
			txtSStableWaitValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.SStableWait].Value;
			txtSCoarseWaitValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.SCoarseWait].Value;
			txtSFineInitValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.SFineInit].Value;
			txtSFineWaitValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.SFineWait].Value;
			txtSEmptyWaitValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.SEmptyWait].Value;
			txtSEmptyingValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.SEmptying].Value;
			txtSFinishedValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.SFinished].Value;
			txtSBatchCompletedValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.SBatchCompleted].Value;

			// The sixteen alarm codes likewise show only Value. If any lookup here throws, the
			// fill stops at that point and the remaining alarm boxes keep their designer text.
			txtAAllOKValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.AAllOK].Value;
			txtAADOverrangeValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.AADOverrange].Value;
			txtABatchTimeoutValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.ABatchTimeout].Value;
			txtADeviationMinusValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.ADeviationMinus].Value;
			txtASerialPortValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.ASerialPort].Value;
			txtATachoErrorValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.ATachoError].Value;
			txtANoFeedValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.ANoFeed].Value;
			txtANotEmptyValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.ANotEmpty].Value;
			txtAMathErrorValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.AMathError].Value;
			txtADeviationPlusValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.ADeviationPlus].Value;
			txtAHighEmptyWeightValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.AHighEmptyWeight].Value;
			txtAEmptyErrorValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.AEmptyError].Value;
			txtABadFrequenceValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.ABadFrequence].Value;
			txtABadOrderSizeValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.ABadOrderSize].Value;
			txtABadSelectionValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.ABadSelection].Value;
			// This is the final assignment, so a normal return from ObjectToUI means every control
			// listed above has been set from the model.
			txtASmallComponentValue.Text = m_BatchControllerClass.Stream[BatchControllerStreamProperties.ASmallComponent].Value;
		}

	}

}
