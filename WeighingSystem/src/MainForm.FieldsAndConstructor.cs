using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.UIControls;

namespace Weighing_System
{
    public partial class MainForm : Content, IUICustomize
    {
        #region Fields

        /// <summary>
        /// The order of the active editor, or null when no order editor is active.
        /// </summary>
        private Order m_CurrentOrder;
        private bool m_ShiftPressed;
        private List<string> m_RequiredList = new List<string>();
        private Activities activity;

        private Scales m_ScalesForm;
        private MoistureReaders m_MoistureReaderForm;
        private RFIDReaders m_RFIDReaders;
        private SettingsEx m_SettingsForm;
        private EventLogViewer m_LogViewer;
        private TicketRequirementsForm m_TicketRequirementsForm;
        private WelcomeScreen m_WelcomeScreen;
        private WhatsNew m_WhatsNew;

        /// <summary>
        /// The daily totals window the toolbar button shows and hides.
        /// </summary>
        private Form m_DailyTotalsForm;

        private TelreTia.Common.iW8Sync.iW8Sync iW8;
        private TelreTia.Common.iW8Sync.iW8FileSync iW8Files;
        private System.Threading.Timer iW8Timer;
        private System.Threading.Timer m_EmailTimer;
        private System.Timers.Timer m_MessageTimer;
        private double m_MessageShowTime;

        private GenericCollection m_ColCompanies;
        private GenericCollection m_ColDepartments;
        private bool m_CompanyIsChanged;
        private bool m_LoadSuccesfully;
        private bool m_NoPrint;

        private DateTime m_CurrentDate;
        private DateTime m_CurrentDateTime;
        private DateTime m_EmailDateTime;

        private MessageEventHandler m_ShowMessage;

        #endregion

        public MainForm()
        {
            InitializeComponent();

            // The device windows live as long as the main window: the saved layout and the menu
            // items show and hide these instances.
            m_ScalesForm = new Scales();
            m_MoistureReaderForm = new MoistureReaders();
            m_RFIDReaders = new RFIDReaders();
            m_LogViewer = new EventLogViewer();
            m_WelcomeScreen = new WelcomeScreen();
            m_WhatsNew = new WhatsNew();

            m_DailyTotalsForm = new Form();
            m_DailyTotalsForm.Text = "Daily totals";
            m_DailyTotalsForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            m_DailyTotalsForm.ShowInTaskbar = false;
            m_DailyTotalsForm.Size = new System.Drawing.Size(300, 200);
            m_DailyTotalsForm.Owner = this;
        }
    }
}
