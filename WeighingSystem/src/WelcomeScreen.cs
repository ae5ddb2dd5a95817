/*
 * Shows the welcome form: a grouped list of tasks, some acting at once and the rest offering a
 * menu with "Watch Video" and "Perform Action", plus a checkbox that stores whether the screen
 * should appear at startup. WelcomeScreen_Load reads the startup setting into m_ShowWelcomeScreen
 * and sets the window title, and chkShowAtStartup_CheckedChanged writes the setting back on every
 * toggle. A click on a list item goes through listView1_MouseClick, which either calls Action
 * directly or shows the context menu, whose two handlers call Action with "Watch" or "Action".
 * Action dispatches on the item's display text, so the case labels must match the item texts set
 * in the designer exactly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Web.Services;

using Stimulsoft.Report;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using TelreTia.Common.UIControls;




namespace Weighing_System
{
    public partial class WelcomeScreen : Form
    {                
        #region Fields

        /// <summary>
        /// Null until WelcomeScreen_Load fills it, and shared with chkShowAtStartup_CheckedChanged,
        /// which writes it back to storage on every change of the checkbox.
        /// </summary>
        AppSetting m_ShowWelcomeScreen = null;

        #endregion Fields

        #region Constructor

        public WelcomeScreen()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Event Handlers

        private void WelcomeScreen_Load(object sender, EventArgs e)
        {
            // Overrides the designer's client size of 597 x 408 with a larger outer size, so any
            // later change to the layout has to allow for this size rather than the designer's.
            Size = new System.Drawing.Size(680, 600); 
            
            // Centers the enlarged form on the primary screen's working area; with a 1920 x 1040
            // working area this gives ((1920 - 680) / 2, (1040 - 600) / 2) = (620, 220).
            Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);

            // The setting must be loaded before the checkbox is touched on the next line. The
            // designer checks the box by default, so a stored false changes its state, raises
            // CheckedChanged, and makes that handler use this object. The handler then writes back
            // the same value.
            m_ShowWelcomeScreen = DBAccess.GetAppSetting("ShowWelcomeScreen", true, null, null, EDLibrary.CurrentUser);
            // The handler stores Checked.ToString(), which is "True" or "False", and
            // Convert.ToBoolean reads that text back.
            chkShowAtStartup.Checked = Convert.ToBoolean(m_ShowWelcomeScreen.Value);

            // The title takes the user's name and the RecordEdited field of the current user
            // record. That date is formatted twice, as a short date and as a short time, in the
            // current culture, giving for example "Welcome Name!  Last login: 3/4/2020 9:15 AM".
            this.Text = "Welcome " + EDLibrary.CurrentUser.Name + "!  Last login: " +
                        ((PersistentObject)EDLibrary.CurrentUser)["RecordEdited"].ValueAsDate().ToShortDateString() + " " +
                        ((PersistentObject)EDLibrary.CurrentUser)["RecordEdited"].ValueAsDate().ToShortTimeString();
        }

        #endregion Event Handlers    
        
        #region Checkbox

        /// <summary>
        /// Saves on every toggle, not when the form closes, so the choice survives even if the form
        /// is closed some other way.
        /// </summary>
        private void chkShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            // Stored as the text "True" or "False", the form that the Load handler converts back
            // with Convert.ToBoolean.
            m_ShowWelcomeScreen.Value = chkShowAtStartup.Checked.ToString();
            m_ShowWelcomeScreen.Write();           
        }

        #endregion Checkbox

        #region Context Menu

        /// <summary>
        /// Chooses between acting at once and offering the Watch/Perform menu, based on the clicked
        /// item's text.
        /// </summary>
        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            // By the time MouseClick fires, the clicked item is the first selected item, and only
            // its display text is used for the dispatch.
            String strSelected = WelcomeScreenLV.SelectedItems[0].Text;

            // These five items have no video and no menu. Their cases in Action ignore the second
            // argument, so an empty string is passed.
            if (strSelected == "Purchase Weighing Card" || strSelected == "Contact Support" ||
                strSelected == "Visit Website" || strSelected == "About" || strSelected == "View Settings")
            { 
                Action(strSelected, "");
            }
            else
            {
                // Control.MousePosition is in screen coordinates, which is what this Show overload
                // expects, so the menu opens at the cursor.
                cmsWelcomeScreen.Show(Control.MousePosition);
            }                
        }


        /// <summary>
        /// The menu leaves the list selection unchanged, so the selected item is still the one that
        /// opened the menu.
        /// </summary>
        private void tsmWatchVide_MouseUp(object sender, MouseEventArgs e)
        {
            // Any second argument other than "Action" makes the two-way cases in Action take their
            // video branch.
            this.Action(WelcomeScreenLV.SelectedItems[0].Text, "Watch");
        }

        private void tsmAction_MouseUp(object sender, MouseEventArgs e)
        {
            this.Action(WelcomeScreenLV.SelectedItems[0].Text, "Action");
        }


        /// <summary>
        /// Runs the task for a list item. The selection argument is the item's display text and the
        /// cmSelection argument is "Action", "Watch" or "" (direct items). Text that matches no
        /// case falls through the switch and nothing happens. In the two-way cases the editor opens
        /// only when the user's permission for the related editor is anything other than
        /// Permissions.None; otherwise the call returns silently.
        /// </summary>
        private void Action(String selection, String cmSelection)
        {
            switch (selection)
            {
                case "General Setup":                    
                    if (cmSelection == "Action")
                    {
                        // The settings editor gets the main form as its owner, found through the
                        // dock manager's form. It is docked as a document and then forced on top
                        // so it is not hidden behind other windows.
                        if (EDLibrary.GetPermission(Editors.Settings) != Permissions.None)
                        {
                            ///
                            /// Open Settings Editor
                            /// 
                            SettingsEx frm = new SettingsEx((EDLibrary.MainDockManager.FindForm() as MainForm));
                            {
                                frm.Show(EDLibrary.MainDockManager, DockState.Document);
                                frm.TopMost = true;
                            }
                        }                        
                    }
                    else 
                    {
                        // Process.Start with a URL hands it to the system's default handler,
                        // normally the browser, and returns without waiting.
                        Process.Start("http://www.youtube.com/watch?v=05wZNQNzcTU&hd=1");
                    }
                    break;
                
                case "Purchase Weighing Card":
                    Process.Start("http://www.vendor-shop.example/Webshop.html");
                    break;                

                case "Register Product":
                    if (cmSelection == "Action")
                    {
                        if (EDLibrary.GetPermission(Editors.Settings) != Permissions.None)
                        {
                            ///
                            /// Open Settings Editor
                            /// 
                            SettingsEx frm = new SettingsEx((EDLibrary.MainDockManager.FindForm() as MainForm));
                            {
                                frm.Show(EDLibrary.MainDockManager, DockState.Document);
                                // Opens the same settings editor as General Setup.
                                // ChangeSelectedTSDefault is called after Show with a different
                                // key for each item: "tsbLicense" here, "tsbDevices" for a new
                                // scale.
                                frm.ChangeSelectedTSDefault("tsbLicense");
                                frm.TopMost = true;
                            }
                        }                        
                    }
                    else 
                    {
                        Process.Start("http://www.youtube.com/watch?v=iP6LjrpiAqU&hd=1");
                    }
                    break;
                                   
                
                case "Add a New Profile":
                    if (cmSelection == "Action")
                    {
                        if (EDLibrary.GetPermission(Editors.Profiles) != Permissions.None)
                        {
                            AppLibrary.ShowSelector(Editors.Profiles);                                                    
                        }                        
                    }
                    else
                    {
                        Process.Start("http://www.youtube.com/watch?v=Uf5Qq54WXI0&hd=1");
                    }
                    break;
                
                
                case "Add a New User":
                    if (cmSelection == "Action")
                    {
                        if (EDLibrary.GetPermission(Editors.Users) != Permissions.None)
                        {
                            AppLibrary.ShowSelector(Editors.Users);
                        }                        
                    }
                    else
                    {
                        Process.Start("http://www.youtube.com/watch?v=S5NhpHTqSSQ&hd=1");
                    }
                    break;
                
                
                case "Add a New Scale":
                    if (cmSelection == "Action")
                    {
                        if (EDLibrary.GetPermission(Editors.Settings) != Permissions.None)
                        {
                            ///
                            /// Open Settings Editor
                            /// 
                            SettingsEx frm = new SettingsEx((EDLibrary.MainDockManager.FindForm() as MainForm));
                            {
                                frm.Show(EDLibrary.MainDockManager, DockState.Document);
                                frm.ChangeSelectedTSDefault("tsbDevices");
                                frm.TopMost = true;
                            }                          
                        }
                    }                    
                    else
                    {
                        Process.Start("http://www.youtube.com/watch?v=HImJBy0lpZo&hd=1");
                    }
                    break;
                              
                
                
                // Unlike the other editor cases, this action checks no permission before calling
                // into the main form.
                case "Add a New Weighing":
                    if (cmSelection == "Action")
                    {
                        ///
                        /// Call method from main form
                        /// 
                        MainForm frmMain = (EDLibrary.MainDockManager.FindForm() as MainForm);
                        // The cast on the line above gives null if the dock manager's form is not
                        // a MainForm, and this call needs that cast to succeed.
                        frmMain.AddNewWeighing();
                    }
                    else
                    {                        
                        // The video depends on the current department's business type: ReadyMix
                        // gets one video and every other type gets the other. The same split is
                        // used for vehicles.
                        if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.ReadyMix)
                        {
                            Process.Start("http://www.youtube.com/watch?v=56YXzIxGY3w&hd=1");
                        }
                        else
                        {
                            Process.Start("http://www.youtube.com/watch?v=JfwIHIzoO7A&hd=1");
                        }
                    }
                    break;
                
                case "Add a New Customer":
                    if (cmSelection == "Action")
                    {
                        if (EDLibrary.GetPermission(Editors.Customers) != Permissions.None)
                        {
                            // The permission checked and the selector opened are different members
                            // of Editors: Customers for the check, Clients for the selector.
                            AppLibrary.ShowSelector(Editors.Clients);
                        }                        
                    }
                    else
                    {
                        Process.Start("http://www.youtube.com/watch?v=_8J80bi8lQc&hd=1");
                    }
                    break;

                case "Add a New Vehicle":
                    if (cmSelection == "Action")
                    {
                        if (EDLibrary.GetPermission(Editors.Vehicles) != Permissions.None)
                        {
                            AppLibrary.ShowSelector(Editors.Vehicles);
                        }                        
                    }
                    else
                    {
                        if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.ReadyMix)
                        {
                            Process.Start("http://www.youtube.com/watch?v=6NMLtAfxFd0&hd=1");
                        }
                        else
                        {
                            Process.Start("http://www.youtube.com/watch?v=Y7YVpkqGGw0&hd=1");
                        }
                    }
                    break;
                
                case "Add a New Hauler":
                    if (cmSelection == "Action")
                    {
                        // Haulers are kept in the customer editor, so this uses the Customers
                        // permission and the clients selector.
                        if (EDLibrary.GetPermission(Editors.Customers) != Permissions.None)
                        {
                            AppLibrary.ShowSelector(Editors.Clients);
                        }                        
                    }
                    else
                    {
                        Process.Start("http://www.youtube.com/watch?v=8giWWVCE67c&hd=1");
                    }
                    break;

                case "Add a New Supplier":
                    if (cmSelection == "Action")
                    {
                        // Suppliers also open the clients selector under the Customers permission.
                        if (EDLibrary.GetPermission(Editors.Customers) != Permissions.None)
                        {
                            AppLibrary.ShowSelector(Editors.Clients);
                        }                        
                    }
                    else
                    {
                        Process.Start("http://www.youtube.com/embed/hDb3r6Ztt8s?hd=1");
                    }
                    break;
                
                
                case "Add a New Product":
                    if (cmSelection == "Action")
                    {
                        if (EDLibrary.GetPermission(Editors.Products) != Permissions.None)
                        {
                            AppLibrary.ShowSelector(Editors.Products);
                        }                        
                    }
                    else
                    {
                        Process.Start("http://www.youtube.com/watch?v=G2fRq_WJ7_M&hd=1");
                    }
                    break;                             
                
                case "Add a New Company":
                    if (cmSelection == "Action")
                    {
                        if (EDLibrary.GetPermission(Editors.Companies) != Permissions.None)
                        {
                            AppLibrary.ShowSelector(Editors.Companies);
                        }
                    }
                    else
                    {
                        Process.Start("http://www.youtube.com/watch?v=SQdVKVYPb3I&hd=1");
                    }
                    break;
                
                case "Add a New Department":
                    if (cmSelection == "Action")
                    {
                        if (EDLibrary.GetPermission(Editors.Departments) != Permissions.None)
                        {
                            AppLibrary.ShowSelector(Editors.Departments);
                        }
                    }
                    else
                    {
                        Process.Start("http://www.youtube.com/watch?v=PGK3QBOqz1M&hd=1");
                    }
                    break;
                
                

                case "Add a New Card":
                    if (cmSelection == "Action")
                    {
                        if (EDLibrary.GetPermission(Editors.RFIDCards) != Permissions.None)
                        {
                            AppLibrary.ShowSelector(Editors.RFIDCards);
                        }
                    }
                    else
                    {
                        Process.Start("http://www.youtube.com/watch?v=2Fwj2-H0qXM&hd=1");
                    }
                    break;
                
                
                case "Create a Report":
                    if (cmSelection == "Action")
                    {
                        if (EDLibrary.GetPermission(Editors.Reports) != Permissions.None)
                        {
                            // The report viewer is not docked like the settings editor. It is
                            // sized to 1032 x 775 and shown as a separate modeless window, so this
                            // method returns right away.
                            ReportsViewer report = new ReportsViewer();{
                            report.Size = new System.Drawing.Size(1032, 775);}

                            report.Show(); 
                        }
                    }
                    else
                    {
                        Process.Start("http://www.youtube.com/watch?v=qMurlo5uuwE&hd=1");
                    }
                    break;
                
                case "Add a New Project":
                    if (cmSelection == "Action")
                    {
                        if (EDLibrary.GetPermission(Editors.Projects) != Permissions.None)
                        {
                            AppLibrary.ShowSelector(Editors.Projects);
                        }
                    }
                    else
                    {
                        Process.Start("http://www.youtube.com/watch?v=4Ts608zJ3W8&hd=1");
                    }
                    break;

                case "Add a New Price List":
                    if (cmSelection == "Action") 
                    {
                        if (EDLibrary.GetPermission(Editors.PriceListTypes) != Permissions.None)
                        {
                            AppLibrary.ShowSelector(Editors.PriceListTypes);
                        }
                    }
                    else 
                    {
                        Process.Start("http://www.youtube.com/watch?v=4Icy80TOks8&hd=1");
                    }
                    break;

                case "Contact Support":
                    // A mailto URI opens the default mail client with the subject already filled
                    // in; spaces in the subject are passed as they are.
                    string strSubject = "mailto:help@vendor-shop.example?subject=Support Request";
                    Process.Start(strSubject);
                    break;
                
                
                case "Visit Website":
                    Process.Start("http://www.vendor-shop.example");
                    break;
                
                
                // ShowDialog is modal, so the welcome screen waits here until the About form is
                // closed.
                case "About":
                    (new About()).ShowDialog();
                    break;
                
                
                // Reached only through a direct click with an empty second argument, so this case
                // opens the settings editor without checking cmSelection, after the same
                // permission check as General Setup.
                case "View Settings":
                    if (EDLibrary.GetPermission(Editors.Settings) != Permissions.None)
                    {
                        ///
                        /// Open Settings Editor
                        /// 
                        SettingsEx frm = new SettingsEx((EDLibrary.MainDockManager.FindForm() as MainForm));
                        {
                            frm.Show(EDLibrary.MainDockManager, DockState.Document);
                            frm.TopMost = true;
                        }
                    }
                    break;
            }
        }

        #endregion Context Menu

        /// <summary>
        /// The designer subscribes this handler to the list's SelectedIndexChanged event, so
        /// removing the method also means removing that subscription.
        /// </summary>
        private void WelcomeScreenLV_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }    
}
