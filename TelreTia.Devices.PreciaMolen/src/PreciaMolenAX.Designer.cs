using System.Windows.Forms;

namespace TelreTia.Devices.PreciaMolen
{
    public partial class PreciaMolenAX
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreciaMolenAX));
            this.axMPActiveX = new AxMPACTIVEXLib.AxMPActiveX();
            ((System.ComponentModel.ISupportInitialize)(this.axMPActiveX)).BeginInit();
            this.SuspendLayout();
            // 
            // axMPActiveX
            // 
            this.axMPActiveX.Location = new System.Drawing.Point(20, 34);
            this.axMPActiveX.Name = "axMPActiveX";
            this.axMPActiveX.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axMPActiveX.OcxState")));
            this.axMPActiveX.Size = new System.Drawing.Size(57, 47);
            this.axMPActiveX.TabIndex = 0;
            this.axMPActiveX.Badge += new AxMPACTIVEXLib._DMPActiveXEvents_BadgeEventHandler(this.axMPActiveX_Badge);
            this.axMPActiveX.Keypressed += new AxMPACTIVEXLib._DMPActiveXEvents_KeypressedEventHandler(this.axMPActiveX_Keypressed);
            this.axMPActiveX.KeyboardInput += new AxMPACTIVEXLib._DMPActiveXEvents_KeyboardInputEventHandler(this.axMPActiveX_KeyboardInput);
            // 
            // PreciaMolenAX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axMPActiveX);
            this.Name = "PreciaMolenAX";
            ((System.ComponentModel.ISupportInitialize)(this.axMPActiveX)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public AxMPACTIVEXLib.AxMPActiveX axMPActiveX;


    }
}
