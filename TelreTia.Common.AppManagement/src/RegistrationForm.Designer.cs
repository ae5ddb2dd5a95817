using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.AppManagement
{
    public class RegistrationForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grp;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private TelreTia.Common.UIControls.InputTextBox txtPhone;
        private System.Windows.Forms.Label label6;
        private TelreTia.Common.UIControls.InputTextBox txtCompany;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private TelreTia.Common.UIControls.InputTextBox txtName;
        private System.Windows.Forms.Label lblName;
        private TelreTia.Common.UIControls.ACComboBox cmbCountry;
        private TelreTia.Common.UIControls.InputTextBox txtEmail;
        private System.Windows.Forms.Label label9;
        private TelreTia.Common.UIControls.InputTextBox txtFax;
        private System.Windows.Forms.Label label8;
        private TelreTia.Common.UIControls.InputTextBox txtAddress;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblLicenseKey;

        private string[] m_FileContentSystemInfo = null;
        private System.Windows.Forms.CheckBox chkAutoRegister;
        private DateTime m_LastFieldCreationDate = DateTime.MinValue;
        private System.Windows.Forms.TextBox lblActivationKey;
        private TelreTia.Common.UIControls.InputTextBox txtPassword;
        private System.Windows.Forms.Label label3;
        private TelreTia.Common.UIControls.InputTextBox txtConfirmPassword;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ErrorProvider errType;
        private System.Windows.Forms.Button btnLogin;
        private TelreTia.Common.UIControls.InputTextBox txtExistingUserPassword;
        private TelreTia.Common.UIControls.InputTextBox txtExistingUserName;
        private System.Windows.Forms.RadioButton rbExistingCustomer;
        private System.Windows.Forms.RadioButton rbNewCustomer;
        private System.Windows.Forms.Label lblExistingUserPassword;
        private System.Windows.Forms.Label lblExistingUserName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private TelreTia.Common.UIControls.InputTextBox txtRegistrationKey;

        private System.ComponentModel.IContainer components = null;

        public RegistrationForm()
        {
            InitializeComponent();
        }

        public string Message
        {
            set { this.lblMessage.Text = value; }
        }

        public string UserName
        {
            set { this.txtName.Text = value; }
        }

        public string UserCompany
        {
            set { this.txtCompany.Text = value; }
        }

        public string SystemID
        {
            set { 
                   m_FileContentSystemInfo = (new Cryptography.Encryptor().Decrypt( value )).Split( new char[] { '|' } );
            }
        }

        public DateTime LastFieldCreationDate
        {
            set { m_LastFieldCreationDate = value; }
        }

        private void btnCancel_Click( object sender, EventArgs e )
        {
            string _license_file = AppDomain.CurrentDomain.BaseDirectory + "License.lic";
            if( File.Exists( _license_file ) )
                File.Delete( _license_file );

            Application.Exit();
        }

        private void RegistrationForm_Load( object sender, EventArgs e )
        {
            lblLicenseKey.Text = TelreTia.Common.AppManagement.Properties.Resources.LicenseKey + ": " + ManagerLibrary.LicenseManager.GetKeyFormated( m_FileContentSystemInfo[7].ToString() );
            lblActivationKey.Text = TelreTia.Common.AppManagement.Properties.Resources.ActivationKey + ": " + ManagerLibrary.LicenseManager.GetKeyFormated( ManagerLibrary.LicenseManager.GetHash( string.Join("|",m_FileContentSystemInfo,0,6 )) ) ;

            ArrayList COUNTRIES_DS = new ArrayList();
            COUNTRIES_DS.Add( new ACComboBoxItem( 1, "Denmark" ) );
            COUNTRIES_DS.Add( new ACComboBoxItem( 2, "Norway" ) );
            COUNTRIES_DS.Add( new ACComboBoxItem( 3, "Romania" ) );
            COUNTRIES_DS.Add( new ACComboBoxItem( 4, "United Kingdom" ) );
            COUNTRIES_DS.Add( new ACComboBoxItem( 5, "Sweden" ) );
            COUNTRIES_DS.Add( new ACComboBoxItem( 6, "Poland" ) );
            this.cmbCountry.DataSource = COUNTRIES_DS;
            switch( System.Threading.Thread.CurrentThread.CurrentCulture.Name )
            {
                case "en-UK":
                    this.cmbCountry.SelectedIndex = 3;
                    break;
                case "da-DK":
                    this.cmbCountry.SelectedIndex = 0;
                    break;
                case "nb-NO":
                    this.cmbCountry.SelectedIndex = 1;
                    break;
                case "sv-SE":
                    this.cmbCountry.SelectedIndex = 4;
                    break;
                default:
                    this.cmbCountry.SelectedIndex = 2;
                    break;
            }

            this.chkAutoRegister.Visible = this.chkAutoRegister.Checked = !string.IsNullOrEmpty( m_FileContentSystemInfo[7].Replace( "0", string.Empty ) );
            ClientChanged( null, null );
        }

        private void btnOK_Click( object sender, EventArgs e )
        {
            if( !ValidateInput() )
                return;

            string _program_name = AppDomain.CurrentDomain.FriendlyName.Split( new char[] { '.' } )[0].ToString().Replace( " ", "" );
            TelreTia.Common.DBEngine.EncryptorEx _enc = new TelreTia.Common.DBEngine.EncryptorEx();
            string _ActivationKey = ManagerLibrary.LicenseManager.GetHash( String.Join( "|", m_FileContentSystemInfo, 0, 6 ) );
            string _RegistrationKey = string.Empty;
            string _FileName = string.Join( "|", m_FileContentSystemInfo ) + "|" + txtName.Text + "|" + txtCompany.Text + "|" + cmbCountry.Text + "|" + txtPhone.Text + "|" + txtFax.Text + "|" + txtAddress.Text;
            TelreTia.Common.Updater.licensing.Registration _registration;
            System.Data.DataTable dtRegistrationKey;
            if( this.chkAutoRegister.Checked )
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    
                        string _server_url = null;
                        try
                        {
                            TextReader sr = new StreamReader( "License.config" );
                            _server_url = sr.ReadToEnd();
                            sr.Close();
                        }
                        catch { }

                        _registration = new TelreTia.Common.Updater.licensing.Registration();
                        _registration.Url = ( _server_url ?? "http://www.licensing-server.example/licenses/registration.asmx" );
                        dtRegistrationKey = new System.Data.DataTable();

                        if( rbExistingCustomer.Checked )
                        {
                            DataSet _dsRegData = _registration.RegisterExistingClient( _enc.Encrypt( _program_name ),
                                                                                        _enc.Encrypt( this.txtName.Text ),
                                                                                        _enc.Encrypt( this.txtPassword.Text ),
                                                                                        _enc.Encrypt( m_FileContentSystemInfo[7].ToString() ),
                                                                                        _enc.Encrypt( _ActivationKey ),
                                                                                        _enc.Encrypt( string.Join("|",m_FileContentSystemInfo)) );
                            if( _dsRegData == null )
                                throw new Exception( "Invalid license key" );
                            dtRegistrationKey = _dsRegData.Tables[0];

                            if( dtRegistrationKey != null )
                                this.txtRegistrationKey.Text = dtRegistrationKey.Rows[0]["RegistrationKey"].ToString();
                            
                        }
                        if( rbNewCustomer.Checked )
                        {
                            System.Text.RegularExpressions.Regex reEmail = new System.Text.RegularExpressions.Regex( @"^[a-zA-Z][\w\.-]{2,28}[a-zA-Z0-9]@[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]$" );
                            if( !reEmail.IsMatch( this.txtEmail.Text ) )
                            {
                                MessageBox.Show( "Incorect E-Mail.", TelreTia.Common.AppManagement.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
                                return;
                            }

                            if( chkAutoRegister.Checked )
                                MessageBox.Show( "Cannot register online new clients!", TelreTia.Common.AppManagement.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );

                            if( string.IsNullOrEmpty( txtCompany.Text ) |
                                string.IsNullOrEmpty( cmbCountry.Text ) |
                                string.IsNullOrEmpty( txtName.Text ) |
                                string.IsNullOrEmpty( txtEmail.Text ) |
                                string.IsNullOrEmpty( txtPassword.Text ) |
                                string.IsNullOrEmpty( txtConfirmPassword.Text ) )
                                return;

                            DataSet _dsRegData = _registration.RegisterNewClient( _enc.Encrypt( _program_name ), 
                                                                                  _enc.Encrypt( m_FileContentSystemInfo[7].ToString() ),
                                                                                  _enc.Encrypt( _ActivationKey ),
                                                                                  _enc.Encrypt( txtCompany.Text ),
                                                                                  txtAddress.Text,
                                                                                  _enc.Encrypt( this.cmbCountry.Text ),
                                                                                  txtPhone.Text,
                                                                                  txtFax.Text,
                                                                                  _enc.Encrypt( txtName.Text ),
                                                                                  _enc.Encrypt( this.txtPassword.Text ),
                                                                                  _enc.Encrypt( this.txtEmail.Text), 
                                                                                  _enc.Encrypt( string.Join("|",m_FileContentSystemInfo)));
                            if( _dsRegData == null )
                                throw new Exception( "Invalid license key" );
                            dtRegistrationKey = _dsRegData.Tables[0];

                            if( dtRegistrationKey != null )
                                this.txtRegistrationKey.Text = dtRegistrationKey.Rows[0]["RegistrationKey"].ToString();

                        }
                    
                }
                catch( Exception er )
                {
                    if( er.Message.Contains( "Invalid license key" ) )
                    {
                        MessageBox.Show( TelreTia.Common.AppManagement.Properties.Resources.InvalidLicenseKey, TelreTia.Common.AppManagement.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Hand );
                        string _license_file = AppDomain.CurrentDomain.BaseDirectory + "License.lic";
                        if( File.Exists( _license_file ) )
                            File.Delete( _license_file );
                        Application.Exit();
                    }
                    else
                        MessageBox.Show( er.Message, TelreTia.Common.AppManagement.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Hand );
                    return;
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            else
            {
                _RegistrationKey = this.txtRegistrationKey.Text.Trim().Replace( "-", string.Empty );
            }
            DateTime _dbegin = new DateTime( Convert.ToInt32( m_FileContentSystemInfo[5].Substring( 0, 4 ) ),
                                             Convert.ToInt32( m_FileContentSystemInfo[5].Substring( 4, 2 ) ),
                                             Convert.ToInt32( m_FileContentSystemInfo[5].Substring( 6, 2 ) ) );
            DateTime _dtemp = _dbegin;
            _RegistrationKey = this.txtRegistrationKey.Text;
            for( int i = 0; i <= 50000; i++ )
            {
                _dtemp = _dtemp.AddDays( 1 );

                if( ManagerLibrary.LicenseManager.GetHash( _ActivationKey + _dtemp.ToString( "yyyyMMdd" ) ) == _RegistrationKey )
                {
                    int _days = _dtemp.Subtract( _dbegin ).Days;

                    string _license_file = AppDomain.CurrentDomain.BaseDirectory + "License.lic";
                    if( m_LastFieldCreationDate.Subtract( _dbegin ).TotalDays > _days )
                    {
                        MessageBox.Show( TelreTia.Common.AppManagement.Properties.Resources.LicenseExpired, TelreTia.Common.AppManagement.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        if( File.Exists( _license_file ) )
                            File.Delete( _license_file );
                        Application.Exit();
                        return;
                    }

                    if( File.Exists( _license_file ) )
                        File.Delete( _license_file );

                    m_FileContentSystemInfo[6] = _days.ToString();
                    _FileName = string.Join( "|", m_FileContentSystemInfo ) + "|" + txtName.Text + "|" + txtCompany.Text + "|" + cmbCountry.Text + "|" + txtPhone.Text + "|" + txtFax.Text + "|" + txtAddress.Text + "|" + _ActivationKey;
                    TextWriter tw = new StreamWriter( _license_file );
                    tw.WriteLine( new Cryptography.Encryptor().Encrypt( _FileName ) );
                    tw.Close();

                    ManagerLibrary.LicenseManager.EndLicenseDate = _dtemp;
                    ManagerLibrary.LicenseManager.LicensedTo = txtCompany.Text + " / " + txtName.Text;
                    ManagerLibrary.LicenseManager.ExpireDays = Convert.ToInt32( _days - m_LastFieldCreationDate.Subtract( _dbegin ).TotalDays );
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    TelreTia.Common.BusinessObjects.BOLibrary.NewLicenseRestart = true;

                    return;
                }
            }
            MessageBox.Show( TelreTia.Common.AppManagement.Properties.Resources.InvalidRegistrationKey, TelreTia.Common.AppManagement.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning );
        }

        private bool ValidateInput()
        {
            bool _password = this.txtPassword.Text.CompareTo( this.txtConfirmPassword.Text ) == 0;

            errType.SetError( txtPassword, _password ? string.Empty : "Password you entered does not match!" );
            errType.SetError( txtConfirmPassword, _password ? string.Empty : "Password you entered does not match!" );

            return _password & HasValidControls();
        }

        private bool HasValidControls()
        {
            bool _isValid = true;
            foreach( Control ctrlObj in grp.Controls )
            {
                if( ctrlObj is TelreTia.Common.UIControls.InputTextBox )
                {
                    if( !((TelreTia.Common.UIControls.InputTextBox)ctrlObj).HasValidInput )
                        _isValid = false;
                }
                else if( ctrlObj is TelreTia.Common.UIControls.ACComboBox )
                {
                    if( !((TelreTia.Common.UIControls.ACComboBox)ctrlObj).HasValidSelection )
                        _isValid = false;
                }
            }

            return _isValid;
        }

        private void chkAutoRegister_CheckedChanged( object sender, EventArgs e )
        {
            if( this.chkAutoRegister.Checked )
            {
                this.txtRegistrationKey.Text = string.Empty;
                this.txtRegistrationKey.Enabled = this.txtRegistrationKey.Required = false;
            }
            else
            {
                this.txtRegistrationKey.Enabled = this.txtRegistrationKey.Required = true;
                this.txtRegistrationKey.Focus();
            }
        }

        private void ClientChanged( object sender, EventArgs e )
        {
            this.lblExistingUserName.Visible = this.lblExistingUserPassword.Visible = 
            this.txtExistingUserName.Visible = this.txtExistingUserPassword.Visible = 
            this.btnLogin.Visible = 
            this.txtExistingUserName.Required = this.txtExistingUserPassword.Required = rbExistingCustomer.Checked;
            this.txtRegistrationKey.Required = this.txtName.Required = this.txtEmail.Required = 
            this.txtPassword.Required = this.txtConfirmPassword.Required = rbNewCustomer.Checked;
            this.groupBox2.Enabled = rbNewCustomer.Checked;

            if( rbExistingCustomer.Checked )
            {
                this.txtRegistrationKey.BackColor = System.Drawing.SystemColors.Control;
                this.txtExistingUserName.Focus();
                this.chkAutoRegister.Checked = true;
            }
            else
            {
                this.txtExistingUserName.Text = this.txtExistingUserPassword.Text =
                this.txtCompany.Text = this.cmbCountry.Text =
                this.txtPhone.Text = this.txtFax.Text = this.txtAddress.Text =
                this.txtName.Text = this.txtEmail.Text = this.txtPassword.Text =
                this.txtConfirmPassword.Text = string.Empty;
                this.txtCompany.Focus();
            }
        }

        private void btnLogin_Click( object sender, EventArgs e )
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if( string.IsNullOrEmpty( this.txtExistingUserName.Text ) | string.IsNullOrEmpty( this.txtExistingUserPassword.Text ) )
                    return;

                TelreTia.Common.DBEngine.EncryptorEx _enc = new TelreTia.Common.DBEngine.EncryptorEx();
                string _server_url = null;
                try
                {
                    TextReader sr = new StreamReader( "License.config" );
                    _server_url = sr.ReadToEnd();
                    sr.Close();
                }
                catch { }

                TelreTia.Common.Updater.licensing.Registration _registration = new TelreTia.Common.Updater.licensing.Registration();
                _registration.Url = ( _server_url ?? "http://www.licensing-server.example/licenses/registration.asmx" );

                System.Data.DataSet _dsClientInfo = _registration.GetClientInfo( _enc.Encrypt( this.txtExistingUserName.Text ), _enc.Encrypt( this.txtExistingUserPassword.Text ) );
                System.Data.DataTable _dtClientInfo = null;
                if( _dsClientInfo == null )
                    throw new Exception( "Login failed! Please check your user name and password and try again.");

                _dtClientInfo = _dsClientInfo.Tables[0];

                if( _dtClientInfo != null )
                {
                    this.txtCompany.Text = _dtClientInfo.Rows[0]["Name"].ToString();
                    this.txtPhone.Text = _dtClientInfo.Rows[0]["Phone"].ToString();
                    this.txtFax.Text = _dtClientInfo.Rows[0]["Fax"].ToString();
                    this.txtAddress.Text = _dtClientInfo.Rows[0]["Address"].ToString();
                    this.txtName.Text = _dtClientInfo.Rows[0]["UserName"].ToString();
                    this.txtEmail.Text = _dtClientInfo.Rows[0]["Email"].ToString();

                    this.txtPassword.Text = this.txtConfirmPassword.Text = _dtClientInfo.Rows[0]["Password"].ToString();
                    this.cmbCountry.Text = _dtClientInfo.Rows[0]["Country"].ToString();
                }
                else
                    return;

            }
            catch( Exception ex )
            {
                MessageBox.Show( ex.Message, TelreTia.Common.AppManagement.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( RegistrationForm ) );
            this.lblMessage = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.grp = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtRegistrationKey = new TelreTia.Common.UIControls.InputTextBox();
            this.txtCompany = new TelreTia.Common.UIControls.InputTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.txtAddress = new TelreTia.Common.UIControls.InputTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkAutoRegister = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtEmail = new TelreTia.Common.UIControls.InputTextBox();
            this.txtPhone = new TelreTia.Common.UIControls.InputTextBox();
            this.txtPassword = new TelreTia.Common.UIControls.InputTextBox();
            this.cmbCountry = new TelreTia.Common.UIControls.ACComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtFax = new TelreTia.Common.UIControls.InputTextBox();
            this.txtConfirmPassword = new TelreTia.Common.UIControls.InputTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbNewCustomer = new System.Windows.Forms.RadioButton();
            this.rbExistingCustomer = new System.Windows.Forms.RadioButton();
            this.btnLogin = new System.Windows.Forms.Button();
            this.lblExistingUserPassword = new System.Windows.Forms.Label();
            this.txtExistingUserPassword = new TelreTia.Common.UIControls.InputTextBox();
            this.txtExistingUserName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblExistingUserName = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblLicenseKey = new System.Windows.Forms.Label();
            this.lblActivationKey = new System.Windows.Forms.TextBox();
            this.errType = new System.Windows.Forms.ErrorProvider( this.components );
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).BeginInit();
            this.grp.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.errType ) ).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point( 31, 92 );
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size( 406, 34 );
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Message";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point( 0, 0 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 489, 84 );
            this.label1.TabIndex = 1;
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Image = ( (System.Drawing.Image)( resources.GetObject( "pictureBox1.Image" ) ) );
            this.pictureBox1.Location = new System.Drawing.Point( 34, 12 );
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size( 48, 48 );
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label2.Location = new System.Drawing.Point( 106, 12 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 359, 36 );
            this.label2.TabIndex = 3;
            this.label2.Text = "Telretia registration form";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // grp
            // 
            this.grp.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.grp.Controls.Add( this.groupBox2 );
            this.grp.Controls.Add( this.groupBox1 );
            this.grp.Location = new System.Drawing.Point( 12, 122 );
            this.grp.Name = "grp";
            this.grp.Size = new System.Drawing.Size( 465, 349 );
            this.grp.TabIndex = 4;
            this.grp.TabStop = false;
            this.grp.Text = "Registration details";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add( this.txtRegistrationKey );
            this.groupBox2.Controls.Add( this.txtCompany );
            this.groupBox2.Controls.Add( this.lblName );
            this.groupBox2.Controls.Add( this.label5 );
            this.groupBox2.Controls.Add( this.txtName );
            this.groupBox2.Controls.Add( this.txtAddress );
            this.groupBox2.Controls.Add( this.label7 );
            this.groupBox2.Controls.Add( this.chkAutoRegister );
            this.groupBox2.Controls.Add( this.label4 );
            this.groupBox2.Controls.Add( this.label10 );
            this.groupBox2.Controls.Add( this.label6 );
            this.groupBox2.Controls.Add( this.label3 );
            this.groupBox2.Controls.Add( this.txtEmail );
            this.groupBox2.Controls.Add( this.txtPhone );
            this.groupBox2.Controls.Add( this.txtPassword );
            this.groupBox2.Controls.Add( this.cmbCountry );
            this.groupBox2.Controls.Add( this.label9 );
            this.groupBox2.Controls.Add( this.label12 );
            this.groupBox2.Controls.Add( this.label11 );
            this.groupBox2.Controls.Add( this.label8 );
            this.groupBox2.Controls.Add( this.txtFax );
            this.groupBox2.Controls.Add( this.txtConfirmPassword );
            this.groupBox2.Location = new System.Drawing.Point( 6, 102 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size( 449, 240 );
            this.groupBox2.TabIndex = 41;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Client information";
            // 
            // txtRegistrationKey
            // 
            this.txtRegistrationKey.BackColor = System.Drawing.Color.LightPink;
            this.txtRegistrationKey.DisplayMask = null;
            this.txtRegistrationKey.ErrorIconOnLeft = false;
            this.txtRegistrationKey.Location = new System.Drawing.Point( 120, 185 );
            this.txtRegistrationKey.MaskColor = System.Drawing.Color.Yellow;
            this.txtRegistrationKey.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRegistrationKey.MaskedDecimalDigits = 0;
            this.txtRegistrationKey.Name = "txtRegistrationKey";
            this.txtRegistrationKey.Required = true;
            this.txtRegistrationKey.Size = new System.Drawing.Size( 313, 20 );
            this.txtRegistrationKey.TabIndex = 30;
            // 
            // txtCompany
            // 
            this.txtCompany.BackColor = System.Drawing.Color.LightPink;
            this.txtCompany.DisplayMask = null;
            this.txtCompany.ErrorIconOnLeft = false;
            this.txtCompany.Location = new System.Drawing.Point( 118, 19 );
            this.txtCompany.MaskColor = System.Drawing.Color.Yellow;
            this.txtCompany.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCompany.MaskedDecimalDigits = 0;
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Required = true;
            this.txtCompany.Size = new System.Drawing.Size( 127, 20 );
            this.txtCompany.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point( 13, 94 );
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size( 58, 13 );
            this.lblName.TabIndex = 8;
            this.lblName.Text = "User name";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point( 14, 188 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 83, 13 );
            this.label5.TabIndex = 24;
            this.label5.Text = "Registration key";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point( 119, 91 );
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size( 127, 20 );
            this.txtName.TabIndex = 5;
            // 
            // txtAddress
            // 
            this.txtAddress.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddress.DisplayMask = null;
            this.txtAddress.ErrorIconOnLeft = false;
            this.txtAddress.Location = new System.Drawing.Point( 118, 65 );
            this.txtAddress.MaskColor = System.Drawing.Color.Yellow;
            this.txtAddress.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtAddress.MaskedDecimalDigits = 0;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Required = false;
            this.txtAddress.Size = new System.Drawing.Size( 311, 20 );
            this.txtAddress.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point( 13, 45 );
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size( 43, 13 );
            this.label7.TabIndex = 14;
            this.label7.Text = "Country";
            // 
            // chkAutoRegister
            // 
            this.chkAutoRegister.AutoSize = true;
            this.chkAutoRegister.Location = new System.Drawing.Point( 120, 211 );
            this.chkAutoRegister.Name = "chkAutoRegister";
            this.chkAutoRegister.Size = new System.Drawing.Size( 148, 17 );
            this.chkAutoRegister.TabIndex = 10;
            this.chkAutoRegister.Text = "Auto register over Internet";
            this.chkAutoRegister.UseVisualStyleBackColor = true;
            this.chkAutoRegister.CheckedChanged += new System.EventHandler( this.chkAutoRegister_CheckedChanged );
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point( 13, 22 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 51, 13 );
            this.label4.TabIndex = 10;
            this.label4.Text = "Company";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point( 13, 68 );
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size( 45, 13 );
            this.label10.TabIndex = 23;
            this.label10.Text = "Address";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point( 256, 22 );
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 38, 13 );
            this.label6.TabIndex = 16;
            this.label6.Text = "Phone";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 13, 139 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 57, 13 );
            this.label3.TabIndex = 26;
            this.label3.Text = "Password*";
            // 
            // txtEmail
            // 
            this.txtEmail.BackColor = System.Drawing.Color.LightPink;
            this.txtEmail.DisplayMask = null;
            this.txtEmail.ErrorIconOnLeft = false;
            this.txtEmail.Location = new System.Drawing.Point( 119, 113 );
            this.txtEmail.MaskColor = System.Drawing.Color.Yellow;
            this.txtEmail.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtEmail.MaskedDecimalDigits = 0;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Required = true;
            this.txtEmail.Size = new System.Drawing.Size( 127, 20 );
            this.txtEmail.TabIndex = 6;
            // 
            // txtPhone
            // 
            this.txtPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtPhone.DisplayMask = null;
            this.txtPhone.ErrorIconOnLeft = false;
            this.txtPhone.Location = new System.Drawing.Point( 312, 19 );
            this.txtPhone.MaskColor = System.Drawing.Color.Yellow;
            this.txtPhone.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtPhone.MaskedDecimalDigits = 0;
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Required = false;
            this.txtPhone.Size = new System.Drawing.Size( 118, 20 );
            this.txtPhone.TabIndex = 2;
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.LightPink;
            this.txtPassword.DisplayMask = null;
            this.txtPassword.ErrorIconOnLeft = false;
            this.txtPassword.Location = new System.Drawing.Point( 119, 136 );
            this.txtPassword.MaskColor = System.Drawing.Color.Yellow;
            this.txtPassword.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtPassword.MaskedDecimalDigits = 0;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Required = true;
            this.txtPassword.Size = new System.Drawing.Size( 127, 20 );
            this.txtPassword.TabIndex = 7;
            // 
            // cmbCountry
            // 
            this.cmbCountry.AutoComplete = true;
            this.cmbCountry.BackColor = System.Drawing.Color.LightPink;
            this.cmbCountry.DisplayMember = "ItemText";
            this.cmbCountry.FormattingEnabled = true;
            this.cmbCountry.GroupMember = "";
            this.cmbCountry.Location = new System.Drawing.Point( 118, 42 );
            this.cmbCountry.MaskColor = System.Drawing.Color.Yellow;
            this.cmbCountry.MaxDropDownItems = 20;
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.Required = true;
            this.cmbCountry.Size = new System.Drawing.Size( 127, 21 );
            this.cmbCountry.TabIndex = 1;
            this.cmbCountry.ValueMember = "ItemValue";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point( 13, 116 );
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size( 36, 13 );
            this.label9.TabIndex = 21;
            this.label9.Text = "Email*";
            // 
            // label12
            // 
            this.label12.AutoEllipsis = true;
            this.label12.Location = new System.Drawing.Point( 274, 94 );
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size( 169, 81 );
            this.label12.TabIndex = 29;
            this.label12.Text = "   *Your user name, email and password will be used to create an account for you in" +
                " our licenses database. You will be able to see your licenses online and also ex" +
                "piration dates";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point( 13, 162 );
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size( 94, 13 );
            this.label11.TabIndex = 28;
            this.label11.Text = "Confirm password*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point( 256, 45 );
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size( 24, 13 );
            this.label8.TabIndex = 19;
            this.label8.Text = "Fax";
            // 
            // txtFax
            // 
            this.txtFax.BackColor = System.Drawing.SystemColors.Window;
            this.txtFax.DisplayMask = null;
            this.txtFax.ErrorIconOnLeft = false;
            this.txtFax.Location = new System.Drawing.Point( 312, 42 );
            this.txtFax.MaskColor = System.Drawing.Color.Yellow;
            this.txtFax.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtFax.MaskedDecimalDigits = 0;
            this.txtFax.Name = "txtFax";
            this.txtFax.Required = false;
            this.txtFax.Size = new System.Drawing.Size( 118, 20 );
            this.txtFax.TabIndex = 3;
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.BackColor = System.Drawing.Color.LightPink;
            this.txtConfirmPassword.DisplayMask = null;
            this.txtConfirmPassword.ErrorIconOnLeft = false;
            this.txtConfirmPassword.Location = new System.Drawing.Point( 119, 159 );
            this.txtConfirmPassword.MaskColor = System.Drawing.Color.Yellow;
            this.txtConfirmPassword.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtConfirmPassword.MaskedDecimalDigits = 0;
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.PasswordChar = '*';
            this.txtConfirmPassword.Required = true;
            this.txtConfirmPassword.Size = new System.Drawing.Size( 127, 20 );
            this.txtConfirmPassword.TabIndex = 8;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.rbNewCustomer );
            this.groupBox1.Controls.Add( this.rbExistingCustomer );
            this.groupBox1.Controls.Add( this.btnLogin );
            this.groupBox1.Controls.Add( this.lblExistingUserPassword );
            this.groupBox1.Controls.Add( this.txtExistingUserPassword );
            this.groupBox1.Controls.Add( this.txtExistingUserName );
            this.groupBox1.Controls.Add( this.lblExistingUserName );
            this.groupBox1.Location = new System.Drawing.Point( 7, 19 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 449, 77 );
            this.groupBox1.TabIndex = 40;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Client type";
            // 
            // rbNewCustomer
            // 
            this.rbNewCustomer.AutoSize = true;
            this.rbNewCustomer.Checked = true;
            this.rbNewCustomer.Location = new System.Drawing.Point( 15, 19 );
            this.rbNewCustomer.Name = "rbNewCustomer";
            this.rbNewCustomer.Size = new System.Drawing.Size( 75, 17 );
            this.rbNewCustomer.TabIndex = 30;
            this.rbNewCustomer.TabStop = true;
            this.rbNewCustomer.Text = "New client";
            this.rbNewCustomer.UseVisualStyleBackColor = true;
            this.rbNewCustomer.CheckedChanged += new System.EventHandler( this.ClientChanged );
            // 
            // rbExistingCustomer
            // 
            this.rbExistingCustomer.AutoSize = true;
            this.rbExistingCustomer.Location = new System.Drawing.Point( 15, 42 );
            this.rbExistingCustomer.Name = "rbExistingCustomer";
            this.rbExistingCustomer.Size = new System.Drawing.Size( 89, 17 );
            this.rbExistingCustomer.TabIndex = 31;
            this.rbExistingCustomer.Text = "Existing client";
            this.rbExistingCustomer.UseVisualStyleBackColor = true;
            this.rbExistingCustomer.CheckedChanged += new System.EventHandler( this.ClientChanged );
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point( 321, 40 );
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size( 75, 23 );
            this.btnLogin.TabIndex = 34;
            this.btnLogin.Text = "&Login";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Visible = false;
            this.btnLogin.Click += new System.EventHandler( this.btnLogin_Click );
            // 
            // lblExistingUserPassword
            // 
            this.lblExistingUserPassword.AutoSize = true;
            this.lblExistingUserPassword.Location = new System.Drawing.Point( 140, 45 );
            this.lblExistingUserPassword.Name = "lblExistingUserPassword";
            this.lblExistingUserPassword.Size = new System.Drawing.Size( 57, 13 );
            this.lblExistingUserPassword.TabIndex = 36;
            this.lblExistingUserPassword.Text = "Password*";
            this.lblExistingUserPassword.Visible = false;
            // 
            // txtExistingUserPassword
            // 
            this.txtExistingUserPassword.BackColor = System.Drawing.SystemColors.Window;
            this.txtExistingUserPassword.DisplayMask = null;
            this.txtExistingUserPassword.ErrorIconOnLeft = false;
            this.txtExistingUserPassword.Location = new System.Drawing.Point( 211, 42 );
            this.txtExistingUserPassword.MaskColor = System.Drawing.Color.Yellow;
            this.txtExistingUserPassword.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtExistingUserPassword.MaskedDecimalDigits = 0;
            this.txtExistingUserPassword.Name = "txtExistingUserPassword";
            this.txtExistingUserPassword.PasswordChar = '*';
            this.txtExistingUserPassword.Required = false;
            this.txtExistingUserPassword.Size = new System.Drawing.Size( 104, 20 );
            this.txtExistingUserPassword.TabIndex = 33;
            this.txtExistingUserPassword.Visible = false;
            // 
            // txtExistingUserName
            // 
            this.txtExistingUserName.BackColor = System.Drawing.SystemColors.Window;
            this.txtExistingUserName.DisplayMask = null;
            this.txtExistingUserName.ErrorIconOnLeft = false;
            this.txtExistingUserName.Location = new System.Drawing.Point( 211, 19 );
            this.txtExistingUserName.MaskColor = System.Drawing.Color.Yellow;
            this.txtExistingUserName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtExistingUserName.MaskedDecimalDigits = 0;
            this.txtExistingUserName.Name = "txtExistingUserName";
            this.txtExistingUserName.Required = false;
            this.txtExistingUserName.Size = new System.Drawing.Size( 104, 20 );
            this.txtExistingUserName.TabIndex = 32;
            this.txtExistingUserName.Visible = false;
            // 
            // lblExistingUserName
            // 
            this.lblExistingUserName.AutoSize = true;
            this.lblExistingUserName.Location = new System.Drawing.Point( 140, 22 );
            this.lblExistingUserName.Name = "lblExistingUserName";
            this.lblExistingUserName.Size = new System.Drawing.Size( 58, 13 );
            this.lblExistingUserName.TabIndex = 35;
            this.lblExistingUserName.Text = "User name";
            this.lblExistingUserName.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnOK.Location = new System.Drawing.Point( 321, 477 );
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size( 75, 23 );
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "O&K";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point( 402, 477 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // lblLicenseKey
            // 
            this.lblLicenseKey.AutoSize = true;
            this.lblLicenseKey.BackColor = System.Drawing.Color.White;
            this.lblLicenseKey.Font = new System.Drawing.Font( "Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblLicenseKey.Location = new System.Drawing.Point( 118, 46 );
            this.lblLicenseKey.Name = "lblLicenseKey";
            this.lblLicenseKey.Size = new System.Drawing.Size( 350, 14 );
            this.lblLicenseKey.TabIndex = 9;
            this.lblLicenseKey.Text = "License key: 000000-000000-000000-000000-00000000";
            this.lblLicenseKey.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblActivationKey
            // 
            this.lblActivationKey.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblActivationKey.Font = new System.Drawing.Font( "Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblActivationKey.Location = new System.Drawing.Point( 34, 63 );
            this.lblActivationKey.Multiline = true;
            this.lblActivationKey.Name = "lblActivationKey";
            this.lblActivationKey.Size = new System.Drawing.Size( 430, 20 );
            this.lblActivationKey.TabIndex = 10;
            this.lblActivationKey.Text = "Activation key: 000000-000000-000000-000000-00000000";
            this.lblActivationKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // errType
            // 
            this.errType.ContainerControl = this;
            this.errType.RightToLeft = true;
            // 
            // RegistrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 489, 512 );
            this.Controls.Add( this.lblActivationKey );
            this.Controls.Add( this.lblLicenseKey );
            this.Controls.Add( this.btnOK );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.grp );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.pictureBox1 );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.lblMessage );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RegistrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registration form";
            this.Load += new System.EventHandler( this.RegistrationForm_Load );
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).EndInit();
            this.grp.ResumeLayout( false );
            this.groupBox2.ResumeLayout( false );
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.errType ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion
    }
}
