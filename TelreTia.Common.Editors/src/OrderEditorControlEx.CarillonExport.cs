using System;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Extended buyer order editor control functionality
    /// </summary>
    public partial class OrderEditorControlEx : EditorControl, IUICustomize
    {
        #region Background Worker
        /// <summary>
        /// Escapes text for a single-quoted SQL literal by doubling each apostrophe, so O'Neil
        /// becomes O''Neil. A null value returns null, which concatenates as an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Background export of one weighing ticket to the Carillon accounting database. e.Argument
        /// must be the Order. Direction true takes the purchase path and false takes the sale path.
        /// Every statement runs on one connection with no transaction, so rows written before a
        /// failure stay in place. Most failures are logged to Carillon_Log.txt, and the export
        /// carries on.
        /// </summary>
        private void m_BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            #region Carillon EXPORT
            Order carillonOrder = (Order)e.Argument;
            // The log file lives next to the executable and is opened for appending, so entries
            // from every export pile up in one file.
            string CarillonLogFile = "Carillon_Log.txt";
            // Only the purchase path clears this flag on a failed statement. It decides whether
            // Notes2 gets the "FAILED - " prefix.
            bool CarillonOK = true;
            // Export rows are written only when the open-period lookup returns a period and the
            // cash drawer named by Department.Remarks is open.
            bool drawerOpen = false;

            // Creates the file and closes the handle at once, so AppendText below can open it
            // without a sharing conflict.
            if (!File.Exists(Application.StartupPath + "\\" + CarillonLogFile))
                File.Create(Application.StartupPath + "\\" + CarillonLogFile).Close();

            StreamWriter tw = File.AppendText(Application.StartupPath + "\\" + CarillonLogFile);

            SqlConnection connection = new SqlConnection("server=" + EDLibrary.AccountingServer + ";Trusted_Connection=True;database=" + EDLibrary.AccountingDatabase + ";connection timeout=30");
            SqlCommand command = new SqlCommand();
            SqlDataReader dataReader = null;
            try
            {

            string[] TexasCounties = { "ANDERSON", "ANDREWS", "ANGELINA", "ARANSAS", "ARCHER", "ARMSTRONG", "ATASCOSA", "AUSTIN", "BAILEY", "BANDERA", "BASTROP", "BAYLOR", "BEE", "BELL", "BEXAR", "BLANCO", "BORDEN", "BOSQUE", "BOWIE", "BRAZORIA", "BRAZOS", "BREWSTER", "BRISCOE", "BROOKS", "BROWN", "BURLESON", "BURNET", "CALDWELL", "CALHOUN", "CALLAHAN", "CAMERON", "CAMP", "CARSON", "CASS", "CASTRO", "CHAMBERS", "CHEROKEE", "CHILDRESS", "CLAY", "COCHRAN", "COKE", "COLEMAN", "COLLIN", "COLLINGSWORTH", "COLORADO", "COMAL", "COMANCHE", "CONCHO", "COOKE", "CORYELL", "COTTLE", "CRANE", "CROCKETT", "CROSBY", "CULBERSON", "DALLAM", "DALLAS", "DAWSON", "DEAF SMITH", "DELTA", "DENTON", "DEWITT", "DICKENS", "DIMMIT", "DONLEY", "DUVAL", "EASTLAND", "ECTOR", "EDWARDS", "ELLIS", "EL PASO", "ERATH", "FALLS", "FANNIN", "FAYETTE", "FISHER", "FLOYD", "FOARD", "FORT BEND", "FRANKLIN", "FREESTONE", "FRIO", "GAINES", "GALVESTON", "GARZA", "GILLESPIE", "GLASSCOCK", "GOLIAD", "GONZALES", "GRAY", "GRAYSON", "GREGG", "GRIMES", "GUADALUPE", "HALE", "HALL", "HAMILTON", "HANSFORD", "HARDEMAN", "HARDIN", "HARRIS", "HARRISON", "HARTLEY", "HASKELL", "HAYS", "HEMPHILL", "HENDERSON", "HIDALGO", "HILL", "HOCKLEY", "HOOD", "HOPKINS", "HOUSTON", "HOWARD", "HUDSPETH", "HUNT", "HUTCHINSON", "IRION", "JACK", "JACKSON", "JASPER", "JEFF DAVIS", "JEFFERSON", "JIM HOGG", "JIM WELLS", "JOHNSON", "JONES", "KARNES", "KAUFMAN", "KENDALL", "KENEDY", "KENT", "KERR", "KIMBLE", "KING", "KINNEY", "KLEBERG", "KNOX", "LAMAR", "LAMB", "LAMPASAS", "LA SALLE", "LAVACA", "LEE", "LEON", "LIBERTY", "LIMESTONE", "LIPSCOMB", "LIVE OAK", "LLANO", "LOVING", "LUBBOCK", "LYNN", "MC CULLOCH", "MC LENNAN", "MC MULLEN", "MADISON", "MARION", "MARTIN", "MASON", "MATAGORDA", "MAVERICK", "MEDINA", "MENARD", "MIDLAND", "MILAM", "MILLS", "MITCHELL", "MONTAGUE", "MONTGOMERY", "MOORE", "MORRIS", "MOTLEY", "NACOGDOCHES", "NAVARRO", "NEWTON", "NOLAN", "NUECES", "OCHILTREE", "OLDHAM", "ORANGE", "PALO PINTO", "PANOLA", "PARKER", "PARMER", "PECOS", "POLK", "POTTER", "PRESIDO", "RAINS", "RANDALL", "REAGAN", "REAL", "RED RIVER", "REEVES", "REFUGIO", "ROBERTS", "ROBERTSON", "ROCKWALL", "RUNNELS", "RUSK", "SABINE", "SAN AUGUSTINE", "SAN JACINTO", "SAN PATRICIO", "SAN SABA", "SCHLEICHER", "SCURRY", "SHACKELFORD", "SHELBY", "SHERMAN", "SMITH", "SOMERVELL", "STARR", "STEPHENS", "STERLING", "STONEWALL", "MELBEBEX", "SWISHER", "TARRANT", "TAYLOR", "TERRELL", "TERRY", "THROCKMORTON", "TITUS", "TOM GREEN", "TRAVIS", "TRINITY", "TYLER", "UPSHUR", "UPTON", "UVALDE", "VAL VERDE", "VAN ZANDT", "VICTORIA", "WALKER", "WALLER", "WARD", "WASHINGTON", "WEBB", "WHARTON", "WHEELER", "WICHITA", "WILBARGER", "WILLACY", "WILLIAMSON", "WILSON", "WINKLER", "WISE", "WOOD", "YOAKUM", "YOUNG", "ZAPATA", "ZAVALA" };

            // These short names hold ids and flags passed from query to query. Empty string is the
            // "not set" value throughout.
            string r = string.Empty, s = string.Empty, x = string.Empty, y = string.Empty, @as = string.Empty, bt = string.Empty, by = string.Empty, cf = string.Empty, de = string.Empty, di = string.Empty, @do = string.Empty, dt = string.Empty, dx = string.Empty;
            string rw, rx, tg, th, ti, tj, tk, tl, tm, tn, to, tp, tq, tr, ts, tu, sc, sd, se, sf, sg;
            decimal tt;

            // Verify that this is a county in TX
            if (!Array.Exists(TexasCounties, delegate(string county) { return county.Equals(carillonOrder.Supplier.PostCode.CountyName.ToString().Trim()); }))
                de = "UNKNOWN";
            else
                de = carillonOrder.Supplier.PostCode.CountyName.ToString();

            // Department.Remarks is used both as the cash drawer id and as the branch selector in
            // the account tables below.
            string ea = SqlText(carillonOrder.Department.Remarks);

            // HD Carillon Interface //
            #region Large HD Interface

            #region Acct_No info
            if (carillonOrder.Department.AccountNo == "BP")
            {
                // Location and cash GL account are chosen by AccountNo first, then Remarks. Any
                // AccountNo other than BP, WPS or DIM leaves x and dt empty.
                if (carillonOrder.Department.Remarks == "GMCA")
                    x = "10003";
                else if (carillonOrder.Department.Remarks == "BGCA")
                    x = "10004";
                else
                    x = "10002";
            }
            else if (carillonOrder.Department.AccountNo == "WPS")
                x = "10010";
            else if (carillonOrder.Department.AccountNo == "DIM")
            {
                if (carillonOrder.Department.Remarks == "CAALT")
                    x = "10009";
                else if (carillonOrder.Department.Remarks == "CALAW")
                    x = "10008";
                else
                    x = "10007";
            }
            #endregion

            #region Company_No Info
            if (carillonOrder.Department.AccountNo == "BP")
            {
                if (carillonOrder.Department.Remarks == "GMCA")
                    dt = "100515";
                else if (carillonOrder.Department.Remarks == "BGCA")
                    dt = "100516";
                else
                    dt = "100510";
            }
            else if (carillonOrder.Department.AccountNo == "WPS")
                dt = "100511";
            else if (carillonOrder.Department.AccountNo == "DIM")
            {
                if (carillonOrder.Department.Remarks == "CAALT")
                    dt = "100514";
                else if (carillonOrder.Department.Remarks == "CALAW")
                    dt = "100513";
                else
                    dt = "100512";
            }
            #endregion

            #region Connection Attempts - is less than 5 -> throw exception
            // Up to five open attempts, one second apart. The fifth failure shows the message,
            // logs it and rethrows, which ends the worker. CommandText is still empty at that
            // point, so the logged query line is blank.
            int i = 0;
            while (true)
            {
                try
                {
                    i++;
                    connection.Open();
                }
                catch (Exception ex)
                {
                    // i counts attempts, so the rethrow happens on the fifth failed Open, about
                    // four seconds after the first.
                    if (i == 5)
                    {
                        MessageBox.Show(ex.Message);
                        CarillonOK = false;
                        tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                        tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                        throw;

                    }
                    Thread.Sleep(1000);
                    continue;
                }
                break;
            }
            command.Connection = connection;
            #endregion

            // GET Open Period
            command.CommandText = "Select min ( period ) as period, min ( year_for_period ) as year from periods where company_no ='" + SqlText(carillonOrder.Department.AccountNo) + "' and beginning_date <= convert(varchar(10), GETDATE(), 120) and ending_date >= convert(varchar(10), GETDATE(), 120)";
            // MIN over the matching periods always yields one row. When no period covers today,
            // both columns come back NULL, so r and s end up as empty strings. That case is caught
            // by the check on r and s further down, not by HasRows.
            try
            {
                dataReader = command.ExecuteReader();
            }
            catch (Exception ex)
            {
                CarillonOK = false;
                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
            }
            // Open Period
            if (dataReader.HasRows)
            {
                dataReader.Read();
                // DBNull.ToString() gives an empty string, which is how "no open period" shows up
                // here.
                r = dataReader[0].ToString();
                s = dataReader[1].ToString();
                dataReader.Close();
                #region Check for cash drawer
                // The drawer counts as open only if a row with drawer_open = 'Y' exists for this
                // drawer id.
                command.CommandText = "SELECT * FROM dbo.cash_drawer WHERE cash_drawer_id = '" + SqlText(carillonOrder.Department.Remarks) + "' AND drawer_open = 'Y'";
                dataReader = command.ExecuteReader();
                dataReader.Read();
                // HasRows reflects the result set, not the Read before it, so this is true
                // whenever any open-drawer row matched.
                if (dataReader.HasRows)
                    drawerOpen = true;
                else
                {
                    MessageBox.Show("Carillon Cash Drawer Is Not Open.");
                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] cash drawer not open!");
                    drawerOpen = false;
                    // A closed drawer marks the order CarillonError and saves it, so the ticket is
                    // visibly left unexported.
                    carillonOrder.Status = OrderStatuses.CarillonError;
                    carillonOrder.Write();
                }
                #endregion
                dataReader.Close();
                if (drawerOpen)
                {
                    // r is the period and s is the year. Both are pasted unquoted into later
                    // statements, so both must be non-empty here.
                    if ((r != string.Empty) && (s != string.Empty))
                    {
                        #region INSERT Scale in to Carillon
                        // Direction true is a purchase from the supplier. The else branch handles
                        // a sale.
                        if (carillonOrder.Direction)
                        {
                            // GET NEW TICKET Nbr
                            #region New Ticket Nbr
                            command.CommandText = "SELECT counter_no FROM dbo.Counter WHERE id = 'FCP';UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'FCP';";
                            dataReader = command.ExecuteReader();
                            dataReader.Read();
                            dx = dataReader[0].ToString();
                            dataReader.Close();
                            #endregion

                            // CONTACTS
                            #region Contacts
                            command.CommandText = "SELECT * FROM dbo.contacts WHERE drivers_license = '" + SqlText(carillonOrder.Supplier.DriversLicenseNbr) + "'";
                            // ExecuteScalar returns null only when no contact has this licence
                            // number. Any existing contact is reused and no new address is
                            // created.
                            if (command.ExecuteScalar() == null)
                            {
                                // ADDRESS
                                #region Address
                                rw = string.Empty;
                                // Same read-then-increment pattern: rw takes the pre-increment
                                // ADDR number and is used as both the address id and its string
                                // form.
                                command.CommandText = "SELECT counter_no FROM dbo.Counter WHERE id = 'ADDR';UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'ADDR';";
                                dataReader = command.ExecuteReader();
                                dataReader.Read();
                                rw = dataReader[0].ToString();
                                dataReader.Close();
                                // Commas in address and name fields are replaced by spaces before
                                // quoting. The county is "UNKNOWN" unless it matched the Texas
                                // list.
                                command.CommandText = "INSERT INTO dbo.address " +
                                                       "([id]," +
                                                        "[address_id_string]," +
                                                        "[delete_flag]," +
                                                        "[date_created]," +
                                                        "[date_last_modified]," +
                                                        "[last_maintained_by]," +
                                                        "[mail_address1]," +
                                                        "[mail_address2]," +
                                                        "[mail_city]," +
                                                        "[mail_state]," +
                                                        "[mail_postal_code]," +
                                                        "[mail_country]," +
                                                        "[name]," +
                                                        "[address_name]," +
                                                        "[phys_county]) Values " +
                                                  "(" + rw + "," +
                                                        rw + "," +
                                                        "'N'," +
                                                        "GETDATE()," +
                                                        "GETDATE()," +
                                                        "'TELRETIA'," +
                                                        "'" + SqlText(carillonOrder.Supplier.Address1.Replace(",", " ")) + "'," +
                                                        "'" + SqlText(carillonOrder.Supplier.Address2.Replace(",", " ")) + "'," +
                                                        "'" + SqlText(carillonOrder.Supplier.PostOffice) + "'," +
                                                        "'" + SqlText(carillonOrder.Supplier.State) + "'," +
                                                        "'" + SqlText(carillonOrder.Supplier.PostCode.Code) + "'," +
                                                        "'USA'," +
                                                        "'" + carillonOrder.Supplier.Name.Replace(",", " ").Replace("'", "''") + "'," +
                                                        "'" + carillonOrder.Supplier.Name.Replace(",", " ").Replace("'", "''") + "'," +
                                                        "'" + SqlText(de) + "')";
                                try
                                {
                                    command.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    CarillonOK = false;
                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                }
                                #endregion
                                // CONTACTS
                                #region Move Contact Details

                                // GET NEW Contact Nbr
                                rx = string.Empty;
                                command.CommandText = "SELECT counter_no FROM dbo.Counter WHERE id = 'CNTCT';UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'CNTCT';";
                                dataReader = command.ExecuteReader();
                                dataReader.Read();
                                rx = dataReader[0].ToString();
                                dataReader.Close();

                                // DateTime.MinValue means no birth date is on file. In that case
                                // the birthday column gets GETDATE() instead of a value from the
                                // supplier.
                                if (carillonOrder.Supplier.DateOfBirth == DateTime.MinValue)
                                {
                                    // Contacts
                                    command.CommandText = "INSERT INTO dbo.contacts " +
                                                                        "([id]," +
                                                                        "[address_id]," +
                                                                        "[first_name]," +
                                                                        "[last_name]," +
                                                                        "[date_created]," +
                                                                        "[date_last_modified]," +
                                                                        "[last_maintained_by]," +
                                                                        "[delete_flag]," +
                                                                        "[direct_phone]," +
                                                                        "[direct_fax]," +
                                                                        "[email_address]," +
                                                                        "[birthday]," +
                                                                        "[drivers_license]," +
                                                                        "[license_file_name]," +
                                                                        "[upper_combined_name]) Values " +
                                                                  "(" + rx + "," +
                                                                        rw + "," +
                                                                        "'" + carillonOrder.Supplier.FirstName.Replace(",", " ").Replace("'", "''") + "'," +
                                                                        "'" + carillonOrder.Supplier.LastName.Replace(",", " ").Replace("'", "''") + "'," +
                                                                        "GETDATE()," +
                                                                        "GETDATE()," +
                                                                        "'TELRETIA'," +
                                                                        "'N'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.Tel1) + "'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.Fax1) + "'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.Email) + "'," +
                                                                        "GETDATE()," +
                                                                        "'" + SqlText(carillonOrder.Supplier.DriversLicenseNbr) + "'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.DriversLicense) + "'," +
                                                                        "'" + carillonOrder.Supplier.LastName.Replace(",", " ").Replace("'", "''") + ", " + carillonOrder.Supplier.FirstName.Replace(",", " ").Replace("'", "''") + " " + SqlText(carillonOrder.Supplier.MiddleName) + "')";
                                }
                                else
                                {
                                    command.CommandText = "INSERT INTO dbo.contacts " +
                                                                        "([id]," +
                                                                        "[address_id]," +
                                                                        "[first_name]," +
                                                                        "[last_name]," +
                                                                        "[date_created]," +
                                                                        "[date_last_modified]," +
                                                                        "[last_maintained_by]," +
                                                                        "[delete_flag]," +
                                                                        "[direct_phone]," +
                                                                        "[direct_fax]," +
                                                                        "[email_address]," +
                                                                        "[birthday]," +
                                                                        "[drivers_license]," +
                                                                        "[license_file_name]," +
                                                                        "[upper_combined_name]) Values " +
                                                                  "(" + rx + "," +
                                                                        rw + "," +
                                                                        "'" + carillonOrder.Supplier.FirstName.Replace(",", " ").Replace("'", "''") + "'," +
                                                                        "'" + carillonOrder.Supplier.LastName.Replace(",", " ").Replace("'", "''") + "'," +
                                                                        "GETDATE()," +
                                                                        "GETDATE()," +
                                                                        "'TELRETIA'," +
                                                                        "'N'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.Tel1) + "'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.Fax1) + "'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.Email) + "'," +
                                                                        "'" + carillonOrder.Supplier.DateOfBirth + "'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.DriversLicenseNbr) + "'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.DriversLicense) + "'," +
                                                                        "'" + carillonOrder.Supplier.LastName.Replace(",", " ").Replace("'", "''") + ", " + carillonOrder.Supplier.FirstName.Replace(",", " ").Replace("'", "''") + " " + SqlText(carillonOrder.Supplier.MiddleName) + "')";
                                }
                                try
                                {
                                    command.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    CarillonOK = false;
                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                }
                                #endregion
                            }
                            // GET NEW Contact ID from SUPPLIER's drivers license
                            command.CommandText = "SELECT TOP 1 id, address_id FROM dbo.contacts WHERE drivers_license = '" + SqlText(carillonOrder.Supplier.DriversLicenseNbr) + "'";
                            dataReader = command.ExecuteReader();
                            // With no contact found, no ticket, lines or GL rows are written, but
                            // Notes2 is still set from dx below.
                            if (dataReader.HasRows)
                            {
                                dataReader.Read();
                                y = dataReader[0].ToString();
                                @as = dataReader[1].ToString();
                                dataReader.Close();
                                #endregion
                                // TICKET
                                #region Ticket
                                // Check signature
                                if ((carillonOrder.Signature == null) && (carillonOrder.SignaturePath == string.Empty))
                                    bt = "N";
                                else
                                    bt = "Y";

                                // Seller type comes from the client group name by exact match. Any
                                // other group sets both legal_owner and lawful_seller to 'N'.
                                if (carillonOrder.Supplier.ClientGroup.Name == "Lawful Seller")
                                {
                                    by = "Y";
                                    cf = "N";
                                }
                                else if (carillonOrder.Supplier.ClientGroup.Name == "Legal Owner")
                                {
                                    by = "N";
                                    cf = "Y";
                                }
                                else
                                {
                                    by = "N";
                                    cf = "N";
                                }
                                // location_id, address_id, period and year are unquoted and must
                                // be numeric text. header_id is the FCP number dx, and
                                // delivery_type carries Notes2.
                                command.CommandText = "INSERT INTO dbo.front_counter_purchase_header " +
                                                            "([header_id]," +
                                                            "[company_id]," +
                                                            "[location_id]," +
                                                            "[address_id]," +
                                                            "[contact_id]," +
                                                            "[first_name]," +
                                                            "[mi]," +
                                                            "[last_name]," +
                                                            "[drivers_license]," +
                                                            "[cash_drawer_id]," +
                                                            "[approved]," +
                                                            "[date_created]," +
                                                            "[date_last_modified]," +
                                                            "[last_maintained_by]," +
                                                            "[period]," +
                                                            "[year_for_period]," +
                                                            "[transaction_date]," +
                                                            "[license_file_name]," +
                                                            "[vehicle_type]," +
                                                            "[drivers_license_state]," +
                                                            "[vehicle_license_state]," +
                                                            "[vehicle_license_number]," +
                                                            "[agreement_signed]," +
                                                            "[legal_owner]," +
                                                            "[lawful_seller]," +
                                                            "[county]," +
                                                            "[id_type]," +
                                                            "[delivery_type]) VALUES " +
                                                        "('" + dx + "'," +
                                                        "'" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                        "" + x + "," +
                                                        "" + @as + "," +
                                                        "'" + y + "'," +
                                                        "'" + carillonOrder.Supplier.FirstName.Replace(",", " ").Replace("'", "''") + "'," +
                                                        "' '," +
                                                        "'" + carillonOrder.Supplier.LastName.Replace(",", " ").Replace("'", "''") + "'," +
                                                        "'" + SqlText(carillonOrder.Supplier.DriversLicenseNbr) + "'," +
                                                        "'" + ea + "'," +
                                                        "'Y' ," +
                                                        "GETDATE()," +
                                                        "GETDATE()," +
                                                        "'TELRETIA'," +
                                                        r + "," +
                                                        s + "," +
                                                        "GETDATE()," +
                                                        "'" + SqlText(carillonOrder.Supplier.DriversLicense) + "'," +
                                                        "'" + SqlText(carillonOrder.Vehicle.VehicleGroup.Name) + "'," +
                                                        "'" + SqlText(carillonOrder.Supplier.State) + "'," +
                                                        "'" + SqlText(carillonOrder.Vehicle.State) + "'," +
                                                        "'" + SqlText(carillonOrder.Vehicle.RegNo) + "'," +
                                                        "'" + bt + "'," +
                                                        "'" + cf + "'," +
                                                        "'" + by + "'," +
                                                        "'" + SqlText(de) + "'," +
                                                        "'DL'," +
                                                        "'" + SqlText(carillonOrder.Notes2) + "')";
                                try
                                {
                                    command.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    CarillonOK = false;
                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                }
                                #endregion

                                // LINES
                                #region Lines

                                sc = "N";
                                // sd, se and sf get fresh counter values for every line, so each
                                // line has its own inventory, layer and layer-transaction numbers.
                                sd = string.Empty;
                                se = string.Empty;
                                sf = string.Empty;

                                // Deleted lines are skipped in every loop. Each remaining line
                                // writes a ticket line, an inv_tran row, a FIFO layer and a layer
                                // transaction, in that order.
                                foreach (OrderLine ol in carillonOrder.Lines)
                                    if (!ol.IsDeleted)
                                    {
                                        #region Insert lines into Carillon
                                        // A product with an AccountNo is exported under that id. A
                                        // product with an empty AccountNo falls back to its RefNo.
                                        // The same split repeats for every table below.
                                        if (ol.Product.AccountNo != string.Empty)
                                        {
                                            // Unit ID 6 sends the M3stk count with unit EA. Every
                                            // other unit sends Net weight in LBS.
                                            if (ol.Product.Unit.ID == 6)
                                            {
                                                command.CommandText = "INSERT INTO dbo.front_counter_purchase_line " +
                                                                            "([header_id]," +
                                                                            "[line_number]," +
                                                                            "[company_id]," +
                                                                            "[location_id]," +
                                                                            "[item_id]," +
                                                                            "[quantity]," +
                                                                            "[unit_of_measure]," +
                                                                            "[unit_price]," +
                                                                            "[extended_price]," +
                                                                            "[date_created]," +
                                                                            "[date_last_modified]," +
                                                                            "[last_maintained_by]," +
                                                                            "[cash_account]," +
                                                                            "[inventory_account]," +
                                                                            "[metal_type_id]," +
                                                                            "[exported]," +
                                                                            "[export_date]," +
                                                                            "[export_user_id]," +
                                                                            "[export_path_filename]) VALUES " +
                                                                      "('" + dx + "'," +
                                                                        "'" + ol.WheighingNo + "'," +
                                                                        "'" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                        "" + x + "," +
                                                                        "'" + SqlText(ol.Product.AccountNo) + "'," +
                                                                        "" + ol.M3stk + "," +
                                                                        "'EA'," +
                                                                        "" + ol.ProdUnitPrice + "," +
                                                                        "" + ol.BaseAmount + "," +
                                                                        "'" + ol.S1_Datetime + "'," +
                                                                        "'" + ol.S2_Datetime + "'," +
                                                                        "'TELRETIA'," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "'" + SqlText(ol.Product.ProductGroup.RefNo) + "'," +
                                                                        "'" + sc + "'," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL)";
                                            }
                                            else
                                            {
                                                command.CommandText = "INSERT INTO dbo.front_counter_purchase_line " +
                                                                            "([header_id]," +
                                                                            "[line_number]," +
                                                                            "[company_id]," +
                                                                            "[location_id]," +
                                                                            "[item_id]," +
                                                                            "[quantity]," +
                                                                            "[unit_of_measure]," +
                                                                            "[unit_price]," +
                                                                            "[extended_price]," +
                                                                            "[date_created]," +
                                                                            "[date_last_modified]," +
                                                                            "[last_maintained_by]," +
                                                                            "[cash_account]," +
                                                                            "[inventory_account]," +
                                                                            "[metal_type_id]," +
                                                                            "[exported]," +
                                                                            "[export_date]," +
                                                                            "[export_user_id]," +
                                                                            "[export_path_filename]) VALUES " +
                                                                      "('" + dx + "'," +
                                                                        "'" + ol.WheighingNo + "'," +
                                                                        "'" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                        "" + x + "," +
                                                                        "'" + SqlText(ol.Product.AccountNo) + "'," +
                                                                        "" + ol.Net + "," +
                                                                        "'LBS'," +
                                                                        "" + ol.ProdUnitPrice + "," +
                                                                        "" + ol.BaseAmount + "," +
                                                                        "'" + ol.S1_Datetime + "'," +
                                                                        "'" + ol.S2_Datetime + "'," +
                                                                        "'TELRETIA'," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "'" + SqlText(ol.Product.ProductGroup.RefNo) + "'," +
                                                                        "'" + sc + "'," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL)";
                                            }
                                        }
                                        // RefNo
                                        else
                                        {
                                            if (ol.Product.Unit.ID == 6)
                                            {
                                                command.CommandText = "INSERT INTO dbo.front_counter_purchase_line " +
                                                                            "([header_id]," +
                                                                            "[line_number]," +
                                                                            "[company_id]," +
                                                                            "[location_id]," +
                                                                            "[item_id]," +
                                                                            "[quantity]," +
                                                                            "[unit_of_measure]," +
                                                                            "[unit_price]," +
                                                                            "[extended_price]," +
                                                                            "[date_created]," +
                                                                            "[date_last_modified]," +
                                                                            "[last_maintained_by]," +
                                                                            "[cash_account]," +
                                                                            "[inventory_account]," +
                                                                            "[metal_type_id]," +
                                                                            "[exported]," +
                                                                            "[export_date]," +
                                                                            "[export_user_id]," +
                                                                            "[export_path_filename]) VALUES " +
                                                                      "('" + dx + "'," +
                                                                        "'" + ol.WheighingNo + "'," +
                                                                        "'" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                        "" + x + "," +
                                                                        "'" + SqlText(ol.Product.RefNo) + "'," +
                                                                        "" + ol.M3stk + "," +
                                                                        "'EA'," +
                                                                        "" + ol.ProdUnitPrice + "," +
                                                                        "" + ol.BaseAmount + "," +
                                                                        "'" + ol.S1_Datetime + "'," +
                                                                        "'" + ol.S2_Datetime + "'," +
                                                                        "'TELRETIA'," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "'" + SqlText(ol.Product.ProductGroup.RefNo) + "'," +
                                                                        "'" + sc + "'," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL)";
                                            }
                                            else
                                            {
                                                command.CommandText = "INSERT INTO dbo.front_counter_purchase_line " +
                                                                            "([header_id]," +
                                                                            "[line_number]," +
                                                                            "[company_id]," +
                                                                            "[location_id]," +
                                                                            "[item_id]," +
                                                                            "[quantity]," +
                                                                            "[unit_of_measure]," +
                                                                            "[unit_price]," +
                                                                            "[extended_price]," +
                                                                            "[date_created]," +
                                                                            "[date_last_modified]," +
                                                                            "[last_maintained_by]," +
                                                                            "[cash_account]," +
                                                                            "[inventory_account]," +
                                                                            "[metal_type_id]," +
                                                                            "[exported]," +
                                                                            "[export_date]," +
                                                                            "[export_user_id]," +
                                                                            "[export_path_filename]) VALUES " +
                                                                      "('" + dx + "'," +
                                                                        "'" + ol.WheighingNo + "'," +
                                                                        "'" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                        "" + x + "," +
                                                                        "'" + SqlText(ol.Product.RefNo) + "'," +
                                                                        "" + ol.Net + "," +
                                                                        "'LBS'," +
                                                                        "" + ol.ProdUnitPrice + "," +
                                                                        "" + ol.BaseAmount + "," +
                                                                        "'" + ol.S1_Datetime + "'," +
                                                                        "'" + ol.S2_Datetime + "'," +
                                                                        "'TELRETIA'," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "'" + SqlText(ol.Product.ProductGroup.RefNo) + "'," +
                                                                        "'" + sc + "'," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL)";
                                            }
                                        }
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            CarillonOK = false;
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion

                                        // GET First IVREF
                                        command.CommandText = "SELECT counter_no FROM dbo.Counter WHERE id = 'IVREF';UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'IVREF';";
                                        dataReader = command.ExecuteReader();
                                        dataReader.Read();
                                        sd = dataReader[0].ToString();
                                        dataReader.Close();
                                        #region Inventory Created
                                        // With Product Number
                                        if (ol.Product.AccountNo != string.Empty)
                                            command.CommandText = "INSERT INTO dbo.inv_tran " +
                                                                    "([item_id]," +
                                                                    "[location_id]," +
                                                                    "[trans_date]," +
                                                                    "[trans_time]," +
                                                                    "[trans_type]," +
                                                                    "[trans_ref_no]," +
                                                                    "[quantity]," +
                                                                    "[unit_cost_amt]," +
                                                                    "[unit_sales_amt]," +
                                                                    "[serial_no]," +
                                                                    "[document_no]," +
                                                                    "[customer_id]," +
                                                                    "[company_id]," +
                                                                    "[reason_id]," +
                                                                    "[vouch_flag]," +
                                                                    "[freight]," +
                                                                    "[pack_size]," +
                                                                    "[pack_quantity]," +
                                                                    "[transaction_number]," +
                                                                    "[period]," +
                                                                    "[year_for_period]," +
                                                                    "[on_hand_before_trans]," +
                                                                    "[allocated_before_trans]," +
                                                                    "[backordered_before_trans]," +
                                                                    "[on_po_before_trans]," +
                                                                    "[in_transit_before_trans]," +
                                                                    "[date_created]," +
                                                                    "[date_last_modified]," +
                                                                    "[last_maintained_by]," +
                                                                    "[carrier_tracking_no]," +
                                                                    "[approved]," +
                                                                    "[sub_document_no]," +
                                                                    "[qty_allocated]," +
                                                                    "[qty_on_bo]," +
                                                                    "[qty_on_po]," +
                                                                    "[qty_in_transit]," +
                                                                    "[transfer_location_id]," +
                                                                    "[supplier_id]," +
                                                                    "[pack_id]," +
                                                                    "[line_no]," +
                                                                    "[unit_id]," +
                                                                    "[qty_remaining]," +
                                                                    "[complete]," +
                                                                    "[create_rebate_consignment]," +
                                                                    "[consignment_voucher_no]," +
                                                                    "[rebate_invoice_no]," +
                                                                    "[rebate_type]) VALUES " +
                                                                  "('" + SqlText(ol.Product.AccountNo) + "'," +
                                                                    "" + x + "," +
                                                                    "GETDATE(), GETDATE()," +
                                                                    "'FCP'," +
                                                                    "'" + dx + "'," +
                                                                    "" + ol.Net + "," +
                                                                    "" + ol.ProdUnitPrice + "," +
                                                                    "0," +
                                                                    "''," +
                                                                    "'" + dx + "'," +
                                                                    "NULL," +
                                                                    "'" + SqlText(ol.Order.Department.AccountNo) + "'," +
                                                                    "'FCP'," +
                                                                    "'N'," +
                                                                    "0," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "" + sd + "," +
                                                                    "" + r + "," +
                                                                    "" + s + "," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "GETDATE()," + "GETDATE()," +
                                                                    "'TELRETIA'," +
                                                                    "NULL," +
                                                                    "'Y'," +
                                                                    "1," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "1," +
                                                                    "'" + SqlText(ol.Product.Unit.Symbol.ToUpper()) + "'," +
                                                                    "NULL," +
                                                                    "'N'," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "'S')";
                                        else
                                            command.CommandText = "INSERT INTO dbo.inv_tran " +
                                                                    "([item_id]," +
                                                                    "[location_id]," +
                                                                    "[trans_date]," +
                                                                    "[trans_time]," +
                                                                    "[trans_type]," +
                                                                    "[trans_ref_no]," +
                                                                    "[quantity]," +
                                                                    "[unit_cost_amt]," +
                                                                    "[unit_sales_amt]," +
                                                                    "[serial_no]," +
                                                                    "[document_no]," +
                                                                    "[customer_id]," +
                                                                    "[company_id]," +
                                                                    "[reason_id]," +
                                                                    "[vouch_flag]," +
                                                                    "[freight]," +
                                                                    "[pack_size]," +
                                                                    "[pack_quantity]," +
                                                                    "[transaction_number]," +
                                                                    "[period]," +
                                                                    "[year_for_period]," +
                                                                    "[on_hand_before_trans]," +
                                                                    "[allocated_before_trans]," +
                                                                    "[backordered_before_trans]," +
                                                                    "[on_po_before_trans]," +
                                                                    "[in_transit_before_trans]," +
                                                                    "[date_created]," +
                                                                    "[date_last_modified]," +
                                                                    "[last_maintained_by]," +
                                                                    "[carrier_tracking_no]," +
                                                                    "[approved]," +
                                                                    "[sub_document_no]," +
                                                                    "[qty_allocated]," +
                                                                    "[qty_on_bo]," +
                                                                    "[qty_on_po]," +
                                                                    "[qty_in_transit]," +
                                                                    "[transfer_location_id]," +
                                                                    "[supplier_id]," +
                                                                    "[pack_id]," +
                                                                    "[line_no]," +
                                                                    "[unit_id]," +
                                                                    "[qty_remaining]," +
                                                                    "[complete]," +
                                                                    "[create_rebate_consignment]," +
                                                                    "[consignment_voucher_no]," +
                                                                    "[rebate_invoice_no]," +
                                                                    "[rebate_type]) VALUES " +
                                                                  "('" + SqlText(ol.Product.RefNo) + "'," +
                                                                    "" + x + "," +
                                                                    "GETDATE(), GETDATE()," +
                                                                    "'FCP'," +
                                                                    "'" + dx + "'," +
                                                                    "" + ol.Net + "," +
                                                                    "" + ol.ProdUnitPrice + "," +
                                                                    "0," +
                                                                    "''," +
                                                                    "'" + dx + "'," +
                                                                    "NULL," +
                                                                    "'" + SqlText(ol.Order.Department.AccountNo) + "'," +
                                                                    "'FCP'," +
                                                                    "'N'," +
                                                                    "0," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "" + sd + "," +
                                                                    "" + r + "," +
                                                                    "" + s + "," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "GETDATE()," + "GETDATE()," +
                                                                    "'TELRETIA'," +
                                                                    "NULL," +
                                                                    "'Y'," +
                                                                    "1," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "1," +
                                                                    "'" + SqlText(ol.Product.Unit.Symbol.ToUpper()) + "'," +
                                                                    "NULL," +
                                                                    "'N'," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "'S')";
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            CarillonOK = false;
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion

                                        // GET FLayr
                                        command.CommandText = "SELECT counter_no FROM dbo.Counter WHERE id = 'FLAYR';UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'FLAYR';";
                                        dataReader = command.ExecuteReader();
                                        dataReader.Read();
                                        se = dataReader[0].ToString();
                                        dataReader.Close();
                                        #region FIFO Layer
                                        // With Product Number
                                        if (ol.Product.AccountNo != string.Empty)
                                            command.CommandText = "INSERT INTO dbo.fifo_layers " +
                                                                    "([item_id]," +
                                                                    "[date_received]," +
                                                                    "[cost]," +
                                                                    "[qty_received]," +
                                                                    "[fifo_layer_qty]," +
                                                                    "[trans_ref_no]," +
                                                                    "[complete]," +
                                                                    "[company_id]," +
                                                                    "[journal]," +
                                                                    "[document_no]," +
                                                                    "[location_id]," +
                                                                    "[fifo_layer_number]," +
                                                                    "[period_created]," +
                                                                    "[year_created]," +
                                                                    "[period_completed]," +
                                                                    "[year_completed]," +
                                                                    "[port_received_date]," +
                                                                    "[vessel_id]," +
                                                                    "[customs_declaration_id]," +
                                                                    "[vendor_home_unit_cost]) VALUES " +
                                                                  "('" + SqlText(ol.Product.AccountNo) + "'," +
                                                                    "'" + ol.S2_Datetime + "'," +
                                                                    "" + ol.ProdUnitPrice + "," +
                                                                    "" + ol.Net + "," +
                                                                    "" + ol.Net + "," +
                                                                    "'" + sd + "'," +
                                                                    "'N'," +
                                                                    "'" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                    "'IA'," +
                                                                    "'" + dx + "'," +
                                                                    "" + x + "," +
                                                                    "" + se + "," +
                                                                    "" + r + "," +
                                                                    "" + s + "," +
                                                                    "NULL,NULL,NULL,NULL,NULL,NULL)";
                                        else
                                            command.CommandText = "INSERT INTO dbo.fifo_layers " +
                                                                    "([item_id]," +
                                                                    "[date_received]," +
                                                                    "[cost]," +
                                                                    "[qty_received]," +
                                                                    "[fifo_layer_qty]," +
                                                                    "[trans_ref_no]," +
                                                                    "[complete]," +
                                                                    "[company_id]," +
                                                                    "[journal]," +
                                                                    "[document_no]," +
                                                                    "[location_id]," +
                                                                    "[fifo_layer_number]," +
                                                                    "[period_created]," +
                                                                    "[year_created]," +
                                                                    "[period_completed]," +
                                                                    "[year_completed]," +
                                                                    "[port_received_date]," +
                                                                    "[vessel_id]," +
                                                                    "[customs_declaration_id]," +
                                                                    "[vendor_home_unit_cost]) VALUES " +
                                                                  "('" + SqlText(ol.Product.RefNo) + "'," +
                                                                    "'" + ol.S2_Datetime + "'," +
                                                                    "" + ol.ProdUnitPrice + "," +
                                                                    "" + ol.Net + "," +
                                                                    "" + ol.Net + "," +
                                                                    "'" + sd + "'," +
                                                                    "'N'," +
                                                                    "'" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                    "'IA'," +
                                                                    "'" + dx + "'," +
                                                                    "" + x + "," +
                                                                    "" + se + "," +
                                                                    "" + r + "," +
                                                                    "" + s + "," +
                                                                    "NULL,NULL,NULL,NULL,NULL,NULL)";


                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            CarillonOK = false;
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion

                                        // FLayr Transaction
                                        command.CommandText = "SELECT counter_no FROM dbo.Counter WHERE id = 'FTRAN';UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'FTRAN';";
                                        dataReader = command.ExecuteReader();
                                        dataReader.Read();
                                        sf = dataReader[0].ToString();
                                        dataReader.Close();

                                        #region FIFO Layer Transaction
                                        command.CommandText = "INSERT INTO dbo.fifo_layer_transaction " +
                                                                "([fifo_transaction_number]," +
                                                                "[fifo_layer_number]," +
                                                                "[transaction_number]," +
                                                                "[period]," +
                                                                "[year_for_period]," +
                                                                "[quantity]," +
                                                                "[cost]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]) VALUES (" +
                                                              "" + sf + "," +
                                                              "" + se + "," +
                                                              "" + sd + "," +
                                                              "" + r + "," +
                                                              "" + s + "," +
                                                              "" + ol.Net + "," +
                                                              "" + ol.ProdUnitPrice + "," +
                                                              "'" + ol.S1_Datetime + "'," +
                                                              "GETDATE()," +
                                                              "'TELRETIA')";
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            CarillonOK = false;
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion
                                    }

                                // GET First GL
                                sg = string.Empty;
                                // One GL number is taken for the whole purchase, so every line's
                                // ledger rows share transaction number sg.
                                command.CommandText = "SELECT counter_no FROM dbo.Counter WHERE id = 'GL';UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'GL';";
                                dataReader = command.ExecuteReader();
                                dataReader.Read();
                                sg = dataReader[0].ToString();
                                dataReader.Close();

                                foreach (OrderLine ol in carillonOrder.Lines)
                                    if (!ol.IsDeleted)
                                    {
                                        #region First Inventory GL
                                        // Each line posts a balanced pair. The cash account dt
                                        // gets minus TotalNetPrice (sequence 2) and the product's
                                        // income account gets plus TotalNetPrice (sequence 1). A
                                        // 120.00 line posts -120.00 and 120.00.
                                        command.CommandText = "INSERT INTO dbo.gl " +
                                                                "([company_no]," +
                                                                "[account_number]," +
                                                                "[period]," +
                                                                "[year_for_period]," +
                                                                "[journal_id]," +
                                                                "[amount]," +
                                                                "[source]," +
                                                                "[description]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[currency_id]," +
                                                                "[foreign_amount]," +
                                                                "[passcode]," +
                                                                "[transaction_date]," +
                                                                "[transaction_number]," +
                                                                "[approved]," +
                                                                "[sequence_number]," +
                                                                "[job_id]," +
                                                                "[encumbered_amount]," +
                                                                "[foreign_encumbered_amount]," +
                                                                "[update_avg_daily_acct_balance]," +
                                                                "[period_cleared]," +
                                                                "[year_cleared]," +
                                                                "[date_cleared]) VALUES " +
                                                              "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                "'" + dt + "'," +
                                                                "" + r + "," +
                                                                "" + s + "," +
                                                                "'IA'," +
                                                                "" + (ol.TotalNetPrice() * -1) + "," +
                                                                "'" + dx + "'," +
                                                                "'Front Counter Purchase'," +
                                                                "GETDATE(), GETDATE()," +
                                                                "'TELRETIA'," +
                                                                "1," +
                                                                "" + (ol.TotalNetPrice() * -1) + "," +
                                                                "NULL," +
                                                                "GETDATE()," +
                                                                "" + sg + "," +
                                                                "'Y'," +
                                                                "2," +
                                                                "NULL,0,0,'C',NULL,NULL,NULL)";
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            CarillonOK = false;
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion

                                        #region Second Inventory GL
                                        command.CommandText = "INSERT INTO dbo.gl " +
                                                                "([company_no]," +
                                                                "[account_number]," +
                                                                "[period]," +
                                                                "[year_for_period]," +
                                                                "[journal_id]," +
                                                                "[amount]," +
                                                                "[source]," +
                                                                "[description]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[currency_id]," +
                                                                "[foreign_amount]," +
                                                                "[passcode]," +
                                                                "[transaction_date]," +
                                                                "[transaction_number]," +
                                                                "[approved]," +
                                                                "[sequence_number]," +
                                                                "[job_id]," +
                                                                "[encumbered_amount]," +
                                                                "[foreign_encumbered_amount]," +
                                                                "[update_avg_daily_acct_balance]," +
                                                                "[period_cleared]," +
                                                                "[year_cleared]," +
                                                                "[date_cleared]) VALUES " +
                                                              "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                "'" + SqlText(ol.Product.QBIncomeAccount) + "'," +
                                                                "" + r + "," +
                                                                "" + s + "," +
                                                                "'IA'," +
                                                                "" + ol.TotalNetPrice() + "," +
                                                                "'" + dx + "'," +
                                                                "'Front Counter Purchase'," +
                                                                "GETDATE(), GETDATE()," +
                                                                "'TELRETIA'," +
                                                                "1," +
                                                                "" + ol.TotalNetPrice() + "," +
                                                                "NULL," +
                                                                "GETDATE()," +
                                                                "" + sg + "," +
                                                                "'Y'," +
                                                                "1," +
                                                                "NULL,0,0,'C',NULL,NULL,NULL)";
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            CarillonOK = false;
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion
                                    }

                            }
                            // EXPORT LOG
                            if (CarillonOK)
                                carillonOrder.Notes2 = dx;
                            else
                                carillonOrder.Notes2 = "FAILED - " + dx;
                        #endregion

                        }
                        // SALE
                        else if (!carillonOrder.Direction)
                        {
                            #region Global Variables
                            // Sale-only values. ti to to, and ts, are GL accounts chosen by
                            // department. tp is the bank number. tr is the sales rep id. tg is the
                            // invoice number. th is the customer/address id. tt is the unit cost
                            // of the last FIFO layer read.
                            tg = string.Empty;
                            th = string.Empty;
                            ti = string.Empty;
                            tj = string.Empty;
                            tk = string.Empty;
                            tl = string.Empty;
                            tm = string.Empty;
                            tn = string.Empty;
                            to = string.Empty;
                            tp = string.Empty;
                            tq = string.Empty;
                            tr = string.Empty;
                            ts = string.Empty;
                            tt = 0;
                            #endregion
                            #region Acct_No info

                            #region Account Numbers Info
                            // The account set is chosen by AccountNo, then Remarks, exactly as for
                            // x and dt above. Only WPS and DIM set ts.
                            if (carillonOrder.Department.AccountNo == "BP")
                            {
                                if (carillonOrder.Department.Remarks == "GMCA")
                                {
                                    ti = "592015";
                                    tj = "552515";
                                    tk = "552715";
                                    tl = "130515";
                                    tm = "669515";
                                    tn = "552015";
                                    to = "248015";
                                    tp = "1000";
                                    tr = "14328";
                                }
                                else if (carillonOrder.Department.Remarks == "BGCA")
                                {
                                    ti = "592016";
                                    tj = "552516";
                                    tk = "552716";
                                    tl = "130516";
                                    tm = "669516";
                                    tn = "552016";
                                    to = "248016";
                                    tp = "1000";
                                    tr = "14328";
                                }
                                else
                                {
                                    ti = "592010";
                                    tj = "552500";
                                    tk = "552700";
                                    tl = "130510";
                                    tm = "669510";
                                    tn = "552010";
                                    to = "248010";
                                    tp = "1000";
                                    tr = "14328";
                                }
                            }
                            else if (carillonOrder.Department.AccountNo == "WPS")
                            {
                                ti = "592011";
                                tj = "552511";
                                tk = "552711";
                                tl = "130511";
                                tm = "669511";
                                tn = "552011";
                                to = "248011";
                                tp = "1000";
                                tr = "14328";
                                ts = "511011";
                            }
                            else if (carillonOrder.Department.AccountNo == "DIM")
                            {
                                if (carillonOrder.Department.Remarks == "CAALT")
                                {
                                    ti = "592014";
                                    tj = "552514";
                                    tk = "552714";
                                    tl = "130514";
                                    tm = "669514";
                                    tn = "552014";
                                    to = "248014";
                                    tp = "1000";
                                    tr = "14328";
                                    ts = "511014";
                                }
                                else if (carillonOrder.Department.Remarks == "CALAW")
                                {
                                    ti = "592013";
                                    tj = "552513";
                                    tk = "552713";
                                    tl = "130513";
                                    tm = "669513";
                                    tn = "552013";
                                    to = "248013";
                                    tp = "1000";
                                    tr = "14328";
                                    ts = "511013";
                                }
                                else
                                {
                                    ti = "592012";
                                    tj = "552512";
                                    tk = "552712";
                                    tl = "130512";
                                    tm = "669512";
                                    tn = "552012";
                                    to = "248012";
                                    tp = "1000";
                                    tr = "14328";
                                    ts = "511012";
                                }
                            }
                            #endregion

                            // GET Invoice Nbr
                            command.CommandText = "SELECT counter_no as nbr FROM dbo.counter WHERE id = 'INV'";
                            dataReader = command.ExecuteReader();
                            dataReader.Read();
                            tg = dataReader[0].ToString();
                            dataReader.Close();
                            command.CommandText = "UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'INV'";
                            command.ExecuteNonQuery();
                            #endregion
                            // GET Address id from TelreTia or add to Carillon
                            #region Check current address
                            command.CommandText = "SELECT * FROM dbo.address WHERE name = '" + SqlText(carillonOrder.SupplierName.Replace(",", " ")) + "' AND mail_address1 = '" + SqlText(carillonOrder.SupplierAddress1) + "'";
                            dataReader = command.ExecuteReader();
                            if (dataReader.HasRows)
                            {
                                dataReader.Read();
                                th = dataReader[0].ToString();
                                dataReader.Close();
                                #region Check Customer Created
                                // th is pasted unquoted, so the address id must be numeric.
                                command.CommandText = "SELECT * FROM dbo.customer WHERE customer_id = " + th + " AND company_id = '" + SqlText(carillonOrder.Department.AccountNo) + "'";
                                dataReader = command.ExecuteReader();
                                if (!dataReader.HasRows)
                                {
                                    #region Create Customer
                                    dataReader.Close();
                                    string taxableflag = string.Empty;
                                    // Create Customer
                                    if (carillonOrder.Supplier.TaxExempt)
                                        taxableflag = "N";
                                    else
                                        taxableflag = "Y";

                                    // revenue_account_no is filled from @do, which is never
                                    // assigned, so it stays an empty string.
                                    command.CommandText = "INSERT INTO dbo.customer " +
                                                            "([company_id], " +
                                                            "[customer_id]," +
                                                            "[taxable_flag]," +
                                                            "[resale_certificate]," +
                                                            "[credit_limit]," +
                                                            "[credit_limit_used]," +
                                                            "[terms_id]," +
                                                            "[salesrep_id]," +
                                                            "[ar_account_no]," +
                                                            "[revenue_account_no]," +
                                                            "[cos_account_no]," +
                                                            "[allowed_account_no]," +
                                                            "[terms_account_no]," +
                                                            "[delete_flag]," +
                                                            "[date_created]," +
                                                            "[date_last_modified]," +
                                                            "[last_maintained_by]," +
                                                            "[customer_id_string]," +
                                                            "[freight_account_no]," +
                                                            "[brokerage_account_no]," +
                                                            "[class_1id]," +
                                                            "[class_2id]," +
                                                            "[class_3id]," +
                                                            "[class_4id]," +
                                                            "[class_5id]," +
                                                            "[trade_percent_disc]," +
                                                            "[accept_partial_orders]," +
                                                            "[acceptable_wait_time]," +
                                                            "[price_file_id]," +
                                                            "[edi_or_paper]," +
                                                            "[security_info]," +
                                                            "[interchg_receiver_id]," +
                                                            "[intl_san]," +
                                                            "[credit_card_no]," +
                                                            "[credit_card_type]," +
                                                            "[credit_card_name]," +
                                                            "[credit_card_expiration_date]," +
                                                            "[last_check_number]," +
                                                            "[last_check_amount]," +
                                                            "[last_check_date]," +
                                                            "[receivable_group_id]," +
                                                            "[credit_limit_per_order]," +
                                                            "[open_item_balance_forward]," +
                                                            "[order_acknowledgments]," +
                                                            "[accept_interchangeable_items]," +
                                                            "[bill_to_contact_id]," +
                                                            "[generate_finance_charges]," +
                                                            "[limit_max_shipments_per_order]," +
                                                            "[credit_limit_check_at_shipment]," +
                                                            "[generate_customer_statements]," +
                                                            "[sic_code]," +
                                                            "[minimum_order_dollar_amount]," +
                                                            "[federal_exemption_number]," +
                                                            "[other_exemption_number]," +
                                                            "[automatic_pricing]," +
                                                            "[default_disposition]," +
                                                            "[fc_percentage]," +
                                                            "[fc_grace_days]," +
                                                            "[minimum_finance_charge]," +
                                                            "[fc_cycle]," +
                                                            "[last_fc_date]," +
                                                            "[statement_frequency_id]," +
                                                            "[highest_credit_limit_used]," +
                                                            "[billed_on_gross_net_qty]," +
                                                            "[state_excise_tax_exemption_no]," +
                                                            "[credit_status]," +
                                                            "[deferred_revenue_account_no]," +
                                                            "[override_revenue_by_item]," +
                                                            "[pick_ticket_type]," +
                                                            "[finance_chg_revenue_account_no]," +
                                                            "[finance_charge_ship_to_id]," +
                                                            "[customer_user_1]," +
                                                            "[customer_user_2]," +
                                                            "[customer_user_3]," +
                                                            "[customer_user_4]," +
                                                            "[customer_user_5]," +
                                                            "[customer_user_6]," +
                                                            "[prepay_freight]," +
                                                            "[bill_freight_to_customer]," +
                                                            "[maximum_finance_charge]," +
                                                            "[fc_percentage_or_flat_amount]," +
                                                            "[fc_flat_amount]," +
                                                            "[deposit_amount]," +
                                                            "[order_ack_type]," +
                                                            "[customer_statement_type]," +
                                                            "[currency_id]," +
                                                            "[cust_comm_class_id]," +
                                                            "[trade_discount_based_on]," +
                                                            "[exclude_other_chrgs_for_disc]," +
                                                            "[rebate_class_id]," +
                                                            "[payables_contact_id]," +
                                                            "[duns_number]," +
                                                            "[default_inv_delivery]," +
                                                            "[default_stmt_delivery]," +
                                                            "[default_ordack_delivery]," +
                                                            "[authorized_reseller]," +
                                                            "[po_required]," +
                                                            "[custom_pricing_factor1]," +
                                                            "[custom_pricing_factor2]," +
                                                            "[send_late_notices]," +
                                                            "[late_notice_day_of_month]," +
                                                            "[last_notice_date]," +
                                                            "[chrg_minimum_order_fee]," +
                                                            "[license_number]," +
                                                            "[license_expiration_date]) VALUES " +
                                                              "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                th + "," +
                                                                "'" + taxableflag + "'," +
                                                                "NULL," +
                                                                "0," +
                                                                "0," +
                                                                "1," +
                                                                "NULL," +
                                                                "'" + tl + "'," +
                                                                "'" + @do + "'," +
                                                                "'" + ti + "'," +
                                                                "'" + tj + "'," +
                                                                "'" + tk + "'," +
                                                                "'N'," +
                                                                "GETDATE()," +
                                                                "GETDATE()," +
                                                                "'TELRETIA'," +
                                                                "'" + th + "'," +
                                                                "'" + tm + "'," +
                                                                "'" + tn + "'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'N'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'P'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "0," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "0," +
                                                                "'O'," +
                                                                "'N'," +
                                                                "'N'," +
                                                                "NULL," +
                                                                "'N'," +
                                                                "0," +
                                                                "'N'," +
                                                                "'Y'," +
                                                                "NULL," +
                                                                "0," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'Y'," +
                                                                "'N'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "0," +
                                                                "'G'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'" + to + "'," +
                                                                "'N'," +
                                                                "5," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'N'," +
                                                                "'Y'," +
                                                                "NULL," +
                                                                "'P'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "6," +
                                                                "10," +
                                                                "1," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'P'," +
                                                                "'P'," +
                                                                "'P'," +
                                                                "'N'," +
                                                                "'N'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'N'," +
                                                                "10," +
                                                                "NULL," +
                                                                "'N'," +
                                                                "NULL," +
                                                                "NULL)";
                                    // For WPS this replaces the statement built just above. The
                                    // only difference is that ts fills
                                    // finance_chg_revenue_account_no.
                                    if (carillonOrder.Department.AccountNo == "WPS")
                                    {
                                        command.CommandText = "INSERT INTO dbo.customer " +
                                                                "([company_id], " +
                                                                "[customer_id]," +
                                                                "[taxable_flag]," +
                                                                "[resale_certificate]," +
                                                                "[credit_limit]," +
                                                                "[credit_limit_used]," +
                                                                "[terms_id]," +
                                                                "[salesrep_id]," +
                                                                "[ar_account_no]," +
                                                                "[revenue_account_no]," +
                                                                "[cos_account_no]," +
                                                                "[allowed_account_no]," +
                                                                "[terms_account_no]," +
                                                                "[delete_flag]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[customer_id_string]," +
                                                                "[freight_account_no]," +
                                                                "[brokerage_account_no]," +
                                                                "[class_1id]," +
                                                                "[class_2id]," +
                                                                "[class_3id]," +
                                                                "[class_4id]," +
                                                                "[class_5id]," +
                                                                "[trade_percent_disc]," +
                                                                "[accept_partial_orders]," +
                                                                "[acceptable_wait_time]," +
                                                                "[price_file_id]," +
                                                                "[edi_or_paper]," +
                                                                "[security_info]," +
                                                                "[interchg_receiver_id]," +
                                                                "[intl_san]," +
                                                                "[credit_card_no]," +
                                                                "[credit_card_type]," +
                                                                "[credit_card_name]," +
                                                                "[credit_card_expiration_date]," +
                                                                "[last_check_number]," +
                                                                "[last_check_amount]," +
                                                                "[last_check_date]," +
                                                                "[receivable_group_id]," +
                                                                "[credit_limit_per_order]," +
                                                                "[open_item_balance_forward]," +
                                                                "[order_acknowledgments]," +
                                                                "[accept_interchangeable_items]," +
                                                                "[bill_to_contact_id]," +
                                                                "[generate_finance_charges]," +
                                                                "[limit_max_shipments_per_order]," +
                                                                "[credit_limit_check_at_shipment]," +
                                                                "[generate_customer_statements]," +
                                                                "[sic_code]," +
                                                                "[minimum_order_dollar_amount]," +
                                                                "[federal_exemption_number]," +
                                                                "[other_exemption_number]," +
                                                                "[automatic_pricing]," +
                                                                "[default_disposition]," +
                                                                "[fc_percentage]," +
                                                                "[fc_grace_days]," +
                                                                "[minimum_finance_charge]," +
                                                                "[fc_cycle]," +
                                                                "[last_fc_date]," +
                                                                "[statement_frequency_id]," +
                                                                "[highest_credit_limit_used]," +
                                                                "[billed_on_gross_net_qty]," +
                                                                "[state_excise_tax_exemption_no]," +
                                                                "[credit_status]," +
                                                                "[deferred_revenue_account_no]," +
                                                                "[override_revenue_by_item]," +
                                                                "[pick_ticket_type]," +
                                                                "[finance_chg_revenue_account_no]," +
                                                                "[finance_charge_ship_to_id]," +
                                                                "[customer_user_1]," +
                                                                "[customer_user_2]," +
                                                                "[customer_user_3]," +
                                                                "[customer_user_4]," +
                                                                "[customer_user_5]," +
                                                                "[customer_user_6]," +
                                                                "[prepay_freight]," +
                                                                "[bill_freight_to_customer]," +
                                                                "[maximum_finance_charge]," +
                                                                "[fc_percentage_or_flat_amount]," +
                                                                "[fc_flat_amount]," +
                                                                "[deposit_amount]," +
                                                                "[order_ack_type]," +
                                                                "[customer_statement_type]," +
                                                                "[currency_id]," +
                                                                "[cust_comm_class_id]," +
                                                                "[trade_discount_based_on]," +
                                                                "[exclude_other_chrgs_for_disc]," +
                                                                "[rebate_class_id]," +
                                                                "[payables_contact_id]," +
                                                                "[duns_number]," +
                                                                "[default_inv_delivery]," +
                                                                "[default_stmt_delivery]," +
                                                                "[default_ordack_delivery]," +
                                                                "[authorized_reseller]," +
                                                                "[po_required]," +
                                                                "[custom_pricing_factor1]," +
                                                                "[custom_pricing_factor2]," +
                                                                "[send_late_notices]," +
                                                                "[late_notice_day_of_month]," +
                                                                "[last_notice_date]," +
                                                                "[chrg_minimum_order_fee]," +
                                                                "[license_number]," +
                                                                "[license_expiration_date]) VALUES " +
                                                              "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                th + "," +
                                                                "'" + taxableflag + "'," +
                                                                "NULL," +
                                                                "0," +
                                                                "0," +
                                                                "1," +
                                                                "NULL," +
                                                                "'" + tl + "'," +
                                                                "'" + @do + "'," +
                                                                "'" + ti + "'," +
                                                                "'" + tj + "'," +
                                                                "'" + tk + "'," +
                                                                "'N'," +
                                                                "GETDATE()," +
                                                                "GETDATE()," +
                                                                "'TELRETIA'," +
                                                                "'" + th + "'," +
                                                                "'" + tm + "'," +
                                                                "'" + tn + "'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'N'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'P'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "0," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "0," +
                                                                "'O'," +
                                                                "'N'," +
                                                                "'N'," +
                                                                "NULL," +
                                                                "'N'," +
                                                                "0," +
                                                                "'N'," +
                                                                "'Y'," +
                                                                "NULL," +
                                                                "0," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'Y'," +
                                                                "'N'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "0," +
                                                                "'G'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'" + to + "'," +
                                                                "'N'," +
                                                                "5," +
                                                                "'" + ts + "'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'N'," +
                                                                "'Y'," +
                                                                "NULL," +
                                                                "'P'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "6," +
                                                                "10," +
                                                                "1," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'P'," +
                                                                "'P'," +
                                                                "'P'," +
                                                                "'N'," +
                                                                "'N'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'N'," +
                                                                "10," +
                                                                "NULL," +
                                                                "'N'," +
                                                                "NULL," +
                                                                "NULL)";
                                    }
                                    // END OF if (carillonOrder.Department.AccountNo == "WPS")
                                    try
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                    catch (Exception ex)
                                    {
                                        // Sale-path failures are only logged. CarillonOK is not
                                        // cleared, so Notes2 is left untouched on this path.
                                        tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                        tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                    }
                                    #endregion

                                    // Create ship to
                                    command.CommandText = "INSERT INTO [Carillon].[dbo].[ship_to] " +
                                                                    "([company_id]," +
                                                                    "[ship_to_id]," +
                                                                    "[customer_id]," +
                                                                    "[default_branch]," +
                                                                    "[federal_exemption_number]," +
                                                                    "[state_exemption_number]," +
                                                                    "[other_exemption_number]," +
                                                                    "[price_file_id]," +
                                                                    "[preferred_location_id]," +
                                                                    "[default_ship_time]," +
                                                                    "[default_carrier_id]," +
                                                                    "[fob]," +
                                                                    "[delivery_instructions]," +
                                                                    "[morning_beg_delivery]," +
                                                                    "[morning_end_delivery]," +
                                                                    "[evening_beg_delivery]," +
                                                                    "[evening_end_delivery]," +
                                                                    "[route]," +
                                                                    "[accept_partial_orders]," +
                                                                    "[acceptable_wait_time]," +
                                                                    "[class1_id]," +
                                                                    "[class2_id]," +
                                                                    "[class3_id]," +
                                                                    "[class4_id]," +
                                                                    "[class5_id]," +
                                                                    "[packing_basis]," +
                                                                    "[date_created]," +
                                                                    "[date_last_modified]," +
                                                                    "[last_maintained_by]," +
                                                                    "[delete_flag]," +
                                                                    "[terms_id]," +
                                                                    "[invoice_type]," +
                                                                    "[billed_on_gross_net_qty]," +
                                                                    "[state_excise_tax_exemption_no]," +
                                                                    "[pick_ticket_type]," +
                                                                    "[order_ack_type]," +
                                                                    "[split_id]," +
                                                                    "[default_pricefile_id]," +
                                                                    "[ship_blind]," +
                                                                    "[default_inv_delivery]," +
                                                                    "[default_stmt_delivery]," +
                                                                    "[default_ordack_delivery]," +
                                                                    "[bill_to_contact_id]," +
                                                                    "[authorized_reseller]," +
                                                                    "[quick_sale_eligible]," +
                                                                    "[quick_sale_expiration_date]," +
                                                                    "[duty_free]," +
                                                                    "[duty_free_destination_id]) VALUES " +
                                                                 "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                    th + "," +
                                                                    th + "," +
                                                                    "'10'," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    x + "," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "'Origin'," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "'N'," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "'Partial'," +
                                                                    "GETDATE()," +
                                                                    "GETDATE()," +
                                                                    "'TELRETIA'," +
                                                                    "'N'," +
                                                                    "1," +
                                                                    "'0'," +
                                                                    "'G'," +
                                                                    "NULL," +
                                                                    "'5'," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "NULL," +
                                                                    "'N'," +
                                                                    "'P'," +
                                                                    "'P'," +
                                                                    "'P'," +
                                                                    "NULL," +
                                                                    "'N'," +
                                                                    "'N'," +
                                                                    "NULL," +
                                                                    "'N'," +
                                                                    "NULL)";
                                    try
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                    catch (Exception ex)
                                    {
                                        tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                        tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                    }
                                    dataReader.Close();
                                    #endregion
                                }
                                else
                                    dataReader.Close();
                            }
                            #endregion
                            #region Else Create address
                            // Create new address
                            else
                            {
                                dataReader.Close();
                                // In this branch the ADDR and CNTCT counters are read inside the
                                // inserts and bumped only after both inserts. The address id and
                                // the contact's address_id therefore come from the same counter
                                // value.
                                command.CommandText = "INSERT INTO dbo.address " +
                                                       "([id]," +
                                                        "[address_id_string]," +
                                                        "[delete_flag]," +
                                                        "[date_created]," +
                                                        "[date_last_modified]," +
                                                        "[last_maintained_by]," +
                                                        "[mail_address1]," +
                                                        "[mail_address2]," +
                                                        "[mail_city]," +
                                                        "[mail_state]," +
                                                        "[mail_postal_code]," +
                                                        "[mail_country]," +
                                                        "[name]," +
                                                        "[address_name]," +
                                                        "[phys_county]) Values " +
                                                  "((SELECT counter_no FROM dbo.Counter WHERE id = 'ADDR')," +
                                                        "(SELECT counter_no FROM dbo.Counter WHERE id = 'ADDR')," +
                                                        "'N'," +
                                                        "GETDATE()," +
                                                        "GETDATE()," +
                                                        "'TELRETIA'," +
                                                        "'" + SqlText(carillonOrder.Supplier.Address1) + "'," +
                                                        "'" + SqlText(carillonOrder.Supplier.Address2) + "'," +
                                                        "'" + SqlText(carillonOrder.Supplier.PostOffice) + "'," +
                                                        "'" + SqlText(carillonOrder.Supplier.State) + "'," +
                                                        "'" + SqlText(carillonOrder.Supplier.PostCode.Code) + "'," +
                                                        "'USA'," +
                                                        "'" + carillonOrder.Supplier.Name.Replace(",", " ").Replace("'", "''") + "'," +
                                                        "'" + carillonOrder.Supplier.Name.Replace(",", " ").Replace("'", "''") + "'," +
                                                        "'" + SqlText(de) + "')";
                                try
                                {
                                    command.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                }

                                #region Create Contact
                                if (carillonOrder.Supplier.DateOfBirth == DateTime.MinValue)
                                {
                                    command.CommandText = "INSERT INTO dbo.contacts " +
                                                                        "([id]," +
                                                                        "[address_id]," +
                                                                        "[first_name]," +
                                                                        "[last_name]," +
                                                                        "[date_created]," +
                                                                        "[date_last_modified]," +
                                                                        "[last_maintained_by]," +
                                                                        "[delete_flag]," +
                                                                        "[direct_phone]," +
                                                                        "[direct_fax]," +
                                                                        "[email_address]," +
                                                                        "[birthday]," +
                                                                        "[drivers_license]," +
                                                                        "[license_file_name]," +
                                                                        "[upper_combined_name]) Values " +
                                                                  "((SELECT counter_no FROM dbo.counter WHERE id = 'CNTCT')," +
                                                                        "(SELECT counter_no FROM dbo.Counter WHERE id = 'ADDR')," +
                                                                        "'" + carillonOrder.Supplier.FirstName.Replace(",", " ").Replace("'", "''") + "'," +
                                                                        "'" + carillonOrder.Supplier.LastName.Replace(",", " ").Replace("'", "''") + "'," +
                                                                        "GETDATE()," +
                                                                        "GETDATE()," +
                                                                        "'TELRETIA'," +
                                                                        "'N'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.Tel1) + "'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.Fax1) + "'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.Email) + "'," +
                                                                        "GETDATE()," +
                                                                        "'" + SqlText(carillonOrder.Supplier.DriversLicenseNbr) + "'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.DriversLicense) + "'," +
                                                                        "'" + carillonOrder.Supplier.LastName.Replace(",", " ").Replace("'", "''") + ", " + carillonOrder.Supplier.FirstName.Replace(",", " ").Replace("'", "''") + " " + SqlText(carillonOrder.Supplier.MiddleName) + "')";
                                }
                                else
                                {
                                    command.CommandText = "INSERT INTO dbo.contacts " +
                                                                        "([id]," +
                                                                        "[address_id]," +
                                                                        "[first_name]," +
                                                                        "[last_name]," +
                                                                        "[date_created]," +
                                                                        "[date_last_modified]," +
                                                                        "[last_maintained_by]," +
                                                                        "[delete_flag]," +
                                                                        "[direct_phone]," +
                                                                        "[direct_fax]," +
                                                                        "[email_address]," +
                                                                        "[birthday]," +
                                                                        "[drivers_license]," +
                                                                        "[license_file_name]," +
                                                                        "[upper_combined_name]) Values " +
                                                                  "((SELECT counter_no FROM dbo.counter WHERE id = 'CNTCT')," +
                                                                        "(SELECT counter_no FROM dbo.Counter WHERE id = 'ADDR')," +
                                                                        "'" + carillonOrder.Supplier.FirstName.Replace(",", " ").Replace("'", "''") + "'," +
                                                                        "'" + carillonOrder.Supplier.LastName.Replace(",", " ").Replace("'", "''") + "'," +
                                                                        "GETDATE()," +
                                                                        "GETDATE()," +
                                                                        "'TELRETIA'," +
                                                                        "'N'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.Tel1) + "'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.Fax1) + "'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.Email) + "'," +
                                                                        "'" + carillonOrder.Supplier.DateOfBirth + "'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.DriversLicenseNbr) + "'," +
                                                                        "'" + SqlText(carillonOrder.Supplier.DriversLicense) + "'," +
                                                                        "'" + carillonOrder.Supplier.LastName.Replace(",", " ").Replace("'", "''") + ", " + carillonOrder.Supplier.FirstName.Replace(",", " ").Replace("'", "''") + " " + SqlText(carillonOrder.Supplier.MiddleName) + "')";
                                }
                                try
                                {
                                    command.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                }
                                // From here on the new address id is counter_no - 1, which is why
                                // the customer and ship-to inserts subtract one.
                                command.CommandText = "UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'ADDR'";
                                command.ExecuteNonQuery();
                                command.CommandText = "UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'CNTCT'";
                                command.ExecuteNonQuery();
                                #endregion
                                // Same tax flag rule as for an existing address without a
                                // customer.
                                string taxableflag = string.Empty;
                                #region Create Customer

                                // Create Customer
                                if (carillonOrder.Supplier.TaxExempt)
                                    taxableflag = "N";
                                else
                                    taxableflag = "Y";

                                command.CommandText = "INSERT INTO dbo.customer " +
                                                        "([company_id], " +
                                                        "[customer_id]," +
                                                        "[taxable_flag]," +
                                                        "[resale_certificate]," +
                                                        "[credit_limit]," +
                                                        "[credit_limit_used]," +
                                                        "[terms_id]," +
                                                        "[salesrep_id]," +
                                                        "[ar_account_no]," +
                                                        "[revenue_account_no]," +
                                                        "[cos_account_no]," +
                                                        "[allowed_account_no]," +
                                                        "[terms_account_no]," +
                                                        "[delete_flag]," +
                                                        "[date_created]," +
                                                        "[date_last_modified]," +
                                                        "[last_maintained_by]," +
                                                        "[customer_id_string]," +
                                                        "[freight_account_no]," +
                                                        "[brokerage_account_no]," +
                                                        "[class_1id]," +
                                                        "[class_2id]," +
                                                        "[class_3id]," +
                                                        "[class_4id]," +
                                                        "[class_5id]," +
                                                        "[trade_percent_disc]," +
                                                        "[accept_partial_orders]," +
                                                        "[acceptable_wait_time]," +
                                                        "[price_file_id]," +
                                                        "[edi_or_paper]," +
                                                        "[security_info]," +
                                                        "[interchg_receiver_id]," +
                                                        "[intl_san]," +
                                                        "[credit_card_no]," +
                                                        "[credit_card_type]," +
                                                        "[credit_card_name]," +
                                                        "[credit_card_expiration_date]," +
                                                        "[last_check_number]," +
                                                        "[last_check_amount]," +
                                                        "[last_check_date]," +
                                                        "[receivable_group_id]," +
                                                        "[credit_limit_per_order]," +
                                                        "[open_item_balance_forward]," +
                                                        "[order_acknowledgments]," +
                                                        "[accept_interchangeable_items]," +
                                                        "[bill_to_contact_id]," +
                                                        "[generate_finance_charges]," +
                                                        "[limit_max_shipments_per_order]," +
                                                        "[credit_limit_check_at_shipment]," +
                                                        "[generate_customer_statements]," +
                                                        "[sic_code]," +
                                                        "[minimum_order_dollar_amount]," +
                                                        "[federal_exemption_number]," +
                                                        "[other_exemption_number]," +
                                                        "[automatic_pricing]," +
                                                        "[default_disposition]," +
                                                        "[fc_percentage]," +
                                                        "[fc_grace_days]," +
                                                        "[minimum_finance_charge]," +
                                                        "[fc_cycle]," +
                                                        "[last_fc_date]," +
                                                        "[statement_frequency_id]," +
                                                        "[highest_credit_limit_used]," +
                                                        "[billed_on_gross_net_qty]," +
                                                        "[state_excise_tax_exemption_no]," +
                                                        "[credit_status]," +
                                                        "[deferred_revenue_account_no]," +
                                                        "[override_revenue_by_item]," +
                                                        "[pick_ticket_type]," +
                                                        "[finance_chg_revenue_account_no]," +
                                                        "[finance_charge_ship_to_id]," +
                                                        "[customer_user_1]," +
                                                        "[customer_user_2]," +
                                                        "[customer_user_3]," +
                                                        "[customer_user_4]," +
                                                        "[customer_user_5]," +
                                                        "[customer_user_6]," +
                                                        "[prepay_freight]," +
                                                        "[bill_freight_to_customer]," +
                                                        "[maximum_finance_charge]," +
                                                        "[fc_percentage_or_flat_amount]," +
                                                        "[fc_flat_amount]," +
                                                        "[deposit_amount]," +
                                                        "[order_ack_type]," +
                                                        "[customer_statement_type]," +
                                                        "[currency_id]," +
                                                        "[cust_comm_class_id]," +
                                                        "[trade_discount_based_on]," +
                                                        "[exclude_other_chrgs_for_disc]," +
                                                        "[rebate_class_id]," +
                                                        "[payables_contact_id]," +
                                                        "[duns_number]," +
                                                        "[default_inv_delivery]," +
                                                        "[default_stmt_delivery]," +
                                                        "[default_ordack_delivery]," +
                                                        "[authorized_reseller]," +
                                                        "[po_required]," +
                                                        "[custom_pricing_factor1]," +
                                                        "[custom_pricing_factor2]," +
                                                        "[send_late_notices]," +
                                                        "[late_notice_day_of_month]," +
                                                        "[last_notice_date]," +
                                                        "[chrg_minimum_order_fee]," +
                                                        "[license_number]," +
                                                        "[license_expiration_date]) VALUES " +
                                                          "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                            "(SELECT counter_no-1 FROM dbo.Counter WHERE id = 'ADDR')," +
                                                            "'" + taxableflag + "'," +
                                                            "NULL," +
                                                            "0," +
                                                            "0," +
                                                            "1," +
                                                            "NULL," +
                                                            "'" + tl + "'," +
                                                            "'" + @do + "'," +
                                                            "'" + ti + "'," +
                                                            "'" + tj + "'," +
                                                            "'" + tk + "'," +
                                                            "'N'," +
                                                            "GETDATE()," +
                                                            "GETDATE()," +
                                                            "'TELRETIA'," +
                                                            "(SELECT counter_no-1 FROM dbo.Counter WHERE id = 'ADDR')," +
                                                            "'" + tm + "'," +
                                                            "'" + tn + "'," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "'N'," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "'P'," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "0," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "0," +
                                                            "'O'," +
                                                            "'N'," +
                                                            "'N'," +
                                                            "NULL," +
                                                            "'N'," +
                                                            "0," +
                                                            "'N'," +
                                                            "'Y'," +
                                                            "NULL," +
                                                            "0," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "'Y'," +
                                                            "'N'," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "0," +
                                                            "'G'," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "'" + to + "'," +
                                                            "'N'," +
                                                            "5," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "'N'," +
                                                            "'Y'," +
                                                            "NULL," +
                                                            "'P'," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "6," +
                                                            "10," +
                                                            "1," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "'P'," +
                                                            "'P'," +
                                                            "'P'," +
                                                            "'N'," +
                                                            "'N'," +
                                                            "NULL," +
                                                            "NULL," +
                                                            "'N'," +
                                                            "10," +
                                                            "NULL," +
                                                            "'N'," +
                                                            "NULL," +
                                                            "NULL)";
                                try
                                {
                                    command.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                }
                                #endregion
                                #region Create Ship To
                                command.CommandText = "INSERT INTO [dbo].[ship_to] " +
                                                                "([company_id]," +
                                                                "[ship_to_id]," +
                                                                "[customer_id]," +
                                                                "[default_branch]," +
                                                                "[federal_exemption_number]," +
                                                                "[state_exemption_number]," +
                                                                "[other_exemption_number]," +
                                                                "[price_file_id]," +
                                                                "[preferred_location_id]," +
                                                                "[default_ship_time]," +
                                                                "[default_carrier_id]," +
                                                                "[fob]," +
                                                                "[delivery_instructions]," +
                                                                "[morning_beg_delivery]," +
                                                                "[morning_end_delivery]," +
                                                                "[evening_beg_delivery]," +
                                                                "[evening_end_delivery]," +
                                                                "[route]," +
                                                                "[accept_partial_orders]," +
                                                                "[acceptable_wait_time]," +
                                                                "[class1_id]," +
                                                                "[class2_id]," +
                                                                "[class3_id]," +
                                                                "[class4_id]," +
                                                                "[class5_id]," +
                                                                "[packing_basis]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[delete_flag]," +
                                                                "[terms_id]," +
                                                                "[invoice_type]," +
                                                                "[billed_on_gross_net_qty]," +
                                                                "[state_excise_tax_exemption_no]," +
                                                                "[pick_ticket_type]," +
                                                                "[order_ack_type]," +
                                                                "[split_id]," +
                                                                "[default_pricefile_id]," +
                                                                "[ship_blind]," +
                                                                "[default_inv_delivery]," +
                                                                "[default_stmt_delivery]," +
                                                                "[default_ordack_delivery]," +
                                                                "[bill_to_contact_id]," +
                                                                "[authorized_reseller]," +
                                                                "[quick_sale_eligible]," +
                                                                "[quick_sale_expiration_date]," +
                                                                "[duty_free]," +
                                                                "[duty_free_destination_id]) VALUES " +
                                                             "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                "(SELECT counter_no-1 FROM dbo.Counter WHERE id = 'ADDR')," +
                                                                "(SELECT counter_no-1 FROM dbo.Counter WHERE id = 'ADDR')," +
                                                                "'10'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                x + "," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'Origin'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'N'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'Partial'," +
                                                                "GETDATE()," +
                                                                "GETDATE()," +
                                                                "'TELRETIA'," +
                                                                "'N'," +
                                                                "1," +
                                                                "'0'," +
                                                                "'G'," +
                                                                "NULL," +
                                                                "'5'," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "NULL," +
                                                                "'N'," +
                                                                "'P'," +
                                                                "'P'," +
                                                                "'P'," +
                                                                "NULL," +
                                                                "'N'," +
                                                                "'N'," +
                                                                "NULL," +
                                                                "'N'," +
                                                                "NULL)";
                                try
                                {
                                    command.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                }
                                #endregion
                                // th is reread as the highest address id, expected to be the row
                                // inserted above. A concurrent insert by another client would make
                                // it a different row.
                                command.CommandText = "SELECT * FROM dbo.address ORDER BY ID DESC";
                                dataReader = command.ExecuteReader();
                                dataReader.Read();
                                th = dataReader[0].ToString();
                                dataReader.Close();
                            }
                            #endregion
                            #endregion

                            foreach (OrderLine ol in carillonOrder.Lines)
                            {
                                // qty holds qty_on_hand for this item at location x. It is zero
                                // when inv_loc has no row, and in that case the line is skipped
                                // silently.
                                decimal qty = 0;
                                if (!ol.IsDeleted)
                                {
                                    // CHECK QTY ON HAND
                                    if (ol.Product.AccountNo != string.Empty)
                                        command.CommandText = "SELECT qty_on_hand FROM dbo.inv_loc WHERE company_id = '" + SqlText(carillonOrder.Department.AccountNo) + "' AND location_id = '" + x + "' AND item_id = '" + SqlText(ol.Product.AccountNo) + "'";
                                    // RefNo
                                    else
                                        command.CommandText = "SELECT qty_on_hand FROM dbo.inv_loc WHERE company_id = '" + SqlText(carillonOrder.Department.AccountNo) + "' AND location_id = '" + x + "' AND item_id = '" + SqlText(ol.Product.RefNo) + "'";

                                    dataReader = command.ExecuteReader();
                                    if (dataReader.HasRows)
                                    {
                                        dataReader.Read();
                                        qty = Convert.ToDecimal(dataReader[0]);
                                        dataReader.Close();
                                        // Items with an AccountNo skip the stock check. Items
                                        // exported by RefNo must have strictly more on hand than
                                        // Net, otherwise the user gets a message.
                                        if ((qty > ol.Net) || (ol.Product.AccountNo != string.Empty))
                                        {
                                            // GET Layers
                                            if (ol.Product.AccountNo != string.Empty)
                                                command.CommandText = "SELECT * FROM fifo_layers WHERE item_id = '" + SqlText(ol.Product.AccountNo) + "' AND company_id = '" + SqlText(carillonOrder.Department.AccountNo) + "' AND location_id = '" + x + "' AND complete = 'N' ORDER by date_received";
                                            // RefNo
                                            else
                                                command.CommandText = "SELECT * FROM fifo_layers WHERE item_id = '" + SqlText(ol.Product.RefNo) + "' AND company_id = '" + SqlText(carillonOrder.Department.AccountNo) + "' AND location_id = '" + x + "' AND complete = 'N' ORDER by date_received";

                                            dataReader = command.ExecuteReader();
                                            int layerNumber = 0;
                                            decimal layer;
                                            decimal Net;

                                            // FIFO layers are drawn down only for RefNo items. For
                                            // AccountNo items tt and layerNumber keep their
                                            // earlier values, which start at 0.
                                            if ((dataReader.HasRows) && (ol.Product.AccountNo == string.Empty))
                                            {
                                                bool moveNext = true;
                                                Net = ol.Net;
                                                layer = 0;
                                                // Counted lines use M3stk instead of Net for the
                                                // drawdown.
                                                if (ol.M3stk > 0)
                                                    Net = ol.M3stk;

                                                // The UPDATE statements are collected into one batch
                                                // and run once, after the reader is closed.
                                                command.CommandText = string.Empty;
                                                // Consumes open layers oldest first until one layer
                                                // is larger than what is left. Example: layers 300
                                                // and 500, need 600. The first layer closes and 300
                                                // remains; the second drops to 200. A layer exactly
                                                // equal to the remainder is closed and the loop
                                                // reads the next layer.
                                                while (moveNext && dataReader.Read())
                                                {
                                                    layer = Convert.ToDecimal(dataReader["fifo_layer_qty"]);
                                                    layerNumber = Convert.ToInt32(dataReader["fifo_layer_number"]);
                                                    // tt ends as the cost of the last layer touched, and
                                                    // that single cost is used for the whole line below.
                                                    tt = Convert.ToDecimal(dataReader["cost"]);

                                                    if (layer > Net)
                                                    {
                                                        dataReader.Close();
                                                        command.CommandText += "UPDATE dbo.fifo_layers SET fifo_layer_qty = fifo_layer_qty - " + Net.ToString() + " WHERE fifo_layer_number = " + layerNumber.ToString() + ";";
                                                        moveNext = false;
                                                    }
                                                    else
                                                    {
                                                        command.CommandText += "UPDATE dbo.fifo_layers SET fifo_layer_qty = 0, complete = 'Y', period_completed = '" + r + "', year_completed = '" + s + "' WHERE fifo_layer_number = " + layerNumber.ToString() + ";";
                                                        Net -= Convert.ToDecimal(dataReader["fifo_layer_qty"]);
                                                    }
                                                }
                                                dataReader.Close();
                                                #region Inventory Update FIFO
                                                try
                                                {
                                                    command.ExecuteNonQuery();
                                                }
                                                catch (Exception ex)
                                                {
                                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                                    tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                                }
                                                #endregion
                                            }
                                            dataReader.Close();
                                            #region Inventory Created
                                            // A sale posts a negative quantity, -Net, at cost tt
                                            // and sales price ProdUnitPrice. document_no is the
                                            // invoice number tg.
                                            if (ol.Product.AccountNo != string.Empty)
                                                command.CommandText = "INSERT INTO dbo.inv_tran " +
                                                                        "([item_id]," +
                                                                        "[location_id]," +
                                                                        "[trans_date]," +
                                                                        "[trans_time]," +
                                                                        "[trans_type]," +
                                                                        "[trans_ref_no]," +
                                                                        "[quantity]," +
                                                                        "[unit_cost_amt]," +
                                                                        "[unit_sales_amt]," +
                                                                        "[serial_no]," +
                                                                        "[document_no]," +
                                                                        "[customer_id]," +
                                                                        "[company_id]," +
                                                                        "[reason_id]," +
                                                                        "[vouch_flag]," +
                                                                        "[freight]," +
                                                                        "[pack_size]," +
                                                                        "[pack_quantity]," +
                                                                        "[transaction_number]," +
                                                                        "[period]," +
                                                                        "[year_for_period]," +
                                                                        "[on_hand_before_trans]," +
                                                                        "[allocated_before_trans]," +
                                                                        "[backordered_before_trans]," +
                                                                        "[on_po_before_trans]," +
                                                                        "[in_transit_before_trans]," +
                                                                        "[date_created]," +
                                                                        "[date_last_modified]," +
                                                                        "[last_maintained_by]," +
                                                                        "[carrier_tracking_no]," +
                                                                        "[approved]," +
                                                                        "[sub_document_no]," +
                                                                        "[qty_allocated]," +
                                                                        "[qty_on_bo]," +
                                                                        "[qty_on_po]," +
                                                                        "[qty_in_transit]," +
                                                                        "[transfer_location_id]," +
                                                                        "[supplier_id]," +
                                                                        "[pack_id]," +
                                                                        "[line_no]," +
                                                                        "[unit_id]," +
                                                                        "[qty_remaining]," +
                                                                        "[complete]," +
                                                                        "[create_rebate_consignment]," +
                                                                        "[consignment_voucher_no]," +
                                                                        "[rebate_invoice_no]," +
                                                                        "[rebate_type]) VALUES " +
                                                                      "('" + SqlText(ol.Product.AccountNo) + "'," +
                                                                        "" + x + "," +
                                                                        "GETDATE(), GETDATE()," +
                                                                        "'FC'," +
                                                                        "(SELECT counter_no FROM dbo.counter WHERE id = 'IVREF')," +
                                                                        "" + ol.Net * -1 + "," +
                                                                        "" + tt + "," +
                                                                        "" + ol.ProdUnitPrice + "," +
                                                                        "''," +
                                                                        "" + tg + "," +
                                                                        "NULL," +
                                                                        "'" + SqlText(ol.Order.Department.AccountNo) + "'," +
                                                                        "NULL," +
                                                                        "'N'," +
                                                                        "0," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "(SELECT counter_no FROM dbo.counter WHERE id = 'IVREF')," +
                                                                        "" + r + "," +
                                                                        "" + s + "," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "GETDATE()," + "GETDATE()," +
                                                                        "'TELRETIA'," +
                                                                        "NULL," +
                                                                        "'Y'," +
                                                                        "1," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "1," +
                                                                        "'" + SqlText(ol.Product.Unit.Symbol.ToUpper()) + "'," +
                                                                        "NULL," +
                                                                        "'N'," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "'S')";
                                            else
                                                command.CommandText = "INSERT INTO dbo.inv_tran " +
                                                                        "([item_id]," +
                                                                        "[location_id]," +
                                                                        "[trans_date]," +
                                                                        "[trans_time]," +
                                                                        "[trans_type]," +
                                                                        "[trans_ref_no]," +
                                                                        "[quantity]," +
                                                                        "[unit_cost_amt]," +
                                                                        "[unit_sales_amt]," +
                                                                        "[serial_no]," +
                                                                        "[document_no]," +
                                                                        "[customer_id]," +
                                                                        "[company_id]," +
                                                                        "[reason_id]," +
                                                                        "[vouch_flag]," +
                                                                        "[freight]," +
                                                                        "[pack_size]," +
                                                                        "[pack_quantity]," +
                                                                        "[transaction_number]," +
                                                                        "[period]," +
                                                                        "[year_for_period]," +
                                                                        "[on_hand_before_trans]," +
                                                                        "[allocated_before_trans]," +
                                                                        "[backordered_before_trans]," +
                                                                        "[on_po_before_trans]," +
                                                                        "[in_transit_before_trans]," +
                                                                        "[date_created]," +
                                                                        "[date_last_modified]," +
                                                                        "[last_maintained_by]," +
                                                                        "[carrier_tracking_no]," +
                                                                        "[approved]," +
                                                                        "[sub_document_no]," +
                                                                        "[qty_allocated]," +
                                                                        "[qty_on_bo]," +
                                                                        "[qty_on_po]," +
                                                                        "[qty_in_transit]," +
                                                                        "[transfer_location_id]," +
                                                                        "[supplier_id]," +
                                                                        "[pack_id]," +
                                                                        "[line_no]," +
                                                                        "[unit_id]," +
                                                                        "[qty_remaining]," +
                                                                        "[complete]," +
                                                                        "[create_rebate_consignment]," +
                                                                        "[consignment_voucher_no]," +
                                                                        "[rebate_invoice_no]," +
                                                                        "[rebate_type]) VALUES " +
                                                                      "('" + SqlText(ol.Product.RefNo) + "'," +
                                                                        "" + x + "," +
                                                                        "GETDATE(), GETDATE()," +
                                                                        "'FC'," +
                                                                        "(SELECT counter_no FROM dbo.counter WHERE id = 'IVREF')," +
                                                                        "" + ol.Net * -1 + "," +
                                                                        "" + tt + "," +
                                                                        "" + ol.ProdUnitPrice + "," +
                                                                        "''," +
                                                                        "" + tg + "," +
                                                                        "NULL," +
                                                                        "'" + SqlText(ol.Order.Department.AccountNo) + "'," +
                                                                        "NULL," +
                                                                        "'N'," +
                                                                        "0," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "(SELECT counter_no FROM dbo.counter WHERE id = 'IVREF')," +
                                                                        "" + r + "," +
                                                                        "" + s + "," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "GETDATE()," + "GETDATE()," +
                                                                        "'TELRETIA'," +
                                                                        "NULL," +
                                                                        "'Y'," +
                                                                        "1," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "1," +
                                                                        "'" + SqlText(ol.Product.Unit.Symbol.ToUpper()) + "'," +
                                                                        "NULL," +
                                                                        "'N'," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "NULL," +
                                                                        "'S')";
                                            #region Exception check
                                            try
                                            {
                                                command.ExecuteNonQuery();
                                            }
                                            catch (Exception ex)
                                            {
                                                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                            }
                                            #endregion
                                            // The layer transaction records layerNumber, the last
                                            // layer touched, even when several layers were
                                            // consumed.
                                            command.CommandText = "INSERT INTO dbo.fifo_layer_transaction " +
                                                                    "([fifo_transaction_number]," +
                                                                    "[fifo_layer_number]," +
                                                                    "[transaction_number]," +
                                                                    "[period]," +
                                                                    "[year_for_period]," +
                                                                    "[quantity]," +
                                                                    "[cost]," +
                                                                    "[date_created]," +
                                                                    "[date_last_modified]," +
                                                                    "[last_maintained_by]) VALUES (" +
                                                                  "(SELECT counter_no FROM dbo.Counter WHERE id = 'FTRAN')," +
                                                                  "" + layerNumber + "," +
                                                                  "(SELECT counter_no FROM dbo.counter WHERE id = 'IVREF')," +
                                                                  "" + r + "," +
                                                                  "" + s + "," +
                                                                  "" + ol.Net * -1 + "," +
                                                                  "" + tt + "," +
                                                                  "'" + ol.S1_Datetime + "'," +
                                                                  "GETDATE()," +
                                                                  "'TELRETIA')";
                                            #region Exception check
                                            try
                                            {
                                                command.ExecuteNonQuery();
                                            }
                                            catch (Exception ex)
                                            {
                                                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                            }

                                            // IVREF and FTRAN are read inside the inserts and
                                            // bumped only afterwards, so the inv_tran and
                                            // layer-transaction rows share the same numbers.
                                            command.CommandText = "UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'IVREF'";
                                            command.ExecuteNonQuery();
                                            command.CommandText = "UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'FTRAN'";
                                            command.ExecuteNonQuery();
                                            #endregion
                                            #endregion
                                        }
                                        else
                                        {
                                            MessageBox.Show("Not enough QTY on hand for: " + ol.Product.Name + ".  Ticket not sent to Carillon.");
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Not enough QTY on hand!");
                                        }
                                    }
                                    else
                                        dataReader.Close();
                                }
                            }

                            #region Receipt Info from old database
                            // One receipt covers the whole order total. Its transaction number is
                            // the current CHREC value, bumped right after.
                            command.CommandText = "INSERT INTO dbo.cf_receipts " +
                                                    "([company_no]," +
                                                    "[remitter_id]," +
                                                    "[customer_check_number]," +
                                                    "[date_received]," +
                                                    "[period]," +
                                                    "[year_for_period]," +
                                                    "[check_amt]," +
                                                    "[bank_no]," +
                                                    "[receivable_amt]," +
                                                    "[terms_amt]," +
                                                    "[allowed_amt]," +
                                                    "[gl_bank_account_no]," +
                                                    "[ar_account_no]," +
                                                    "[terms_account_no]," +
                                                    "[allowed_account_no]," +
                                                    "[date_created]," +
                                                    "[date_last_modified]," +
                                                    "[last_maintained_by]," +
                                                    "[deposit_number]," +
                                                    "[check_no]," +
                                                    "[approved]," +
                                                    "[cleared_bank]," +
                                                    "[transaction_number]," +
                                                    "[cash_drawer_id]," +
                                                    "[user_id]," +
                                                    "[currency_id]," +
                                                    "[home_currency_amt]," +
                                                    "[statement_cleared_date]) VALUES (" +
                                                    "'" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                    "" + th + "," +
                                                    "NULL," +
                                                    "GETDATE(), " +
                                                    "" + r + "," +
                                                    "" + s + "," +
                                                    "NULL," +
                                                    "NULL," +
                                                    "" + carillonOrder.Lines.TotalOrder() + "," +
                                                    "0," +
                                                    "0," +
                                                    "NULL," +
                                                    "'" + tl + "'," +
                                                    "NULL,NULL," +
                                                    "GETDATE(), GETDATE(),'TELRETIA',NULL,NULL,'Y','N'," +
                                                    "(SELECT counter_no FROM dbo.Counter WHERE id = 'CHREC')," +
                                                    "'" + SqlText(carillonOrder.Department.Remarks) + "'," +
                                                    "'TELRETIA',1," + carillonOrder.Lines.TotalOrder() + ",NULL)";
                            #region Exception check
                            try
                            {
                                command.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                            }
                            command.CommandText = "UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'CHREC'";
                            command.ExecuteNonQuery();
                            #endregion
                            // counter_no - 1 points back to the CHREC number the receipt just
                            // used.
                            command.CommandText = "INSERT INTO dbo.receipts_detail " +
                                                  "([company_no]," +
                                                  "[customer_id]," +
                                                  "[check_no]," +
                                                  "[invoice_no]," +
                                                  "[receivable_amt]," +
                                                  "[terms_amt]," +
                                                  "[allowed_amt]," +
                                                  "[date_created]," +
                                                  "[date_last_modified]," +
                                                  "[last_maintained_by]," +
                                                  "[customer_check_number]," +
                                                  "[remitter_id]," +
                                                  "[ar_account_no]," +
                                                  "[terms_account_no]," +
                                                  "[allowed_account_no]," +
                                                  "[statement_period]," +
                                                  "[statement_year]," +
                                                  "[transaction_number]," +
                                                  "[home_receivable_amt]," +
                                                  "[home_allowed_amt]," +
                                                  "[home_terms_amt]," +
                                                  "[gain_loss_account]," +
                                                  "[gain_loss_amt] ) VALUES (" +
                                                  "'" + SqlText(carillonOrder.Department.AccountNo) + "', " +
                                                  "" + th + ",NULL,'" + tg + "'," +
                                                  "" + carillonOrder.Lines.TotalOrder() + "," +
                                                  "0,0,GETDATE(), GETDATE(),'TELRETIA',NULL," + th + ",'" + tl + "','','',NULL,NULL," +
                                                  "(SELECT counter_no-1 FROM dbo.Counter WHERE id = 'CHREC')," +
                                                  "" + carillonOrder.Lines.TotalOrder() + ",0,0,NULL,0)";
                            #region Exception check
                            try
                            {
                                command.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                            }
                            #endregion
                            // This insert is not wrapped in try/catch, so a failure here ends the
                            // worker. The deposit number is the yyMMdd date, then tp, then
                            // DepRunningNo, for example "yyMMdd-1000-57" for running number 57.
                            command.CommandText = "INSERT INTO dbo.reconcile_deposits " +
                                                    "([company_id]," +
                                                    "[bank_number]," +
                                                    "[deposit_number]," +
                                                    "[date_received]," +
                                                    "[amount_received]," +
                                                    "[cleared_bank]," +
                                                    "[statement_cleared_date]," +
                                                    "[date_created]," +
                                                    "[date_last_modified]," +
                                                    "[last_maintained_by]) VALUES " +
                                                    "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                    "" + tp + "," +
                                                    "'" + DateTime.Now.ToString("yyMMdd") + "-" + tp + "-" + carillonOrder.DepRunningNo + "'," +
                                                    "GETDATE()," +
                                                    "" + carillonOrder.Lines.TotalOrder() + "," +
                                                    "'N'," +
                                                    "NULL," +
                                                    "GETDATE()," +
                                                    "GETDATE()," +
                                                    "'TELRETIA')";
                            command.ExecuteNonQuery();
                            tu = string.Empty;
                            #region Check if there were money given out
                            // The payment method is CHECK when PaymentCheck is set, otherwise
                            // CASH.
                            if (carillonOrder.PaymentCheck)
                                tu = "CHECK";
                            else
                                tu = "CASH";
                            #endregion
                            // transaction_number is one above the highest existing value in the
                            // table. On an empty table the subquery returns NULL.
                            command.CommandText = "INSERT INTO dbo.receipts_payment_method " +
                                                    "([transaction_number]," +
                                                    "[payment_id]," +
                                                    "[amount_received]," +
                                                    "[company_id]," +
                                                    "[bank_number]," +
                                                    "[deposit_number]," +
                                                    "[check_number]," +
                                                    "[credit_card_no]," +
                                                    "[credit_card_type]," +
                                                    "[credit_card_name]," +
                                                    "[credit_card_expiration_date]," +
                                                    "[delete_flag]," +
                                                    "[date_created]," +
                                                    "[date_last_modified]," +
                                                    "[last_maintained_by]," +
                                                    "[sequence_number]," +
                                                    "[gl_bank_account_no]," +
                                                    "[home_amount]) VALUES ((SELECT TOP 1 transaction_number+1 FROM dbo.receipts_payment_method ORDER BY transaction_number DESC),'" +
                                                    "" + tu + "'," +
                                                    "" + carillonOrder.Lines.TotalOrder() + "," +
                                                    "'" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                    "'" + tp + "'," +
                                                    "'" + DateTime.Now.ToString("yyMMdd") + "-" + tp + "-" + carillonOrder.DepRunningNo + "'," +
                                                    "NULL,NULL,NULL,NULL,NULL," +
                                                    "'N'," +
                                                    "GETDATE()," +
                                                    "GETDATE()," +
                                                    "'TELRETIA',1," +
                                                    "'" + di + "'," +
                                                    "" + carillonOrder.Lines.TotalOrder() + ")";
                            #region Exception check
                            try
                            {
                                command.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                            }
                            #endregion
                            // Invoice header for tg, with the supplier used as both bill-to and
                            // ship-to. total_amount and amount_paid are both TotalOrder, and
                            // paid_in_full_flag is 'Y'.
                            command.CommandText = "INSERT INTO [dbo].[invoice_hdr] " +
                                                    "([invoice_no]," +
                                                    "[order_no]," +
                                                    "[order_date]," +
                                                    "[invoice_date]," +
                                                    "[customer_id]," +
                                                    "[bill2_name]," +
                                                    "[bill2_contact]," +
                                                    "[bill2_address1]," +
                                                    "[bill2_address2]," +
                                                    "[bill2_city]," +
                                                    "[bill2_state]," +
                                                    "[bill2_postal_code]," +
                                                    "[ship2_name]," +
                                                    "[ship2_contact]," +
                                                    "[ship2_address1]," +
                                                    "[ship2_address2]," +
                                                    "[ship2_city]," +
                                                    "[ship2_state]," +
                                                    "[ship2_postal_code]," +
                                                    "[carrier_name]," +
                                                    "[fob]," +
                                                    "[terms_desc]," +
                                                    "[po_no]," +
                                                    "[salesrep_id]," +
                                                    "[salesrep_name]," +
                                                    "[brokerage]," +
                                                    "[freight]," +
                                                    "[ar_account_no]," +
                                                    "[gl_freight_account_no]," +
                                                    "[gl_brokerage_account_no]," +
                                                    "[brokerage_amt]," +
                                                    "[period]," +
                                                    "[year_for_period]," +
                                                    "[store_no]," +
                                                    "[invoice_type]," +
                                                    "[ship_to_id]," +
                                                    "[ship_date]," +
                                                    "[total_amount]," +
                                                    "[amount_paid]," +
                                                    "[terms_taken]," +
                                                    "[allowed]," +
                                                    "[paid_in_full_flag]," +
                                                    "[paid_by_check_no]," +
                                                    "[date_paid]," +
                                                    "[print_flag]," +
                                                    "[print_date]," +
                                                    "[company_no]," +
                                                    "[customer_id_number]," +
                                                    "[date_created]," +
                                                    "[date_last_modified]," +
                                                    "[last_maintained_by]," +
                                                    "[printed]," +
                                                    "[printed_date]," +
                                                    "[corp_address_id]," +
                                                    "[shipping_cost]," +
                                                    "[bill2_country]," +
                                                    "[ship2_country]," +
                                                    "[invoice_reference_no]," +
                                                    "[invoice_adjustment_type]," +
                                                    "[invoice_desc]," +
                                                    "[memo_amount]," +
                                                    "[bad_debt_amount]," +
                                                    "[invoice_class]," +
                                                    "[period_fully_paid]," +
                                                    "[year_fully_paid]," +
                                                    "[approved]," +
                                                    "[fc_thru_date]," +
                                                    "[net_due_date]," +
                                                    "[terms_due_date]," +
                                                    "[terms_id]," +
                                                    "[branch_id]," +
                                                    "[cumulative_fc]," +
                                                    "[currency_id]," +
                                                    "[disputed_flag]," +
                                                    "[home_currency_amt]," +
                                                    "[statement_period]," +
                                                    "[statement_year]," +
                                                    "[carrier_tracking_number]," +
                                                    "[invoice_hdr_user_1]," +
                                                    "[invoice_hdr_user_2]," +
                                                    "[invoice_hdr_user_3]," +
                                                    "[invoice_hdr_user_4]," +
                                                    "[invoice_hdr_user_5]," +
                                                    "[invoice_hdr_user_6]," +
                                                    "[prepay_freight]," +
                                                    "[bill_freight_to_customer]," +
                                                    "[code_id]," +
                                                    "[subject_to_finance_charge]," +
                                                    "[notesrec_number]," +
                                                    "[notesrec_ref_number]," +
                                                    "[location_id]," +
                                                    "[remaining_home_amount]," +
                                                    "[rebate_invoice_no]," +
                                                    "[rebate_voucher_no]," +
                                                    "[rebate_receipt_no]," +
                                                    "[transmitted]," +
                                                    "[contact_id]," +
                                                    "[drivers_license]," +
                                                    "[license_file_name]," +
                                                    "[bcd_created]) VALUES ('" + tg + "',NULL,NULL,GETDATE(),'" + th + "','" + SqlText(carillonOrder.SupplierName) + "',NULL,'" + SqlText(carillonOrder.SupplierAddress1) + "','" + SqlText(carillonOrder.SupplierAddress2) + "','" + SqlText(carillonOrder.Supplier.PostOffice) + "','" + SqlText(carillonOrder.Supplier.State) + "','" + SqlText(carillonOrder.Supplier.PostCode.Code) + "','" + SqlText(carillonOrder.SupplierName) + "',NULL,'" + SqlText(carillonOrder.SupplierAddress1) + "','" + SqlText(carillonOrder.SupplierAddress2) + "','" + SqlText(carillonOrder.Supplier.PostOffice) + "','" + SqlText(carillonOrder.Supplier.State) + "','" + SqlText(carillonOrder.Supplier.PostCode.Code) + "',NULL,NULL,'Net 30 days',NULL,'" + tr + "','TELRETIA',0,0,'" + tl + "',NULL,NULL,0," + r + "," + s + ",NULL," +
                                                    "'0','" + th + "',GETDATE()," + carillonOrder.Lines.TotalOrder() + "," + carillonOrder.Lines.TotalOrder() + ",0,0,'Y',NULL,GETDATE(),'N',NULL,'" + SqlText(carillonOrder.Department.AccountNo) + "'," + th + "," +
                                                    "GETDATE(),GETDATE(),'TELRETIA','N',NULL,NULL,0,NULL,NULL," +
                                                    "'" + tg + "','I',NULL,0,0,'FRONT C'," + r + "," + s + ",'Y'," +
                                                    "NULL,GETDATE(),GETDATE(),'1','10',0,1,'N'," + carillonOrder.Lines.TotalOrder() +
                                                    ",NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'N','Y',NULL,'N',NULL,NULL," + x + ",0,NULL,NULL,NULL,NULL,'" + y + "','" + SqlText(carillonOrder.Supplier.DriversLicenseNbr) + "',NULL,NULL)";
                            #region Exception check
                            try
                            {
                                command.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                            }
                            #endregion

                            #region Invoice Line Created
                            // One invoice line per live line. line_no is the weighing number,
                            // which the tax jurisdiction row also uses as its line number.
                            foreach (OrderLine ol in carillonOrder.Lines)
                            {
                                if (!ol.IsDeleted)
                                {
                                    if (ol.Product.AccountNo != string.Empty)
                                        command.CommandText = "INSERT INTO dbo.invoice_line" +
                                                                "([invoice_no]," +
                                                                "[qty_requested]," +
                                                                "[qty_shipped]," +
                                                                "[unit_of_measure]," +
                                                                "[item_id]," +
                                                                "[item_desc]," +
                                                                "[unit_price]," +
                                                                "[extended_price]," +
                                                                "[gl_revenue_account_no]," +
                                                                "[gl_salse_tax_account_no]," +
                                                                "[gl_cogs]," +
                                                                "[gl_inventory]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[order_no]," +
                                                                "[upgrade_desc]," +
                                                                "[trans_ref_no]," +
                                                                "[discount]," +
                                                                "[list_price]," +
                                                                "[tb_fee_type]," +
                                                                "[cogs_amount]," +
                                                                "[qty_backordered]," +
                                                                "[job_id]," +
                                                                "[customer_part_number]," +
                                                                "[company_id]," +
                                                                "[tax_item]," +
                                                                "[pricing_quantity]," +
                                                                "[net_quantity]," +
                                                                "[line_no]," +
                                                                "[sales_cost]," +
                                                                "[commission_cost]," +
                                                                "[other_cost]," +
                                                                "[home_currency_amt]," +
                                                                "[oe_line_number]," +
                                                                "[component_sequence_number]," +
                                                                "[origin_id]," +
                                                                "[origin_name]," +
                                                                "[destination_id]," +
                                                                "[destination_name]," +
                                                                "[ship_date]," +
                                                                "[second_quantity]," +
                                                                "[multiplier]," +
                                                                "[ship_to_id]," +
                                                                "[ship_to_name]," +
                                                                "[ship_to_contact]," +
                                                                "[ship_to_address1]," +
                                                                "[ship_to_address2]," +
                                                                "[ship_to_city]," +
                                                                "[ship_to_state]," +
                                                                "[ship_to_postal_code]," +
                                                                "[ship_to_country]," +
                                                                "[ship_to_contact_id]," +
                                                                "[commission_amount]," +
                                                                "[length_ft]," +
                                                                "[item_length]," +
                                                                "[pieces]," +
                                                                "[line_item_type]," +
                                                                "[subscriber_month]," +
                                                                "[subscriber_year]," +
                                                                "[worktime_units]," +
                                                                "[user_defined1]) VALUES ('" + tg + "',0," + ol.Net +
                                                              ",'" + SqlText(ol.Product.Unit.Symbol) + "'," +
                                                              "'" + SqlText(ol.Product.AccountNo) + "'," +
                                                              "'" + SqlText(ol.Product.Name) + "'," +
                                                              "" + ol.ProdUnitPrice + "," +
                                                              "" + ol.TotalPrice() + "," +
                                                              "'" + SqlText(ol.Product.QBIncomeAccount) + "'," +
                                                              "NULL,'" + SqlText(ol.Product.QBCOGSAccount) + "',NULL,GETDATE(), GETDATE(),'TELRETIA',NULL,NULL,NULL,0,NULL,NULL," +
                                                              "" + ol.TotalCostPrice() + ",NULL,NULL,NULL,'" + SqlText(carillonOrder.Department.AccountNo) + "','N',NULL,NULL," +
                                                              "" + ol.WheighingNo + ",0,0,0," +
                                                              "" + ol.TotalPrice() + ",NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL," +
                                                              "NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL," +
                                                              "NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL)";
                                    // RefNo
                                    else
                                        command.CommandText = "INSERT INTO dbo.invoice_line" +
                                                                "([invoice_no]," +
                                                                "[qty_requested]," +
                                                                "[qty_shipped]," +
                                                                "[unit_of_measure]," +
                                                                "[item_id]," +
                                                                "[item_desc]," +
                                                                "[unit_price]," +
                                                                "[extended_price]," +
                                                                "[gl_revenue_account_no]," +
                                                                "[gl_salse_tax_account_no]," +
                                                                "[gl_cogs]," +
                                                                "[gl_inventory]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[order_no]," +
                                                                "[upgrade_desc]," +
                                                                "[trans_ref_no]," +
                                                                "[discount]," +
                                                                "[list_price]," +
                                                                "[tb_fee_type]," +
                                                                "[cogs_amount]," +
                                                                "[qty_backordered]," +
                                                                "[job_id]," +
                                                                "[customer_part_number]," +
                                                                "[company_id]," +
                                                                "[tax_item]," +
                                                                "[pricing_quantity]," +
                                                                "[net_quantity]," +
                                                                "[line_no]," +
                                                                "[sales_cost]," +
                                                                "[commission_cost]," +
                                                                "[other_cost]," +
                                                                "[home_currency_amt]," +
                                                                "[oe_line_number]," +
                                                                "[component_sequence_number]," +
                                                                "[origin_id]," +
                                                                "[origin_name]," +
                                                                "[destination_id]," +
                                                                "[destination_name]," +
                                                                "[ship_date]," +
                                                                "[second_quantity]," +
                                                                "[multiplier]," +
                                                                "[ship_to_id]," +
                                                                "[ship_to_name]," +
                                                                "[ship_to_contact]," +
                                                                "[ship_to_address1]," +
                                                                "[ship_to_address2]," +
                                                                "[ship_to_city]," +
                                                                "[ship_to_state]," +
                                                                "[ship_to_postal_code]," +
                                                                "[ship_to_country]," +
                                                                "[ship_to_contact_id]," +
                                                                "[commission_amount]," +
                                                                "[length_ft]," +
                                                                "[item_length]," +
                                                                "[pieces]," +
                                                                "[line_item_type]," +
                                                                "[subscriber_month]," +
                                                                "[subscriber_year]," +
                                                                "[worktime_units]," +
                                                                "[user_defined1]) VALUES ('" + tg + "',0," + ol.Net +
                                                              ",'" + SqlText(ol.Product.Unit.Symbol) + "'," +
                                                              "'" + SqlText(ol.Product.RefNo) + "'," +
                                                              "'" + SqlText(ol.Product.Name) + "'," +
                                                              "" + ol.ProdUnitPrice + "," +
                                                              "" + ol.TotalPrice() + "," +
                                                              "'" + SqlText(ol.Product.QBIncomeAccount) + "'," +
                                                              "NULL,'" + SqlText(ol.Product.QBCOGSAccount) + "',NULL,GETDATE(), GETDATE(),'TELRETIA',NULL,NULL,NULL,0,NULL,NULL," +
                                                              "" + ol.TotalCostPrice() + ",NULL,NULL,NULL,'" + SqlText(carillonOrder.Department.AccountNo) + "','N',NULL,NULL," +
                                                              "" + ol.WheighingNo + ",0,0,0," +
                                                              "" + ol.TotalPrice() + ",NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL," +
                                                              "NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL," +
                                                              "NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL)";
                                    #region Exception check
                                    try
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                    catch (Exception ex)
                                    {
                                        tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                        tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                    }
                                    #endregion
                                    if (ol.TotalVAT() > 0)
                                    {
                                        // The tax jurisdiction is picked from the income account's
                                        // last two digits: 10 gives WF, 15 gives GR, 16 gives BG,
                                        // 17 gives BR, and anything else gives WF.
                                        if (ol.Product.QBIncomeAccount.EndsWith("10"))
                                            tq = "WF";
                                        else if (ol.Product.QBIncomeAccount.EndsWith("15"))
                                            tq = "GR";
                                        else if (ol.Product.QBIncomeAccount.EndsWith("16"))
                                            tq = "BG";
                                        else if (ol.Product.QBIncomeAccount.EndsWith("17"))
                                            tq = "BR";
                                        else
                                            tq = "WF";
                                        command.CommandText = "INSERT INTO dbo.invoice_line_jurisdiction" +
                                                                "([invoice_number]," +
                                                                "[line_number]," +
                                                                "[jurisdiction_id]," +
                                                                "[taxable_amount]," +
                                                                "[tax_amount]," +
                                                                "[original_calc_tax]," +
                                                                "[taxable]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[delete_flag]," +
                                                                "[non_taxable_equiv_units]," +
                                                                "[equiv_units_shipped]," +
                                                                "[home_tax_amount]) VALUES ('" + tg + "'," +
                                                              "" + ol.WheighingNo + ",'" + tq + "'," +
                                                              "" + ol.TotalPrice() + "," +
                                                              "" + ol.TotalVAT() + "," +
                                                              "" + ol.TotalVAT() + "," +
                                                              "'Y',GETDATE(), GETDATE(),'TELRETIA','N',0," +
                                                              "" + ol.Net + "," +
                                                              "NULL)";
                                        #region Exception check
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion
                                    }
                                }
                            }
                            #endregion

                            #region GL Create
                            // Each line reads the GL counter inside its inserts and bumps it once
                            // at the end, so all rows of one line share a number and the next line
                            // gets the next one.
                            foreach (OrderLine ol in carillonOrder.Lines)
                            {
                                if (!ol.IsDeleted)
                                {
                                    if (ol.Product.AccountNo == string.Empty)
                                    {
                                        #region Inventroy GL Transactions for RefNo Products
                                        // RefNo items post cost of goods from FIFO cost: COGS gets
                                        // plus Net*tt and income gets minus Net*tt. With Net 600
                                        // and tt 0.25 that is 150 and -150.
                                        command.CommandText = "INSERT INTO dbo.gl " +
                                                                "([company_no]," +
                                                                "[account_number]," +
                                                                "[period]," +
                                                                "[year_for_period]," +
                                                                "[journal_id]," +
                                                                "[amount]," +
                                                                "[source]," +
                                                                "[description]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[currency_id]," +
                                                                "[foreign_amount]," +
                                                                "[passcode]," +
                                                                "[transaction_date]," +
                                                                "[transaction_number]," +
                                                                "[approved]," +
                                                                "[sequence_number]," +
                                                                "[job_id]," +
                                                                "[encumbered_amount]," +
                                                                "[foreign_encumbered_amount]," +
                                                                "[update_avg_daily_acct_balance]," +
                                                                "[period_cleared]," +
                                                                "[year_cleared]," +
                                                                "[date_cleared]) VALUES " +
                                                              "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                "'" + SqlText(ol.Product.QBCOGSAccount) + "'," +
                                                                "" + r + "," +
                                                                "" + s + "," +
                                                                "'SJ'," +
                                                                "" + ol.Net * tt + "," +
                                                                "'" + tg + "'," +
                                                                "'" + SqlText(carillonOrder.SupplierName) + "'," +
                                                                "GETDATE(), GETDATE(),'TELRETIA'," +
                                                                "1," +
                                                                "" + ol.Net * tt + "," +
                                                                "NULL," +
                                                                "GETDATE()," +
                                                                "(SELECT counter_no FROM dbo.counter WHERE id ='GL')," +
                                                                "'Y'," +
                                                                "3,NULL,0,0,'C',NULL,NULL,NULL)";
                                        #region Exception check
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion

                                        command.CommandText = "INSERT INTO dbo.gl " +
                                                                "([company_no]," +
                                                                "[account_number]," +
                                                                "[period]," +
                                                                "[year_for_period]," +
                                                                "[journal_id]," +
                                                                "[amount]," +
                                                                "[source]," +
                                                                "[description]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[currency_id]," +
                                                                "[foreign_amount]," +
                                                                "[passcode]," +
                                                                "[transaction_date]," +
                                                                "[transaction_number]," +
                                                                "[approved]," +
                                                                "[sequence_number]," +
                                                                "[job_id]," +
                                                                "[encumbered_amount]," +
                                                                "[foreign_encumbered_amount]," +
                                                                "[update_avg_daily_acct_balance]," +
                                                                "[period_cleared]," +
                                                                "[year_cleared]," +
                                                                "[date_cleared]) VALUES " +
                                                              "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                "'" + SqlText(ol.Product.QBIncomeAccount) + "'," +
                                                                "" + r + "," +
                                                                "" + s + "," +
                                                                "'SJ'," +
                                                                "" + (ol.Net * tt) * -1 + "," +
                                                                "'" + tg + "'," +
                                                                "'" + SqlText(carillonOrder.SupplierName) + "'," +
                                                                "GETDATE(), GETDATE(),'TELRETIA'," +
                                                                "1," +
                                                                "" + (ol.Net * tt) * -1 + "," +
                                                                "NULL," +
                                                                "GETDATE()," +
                                                                "(SELECT counter_no FROM dbo.counter WHERE id ='GL')," +
                                                                "'Y'," +
                                                                "2,NULL,0,0,'C',NULL,NULL,NULL)";

                                        #region Exception check
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion

                                        #region GL VAT Invoice Account:
                                        // VAT goes to account 247010 as a negative amount, only
                                        // when the line has a VAT rate.
                                        if (ol.VATPercent > 0)
                                        {
                                            command.CommandText = "INSERT INTO dbo.gl " +
                                                                    "([company_no]," +
                                                                    "[account_number]," +
                                                                    "[period]," +
                                                                    "[year_for_period]," +
                                                                    "[journal_id]," +
                                                                    "[amount]," +
                                                                    "[source]," +
                                                                    "[description]," +
                                                                    "[date_created]," +
                                                                    "[date_last_modified]," +
                                                                    "[last_maintained_by]," +
                                                                    "[currency_id]," +
                                                                    "[foreign_amount]," +
                                                                    "[passcode]," +
                                                                    "[transaction_date]," +
                                                                    "[transaction_number]," +
                                                                    "[approved]," +
                                                                    "[sequence_number]," +
                                                                    "[job_id]," +
                                                                    "[encumbered_amount]," +
                                                                    "[foreign_encumbered_amount]," +
                                                                    "[update_avg_daily_acct_balance]," +
                                                                    "[period_cleared]," +
                                                                    "[year_cleared]," +
                                                                    "[date_cleared]) VALUES " +
                                                                  "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                    "'247010'," +
                                                                    "" + r + "," +
                                                                    "" + s + "," +
                                                                    "'SJ'," +
                                                                    "" + ol.TotalVAT() * -1 + "," +
                                                                    "'" + tg + "'," +
                                                                    "'" + SqlText(carillonOrder.SupplierName) + "'," +
                                                                    "GETDATE(), GETDATE(),'TELRETIA'," +
                                                                    "1," +
                                                                    "" + ol.TotalVAT() * -1 + "," +
                                                                    "NULL," +
                                                                    "GETDATE()," +
                                                                    "(SELECT counter_no FROM dbo.counter WHERE id ='GL')," +
                                                                    "'Y'," +
                                                                    "4,NULL,0,0,'C',NULL,NULL,NULL)";

                                            #region Exception check
                                            try
                                            {
                                                command.ExecuteNonQuery();
                                            }
                                            catch (Exception ex)
                                            {
                                                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                            }
                                            #endregion
                                        }
                                        #endregion

                                        // GL Transactions
                                        command.CommandText = "INSERT INTO dbo.gl " +
                                                                "([company_no]," +
                                                                "[account_number]," +
                                                                "[period]," +
                                                                "[year_for_period]," +
                                                                "[journal_id]," +
                                                                "[amount]," +
                                                                "[source]," +
                                                                "[description]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[currency_id]," +
                                                                "[foreign_amount]," +
                                                                "[passcode]," +
                                                                "[transaction_date]," +
                                                                "[transaction_number]," +
                                                                "[approved]," +
                                                                "[sequence_number]," +
                                                                "[job_id]," +
                                                                "[encumbered_amount]," +
                                                                "[foreign_encumbered_amount]," +
                                                                "[update_avg_daily_acct_balance]," +
                                                                "[period_cleared]," +
                                                                "[year_cleared]," +
                                                                "[date_cleared]) VALUES " +
                                                              "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                "'" + tl + "'," +
                                                                "" + r + "," +
                                                                "" + s + "," +
                                                                "'SJ'," +
                                                                "" + ol.TotalPrice() + "," +
                                                                "'" + tg + "'," +
                                                                "'" + SqlText(carillonOrder.SupplierName) + "'," +
                                                                "GETDATE(), GETDATE(),'TELRETIA'," +
                                                                "1," +
                                                                "" + ol.TotalPrice() + "," +
                                                                "NULL," +
                                                                "GETDATE()," +
                                                                "(SELECT counter_no FROM dbo.counter WHERE id ='GL')," +
                                                                "'Y'," +
                                                                "1,NULL,0,0,'C',NULL,NULL,NULL)";

                                        #region Exception check
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion

                                        command.CommandText = "INSERT INTO dbo.gl " +
                                                                "([company_no]," +
                                                                "[account_number]," +
                                                                "[period]," +
                                                                "[year_for_period]," +
                                                                "[journal_id]," +
                                                                "[amount]," +
                                                                "[source]," +
                                                                "[description]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[currency_id]," +
                                                                "[foreign_amount]," +
                                                                "[passcode]," +
                                                                "[transaction_date]," +
                                                                "[transaction_number]," +
                                                                "[approved]," +
                                                                "[sequence_number]," +
                                                                "[job_id]," +
                                                                "[encumbered_amount]," +
                                                                "[foreign_encumbered_amount]," +
                                                                "[update_avg_daily_acct_balance]," +
                                                                "[period_cleared]," +
                                                                "[year_cleared]," +
                                                                "[date_cleared]) VALUES " +
                                                              "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                "'" + SqlText(ol.Product.QBAssetAccount) + "'," +
                                                                "" + r + "," +
                                                                "" + s + "," +
                                                                "'SJ'," +
                                                                "" + ol.TotalNetPrice() * -1 + "," +
                                                                "'" + tg + "'," +
                                                                "'" + SqlText(carillonOrder.SupplierName) + "'," +
                                                                "GETDATE(), GETDATE(),'TELRETIA'," +
                                                                "1," +
                                                                "" + ol.TotalNetPrice() * -1 + "," +
                                                                "NULL," +
                                                                "GETDATE()," +
                                                                "(SELECT counter_no FROM dbo.counter WHERE id ='GL')," +
                                                                "'Y'," +
                                                                "1,NULL,0,0,'C',NULL,NULL,NULL)";


                                        #region Exception check
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion
                                        // The cash receipt pair moves TotalPrice from the AR
                                        // account tl to the department's cash account dt under journal CR.
                                        // Sequence numbers 9999 and 9998 keep this pair apart from
                                        // the SJ rows.
                                        command.CommandText = "INSERT INTO dbo.gl " +
                                                                "([company_no]," +
                                                                "[account_number]," +
                                                                "[period]," +
                                                                "[year_for_period]," +
                                                                "[journal_id]," +
                                                                "[amount]," +
                                                                "[source]," +
                                                                "[description]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[currency_id]," +
                                                                "[foreign_amount]," +
                                                                "[passcode]," +
                                                                "[transaction_date]," +
                                                                "[transaction_number]," +
                                                                "[approved]," +
                                                                "[sequence_number]," +
                                                                "[job_id]," +
                                                                "[encumbered_amount]," +
                                                                "[foreign_encumbered_amount]," +
                                                                "[update_avg_daily_acct_balance]," +
                                                                "[period_cleared]," +
                                                                "[year_cleared]," +
                                                                "[date_cleared]) VALUES " +
                                                              "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                "'" + dt + "'," +
                                                                "" + r + "," +
                                                                "" + s + "," +
                                                                "'CR'," +
                                                                "" + ol.TotalPrice() + "," +
                                                                "" + tg + "," +
                                                                "'" + SqlText(carillonOrder.SupplierName) + "'," +
                                                                "GETDATE(), GETDATE(),'TELRETIA'," +
                                                                "1," +
                                                                "" + ol.TotalPrice() + "," +
                                                                "NULL," +
                                                                "GETDATE()," +
                                                                "(SELECT counter_no FROM dbo.counter WHERE id ='GL')," +
                                                                "'Y'," +
                                                                "9999,NULL,0,0,'C',NULL,NULL,NULL)";

                                        #region Exception check
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion
                                        command.CommandText = "INSERT INTO dbo.gl " +
                                                                "([company_no]," +
                                                                "[account_number]," +
                                                                "[period]," +
                                                                "[year_for_period]," +
                                                                "[journal_id]," +
                                                                "[amount]," +
                                                                "[source]," +
                                                                "[description]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[currency_id]," +
                                                                "[foreign_amount]," +
                                                                "[passcode]," +
                                                                "[transaction_date]," +
                                                                "[transaction_number]," +
                                                                "[approved]," +
                                                                "[sequence_number]," +
                                                                "[job_id]," +
                                                                "[encumbered_amount]," +
                                                                "[foreign_encumbered_amount]," +
                                                                "[update_avg_daily_acct_balance]," +
                                                                "[period_cleared]," +
                                                                "[year_cleared]," +
                                                                "[date_cleared]) VALUES " +
                                                              "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                "'" + tl + "'," +
                                                                "" + r + "," +
                                                                "" + s + "," +
                                                                "'CR'," +
                                                                "" + ol.TotalPrice() * -1 + "," +
                                                                "" + tg + "," +
                                                                "'" + SqlText(carillonOrder.SupplierName) + "'," +
                                                                "GETDATE(), GETDATE(),'TELRETIA'," +
                                                                "1," +
                                                                "" + ol.TotalPrice() * -1 + "," +
                                                                "NULL," +
                                                                "GETDATE()," +
                                                                "(SELECT counter_no FROM dbo.counter WHERE id ='GL')," +
                                                                "'Y'," +
                                                                "9998,NULL,0,0,'C',NULL,NULL,NULL)";

                                        #region Exception check
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion

                                        // Increment GL
                                        command.CommandText = "UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'GL'";
                                        command.ExecuteNonQuery();
                                        #endregion
                                    }
                                    else
                                    {
                                        #region Inventroy GL Transactions for Actual Products
                                        // AccountNo items post income minus TotalNetPrice and AR
                                        // plus TotalNetPrice, with no COGS or VAT rows.
                                        command.CommandText = "INSERT INTO dbo.gl " +
                                                                "([company_no]," +
                                                                "[account_number]," +
                                                                "[period]," +
                                                                "[year_for_period]," +
                                                                "[journal_id]," +
                                                                "[amount]," +
                                                                "[source]," +
                                                                "[description]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[currency_id]," +
                                                                "[foreign_amount]," +
                                                                "[passcode]," +
                                                                "[transaction_date]," +
                                                                "[transaction_number]," +
                                                                "[approved]," +
                                                                "[sequence_number]," +
                                                                "[job_id]," +
                                                                "[encumbered_amount]," +
                                                                "[foreign_encumbered_amount]," +
                                                                "[update_avg_daily_acct_balance]," +
                                                                "[period_cleared]," +
                                                                "[year_cleared]," +
                                                                "[date_cleared]) VALUES " +
                                                              "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                "'" + SqlText(ol.Product.QBIncomeAccount) + "'," +
                                                                "" + r + "," +
                                                                "" + s + "," +
                                                                "'SJ'," +
                                                                "" + ol.TotalNetPrice() * -1 + "," +
                                                                "'" + tg + "'," +
                                                                "'" + SqlText(carillonOrder.SupplierName) + "'," +
                                                                "GETDATE(), GETDATE(),'TELRETIA'," +
                                                                "1," +
                                                                "" + ol.TotalNetPrice() * -1 + "," +
                                                                "NULL," +
                                                                "GETDATE()," +
                                                                "(SELECT counter_no FROM dbo.counter WHERE id ='GL')," +
                                                                "'Y'," +
                                                                "1,NULL,0,0,'C',NULL,NULL,NULL)";
                                        #region Exception check
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion

                                        command.CommandText = "INSERT INTO dbo.gl " +
                                                                "([company_no]," +
                                                                "[account_number]," +
                                                                "[period]," +
                                                                "[year_for_period]," +
                                                                "[journal_id]," +
                                                                "[amount]," +
                                                                "[source]," +
                                                                "[description]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[currency_id]," +
                                                                "[foreign_amount]," +
                                                                "[passcode]," +
                                                                "[transaction_date]," +
                                                                "[transaction_number]," +
                                                                "[approved]," +
                                                                "[sequence_number]," +
                                                                "[job_id]," +
                                                                "[encumbered_amount]," +
                                                                "[foreign_encumbered_amount]," +
                                                                "[update_avg_daily_acct_balance]," +
                                                                "[period_cleared]," +
                                                                "[year_cleared]," +
                                                                "[date_cleared]) VALUES " +
                                                              "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                "'" + tl + "'," +
                                                                "" + r + "," +
                                                                "" + s + "," +
                                                                "'SJ'," +
                                                                "" + ol.TotalNetPrice() + "," +
                                                                "'" + tg + "'," +
                                                                "'" + SqlText(carillonOrder.SupplierName) + "'," +
                                                                "GETDATE(), GETDATE(),'TELRETIA'," +
                                                                "1," +
                                                                "" + ol.TotalNetPrice() + "," +
                                                                "NULL," +
                                                                "GETDATE()," +
                                                                "(SELECT counter_no FROM dbo.counter WHERE id ='GL')," +
                                                                "'Y'," +
                                                                "1,NULL,0,0,'C',NULL,NULL,NULL)";
                                        #region Exception check
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion

                                        command.CommandText = "INSERT INTO dbo.gl " +
                                                                "([company_no]," +
                                                                "[account_number]," +
                                                                "[period]," +
                                                                "[year_for_period]," +
                                                                "[journal_id]," +
                                                                "[amount]," +
                                                                "[source]," +
                                                                "[description]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[currency_id]," +
                                                                "[foreign_amount]," +
                                                                "[passcode]," +
                                                                "[transaction_date]," +
                                                                "[transaction_number]," +
                                                                "[approved]," +
                                                                "[sequence_number]," +
                                                                "[job_id]," +
                                                                "[encumbered_amount]," +
                                                                "[foreign_encumbered_amount]," +
                                                                "[update_avg_daily_acct_balance]," +
                                                                "[period_cleared]," +
                                                                "[year_cleared]," +
                                                                "[date_cleared]) VALUES " +
                                                              "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                "'" + dt + "'," +
                                                                "" + r + "," +
                                                                "" + s + "," +
                                                                "'CR'," +
                                                                "" + ol.TotalPrice() + "," +
                                                                "" + tg + "," +
                                                                "'" + SqlText(carillonOrder.SupplierName) + "'," +
                                                                "GETDATE(), GETDATE(),'TELRETIA'," +
                                                                "1," +
                                                                "" + ol.TotalPrice() + "," +
                                                                "NULL," +
                                                                "GETDATE()," +
                                                                "(SELECT counter_no FROM dbo.counter WHERE id ='GL')," +
                                                                "'Y'," +
                                                                "9999,NULL,0,0,'C',NULL,NULL,NULL)";

                                        #region Exception check
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion

                                        command.CommandText = "INSERT INTO dbo.gl " +
                                                                "([company_no]," +
                                                                "[account_number]," +
                                                                "[period]," +
                                                                "[year_for_period]," +
                                                                "[journal_id]," +
                                                                "[amount]," +
                                                                "[source]," +
                                                                "[description]," +
                                                                "[date_created]," +
                                                                "[date_last_modified]," +
                                                                "[last_maintained_by]," +
                                                                "[currency_id]," +
                                                                "[foreign_amount]," +
                                                                "[passcode]," +
                                                                "[transaction_date]," +
                                                                "[transaction_number]," +
                                                                "[approved]," +
                                                                "[sequence_number]," +
                                                                "[job_id]," +
                                                                "[encumbered_amount]," +
                                                                "[foreign_encumbered_amount]," +
                                                                "[update_avg_daily_acct_balance]," +
                                                                "[period_cleared]," +
                                                                "[year_cleared]," +
                                                                "[date_cleared]) VALUES " +
                                                              "('" + SqlText(carillonOrder.Department.AccountNo) + "'," +
                                                                "'" + tl + "'," +
                                                                "" + r + "," +
                                                                "" + s + "," +
                                                                "'CR'," +
                                                                "" + ol.TotalPrice() * -1 + "," +
                                                                "" + tg + "," +
                                                                "'" + SqlText(carillonOrder.SupplierName) + "'," +
                                                                "GETDATE(), GETDATE(),'TELRETIA'," +
                                                                "1," +
                                                                "" + ol.TotalPrice() * -1 + "," +
                                                                "NULL," +
                                                                "GETDATE()," +
                                                                "(SELECT counter_no FROM dbo.counter WHERE id ='GL')," +
                                                                "'Y'," +
                                                                "9998,NULL,0,0,'C',NULL,NULL,NULL)";

                                        #region Exception check
                                        try
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Error - " + ex.Message);
                                            tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Query - " + command.CommandText);
                                        }
                                        #endregion
                                        // Increment GL
                                        command.CommandText = "UPDATE dbo.Counter SET counter_no = counter_no + 1 WHERE id = 'GL'";
                                        command.ExecuteNonQuery();
                                        #endregion
                                    }
                                }
                            }
                            #endregion
                        #endregion
                        }
                        // ERROR INFORMATION A ; PERIOD CASH DRAWER OR ACCT No MAY NOT BE OPEN
                    }
                    else
                    {
                        // Reached when the period query returned a row but no period covers today.
                        MessageBox.Show("Carillon Error: Period not open!");
                        tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Period not open!");
                    }
                }
                #endregion
            }
            else
            {
                MessageBox.Show("Carillon Error: Period not open!");
                tw.WriteLine(DateTime.Now.ToString() + ": [" + carillonOrder.DepRunningNo + "] Period not open!");
            }

            }
            finally
            {
            // The log is closed before the connection. An error closing the connection is only
            // shown to the user.
            tw.Close();
            #region Exception check
            try
            {
                connection.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            #endregion
            }
            #endregion
        }
        #endregion
    }
}
