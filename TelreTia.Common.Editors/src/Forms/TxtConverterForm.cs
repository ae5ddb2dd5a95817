/*
 * Converts ticket template .txt files in the Recipts folder under the application base directory:
 * old short codes such as var3 become dotted names such as var.Order.TicketNo, and the result is
 * saved beside the source as a _Converted.txt file. TxtConverterForm lists the candidate files.
 * When Convert is clicked, it passes the chosen path to OldToNewTxtConverter, whose constructor
 * runs the whole pipeline: read the file into an array of lines, replace the codes found in
 * Variables, then scan for the codes in DailyTotalVariables. Those daily total codes have no fixed
 * target. If any are found, DailyTotalVariableSelectionForm is opened with a list of lines and
 * codes, and the file is not written at that point; otherwise CreateAndSave writes it at once and
 * closes the owning form. The line array is the state shared by every step, and ReciptHelp
 * separately returns an HTML reference of the new names.
 */
using TelreTia.Common.BusinessObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TelreTia.Common.Editors.Forms
{
    public partial class TxtConverterForm : Form
    {
        /// <summary>
        /// Full path of the file last chosen for conversion. It stays empty until btnConvert_Click
        /// sets it. The converter keeps its own copy of the string, so later assignments here do
        /// not reach a converter that already exists.
        /// </summary>
        public string FilePath { get => m_FilePath; set => m_FilePath = value; }
        /// <summary>
        /// Backing field for FilePath; it starts as an empty string, not null.
        /// </summary>
        string m_FilePath = string.Empty;

        /// <summary>
        /// The combo is filled from disk once, here, per form instance, so files added to the
        /// folder afterwards are not listed until a new form is opened.
        /// </summary>
        public TxtConverterForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates cmbFilePath; if it ran first, the
            // combo box it fills would still be null.
            LoadCombo();
        }

        public TxtConverterForm( Order order)
        {
        }

        /// <summary>
        /// Fills the combo with bare file names, without their folder. btnConvert_Click later joins
        /// each name back onto the Recipts folder, so the two places must agree on that folder.
        /// </summary>
        private void LoadCombo()
        {
            // AppDomain base directory normally ends in a separator, so this path contains a
            // doubled backslash, which Windows path handling accepts. If the Recipts folder does
            // not exist, GetFiles throws and the form's constructor fails with it.
            DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Recipts");
            // Only the top level of the folder is read; subfolders are not searched.
            FileInfo[] Files = d.GetFiles();

            foreach (FileInfo file in Files)
            {
                // Both tests are case-sensitive substring checks. Ticket.txt is listed and
                // Ticket.TXT is not. Ticket_Converted.txt, the kind of name CreateAndSave gives
                // its output, is left out, so converted files are not offered for a second pass. A
                // name like a.txt.bak still passes, because ".txt" may appear anywhere in the
                // name.
                if(file.Name.Contains(".txt")&&!file.Name.Contains("_Converted"))
                cmbFilePath.Items.Add(file.Name);
            }
        }

        /// <summary>
        /// Checks the combo text, rebuilds the full path and starts a conversion. Reading,
        /// replacing, any overwrite prompt and the write all happen inside the converter's
        /// constructor before this handler returns. The one exception is the daily total choice,
        /// whose form is shown without waiting.
        /// </summary>
        private void btnConvert_Click(object sender, EventArgs e)
        {
            // The Text is checked, not a selected item, so typed text is accepted as long as it
            // contains ".txt". An empty box, or a name without that suffix, gets the message box
            // instead. A typed name that is not in the folder reaches the converter and throws
            // when the file is opened.
            if (cmbFilePath.Text != string.Empty && cmbFilePath.Text.Contains(".txt"))
            {
                // Joins the base directory, the Recipts folder and the chosen name: a base of
                // C:\App\ and the item Ticket.txt give C:\App\Recipts\Ticket.txt. CreateAndSave
                // later takes the text after the last backslash as the file name, so this
                // separator matters.
                FilePath = AppDomain.CurrentDomain.BaseDirectory +"Recipts" +"\\" +cmbFilePath.Text;
                // The instance is not stored in a variable that is used again. Its constructor
                // runs the whole conversion through Controller, and it receives this form so it
                // can close it after a successful save. When daily total codes are found, the
                // instance is handed to the daily total selection form.
                OldToNewTxtConverter OldToNew = new OldToNewTxtConverter(this, FilePath);
            }
            else
                MessageBox.Show("Select Template and Try Again!");
        }
        /// <summary>
        /// Holds one conversion of one template file. Its state lives in instance fields that the
        /// steps read and write in a fixed order, so every method after GetContents assumes
        /// templateFileContents is already filled. The two static tables are shared by all
        /// instances.
        /// </summary>
        public class OldToNewTxtConverter
        {
            /// <summary>
            /// Full path of the source file. Its lowercase form is also searched for "-ru" to pick
            /// the character set, both when reading and when writing.
            /// </summary>
            private string m_FilePath;
            /// <summary>
            /// The file split into lines. ReplaceVariables and
            /// ReplaceDailyVariablesWithUserSelection rewrite its elements in place, and
            /// CreateAndSave writes it out as it stands. The line numbers recorded in
            /// DailyVariablesToChange are indexes into this array.
            /// </summary>
            private string[] templateFileContents;
            /// <summary>
            /// Set only by CreateAndSave: the source name without its folder, for example
            /// Ticket.txt.
            /// </summary>
            private string fileName;
            /// <summary>
            /// Set only by CreateAndSave: fileName with _Converted inserted before .txt, for
            /// example Ticket_Converted.txt.
            /// </summary>
            private string newFileName;
            /// <summary>
            /// The converter form that started this run; CreateAndSave closes it after a successful
            /// save.
            /// </summary>
            private TxtConverterForm m_Form;

            /// <summary>
            /// Public wrappers over m_Form and m_FilePath. Assigning them after the constructor has
            /// finished does not run the conversion again.
            /// </summary>
            public TxtConverterForm Form { get => m_Form; set => m_Form = value; }
            public string FilePath { get => m_FilePath; set => m_FilePath = value; }

            /// <summary>
            /// Maps each old code to its new dotted name, or to the text "Not Available." for codes
            /// with no counterpart. ReplaceVariables matches a key only when a comma follows it, so
            /// a key that is a prefix of another stays distinct. In §var5a,r,,8,,25§, var5 does not
            /// match because "var5," is absent, while var5a turns the field into
            /// §var.Order.FinishDeliveryDate,r,,8,,25§. Keys must be unique: a duplicate here makes
            /// the collection initializer throw when the class is first used.
            /// </summary>
            public static Dictionary<string, string> Variables =
               new Dictionary<string, string> {
                   {"var0","var.Logo" }, {"var1","var.Order.ID" },
                   {"var2","var.Order.CardRefNo" }, // Card Number
                   {"var2a","var.Order.CardRefNo*" }, // Card Number *
                   {"var3","var.Order.TicketNo" }, {"var4","var.Order.ExternalOrderNo" },
                   {"var4a","var.Order.ExternalLineNo" }, {"var4b","var.Order.ExternalComment" },
                   {"var5","var.Misc.Now" }, // Used Day - Month - Year
                   {"var5a","var.Order.FinishDeliveryDate" }, // Delivery Date - Time && Used Day - Month - Year - Time
                   {"var10","var.OrderLine.ProductDiscountedPrice" }, //discounted unit price
                   {"var10a","var.OrderLine.ProductDiscountedPrice1" },
                   {"var10b","var.OrderLine.ProductDiscountedPrice2" },
                   {"var10c","var.OrderLine.ProductDiscountedPrice3" },
                   {"var10d","var.OrderLine.ProdUnitPrice" },
                   {"var10dra","var.OrderLine.UnitPriceToTonn" },
                   {"var10e","var.OrderLine.UnitPriceToTon" },
                   {"var10nr","var.Custom.CalreZa.4" },
                   {"var10x","var.Misc.UnitPriceLabel" }, // unit price/unit  OR  product unit price/unit
                   {"var10l","var.OrderLine.discountvalue%" }, // Unit price discount in  %
                   {"var10ce","var.Product.CEMark" }, // CE Mark
                   {"var11","var.Department.CompanyName" }, {"var11t","Not Available." },
                   {"var12","var.OrderLine.OrderNoFromRoute" },
                   {"var14","var.Order.TotalNetPrice" }, {"var14t","Not Available." }, // Total net sum, eks. moms NAME S2
                   {"var14l","var.OrderLine.TotalNetPrice" },
                   {"var14p","var.Order.TotalOnCategoryP" },
                   {"var14ts","var.Order.TotalOnCategory-P" },
                   {"var14n","var.Misc.NetPriceLabel" }, //Netto OR value
                   {"var14u","var.Misc.UnitPriceLabel2" }, // main total unit price label
                   {"var15","var.Order.TotalVat" },  //tax
                   {"var15l","var.OrderLine.TotalVat" },
                   {"var15p","var.Order.TotalVatOnCategoryP" },
                   {"var15ts","var.Order.TotalVatOnCategory-P" },
                   {"var15z","var.Misc.TaxLabel" }, // moms OR MVA
                   {"var16","var.Order.TotalOrder" }, // total brutto sum (NAME: BRUTTO SUM)
                   {"var16l","var.OrderLine.TotalPrice" },
                   {"var16t","var.Misc.TotalPriceLabel" }, // total price
                   {"var16z","var.Misc.TotalPriceLabel2" }, // new + transportation label 
                   {"var17","Not Available." }, {"var17t","Not Available." },
                   {"var18","var.Order.ClientGroupRefNo" },
                   {"var18a","var.Order.ClientGroupName" },
                   {"var19","Not Available." },
                   {"var20","var.Order.VehicleRefNo" },
                   {"var21","var.Order.VehicleRegNoH" }, {"var21a","var.OrderLine.VehicleRegNo" },
                   {"var21b","var.Vehicle.groupname" }, //VEHICLE GROUP NAME
                   {"var21ab","var.Order.VehicleRegNo" }, // VEHICLE REGNO UD FOR FUll NAME
                   {"var22","var.Vehicle.Driver" },
                   {"var22a","var.Vehicle.Name" }, {"var22b","var.Vehicle.SMS" },{"var22c","var.Vehicle.Owner" },
                   {"var23","var.Order.ClientRefNo" }, {"var23a","var.OrderLine.ClientRefNo" },
                   {"var23b","var.Order.CustomerLocation" },
                   {"var23c","var.Client.GroupRefNo" },
                   {"var23d","var.Client.GroupName" },
                   {"var24","var.Order.ClientName" },
                   {"var24b","var.OrderLine.ClientName" },
                   {"var24c","var.Client.Tel1" },
                   {"var24x","var.Client.OrgNo" },
                   {"var24y","var.Client.TradeRegNo" },
                   {"var24z","var.Client.Bank" },
                   {"var24w","var.Client.IBAN" },
                   {"var25","var.Order.ProjectRefNo" }, {"var25a","var.Supplier.ProjectRefNo" },
                   {"var25b","var.Order.ProjectTypeRefNo" },
                   {"var26","var.Order.ProjectName" }, {"var26a","var.Order.SupplierProjectName" },
                   {"var26b","var.Order.ProjectTypeName" }, {"var26t","var.Order.Direction" }, //ORDER DIRECTION
                   {"var27","var.Order.ZoneKmInvariant" },
                   {"var27a","var.Order.ZoneKm2" },//KM NO VAT
                   {"var27c","var.Order.TransportCostPrice" },// Cost for transportation excluding VAT
                   {"var27ct","var.Order.TotalCostPrice" },// Total transportation
                   {"var28","var.OrderLine.ProductRefNo" }, {"var28a","var.OrderLine.ProductCode" },
                   {"var28nr","var.Custom.CalreZa.1" },
                   {"var29","var.OrderLine.ProductName" }, {"var29a","var.Product.Recipe" },
                   {"var29nr","var.Custom.CalreZa.2" },
                   {"var30","var.Project.KommuneNo" },
                   {"var31","var.Order.CountyNo" }, {"var31a","var.Order.CountyName" }, // Kommune
                   {"var32","var.Department.Name" }, {"var32a","var.Department.Certificate" },
                   {"var32c","var.Department.CountyName" },
                   {"var32e","var.Department.Email" },
                   {"var33","var.Department.Address1" },
                   {"var34","var.Department.Address2" },
                   {"var35","var.Department.Zip" },
                   {"var36","var.Department.City" },
                   {"var37","var.Department.Tel1" },
                   {"var38","var.Department.Fax1" },
                   {"var39","var.Department.OrgNo" }, // Central Business Register number
                   {"var40","var.OrderLine.Brut" }, {"var40m","Not Available." },
                   {"var40tn","var.OrderLine.BrutTon" },
                   {"var41","var.OrderLine.Tara" }, {"var41m","Not Available." },
                   {"var41tn","var.OrderLine.TaraTon" },
                   {"var42","var.Orderline.Net" },
                   {"var42u","var.Misc.CurrentMU" },
                   {"var42tn","var.OrderLine.NetTon" },
                   {"var42ttn","var.OrderLine.NetTon" }, // total net weight in tons
                   {"var42t","var.OrderLine.TotalLinesNet" }, // Raw Total
                   {"var42tu","var.OrderLine.NetWSymbol" },
                   {"var42ttnu","var.Custom.Brirario.1" },
                   {"var42c","var.OrderLine.TotalNetCustomer" },
                   {"var43","var.OrderLine.AdjWeightDefault" },
                   {"var43a","var.OrderLine.AdjWeightM3stk" }, {"var43b","Not Available." },
                   {"var43c","var.OrderLine.SupplyWeight" },
                   {"var44","var.Misc.CurrentMU" }, {"var44r3","var.Order.AccumulatedToday" },
                   {"var45","var.OrderLine.OnHoldWeight" }, {"var45d","Not Available." },
                   {"var45r3","var.Order.Accumulated" }, // in stock
                   {"var46","var.OrderLine.M3stk" }, // DENSITY
                   {"var46a","var.OrderLine.TotalM3stk" },
                   {"var46r3","var.Order.AccumulatedYear" },
                   {"var47","var.OrderLine.HumidityPercent" },
                   {"var48","var.OrderLine.Density" }, //DENSITY
                   {"var49","var.Client.Balance+BalanceNotExported" },
                   {"var49a","var.Client.Creditlimit" },
                   {"var49b","var.Client.SupervisorWarnPercent" },
                   {"var49c","var.Client.Balance" }, {"var49d","var.Client.Balance+Order" },
                   {"var49e","var.Client.BalanceNotExported" },
                   {"var50","var.Order.S2DateTime" },{"var50a","var.Order.S2Time" },
                   {"var50y","var.Order.S2Year" }, {"var50z","var.Order.S2DateTime" },
                   {"var51s","var.Order.DeliveryDate" },
                   {"var52","var.Order.S1DateTime" }, {"var52z","var.Order.S1Time" },
                   {"var53","var.OrderLine.TaraDateTime" }, {"var53z","var.OrderLine.TaraTime" },
                   {"var54","var.OrderLine.BrutDateTime" }, // WEIGHT ON DATE NO TIME
                   {"var55","Not Available." },
                   {"var56","Not Available." },
                   {"var57","Not Available." },
                   {"var58","Not Available." },
                   {"var59","Not Available." },
                   {"var60","var.Order.ClientAddress1" },
                   {"var61","var.Client.Zip" },
                   {"var62","var.Client.City" },{"var62a","var.Client.State" },
                   {"var62b","var.Client.CityStateZip" },
                   {"var63","var.Order.ClientAddress2" },
                   {"var64","var.Supplier.OrgNo" }, {"var64a","var.Supplier.RefNo" },
                   {"var65","var.Order.SupplierName" },
                   {"var65a","var.Order.SupplierAddress1" },
                   {"var65b","var.Order.SupplierAddress2" },
                   {"var65c","var.Supplier.Zip" },
                   {"var65d","var.Supplier.City" },
                   {"var65e","var.Order.SupplierLocation" },
                   {"var65f","var.Supplier.State" },
                   {"var65g","var.Supplier.Tel1" },
                   {"var65x","var.Supplier.OrgNo" },
                   {"var65y","var.Supplier.TradeRegNo" },
                   {"var65z","var.Supplier.Bank" },
                   {"var65w","var.Supplier.IBAN" },
                   {"var66","var.Hauler.RefNo" },
                   {"var67","var.Hauler.Name" }, {"var67a","var.Hauler.Address1" },
                   {"var67b","var.Hauler.Address2" }, {"var67c","var.Hauler.Zip" },
                   {"var67d","var.Hauler.City" },
                   {"var68","var.Order.Zip" },
                   {"var68a","var.Order.City" },
                   {"var69","var.Order.Username" }, {"var69a","var.Order.FinishedBy" },
                   {"var70","var.Storage.RefNo" }, {"var70a","var.Storage.Name" },
                   {"var97","var.Project.OrderTxt" },
                   {"var98","var.Order.PaymentCashCredit" },
                   {"var99","var.Order.Notes" }, {"var991","var.Order.Notes" },
                   {"var992","var.Order.Notes" }, {"var993","var.Order.Notes" },
                   {"var99a","var.Order.Notes2" },
                   {"var99a1","var.Order.Notes2" },
                   {"var99a2","var.Order.Notes2" },
                   {"var99a3","var.Order.Notes2" },
                   {"var100","var.Order.InvoiceNo" },
                   {"var101","var.Order.ShippingNotesNo" },
                   {"var102","var.OrderLine.InOutWeighing" },
                   {"var103","var.Vehicle.DriverTxt" },
                   {"var106","var.OrderLine.Brut" }, {"var107","var.OrderLine.Tara" },
                   {"var108","var.OrderLine.TotalNet" },
                   {"var109","var.Project.Address1" },
                   {"var110","var.Project.PoNumber" }, {"var110pr","var.Project.Remarks" }, //remarek for project
                   {"var111","var.Product.Remarks" }, {"var112","var.OrderLine.Notes1" },
                   {"var112a","var.OrderLine.Notes2" },
                   {"var115","var.OrderLine.ImpuritiesPercent" },
                   {"var116","var.Farm.Bushel" }, {"var116a","var.Farm.Bushel" }, {"var116b","var.Farm.Bushel" },
                   {"var117","var.OrderLine.M3stk" },
                   {"var120","var.Misc.Time" }, {"var121","var.Misc.Date" },
                   {"var124","var.Order.Custom1" },
                   {"var125","var.Order.Custom2" }, {"var126","var.Order.Custom3" },{"var126a","Not Available." },
                   {"var127","var.Order.Custom4" }, {"var128","var.Order.Custom5" },
                   {"var129","var.Project.OrderedQuantity" },
                   {"var131","var.Project.OrderedQuantity-Delivered" }, // daily remeining sum from the project quantity
                   {"var132","var.Project.Code" },
                   {"var133","Not Available." },
                   {"var134","var.Order.CreditReason" }, // In EU its selected from daily light bluw button only the first instance
                   {"var135","var.Project.City" },
                   {"var136","var.Project.CityZipState" }, { "var137","var.Project.State" },
                   { "var138nr","var.CalreZa.3" },
                   { "var139","Not Available." },
                   { "var140rt","var.Custom.LorreVan.1" },
                   { "var140qt","var.Custom.LorreVan.2" },
                   { "var140qt3.14","var.Custom.LorreVan.3" },
                   { "var141rt","var.Custom.LorreVan.4" },
                   {"var142","var.Custom.SelriLin.1" },
                   {"var142a","var.Custom.SelriLin.2" },
                   {"var142b","var.Custom.SelriLin.3" },
                   {"var142c","var.Custom.SelriLin.4" },
                   {"var142d","var.Custom.SelriLin.5" },
                   {"var142e","var.Custom.SelriLin.6" },
                   { "var143","Not Available." },
                   { "var143a1","Not Available." },
                   { "var143a2","Not Available." },
                   { "var143a3","Not Available." },
                   { "var143b1","Not Available." },
                   { "var143b2","Not Available." },
                   { "var143b3","Not Available." },
                   { "var143c","Not Available." },
                   { "var143d","Not Available." },
                   { "var143e","Not Available." },
                   {"var144","var.Vehicle.TrailerID" },
                   {"var144a","var.Vehicle.TrailerRefNo" },
                   {"var144b","var.Vehicle.TrailerName" },
                   {"var144c","var.Vehicle.TrailerRegNo" },
                   {"var145","var.Project.Code" },
                   {"var997","Not Available." },
                   {"var998","var.OrderLine.LineNumber" },
                   {"var999","var.Order.PaymentInfo" }
                   };

            /// <summary>
            /// Codes that have no single new name, so the user must choose one. None of these
            /// twenty codes is a key of Variables, so ReplaceVariables leaves them in place and
            /// GetDailyTotalVariables finds them afterwards. As in Variables, a match needs the
            /// trailing comma, which is how var104 and var104a are told apart.
            /// </summary>
            public static List<String> DailyTotalVariables = new List<string>
                {
                   "var104","var104a","var104b","var104c","var104d","var104e","var104f","var104g",
                   "var105","var105t","var105a","var105b","var105c",
                   "var113","var114",
                   "var118","var119",
                   "var122","var123",
                   "var130"
                };

            /// <summary>
            /// Set only after File.WriteAllLines has returned. It decides which of the two closing
            /// message boxes CreateAndSave shows; if a write throws, the exception leaves
            /// CreateAndSave before this field is read.
            /// </summary>
            private bool created = false;

            private string DailyVariablesToChange = string.Empty;

            public OldToNewTxtConverter( Order order)
            {
            }

            /// <summary>
            /// Runs the conversion synchronously from the constructor, so reading, replacing, any
            /// overwrite prompt and the write all happen before new returns. An exception from any
            /// of the file steps leaves the constructor and reaches btnConvert_Click.
            /// </summary>
            public OldToNewTxtConverter(TxtConverterForm form, string filePath)
            {
                // Stored before Controller runs because CreateAndSave, reached from Controller,
                // needs it to close the form.
                Form = form;
                // Must be set before Controller, since GetContents opens this path and
                // CreateAndSave derives the output name from it.
                FilePath = filePath;
                Controller();
            }

            /// <summary>
            /// Drives the steps in order and chooses between saving now and handing the save to the
            /// user's daily total choice.
            /// </summary>
            private void Controller()
            {
                // Fills templateFileContents. A missing or unreadable file throws here, and none
                // of the later steps run.
                GetContents();
                ReplaceVariables();
                // Must run after ReplaceVariables so it scans the converted lines. It only appends
                // to DailyVariablesToChange, which starts empty for each converter.
                GetDailyTotalVariables();
                // Any daily total code means the file cannot be finished without the user's
                // choice, so the save is handed off; with none, the file is written straight away.
                if (DailyVariablesToChange.Length > 0)
                {
                    // The form receives this converter and the list of lines and codes.
                    // ReplaceDailyVariablesWithUserSelection expects grid rows with LineNumber,
                    // currentVariable and DailyTotalVariableSelection cells, and CreateAndSave
                    // writes whatever the array holds at the moment it is called.
                    DailyTotalVariableSelectionForm DailyVarForm = new DailyTotalVariableSelectionForm(this, DailyVariablesToChange); //opening form to ask user to choose correct daily total variable
                    // Show does not wait for the form to close, so Controller, the constructor and
                    // btnConvert_Click all return at once while the selection form stays open. On
                    // this path CreateAndSave is not called from within this class.
                    DailyVarForm.Show();
                }
                else
                    CreateAndSave();
            }
            
            /// <summary>
            /// Reads the whole file in one go. The character set follows the path: "-ru" anywhere
            /// in the lowercase path, as in Ticket-RU.txt, selects ISO-8859-5, and anything else
            /// gets ISO-8859-15.
            /// </summary>
            private void GetContents()
            {
                StreamReader sr;
                // The test covers the whole path, folders included, not only the file name.
                // CreateAndSave uses the same test, so a file read as Russian is also written in
                // the Russian charset.
                if (FilePath.ToLower().Contains("-ru"))
                {
                    sr = new StreamReader(FilePath, Encoding.GetEncoding("iso-8859-5")); // russian charset
                }
                else {
                    sr = new StreamReader(FilePath, Encoding.GetEncoding("iso-8859-15"));
                }
                // Splits only on CR LF. A file whose lines end in a bare LF stays a single
                // element, and every step below then treats it as one line.
                // StringSplitOptions.None keeps empty entries, so blank lines keep their place and
                // each index equals the file's line number counted from zero.
                templateFileContents = sr.ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.None);
            }

            /// <summary>
            /// Rewrites fixed codes line by line in templateFileContents. Every key of Variables is
            /// tried on each line that passes the filter, so the work is lines times keys.
            /// String.Replace changes all occurrences of a key on that line at once.
            /// </summary>
            private void ReplaceVariables()
            {
                // Manual index kept alongside foreach so the matching array element can be
                // written. Assigning to an element of an array does not disturb a foreach over
                // that array.
                int iteration = 0;
                // line keeps the text the loop started with. The Contains test below therefore
                // always looks at the original line, while Replace works on the element as already
                // updated.
                foreach (string line in templateFileContents)
                {
                    // Cheap case-sensitive pre-filter: a line without "var" cannot hold any key,
                    // since every key begins with it.
                    if (line.Contains("var"))
                    {
                        // A code must be followed directly by a comma. One at the very end of a
                        // line, or followed by a space, is left unchanged.
                        foreach(KeyValuePair<string, string> pair in Variables)
                            if (line.Contains(pair.Key + ","))
                                templateFileContents[iteration] = templateFileContents[iteration].Replace(pair.Key + ",", pair.Value + ",");
                    }
                    // Advanced for every line, matched or not, so it keeps pointing at the element
                    // being read.
                    iteration++;
                }
            }

            /// <summary>
            /// The indexes recorded here stay valid for ReplaceDailyVariablesWithUserSelection,
            /// because nothing in this class changes the array's length after GetContents.
            /// </summary>
            private void GetDailyTotalVariables() // collects daily total variables to change as line number and current variable pairs
            {
                // Zero-based, matching the array index rather than a count starting at one.
                int count = 0;
                while (count < templateFileContents.Length)
                {
                    if (templateFileContents[count].Contains("var")) // checks only lines with variables
                    {
                        // All twenty entries are tested on each line, so a line holding both
                        // var104 and var105 produces two entries.
                        foreach (string dailyTotalVariable in DailyTotalVariables)
                            if (templateFileContents[count].Contains(dailyTotalVariable + ",")) // checks if variable is part of daily total variables
                                DailyVariablesToChange = DailyVariablesToChange + count.ToString() + "," + dailyTotalVariable + "," + ";"; // in string seperate each line and Variable with ','
                    }
                    // Advanced whether or not the line held a variable, so every line is visited
                    // exactly once.
                    count++;
                }
            }

            public void ReplaceDailyVariablesWithUserSelection(DataGridViewRow row)
            {
                // The cell's text must hold the zero-based index that GetDailyTotalVariables
                // wrote. A non-number makes Int32.Parse throw, a null cell value throws on
                // ToString, and an index past the end throws when the array is indexed.
                int lineNumber = Int32.Parse(row.Cells["LineNumber"].Value.ToString());
                // Spaces are taken out of the chosen option text, so an option "A B" is written as
                // "var.DailyTotal.AB". ReciptHelp builds its daily total list with the same rule,
                // so the names it shows match what is written here. Every occurrence of
                // currentVariable followed by a comma on that line is replaced.
                templateFileContents[lineNumber] = templateFileContents[lineNumber].Replace((string)row.Cells["currentVariable"].Value + ",", "var.DailyTotal." + @row.Cells["DailyTotalVariableSelection"].Value.ToString().Replace(" ", "") + ",");
            }

            /// <summary>
            /// Writes templateFileContents next to the source as &lt;name&gt;_Converted.txt, asking
            /// first if that file already exists. It then reports the outcome and, on success,
            /// closes the form. It is public; within this class it is called only from Controller,
            /// when no daily total codes were found.
            /// </summary>
            public void CreateAndSave()
            {
                // Takes everything after the last backslash. For C:\App\Recipts\Ticket.txt the
                // substring starts one past that backslash and yields Ticket.txt. With no
                // backslash at all, LastIndexOf returns -1, so the start is 0, the length is the
                // whole path, and the entire path is used.
                fileName = FilePath.Substring(FilePath.LastIndexOf("\\") + 1, FilePath.Length - FilePath.LastIndexOf("\\") - 1);
                // Replaces every ".txt" in the name, so Ticket.txt becomes Ticket_Converted.txt,
                // the suffix that LoadCombo filters out of the list.
                newFileName = fileName.Replace(".txt", "_Converted.txt");

                // The output path comes from putting newFileName in place of fileName within the
                // full path, giving C:\App\Recipts\Ticket_Converted.txt for the example above.
                if (File.Exists(FilePath.Replace(fileName, newFileName)))
                {
                    // An existing output is replaced only after an explicit Yes.
                    DialogResult result = MessageBox.Show(newFileName + " File Already Exists.\nDo you want to overwrite the file?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Yes overwrites. No writes nothing, leaves created false, falls through to
                    // the failure message and leaves the form open.
                    if (result == DialogResult.Yes)
                    {
                        // The output charset follows the same "-ru" path test used for reading:
                        // ISO-8859-5 for those files and UTF-8 for all others, so a file read as
                        // ISO-8859-15 is saved as UTF-8. WriteAllLines ends every element with a
                        // line break.
                        if (FilePath.ToLower().Contains("-ru"))
                            File.WriteAllLines(FilePath.Replace(fileName, newFileName), templateFileContents, Encoding.GetEncoding("iso-8859-5")); // russian charset
                        else
                            File.WriteAllLines(FilePath.Replace(fileName, newFileName), templateFileContents, Encoding.GetEncoding("UTF-8"));

                        // Marks success only once the write has returned.
                        created = true;
                    }
                    else if (result == DialogResult.No) { }
                }
                else
                {
                    // Same test as in the overwrite branch: m_FilePath is the field behind
                    // FilePath, so both branches decide the charset identically.
                    if (m_FilePath.ToLower().Contains("-ru"))
                        File.WriteAllLines(FilePath.Replace(fileName, newFileName), templateFileContents, Encoding.GetEncoding("iso-8859-5")); // russian charset
                    else
                        File.WriteAllLines(FilePath.Replace(fileName, newFileName), templateFileContents, Encoding.GetEncoding("UTF-8"));
                    // Reached only when no output file existed and the write returned.
                    created = true;
                }

                // False only when the user declined to overwrite; a failed write has already
                // thrown before this point.
                if (created)
                {
                    MessageBox.Show("File successfully converted.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Closes the TxtConverterForm that started the run, not the daily total
                    // selection form.
                    Form.Close();
                }
                else
                    MessageBox.Show("File was not converted, try again.", "Failure", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            /// <summary>
            /// Builds an HTML page of the dotted variable names, grouped by source (Department,
            /// Order, OrderLine, Client and so on), followed by the daily total names and a note on
            /// the § field syntax. Only the daily total table is computed; every other row is fixed
            /// text. The two tables under the Ticket Variables heading have no rows.
            /// </summary>
            public string ReciptHelp()
            {
                // Collects one table row per daily total option; the rows go into the last table
                // of the page.
                string middle = string.Empty;
                // Rows are built in the order of
                // DailyTotalVariableSelectionForm.DailyTotalOptions, and any option containing
                // "Not Sure" is left out.
                foreach (string s in DailyTotalVariableSelectionForm.DailyTotalOptions)
                    if (!s.Contains("Not Sure"))
                    middle += "<tr><td>" +"var.DailyTotal." +s.Replace(" ", "") + "</td>";

                // The footer describes the field layout: §Variable, Alignment, Filler, minimum
                // length, empty-field text, maximum length§. So §var.Order.TicketNo,r,,8,,25§ is
                // the ticket number right-aligned, at least 8 and at most 25 characters long. This
                // is also why both replacement passes match a code followed by a comma: the code
                // is the first item in the field.
                return "<html><head><title>Ticket Variables</title></head>" +
                    "<h2 align=center style=\"FONT-SIZE: medium\">Ticket Variables<h2> <table border=1 align=center style=\"FONT-SIZE: medium\" width=450>" +
                    "</table><br>" +
                    "<table border=1 align=center style=\"FONT-SIZE: medium\" width=450>" +
                    "</table><br></head>" +
                    "<h2 align=center style=\"FONT-SIZE: medium\">Department Variables<h2>" +
                    " <table border=1 align=center style=\"FONT-SIZE: medium\" width=450>" +
                    "<tr><td>var.Department.CompanyName</td>" +
                    "<tr><td>var.Department.RefNo</td>" +
                    "<tr><td>var.Department.Name</td>" +
                    "<tr><td>var.Department.Address1</td>" +
                    "<tr><td>var.Department.Address2</td>" +
                    "<tr><td>var.Department.Zip</td>" +
                    "<tr><td>var.Department.CountyName</td>" +
                    "<tr><td>var.Department.City</td>" +
                    "<tr><td>var.Department.State</td>" +
                    "<tr><td>var.Department.Tel1</td>" +
                    "<tr><td>var.Department.Tel2</td>" +
                    "<tr><td>var.Department.Fax1</td>" +
                    "<tr><td>var.Department.Fax2</td>" +
                    "<tr><td>var.Department.Email</td>" +
                    "<tr><td>var.Department.Web</td>" +
                    "<tr><td>var.Department.OrgNo</td>" +
                    "<tr><td>var.Department.LastTicketNo</td>" +
                    "<tr><td>var.Department.AccountNo</td>" +
                    "<tr><td>var.Department.CheckNo</td>" +
                    "<tr><td>var.Department.CheckAccountNo</td>" +
                    "<tr><td>var.Department.CheckRoutingNo</td>" +
                    "<tr><td>var.Department.Remarks</td>" +
                    "<tr><td>var.Department.Certificate</td>" +
                    "</table><br></head>" +
                    "<h2 align=center style=\"FONT-SIZE: medium\">Order Variables<h2>" +
                    " <table border=1 align=center style=\"FONT-SIZE: medium\" width=450>" +
                    "<tr><td>var.Order.ID</td><tr><td>var.Order.RecordCreated</td><tr><td>var.Order.RecordEdited</td><tr><td>var.Order.DepartmentName</td><tr><td>var.Order.TicketNo</td><tr><td>var.Order.Status</td><tr><td>var.Order.Direction</td><tr><td>var.Order.InvoiceNo</td><tr><td>var.Order.ClientRefNo</td>" +
                    "<tr><td>var.Order.ClientName</td>" +
                    "<tr><td>var.Order.ClientAddress1</td>" +
                    "<tr><td>var.Order.ClientAddress2</td>" +
                    "<tr><td>var.Order.ClientGroupRefNo</td>" +
                    "<tr><td>var.Order.ClientGroupName</td>" +
                    "<tr><td>var.Order.SupplierRefNo</td>" +
                    "<tr><td>var.Order.SupplierName</td>" +
                    "<tr><td>var.Order.SupplierAddress1</td>" +
                    "<tr><td>var.Order.SupplierAddress2</td>" +
                    "<tr><td>var.Order.HaulerName</td>" +
                    "<tr><td>var.Order.VehicleRefNo</td>" +
                    "<tr><td>var.Order.VehicleRegNoh</td>" +
                    "<tr><td>var.Order.VehicleRegNo</td>" +
                    "<tr><td>var.Order.ProjectRefNo</td>" +
                    "<tr><td>var.Order.ProjectName</td>" +
                    "<tr><td>var.Order.ProjectAddress1</td>" +
                    "<tr><td>var.Order.PoNumber</td>" +
                    "<tr><td>var.Order.ProjectTypeRefNo</td>" +
                    "<tr><td>var.Order.ProjectTypeName</td>" +
                    "<tr><td>var.Order.SupplierProjectRefNo</td>" +
                    "<tr><td>var.Order.SupplierProjectName</td>" +
                    "<tr><td>var.Order.ZoneId</td>" +
                    "<tr><td>var.Order.ZoneKm</td>" +
                    "<tr><td>var.Order.S1DateTime</td>" +
                    "<tr><td>var.Order.S1Time</td>" +
                    "<tr><td>var.Order.S1Year</td>" +
                    "<tr><td>var.Order.S2DateTime</td>" +
                    "<tr><td>var.Order.S2Time</td>" +
                    "<tr><td>var.Order.S2Year</td>" +
                    "<tr><td>var.Order.DeliveryDate</td>" +
                    "<tr><td>var.Order.UserName</td>" +
                    "<tr><td>var.Order.Notes</td>" +
                    "<tr><td>var.Order.Notes2</td>" +
                    "<tr><td>var.Order.SupplierLocation</td>" +
                    "<tr><td>var.Order.CustomerLocation</td>" +
                    "<tr><td>var.Order.TransportRouteTxt</td>" +
                    "<tr><td>var.Order.CheckNo</td>" +
                    "<tr><td>var.Order.CheckMadeTo</td>" +
                    "<tr><td>var.Order.CheckIssueDate</td>" +
                    "<tr><td>var.Order.AmountPaidCheck</td>" +
                    "<tr><td>var.Order.AmountPaidCash</td>" +
                    "<tr><td>var.Order.AmountPaidCard</td>" +
                    "<tr><td>var.Order.FinishedTime</td>" +
                    "<tr><td>var.Order.FinishedBy</td>" +
                    "<tr><td>var.Order.Custom1</td>" +
                    "<tr><td>var.Order.Custom2</td>" +
                    "<tr><td>var.Order.Custom3</td>" +
                    "<tr><td>var.Order.Custom4</td>" +
                    "<tr><td>var.Order.Custom5</td>" +
                    "<tr><td>var.Order.ProductLimitName</td>" +
                    "<tr><td>var.Order.MinimumCharge</td>" +
                    "<tr><td>var.Order.CountyNo</td>" +
                    "<tr><td>var.Order.CardRefNo</td>" +
                    "<tr><td>var.Order.CardRefNo*</td>" +
                    "<tr><td>var.Order.ExternalOrderNo</td>" +
                    "<tr><td>var.Order.ExternalLineNo</td>" +
                    "<tr><td>var.Order.ExternalComment</td>" +
                    "<tr><td>var.Order.ZIP</td>" +
                    "<tr><td>var.Order.City</td>" +
                    "<tr><td>var.Order.CountyName</td>" +
                    "<tr><td>var.Order.ShippingNotesNo</td>" +
                    "<tr><td>var.Order.CreditReason</td>" +
                    "<tr><td>var.Order.PaymentInfo</td>" +
                    "<tr><td>var.Order.PaymentCashCredit</td>" +
                    "<tr><td>var.Order.TotalNetPrice</td>" +
                    "<tr><td>var.Order.TotalOnCategoryP  (P = Product)</td>" +
                    "<tr><td>var.Order.TotalOnCategory-P</td>" +
                    "<tr><td>var.Order.TotalVat</td>" +
                    "<tr><td>var.Order.TotalVatOnCategoryP</td>" +
                    "<tr><td>var.Order.TotalVatOnCategory-P</td>" +
                    "<tr><td>var.Order.TotalOrder</td>" +
                    "<tr><td>var.Order.TotalCostPrice</td>" +
                    "<tr><td>var.Order.ZoneKmInvariant</td>" +
                    "<tr><td>var.Order.ZoneKm2</td>" +
                    "<tr><td>var.Order.TransportCostPrice</td>" +
                    "<tr><td>var.Order.Accumulated</td>" +
                    "<tr><td>var.Order.AccumulatedToday</td>" +
                    "<tr><td>var.Order.AccumulatedYear</td>" +
                    "<tr><td>var.Order.FinishDeliveryDate</td>" +
                    "</table><br></head>" +
                    "<h2 align=center style=\"FONT-SIZE: medium\">OrderLine Variables<h2>" +
                    " <table border=1 align=center style=\"FONT-SIZE: medium\" width=450>" +
                    "<tr><td>var.OrderLine.LineNumber</td>" +
                    "<tr><td>var.OrderLine.ProductRefNo</td>" +
                    "<tr><td>var.OrderLine.ProductName</td>" +
                    "<tr><td>var.OrderLine.ProductUnitPrice</td>" +
                    "<tr><td>var.OrderLine.ProductCategory</td>" +
                    "<tr><td>var.OrderLine.DiscountType</td>" +
                    "<tr><td>var.OrderLine.DiscountValue</td>" +
                    "<tr><td>var.OrderLine.UnitId</td>" +
                    "<tr><td>var.OrderLine.ChosenUnitId</td>" +
                    "<tr><td>var.OrderLine.CalcFormula</td>" +
                    "<tr><td>var.OrderLine.S1Weight</td>" +
                    "<tr><td>var.OrderLine.S1Time</td>" +
                    "<tr><td>var.OrderLine.S2Weight</td>" +
                    "<tr><td>var.OrderLine.S2Time</td>" +
                    "<tr><td>var.OrderLine.AdjWeight</td>" +
                    "<tr><td>var.OrderLine.M3stk</td>" +
                    "<tr><td>var.OrderLine.BaseAmount</td>" +
                    "<tr><td>var.OrderLine.VatPercent</td>" +
                    "<tr><td>var.OrderLine.DepositFee</td>" +
                    "<tr><td>var.OrderLine.OrderMaxWeight</td>" +
                    "<tr><td>var.OrderLine.ManualS1</td>" +
                    "<tr><td>var.OrderLine.ManualS2</td>" +
                    "<tr><td>var.OrderLine.ManualUp</td>" +
                    "<tr><td>var.OrderLine.CarRef</td>" +
                    "<tr><td>var.OrderLine.CostUnitPrice</td>" +
                    "<tr><td>var.OrderLine.CostPrice</td>" +
                    "<tr><td>var.OrderLine.RejectedPercent</td>" +
                    "<tr><td>var.OrderLine.HumidityPercent</td>" +
                    "<tr><td>var.OrderLine.ImpuritiesPercent</td>" +
                    "<tr><td>var.OrderLine.Temp</td>" +
                    "<tr><td>var.OrderLine.MoistureTime</td>" +
                    "<tr><td>var.OrderLine.Remarks</td>" +
                    "<tr><td>var.OrderLine.Notes</td>" +
                    "<tr><td>var.OrderLine.Notes2</td>" +
                    "<tr><td>var.OrderLine.S1User</td>" +
                    "<tr><td>var.OrderLine.S2User</td>" +
                    "<tr><td>var.OrderLine.ProductCode</td>" +
                    "<tr><td>var.OrderLine.ProdUnitPrice</td>" +
                    "<tr><td>var.OrderLine.TotalNet</td>" +
                    "<tr><td>var.OrderLine.TotalNetTons</td>" +
                    "<tr><td>var.OrderLine.OrderNoFromRoute</td>" +
                    "<tr><td>var.OrderLine.TotalNetPrice</td>" +
                    "<tr><td>var.OrderLine.TotalVat</td>" +
                    "<tr><td>var.OrderLine.TotalPrice</td>" +
                    "<tr><td>var.OrderLine.Vehicleregno</td>" +
                    "<tr><td>var.OrderLine.ClientRefNo</td>" +
                    "<tr><td>var.OrderLine.ClientName</td>" +
                    "<tr><td>var.OrderLine.ProductDiscountedPrice</td>" +
                    "<tr><td>var.OrderLine.ProductDiscountedPrice1</td>" +
                    "<tr><td>var.OrderLine.ProductDiscountedPrice2</td>" +
                    "<tr><td>var.OrderLine.ProductDiscountedPrice3</td>" +
                    "<tr><td>var.OrderLine.UnitPricetoTonn</td>" +
                    "<tr><td>var.OrderLine.UnitPricetoTon</td>" +
                    "<tr><td>var.OrderLine.Discountvalue %</td>" +
                    "<tr><td>var.OrderLine.NetWeight</td>" +
                    "<tr><td>var.OrderLine.NetWeightTons</td>" +
                    "<tr><td>var.OrderLine.ServiceUnitPrice</td>" +
                    "<tr><td>var.OrderLine.TransportUnitPrice</td>" +
                    "<tr><td>var.OrderLine.TotalM3stk</td>" +
                    "<tr><td>var.OrderLine.TaraDateTime</td>" +
                    "<tr><td>var.OrderLine.TaraTime</td>" +
                    "<tr><td>var.OrderLine.BrutDateTime</td>" +
                    "<tr><td>var.OrderLine.BrutTime</td>" +
                    "<tr><td>var.OrderLine.Tara</td>" +
                    "<tr><td>var.OrderLine.TaraTon</td>" +
                    "<tr><td>var.OrderLine.Brut</td>" +
                    "<tr><td>var.OrderLine.BrutTon</td>" +
                    "<tr><td>var.OrderLine.Net</td>" +
                    "<tr><td>var.OrderLine.NetTon</td>" +
                    "<tr><td>var.OrderLine.TotalLinesNet</td>" +
                    "<tr><td>var.OrderLine.NetWSymbol</td>" +
                    "<tr><td>var.OrderLine.TotalNetClient</td>" +
                    "<tr><td>var.OrderLine.AdjWeightDefault</td>" +
                    "<tr><td>var.OrderLine.AdjweightM3stk</td>" +
                    "<tr><td>var.OrderLine.SupplyWeight</td>" +
                    "<tr><td>var.OrderLine.Density</td>" +
                    "<tr><td>var.OrderLine.InOutWeighing</td>" +
                    "<tr><td>var.OrderLine.OnHoldWeight</td></table><br></head>" +
                    "<h2 align=center style=\"FONT-SIZE: medium\">Client Variables<h2>" +
                    " <table border=1 align=center style=\"FONT-SIZE: medium\" width=450>" +
                    "<tr><td>var.Client.RefNo</td>" +
                    "<tr><td>var.Client.Name</td>" +
                    "<tr><td>var.Client.Address1</td>" +
                    "<tr><td>var.Client.Address2</td>" +
                    "<tr><td>var.Client.State</td>" +
                    "<tr><td>var.Client.City</td>" +
                    "<tr><td>var.Client.ZIP</td>" +
                    "<tr><td>var.Client.CityStateZip</td>" +
                    "<tr><td>var.Client.GroupRefNo</td>" +
                    "<tr><td>var.Client.GroupName</td>" +
                    "<tr><td>var.Client.Remarks</td>" +
                    "<tr><td>var.Client.Tel1</td>" +
                    "<tr><td>var.Client.Tel2</td>" +
                    "<tr><td>var.Client.Fax1</td>" +
                    "<tr><td>var.Client.Fax2</td>" +
                    "<tr><td>var.Client.Email</td>" +
                    "<tr><td>var.Client.Web</td>" +
                    "<tr><td>var.Client.OrgNo</td>" +
                    "<tr><td>var.Client.TradeRegNo</td>" +
                    "<tr><td>var.Client.Bank</td>" +
                    "<tr><td>var.Client.IBAN</td>" +
                    "<tr><td>var.Client.AccountNo</td>" +
                    "<tr><td>var.Client.ECRemarks</td>" +
                    "<tr><td>var.Client.Balance</td>" +
                    "<tr><td>var.Client.BalanceNotExported</td>" +
                    "<tr><td>var.Client.Balance+BalanceNotExported</td>" +
                    "<tr><td>var.Client.Balance+Order</td>" +
                    "<tr><td>var.Client.CreditLimit</td>" +
                    "<tr><td>var.Client.VatPercent</td>" +
                    "<tr><td>var.Client.DLNo</td>" +
                    "<tr><td>var.Client.DL</td>" +
                    "<tr><td>var.Client.DOB</td>" +
                    "<tr><td>var.Client.Employeer</td>" +
                    "<tr><td>var.Client.EmployeerPhone</td>" +
                    "<tr><td>var.Client.Height</td>" +
                    "<tr><td>var.Client.Weight</td>" +
                    "<tr><td>var.Client.EyeColor</td>" +
                    "<tr><td>var.Client.HairColor</td>" +
                    "<tr><td>var.Client.Marks</td>" +
                    "<tr><td>var.Client.Sex</td>" +
                    "<tr><td>var.Client.Race</td>" +
                    "<tr><td>var.Client.FirstName</td>" +
                    "<tr><td>var.Client.MiddleName</td>" +
                    "<tr><td>var.Client.LastName</td>" +
                    "<tr><td>var.Client.IDExp</td>" +
                    "<tr><td>var.Client.SupervisorEmail</td>" +
                    "<tr><td>var.Client.CTCNo</td>" +
                    "<tr><td>var.Client.SupervisorWarnPercent</td>" +
                    "</table><br></head>" +
                    "<h2 align=center style=\"FONT-SIZE: medium\">Supplier Variables<h2>" +
                    " <table border=1 align=center style=\"FONT-SIZE: medium\" width=450>" +
                    "<tr><td>var.Supplier.RefNo</td>" +
                    "<tr><td>var.Supplier.Name</td>" +
                    "<tr><td>var.Supplier.Address1</td>" +
                    "<tr><td>var.Supplier.Address2</td>" +
                    "<tr><td>var.Supplier.State</td>" +
                    "<tr><td>var.Supplier.City</td>" +
                    "<tr><td>var.Supplier.ZIP</td>" +
                    "<tr><td>var.Supplier.CityStateZip</td>" +
                    "<tr><td>var.Supplier.GroupRefNo</td>" +
                    "<tr><td>var.Supplier.GroupName</td>" +
                    "<tr><td>var.Supplier.Remarks</td>" +
                    "<tr><td>var.Supplier.Email</td>" +
                    "<tr><td>var.Supplier.Tel1</td>" +
                    "<tr><td>var.Supplier.Tel2</td>" +
                    "<tr><td>var.Supplier.Fax1</td>" +
                    "<tr><td>var.Supplier.Fax2</td>" +
                    "<tr><td>var.Supplier.Web</td>" +
                    "<tr><td>var.Supplier.OrgNo</td>" +
                    "<tr><td>var.Supplier.TradeRegNo</td>" +
                    "<tr><td>var.Supplier.Bank</td>" +
                    "<tr><td>var.Supplier.IBAN</td>" +
                    "<tr><td>var.Supplier.AccountNo</td>" +
                    "<tr><td>var.Supplier.ECRemarks</td>" +
                    "<tr><td>var.Supplier.ProjectRefNo</td>" +
                    "<tr><td>var.Supplier.ProjectName</td>" +
                    "<tr><td>var.Supplier.Balance</td>" +
                    "<tr><td>var.Supplier.BalanceNotExported</td>" +
                    "<tr><td>var.Supplier.Balance+BalanceNotExported</td>" +
                    "<tr><td>var.Supplier.Balance+Order</td>" +
                    "<tr><td>var.Supplier.CreditLimit</td>" +
                    "<tr><td>var.Supplier.VatPercent</td>" +
                    "<tr><td>var.Supplier.CTCNo</td>" +
                    "<tr><td>var.Supplier.DLNo</td>" +
                    "<tr><td>var.Supplier.DL</td>" +
                    "<tr><td>var.Supplier.DOB</td>" +
                    "<tr><td>var.Supplier.Employeer</td>" +
                    "<tr><td>var.Supplier.EmployeerPhone</td>" +
                    "<tr><td>var.Supplier.Height</td>" +
                    "<tr><td>var.Supplier.Weight</td>" +
                    "<tr><td>var.Supplier.EyeColor</td>" +
                    "<tr><td>var.Supplier.HairColor</td>" +
                    "<tr><td>var.Supplier.Marks</td>" +
                    "<tr><td>var.Supplier.Sex</td>" +
                    "<tr><td>var.Supplier.Race</td>" +
                    "<tr><td>var.Supplier.FirstName</td>" +
                    "<tr><td>var.Supplier.MiddleName</td>" +
                    "<tr><td>var.Supplier.LastName</td>" +
                    "<tr><td>var.Supplier.IDExp</td>" +
                    "<tr><td>var.Supplier.SupervisorEmail</td>" +
                    "<tr><td>var.Supplier.SupervisorWarnPercent</td>" +
                    "</table><br></head>" +
                    "<h2 align=center style=\"FONT-SIZE: medium\">Hauler Variables<h2>" +
                    " <table border=1 align=center style=\"FONT-SIZE: medium\" width=450>" +
                    "<tr><td>var.Hauler.RefNo</td>" +
                    "<tr><td>var.Hauler.Name</td>" +
                    "<tr><td>var.Hauler.Address1</td>" +
                    "<tr><td>var.Hauler.Address2</td>" +
                    "<tr><td>var.Hauler.State</td>" +
                    "<tr><td>var.Hauler.City</td>" +
                    "<tr><td>var.Hauler.ZIP</td>" +
                    "<tr><td>var.Hauler.CityStateZip</td>" +
                    "<tr><td>var.Hauler.GroupRefNo</td>" +
                    "<tr><td>var.Hauler.GroupName</td>" +
                    "<tr><td>var.Hauler.Remarks</td>" +
                    "<tr><td>var.Hauler.Email</td>" +
                    "<tr><td>var.Hauler.Tel1</td>" +
                    "<tr><td>var.Hauler.Tel2</td>" +
                    "<tr><td>var.Hauler.Fax1</td>" +
                    "<tr><td>var.Hauler.Fax2</td>" +
                    "<tr><td>var.Hauler.Web</td>" +
                    "<tr><td>var.Hauler.OrgNo</td>" +
                    "<tr><td>var.Hauler.TradeRegNo</td>" +
                    "<tr><td>var.Hauler.Bank</td>" +
                    "<tr><td>var.Hauler.IBAN</td>" +
                    "<tr><td>var.Hauler.AccountNo</td>" +
                    "<tr><td>var.Hauler.ECRemarks</td>" +
                    "<tr><td>var.Hauler.ProjectRefNo</td>" +
                    "<tr><td>var.Hauler.ProjectName</td>" +
                    "<tr><td>var.Hauler.Balance</td>" +
                    "<tr><td>var.Hauler.BalanceNotExported</td>" +
                    "<tr><td>var.Hauler.Balance+BalanceNotExported</td>" +
                    "<tr><td>var.Hauler.Balance+Order</td>" +
                    "<tr><td>var.Hauler.CreditLimit</td>" +
                    "<tr><td>var.Hauler.VatPercent</td>" +
                    "<tr><td>var.Hauler.CTCNo</td>" +
                    "<tr><td>var.Hauler.DLNo</td>" +
                    "<tr><td>var.Hauler.DL</td>" +
                    "<tr><td>var.Hauler.DOB</td>" +
                    "<tr><td>var.Hauler.Employeer</td>" +
                    "<tr><td>var.Hauler.EmployeerPhone</td>" +
                    "<tr><td>var.Hauler.Height</td>" +
                    "<tr><td>var.Hauler.Weight</td>" +
                    "<tr><td>var.Hauler.EyeColor</td>" +
                    "<tr><td>var.Hauler.HairColor</td>" +
                    "<tr><td>var.Hauler.Marks</td>" +
                    "<tr><td>var.Hauler.Sex</td>" +
                    "<tr><td>var.Hauler.Race</td>" +
                    "<tr><td>var.Hauler.FirstName</td>" +
                    "<tr><td>var.Hauler.MiddleName</td>" +
                    "<tr><td>var.Hauler.LastName</td>" +
                    "<tr><td>var.Hauler.IDExp</td>" +
                    "<tr><td>var.Hauler.SupervisorEmail</td>" +
                    "<tr><td>var.Hauler.SupervisorWarnPercent</td>" +
                    "</table><br></head>" +
                    "<h2 align=center style=\"FONT-SIZE: medium\">Vehicle Variables<h2>" +
                    " <table border=1 align=center style=\"FONT-SIZE: medium\" width=450>" +
                    "<tr><td>var.Vehicle.RefNo</td>" +
                    "<tr><td>var.Vehicle.RegNo</td>" +
                    "<tr><td>var.Vehicle.Driver</td>" +
                    "<tr><td>var.Vehicle.Name</td>" +
                    "<tr><td>var.Vehicle.SMS</td>" +
                    "<tr><td>var.Vehicle.OwnerRefNo</td>" +
                    "<tr><td>var.Vehicle.Owner</td>" +
                    "<tr><td>var.Vehicle.OwnerTxt</td>" +
                    "<tr><td>var.Vehicle.DriverTxt</td>" +
                    "<tr><td>var.Vehicle.Remarks</td>" +
                    "<tr><td>var.Vehicle.Year</td>" +
                    "<tr><td>var.Vehicle.Make</td>" +
                    "<tr><td>var.Vehicle.Model</td>" +
                    "<tr><td>var.Vehicle.Color</td>" +
                    "<tr><td>var.Vehicle.State</td>" +
                    "<tr><td>var.Vehicle.GroupRefNo</td>" +
                    "<tr><td>var.Vehicle.GroupName</td>" +
                    "<tr><td>var.Vehicle.MaxWeightTons</td>" +
                    "<tr><td>var.Vehicle.Email</td>" +
                    "<tr><td>var.Vehicle.TrailerID</td>" +
                    "<tr><td>var.Vehicle.TrailerTag</td>" +
                    "<tr><td>var.Vehicle.TrailerMake</td>" +
                    "<tr><td>var.Vehicle.TrailerModel</td>" +
                    "<tr><td>var.Vehicle.TrailerRefNo</td>" +
                    "<tr><td>var.Vehicle.TrailerName</td>" +
                    "<tr><td>var.Vehicle.TrailerRegNo</td>" +
                    "</table><br></head>" +
                    "<h2 align=center style=\"FONT-SIZE: medium\">Project Variables<h2>" +
                    " <table border=1 align=center style=\"FONT-SIZE: medium\" width=450>" +
                    "<tr><td>var.Project.RefNo</td>" +
                    "<tr><td>var.Project.Name</td>" +
                    "<tr><td>var.Project.TypeRefNo</td>" +
                    "<tr><td>var.Project.TypeName</td>" +
                    "<tr><td>var.Project.Client</td>" +
                    "<tr><td>var.Project.Km1</td>" +
                    "<tr><td>var.Project.Km2</td>" +
                    "<tr><td>var.Project.KommuneNo</td>" +
                    "<tr><td>var.Project.OrderTxt</td>" +
                    "<tr><td>var.Project.Remarks</td>" +
                    "<tr><td>var.Project.Address1</td>" +
                    "<tr><td>var.Project.PoNumber</td>" +
                    "<tr><td>var.Project.ZIP</td>" +
                    "<tr><td>var.Project.City</td>" +
                    "<tr><td>var.Project.State</td>" +
                    "<tr><td>var.Project.CityStateZip</td>" +
                    "<tr><td>var.Project.Tel1</td>" +
                    "<tr><td>var.Project.Tel2</td>" +
                    "<tr><td>var.Project.TelSMS</td>" +
                    "<tr><td>var.Project.Fax</td>" +
                    "<tr><td>var.Project.Email</td>" +
                    "<tr><td>var.Project.Web</td>" +
                    "<tr><td>var.Project.VatPercent</td>" +
                    "<tr><td>var.Project.Code</td>" +
                    "<tr><td>var.Project.OrderedQuantity</td>" +
                    "<tr><td>var.Project.OrderedQuantity-Delivered</td>" +
                    "<tr><td>var.Project.OrderCount</td>" +
                    "</table><br></head>" +
                    "<h2 align=center style=\"FONT-SIZE: medium\">Product Variables<h2>" +
                    " <table border=1 align=center style=\"FONT-SIZE: medium\" width=450>" +
                    "<tr><td>var.Product.RefNo</td>" +
                    "<tr><td>var.Product.Name</td>" +
                    "<tr><td>var.Product.AccountNo</td>" +
                    "<tr><td>var.Product.Category</td>" +
                    "<tr><td>var.Product.GroupID</td>" +
                    "<tr><td>var.Product.TypeID</td>" +
                    "<tr><td>var.Product.UnitName</td>" +
                    "<tr><td>var.Product.UnitName2</td>" +
                    "<tr><td>var.Product.UnitID</td>" +
                    "<tr><td>var.Product.UnitID2</td>" +
                    "<tr><td>var.Product.UnitPrice</td>" +
                    "<tr><td>var.Product.VolumeFactor</td>" +
                    "<tr><td>var.Product.VatPercent</td>" +
                    "<tr><td>var.Product.CalcFormulaID</td>" +
                    "<tr><td>var.Product.PriceThreshold</td>" +
                    "<tr><td>var.Product.AdjustPriceByAmount</td>" +
                    "<tr><td>var.Product.Remarks</td>" +
                    "<tr><td>var.Product.CEMark</td>" +
                    "<tr><td>var.Product.Recipe</td>" +
                    "<tr><td>var.Product.HumidityPercent</td>" +
                    "<tr><td>var.Product.ImpuritiesPercent</td>" +
                    "<tr><td>var.Product.InventoryAmount</td>" +
                    "<tr><td>var.Product.AvgCost</td>" +
                    "<tr><td>var.Product.AvgPrice</td>" +
                    "<tr><td>var.Product.LbsPerBushel</td>" +
                    "<tr><td>var.Product.BaseMoisture</td>" +
                    "<tr><td>var.Product.ShrinkFactor</td>" +
                    "<tr><td>var.Product.MinTotalPrice</td>" +
                    "<tr><td>var.Product.M3Price</td>" +
                    "<tr><td>var.Product.CostPrice</td>" +
                    "<tr><td>var.Product.BulkPrice</td>" +
                    "<tr><td>var.Product.CostUnitPrice</td>" +
                    "</table><br></head>" +
                    "<h2 align=center style=\"FONT-SIZE: medium\">Farm Variables<h2>" +
                    " <table border=1 align=center style=\"FONT-SIZE: medium\" width=450>" +
                    "<tr><td>var.Farm.Bushel</td>" +
                    "</table><br></head>" +
                    "<h2 align=center style=\"FONT-SIZE: medium\">Storage Variables<h2>" +
                    " <table border=1 align=center style=\"FONT-SIZE: medium\" width=450>" +
                    "<tr><td>var.Storage.RefNo</td>" +
                    "<tr><td>var.Storage.Name</td>" +
                    "<tr><td>var.Storage.Available</td>" +
                    "<tr><td>var.Storage.AvailableBushel</td>" +
                    "</table><br></head>" +
                    "<h2 align=center style=\"FONT-SIZE: medium\">Misc Variables<h2>" +
                    " <table border=1 align=center style=\"FONT-SIZE: medium\" width=450>" +
                    "<tr><td>var.Misc.Now</td>" +
                    "<tr><td>var.Misc.Time</td>" +
                    "<tr><td>var.Misc.Date</td>" +
                    "<tr><td>var.Misc.CurrentMU</td>" +
                    "<tr><td>var.Misc.UserRemarks</td>" +
                    "<tr><td>var.Misc.UnitPriceLabel</td>" +
                    "<tr><td>var.Misc.UnitPriceLabel2</td>" +
                    "<tr><td>var.Misc.NetPriceLabel</td>" +
                    "<tr><td>var.Misc.TaxLabel</td>" +
                    "<tr><td>var.Misc.TotalPriceLabel</td>" +
                    "<tr><td>var.Misc.TotalPriceLabel2</td>" +
                    "</table><br></head>" +
                    "<h2 align=center style=\"FONT-SIZE: medium\">Daily Total Variables<h2>" +
                    " <table border=1 align=center style=\"FONT-SIZE: medium\" width=450>"
                    + middle + "</table><br>"+
                    "<span style=\"FONT-SIZE: small\">§Variable, Alignment, Filler, Lenght(min), Empty Field Fill Text, length(max)§\n" +
                    @"Sample : §var.Order.TicketNo,r,,8,,25§ - display ticket number right aligned with minimum size of 8 charaters and maximum size of 25 characters (alignement can be Left, Center or Right)" +
                    "</span></html>";
            }

        }
    }
}
