using TelreTia.Common.UIControls;

namespace TelreTia.Devices
{
    partial class BatchControllerClassEditor
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tpMemoryMap = new System.Windows.Forms.TabPage();
            this.txtMMStatusValue = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMStatusByteOffset = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMStatusSize = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMStatusBlock = new TelreTia.Common.UIControls.InputTextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.txtMMAlarmValue = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMAlarmByteOffset = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMAlarmSize = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMAlarmBlock = new TelreTia.Common.UIControls.InputTextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtMMZeroValue = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMZeroByteOffset = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMZeroSize = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMZeroBlock = new TelreTia.Common.UIControls.InputTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtMMClearAlarmValue = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMEmptyOKValue = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMClearAlarmByteOffset = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMClearAlarmSize = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMClearAlarmBlock = new TelreTia.Common.UIControls.InputTextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtMMEmptyOKByteOffset = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMEmptyOKSize = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMEmptyOKBlock = new TelreTia.Common.UIControls.InputTextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtMMFlowValue = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMFlowByteOffset = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMFlowSize = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMFlowBlock = new TelreTia.Common.UIControls.InputTextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtMMResumeBatchSize = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMResumeBatchByteOffset = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMResumeBatchValue = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMResumeBatchBlock = new TelreTia.Common.UIControls.InputTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtMMRecipeValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtMMOrderedValue = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMCountValue = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMTotalValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtMMAbortBatchSize = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMPauseBatchSize = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMStartBatchSize = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMAbortBatchByteOffset = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMAbortBatchValue = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMAbortBatchBlock = new TelreTia.Common.UIControls.InputTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMMPauseBatchByteOffset = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMPauseBatchValue = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMPauseBatchBlock = new TelreTia.Common.UIControls.InputTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMMStartBatchByteOffset = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMStartBatchValue = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMStartBatchBlock = new TelreTia.Common.UIControls.InputTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMMRecipeByteOffset = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMRecipeSize = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMRecipeBlock = new TelreTia.Common.UIControls.InputTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMMOrderedByteOffset = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMOrderedSize = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMOrderedBlock = new TelreTia.Common.UIControls.InputTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMMCountByteOffset = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMCountSize = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMCountBlock = new TelreTia.Common.UIControls.InputTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMMTotalByteOffset = new TelreTia.Common.UIControls.InputTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtMMTotalSize = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMMTotalBlock = new TelreTia.Common.UIControls.InputTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBatchControllerClassFileName = new TelreTia.Common.UIControls.InputTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtBatchControllerClassDescription = new TelreTia.Common.UIControls.InputTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtBatchControllerClassName = new TelreTia.Common.UIControls.InputTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.tab = new System.Windows.Forms.TabControl();
            this.tpCommands = new System.Windows.Forms.TabPage();
            this.txtNAK = new TelreTia.Common.UIControls.InputTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtACK = new TelreTia.Common.UIControls.InputTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtCommandLockKeyboardAndDisplayMsg = new TelreTia.Common.UIControls.InputTextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtCommandSetExtendedMemory = new TelreTia.Common.UIControls.InputTextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtCommandGetExtendedMemory = new TelreTia.Common.UIControls.InputTextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtCommandStatus = new TelreTia.Common.UIControls.InputTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtCommandModelInformation = new TelreTia.Common.UIControls.InputTextBox();
            this.lblCursorPositioning = new System.Windows.Forms.Label();
            this.txtCommandGrossWeight = new TelreTia.Common.UIControls.InputTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tpAlarmCodes = new System.Windows.Forms.TabPage();
            this.txtASmallComponentValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.txtABadSelectionValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label60 = new System.Windows.Forms.Label();
            this.txtABadOrderSizeValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.txtABadFrequenceValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtAEmptyErrorValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtAHighEmptyWeightValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.txtADeviationPlusValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txtAMathErrorValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.txtANotEmptyValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtANoFeedValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txtATachoErrorValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.txtASerialPortValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtADeviationMinusValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txtABatchTimeoutValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtAADOverrangeValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.txtAAllOKValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.tpBatchStatuses = new System.Windows.Forms.TabPage();
            this.txtSBatchCompletedValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.txtSFinishedValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.txtSEmptyingValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.txtSEmptyWaitValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.txtSFineWaitValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.txtSFineInitValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.txtSCoarseWaitValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.txtSStableWaitValue = new TelreTia.Common.UIControls.InputTextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.chkIntegratedDevices = new System.Windows.Forms.CheckBox();
            this.tpMemoryMap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.tpGeneral.SuspendLayout();
            this.tab.SuspendLayout();
            this.tpCommands.SuspendLayout();
            this.tpAlarmCodes.SuspendLayout();
            this.tpBatchStatuses.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpMemoryMap
            // 
            this.tpMemoryMap.Controls.Add(this.txtMMStatusValue);
            this.tpMemoryMap.Controls.Add(this.txtMMStatusByteOffset);
            this.tpMemoryMap.Controls.Add(this.txtMMStatusSize);
            this.tpMemoryMap.Controls.Add(this.txtMMStatusBlock);
            this.tpMemoryMap.Controls.Add(this.label48);
            this.tpMemoryMap.Controls.Add(this.txtMMAlarmValue);
            this.tpMemoryMap.Controls.Add(this.txtMMAlarmByteOffset);
            this.tpMemoryMap.Controls.Add(this.txtMMAlarmSize);
            this.tpMemoryMap.Controls.Add(this.txtMMAlarmBlock);
            this.tpMemoryMap.Controls.Add(this.label30);
            this.tpMemoryMap.Controls.Add(this.txtMMZeroValue);
            this.tpMemoryMap.Controls.Add(this.txtMMZeroByteOffset);
            this.tpMemoryMap.Controls.Add(this.txtMMZeroSize);
            this.tpMemoryMap.Controls.Add(this.txtMMZeroBlock);
            this.tpMemoryMap.Controls.Add(this.label27);
            this.tpMemoryMap.Controls.Add(this.txtMMClearAlarmValue);
            this.tpMemoryMap.Controls.Add(this.txtMMEmptyOKValue);
            this.tpMemoryMap.Controls.Add(this.txtMMClearAlarmByteOffset);
            this.tpMemoryMap.Controls.Add(this.txtMMClearAlarmSize);
            this.tpMemoryMap.Controls.Add(this.txtMMClearAlarmBlock);
            this.tpMemoryMap.Controls.Add(this.label28);
            this.tpMemoryMap.Controls.Add(this.txtMMEmptyOKByteOffset);
            this.tpMemoryMap.Controls.Add(this.txtMMEmptyOKSize);
            this.tpMemoryMap.Controls.Add(this.txtMMEmptyOKBlock);
            this.tpMemoryMap.Controls.Add(this.label29);
            this.tpMemoryMap.Controls.Add(this.txtMMFlowValue);
            this.tpMemoryMap.Controls.Add(this.txtMMFlowByteOffset);
            this.tpMemoryMap.Controls.Add(this.txtMMFlowSize);
            this.tpMemoryMap.Controls.Add(this.txtMMFlowBlock);
            this.tpMemoryMap.Controls.Add(this.label26);
            this.tpMemoryMap.Controls.Add(this.txtMMResumeBatchSize);
            this.tpMemoryMap.Controls.Add(this.txtMMResumeBatchByteOffset);
            this.tpMemoryMap.Controls.Add(this.txtMMResumeBatchValue);
            this.tpMemoryMap.Controls.Add(this.txtMMResumeBatchBlock);
            this.tpMemoryMap.Controls.Add(this.label22);
            this.tpMemoryMap.Controls.Add(this.txtMMRecipeValue);
            this.tpMemoryMap.Controls.Add(this.label18);
            this.tpMemoryMap.Controls.Add(this.txtMMOrderedValue);
            this.tpMemoryMap.Controls.Add(this.txtMMCountValue);
            this.tpMemoryMap.Controls.Add(this.txtMMTotalValue);
            this.tpMemoryMap.Controls.Add(this.label17);
            this.tpMemoryMap.Controls.Add(this.label9);
            this.tpMemoryMap.Controls.Add(this.label14);
            this.tpMemoryMap.Controls.Add(this.label16);
            this.tpMemoryMap.Controls.Add(this.txtMMAbortBatchSize);
            this.tpMemoryMap.Controls.Add(this.txtMMPauseBatchSize);
            this.tpMemoryMap.Controls.Add(this.txtMMStartBatchSize);
            this.tpMemoryMap.Controls.Add(this.txtMMAbortBatchByteOffset);
            this.tpMemoryMap.Controls.Add(this.txtMMAbortBatchValue);
            this.tpMemoryMap.Controls.Add(this.txtMMAbortBatchBlock);
            this.tpMemoryMap.Controls.Add(this.label6);
            this.tpMemoryMap.Controls.Add(this.txtMMPauseBatchByteOffset);
            this.tpMemoryMap.Controls.Add(this.txtMMPauseBatchValue);
            this.tpMemoryMap.Controls.Add(this.txtMMPauseBatchBlock);
            this.tpMemoryMap.Controls.Add(this.label7);
            this.tpMemoryMap.Controls.Add(this.txtMMStartBatchByteOffset);
            this.tpMemoryMap.Controls.Add(this.txtMMStartBatchValue);
            this.tpMemoryMap.Controls.Add(this.txtMMStartBatchBlock);
            this.tpMemoryMap.Controls.Add(this.label8);
            this.tpMemoryMap.Controls.Add(this.txtMMRecipeByteOffset);
            this.tpMemoryMap.Controls.Add(this.txtMMRecipeSize);
            this.tpMemoryMap.Controls.Add(this.txtMMRecipeBlock);
            this.tpMemoryMap.Controls.Add(this.label5);
            this.tpMemoryMap.Controls.Add(this.txtMMOrderedByteOffset);
            this.tpMemoryMap.Controls.Add(this.txtMMOrderedSize);
            this.tpMemoryMap.Controls.Add(this.txtMMOrderedBlock);
            this.tpMemoryMap.Controls.Add(this.label4);
            this.tpMemoryMap.Controls.Add(this.txtMMCountByteOffset);
            this.tpMemoryMap.Controls.Add(this.txtMMCountSize);
            this.tpMemoryMap.Controls.Add(this.txtMMCountBlock);
            this.tpMemoryMap.Controls.Add(this.label3);
            this.tpMemoryMap.Controls.Add(this.txtMMTotalByteOffset);
            this.tpMemoryMap.Controls.Add(this.label15);
            this.tpMemoryMap.Controls.Add(this.txtMMTotalSize);
            this.tpMemoryMap.Controls.Add(this.txtMMTotalBlock);
            this.tpMemoryMap.Controls.Add(this.label13);
            this.tpMemoryMap.Controls.Add(this.label2);
            this.tpMemoryMap.Controls.Add(this.label1);
            this.tpMemoryMap.Location = new System.Drawing.Point(4, 22);
            this.tpMemoryMap.Name = "tpMemoryMap";
            this.tpMemoryMap.Size = new System.Drawing.Size(374, 387);
            this.tpMemoryMap.TabIndex = 2;
            this.tpMemoryMap.Text = "Memory map [HEX]";
            this.tpMemoryMap.UseVisualStyleBackColor = true;
            // 
            // txtMMStatusValue
            // 
            this.txtMMStatusValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMStatusValue.DisplayMask = null;
            this.txtMMStatusValue.ErrorIconOnLeft = false;
            this.txtMMStatusValue.Location = new System.Drawing.Point(310, 169);
            this.txtMMStatusValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMStatusValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMStatusValue.MaskedDecimalDigits = 0;
            this.txtMMStatusValue.Name = "txtMMStatusValue";
            this.txtMMStatusValue.Required = false;
            this.txtMMStatusValue.Size = new System.Drawing.Size(49, 20);
            this.txtMMStatusValue.TabIndex = 153;
            this.txtMMStatusValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMStatusByteOffset
            // 
            this.txtMMStatusByteOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMStatusByteOffset.DisplayMask = null;
            this.txtMMStatusByteOffset.ErrorIconOnLeft = false;
            this.txtMMStatusByteOffset.Location = new System.Drawing.Point(146, 169);
            this.txtMMStatusByteOffset.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMStatusByteOffset.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMStatusByteOffset.MaskedDecimalDigits = 0;
            this.txtMMStatusByteOffset.Name = "txtMMStatusByteOffset";
            this.txtMMStatusByteOffset.Required = false;
            this.txtMMStatusByteOffset.Size = new System.Drawing.Size(104, 20);
            this.txtMMStatusByteOffset.TabIndex = 151;
            this.txtMMStatusByteOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMStatusSize
            // 
            this.txtMMStatusSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMStatusSize.DisplayMask = null;
            this.txtMMStatusSize.ErrorIconOnLeft = false;
            this.txtMMStatusSize.Location = new System.Drawing.Point(255, 169);
            this.txtMMStatusSize.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMStatusSize.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMStatusSize.MaskedDecimalDigits = 0;
            this.txtMMStatusSize.Name = "txtMMStatusSize";
            this.txtMMStatusSize.Required = false;
            this.txtMMStatusSize.Size = new System.Drawing.Size(49, 20);
            this.txtMMStatusSize.TabIndex = 152;
            this.txtMMStatusSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMStatusBlock
            // 
            this.txtMMStatusBlock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMStatusBlock.DisplayMask = null;
            this.txtMMStatusBlock.ErrorIconOnLeft = false;
            this.txtMMStatusBlock.Location = new System.Drawing.Point(90, 169);
            this.txtMMStatusBlock.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMStatusBlock.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMStatusBlock.MaskedDecimalDigits = 0;
            this.txtMMStatusBlock.Name = "txtMMStatusBlock";
            this.txtMMStatusBlock.Required = false;
            this.txtMMStatusBlock.Size = new System.Drawing.Size(49, 20);
            this.txtMMStatusBlock.TabIndex = 150;
            this.txtMMStatusBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(6, 172);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(66, 13);
            this.label48.TabIndex = 154;
            this.label48.Text = "Batch status";
            // 
            // txtMMAlarmValue
            // 
            this.txtMMAlarmValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMAlarmValue.DisplayMask = null;
            this.txtMMAlarmValue.ErrorIconOnLeft = false;
            this.txtMMAlarmValue.Location = new System.Drawing.Point(310, 146);
            this.txtMMAlarmValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMAlarmValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMAlarmValue.MaskedDecimalDigits = 0;
            this.txtMMAlarmValue.Name = "txtMMAlarmValue";
            this.txtMMAlarmValue.Required = false;
            this.txtMMAlarmValue.Size = new System.Drawing.Size(49, 20);
            this.txtMMAlarmValue.TabIndex = 148;
            this.txtMMAlarmValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMAlarmByteOffset
            // 
            this.txtMMAlarmByteOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMAlarmByteOffset.DisplayMask = null;
            this.txtMMAlarmByteOffset.ErrorIconOnLeft = false;
            this.txtMMAlarmByteOffset.Location = new System.Drawing.Point(146, 146);
            this.txtMMAlarmByteOffset.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMAlarmByteOffset.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMAlarmByteOffset.MaskedDecimalDigits = 0;
            this.txtMMAlarmByteOffset.Name = "txtMMAlarmByteOffset";
            this.txtMMAlarmByteOffset.Required = false;
            this.txtMMAlarmByteOffset.Size = new System.Drawing.Size(104, 20);
            this.txtMMAlarmByteOffset.TabIndex = 146;
            this.txtMMAlarmByteOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMAlarmSize
            // 
            this.txtMMAlarmSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMAlarmSize.DisplayMask = null;
            this.txtMMAlarmSize.ErrorIconOnLeft = false;
            this.txtMMAlarmSize.Location = new System.Drawing.Point(255, 146);
            this.txtMMAlarmSize.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMAlarmSize.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMAlarmSize.MaskedDecimalDigits = 0;
            this.txtMMAlarmSize.Name = "txtMMAlarmSize";
            this.txtMMAlarmSize.Required = false;
            this.txtMMAlarmSize.Size = new System.Drawing.Size(49, 20);
            this.txtMMAlarmSize.TabIndex = 147;
            this.txtMMAlarmSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMAlarmBlock
            // 
            this.txtMMAlarmBlock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMAlarmBlock.DisplayMask = null;
            this.txtMMAlarmBlock.ErrorIconOnLeft = false;
            this.txtMMAlarmBlock.Location = new System.Drawing.Point(90, 146);
            this.txtMMAlarmBlock.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMAlarmBlock.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMAlarmBlock.MaskedDecimalDigits = 0;
            this.txtMMAlarmBlock.Name = "txtMMAlarmBlock";
            this.txtMMAlarmBlock.Required = false;
            this.txtMMAlarmBlock.Size = new System.Drawing.Size(49, 20);
            this.txtMMAlarmBlock.TabIndex = 145;
            this.txtMMAlarmBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 149);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(33, 13);
            this.label30.TabIndex = 149;
            this.label30.Text = "Alarm";
            // 
            // txtMMZeroValue
            // 
            this.txtMMZeroValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMZeroValue.DisplayMask = null;
            this.txtMMZeroValue.ErrorIconOnLeft = false;
            this.txtMMZeroValue.Location = new System.Drawing.Point(310, 356);
            this.txtMMZeroValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMZeroValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMZeroValue.MaskedDecimalDigits = 0;
            this.txtMMZeroValue.Name = "txtMMZeroValue";
            this.txtMMZeroValue.Required = false;
            this.txtMMZeroValue.Size = new System.Drawing.Size(49, 20);
            this.txtMMZeroValue.TabIndex = 47;
            this.txtMMZeroValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMZeroByteOffset
            // 
            this.txtMMZeroByteOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMZeroByteOffset.DisplayMask = null;
            this.txtMMZeroByteOffset.ErrorIconOnLeft = false;
            this.txtMMZeroByteOffset.Location = new System.Drawing.Point(146, 356);
            this.txtMMZeroByteOffset.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMZeroByteOffset.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMZeroByteOffset.MaskedDecimalDigits = 0;
            this.txtMMZeroByteOffset.Name = "txtMMZeroByteOffset";
            this.txtMMZeroByteOffset.Required = false;
            this.txtMMZeroByteOffset.Size = new System.Drawing.Size(104, 20);
            this.txtMMZeroByteOffset.TabIndex = 45;
            this.txtMMZeroByteOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMZeroSize
            // 
            this.txtMMZeroSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMZeroSize.DisplayMask = null;
            this.txtMMZeroSize.ErrorIconOnLeft = false;
            this.txtMMZeroSize.Location = new System.Drawing.Point(255, 356);
            this.txtMMZeroSize.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMZeroSize.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMZeroSize.MaskedDecimalDigits = 0;
            this.txtMMZeroSize.Name = "txtMMZeroSize";
            this.txtMMZeroSize.Required = false;
            this.txtMMZeroSize.Size = new System.Drawing.Size(49, 20);
            this.txtMMZeroSize.TabIndex = 46;
            this.txtMMZeroSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMZeroBlock
            // 
            this.txtMMZeroBlock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMZeroBlock.DisplayMask = null;
            this.txtMMZeroBlock.ErrorIconOnLeft = false;
            this.txtMMZeroBlock.Location = new System.Drawing.Point(90, 356);
            this.txtMMZeroBlock.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMZeroBlock.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMZeroBlock.MaskedDecimalDigits = 0;
            this.txtMMZeroBlock.Name = "txtMMZeroBlock";
            this.txtMMZeroBlock.Required = false;
            this.txtMMZeroBlock.Size = new System.Drawing.Size(49, 20);
            this.txtMMZeroBlock.TabIndex = 44;
            this.txtMMZeroBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 359);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(29, 13);
            this.label27.TabIndex = 144;
            this.label27.Text = "Zero";
            // 
            // txtMMClearAlarmValue
            // 
            this.txtMMClearAlarmValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMClearAlarmValue.DisplayMask = null;
            this.txtMMClearAlarmValue.ErrorIconOnLeft = false;
            this.txtMMClearAlarmValue.Location = new System.Drawing.Point(310, 333);
            this.txtMMClearAlarmValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMClearAlarmValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMClearAlarmValue.MaskedDecimalDigits = 0;
            this.txtMMClearAlarmValue.Name = "txtMMClearAlarmValue";
            this.txtMMClearAlarmValue.Required = false;
            this.txtMMClearAlarmValue.Size = new System.Drawing.Size(49, 20);
            this.txtMMClearAlarmValue.TabIndex = 43;
            this.txtMMClearAlarmValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMEmptyOKValue
            // 
            this.txtMMEmptyOKValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMEmptyOKValue.DisplayMask = null;
            this.txtMMEmptyOKValue.ErrorIconOnLeft = false;
            this.txtMMEmptyOKValue.Location = new System.Drawing.Point(310, 310);
            this.txtMMEmptyOKValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMEmptyOKValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMEmptyOKValue.MaskedDecimalDigits = 0;
            this.txtMMEmptyOKValue.Name = "txtMMEmptyOKValue";
            this.txtMMEmptyOKValue.Required = false;
            this.txtMMEmptyOKValue.Size = new System.Drawing.Size(49, 20);
            this.txtMMEmptyOKValue.TabIndex = 39;
            this.txtMMEmptyOKValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMClearAlarmByteOffset
            // 
            this.txtMMClearAlarmByteOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMClearAlarmByteOffset.DisplayMask = null;
            this.txtMMClearAlarmByteOffset.ErrorIconOnLeft = false;
            this.txtMMClearAlarmByteOffset.Location = new System.Drawing.Point(146, 333);
            this.txtMMClearAlarmByteOffset.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMClearAlarmByteOffset.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMClearAlarmByteOffset.MaskedDecimalDigits = 0;
            this.txtMMClearAlarmByteOffset.Name = "txtMMClearAlarmByteOffset";
            this.txtMMClearAlarmByteOffset.Required = false;
            this.txtMMClearAlarmByteOffset.Size = new System.Drawing.Size(104, 20);
            this.txtMMClearAlarmByteOffset.TabIndex = 41;
            this.txtMMClearAlarmByteOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMClearAlarmSize
            // 
            this.txtMMClearAlarmSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMClearAlarmSize.DisplayMask = null;
            this.txtMMClearAlarmSize.ErrorIconOnLeft = false;
            this.txtMMClearAlarmSize.Location = new System.Drawing.Point(255, 333);
            this.txtMMClearAlarmSize.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMClearAlarmSize.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMClearAlarmSize.MaskedDecimalDigits = 0;
            this.txtMMClearAlarmSize.Name = "txtMMClearAlarmSize";
            this.txtMMClearAlarmSize.Required = false;
            this.txtMMClearAlarmSize.Size = new System.Drawing.Size(49, 20);
            this.txtMMClearAlarmSize.TabIndex = 42;
            this.txtMMClearAlarmSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMClearAlarmBlock
            // 
            this.txtMMClearAlarmBlock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMClearAlarmBlock.DisplayMask = null;
            this.txtMMClearAlarmBlock.ErrorIconOnLeft = false;
            this.txtMMClearAlarmBlock.Location = new System.Drawing.Point(90, 333);
            this.txtMMClearAlarmBlock.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMClearAlarmBlock.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMClearAlarmBlock.MaskedDecimalDigits = 0;
            this.txtMMClearAlarmBlock.Name = "txtMMClearAlarmBlock";
            this.txtMMClearAlarmBlock.Required = false;
            this.txtMMClearAlarmBlock.Size = new System.Drawing.Size(49, 20);
            this.txtMMClearAlarmBlock.TabIndex = 40;
            this.txtMMClearAlarmBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(6, 336);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(59, 13);
            this.label28.TabIndex = 143;
            this.label28.Text = "Clear alarm";
            // 
            // txtMMEmptyOKByteOffset
            // 
            this.txtMMEmptyOKByteOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMEmptyOKByteOffset.DisplayMask = null;
            this.txtMMEmptyOKByteOffset.ErrorIconOnLeft = false;
            this.txtMMEmptyOKByteOffset.Location = new System.Drawing.Point(146, 310);
            this.txtMMEmptyOKByteOffset.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMEmptyOKByteOffset.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMEmptyOKByteOffset.MaskedDecimalDigits = 0;
            this.txtMMEmptyOKByteOffset.Name = "txtMMEmptyOKByteOffset";
            this.txtMMEmptyOKByteOffset.Required = false;
            this.txtMMEmptyOKByteOffset.Size = new System.Drawing.Size(104, 20);
            this.txtMMEmptyOKByteOffset.TabIndex = 37;
            this.txtMMEmptyOKByteOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMEmptyOKSize
            // 
            this.txtMMEmptyOKSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMEmptyOKSize.DisplayMask = null;
            this.txtMMEmptyOKSize.ErrorIconOnLeft = false;
            this.txtMMEmptyOKSize.Location = new System.Drawing.Point(255, 310);
            this.txtMMEmptyOKSize.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMEmptyOKSize.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMEmptyOKSize.MaskedDecimalDigits = 0;
            this.txtMMEmptyOKSize.Name = "txtMMEmptyOKSize";
            this.txtMMEmptyOKSize.Required = false;
            this.txtMMEmptyOKSize.Size = new System.Drawing.Size(49, 20);
            this.txtMMEmptyOKSize.TabIndex = 38;
            this.txtMMEmptyOKSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMEmptyOKBlock
            // 
            this.txtMMEmptyOKBlock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMEmptyOKBlock.DisplayMask = null;
            this.txtMMEmptyOKBlock.ErrorIconOnLeft = false;
            this.txtMMEmptyOKBlock.Location = new System.Drawing.Point(90, 310);
            this.txtMMEmptyOKBlock.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMEmptyOKBlock.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMEmptyOKBlock.MaskedDecimalDigits = 0;
            this.txtMMEmptyOKBlock.Name = "txtMMEmptyOKBlock";
            this.txtMMEmptyOKBlock.Required = false;
            this.txtMMEmptyOKBlock.Size = new System.Drawing.Size(49, 20);
            this.txtMMEmptyOKBlock.TabIndex = 36;
            this.txtMMEmptyOKBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 313);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(54, 13);
            this.label29.TabIndex = 142;
            this.label29.Text = "Empty OK";
            // 
            // txtMMFlowValue
            // 
            this.txtMMFlowValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMFlowValue.DisplayMask = null;
            this.txtMMFlowValue.ErrorIconOnLeft = false;
            this.txtMMFlowValue.Location = new System.Drawing.Point(310, 123);
            this.txtMMFlowValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMFlowValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMFlowValue.MaskedDecimalDigits = 0;
            this.txtMMFlowValue.Name = "txtMMFlowValue";
            this.txtMMFlowValue.Required = false;
            this.txtMMFlowValue.Size = new System.Drawing.Size(49, 20);
            this.txtMMFlowValue.TabIndex = 19;
            this.txtMMFlowValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMFlowByteOffset
            // 
            this.txtMMFlowByteOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMFlowByteOffset.DisplayMask = null;
            this.txtMMFlowByteOffset.ErrorIconOnLeft = false;
            this.txtMMFlowByteOffset.Location = new System.Drawing.Point(146, 123);
            this.txtMMFlowByteOffset.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMFlowByteOffset.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMFlowByteOffset.MaskedDecimalDigits = 0;
            this.txtMMFlowByteOffset.Name = "txtMMFlowByteOffset";
            this.txtMMFlowByteOffset.Required = false;
            this.txtMMFlowByteOffset.Size = new System.Drawing.Size(104, 20);
            this.txtMMFlowByteOffset.TabIndex = 17;
            this.txtMMFlowByteOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMFlowSize
            // 
            this.txtMMFlowSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMFlowSize.DisplayMask = null;
            this.txtMMFlowSize.ErrorIconOnLeft = false;
            this.txtMMFlowSize.Location = new System.Drawing.Point(255, 123);
            this.txtMMFlowSize.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMFlowSize.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMFlowSize.MaskedDecimalDigits = 0;
            this.txtMMFlowSize.Name = "txtMMFlowSize";
            this.txtMMFlowSize.Required = false;
            this.txtMMFlowSize.Size = new System.Drawing.Size(49, 20);
            this.txtMMFlowSize.TabIndex = 18;
            this.txtMMFlowSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMFlowBlock
            // 
            this.txtMMFlowBlock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMFlowBlock.DisplayMask = null;
            this.txtMMFlowBlock.ErrorIconOnLeft = false;
            this.txtMMFlowBlock.Location = new System.Drawing.Point(90, 123);
            this.txtMMFlowBlock.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMFlowBlock.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMFlowBlock.MaskedDecimalDigits = 0;
            this.txtMMFlowBlock.Name = "txtMMFlowBlock";
            this.txtMMFlowBlock.Required = false;
            this.txtMMFlowBlock.Size = new System.Drawing.Size(49, 20);
            this.txtMMFlowBlock.TabIndex = 16;
            this.txtMMFlowBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 126);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(29, 13);
            this.label26.TabIndex = 114;
            this.label26.Text = "Flow";
            // 
            // txtMMResumeBatchSize
            // 
            this.txtMMResumeBatchSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMResumeBatchSize.DisplayMask = null;
            this.txtMMResumeBatchSize.ErrorIconOnLeft = false;
            this.txtMMResumeBatchSize.Location = new System.Drawing.Point(255, 264);
            this.txtMMResumeBatchSize.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMResumeBatchSize.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMResumeBatchSize.MaskedDecimalDigits = 0;
            this.txtMMResumeBatchSize.Name = "txtMMResumeBatchSize";
            this.txtMMResumeBatchSize.Required = false;
            this.txtMMResumeBatchSize.Size = new System.Drawing.Size(50, 20);
            this.txtMMResumeBatchSize.TabIndex = 30;
            this.txtMMResumeBatchSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMResumeBatchByteOffset
            // 
            this.txtMMResumeBatchByteOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMResumeBatchByteOffset.DisplayMask = null;
            this.txtMMResumeBatchByteOffset.ErrorIconOnLeft = false;
            this.txtMMResumeBatchByteOffset.Location = new System.Drawing.Point(145, 264);
            this.txtMMResumeBatchByteOffset.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMResumeBatchByteOffset.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMResumeBatchByteOffset.MaskedDecimalDigits = 0;
            this.txtMMResumeBatchByteOffset.Name = "txtMMResumeBatchByteOffset";
            this.txtMMResumeBatchByteOffset.Required = false;
            this.txtMMResumeBatchByteOffset.Size = new System.Drawing.Size(104, 20);
            this.txtMMResumeBatchByteOffset.TabIndex = 29;
            this.txtMMResumeBatchByteOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMResumeBatchValue
            // 
            this.txtMMResumeBatchValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMResumeBatchValue.DisplayMask = null;
            this.txtMMResumeBatchValue.ErrorIconOnLeft = false;
            this.txtMMResumeBatchValue.Location = new System.Drawing.Point(310, 264);
            this.txtMMResumeBatchValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMResumeBatchValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMResumeBatchValue.MaskedDecimalDigits = 0;
            this.txtMMResumeBatchValue.Name = "txtMMResumeBatchValue";
            this.txtMMResumeBatchValue.Required = false;
            this.txtMMResumeBatchValue.Size = new System.Drawing.Size(49, 20);
            this.txtMMResumeBatchValue.TabIndex = 31;
            this.txtMMResumeBatchValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMResumeBatchBlock
            // 
            this.txtMMResumeBatchBlock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMResumeBatchBlock.DisplayMask = null;
            this.txtMMResumeBatchBlock.ErrorIconOnLeft = false;
            this.txtMMResumeBatchBlock.Location = new System.Drawing.Point(90, 264);
            this.txtMMResumeBatchBlock.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMResumeBatchBlock.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMResumeBatchBlock.MaskedDecimalDigits = 0;
            this.txtMMResumeBatchBlock.Name = "txtMMResumeBatchBlock";
            this.txtMMResumeBatchBlock.Required = false;
            this.txtMMResumeBatchBlock.Size = new System.Drawing.Size(49, 20);
            this.txtMMResumeBatchBlock.TabIndex = 28;
            this.txtMMResumeBatchBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 267);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(76, 13);
            this.label22.TabIndex = 109;
            this.label22.Text = "Resume batch";
            // 
            // txtMMRecipeValue
            // 
            this.txtMMRecipeValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMRecipeValue.DisplayMask = null;
            this.txtMMRecipeValue.ErrorIconOnLeft = false;
            this.txtMMRecipeValue.Location = new System.Drawing.Point(310, 100);
            this.txtMMRecipeValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMRecipeValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMRecipeValue.MaskedDecimalDigits = 0;
            this.txtMMRecipeValue.Name = "txtMMRecipeValue";
            this.txtMMRecipeValue.Required = false;
            this.txtMMRecipeValue.Size = new System.Drawing.Size(49, 20);
            this.txtMMRecipeValue.TabIndex = 15;
            this.txtMMRecipeValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label18
            // 
            this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label18.Location = new System.Drawing.Point(310, 11);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(52, 14);
            this.label18.TabIndex = 104;
            this.label18.Text = "Value";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMMOrderedValue
            // 
            this.txtMMOrderedValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMOrderedValue.DisplayMask = null;
            this.txtMMOrderedValue.ErrorIconOnLeft = false;
            this.txtMMOrderedValue.Location = new System.Drawing.Point(310, 77);
            this.txtMMOrderedValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMOrderedValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMOrderedValue.MaskedDecimalDigits = 0;
            this.txtMMOrderedValue.Name = "txtMMOrderedValue";
            this.txtMMOrderedValue.Required = false;
            this.txtMMOrderedValue.Size = new System.Drawing.Size(49, 20);
            this.txtMMOrderedValue.TabIndex = 11;
            this.txtMMOrderedValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMCountValue
            // 
            this.txtMMCountValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMCountValue.DisplayMask = null;
            this.txtMMCountValue.ErrorIconOnLeft = false;
            this.txtMMCountValue.Location = new System.Drawing.Point(310, 54);
            this.txtMMCountValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMCountValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMCountValue.MaskedDecimalDigits = 0;
            this.txtMMCountValue.Name = "txtMMCountValue";
            this.txtMMCountValue.Required = false;
            this.txtMMCountValue.Size = new System.Drawing.Size(49, 20);
            this.txtMMCountValue.TabIndex = 7;
            this.txtMMCountValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMTotalValue
            // 
            this.txtMMTotalValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMTotalValue.DisplayMask = null;
            this.txtMMTotalValue.ErrorIconOnLeft = false;
            this.txtMMTotalValue.Location = new System.Drawing.Point(310, 31);
            this.txtMMTotalValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMTotalValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMTotalValue.MaskedDecimalDigits = 0;
            this.txtMMTotalValue.Name = "txtMMTotalValue";
            this.txtMMTotalValue.Required = false;
            this.txtMMTotalValue.Size = new System.Drawing.Size(49, 20);
            this.txtMMTotalValue.TabIndex = 3;
            this.txtMMTotalValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label17
            // 
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Location = new System.Drawing.Point(309, 198);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(52, 14);
            this.label17.TabIndex = 100;
            this.label17.Text = "Value";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(173, 198);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(57, 14);
            this.label9.TabIndex = 99;
            this.label9.Text = "Byte offset";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label14.Location = new System.Drawing.Point(257, 198);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(52, 14);
            this.label14.TabIndex = 98;
            this.label14.Text = "Size";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label16.Location = new System.Drawing.Point(92, 198);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(57, 14);
            this.label16.TabIndex = 97;
            this.label16.Text = "Block";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMMAbortBatchSize
            // 
            this.txtMMAbortBatchSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMAbortBatchSize.DisplayMask = null;
            this.txtMMAbortBatchSize.ErrorIconOnLeft = false;
            this.txtMMAbortBatchSize.Location = new System.Drawing.Point(255, 287);
            this.txtMMAbortBatchSize.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMAbortBatchSize.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMAbortBatchSize.MaskedDecimalDigits = 0;
            this.txtMMAbortBatchSize.Name = "txtMMAbortBatchSize";
            this.txtMMAbortBatchSize.Required = false;
            this.txtMMAbortBatchSize.Size = new System.Drawing.Size(50, 20);
            this.txtMMAbortBatchSize.TabIndex = 34;
            this.txtMMAbortBatchSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMPauseBatchSize
            // 
            this.txtMMPauseBatchSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMPauseBatchSize.DisplayMask = null;
            this.txtMMPauseBatchSize.ErrorIconOnLeft = false;
            this.txtMMPauseBatchSize.Location = new System.Drawing.Point(255, 241);
            this.txtMMPauseBatchSize.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMPauseBatchSize.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMPauseBatchSize.MaskedDecimalDigits = 0;
            this.txtMMPauseBatchSize.Name = "txtMMPauseBatchSize";
            this.txtMMPauseBatchSize.Required = false;
            this.txtMMPauseBatchSize.Size = new System.Drawing.Size(50, 20);
            this.txtMMPauseBatchSize.TabIndex = 26;
            this.txtMMPauseBatchSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMStartBatchSize
            // 
            this.txtMMStartBatchSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMStartBatchSize.DisplayMask = null;
            this.txtMMStartBatchSize.ErrorIconOnLeft = false;
            this.txtMMStartBatchSize.Location = new System.Drawing.Point(255, 218);
            this.txtMMStartBatchSize.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMStartBatchSize.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMStartBatchSize.MaskedDecimalDigits = 0;
            this.txtMMStartBatchSize.Name = "txtMMStartBatchSize";
            this.txtMMStartBatchSize.Required = false;
            this.txtMMStartBatchSize.Size = new System.Drawing.Size(50, 20);
            this.txtMMStartBatchSize.TabIndex = 22;
            this.txtMMStartBatchSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMAbortBatchByteOffset
            // 
            this.txtMMAbortBatchByteOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMAbortBatchByteOffset.DisplayMask = null;
            this.txtMMAbortBatchByteOffset.ErrorIconOnLeft = false;
            this.txtMMAbortBatchByteOffset.Location = new System.Drawing.Point(145, 287);
            this.txtMMAbortBatchByteOffset.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMAbortBatchByteOffset.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMAbortBatchByteOffset.MaskedDecimalDigits = 0;
            this.txtMMAbortBatchByteOffset.Name = "txtMMAbortBatchByteOffset";
            this.txtMMAbortBatchByteOffset.Required = false;
            this.txtMMAbortBatchByteOffset.Size = new System.Drawing.Size(104, 20);
            this.txtMMAbortBatchByteOffset.TabIndex = 33;
            this.txtMMAbortBatchByteOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMAbortBatchValue
            // 
            this.txtMMAbortBatchValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMAbortBatchValue.DisplayMask = null;
            this.txtMMAbortBatchValue.ErrorIconOnLeft = false;
            this.txtMMAbortBatchValue.Location = new System.Drawing.Point(310, 287);
            this.txtMMAbortBatchValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMAbortBatchValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMAbortBatchValue.MaskedDecimalDigits = 0;
            this.txtMMAbortBatchValue.Name = "txtMMAbortBatchValue";
            this.txtMMAbortBatchValue.Required = false;
            this.txtMMAbortBatchValue.Size = new System.Drawing.Size(49, 20);
            this.txtMMAbortBatchValue.TabIndex = 35;
            this.txtMMAbortBatchValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMAbortBatchBlock
            // 
            this.txtMMAbortBatchBlock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMAbortBatchBlock.DisplayMask = null;
            this.txtMMAbortBatchBlock.ErrorIconOnLeft = false;
            this.txtMMAbortBatchBlock.Location = new System.Drawing.Point(90, 287);
            this.txtMMAbortBatchBlock.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMAbortBatchBlock.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMAbortBatchBlock.MaskedDecimalDigits = 0;
            this.txtMMAbortBatchBlock.Name = "txtMMAbortBatchBlock";
            this.txtMMAbortBatchBlock.Required = false;
            this.txtMMAbortBatchBlock.Size = new System.Drawing.Size(49, 20);
            this.txtMMAbortBatchBlock.TabIndex = 32;
            this.txtMMAbortBatchBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 290);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 13);
            this.label6.TabIndex = 92;
            this.label6.Text = "Abort batch";
            // 
            // txtMMPauseBatchByteOffset
            // 
            this.txtMMPauseBatchByteOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMPauseBatchByteOffset.DisplayMask = null;
            this.txtMMPauseBatchByteOffset.ErrorIconOnLeft = false;
            this.txtMMPauseBatchByteOffset.Location = new System.Drawing.Point(145, 241);
            this.txtMMPauseBatchByteOffset.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMPauseBatchByteOffset.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMPauseBatchByteOffset.MaskedDecimalDigits = 0;
            this.txtMMPauseBatchByteOffset.Name = "txtMMPauseBatchByteOffset";
            this.txtMMPauseBatchByteOffset.Required = false;
            this.txtMMPauseBatchByteOffset.Size = new System.Drawing.Size(104, 20);
            this.txtMMPauseBatchByteOffset.TabIndex = 25;
            this.txtMMPauseBatchByteOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMPauseBatchValue
            // 
            this.txtMMPauseBatchValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMPauseBatchValue.DisplayMask = null;
            this.txtMMPauseBatchValue.ErrorIconOnLeft = false;
            this.txtMMPauseBatchValue.Location = new System.Drawing.Point(310, 241);
            this.txtMMPauseBatchValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMPauseBatchValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMPauseBatchValue.MaskedDecimalDigits = 0;
            this.txtMMPauseBatchValue.Name = "txtMMPauseBatchValue";
            this.txtMMPauseBatchValue.Required = false;
            this.txtMMPauseBatchValue.Size = new System.Drawing.Size(49, 20);
            this.txtMMPauseBatchValue.TabIndex = 27;
            this.txtMMPauseBatchValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMPauseBatchBlock
            // 
            this.txtMMPauseBatchBlock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMPauseBatchBlock.DisplayMask = null;
            this.txtMMPauseBatchBlock.ErrorIconOnLeft = false;
            this.txtMMPauseBatchBlock.Location = new System.Drawing.Point(90, 241);
            this.txtMMPauseBatchBlock.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMPauseBatchBlock.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMPauseBatchBlock.MaskedDecimalDigits = 0;
            this.txtMMPauseBatchBlock.Name = "txtMMPauseBatchBlock";
            this.txtMMPauseBatchBlock.Required = false;
            this.txtMMPauseBatchBlock.Size = new System.Drawing.Size(49, 20);
            this.txtMMPauseBatchBlock.TabIndex = 24;
            this.txtMMPauseBatchBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 244);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 13);
            this.label7.TabIndex = 88;
            this.label7.Text = "Pause batch";
            // 
            // txtMMStartBatchByteOffset
            // 
            this.txtMMStartBatchByteOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMStartBatchByteOffset.DisplayMask = null;
            this.txtMMStartBatchByteOffset.ErrorIconOnLeft = false;
            this.txtMMStartBatchByteOffset.Location = new System.Drawing.Point(145, 218);
            this.txtMMStartBatchByteOffset.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMStartBatchByteOffset.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMStartBatchByteOffset.MaskedDecimalDigits = 0;
            this.txtMMStartBatchByteOffset.Name = "txtMMStartBatchByteOffset";
            this.txtMMStartBatchByteOffset.Required = false;
            this.txtMMStartBatchByteOffset.Size = new System.Drawing.Size(104, 20);
            this.txtMMStartBatchByteOffset.TabIndex = 21;
            this.txtMMStartBatchByteOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMStartBatchValue
            // 
            this.txtMMStartBatchValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMStartBatchValue.DisplayMask = null;
            this.txtMMStartBatchValue.ErrorIconOnLeft = false;
            this.txtMMStartBatchValue.Location = new System.Drawing.Point(310, 218);
            this.txtMMStartBatchValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMStartBatchValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMStartBatchValue.MaskedDecimalDigits = 0;
            this.txtMMStartBatchValue.Name = "txtMMStartBatchValue";
            this.txtMMStartBatchValue.Required = false;
            this.txtMMStartBatchValue.Size = new System.Drawing.Size(49, 20);
            this.txtMMStartBatchValue.TabIndex = 23;
            this.txtMMStartBatchValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMStartBatchBlock
            // 
            this.txtMMStartBatchBlock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMStartBatchBlock.DisplayMask = null;
            this.txtMMStartBatchBlock.ErrorIconOnLeft = false;
            this.txtMMStartBatchBlock.Location = new System.Drawing.Point(90, 218);
            this.txtMMStartBatchBlock.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMStartBatchBlock.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMStartBatchBlock.MaskedDecimalDigits = 0;
            this.txtMMStartBatchBlock.Name = "txtMMStartBatchBlock";
            this.txtMMStartBatchBlock.Required = false;
            this.txtMMStartBatchBlock.Size = new System.Drawing.Size(49, 20);
            this.txtMMStartBatchBlock.TabIndex = 20;
            this.txtMMStartBatchBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 221);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 13);
            this.label8.TabIndex = 84;
            this.label8.Text = "Start batch";
            // 
            // txtMMRecipeByteOffset
            // 
            this.txtMMRecipeByteOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMRecipeByteOffset.DisplayMask = null;
            this.txtMMRecipeByteOffset.ErrorIconOnLeft = false;
            this.txtMMRecipeByteOffset.Location = new System.Drawing.Point(146, 100);
            this.txtMMRecipeByteOffset.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMRecipeByteOffset.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMRecipeByteOffset.MaskedDecimalDigits = 0;
            this.txtMMRecipeByteOffset.Name = "txtMMRecipeByteOffset";
            this.txtMMRecipeByteOffset.Required = false;
            this.txtMMRecipeByteOffset.Size = new System.Drawing.Size(104, 20);
            this.txtMMRecipeByteOffset.TabIndex = 13;
            this.txtMMRecipeByteOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMRecipeSize
            // 
            this.txtMMRecipeSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMRecipeSize.DisplayMask = null;
            this.txtMMRecipeSize.ErrorIconOnLeft = false;
            this.txtMMRecipeSize.Location = new System.Drawing.Point(255, 100);
            this.txtMMRecipeSize.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMRecipeSize.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMRecipeSize.MaskedDecimalDigits = 0;
            this.txtMMRecipeSize.Name = "txtMMRecipeSize";
            this.txtMMRecipeSize.Required = false;
            this.txtMMRecipeSize.Size = new System.Drawing.Size(49, 20);
            this.txtMMRecipeSize.TabIndex = 14;
            this.txtMMRecipeSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMRecipeBlock
            // 
            this.txtMMRecipeBlock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMRecipeBlock.DisplayMask = null;
            this.txtMMRecipeBlock.ErrorIconOnLeft = false;
            this.txtMMRecipeBlock.Location = new System.Drawing.Point(90, 100);
            this.txtMMRecipeBlock.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMRecipeBlock.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMRecipeBlock.MaskedDecimalDigits = 0;
            this.txtMMRecipeBlock.Name = "txtMMRecipeBlock";
            this.txtMMRecipeBlock.Required = false;
            this.txtMMRecipeBlock.Size = new System.Drawing.Size(49, 20);
            this.txtMMRecipeBlock.TabIndex = 12;
            this.txtMMRecipeBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 103);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 80;
            this.label5.Text = "Recipe";
            // 
            // txtMMOrderedByteOffset
            // 
            this.txtMMOrderedByteOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMOrderedByteOffset.DisplayMask = null;
            this.txtMMOrderedByteOffset.ErrorIconOnLeft = false;
            this.txtMMOrderedByteOffset.Location = new System.Drawing.Point(146, 77);
            this.txtMMOrderedByteOffset.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMOrderedByteOffset.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMOrderedByteOffset.MaskedDecimalDigits = 0;
            this.txtMMOrderedByteOffset.Name = "txtMMOrderedByteOffset";
            this.txtMMOrderedByteOffset.Required = false;
            this.txtMMOrderedByteOffset.Size = new System.Drawing.Size(104, 20);
            this.txtMMOrderedByteOffset.TabIndex = 9;
            this.txtMMOrderedByteOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMOrderedSize
            // 
            this.txtMMOrderedSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMOrderedSize.DisplayMask = null;
            this.txtMMOrderedSize.ErrorIconOnLeft = false;
            this.txtMMOrderedSize.Location = new System.Drawing.Point(255, 77);
            this.txtMMOrderedSize.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMOrderedSize.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMOrderedSize.MaskedDecimalDigits = 0;
            this.txtMMOrderedSize.Name = "txtMMOrderedSize";
            this.txtMMOrderedSize.Required = false;
            this.txtMMOrderedSize.Size = new System.Drawing.Size(49, 20);
            this.txtMMOrderedSize.TabIndex = 10;
            this.txtMMOrderedSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMOrderedBlock
            // 
            this.txtMMOrderedBlock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMOrderedBlock.DisplayMask = null;
            this.txtMMOrderedBlock.ErrorIconOnLeft = false;
            this.txtMMOrderedBlock.Location = new System.Drawing.Point(90, 77);
            this.txtMMOrderedBlock.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMOrderedBlock.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMOrderedBlock.MaskedDecimalDigits = 0;
            this.txtMMOrderedBlock.Name = "txtMMOrderedBlock";
            this.txtMMOrderedBlock.Required = false;
            this.txtMMOrderedBlock.Size = new System.Drawing.Size(49, 20);
            this.txtMMOrderedBlock.TabIndex = 8;
            this.txtMMOrderedBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 76;
            this.label4.Text = "Ordered";
            // 
            // txtMMCountByteOffset
            // 
            this.txtMMCountByteOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMCountByteOffset.DisplayMask = null;
            this.txtMMCountByteOffset.ErrorIconOnLeft = false;
            this.txtMMCountByteOffset.Location = new System.Drawing.Point(146, 54);
            this.txtMMCountByteOffset.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMCountByteOffset.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMCountByteOffset.MaskedDecimalDigits = 0;
            this.txtMMCountByteOffset.Name = "txtMMCountByteOffset";
            this.txtMMCountByteOffset.Required = false;
            this.txtMMCountByteOffset.Size = new System.Drawing.Size(104, 20);
            this.txtMMCountByteOffset.TabIndex = 5;
            this.txtMMCountByteOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMCountSize
            // 
            this.txtMMCountSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMCountSize.DisplayMask = null;
            this.txtMMCountSize.ErrorIconOnLeft = false;
            this.txtMMCountSize.Location = new System.Drawing.Point(255, 54);
            this.txtMMCountSize.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMCountSize.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMCountSize.MaskedDecimalDigits = 0;
            this.txtMMCountSize.Name = "txtMMCountSize";
            this.txtMMCountSize.Required = false;
            this.txtMMCountSize.Size = new System.Drawing.Size(49, 20);
            this.txtMMCountSize.TabIndex = 6;
            this.txtMMCountSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMCountBlock
            // 
            this.txtMMCountBlock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMCountBlock.DisplayMask = null;
            this.txtMMCountBlock.ErrorIconOnLeft = false;
            this.txtMMCountBlock.Location = new System.Drawing.Point(90, 54);
            this.txtMMCountBlock.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMCountBlock.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMCountBlock.MaskedDecimalDigits = 0;
            this.txtMMCountBlock.Name = "txtMMCountBlock";
            this.txtMMCountBlock.Required = false;
            this.txtMMCountBlock.Size = new System.Drawing.Size(49, 20);
            this.txtMMCountBlock.TabIndex = 4;
            this.txtMMCountBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 72;
            this.label3.Text = "Count";
            // 
            // txtMMTotalByteOffset
            // 
            this.txtMMTotalByteOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMTotalByteOffset.DisplayMask = null;
            this.txtMMTotalByteOffset.ErrorIconOnLeft = false;
            this.txtMMTotalByteOffset.Location = new System.Drawing.Point(146, 31);
            this.txtMMTotalByteOffset.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMTotalByteOffset.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMTotalByteOffset.MaskedDecimalDigits = 0;
            this.txtMMTotalByteOffset.Name = "txtMMTotalByteOffset";
            this.txtMMTotalByteOffset.Required = false;
            this.txtMMTotalByteOffset.Size = new System.Drawing.Size(104, 20);
            this.txtMMTotalByteOffset.TabIndex = 1;
            this.txtMMTotalByteOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label15
            // 
            this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label15.Location = new System.Drawing.Point(168, 11);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(57, 14);
            this.label15.TabIndex = 67;
            this.label15.Text = "Byte offset";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMMTotalSize
            // 
            this.txtMMTotalSize.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMTotalSize.DisplayMask = null;
            this.txtMMTotalSize.ErrorIconOnLeft = false;
            this.txtMMTotalSize.Location = new System.Drawing.Point(255, 31);
            this.txtMMTotalSize.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMTotalSize.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMTotalSize.MaskedDecimalDigits = 0;
            this.txtMMTotalSize.Name = "txtMMTotalSize";
            this.txtMMTotalSize.Required = false;
            this.txtMMTotalSize.Size = new System.Drawing.Size(49, 20);
            this.txtMMTotalSize.TabIndex = 2;
            this.txtMMTotalSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMMTotalBlock
            // 
            this.txtMMTotalBlock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMMTotalBlock.DisplayMask = null;
            this.txtMMTotalBlock.ErrorIconOnLeft = false;
            this.txtMMTotalBlock.Location = new System.Drawing.Point(90, 31);
            this.txtMMTotalBlock.MaskColor = System.Drawing.Color.Yellow;
            this.txtMMTotalBlock.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtMMTotalBlock.MaskedDecimalDigits = 0;
            this.txtMMTotalBlock.Name = "txtMMTotalBlock";
            this.txtMMTotalBlock.Required = false;
            this.txtMMTotalBlock.Size = new System.Drawing.Size(49, 20);
            this.txtMMTotalBlock.TabIndex = 0;
            this.txtMMTotalBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 34);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(31, 13);
            this.label13.TabIndex = 66;
            this.label13.Text = "Total";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(252, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 14);
            this.label2.TabIndex = 65;
            this.label2.Text = "Size";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(89, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 14);
            this.label1.TabIndex = 64;
            this.label1.Text = "Block";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtBatchControllerClassFileName
            // 
            this.txtBatchControllerClassFileName.BackColor = System.Drawing.SystemColors.Window;
            this.txtBatchControllerClassFileName.DisplayMask = null;
            this.txtBatchControllerClassFileName.ErrorIconOnLeft = false;
            this.txtBatchControllerClassFileName.Location = new System.Drawing.Point(172, 6);
            this.txtBatchControllerClassFileName.MaskColor = System.Drawing.Color.Yellow;
            this.txtBatchControllerClassFileName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtBatchControllerClassFileName.MaskedDecimalDigits = 0;
            this.txtBatchControllerClassFileName.Name = "txtBatchControllerClassFileName";
            this.txtBatchControllerClassFileName.Required = false;
            this.txtBatchControllerClassFileName.Size = new System.Drawing.Size(189, 20);
            this.txtBatchControllerClassFileName.TabIndex = 0;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 9);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(52, 13);
            this.label12.TabIndex = 40;
            this.label12.Text = "File name";
            // 
            // txtBatchControllerClassDescription
            // 
            this.txtBatchControllerClassDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtBatchControllerClassDescription.DisplayMask = null;
            this.txtBatchControllerClassDescription.ErrorIconOnLeft = false;
            this.txtBatchControllerClassDescription.Location = new System.Drawing.Point(172, 52);
            this.txtBatchControllerClassDescription.MaskColor = System.Drawing.Color.Yellow;
            this.txtBatchControllerClassDescription.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtBatchControllerClassDescription.MaskedDecimalDigits = 0;
            this.txtBatchControllerClassDescription.Name = "txtBatchControllerClassDescription";
            this.txtBatchControllerClassDescription.Required = false;
            this.txtBatchControllerClassDescription.Size = new System.Drawing.Size(189, 20);
            this.txtBatchControllerClassDescription.TabIndex = 2;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 55);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(160, 13);
            this.label11.TabIndex = 38;
            this.label11.Text = "BatchController class description";
            // 
            // txtBatchControllerClassName
            // 
            this.txtBatchControllerClassName.BackColor = System.Drawing.SystemColors.Window;
            this.txtBatchControllerClassName.DisplayMask = null;
            this.txtBatchControllerClassName.ErrorIconOnLeft = false;
            this.txtBatchControllerClassName.Location = new System.Drawing.Point(172, 29);
            this.txtBatchControllerClassName.MaskColor = System.Drawing.Color.Yellow;
            this.txtBatchControllerClassName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtBatchControllerClassName.MaskedDecimalDigits = 0;
            this.txtBatchControllerClassName.Name = "txtBatchControllerClassName";
            this.txtBatchControllerClassName.Required = false;
            this.txtBatchControllerClassName.Size = new System.Drawing.Size(189, 20);
            this.txtBatchControllerClassName.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 32);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(135, 13);
            this.label10.TabIndex = 36;
            this.label10.Text = "BatchController class name";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(296, 419);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(126, 419);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "O&K";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(207, 419);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.chkIntegratedDevices);
            this.tpGeneral.Controls.Add(this.txtBatchControllerClassFileName);
            this.tpGeneral.Controls.Add(this.label12);
            this.tpGeneral.Controls.Add(this.txtBatchControllerClassDescription);
            this.tpGeneral.Controls.Add(this.label11);
            this.tpGeneral.Controls.Add(this.txtBatchControllerClassName);
            this.tpGeneral.Controls.Add(this.label10);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(374, 387);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // tab
            // 
            this.tab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tab.Controls.Add(this.tpGeneral);
            this.tab.Controls.Add(this.tpCommands);
            this.tab.Controls.Add(this.tpMemoryMap);
            this.tab.Controls.Add(this.tpAlarmCodes);
            this.tab.Controls.Add(this.tpBatchStatuses);
            this.tab.Location = new System.Drawing.Point(2, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(382, 413);
            this.tab.TabIndex = 4;
            this.tab.TabStop = false;
            // 
            // tpCommands
            // 
            this.tpCommands.Controls.Add(this.txtNAK);
            this.tpCommands.Controls.Add(this.label21);
            this.tpCommands.Controls.Add(this.txtACK);
            this.tpCommands.Controls.Add(this.label20);
            this.tpCommands.Controls.Add(this.txtCommandLockKeyboardAndDisplayMsg);
            this.tpCommands.Controls.Add(this.label36);
            this.tpCommands.Controls.Add(this.txtCommandSetExtendedMemory);
            this.tpCommands.Controls.Add(this.label25);
            this.tpCommands.Controls.Add(this.txtCommandGetExtendedMemory);
            this.tpCommands.Controls.Add(this.label24);
            this.tpCommands.Controls.Add(this.txtCommandStatus);
            this.tpCommands.Controls.Add(this.label23);
            this.tpCommands.Controls.Add(this.txtCommandModelInformation);
            this.tpCommands.Controls.Add(this.lblCursorPositioning);
            this.tpCommands.Controls.Add(this.txtCommandGrossWeight);
            this.tpCommands.Controls.Add(this.label19);
            this.tpCommands.Location = new System.Drawing.Point(4, 22);
            this.tpCommands.Name = "tpCommands";
            this.tpCommands.Size = new System.Drawing.Size(374, 387);
            this.tpCommands.TabIndex = 3;
            this.tpCommands.Text = "Commands";
            this.tpCommands.UseVisualStyleBackColor = true;
            // 
            // txtNAK
            // 
            this.txtNAK.BackColor = System.Drawing.SystemColors.Window;
            this.txtNAK.DisplayMask = null;
            this.txtNAK.ErrorIconOnLeft = false;
            this.txtNAK.Location = new System.Drawing.Point(257, 193);
            this.txtNAK.MaskColor = System.Drawing.Color.Yellow;
            this.txtNAK.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtNAK.MaskedDecimalDigits = 0;
            this.txtNAK.Name = "txtNAK";
            this.txtNAK.Required = false;
            this.txtNAK.Size = new System.Drawing.Size(108, 20);
            this.txtNAK.TabIndex = 7;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 196);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(118, 13);
            this.label21.TabIndex = 105;
            this.label21.Text = "Negative answer (NAK)";
            // 
            // txtACK
            // 
            this.txtACK.BackColor = System.Drawing.SystemColors.Window;
            this.txtACK.DisplayMask = null;
            this.txtACK.ErrorIconOnLeft = false;
            this.txtACK.Location = new System.Drawing.Point(257, 170);
            this.txtACK.MaskColor = System.Drawing.Color.Yellow;
            this.txtACK.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtACK.MaskedDecimalDigits = 0;
            this.txtACK.Name = "txtACK";
            this.txtACK.Required = false;
            this.txtACK.Size = new System.Drawing.Size(108, 20);
            this.txtACK.TabIndex = 6;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 173);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(111, 13);
            this.label20.TabIndex = 103;
            this.label20.Text = "Positive answer (ACK)";
            // 
            // txtCommandLockKeyboardAndDisplayMsg
            // 
            this.txtCommandLockKeyboardAndDisplayMsg.BackColor = System.Drawing.SystemColors.Window;
            this.txtCommandLockKeyboardAndDisplayMsg.DisplayMask = null;
            this.txtCommandLockKeyboardAndDisplayMsg.ErrorIconOnLeft = false;
            this.txtCommandLockKeyboardAndDisplayMsg.Location = new System.Drawing.Point(257, 60);
            this.txtCommandLockKeyboardAndDisplayMsg.MaskColor = System.Drawing.Color.Yellow;
            this.txtCommandLockKeyboardAndDisplayMsg.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCommandLockKeyboardAndDisplayMsg.MaskedDecimalDigits = 0;
            this.txtCommandLockKeyboardAndDisplayMsg.Name = "txtCommandLockKeyboardAndDisplayMsg";
            this.txtCommandLockKeyboardAndDisplayMsg.Required = false;
            this.txtCommandLockKeyboardAndDisplayMsg.Size = new System.Drawing.Size(108, 20);
            this.txtCommandLockKeyboardAndDisplayMsg.TabIndex = 2;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(10, 63);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(156, 13);
            this.label36.TabIndex = 101;
            this.label36.Text = "Lock keyboard and display msg";
            // 
            // txtCommandSetExtendedMemory
            // 
            this.txtCommandSetExtendedMemory.BackColor = System.Drawing.SystemColors.Window;
            this.txtCommandSetExtendedMemory.DisplayMask = null;
            this.txtCommandSetExtendedMemory.ErrorIconOnLeft = false;
            this.txtCommandSetExtendedMemory.Location = new System.Drawing.Point(257, 129);
            this.txtCommandSetExtendedMemory.MaskColor = System.Drawing.Color.Yellow;
            this.txtCommandSetExtendedMemory.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCommandSetExtendedMemory.MaskedDecimalDigits = 0;
            this.txtCommandSetExtendedMemory.Name = "txtCommandSetExtendedMemory";
            this.txtCommandSetExtendedMemory.Required = false;
            this.txtCommandSetExtendedMemory.Size = new System.Drawing.Size(108, 20);
            this.txtCommandSetExtendedMemory.TabIndex = 5;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(10, 132);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(158, 13);
            this.label25.TabIndex = 100;
            this.label25.Text = "Set extended memory byte array";
            // 
            // txtCommandGetExtendedMemory
            // 
            this.txtCommandGetExtendedMemory.BackColor = System.Drawing.SystemColors.Window;
            this.txtCommandGetExtendedMemory.DisplayMask = null;
            this.txtCommandGetExtendedMemory.ErrorIconOnLeft = false;
            this.txtCommandGetExtendedMemory.Location = new System.Drawing.Point(257, 106);
            this.txtCommandGetExtendedMemory.MaskColor = System.Drawing.Color.Yellow;
            this.txtCommandGetExtendedMemory.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCommandGetExtendedMemory.MaskedDecimalDigits = 0;
            this.txtCommandGetExtendedMemory.Name = "txtCommandGetExtendedMemory";
            this.txtCommandGetExtendedMemory.Required = false;
            this.txtCommandGetExtendedMemory.Size = new System.Drawing.Size(108, 20);
            this.txtCommandGetExtendedMemory.TabIndex = 4;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 109);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(159, 13);
            this.label24.TabIndex = 99;
            this.label24.Text = "Get extended memory byte array";
            // 
            // txtCommandStatus
            // 
            this.txtCommandStatus.BackColor = System.Drawing.SystemColors.Window;
            this.txtCommandStatus.DisplayMask = null;
            this.txtCommandStatus.ErrorIconOnLeft = false;
            this.txtCommandStatus.Location = new System.Drawing.Point(257, 83);
            this.txtCommandStatus.MaskColor = System.Drawing.Color.Yellow;
            this.txtCommandStatus.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCommandStatus.MaskedDecimalDigits = 0;
            this.txtCommandStatus.Name = "txtCommandStatus";
            this.txtCommandStatus.Required = false;
            this.txtCommandStatus.Size = new System.Drawing.Size(108, 20);
            this.txtCommandStatus.TabIndex = 3;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 86);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(55, 13);
            this.label23.TabIndex = 98;
            this.label23.Text = "Get status";
            // 
            // txtCommandModelInformation
            // 
            this.txtCommandModelInformation.BackColor = System.Drawing.SystemColors.Window;
            this.txtCommandModelInformation.DisplayMask = null;
            this.txtCommandModelInformation.ErrorIconOnLeft = false;
            this.txtCommandModelInformation.Location = new System.Drawing.Point(257, 37);
            this.txtCommandModelInformation.MaskColor = System.Drawing.Color.Yellow;
            this.txtCommandModelInformation.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCommandModelInformation.MaskedDecimalDigits = 0;
            this.txtCommandModelInformation.Name = "txtCommandModelInformation";
            this.txtCommandModelInformation.Required = false;
            this.txtCommandModelInformation.Size = new System.Drawing.Size(108, 20);
            this.txtCommandModelInformation.TabIndex = 1;
            // 
            // lblCursorPositioning
            // 
            this.lblCursorPositioning.AutoSize = true;
            this.lblCursorPositioning.Location = new System.Drawing.Point(10, 40);
            this.lblCursorPositioning.Name = "lblCursorPositioning";
            this.lblCursorPositioning.Size = new System.Drawing.Size(109, 13);
            this.lblCursorPositioning.TabIndex = 97;
            this.lblCursorPositioning.Text = "Get model information";
            // 
            // txtCommandGrossWeight
            // 
            this.txtCommandGrossWeight.BackColor = System.Drawing.SystemColors.Window;
            this.txtCommandGrossWeight.DisplayMask = null;
            this.txtCommandGrossWeight.ErrorIconOnLeft = false;
            this.txtCommandGrossWeight.Location = new System.Drawing.Point(257, 14);
            this.txtCommandGrossWeight.MaskColor = System.Drawing.Color.Yellow;
            this.txtCommandGrossWeight.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCommandGrossWeight.MaskedDecimalDigits = 0;
            this.txtCommandGrossWeight.Name = "txtCommandGrossWeight";
            this.txtCommandGrossWeight.Required = false;
            this.txtCommandGrossWeight.Size = new System.Drawing.Size(108, 20);
            this.txtCommandGrossWeight.TabIndex = 0;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(10, 17);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(89, 13);
            this.label19.TabIndex = 96;
            this.label19.Text = "Get gross  weight";
            // 
            // tpAlarmCodes
            // 
            this.tpAlarmCodes.Controls.Add(this.txtASmallComponentValue);
            this.tpAlarmCodes.Controls.Add(this.label32);
            this.tpAlarmCodes.Controls.Add(this.label59);
            this.tpAlarmCodes.Controls.Add(this.txtABadSelectionValue);
            this.tpAlarmCodes.Controls.Add(this.label60);
            this.tpAlarmCodes.Controls.Add(this.txtABadOrderSizeValue);
            this.tpAlarmCodes.Controls.Add(this.label42);
            this.tpAlarmCodes.Controls.Add(this.txtABadFrequenceValue);
            this.tpAlarmCodes.Controls.Add(this.label43);
            this.tpAlarmCodes.Controls.Add(this.txtAEmptyErrorValue);
            this.tpAlarmCodes.Controls.Add(this.label44);
            this.tpAlarmCodes.Controls.Add(this.txtAHighEmptyWeightValue);
            this.tpAlarmCodes.Controls.Add(this.label45);
            this.tpAlarmCodes.Controls.Add(this.txtADeviationPlusValue);
            this.tpAlarmCodes.Controls.Add(this.label46);
            this.tpAlarmCodes.Controls.Add(this.txtAMathErrorValue);
            this.tpAlarmCodes.Controls.Add(this.label47);
            this.tpAlarmCodes.Controls.Add(this.txtANotEmptyValue);
            this.tpAlarmCodes.Controls.Add(this.label38);
            this.tpAlarmCodes.Controls.Add(this.txtANoFeedValue);
            this.tpAlarmCodes.Controls.Add(this.label39);
            this.tpAlarmCodes.Controls.Add(this.txtATachoErrorValue);
            this.tpAlarmCodes.Controls.Add(this.label40);
            this.tpAlarmCodes.Controls.Add(this.txtASerialPortValue);
            this.tpAlarmCodes.Controls.Add(this.label41);
            this.tpAlarmCodes.Controls.Add(this.txtADeviationMinusValue);
            this.tpAlarmCodes.Controls.Add(this.label35);
            this.tpAlarmCodes.Controls.Add(this.txtABatchTimeoutValue);
            this.tpAlarmCodes.Controls.Add(this.label37);
            this.tpAlarmCodes.Controls.Add(this.txtAADOverrangeValue);
            this.tpAlarmCodes.Controls.Add(this.label34);
            this.tpAlarmCodes.Controls.Add(this.label33);
            this.tpAlarmCodes.Controls.Add(this.txtAAllOKValue);
            this.tpAlarmCodes.Controls.Add(this.label31);
            this.tpAlarmCodes.Location = new System.Drawing.Point(4, 22);
            this.tpAlarmCodes.Name = "tpAlarmCodes";
            this.tpAlarmCodes.Size = new System.Drawing.Size(374, 387);
            this.tpAlarmCodes.TabIndex = 4;
            this.tpAlarmCodes.Text = "Alarm codes";
            this.tpAlarmCodes.UseVisualStyleBackColor = true;
            // 
            // txtASmallComponentValue
            // 
            this.txtASmallComponentValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtASmallComponentValue.DisplayMask = null;
            this.txtASmallComponentValue.ErrorIconOnLeft = false;
            this.txtASmallComponentValue.Location = new System.Drawing.Point(301, 51);
            this.txtASmallComponentValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtASmallComponentValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtASmallComponentValue.MaskedDecimalDigits = 0;
            this.txtASmallComponentValue.Name = "txtASmallComponentValue";
            this.txtASmallComponentValue.Required = false;
            this.txtASmallComponentValue.Size = new System.Drawing.Size(49, 20);
            this.txtASmallComponentValue.TabIndex = 114;
            this.txtASmallComponentValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(193, 54);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(89, 13);
            this.label32.TabIndex = 115;
            this.label32.Text = "Small Component";
            // 
            // label59
            // 
            this.label59.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label59.Location = new System.Drawing.Point(298, 11);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(64, 14);
            this.label59.TabIndex = 113;
            this.label59.Text = "Code [HEX]";
            this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtABadSelectionValue
            // 
            this.txtABadSelectionValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtABadSelectionValue.DisplayMask = null;
            this.txtABadSelectionValue.ErrorIconOnLeft = false;
            this.txtABadSelectionValue.Location = new System.Drawing.Point(301, 28);
            this.txtABadSelectionValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtABadSelectionValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtABadSelectionValue.MaskedDecimalDigits = 0;
            this.txtABadSelectionValue.Name = "txtABadSelectionValue";
            this.txtABadSelectionValue.Required = false;
            this.txtABadSelectionValue.Size = new System.Drawing.Size(49, 20);
            this.txtABadSelectionValue.TabIndex = 111;
            this.txtABadSelectionValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(193, 31);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(73, 13);
            this.label60.TabIndex = 112;
            this.label60.Text = "Bad Selection";
            // 
            // txtABadOrderSizeValue
            // 
            this.txtABadOrderSizeValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtABadOrderSizeValue.DisplayMask = null;
            this.txtABadOrderSizeValue.ErrorIconOnLeft = false;
            this.txtABadOrderSizeValue.Location = new System.Drawing.Point(120, 327);
            this.txtABadOrderSizeValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtABadOrderSizeValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtABadOrderSizeValue.MaskedDecimalDigits = 0;
            this.txtABadOrderSizeValue.Name = "txtABadOrderSizeValue";
            this.txtABadOrderSizeValue.Required = false;
            this.txtABadOrderSizeValue.Size = new System.Drawing.Size(49, 20);
            this.txtABadOrderSizeValue.TabIndex = 108;
            this.txtABadOrderSizeValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(12, 330);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(78, 13);
            this.label42.TabIndex = 110;
            this.label42.Text = "Bad Order Size";
            // 
            // txtABadFrequenceValue
            // 
            this.txtABadFrequenceValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtABadFrequenceValue.DisplayMask = null;
            this.txtABadFrequenceValue.ErrorIconOnLeft = false;
            this.txtABadFrequenceValue.Location = new System.Drawing.Point(120, 304);
            this.txtABadFrequenceValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtABadFrequenceValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtABadFrequenceValue.MaskedDecimalDigits = 0;
            this.txtABadFrequenceValue.Name = "txtABadFrequenceValue";
            this.txtABadFrequenceValue.Required = false;
            this.txtABadFrequenceValue.Size = new System.Drawing.Size(49, 20);
            this.txtABadFrequenceValue.TabIndex = 105;
            this.txtABadFrequenceValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(12, 307);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(80, 13);
            this.label43.TabIndex = 107;
            this.label43.Text = "Bad Frequence";
            // 
            // txtAEmptyErrorValue
            // 
            this.txtAEmptyErrorValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtAEmptyErrorValue.DisplayMask = null;
            this.txtAEmptyErrorValue.ErrorIconOnLeft = false;
            this.txtAEmptyErrorValue.Location = new System.Drawing.Point(120, 281);
            this.txtAEmptyErrorValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtAEmptyErrorValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtAEmptyErrorValue.MaskedDecimalDigits = 0;
            this.txtAEmptyErrorValue.Name = "txtAEmptyErrorValue";
            this.txtAEmptyErrorValue.Required = false;
            this.txtAEmptyErrorValue.Size = new System.Drawing.Size(49, 20);
            this.txtAEmptyErrorValue.TabIndex = 102;
            this.txtAEmptyErrorValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(12, 284);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(61, 13);
            this.label44.TabIndex = 104;
            this.label44.Text = "Empty Error";
            // 
            // txtAHighEmptyWeightValue
            // 
            this.txtAHighEmptyWeightValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtAHighEmptyWeightValue.DisplayMask = null;
            this.txtAHighEmptyWeightValue.ErrorIconOnLeft = false;
            this.txtAHighEmptyWeightValue.Location = new System.Drawing.Point(120, 258);
            this.txtAHighEmptyWeightValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtAHighEmptyWeightValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtAHighEmptyWeightValue.MaskedDecimalDigits = 0;
            this.txtAHighEmptyWeightValue.Name = "txtAHighEmptyWeightValue";
            this.txtAHighEmptyWeightValue.Required = false;
            this.txtAHighEmptyWeightValue.Size = new System.Drawing.Size(49, 20);
            this.txtAHighEmptyWeightValue.TabIndex = 99;
            this.txtAHighEmptyWeightValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(12, 261);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(98, 13);
            this.label45.TabIndex = 101;
            this.label45.Text = "High Empty Weight";
            // 
            // txtADeviationPlusValue
            // 
            this.txtADeviationPlusValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtADeviationPlusValue.DisplayMask = null;
            this.txtADeviationPlusValue.ErrorIconOnLeft = false;
            this.txtADeviationPlusValue.Location = new System.Drawing.Point(120, 235);
            this.txtADeviationPlusValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtADeviationPlusValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtADeviationPlusValue.MaskedDecimalDigits = 0;
            this.txtADeviationPlusValue.Name = "txtADeviationPlusValue";
            this.txtADeviationPlusValue.Required = false;
            this.txtADeviationPlusValue.Size = new System.Drawing.Size(49, 20);
            this.txtADeviationPlusValue.TabIndex = 96;
            this.txtADeviationPlusValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(12, 238);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(64, 13);
            this.label46.TabIndex = 98;
            this.label46.Text = "Deviation, +";
            // 
            // txtAMathErrorValue
            // 
            this.txtAMathErrorValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtAMathErrorValue.DisplayMask = null;
            this.txtAMathErrorValue.ErrorIconOnLeft = false;
            this.txtAMathErrorValue.Location = new System.Drawing.Point(120, 212);
            this.txtAMathErrorValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtAMathErrorValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtAMathErrorValue.MaskedDecimalDigits = 0;
            this.txtAMathErrorValue.Name = "txtAMathErrorValue";
            this.txtAMathErrorValue.Required = false;
            this.txtAMathErrorValue.Size = new System.Drawing.Size(49, 20);
            this.txtAMathErrorValue.TabIndex = 93;
            this.txtAMathErrorValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(12, 215);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(56, 13);
            this.label47.TabIndex = 95;
            this.label47.Text = "Math Error";
            // 
            // txtANotEmptyValue
            // 
            this.txtANotEmptyValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtANotEmptyValue.DisplayMask = null;
            this.txtANotEmptyValue.ErrorIconOnLeft = false;
            this.txtANotEmptyValue.Location = new System.Drawing.Point(120, 189);
            this.txtANotEmptyValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtANotEmptyValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtANotEmptyValue.MaskedDecimalDigits = 0;
            this.txtANotEmptyValue.Name = "txtANotEmptyValue";
            this.txtANotEmptyValue.Required = false;
            this.txtANotEmptyValue.Size = new System.Drawing.Size(49, 20);
            this.txtANotEmptyValue.TabIndex = 90;
            this.txtANotEmptyValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(12, 192);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(56, 13);
            this.label38.TabIndex = 92;
            this.label38.Text = "Not Empty";
            // 
            // txtANoFeedValue
            // 
            this.txtANoFeedValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtANoFeedValue.DisplayMask = null;
            this.txtANoFeedValue.ErrorIconOnLeft = false;
            this.txtANoFeedValue.Location = new System.Drawing.Point(120, 166);
            this.txtANoFeedValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtANoFeedValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtANoFeedValue.MaskedDecimalDigits = 0;
            this.txtANoFeedValue.Name = "txtANoFeedValue";
            this.txtANoFeedValue.Required = false;
            this.txtANoFeedValue.Size = new System.Drawing.Size(49, 20);
            this.txtANoFeedValue.TabIndex = 87;
            this.txtANoFeedValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(12, 169);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(48, 13);
            this.label39.TabIndex = 89;
            this.label39.Text = "No Feed";
            // 
            // txtATachoErrorValue
            // 
            this.txtATachoErrorValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtATachoErrorValue.DisplayMask = null;
            this.txtATachoErrorValue.ErrorIconOnLeft = false;
            this.txtATachoErrorValue.Location = new System.Drawing.Point(120, 143);
            this.txtATachoErrorValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtATachoErrorValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtATachoErrorValue.MaskedDecimalDigits = 0;
            this.txtATachoErrorValue.Name = "txtATachoErrorValue";
            this.txtATachoErrorValue.Required = false;
            this.txtATachoErrorValue.Size = new System.Drawing.Size(49, 20);
            this.txtATachoErrorValue.TabIndex = 84;
            this.txtATachoErrorValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(12, 146);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(60, 13);
            this.label40.TabIndex = 86;
            this.label40.Text = "TachoError";
            // 
            // txtASerialPortValue
            // 
            this.txtASerialPortValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtASerialPortValue.DisplayMask = null;
            this.txtASerialPortValue.ErrorIconOnLeft = false;
            this.txtASerialPortValue.Location = new System.Drawing.Point(120, 120);
            this.txtASerialPortValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtASerialPortValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtASerialPortValue.MaskedDecimalDigits = 0;
            this.txtASerialPortValue.Name = "txtASerialPortValue";
            this.txtASerialPortValue.Required = false;
            this.txtASerialPortValue.Size = new System.Drawing.Size(49, 20);
            this.txtASerialPortValue.TabIndex = 81;
            this.txtASerialPortValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(12, 123);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(51, 13);
            this.label41.TabIndex = 83;
            this.label41.Text = "Serialport";
            // 
            // txtADeviationMinusValue
            // 
            this.txtADeviationMinusValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtADeviationMinusValue.DisplayMask = null;
            this.txtADeviationMinusValue.ErrorIconOnLeft = false;
            this.txtADeviationMinusValue.Location = new System.Drawing.Point(120, 97);
            this.txtADeviationMinusValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtADeviationMinusValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtADeviationMinusValue.MaskedDecimalDigits = 0;
            this.txtADeviationMinusValue.Name = "txtADeviationMinusValue";
            this.txtADeviationMinusValue.Required = false;
            this.txtADeviationMinusValue.Size = new System.Drawing.Size(49, 20);
            this.txtADeviationMinusValue.TabIndex = 78;
            this.txtADeviationMinusValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(12, 100);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(61, 13);
            this.label35.TabIndex = 80;
            this.label35.Text = "Deviation, -";
            // 
            // txtABatchTimeoutValue
            // 
            this.txtABatchTimeoutValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtABatchTimeoutValue.DisplayMask = null;
            this.txtABatchTimeoutValue.ErrorIconOnLeft = false;
            this.txtABatchTimeoutValue.Location = new System.Drawing.Point(120, 74);
            this.txtABatchTimeoutValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtABatchTimeoutValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtABatchTimeoutValue.MaskedDecimalDigits = 0;
            this.txtABatchTimeoutValue.Name = "txtABatchTimeoutValue";
            this.txtABatchTimeoutValue.Required = false;
            this.txtABatchTimeoutValue.Size = new System.Drawing.Size(49, 20);
            this.txtABatchTimeoutValue.TabIndex = 75;
            this.txtABatchTimeoutValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(12, 77);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(76, 13);
            this.label37.TabIndex = 77;
            this.label37.Text = "Batch Timeout";
            // 
            // txtAADOverrangeValue
            // 
            this.txtAADOverrangeValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtAADOverrangeValue.DisplayMask = null;
            this.txtAADOverrangeValue.ErrorIconOnLeft = false;
            this.txtAADOverrangeValue.Location = new System.Drawing.Point(120, 51);
            this.txtAADOverrangeValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtAADOverrangeValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtAADOverrangeValue.MaskedDecimalDigits = 0;
            this.txtAADOverrangeValue.Name = "txtAADOverrangeValue";
            this.txtAADOverrangeValue.Required = false;
            this.txtAADOverrangeValue.Size = new System.Drawing.Size(49, 20);
            this.txtAADOverrangeValue.TabIndex = 72;
            this.txtAADOverrangeValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(12, 54);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(80, 13);
            this.label34.TabIndex = 74;
            this.label34.Text = "A/D Overrange";
            // 
            // label33
            // 
            this.label33.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label33.Location = new System.Drawing.Point(117, 11);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(64, 14);
            this.label33.TabIndex = 70;
            this.label33.Text = "Code [HEX]";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtAAllOKValue
            // 
            this.txtAAllOKValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtAAllOKValue.DisplayMask = null;
            this.txtAAllOKValue.ErrorIconOnLeft = false;
            this.txtAAllOKValue.Location = new System.Drawing.Point(120, 28);
            this.txtAAllOKValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtAAllOKValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtAAllOKValue.MaskedDecimalDigits = 0;
            this.txtAAllOKValue.Name = "txtAAllOKValue";
            this.txtAAllOKValue.Required = false;
            this.txtAAllOKValue.Size = new System.Drawing.Size(49, 20);
            this.txtAAllOKValue.TabIndex = 67;
            this.txtAAllOKValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(12, 31);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(75, 13);
            this.label31.TabIndex = 69;
            this.label31.Text = "Everything OK";
            // 
            // tpBatchStatuses
            // 
            this.tpBatchStatuses.Controls.Add(this.txtSBatchCompletedValue);
            this.tpBatchStatuses.Controls.Add(this.label49);
            this.tpBatchStatuses.Controls.Add(this.txtSFinishedValue);
            this.tpBatchStatuses.Controls.Add(this.label50);
            this.tpBatchStatuses.Controls.Add(this.txtSEmptyingValue);
            this.tpBatchStatuses.Controls.Add(this.label51);
            this.tpBatchStatuses.Controls.Add(this.txtSEmptyWaitValue);
            this.tpBatchStatuses.Controls.Add(this.label52);
            this.tpBatchStatuses.Controls.Add(this.txtSFineWaitValue);
            this.tpBatchStatuses.Controls.Add(this.label53);
            this.tpBatchStatuses.Controls.Add(this.txtSFineInitValue);
            this.tpBatchStatuses.Controls.Add(this.label54);
            this.tpBatchStatuses.Controls.Add(this.txtSCoarseWaitValue);
            this.tpBatchStatuses.Controls.Add(this.label55);
            this.tpBatchStatuses.Controls.Add(this.label57);
            this.tpBatchStatuses.Controls.Add(this.txtSStableWaitValue);
            this.tpBatchStatuses.Controls.Add(this.label58);
            this.tpBatchStatuses.Location = new System.Drawing.Point(4, 22);
            this.tpBatchStatuses.Name = "tpBatchStatuses";
            this.tpBatchStatuses.Size = new System.Drawing.Size(374, 387);
            this.tpBatchStatuses.TabIndex = 5;
            this.tpBatchStatuses.Text = "Batch statuses";
            this.tpBatchStatuses.UseVisualStyleBackColor = true;
            // 
            // txtSBatchCompletedValue
            // 
            this.txtSBatchCompletedValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtSBatchCompletedValue.DisplayMask = null;
            this.txtSBatchCompletedValue.ErrorIconOnLeft = false;
            this.txtSBatchCompletedValue.Location = new System.Drawing.Point(120, 189);
            this.txtSBatchCompletedValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtSBatchCompletedValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtSBatchCompletedValue.MaskedDecimalDigits = 0;
            this.txtSBatchCompletedValue.Name = "txtSBatchCompletedValue";
            this.txtSBatchCompletedValue.Required = false;
            this.txtSBatchCompletedValue.Size = new System.Drawing.Size(49, 20);
            this.txtSBatchCompletedValue.TabIndex = 116;
            this.txtSBatchCompletedValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(12, 192);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(87, 13);
            this.label49.TabIndex = 118;
            this.label49.Text = "Batch completed";
            // 
            // txtSFinishedValue
            // 
            this.txtSFinishedValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtSFinishedValue.DisplayMask = null;
            this.txtSFinishedValue.ErrorIconOnLeft = false;
            this.txtSFinishedValue.Location = new System.Drawing.Point(120, 166);
            this.txtSFinishedValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtSFinishedValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtSFinishedValue.MaskedDecimalDigits = 0;
            this.txtSFinishedValue.Name = "txtSFinishedValue";
            this.txtSFinishedValue.Required = false;
            this.txtSFinishedValue.Size = new System.Drawing.Size(49, 20);
            this.txtSFinishedValue.TabIndex = 113;
            this.txtSFinishedValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(12, 169);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(46, 13);
            this.label50.TabIndex = 115;
            this.label50.Text = "Finished";
            // 
            // txtSEmptyingValue
            // 
            this.txtSEmptyingValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtSEmptyingValue.DisplayMask = null;
            this.txtSEmptyingValue.ErrorIconOnLeft = false;
            this.txtSEmptyingValue.Location = new System.Drawing.Point(120, 143);
            this.txtSEmptyingValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtSEmptyingValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtSEmptyingValue.MaskedDecimalDigits = 0;
            this.txtSEmptyingValue.Name = "txtSEmptyingValue";
            this.txtSEmptyingValue.Required = false;
            this.txtSEmptyingValue.Size = new System.Drawing.Size(49, 20);
            this.txtSEmptyingValue.TabIndex = 110;
            this.txtSEmptyingValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(12, 146);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(50, 13);
            this.label51.TabIndex = 112;
            this.label51.Text = "Emptying";
            // 
            // txtSEmptyWaitValue
            // 
            this.txtSEmptyWaitValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtSEmptyWaitValue.DisplayMask = null;
            this.txtSEmptyWaitValue.ErrorIconOnLeft = false;
            this.txtSEmptyWaitValue.Location = new System.Drawing.Point(120, 120);
            this.txtSEmptyWaitValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtSEmptyWaitValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtSEmptyWaitValue.MaskedDecimalDigits = 0;
            this.txtSEmptyWaitValue.Name = "txtSEmptyWaitValue";
            this.txtSEmptyWaitValue.Required = false;
            this.txtSEmptyWaitValue.Size = new System.Drawing.Size(49, 20);
            this.txtSEmptyWaitValue.TabIndex = 107;
            this.txtSEmptyWaitValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(12, 123);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(61, 13);
            this.label52.TabIndex = 109;
            this.label52.Text = "Empty Wait";
            // 
            // txtSFineWaitValue
            // 
            this.txtSFineWaitValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtSFineWaitValue.DisplayMask = null;
            this.txtSFineWaitValue.ErrorIconOnLeft = false;
            this.txtSFineWaitValue.Location = new System.Drawing.Point(120, 97);
            this.txtSFineWaitValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtSFineWaitValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtSFineWaitValue.MaskedDecimalDigits = 0;
            this.txtSFineWaitValue.Name = "txtSFineWaitValue";
            this.txtSFineWaitValue.Required = false;
            this.txtSFineWaitValue.Size = new System.Drawing.Size(49, 20);
            this.txtSFineWaitValue.TabIndex = 104;
            this.txtSFineWaitValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(12, 100);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(52, 13);
            this.label53.TabIndex = 106;
            this.label53.Text = "Fine Wait";
            // 
            // txtSFineInitValue
            // 
            this.txtSFineInitValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtSFineInitValue.DisplayMask = null;
            this.txtSFineInitValue.ErrorIconOnLeft = false;
            this.txtSFineInitValue.Location = new System.Drawing.Point(120, 74);
            this.txtSFineInitValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtSFineInitValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtSFineInitValue.MaskedDecimalDigits = 0;
            this.txtSFineInitValue.Name = "txtSFineInitValue";
            this.txtSFineInitValue.Required = false;
            this.txtSFineInitValue.Size = new System.Drawing.Size(49, 20);
            this.txtSFineInitValue.TabIndex = 101;
            this.txtSFineInitValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(12, 77);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(44, 13);
            this.label54.TabIndex = 103;
            this.label54.Text = "Fine Init";
            // 
            // txtSCoarseWaitValue
            // 
            this.txtSCoarseWaitValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtSCoarseWaitValue.DisplayMask = null;
            this.txtSCoarseWaitValue.ErrorIconOnLeft = false;
            this.txtSCoarseWaitValue.Location = new System.Drawing.Point(120, 51);
            this.txtSCoarseWaitValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtSCoarseWaitValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtSCoarseWaitValue.MaskedDecimalDigits = 0;
            this.txtSCoarseWaitValue.Name = "txtSCoarseWaitValue";
            this.txtSCoarseWaitValue.Required = false;
            this.txtSCoarseWaitValue.Size = new System.Drawing.Size(49, 20);
            this.txtSCoarseWaitValue.TabIndex = 98;
            this.txtSCoarseWaitValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(12, 54);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(65, 13);
            this.label55.TabIndex = 100;
            this.label55.Text = "Coarse Wait";
            // 
            // label57
            // 
            this.label57.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label57.Location = new System.Drawing.Point(117, 11);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(64, 14);
            this.label57.TabIndex = 96;
            this.label57.Text = "Code [HEX]";
            this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSStableWaitValue
            // 
            this.txtSStableWaitValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtSStableWaitValue.DisplayMask = null;
            this.txtSStableWaitValue.ErrorIconOnLeft = false;
            this.txtSStableWaitValue.Location = new System.Drawing.Point(120, 28);
            this.txtSStableWaitValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtSStableWaitValue.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtSStableWaitValue.MaskedDecimalDigits = 0;
            this.txtSStableWaitValue.Name = "txtSStableWaitValue";
            this.txtSStableWaitValue.Required = false;
            this.txtSStableWaitValue.Size = new System.Drawing.Size(49, 20);
            this.txtSStableWaitValue.TabIndex = 93;
            this.txtSStableWaitValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(12, 31);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(59, 13);
            this.label58.TabIndex = 95;
            this.label58.Text = "Stable wait";
            // 
            // chkIntegratedDevices
            // 
            this.chkIntegratedDevices.AutoSize = true;
            this.chkIntegratedDevices.Location = new System.Drawing.Point(172, 96);
            this.chkIntegratedDevices.Name = "chkIntegratedDevices";
            this.chkIntegratedDevices.Size = new System.Drawing.Size(114, 17);
            this.chkIntegratedDevices.TabIndex = 5;
            this.chkIntegratedDevices.Text = "Integrated devices";
            this.chkIntegratedDevices.UseVisualStyleBackColor = true;
            // 
            // BatchControllerClassEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 447);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tab);
            this.Name = "BatchControllerClassEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BatchController class";
            this.Click += new System.EventHandler(this.StreamConfigurator_Load);
            this.Load += new System.EventHandler(this.StreamConfigurator_Load);
            this.tpMemoryMap.ResumeLayout(false);
            this.tpMemoryMap.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tab.ResumeLayout(false);
            this.tpCommands.ResumeLayout(false);
            this.tpCommands.PerformLayout();
            this.tpAlarmCodes.ResumeLayout(false);
            this.tpAlarmCodes.PerformLayout();
            this.tpBatchStatuses.ResumeLayout(false);
            this.tpBatchStatuses.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
