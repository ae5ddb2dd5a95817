/*
 * Turns the template variables of a printed ticket into text for one order. Controller splits each
 * dotted name and sends the field name to the method for its group, which reads the order, the
 * line being printed, global settings or the database. The result then passes through
 * FormatVariable to be cut, padded or run through a formula. The total variables first query the
 * IDs of matching orders, join them with Set_sOrderIDS into an IN list, sum line weights and
 * amounts through DBAccess, scale weights with ConvertTNet and round. The order is fixed at
 * construction, while the line number and the caller's logo array change with every call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors.Properties;
using static TelreTia.Common.AppManagement.ManagerLibrary;
using TelreTia.Common.Tools;

namespace TelreTia.Common.Editors.Classes
{
    /// <summary>
    /// One instance serves one order. Controller is called once per template variable and may be
    /// given a different line each time, while the order from the constructor stays the same for
    /// every call and every group method reads it.
    /// </summary>
    internal class VariableToTextConverterUS
    {
        #region Fields (5)

        /// <summary>
        /// Shared collection reused by the "ordercount" project variable. Its criteria are replaced
        /// on each use, so the count never carries over from an earlier call.
        /// </summary>
        private GenericCollection orders = new GenericCollection("Orders");
        /// <summary>
        /// The order behind every variable. Group methods read its header, parties, project and
        /// lines. The total methods take its department, client, project, vehicle, times and first
        /// line as filters for their database queries.
        /// </summary>
        private TelreTia.Common.BusinessObjects.Order m_Order;
        private OrderLine m_OrderLine = null;
        /// <summary>
        /// Set at the start of every Controller call and read only by the linenumber field. It
        /// therefore holds the number given to the most recent call, not a position worked out from
        /// the order's lines, and it keeps that value between calls.
        /// </summary>
        private int OrderLineNumber = 0;
        /// <summary>
        /// Number pattern for weights. The decimals follow the default unit setting. For example, 2
        /// decimals gives "###,###,##0.00" and prints 12345.6 as "12,345.60". With 0 decimals no
        /// point is added, and 12345.6 prints as "12,346". The pattern is built once per instance.
        /// </summary>
        private string weightsFormat = "###,###,##0" + (EDLibrary.DefaultUnitDecimals > 0 ? "." : string.Empty) + new string('0', EDLibrary.DefaultUnitDecimals);

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// The order supplies all header, party and project data. The line given here is kept, but
        /// Controller works with the line passed on each call instead.
        /// </summary>
        public VariableToTextConverterUS(TelreTia.Common.BusinessObjects.Order order, OrderLine orderLine)
        {
            // Nothing is loaded or checked here. Values are read from the order, or fetched from
            // the database, only when a variable is resolved, so the order must already carry its
            // department, parties, project and lines by the time Controller runs.
            m_Order = order;
            m_OrderLine = orderLine;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Resolves one template variable to its final text. temp[0] is a dotted name whose second
        /// part selects the group and third part the field, for example "X.Order.TicketNo". The
        /// first part is not read. A name with fewer than three parts makes the indexing throw.
        /// </summary>
        public string Controller(string[] temp, OrderLine m_OrderLine, int orderlineNumber, ref string[] logo)
        {
            // Starts empty so the logo group and any unrecognised group still hand a string to
            // FormatVariable, which then pads it to the requested width like any other value.
            string output = string.Empty;
            // The line number is stored in a field because OrderLineVariables reads it for
            // "linenumber" rather than receiving it as a parameter.
            OrderLineNumber = orderlineNumber;
            // The parameter hides the field of the same name. A null line falls back to the
            // order's first line, so the order must have at least one line.
            if (m_OrderLine == null) m_OrderLine = m_Order.Lines[0];

            // Only temp[0] is split; the other entries of temp hold the layout settings read later
            // by FormatVariable and setLogo. Parts after the third are ignored, so
            // "X.Order.TicketNo.Extra" still resolves TicketNo, while a name with no dot at all
            // fails when str[1] is read.
            string[] str = temp[0].Split('.');

            // Group names are compared in lower case, so template casing does not matter. Field
            // names are lowered again inside each group method.
            switch (str[1].ToLower())
            {
                // The lowered second part must equal a label exactly, so a plural or misspelt
                // group such as "X.Departments.Name" falls through to the default warning and
                // prints empty.
                case "department":
                    output = DepartmentVariables(str[2], m_OrderLine);
                    break;
                case "order":
                    output = OrderVariables(str[2], m_OrderLine);
                    break;
                case "orderline":
                    // Order-line fields are the only group that reads the line number stored
                    // above, through their linenumber field.
                    output = OrderLineVariables(str[2], m_OrderLine);
                    break;
                case "client":
                    output = ClientVariables(str[2], m_OrderLine);
                    break;
                case "supplier":
                    output = SupplierVariables(str[2], m_OrderLine);
                    break;
                case "hauler":
                    output = HaulerVariables(str[2], m_OrderLine);
                    break;
                case "project":
                    // Project fields include an order count and two quantity figures that run
                    // database queries each time they are resolved.
                    output = ProjectVariables(str[2], m_OrderLine);
                    break;
                case "vehicle":
                    output = VehicleVariables(str[2], m_OrderLine);
                    break;
                case "product":
                    // Product fields follow the resolved line, so when Controller is given no line
                    // they describe the product of the order's first line.
                    output = ProductVariables(str[2], m_OrderLine);
                    break;
                case "farm":
                    output = FarmVariables(str[2], m_OrderLine);
                    break;
                case "storage":
                    // Storage fields also follow the resolved line, reading its Storage record
                    // and, for availablebushel, its product's pounds per bushel.
                    output = StorageVariables(str[2], m_OrderLine);
                    break;
                case "custom":
                    output = CustomVariables(str[2], m_OrderLine);
                    break;
                case "dailytotal":
                    // Daily totals receive no line at all. Their product filters always come from
                    // the order's first line, so a ticket that prints several lines shows the same
                    // product totals beside each of them.
                    output = DailyTotalsVariables(str[2]);
                    break;
                case "misc":
                    output = MiscVariables(str[2], m_OrderLine);
                    break;
                // A logo variable yields no text. It records its settings into the caller's logo
                // array, and the empty output still goes through FormatVariable and may be padded.
                case "logo":
                    // The whole temp array is handed over, not only the split name, because
                    // setLogo copies its first six entries, layout settings included, into the
                    // caller's array.
                    setLogo(temp, ref logo);
                    break;
                default:
                    // An unknown group shows a warning box and then prints an empty string padded
                    // to the requested width. Printing carries on rather than stopping.
                    MessageBox.Show("Could not map \"" + temp[0] + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
           
            // Non-breaking spaces are turned into ordinary spaces before padding and cutting. That
            // way a value containing them measures and aligns the same as plain text.
            return FormatVariable(output.Replace('\xA0', ' '), temp);
        }

        /// <summary>
        /// Scales a summed net weight into the unit printed on totals, depending on the current
        /// measurement unit. Pounds divide by 2204.6, so 4409.2 becomes 2. Centner is left
        /// unchanged. Kilograms and grams divide by the unit's factor. Any other unit divides by
        /// 2000, so 4000 becomes 2.
        /// </summary>
        public void ConvertTNet(ref decimal tNet)
        {
            // The unit is read from the global current unit on every call, so changing that
            // setting between two prints changes the scale of every total that passes through
            // here, including the delivered figure used by the used-and-left summary.
            switch (BOLibrary.CurrentMU.ID)
            {
                case (int)EDLibrary.MeasurementUnits.Pounds: tNet = tNet / 2204.6m; break;
                // Centner totals are not scaled at all, so they print in the unit the weights are
                // stored in.
                case (int)EDLibrary.MeasurementUnits.Centner: break;
                // Kilograms and grams divide by the factor held on the unit record. For example,
                // with a factor of 1000, 2500 becomes 2.5. A factor of 0 makes the decimal
                // division throw.
                case (int)EDLibrary.MeasurementUnits.Kilograms: tNet = tNet / BOLibrary.CurrentMU.Factor; break;
                case (int)EDLibrary.MeasurementUnits.Grams: tNet = tNet / BOLibrary.CurrentMU.Factor; break;
                // The default covers every unit not listed above. For example, 3000 becomes 1.5.
                default: tNet = tNet / 2000; break;
            }
        }

        /// <summary>
        /// Resolves the "custom" group: fixed wording chosen by project type, Custom2 or product
        /// name, and pieces or price figures derived from the line. Entries read
        /// m_Order.Project.ProjectType, m_OrderLine.Product, m_OrderLine.ProductName or
        /// m_Order.Custom2 directly, so the record an entry reads must be set when that entry is
        /// printed.
        /// </summary>
        private string CustomVariables(string var, OrderLine m_OrderLine)
        {
            string output = string.Empty;

            // Field names are lowered before matching, so every case label here and in the other
            // group methods must be written in lower case to be matched.
            switch (var.ToLower())
            {
                // The certification wording prints only for projects of type "BMT". Other projects
                // get empty lines, so the template can keep the slots permanently.
                case "selrilin.1":
                    {
                        // BMT certification
                        output = (m_Order.Project.ProjectType.Name == "BMT" ? "BMT - 10.I hereby certify that this shipment of" : string.Empty);
                        break;
                    }
                case "selrilin.2":
                    {
                        // BMT certification
                        output = (m_Order.Project.ProjectType.Name == "BMT" ? "aggregate is from approved Source No 1612 and" : string.Empty);
                        break;
                    }
                case "selrilin.3":
                    {
                        // BMT certification
                        output = (m_Order.Project.ProjectType.Name == "BMT" ? "meets the specifications for this project and" : string.Empty);
                        break;
                    }
                case "selrilin.4":
                    {
                        // BMT certification
                        output = (m_Order.Project.ProjectType.Name == "BMT" ? "the weight shown is true and accurate" : string.Empty);
                        break;
                    }
                case "selrilin.5":
                    {
                        // BMT certification
                        output = (m_Order.Project.ProjectType.Name == "BMT" ? "Weighmaster / Authorized____________________" : string.Empty);
                        break;
                    }
                case "selrilin.6":
                    {
                        // BMT certification
                        output = (m_Order.Project.ProjectType.Name == "BMT" ? "Signature: " : string.Empty);
                        break;
                    }
                // These lines print only when Custom2 equals the exact code shown. The comparison
                // is case-sensitive.
                case "lorrevan.1":
                    {
                        // Custom2 is already text, so ToString returns the same string, and a null
                        // Custom2 would throw here. The else branch makes the line print empty for
                        // every other code.
                        if (m_Order.Custom2.ToString() == "GA-7") output = "GA CONCRETE SAND: GADOT 137F CONCRETE SAND";
                        else output = "";
                        break;
                    }
                case "lorrevan.2":
                    {
                        // Only the exact code "GA-8" prints this line; "GA-7" and the combined
                        // "FL/GA-7" leave it empty.
                        if (m_Order.Custom2.ToString() == "GA-8") output = "GA CONCRETE SAND: GADOT 204F CONCRETE SAND";
                        else output = "";
                        break;
                    }
                // With the combined code, the text depends on the exact product name. An unmatched
                // product still gets the GA line.
                case "lorrevan.3":
                    {
                        if (m_Order.Custom2.ToString() == "FL/GA-7")
                        {
                            // Product names are compared exactly, including case and spacing, so a
                            // product whose name differs in any character takes the last branch.
                            // The "\n" makes the first two branches print two lines within one
                            // variable, and a max length set in the template can cut the second
                            // line.
                            if (m_OrderLine.Product.Name == "CONCRETE SAND-PLANT 7")
                                output = "FL CONCRETE SAND: CERT for FDOT CONCRETE SAND F01" + "\n" + "GA CONCRETE SAND: GADOT 137F CONCRETE SAND";
                            else if (m_OrderLine.Product.Name == "MASONARY SAND-PLANT 7")
                                output = "FL MASONARY SAND: CERT for FDOT MASONARY SAND F05" + "\n" + "GA CONCRETE SAND: GADOT 137F CONCRETE SAND";
                            else
                                output = "GA CONCRETE SAND: GADOT 137F CONCRETE SAND";
                        }
                        else output = "";
                        break;
                    }
                case "lorrevan.4":
                    {
                        // When Custom2 is not "FL" no branch assigns, so the empty string set at
                        // the start of the method is returned. That is the same result the
                        // explicit else gives in lorrevan.3.
                        if (m_Order.Custom2.ToString() == "FL")
                        {
                            if (m_OrderLine.Product.Name == "CONCRETE SAND-PLANT 7")
                                output = "FL CONCRETE SAND: CERT for FDOT CONCRETE SAND F01";
                            else if (m_OrderLine.Product.Name == "MASONARY SAND-PLANT 7")
                                output = "FL MASONARY SAND: CERT for FDOT MASONARY SAND F05";
                            else
                                output = "";
                        }
                        break;
                    }
                // Takes the text before the first hyphen. For example, "ABC-57" gives "ABC". No
                // hyphen, or a hyphen in the first position, leaves the output empty.
                case "calreza.1":
                    {
                        int ind = m_OrderLine.ProductName.IndexOf('-');
                        if (ind > 0)
                        {
                            output = m_OrderLine.ProductName.ToString().Substring(0, ind);
                        }
                        break;
                    }
                // Takes the text after the last hyphen. For example, "ABC-57" gives "57". With no
                // hyphen, LastIndexOf returns -1, so the whole name is printed.
                case "calreza.2":
                    {
                        // A trailing hyphen, as in "ABC-", gives an empty result because the start
                        // index then equals the length of the name. A name with several hyphens,
                        // such as "A-B-C", gives "C".
                        output = m_OrderLine.ProductName.Substring((m_OrderLine.ProductName.LastIndexOf('-') + 1));
                        break;
                    }
                // Custom2 must be a number in the current culture, or decimal.Parse throws. For
                // example, 500.00 net minus "120" gives 380.00.
                case "calreza.3":
                    {
                        // An empty Custom2 leaves the output blank instead of reaching
                        // decimal.Parse. The total net price covers every line of the order, not
                        // only the line being printed, and the difference prints without the price
                        // switch.
                        if (m_Order.Custom2.ToString() != "")
                            if (m_Order.Custom2.ToString() != null)
                                if (m_Order.Custom2.ToString() != String.Empty)
                                    output = (m_Order.Lines.TotalNetPrice() - decimal.Parse(m_Order.Custom2)).ToString("##0.00");
                        break;
                    }
                // Prices at or below 0.9 are multiplied by 2000 before printing. For example, 0.45
                // becomes 900.00, while 12.50 prints as it is.
                case "calreza.4":
                    {
                        // The multiplied price is worked out for every line, but it is printed
                        // only in the low-price branch below.
                        decimal tempUnitPrice = m_OrderLine.ProdUnitPrice * 2000;
                        {
                            // The price is converted to double for the test, so the 0.9 limit is
                            // checked in floating point. A price of exactly 0.90 takes the
                            // multiplied branch and prints 1800.00, while 0.91 prints 0.91.
                            if ((double)m_OrderLine.ProdUnitPrice <= .9)
                            {
                                // Both branches print only when the order or the global setting
                                // allows prices; otherwise the field is empty. "0.00" always shows
                                // two decimals and no thousands separator.
                                output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? tempUnitPrice.ToString("0.00") : string.Empty;
                            }
                            else
                            {
                                output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_OrderLine.ProdUnitPrice.ToString("0.00") : string.Empty;
                            }
                        }
                        break;
                    }
                // Weight-unit merchandise shows converted weight divided by 2000 and rounded to 2
                // decimals. For example, 45000 gives 22.50. Other products show M3Stk. Both carry
                // a unit symbol.
                case "brirario.1":
                    {
                        // decimal.Round here uses its default banker's rounding, unlike most
                        // values in this class, so a converted 45010 gives 22.505, which prints as
                        // 22.50 rather than 22.51. The rounded tons still pass through
                        // weightsFormat, so with 0 unit decimals 22.50 would print as 23.
                        output = (m_OrderLine.Product.Unit.Category == 0 && m_OrderLine.Product.Category == ProductCategory.Merchandise ? decimal.Round(TelreTia.Common.BusinessObjects.BOLibrary.WeightFromDefaultMU(m_OrderLine.Net) /
                                 2000, 2).ToString(weightsFormat) : m_OrderLine.M3stk.ToString("##0.00")) + " " + (m_OrderLine.Product.Unit.Category == 0 ? TelreTia.Common.BusinessObjects.BOLibrary.CurrentMU.Symbol : m_OrderLine.Product.Unit.Symbol);
                        break;
                    }
                default:
                    {
                        // Every group method warns on an unknown field and returns an empty
                        // string.
                        MessageBox.Show("Could not map \"" + var + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }
            // Unmatched fields, and branches that assign nothing, return the empty string set at
            // the start of the method.
            return output;
        }

        /// <summary>
        /// Maps every total variable to one Set method and a key. The key "net", "count", "m3stk"
        /// or "dollar" selects which of the computed figures is returned. The decimal becomes text
        /// in the current culture's default format, so a count prints as a whole number and the
        /// rounded sums show at most two decimals.
        /// </summary>
        private string DailyTotalsVariables(string var)
        {
            string output = string.Empty;

            // Nothing is cached between variables. Each total variable on a ticket reruns its
            // order-ID query and its sums, even when several of them share the same scope and
            // window.
            switch (var.ToLower())
            {
                case "clientdailytotalcount":
                    {
                        output = (SetClientDailyVariables("count")).ToString();
                        break;
                    }
                case "clientdailytotalweight":
                    {
                        output = (SetClientDailyVariables("net")).ToString();
                        break;
                    }
                case "clientdailytotalm3stk":
                    {
                        output = (SetClientDailyVariables("m3stk")).ToString();
                        break;
                    }
                case "clientdailytotaldollar":
                    {
                        output = (SetClientDailyVariables("dollar")).ToString();
                        break;
                    }
                case "clientprojectdailytotalcount":
                    {
                        // Client-and-project counts are orders, while the client-and-product and
                        // project-and-product counts are lines.
                        output = (SetClientProjectDailyVariables("count")).ToString();
                        break;
                    }
                case "clientprojectdailytotalweight":
                    {
                        output = (SetClientProjectDailyVariables("net")).ToString();
                        break;
                    }
                case "clientprojectdailytotalm3stk":
                    {
                        output = (SetClientProjectDailyVariables("m3stk")).ToString();
                        break;
                    }
                case "clientprojectdailytotaldollar":
                    {
                        output = (SetClientProjectDailyVariables("dollar")).ToString();
                        break;
                    }
                case "clientproductdailytotalcount":
                    {
                        output = (SetClientProductDailyVariables("count")).ToString();
                        break;
                    }
                case "clientproductdailytotalweight":
                    {
                        output = (SetClientProductDailyVariables("net")).ToString();
                        break;
                    }
                case "clientproductdailytotalm3stk":
                    {
                        output = (SetClientProductDailyVariables("m3stk")).ToString();
                        break;
                    }
                case "clientproductdailytotaldollar":
                    {
                        output = (SetClientProductDailyVariables("dollar")).ToString();
                        break;
                    }
                case "projectproductclientdailytotalcount":
                    {
                        // The project, product and client names here all call the method that
                        // filters on all three and anchors its window on the finish time.
                        output = (SetProjectProductClientDailyVariables("count")).ToString();
                        break;
                    }
                case "projectproductclientdailytotalweight":
                    {
                        output = (SetProjectProductClientDailyVariables("net")).ToString();
                        break;
                    }
                case "projectproductclientdailytotalm3stk":
                    {
                        output = (SetProjectProductClientDailyVariables("m3stk")).ToString();
                        break;
                    }
                case "projectproductclientdailytotaldollar":
                    {
                        output = (SetProjectProductClientDailyVariables("dollar")).ToString();
                        break;
                    }
                case "projectdailytotalcount":
                    {
                        output = (SetProjectDailyVariables("count")).ToString();
                        break;
                    }
                case "projectdailytotalweight":
                    {
                        output = (SetProjectDailyVariables("net")).ToString();
                        break;
                    }
                case "projectdailytotalm3stk":
                    {
                        output = (SetProjectDailyVariables("m3stk")).ToString();
                        break;
                    }
                case "projectdailytotaldollar":
                    {
                        output = (SetProjectDailyVariables("dollar")).ToString();
                        break;
                    }
                case "projectproductdailytotalcount":
                    {
                        output = (SetProjectProductDailyVariables("count")).ToString();
                        break;
                    }
                case "projectproductdailytotalweight":
                    {
                        output = (SetProjectProductDailyVariables("net")).ToString();
                        break;
                    }
                case "projectproductdailytotalm3stk":
                    {
                        output = (SetProjectProductDailyVariables("m3stk")).ToString();
                        break;
                    }
                case "projectproductdailytotaldollar":
                    {
                        output = (SetProjectProductDailyVariables("dollar")).ToString();
                        break;
                    }
                case "projectallproductdailytotalresults":
                    {
                        // This variable returns a ready text block rather than a number, so it
                        // skips the conversion to text. FormatVariable still applies to the whole
                        // block: a max length shorter than the block cuts it, and the cut can fall
                        // in the middle of a product line.
                        output = (SetProjectAllProductDailyVariables());
                        break;
                    }
                case "productdailytotalcount":
                    {
                        output = (SetProductDailyVariables("count")).ToString();
                        break;
                    }
                case "productdailytotalweight":
                    {
                        output = (SetProductDailyVariables("net")).ToString();
                        break;
                    }
                case "productdailytotalm3stk":
                    {
                        output = (SetProductDailyVariables("m3stk")).ToString();
                        break;
                    }
                case "productdailytotaldollar":
                    {
                        output = (SetProductDailyVariables("dollar")).ToString();
                        break;
                    }
                case "projectvehicledailytotalcount":
                    {
                        // Vehicle totals use the order's vehicle and project together, so another
                        // vehicle on the same project, or this vehicle on another project, is not
                        // counted.
                        output = (SetProjectVehicleDailyVariables("count")).ToString();
                        break;
                    }
                case "projectvehicledailytotalweight":
                    {
                        output = (SetProjectVehicleDailyVariables("net")).ToString();
                        break;
                    }
                case "projectvehicledailytotalm3stk":
                    {
                        output = (SetProjectVehicleDailyVariables("m3stk")).ToString();
                        break;
                    }
                case "projectvehicledailytotaldollar":
                    {
                        output = (SetProjectVehicleDailyVariables("dollar")).ToString();
                        break;
                    }
                case "projecttotalcount":
                    {
                        // Project totals have no date window and cover every order of the project
                        // ever recorded in the department, so they grow with each new ticket.
                        output = (SetProjectTotalVariables("count")).ToString();
                        break;
                    }
                case "projecttotalweight":
                    {
                        output = (SetProjectTotalVariables("net")).ToString();
                        break;
                    }
                case "projecttotalm3stk":
                    {
                        output = (SetProjectTotalVariables("m3stk")).ToString();
                        break;
                    }
                case "projecttotaldollar":
                    {
                        output = (SetProjectTotalVariables("dollar")).ToString();
                        break;
                    }
                case "projectproducttotalcount":
                    {
                        output = (SetProjectProductTotalVariables("count")).ToString();
                        break;
                    }
                case "projectproducttotalweight":
                    {
                        output = (SetProjectProductTotalVariables("net")).ToString();
                        break;
                    }
                case "projectproducttotalm3stk":
                    {
                        output = (SetProjectProductTotalVariables("m3stk")).ToString();
                        break;
                    }
                case "projectproducttotaldollar":
                    {
                        output = (SetProjectProductTotalVariables("dollar")).ToString();
                        break;
                    }
                case "projecttotalusedleft":
                    {
                        // Used-and-left also returns finished text, with its four figures already
                        // labelled and joined.
                        output = (SetProjectTotalUsedLeft());
                        break;
                    }
                default:
                    {
                        MessageBox.Show("Could not map \"" + var + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }

            return output;
        }

        /// <summary>
        /// Department fields come from the order's department, its company and its post code
        /// record.
        /// </summary>
        private string DepartmentVariables(string var, OrderLine m_OrderLine)
        {
            string output = string.Empty;

            switch (var.ToLower())
            {
                // Reads through the department to its company, so both records must be set.
                case "companyname":
                    {
                        output = m_Order.Department.Company.Name;
                        break;
                    }
                case "refno":
                    {
                        output = m_Order.Department.RefNo.ToString();
                        break;
                    }
                case "name":
                    {
                        output = m_Order.Department.Name;
                        break;
                    }
                case "address1":
                    {
                        output = m_Order.Department.Address1;
                        break;
                    }
                case "address2":
                    {
                        output = m_Order.Department.Address2;
                        break;
                    }
                case "zip":
                    {
                        output = m_Order.Department.PostCode.Code;
                        break;
                    }
                case "countyname":
                    {
                        output = m_Order.Department.PostCode.CountyName;
                        break;
                    }
                case "city":
                    {
                        // City is the department's own post office text, while zip and county come
                        // from its post code record.
                        output = m_Order.Department.PostOffice;
                        break;
                    }
                case "state":
                    {
                        output = m_Order.Department.State;
                        break;
                    }
                case "tel1":
                    {
                        output = m_Order.Department.Tel1;
                        break;
                    }
                case "tel2":
                    {
                        output = m_Order.Department.Tel2;
                        break;
                    }
                case "fax1":
                    {
                        output = m_Order.Department.Fax1;
                        break;
                    }
                case "fax2":
                    {
                        output = m_Order.Department.Fax2;
                        break;
                    }
                case "email":
                    {
                        output = m_Order.Department.Email;
                        break;
                    }
                case "web":
                    {
                        output = m_Order.Department.Web;
                        break;
                    }
                case "orgno":
                    {
                        output = m_Order.Department.OrgNo;
                        break;
                    }
                case "lastticketno":
                    {
                        // Prints the department's running counter, which is not necessarily this
                        // order's ticket number; order.ticketno prints the order's own
                        // DepRunningNo.
                        output = m_Order.Department.LastRunningNo.ToString();
                        break;
                    }
                case "accountno":
                    {
                        // The account number prints as stored text, unlike the running and check
                        // counters, which are numbers turned into text.
                        output = m_Order.Department.AccountNo;
                        break;
                    }
                case "checkno":
                    {
                        // The department's current check counter, unlike order.checkno, which
                        // prints the number stored on the order.
                        output = m_Order.Department.CurrentCheckNumber.ToString();
                        break;
                    }
                case "checkaccountno":
                    {
                        // Check account and routing numbers print as stored text, with no
                        // formatting.
                        output = m_Order.Department.CheckAccountingNumber;
                        break;
                    }
                case "checkroutingno":
                    {
                        output = m_Order.Department.CheckRoutingNumber;
                        break;
                    }
                case "remarks":
                    {
                        output = m_Order.Department.Remarks;
                        break;
                    }
                case "certificate":
                    {
                        output = m_Order.Department.Certificate;
                        break;
                    }
                default:
                    {
                        MessageBox.Show("Could not map \"" + var + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }

            return output;
        }

        /// <summary>
        /// Farm group with the bushel figure as its only field.
        /// </summary>
        private string FarmVariables(string var, OrderLine m_OrderLine)
        {
            string output = string.Empty;
            switch (var.ToLower())
            {
                // Converted net divided by pounds per bushel, to 2 decimals. For example, 6000
                // over 60 gives 100.00. A product with 0 per bushel makes the division throw.
                case "bushel":
                    {
                        // Weight is converted to the current unit before it is divided by the
                        // product's pounds per bushel. Rounding is away from zero, so 100.005
                        // prints as 100.01, and plain ToString adds no thousands separators.
                        output = decimal.Round(decimal.Divide(BOLibrary.WeightFromDefaultMU(m_OrderLine.Net), m_OrderLine.Product.PoundsPerBushel), 2, MidpointRounding.AwayFromZero).ToString();
                        break;
                    }
                default:
                    {
                        MessageBox.Show("Could not map \"" + var + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }

            return output;
        }

        /// <summary>
        /// Formats one resolved value using the settings carried in the variable array. Index 1
        /// holds the alignment ("r" pads on the left, anything else on the right). Index 3 holds
        /// the pad width. Index 5 holds the maximum length. Indexes 6 and 7 are optional and hold a
        /// formula suffix and its number of decimals. Empty strings at 3 and 5 are allowed, but a
        /// non-empty value that is not an integer makes int.Parse throw.
        /// </summary>
        private string FormatVariable(string output, string[] variable)
        {
            // Alignment is lowered before the comparison, so "R" right-aligns as well; an empty or
            // any other value left-aligns by padding on the right.
            string alignment = variable[1];
            // An empty pad width means no padding. For example, "" gives 0, and "10" pads the
            // result to 10 characters.
            int padding = (variable[3] == string.Empty ? 0 : int.Parse(variable[3]));
            // An empty maximum length falls back to the pad width. If both are empty, the maximum
            // becomes 0 and every value is cut to an empty string before padding.
            int maxLength = (variable[5] == string.Empty ? padding : int.Parse(variable[5]));
            string formattedOutput = string.Empty;

            // The value is cut before it is padded, so the result never exceeds max(pad,
            // maxLength) characters. For example, "ABCDEFG" with max 4 and pad 6, right-aligned,
            // becomes "  ABCD".
            if (output.Length > maxLength)
                output = output.Substring(0, maxLength);

            // Padding only adds spaces and never shortens. With pad 4 and max 10, "ABCDEFG" stays
            // seven characters. With left alignment and pad 6, "AB" becomes "AB    ".
            if (alignment.ToLower() == "r")
                formattedOutput = output.PadLeft(padding, ' ');
            else
                formattedOutput = output.PadRight(padding, ' ');

            //apply calculation formula
            if (variable.Length > 6)
            {
                // Once a formula suffix is present, the padded text is dropped and the bare
                // rounded number is returned without padding. The expression is built from the
                // value after cutting, so a max length shorter than the number changes the figure:
                // "4000" cut to 3 becomes "400", and "/2000" then yields 0.2.
                decimal calcResult;
                // The value and the suffix are joined into one infix expression. For example,
                // output "4000" with suffix "/2000" gives "4000/2000". The value must therefore be
                // a bare number; thousands separators or a unit symbol would leave a different
                // expression.
                string[] postFix = Calculator.InFixToPostFix(output.ToString() + variable[6].ToString());
                // If the calculator result does not parse, calcResult stays 0, and the printed
                // value is 0 rounded to the requested decimals.
                Decimal.TryParse(Calculator.CalculatePostFixExpression(postFix).ToString(), out calcResult);
                // Index 7 must be present and numeric whenever index 6 is. For example, 2 decimals
                // on 2.345 gives 2.35, because midpoints round away from zero.
                formattedOutput = Math.Round(calcResult, Int16.Parse(variable[7].ToString()), MidpointRounding.AwayFromZero).ToString();
            }
            return formattedOutput;
        }

        /// <summary>
        /// Values not tied to a party or a line: the clock, the current unit symbol, the user's
        /// remarks and the price labels.
        /// </summary>
        private string MiscVariables(string var, OrderLine m_OrderLine)
        {
            string output = string.Empty;

            //[MISC.NOW]
            //[MISC.TIME]
            //[MISC.DATE]
            switch (var.ToLower())
            {
                // Custom date patterns use the current culture's date and time separators, so "/"
                // and ":" can print differently on other regional settings.
                case "now":
                    {
                        // Each variable reads the clock on its own, so two time variables on one
                        // ticket can differ if printing crosses a minute boundary.
                        output = DateTime.Now.ToString("MM/dd/yyyy HH:mm");
                        break;
                    }
                case "time":
                    {
                        output = DateTime.Now.ToString("HH:mm");
                        break;
                    }
                case "date":
                    {
                        // The date uses a two-digit year, while now prints four digits.
                        output = DateTime.Now.ToString("MM/dd/yy");
                        break;
                    }
                case "currentmu":
                    {
                        // The same symbol that netweight and the other weight texts append for
                        // weight units.
                        output = BOLibrary.CurrentMU.Symbol;
                        break;
                    }
                case "userremarks":
                    {
                        // The order's user must be set, as its Remarks are read directly.
                        output = m_Order.User.Remarks;
                        break;
                    }
                case "unitpricelabel":
                    {
                        // Labels follow the same price switch as the amounts, so a hidden price
                        // leaves neither label nor value. The label variants differ only in their
                        // text.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? "Unit Price: $" : string.Empty;
                        break;
                    }
                case "unitpricelabel2":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? "Unit Price:" : string.Empty;
                        break;
                    }
                case "netpricelabel":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? "Net Price: $" : string.Empty;
                        break;
                    }
                case "taxlabel":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? "Tax: $" : string.Empty;
                        break;
                    }
                case "totalpricelabel":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? "TOTAL" : string.Empty;
                        break;
                    }
                case "totalpricelabel2":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? "Total: $" : string.Empty;
                        break;
                    }
                default:
                    {
                        MessageBox.Show("Could not map \"" + var + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }

            return output;
        }

        /// <summary>
        /// Resolves per-line fields. Most read the line passed by Controller, but totalnet,
        /// totalnettons, totallinesnet, totalm3stk and the service and transport prices look across
        /// the whole order. Weights are converted to the current unit and printed with
        /// weightsFormat, and most ton figures divide the converted value by 2000.
        /// </summary>
        private string OrderLineVariables(string var, OrderLine m_OrderLine)
        {
            string output = string.Empty;

            // Scratch values for the two per-ton price variables; they are assigned only in those
            // cases.
            decimal ton10;
            decimal ton2000;

            switch (var.ToLower())
            {
                case "linenumber":
                    {
                        // Prints the number stored by Controller for this call, not a position
                        // found in the order's lines.
                        output = OrderLineNumber.ToString();
                        break;
                    }
                case "productrefno":
                    {
                        // Read from the line itself, while product.refno reads the line's product
                        // record.
                        output = m_OrderLine.ProductRefNo.ToString();
                        break;
                    }
                case "productname":
                    {
                        // Product name held on the line; product.name reads the product record
                        // instead.
                        output = m_OrderLine.ProductName;
                        break;
                    }
                // Every price-like field is printed only when the order or the global setting
                // allows prices. Otherwise it prints empty so the template leaves a blank.
                case "productunitprice":
                    {
                        // Currency values round away from zero to the configured decimals.
                        // ToString prints only the digits the value carries, because rounding
                        // never adds trailing zeros, so 12.5 prints as "12.5" even with 2 currency
                        // decimals.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? Math.Round(m_OrderLine.ProdUnitPrice, EDLibrary.DefaultCurrencyDecimals, MidpointRounding.AwayFromZero).ToString() : string.Empty;
                        break;
                    }
                case "productcategory":
                    {
                        output = m_OrderLine.Category.ToString();
                        break;
                    }
                case "discounttype":
                    {
                        output = m_OrderLine.DiscountType.ToString();
                        break;
                    }
                case "discountvalue":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? Math.Round(m_OrderLine.DiscountValue, EDLibrary.DefaultCurrencyDecimals, MidpointRounding.AwayFromZero).ToString() : string.Empty;
                        break;
                    }
                case "unitid":
                    {
                        // The line must have a Unit, and for chosenunitid a ChosenUnit, since
                        // their ID is read directly.
                        output = m_OrderLine.Unit.ID.ToString();
                        break;
                    }
                case "chosenunitid":
                    {
                        output = m_OrderLine.ChosenUnit.ID.ToString();
                        break;
                    }
                case "calcformula":
                    {
                        output = m_OrderLine.CalcFormula.ToString();
                        break;
                    }
                case "s1weight":
                    {
                        // The scale weight is rounded to the unit decimals but not converted to
                        // the current unit, unlike net, tara and brut, which pass through
                        // WeightFromDefaultMU.
                        output = Math.Round(m_OrderLine.S1_Weight, EDLibrary.DefaultUnitDecimals, MidpointRounding.AwayFromZero).ToString();
                        break;
                    }
                case "s1time":
                    {
                        // The timestamp prints in the current culture's default date and time
                        // format. An unset time is not blanked here, unlike moisturetime and the
                        // tare and gross times.
                        output = m_OrderLine.S1_Datetime.ToString();
                        break;
                    }
                case "s2weight":
                    {
                        output = Math.Round(m_OrderLine.S2_Weight, EDLibrary.DefaultUnitDecimals, MidpointRounding.AwayFromZero).ToString();
                        break;
                    }
                case "s2time":
                    {
                        output = m_OrderLine.S2_Datetime.ToString();
                        break;
                    }
                case "adjweight":
                    {
                        // Adjustment weight rounded but not converted; adjweightdefault prints it
                        // converted with the weight pattern.
                        output = Math.Round(m_OrderLine.AdjustmentWeight, EDLibrary.DefaultUnitDecimals, MidpointRounding.AwayFromZero).ToString();
                        break;
                    }
                case "m3stk":
                    {
                        // M3Stk is rounded to the unit decimals here, while totalm3stk and the
                        // netweight texts format it with fixed patterns.
                        output = Math.Round(m_OrderLine.M3stk, EDLibrary.DefaultUnitDecimals, MidpointRounding.AwayFromZero).ToString();
                        break;
                    }
                case "baseamount":
                    {
                        // Base amount, VAT percent and deposit fee share the price switch and the
                        // currency rounding.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? Math.Round(m_OrderLine.BaseAmount, EDLibrary.DefaultCurrencyDecimals, MidpointRounding.AwayFromZero).ToString() : string.Empty;
                        break;
                    }
                case "vatpercent":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? Math.Round(m_OrderLine.VATPercent, EDLibrary.DefaultCurrencyDecimals, MidpointRounding.AwayFromZero).ToString() : string.Empty;
                        break;
                    }
                case "depositfee":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? Math.Round(m_OrderLine.DepositFee, EDLibrary.DefaultCurrencyDecimals, MidpointRounding.AwayFromZero).ToString() : string.Empty;
                        break;
                    }
                case "ordermaxweight":
                    {
                        output = Math.Round(m_OrderLine.Order_MaxWeight, EDLibrary.DefaultUnitDecimals, MidpointRounding.AwayFromZero).ToString();
                        break;
                    }
                case "manuals1":
                    {
                        output = m_OrderLine.Manuel_S1.ToString();
                        break;
                    }
                case "manuals2":
                    {
                        output = m_OrderLine.Manuel_S2.ToString();
                        break;
                    }
                case "manualup":
                    {
                        output = m_OrderLine.Manual_UP.ToString();
                        break;
                    }
                case "carref":
                    {
                        output = m_OrderLine.CarRef.ToString();
                        break;
                    }
                case "costunitprice":
                    {
                        // Cost prices also follow the price switch, so they stay hidden together
                        // with sale prices.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? Math.Round(m_OrderLine.CostUnitPrice, EDLibrary.DefaultCurrencyDecimals, MidpointRounding.AwayFromZero).ToString() : string.Empty;
                        break;
                    }
                case "costprice":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? Math.Round(m_OrderLine.CostPrice, EDLibrary.DefaultCurrencyDecimals, MidpointRounding.AwayFromZero).ToString() : string.Empty;
                        break;
                    }
                case "rejectedpercent":
                    {
                        // Percentages round away from zero to two decimals whatever the currency
                        // or unit settings are, and they print even when prices are hidden.
                        output = Math.Round(m_OrderLine.RejectedPercent, 2, MidpointRounding.AwayFromZero).ToString();
                        break;
                    }
                case "humiditypercent":
                    {
                        output = Math.Round(m_OrderLine.HumidityPercent, 2, MidpointRounding.AwayFromZero).ToString();
                        break;
                    }
                case "impuritiespercent":
                    {
                        output = Math.Round(m_OrderLine.ImpuritiesPercent, 2, MidpointRounding.AwayFromZero).ToString();
                        break;
                    }
                case "temp":
                    {
                        output = m_OrderLine.Temperature.ToString();
                        break;
                    }
                // DateTime.MinValue marks an unset time and prints as empty rather than year 0001.
                case "moisturetime":
                    {
                        output = m_OrderLine.Moisture_DateTime == DateTime.MinValue ? string.Empty : m_OrderLine.Moisture_DateTime.ToString();
                        break;
                    }
                case "remarks":
                    {
                        // Remarks and notes print as stored and may hold line breaks.
                        // FormatVariable counts those characters toward the max length and pad
                        // width like any others.
                        output = m_OrderLine.Remarks;
                        break;
                    }
                case "notes":
                    {
                        output = m_OrderLine.Notes;
                        break;
                    }
                case "notes2":
                    {
                        output = m_OrderLine.Notes2;
                        break;
                    }
                case "s1user":
                    {
                        // The line's weighing users must be set, as their Name is read directly.
                        output = m_OrderLine.S1_User.Name;
                        break;
                    }
                case "s2user":
                    {
                        output = m_OrderLine.S2_User.Name;
                        break;
                    }
                case "productcode":
                    {
                        output = m_OrderLine.ProductCode;
                        break;
                    }
                case "produnitprice":
                    {
                        // Converts the stored price with the product's unit and always prints two
                        // decimals with no thousands separator, whatever the currency decimals
                        // are.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? BOLibrary.PriceFromDefaultMU(m_OrderLine.ProdUnitPrice, m_OrderLine.Product.Unit).ToString("0.00") : string.Empty;
                        break;
                    }
                case "totalnet":
                    {
                        // Sums every line of the order, so each printed line shows the same
                        // figure.
                        output = BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet()).ToString(weightsFormat);
                        break;
                    }
                case "totalnettons":
                    {
                        // Here the order total is divided by 2000 before the unit conversion,
                        // while netton converts first and then divides. For example, a total of
                        // 45000 becomes 22.5, and that is the value converted and formatted.
                        output = BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet() / 2000).ToString(weightsFormat);
                        break;
                    }
                case "ordernofromroute":
                    {
                        output = m_OrderLine.OrderNumberFromRoute();
                        break;
                    }
                case "totalnetprice":
                    {
                        // Line totals print with "0.00": two decimals and no thousands separator,
                        // so 1080 prints as "1080.00".
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_OrderLine.TotalNetPrice().ToString("0.00") : string.Empty;
                        break;
                    }
                case "totalvat":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_OrderLine.TotalVAT().ToString("0.00") : string.Empty;
                        break;
                    }
                case "totalprice":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_OrderLine.TotalPrice().ToString("0.00") : string.Empty;
                        break;
                    }
                case "vehicleregno":
                    {
                        // The line's vehicle must be set; order.vehicleregno reads the order's own
                        // copy instead.
                        output = m_OrderLine.Vehicle.RegNo;
                        break;
                    }
                // Client ID 0 marks no client on the line, so no reference number is printed.
                case "clientrefno":
                    {
                        output = (m_OrderLine.Client.ID != 0) ? m_OrderLine.Client.RefNo.ToString() : string.Empty;
                        break;
                    }
                case "clientname":
                    {
                        // The line's client must be set for the name, while clientrefno checks for
                        // ID 0 first.
                        output = m_OrderLine.Client.Name;
                        break;
                    }
                case "productdiscountedprice":
                    {
                        // Converted with the current measurement unit, while produnitprice
                        // converts with the product's own unit.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? BOLibrary.PriceFromDefaultMU(m_OrderLine.ProductDiscountedPrice(), BOLibrary.CurrentMU).ToString("0.00") : string.Empty;
                        break;
                    }
                case "productdiscountedprice1":
                    {
                        // Prints the stored unit price before any discount, converted with the
                        // current measurement unit.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? BOLibrary.PriceFromDefaultMU(m_OrderLine.ProdUnitPrice, BOLibrary.CurrentMU).ToString("0.00") : string.Empty;
                        break;
                    }
                // The decimal count follows the currency setting. For example, 3 decimals gives
                // "0.000". The price unit is either the line's unit or the display unit, depending
                // on the global setting.
                case "productdiscountedprice2":
                    {
                        output = (BOLibrary.UseProductUnitPriceUnit)
                            ? (m_Order.PrintPrice || EDLibrary.PrintPrices) ? BOLibrary.PriceToDisplayMU(m_OrderLine.ProductDiscountedPrice(), m_OrderLine.Unit).ToString("0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals)) : string.Empty
                            : (m_Order.PrintPrice || EDLibrary.PrintPrices) ? BOLibrary.PriceToDisplayMU(m_OrderLine.ProductDiscountedPrice(), BOLibrary.DiplayUnitPriceUnit).ToString("0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals)) : string.Empty;
                        break;
                    }
                case "productdiscountedprice3":
                    {
                        // Same unit choice as productdiscountedprice2, but always two decimals
                        // whatever the currency setting.
                        output = (BOLibrary.UseProductUnitPriceUnit)
                            ? (m_Order.PrintPrice || EDLibrary.PrintPrices) ? BOLibrary.PriceToDisplayMU(m_OrderLine.ProductDiscountedPrice(), m_OrderLine.Unit).ToString("0.00") : string.Empty
                            : (m_Order.PrintPrice || EDLibrary.PrintPrices) ? BOLibrary.PriceToDisplayMU(m_OrderLine.ProductDiscountedPrice(), BOLibrary.DiplayUnitPriceUnit).ToString("0.00") : string.Empty;
                        break;
                    }
                // Lines with M3Stk print the stored price as it is. Others multiply it by 2204.62,
                // so 0.01 becomes 22.05.
                case "unitpricetotonn":
                    {
                        // A line whose M3Stk is anything but zero, negative included, takes the
                        // unconverted branch. The per-ton value is computed even when prices are
                        // hidden.
                        ton10 = m_OrderLine.ProdUnitPrice * (decimal)2204.62;
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ?
                            ((m_OrderLine.M3stk != 0) ? m_OrderLine.ProdUnitPrice.ToString("0.00") : ton10.ToString("0.00")) : string.Empty;
                        break;
                    }
                // Lines with M3Stk print the stored price as it is. Others multiply it by 2000, so
                // 0.0125 becomes 25.00.
                case "unitpricetoton":
                    {
                        // Same test as above. For example, a price of 0.0125 prints 25.00 when
                        // M3Stk is 0, and 0.01 when M3Stk is 3.
                        ton2000 = m_OrderLine.ProdUnitPrice * 2000;
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ?
                            ((m_OrderLine.M3stk != 0) ? m_OrderLine.ProdUnitPrice.ToString("0.00") : ton2000.ToString("0.00")) : string.Empty;
                        break;
                    }
                // Prints nothing when the discount is 0. A percent discount gets a "%" suffix, for
                // example "5.00%". An amount discount is first converted through the current unit.
                case "discountvalue%":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? (m_OrderLine.DiscountValue == 0 ? string.Empty : (m_OrderLine.DiscountType == DiscountType.Percent ? m_OrderLine.DiscountValue.ToString("0.00") : BOLibrary.PriceFromDefaultMU(m_OrderLine.DiscountValue, BOLibrary.CurrentMU).ToString("0.00")) + (m_OrderLine.DiscountType == DiscountType.Percent ? "%" : string.Empty)) : string.Empty;
                        break;
                    }
                // The converted weight is shown only for weight-unit merchandise. Everything else
                // shows M3Stk with the unit's own symbol, for example "12.00 m3". Weight units
                // carry the current measurement unit's symbol.
                case "netweight":
                    {
                        output = (m_OrderLine.Product.Unit.Category == 0 && m_OrderLine.Product.Category == ProductCategory.Merchandise ? BOLibrary.WeightFromDefaultMU(m_OrderLine.Net).ToString(weightsFormat) :
                            m_OrderLine.M3stk.ToString("##0.00")) + " " + (m_OrderLine.Product.Unit.Category == 0 ? BOLibrary.CurrentMU.Symbol : m_OrderLine.Product.Unit.Symbol);
                        break;
                    }
                // Weight-unit merchandise prints bare tons with no symbol, for example 45000
                // giving 22.5. Only the M3Stk branch appends a symbol.
                case "netweighttons":
                    {
                        output = (m_OrderLine.Product.Unit.Category == 0 && m_OrderLine.Product.Category == ProductCategory.Merchandise ?
                            Math.Round(BOLibrary.WeightFromDefaultMU(m_OrderLine.Net) / 2000, 2, MidpointRounding.AwayFromZero).ToString() : m_OrderLine.M3stk.ToString("##0.00") + " " + (m_OrderLine.Product.Unit.Category == 0 ? BOLibrary.CurrentMU.Symbol : m_OrderLine.Product.Unit.Symbol));
                        break;
                    }
                // Takes the price of the first service line in the order, whichever line is being
                // printed. The result is empty when there is none or when prices are hidden.
                case "serviceunitprice":
                    {
                        if (m_Order.PrintPrice || EDLibrary.PrintPrices)
                        {
                            // The inner break leaves only the foreach loop, and the break after it
                            // then leaves the switch. Lines are scanned in their stored order.
                            foreach (OrderLine line in m_Order.Lines)
                                if (line.Product.Category == ProductCategory.Service) // service
                                {
                                    // Uses that line's discounted price, converted to the line's
                                    // unit or to the display unit depending on the global setting,
                                    // with the currency's decimals.
                                    output = (BOLibrary.UseProductUnitPriceUnit) ? BOLibrary.PriceToDisplayMU(line.ProductDiscountedPrice(), line.Unit).ToString("0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals)) : BOLibrary.PriceToDisplayMU(line.ProductDiscountedPrice(), BOLibrary.DiplayUnitPriceUnit).ToString("0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals));
                                    break;
                                }
                        }
                        break;
                    }
                // Same rule as the service price, applied to the first transport line.
                case "transportunitprice":
                    {
                        if (m_Order.PrintPrice || EDLibrary.PrintPrices)
                        {
                            foreach (OrderLine line in m_Order.Lines)
                                if (line.Product.Category == ProductCategory.Transport) // transport
                                {
                                    // Same conversion and decimals as the service price.
                                    output = (BOLibrary.UseProductUnitPriceUnit) ? BOLibrary.PriceToDisplayMU(line.ProductDiscountedPrice(), line.Unit).ToString("0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals)) : BOLibrary.PriceToDisplayMU(line.ProductDiscountedPrice(), BOLibrary.DiplayUnitPriceUnit).ToString("0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals));
                                    break;
                                }
                        }
                        break;
                    }
                // The pieces-count setting switches from the weight pattern to a fixed two-decimal
                // pattern.
                case "totalm3stk":
                    {
                        output = EDLibrary.UseCorrectionAsPiecesCount ? m_Order.Lines.TotalM3stk().ToString("###,##0.00") : m_Order.Lines.TotalM3stk().ToString(weightsFormat);
                        break;
                    }
                // The same unset-time rule applies to the tare and gross timestamps.
                case "taradatetime":
                    {
                        output = m_OrderLine.TaraDateTime == DateTime.MinValue ? string.Empty : m_OrderLine.TaraDateTime.ToString("MM/dd/yyyy HH:mm");
                        break;
                    }
                case "taratime":
                    {
                        // Twelve-hour clock with the current culture's AM/PM designator, so 14:05
                        // prints as "02:05 PM" under an English culture.
                        output = m_OrderLine.TaraDateTime == DateTime.MinValue ? string.Empty : m_OrderLine.TaraDateTime.ToString("hh:mm tt");
                        break;
                    }
                case "brutdatetime":
                    {
                        output = m_OrderLine.BrutDateTime == DateTime.MinValue ? string.Empty : m_OrderLine.BrutDateTime.ToString("MM/dd/yyyy HH:mm");
                        break;
                    }
                case "bruttime":
                    {
                        output = m_OrderLine.BrutDateTime == DateTime.MinValue ? string.Empty : m_OrderLine.BrutDateTime.ToString("HH:mm tt");
                        break;
                    }
                // In the weighing application, a count of purchased licences equal to 0 prints a
                // fixed "999999" instead of the weight. In other applications the weight is left
                // blank when the line has a calculation formula.
                case "tara":
                    {
                        // The licence count is read at print time on every weight variable, so the
                        // mask follows the licence state at the moment the ticket is printed.
                        if ((EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem))
                        {
                            if (LicenseManagerEx.Purchased == 0)
                            {
                                output = "999999";
                                break;
                            }
                            else
                            {
                                // With a licence in the weighing application, the converted tare
                                // prints even when the line has a calculation formula.
                                output = BOLibrary.WeightFromDefaultMU(m_OrderLine.Tara).ToString(weightsFormat);
                                break;
                            }
                        }
                        else
                        {
                            // A CalcFormula above 0 blanks the weight; 0 or below prints it.
                            output = (m_OrderLine.CalcFormula > 0 ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.Tara).ToString(weightsFormat));
                            break;
                        }
                    }
                // Tons divide the converted weight by 2000 and round to 2 decimals. For example,
                // 45000 gives 22.50. Outside the weighing application, this field is printed even
                // when the line has a calculation formula.
                case "taraton":
                    {
                        if ((EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem))
                        {
                            if (LicenseManagerEx.Purchased == 0)
                            {
                                output = "999999";
                                break;
                            }
                            else
                            {
                                // Math.Round without a mode uses banker's rounding, so a converted
                                // 45010 gives 22.505, which prints as 22.50, not 22.51. Plain
                                // ToString adds no thousands separators.
                                output = Math.Round(BOLibrary.WeightFromDefaultMU(m_OrderLine.Tara) / 2000, 2).ToString();
                                break;
                            }
                        }
                        else
                        {
                            output = Math.Round(BOLibrary.WeightFromDefaultMU(m_OrderLine.Tara) / 2000, 2).ToString();
                            break;
                        }
                    }
                case "brut":
                    {
                        if ((EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem))
                        {
                            if (LicenseManagerEx.Purchased == 0)
                            {
                                output = "999999";
                                break;
                            }
                            else
                            {
                                // Same licence and formula rules as tara, applied to the gross
                                // weight.
                                output = BOLibrary.WeightFromDefaultMU(m_OrderLine.Brut).ToString(weightsFormat);
                                break;
                            }
                        }
                        else
                        {
                            output = (m_OrderLine.CalcFormula > 0 ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.Brut).ToString(weightsFormat));
                            break;
                        }
                    }
                case "brutton":
                    {
                        if ((EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem))
                        {
                            if (LicenseManagerEx.Purchased == 0)
                            {
                                output = "999999";
                                break;
                            }
                            else
                            {
                                output = Math.Round(BOLibrary.WeightFromDefaultMU(m_OrderLine.Brut) / 2000, 2).ToString();
                                break;
                            }
                        }
                        else
                        {
                            // Outside the weighing application the gross tons are blanked by a
                            // calculation formula, unlike taraton.
                            output = (m_OrderLine.CalcFormula > 0 ? string.Empty : Math.Round(BOLibrary.WeightFromDefaultMU(m_OrderLine.Brut) / 2000, 2).ToString());
                            break;
                        }
                    }
                case "net":
                    {
                        if ((EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem))
                        {
                            if (LicenseManagerEx.Purchased == 0)
                            {
                                output = "999999";
                                break;
                            }
                            else
                            {
                                // Same rules again for the net weight. The masked "999999" text
                                // bypasses weightsFormat, so it never gets separators or decimals.
                                output = BOLibrary.WeightFromDefaultMU(m_OrderLine.Net).ToString(weightsFormat);
                                break;
                            }
                        }
                        else
                        {
                            output = (m_OrderLine.CalcFormula > 0 ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.Net).ToString(weightsFormat));
                            break;
                        }
                    }
                case "netton":
                    {
                        if ((EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem))
                        {
                            if (LicenseManagerEx.Purchased == 0)
                            {
                                output = "999999";
                                break;
                            }
                            else
                            {
                                output = Math.Round(BOLibrary.WeightFromDefaultMU(m_OrderLine.Net) / 2000, 2).ToString();
                                break;
                            }
                        }
                        else
                        {
                            output = (m_OrderLine.CalcFormula > 0 ? string.Empty : Math.Round(BOLibrary.WeightFromDefaultMU(m_OrderLine.Net) / 2000, 2).ToString());
                            break;
                        }
                    }
                // Masked to "999999" whenever no licence is purchased, in every application, not
                // only the weighing system.
                case "totallinesnet":
                    {
                        if (LicenseManagerEx.Purchased == 0)
                        {
                            output = "999999";
                            break;
                        }
                        else
                        {
                            // With a licence, the sum of all lines' net weights, converted and
                            // formatted like totalnet.
                            output = BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet()).ToString(weightsFormat);
                            break;
                        }
                    }
                case "netwsymbol":
                    {
                        // Builds exactly the same text as netweight.
                        output = (m_OrderLine.Product.Unit.Category == 0 && m_OrderLine.Product.Category == ProductCategory.Merchandise ? BOLibrary.WeightFromDefaultMU(m_OrderLine.Net).ToString(weightsFormat) :
                            m_OrderLine.M3stk.ToString("##0.00")) + " " + (m_OrderLine.Product.Unit.Category == 0 ? BOLibrary.CurrentMU.Symbol : m_OrderLine.Product.Unit.Symbol);
                        break;
                    }
                // With no client on the order, the total covers all lines.
                case "totalnetclient":
                    {
                        output = m_Order.Client != null ? BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet(m_Order.Client)).ToString(weightsFormat) : BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet()).ToString(weightsFormat);
                        break;
                    }
                case "adjweightdefault":
                    {
                        // Converted adjustment weight with the weight pattern, while adjweight
                        // prints the stored value rounded.
                        output = BOLibrary.WeightFromDefaultMU(m_OrderLine.AdjustmentWeight).ToString(weightsFormat);
                        break;
                    }
                case "adjweightm3stk":
                    {
                        // Units with Category above 0 show M3Stk with two decimals and separators;
                        // weight units show the converted adjustment weight.
                        output = m_OrderLine.Product.Unit.Category > 0 ? m_OrderLine.M3stk.ToString("###,##0.00") : BOLibrary.WeightFromDefaultMU(m_OrderLine.AdjustmentWeight).ToString(weightsFormat);
                        break;
                    }
                case "supplyweight":
                    {
                        output = BOLibrary.WeightFromDefaultMU(m_OrderLine.SupplyWeight).ToString(weightsFormat);
                        break;
                    }
                // Net per M3Stk with one decimal. For example, 2400 over 1.5 gives 1,600.0.
                // Without volume the result is "0", which avoids dividing by zero.
                case "density":
                    {
                        // Net is not converted to the current unit here, and "###,##0.0" always
                        // prints one decimal, so 500 over 0.4 prints "1,250.0".
                        output = m_OrderLine.M3stk > 0 ? (m_OrderLine.Net / m_OrderLine.M3stk).ToString("###,##0.0") : "0";
                        break;
                    }
                // A first weighing heavier than a non-zero second weighing counts as inbound. An
                // unweighed second side (0) counts as outbound.
                case "inoutweighing":
                    {
                        if (m_OrderLine.S1_Weight > m_OrderLine.S2_Weight && m_OrderLine.S2_Weight > 0)
                            output = Resources.InWeighing;
                        else
                            output = Resources.OutWeighing;
                        break;
                    }
                // On hold, the latest weighing taken is printed: S2 if present, otherwise S1.
                // Otherwise the net weight is printed.
                case "onholdweight":
                    {
                        // Status is read from the line's own Order reference, not from m_Order.
                        if (m_OrderLine.Order.Status == OrderStatuses.OnHold)
                            output = (m_OrderLine.S2_Weight == 0) ? BOLibrary.WeightFromDefaultMU(m_OrderLine.S1_Weight).ToString(weightsFormat) : BOLibrary.WeightFromDefaultMU(m_OrderLine.S2_Weight).ToString(weightsFormat);
                        else
                            output = BOLibrary.WeightFromDefaultMU(m_OrderLine.Net).ToString(weightsFormat);
                        break;
                    }
                default:
                    {
                        MessageBox.Show("Could not map \"" + var + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }

            return output;
        }

        /// <summary>
        /// Header fields of the order. Most print stored values as they are, dates use fixed
        /// month-first patterns, and amounts follow the price switch.
        /// </summary>
        private string OrderVariables(string var, OrderLine m_OrderLine)
        {
            string output = string.Empty;

            switch (var.ToLower())
            {
                case "id":
                    {
                        output = m_Order.ID.ToString();
                        break;
                    }
                case "recordcreated":
                    {
                        // Printed in the current culture's default date and time format.
                        output = m_Order.RecordCreated.ToString();
                        break;
                    }
                case "recordedited":
                    {
                        output = m_Order.RecordEdited.ToString();
                        break;
                    }
                case "departmentname":
                    {
                        output = m_Order.Department.Name;
                        break;
                    }
                case "ticketno":
                    {
                        // The ticket number is this order's department running number, the same
                        // value VehicleVariables uses to look up the trailer.
                        output = m_Order.DepRunningNo.ToString();
                        break;
                    }
                // Statuses other than these three print empty.
                case "status":
                    {
                        switch (m_Order.Status)
                        {
                            case OrderStatuses.Open: output = "Open"; break;
                            case OrderStatuses.OnHold: output = "On Hold"; break;
                            case OrderStatuses.Finished: output = "Finished"; break;
                        }
                        break;
                    }
                case "direction":
                    {
                        if (m_Order.Direction == false) output = "Outgoing"; else output = "Incoming";
                        break;
                    }
                // Falls back to InvoiceNumber when InvoiceNo renders as empty.
                case "invoiceno":
                    {
                        output = m_Order.InvoiceNo.ToString() != string.Empty ? m_Order.InvoiceNo.ToString() : m_Order.InvoiceNumber.ToString();
                        break;
                    }
                case "clientrefno":
                    {
                        output = m_Order.ClientRefNo.ToString();
                        break;
                    }
                case "clientname":
                    {
                        // Order-level party fields hold the text stored on the order. The client,
                        // supplier and hauler groups read the party records instead and fall back
                        // from this text only for the address lines.
                        output = m_Order.ClientName;
                        break;
                    }
                case "clientaddress1":
                    {
                        output = m_Order.ClientAddress1;
                        break;
                    }
                case "clientaddress2":
                    {
                        output = m_Order.ClientAddress2;
                        break;
                    }
                case "clientgrouprefno":
                    {
                        output = m_Order.ClientGroup.RefNo.ToString();
                        // The order's client group record must be set.
                        break;
                    }
                case "clientgroupname":
                    {
                        output = m_Order.ClientGroup.Name;
                        break;
                    }
                case "supplierrefno":
                    {
                        output = m_Order.SupplierRefNo.ToString();
                        break;
                    }
                case "suppliername":
                    {
                        output = m_Order.SupplierName;
                        break;
                    }
                case "supplieraddress1":
                    {
                        output = m_Order.SupplierAddress1;
                        break;
                    }
                case "supplieraddress2":
                    {
                        output = m_Order.SupplierAddress2;
                        break;
                    }
                case "haulername":
                    {
                        // Haulier name stored on the order; hauler.name reads the haulier record.
                        output = m_Order.HaulierName;
                        break;
                    }
                case "vehiclerefno":
                    {
                        output = m_Order.VehicleRefNo.ToString();
                        break;
                    }
                case "vehicleregnoh":
                    {
                        // Every "." becomes "H"; for example, "AB.12" prints "ABH12".
                        output = (m_Order.VehicleRegNo.Replace(".", "H"));
                        break;
                    }
                case "vehicleregno":
                    {
                        // The registration number as stored, without the replacement vehicleregnoh
                        // makes.
                        output = (m_Order.VehicleRegNo.ToString());
                        break;
                    }
                case "projectrefno":
                    {
                        output = m_Order.ProjectRefNo.ToString();
                        break;
                    }
                case "projectname":
                    {
                        output = m_Order.ProjectName;
                        break;
                    }
                case "projectaddress1":
                    {
                        output = m_Order.ProjectAddress1;
                        break;
                    }
                case "ponumber":
                    {
                        // ponumber prints the order's ProjectAddress2 field.
                        output = m_Order.ProjectAddress2;
                        break;
                    }
                case "projecttyperefno":
                    {
                        output = m_Order.ProjectType.RefNo.ToString();
                        break;
                    }
                case "projecttypename":
                    {
                        output = m_Order.ProjectType.Name;
                        break;
                    }
                case "supplierprojectrefno":
                    {
                        // The supplier project must be set. Unlike supplier.projectrefno, this
                        // prints the number even while the project is new.
                        output = m_Order.SupplierProject.RefNo.ToString();
                        break;
                    }
                case "supplierprojectname":
                    {
                        output = m_Order.SupplierProject.Name;
                        break;
                    }
                case "zoneid":
                    {
                        output = m_Order.Zone.ID.ToString();
                        break;
                    }
                // ZoneKm must parse as a number in the current culture, or decimal.Parse throws.
                case "zonekm":
                    {
                        output = Math.Round(decimal.Parse(m_Order.ZoneKm), 2, MidpointRounding.AwayFromZero).ToString();
                        break;
                    }
                case "s1datetime":
                    {
                        // Unlike the line's taradatetime, these order timestamps have no check for
                        // an unset value.
                        output = m_Order.S1_Datetime.ToString("MM/dd/yyyy HH:mm");
                        break;
                    }
                case "s1time":
                    {
                        output = m_Order.S1_Datetime.ToString("hh:mm tt");
                        break;
                    }
                case "s1year":
                    {
                        // Year only, four digits.
                        output = m_Order.S1_Datetime.ToString("yyyy");
                        break;
                    }
                case "s2datetime":
                    {
                        // s2datetime uses a twelve-hour clock with the designator, while
                        // s1datetime uses twenty-four hours.
                        output = m_Order.S2_Datetime.ToString("MM/dd/yyyy hh:mm tt");
                        break;
                    }
                case "s2time":
                    {
                        output = m_Order.S2_Datetime.ToString("hh:mm tt");
                        break;
                    }
                case "s2year":
                    {
                        output = m_Order.S2_Datetime.ToString("yyyy");
                        break;
                    }
                case "deliverydate":
                    {
                        // An unset delivery date prints as it is; finishdeliverydate falls back to
                        // the finish time instead.
                        output = m_Order.DeliveryDate.ToString("MM/dd/yyyy HH:mm");
                        break;
                    }
                case "username":
                    {
                        output = m_Order.User.Name;
                        break;
                    }
                // While no licence is purchased, the order notes are replaced by a fixed notice.
                // The notice says the ticket's weights show 999999, which matches the masking
                // applied to the weight fields.
                case "notes":
                    {
                        if (LicenseManagerEx.Purchased == 0)

                            output = "***This is a Trial Ticket! All weights will default to 999999.\r\n" +
                                     "Once the application is activated the ticket will reflect\r\n" +
                                     "the correct weights!  Please contact 1-800-555-0100\r\n" +
                                     "to purchase your Weighing Card!***";
                        else
                            output = m_Order.Notes;
                        break;
                    }
                case "notes2":
                    {
                        output = m_Order.Notes2;
                        break;
                    }
                case "supplierlocation":
                    {
                        // Supplier and customer locations must be set, as their Name is read
                        // directly.
                        output = m_Order.SupplierLocation.Name;
                        break;
                    }
                case "customerlocation":
                    {
                        output = m_Order.CustomerLocation.Name;
                        break;
                    }
                case "transportroutetxt":
                    {
                        output = m_Order.TransportRouteTxt;
                        break;
                    }
                case "checkno":
                    {
                        output = m_Order.CheckNumber.ToString();
                        break;
                    }
                case "checkmadeto":
                    {
                        // The payee prints only when PaymentCheck is true.
                        output = (m_Order.PaymentCheck) ? m_Order.CheckMadeTo : string.Empty;
                        break;
                    }
                case "checkissuedate":
                    {
                        output = m_Order.CheckIssuedDate.ToString();
                        break;
                    }
                case "amountpaidcheck":
                    {
                        // Paid amounts print with the decimal's own digits, not a fixed number of
                        // decimals.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.AmountPaidCheck.ToString() : string.Empty;
                        break;
                    }
                case "amountpaidcash":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.AmountPaidCash.ToString() : string.Empty;
                        break;
                    }
                case "amountpaidcard":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.AmountPaidCard.ToString() : string.Empty;
                        break;
                    }
                case "finishedtime":
                    {
                        output = m_Order.Finish_DateTime.ToString();
                        break;
                    }
                case "finishedby":
                    {
                        output = m_Order.FinishedById.Name;
                        break;
                    }
                case "custom1":
                    {
                        output = m_Order.Custom1;
                        break;
                    }
                case "custom2":
                    {
                        // Custom fields print as stored, with no formatting.
                        output = m_Order.Custom2;
                        break;
                    }
                case "custom3":
                    {
                        output = m_Order.Custom3;
                        break;
                    }
                case "custom4":
                    {
                        output = m_Order.Custom4;
                        break;
                    }
                case "custom5":
                    {
                        output = m_Order.Custom5;
                        break;
                    }
                case "productlimitname":
                    {
                        output = m_Order.ProductLimit.Name;
                        break;
                    }
                case "minimumcharge":
                    {
                        // Minimum charge follows the price switch and prints with its own digits.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.MinimumCharge.ToString() : string.Empty;
                        break;
                    }
                case "countyno":
                    {
                        output = m_Order.CountyNo;
                        break;
                    }
                case "cardrefno":
                    {
                        output = m_Order.CardRefNo.ToString();
                        break;
                    }
                case "cardrefno*":
                    {
                        // A single "*" marks any positive card reference; 0 or below prints
                        // nothing.
                        output = (m_Order.CardRefNo > 0 ? "*" : string.Empty);
                        break;
                    }
                case "externalorderno":
                    {
                        // The external order record must be set; its fields print as stored.
                        output = m_Order.ExternalOrder.OrderNo;
                        break;
                    }
                case "externallineno":
                    {
                        output = m_Order.ExternalOrder.LineNo;
                        break;
                    }
                case "externalcomment":
                    {
                        output = m_Order.ExternalOrder.OrderComments;
                        break;
                    }
                case "zip":
                    {
                        // Zip, city and county come from the order's own post code record, not
                        // from the client's.
                        output = m_Order.PostCode.Code;
                        break;
                    }
                case "city":
                    {
                        output = m_Order.PostCode.PostOffice;
                        break;
                    }
                case "countyname":
                    {
                        output = m_Order.PostCode.CountyName;
                        break;
                    }
                case "shippingnotesno":
                    {
                        output = m_Order.ShippingNotesNo.ToString();
                        break;
                    }
                case "creditreason":
                    {
                        output = m_Order.CreditReason;
                        break;
                    }
                // Only the first payment's info is printed. The result is empty when there are no
                // payments.
                case "paymentinfo":
                    {
                        output = m_Order.Payments.Count > 0 ? (m_Order.Payments[0] as Payment).Info : string.Empty;
                        break;
                    }
                case "paymentcashcredit":
                    {
                        // A true Payment prints the cash text and false the credit text, both
                        // taken from the resources.
                        output = (m_Order.Payment ? Resources.SaleCash : Resources.SaleCredit);
                        break;
                    }
                case "totalnetprice":
                    {
                        // Order totals cover every line and print with "0.00", while
                        // orderline.totalnetprice covers only the resolved line.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Lines.TotalNetPrice().ToString("0.00") : string.Empty;
                        break;
                    }
                case "totaloncategoryp":
                    {
                        // Total net price of merchandise lines only.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Lines.TotalOnCategory(ProductCategory.Merchandise).ToString("0.00") : string.Empty;
                        break;
                    }
                // Prints only when the non-merchandise part of the total is positive, and only
                // when prices are shown. Otherwise it prints empty.
                case "totaloncategory-p":
                    {
                        if ((m_Order.PrintPrice || EDLibrary.PrintPrices) && (m_Order.Lines.TotalNetPrice() - m_Order.Lines.TotalOnCategory(ProductCategory.Merchandise) > 0))
                            output = (m_Order.Lines.TotalNetPrice() - m_Order.Lines.TotalOnCategory(ProductCategory.Merchandise)).ToString("0.00");
                        break;
                    }
                case "totalvat":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Lines.TotalVAT().ToString("0.00") : string.Empty;
                        break;
                    }
                case "totalvatoncategoryp":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Lines.TotalVATOnCategory(ProductCategory.Merchandise).ToString("0.00") : string.Empty;
                        break;
                    }
                case "totalvatoncategory-p":
                    {
                        // VAT on lines other than merchandise. Unlike the net version, it prints
                        // zero and negative results too.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? (m_Order.Lines.TotalVAT() - m_Order.Lines.TotalVATOnCategory(ProductCategory.Merchandise)).ToString("0.00") : string.Empty;
                        break;
                    }
                case "totalorder":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Lines.TotalOrder().ToString("0.00") : string.Empty;
                        break;
                    }
                case "totalcostprice":
                    {
                        // Cost totals follow the same price switch as sale totals.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Lines.TotalCostPrice().ToString("0.00") : string.Empty;
                        break;
                    }
                // Parses with the invariant culture when possible. Otherwise the raw text is
                // printed unchanged.
                case "zonekminvariant":
                    {
                        // The invariant path uses "###,###.00", so 0.5 prints ".50" without a
                        // leading zero, and the thousands separator comes from the current
                        // culture.
                        output = (EDLibrary.IsNumericFromInvariant(m_Order.ZoneKm) ? Convert.ToDecimal(m_Order.ZoneKm, CultureInfo.InvariantCulture).ToString("###,###.00") : m_Order.ZoneKm);
                        break;
                    }
                // An empty ZoneKm prints the fixed word. A new zone prints the typed text; a saved
                // zone prints its reference number.
                case "zonekm2":
                    {
                        if (string.IsNullOrEmpty(m_Order.ZoneKm)) output = "HENTET";
                        else
                            output = m_Order.Zone.IsNew ? m_Order.ZoneKm : m_Order.Zone.RefNo.ToString();
                        break;
                    }
                case "transportcostprice":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Lines.TransportCostPrice().ToString("0.00") : string.Empty;
                        break;
                    }
                case "accumulated":
                    {
                        // The next two variables pass a start date to Accumulated; this one passes
                        // none.
                        output = BOLibrary.WeightFromDefaultMU(m_Order.Accumulated()).ToString(weightsFormat);
                        break;
                    }
                // The cut-off is midnight today; for the year variant it is 1 January.
                case "accumulatedtoday":
                    {
                        output = BOLibrary.WeightFromDefaultMU(m_Order.Accumulated(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day))).ToString(weightsFormat);
                        break;
                    }
                case "accumulatedyear":
                    {
                        output = BOLibrary.WeightFromDefaultMU(m_Order.Accumulated(new DateTime(DateTime.Now.Year, 1, 1))).ToString(weightsFormat);
                        break;
                    }
                // Without a delivery date, the finish time is printed instead.
                case "finishdeliverydate":
                    {
                        output = ((m_Order.DeliveryDate == DateTime.MinValue) ? m_Order.Finish_DateTime.ToString("MM/dd/yyyy HH:mm") : m_Order.DeliveryDate.ToString("MM/dd/yyyy HH:mm"));
                        break;
                    }
                default:
                    {
                        MessageBox.Show("Could not map \"" + var + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }

            return output;
        }

        /// <summary>
        /// Client record fields. Most read m_Order.Client directly, so the order must have a client
        /// loaded; the address lines prefer the text stored on the order.
        /// </summary>
        private string ClientVariables(string var, OrderLine m_OrderLine)
        {
            string output = string.Empty;

            switch (var.ToLower())
            {
                case "refno":
                    {
                        // The client's reference number prints with its default text.
                        output = m_Order.Client.RefNo.ToString();
                        break;
                    }
                case "name":
                    {
                        output = m_Order.Client.Name;
                        break;
                    }
                // The address typed on the order wins. The client record is used only when the
                // order's address is empty.
                case "address1":
                    {
                        output = (m_Order.ClientAddress1 != string.Empty ? m_Order.ClientAddress1 : m_Order.Client.Address1);
                        break;
                    }
                case "address2":
                    {
                        output = (m_Order.ClientAddress2 != string.Empty ? m_Order.ClientAddress2 : m_Order.Client.Address2);
                        break;
                    }
                case "state":
                    {
                        output = m_Order.Client.State;
                        break;
                    }
                case "city":
                    {
                        output = m_Order.Client.PostOffice;
                        break;
                    }
                case "zip":
                    {
                        // zip prints the post code object's ToString, while citystatezip prints
                        // its Code.
                        output = m_Order.Client.PostCode.ToString();
                        break;
                    }
                case "citystatezip":
                    {
                        // Parts are joined with single spaces, so an empty state leaves two spaces
                        // between city and zip.
                        output = m_Order.Client.PostOffice + " " + m_Order.Client.State + " " + m_Order.Client.PostCode.Code;
                        break;
                    }
                case "grouprefno":
                    {
                        output = m_Order.Client.ClientGroup.RefNo.ToString();
                        break;
                    }
                case "groupname":
                    {
                        output = m_Order.Client.ClientGroup.Name;
                        break;
                    }
                case "remarks":
                    {
                        output = m_Order.Client.Remarks;
                        break;
                    }
                case "tel1":
                    {
                        output = m_Order.Client.Tel1.ToString();
                        break;
                    }
                case "tel2":
                    {
                        output = m_Order.Client.Tel2.ToString();
                        break;
                    }
                case "fax1":
                    {
                        output = m_Order.Client.Fax1.ToString();
                        break;
                    }
                case "fax2":
                    {
                        output = m_Order.Client.Fax2.ToString();
                        break;
                    }
                case "email":
                    {
                        output = m_Order.Client.Email;
                        break;
                    }
                case "web":
                    {
                        output = m_Order.Client.Web;
                        break;
                    }
                case "orgno":
                    {
                        output = m_Order.Client.OrgNo.ToString();
                        break;
                    }
                case "traderegno":
                    {
                        output = m_Order.Client.TradeRegNo.ToString();
                        break;
                    }
                case "bank":
                    {
                        output = m_Order.Client.Bank;
                        break;
                    }
                case "iban":
                    {
                        output = m_Order.Client.IBAN;
                        break;
                    }
                case "accountno":
                    {
                        output = m_Order.Client.AccountNo.ToString();
                        break;
                    }
                case "ecremarks":
                    {
                        output = m_Order.Client.EcRemarks;
                        break;
                    }
                case "balance":
                    {
                        // Balances print with "0.00" and follow the price switch.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Client.Balance.ToString("0.00") : string.Empty;
                        break;
                    }
                case "balancenotexported":
                    {
                        // The balance not yet exported, as held on the client record, with two
                        // decimals.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Client.BalanceOnDateNotExported.ToString("0.00") : string.Empty;
                        break;
                    }
                case "balance+balancenotexported":
                    {
                        // Sum of both balances; for example, 100.00 and 25.50 give 125.50.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? (m_Order.Client.Balance + m_Order.Client.BalanceOnDateNotExported).ToString("0.00") : string.Empty;
                        break;
                    }
                case "balance+order":
                    {
                        // Adds this order to the balance: the order total with VAT when balances
                        // include VAT, otherwise the net price. For example, a balance of 100.00
                        // and a net price of 50.00 print 150.00.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? (m_Order.Client.Balance + (BOLibrary.BalanceIncludesVAT ? m_Order.Lines.TotalOrder() : m_Order.Lines.TotalNetPrice())).ToString("0.00") : string.Empty;
                        break;
                    }
                case "creditlimit":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Client.CreditLimit.Limit.ToString("0.00") : string.Empty;
                        break;
                    }
                case "vatpercent":
                    {
                        // VAT percent prints with its own stored digits.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Client.VATPercent.ToString() : string.Empty;
                        break;
                    }
                case "dlno":
                    {
                        output = m_Order.Client.DriversLicenseNbr;
                        break;
                    }
                case "dl":
                    {
                        output = m_Order.Client.DriversLicense;
                        break;
                    }
                case "dob":
                    {
                        output = m_Order.Client.DateOfBirth.ToString();
                        break;
                    }
                case "employeer":
                    {
                        output = m_Order.Client.Employeer;
                        break;
                    }
                case "employeerphone":
                    {
                        output = m_Order.Client.EmployeerPhone;
                        break;
                    }
                case "height":
                    {
                        output = m_Order.Client.Height;
                        break;
                    }
                case "weight":
                    {
                        output = m_Order.Client.Weight;
                        break;
                    }
                case "eyecolor":
                    {
                        output = m_Order.Client.EyeColor;
                        break;
                    }
                case "haircolor":
                    {
                        output = m_Order.Client.HairColor;
                        break;
                    }
                case "marks":
                    {
                        output = m_Order.Client.Marks;
                        break;
                    }
                case "sex":
                    {
                        output = m_Order.Client.Sex;
                        break;
                    }
                case "race":
                    {
                        output = m_Order.Client.Race;
                        break;
                    }
                case "firstname":
                    {
                        // Name parts print as stored; name prints the record's whole Name field.
                        output = m_Order.Client.FirstName;
                        break;
                    }
                case "middlename":
                    {
                        output = m_Order.Client.MiddleName;
                        break;
                    }
                case "lastname":
                    {
                        output = m_Order.Client.LastName;
                        break;
                    }
                case "idexp":
                    {
                        output = m_Order.Client.IDExpiration.ToString();
                        break;
                    }
                case "supervisoremail":
                    {
                        output = m_Order.Client.SupervisorEmail;
                        break;
                    }
                case "ctcno":
                    {
                        output = m_Order.Client.CTCNumber;
                        break;
                    }
                case "supervisorwarnpercent":
                    {
                        // This percent is not behind the price switch and always shows two
                        // decimals.
                        output = m_Order.Client.CreditLimit.SupervisorWarnPercent.ToString("0.00");
                        break;
                    }
                default:
                    {
                        MessageBox.Show("Could not map \"" + var + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }

            return output;
        }

        /// <summary>
        /// Mirror of the client fields for the order's supplier, with the same address fallback and
        /// price rules, plus the supplier project's reference and name.
        /// </summary>
        private string SupplierVariables(string var, OrderLine m_OrderLine)
        {
            string output = string.Empty;

            switch (var.ToLower())
            {
                case "refno":
                    {
                        // The order must have a supplier record.
                        output = m_Order.Supplier.RefNo.ToString();
                        break;
                    }
                case "name":
                    {
                        output = m_Order.Supplier.Name;
                        break;
                    }
                case "address1":
                    {
                        // The address typed on the order wins over the supplier record, as for
                        // clients.
                        output = (m_Order.SupplierAddress1 != string.Empty ? m_Order.SupplierAddress1 : m_Order.Supplier.Address1);
                        break;
                    }
                case "address2":
                    {
                        output = (m_Order.SupplierAddress2 != string.Empty ? m_Order.SupplierAddress2 : m_Order.Supplier.Address2);
                        break;
                    }
                case "state":
                    {
                        output = m_Order.Supplier.State;
                        break;
                    }
                case "city":
                    {
                        output = m_Order.Supplier.PostOffice;
                        break;
                    }
                case "zip":
                    {
                        output = m_Order.Supplier.PostCode.ToString();
                        break;
                    }
                case "citystatezip":
                    {
                        // Joined like the client's citystatezip, so an empty state also leaves two
                        // spaces.
                        output = m_Order.Supplier.PostOffice + " " + m_Order.Supplier.State + " " + m_Order.Supplier.PostCode.Code;
                        break;
                    }
                case "grouprefno":
                    {
                        output = m_Order.Supplier.ClientGroup.RefNo.ToString();
                        break;
                    }
                case "groupname":
                    {
                        output = m_Order.Supplier.ClientGroup.Name;
                        break;
                    }
                case "remarks":
                    {
                        output = m_Order.Supplier.Remarks;
                        break;
                    }
                case "email":
                    {
                        output = m_Order.Supplier.Email;
                        break;
                    }
                case "tel1":
                    {
                        output = m_Order.Supplier.Tel1.ToString();
                        break;
                    }
                case "tel2":
                    {
                        output = m_Order.Supplier.Tel2.ToString();
                        break;
                    }
                case "fax1":
                    {
                        output = m_Order.Supplier.Fax1.ToString();
                        break;
                    }
                case "fax2":
                    {
                        output = m_Order.Supplier.Fax2.ToString();
                        break;
                    }
                case "web":
                    {
                        output = m_Order.Supplier.Web;
                        break;
                    }
                case "orgno":
                    {
                        output = m_Order.Supplier.OrgNo.ToString();
                        break;
                    }
                case "traderegno":
                    {
                        output = m_Order.Supplier.TradeRegNo.ToString();
                        break;
                    }
                case "bank":
                    {
                        output = m_Order.Supplier.Bank;
                        break;
                    }
                case "iban":
                    {
                        output = m_Order.Supplier.IBAN;
                        break;
                    }
                case "accountno":
                    {
                        output = m_Order.Supplier.AccountNo.ToString();
                        break;
                    }
                case "ecremarks":
                    {
                        output = m_Order.Supplier.EcRemarks;
                        break;
                    }
                // A supplier project that is still new prints no reference number.
                case "projectrefno":
                    {
                        output = (!m_Order.SupplierProject.IsNew ? m_Order.SupplierProject.RefNo.ToString() : string.Empty);
                        break;
                    }
                case "projectname":
                    {
                        // The name prints even while the supplier project is new.
                        output = m_Order.SupplierProject.Name;
                        break;
                    }
                case "balance":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Supplier.Balance.ToString("0.00") : string.Empty;
                        break;
                    }
                case "balancenotexported":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Supplier.BalanceOnDateNotExported.ToString("0.00") : string.Empty;
                        break;
                    }
                case "balance+balancenotexported":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? (m_Order.Supplier.Balance + m_Order.Supplier.BalanceOnDateNotExported).ToString("0.00") : string.Empty;
                        break;
                    }
                case "balance+order":
                    {
                        // Same balance rule as the client: the supplier balance plus this order's
                        // total, with or without VAT.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? (m_Order.Supplier.Balance + (BOLibrary.BalanceIncludesVAT ? m_Order.Lines.TotalOrder() : m_Order.Lines.TotalNetPrice())).ToString("0.00") : string.Empty;
                        break;
                    }
                case "creditlimit":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Supplier.CreditLimit.Limit.ToString("0.00") : string.Empty;
                        break;
                    }
                case "vatpercent":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Supplier.VATPercent.ToString() : string.Empty;
                        break;
                    }
                case "dlno":
                    {
                        output = m_Order.Supplier.DriversLicenseNbr;
                        break;
                    }
                case "dl":
                    {
                        output = m_Order.Supplier.DriversLicense;
                        break;
                    }
                case "dob":
                    {
                        output = m_Order.Supplier.DateOfBirth.ToString();
                        break;
                    }
                case "employeer":
                    {
                        output = m_Order.Supplier.Employeer;
                        break;
                    }
                case "employeerphone":
                    {
                        output = m_Order.Supplier.EmployeerPhone;
                        break;
                    }
                case "height":
                    {
                        output = m_Order.Supplier.Height;
                        break;
                    }
                case "weight":
                    {
                        output = m_Order.Supplier.Weight;
                        break;
                    }
                case "eyecolor":
                    {
                        output = m_Order.Supplier.EyeColor;
                        break;
                    }
                case "haircolor":
                    {
                        output = m_Order.Supplier.HairColor;
                        break;
                    }
                case "marks":
                    {
                        output = m_Order.Supplier.Marks;
                        break;
                    }
                case "sex":
                    {
                        output = m_Order.Supplier.Sex;
                        break;
                    }
                case "race":
                    {
                        output = m_Order.Supplier.Race;
                        break;
                    }
                case "firstname":
                    {
                        output = m_Order.Supplier.FirstName;
                        break;
                    }
                case "middlename":
                    {
                        output = m_Order.Supplier.MiddleName;
                        break;
                    }
                case "lastname":
                    {
                        output = m_Order.Supplier.LastName;
                        break;
                    }
                case "idexp":
                    {
                        output = m_Order.Supplier.IDExpiration.ToString();
                        break;
                    }
                case "supervisoremail":
                    {
                        output = m_Order.Supplier.SupervisorEmail;
                        break;
                    }
                case "ctcno":
                    {
                        output = m_Order.Supplier.CTCNumber;
                        break;
                    }
                case "supervisorwarnpercent":
                    {
                        output = m_Order.Supplier.CreditLimit.SupervisorWarnPercent.ToString("0.00");
                        break;
                    }
                default:
                    {
                        MessageBox.Show("Could not map \"" + var + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }

            return output;
        }

        /// <summary>
        /// Vehicle and trailer fields. Most read m_Order.Vehicle; driver and trailer tag, make and
        /// model read text on the order, and the last three trailer fields query the database.
        /// </summary>
        private string VehicleVariables(string var, OrderLine m_OrderLine)
        {
            string output = string.Empty;

            switch (var.ToLower())
            {
                case "refno":
                    {
                        // The order's vehicle record must be set.
                        output = m_Order.Vehicle.RefNo.ToString();
                        break;
                    }
                case "regno":
                    {
                        output = m_Order.Vehicle.RegNo;
                        break;
                    }
                case "driver":
                    {
                        // The driver text stored on the order, not the vehicle's DriverText, which
                        // drivertxt prints.
                        output = m_Order.VehicleDriver;
                        break;
                    }
                case "name":
                    {
                        output = m_Order.Vehicle.Name;
                        break;
                    }
                case "sms":
                    {
                        output = m_Order.Vehicle.TelSMS;
                        break;
                    }
                case "ownerrefno":
                    {
                        output = m_Order.Vehicle.Owner.RefNo.ToString();
                        // The vehicle's owner record must be set; ownertxt prints the free text
                        // instead.
                        break;
                    }
                case "owner":
                    {
                        output = m_Order.Vehicle.Owner.Name;
                        break;
                    }
                case "ownertxt":
                    {
                        output = m_Order.Vehicle.OwnerText;
                        break;
                    }
                case "drivertxt":
                    {
                        output = m_Order.Vehicle.DriverText;
                        break;
                    }
                case "remarks":
                    {
                        output = m_Order.Vehicle.Remarks;
                        break;
                    }
                case "year":
                    {
                        output = m_Order.Vehicle.Year;
                        break;
                    }
                case "make":
                    {
                        output = m_Order.Vehicle.Make;
                        break;
                    }
                case "model":
                    {
                        output = m_Order.Vehicle.Model;
                        break;
                    }
                case "color":
                    {
                        output = m_Order.Vehicle.Color;
                        break;
                    }
                case "state":
                    {
                        output = m_Order.Vehicle.State;
                        break;
                    }
                case "grouprefno":
                    {
                        // The vehicle group must be set.
                        output = m_Order.Vehicle.VehicleGroup.RefNo.ToString();
                        break;
                    }
                case "groupname":
                    {
                        output = m_Order.Vehicle.VehicleGroup.Name;
                        break;
                    }
                case "maxweighttons":
                    {
                        // Maximum weight divided by 2000, printed with the value's own digits; for
                        // example, 80000 prints 40.
                        output = ((m_Order.VehicleWeight.MaxWeight) / 2000).ToString();
                        break;
                    }
                case "email":
                    {
                        output = m_Order.Vehicle.Email;
                        break;
                    }
                case "trailerid":
                    {
                        // The order's trailer must be set for its ID.
                        output = m_Order.Trailer.ID.ToString();
                        break;
                    }
                case "trailertag":
                    {
                        output = m_Order.TrailerTag;
                        break;
                    }
                case "trailermake":
                    {
                        output = m_Order.TrailerMake;
                        break;
                    }
                case "trailermodel":
                    {
                        output = m_Order.TrailerModel;
                        break;
                    }
                // The trailer is looked up by ticket number and department, not by the order ID.
                // TOP 1 picks a single row, and no match prints empty.
                case "trailerrefno":
                    {
                        DataSet ds = Engine.ExtecuteSQLReturnDataset("SELECT TOP 1 Vehicles.* FROM Orders INNER JOIN Vehicles ON Orders.TrailerID = Vehicles.ID WHERE Orders.RecordDeleted = 0 AND DepRunningNo = " + m_Order.DepRunningNo + " AND DepartmentID = " + m_Order.Department.ID);
                        // The row is read by column name from Vehicles.*, so the column must exist
                        // in that table.
                        output = ds.Tables[0].Rows.Count < 1 ? "" : ds.Tables[0].Rows[0]["RefNo"].ToString();
                        break;
                    }
                case "trailername":
                    {
                        // Each trailer field runs its own query, so printing three trailer fields
                        // means three lookups.
                        DataSet ds = Engine.ExtecuteSQLReturnDataset("SELECT TOP 1 Vehicles.* FROM Orders INNER JOIN Vehicles ON Orders.TrailerID = Vehicles.ID WHERE Orders.RecordDeleted = 0 AND DepRunningNo = " + m_Order.DepRunningNo + " AND DepartmentID = " + m_Order.Department.ID);
                        output = ds.Tables[0].Rows.Count < 1 ? "" : ds.Tables[0].Rows[0]["Name"].ToString();
                        break;
                    }
                case "trailerregno":
                    {
                        DataSet ds = Engine.ExtecuteSQLReturnDataset("SELECT TOP 1 Vehicles.* FROM Orders INNER JOIN Vehicles ON Orders.TrailerID = Vehicles.ID WHERE Orders.RecordDeleted = 0 AND DepRunningNo = " + m_Order.DepRunningNo + " AND DepartmentID = " + m_Order.Department.ID);
                        output = ds.Tables[0].Rows.Count < 1 ? "" : ds.Tables[0].Rows[0]["RegNo"].ToString();
                        break;
                    }
                default:
                    {
                        MessageBox.Show("Could not map \"" + var + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }

            return output;
        }

        /// <summary>
        /// Mirror of the client fields for the order's haulier record, including balances and
        /// credit limit.
        /// </summary>
        private string HaulerVariables(string var, OrderLine m_OrderLine)
        {
            string output = string.Empty;

            switch (var.ToLower())
            {
                case "refno":
                    {
                        // The order must have a haulier record.
                        output = m_Order.Haulier.RefNo.ToString();
                        break;
                    }
                case "name":
                    {
                        output = m_Order.Haulier.Name;
                        break;
                    }
                case "address1":
                    {
                        // The address typed on the order wins over the haulier record, as for
                        // clients.
                        output = (m_Order.HaulierAddress1 != string.Empty ? m_Order.HaulierAddress1 : m_Order.Haulier.Address1);
                        break;
                    }
                case "address2":
                    {
                        output = (m_Order.HaulierAddress2 != string.Empty ? m_Order.HaulierAddress2 : m_Order.Haulier.Address2);
                        break;
                    }
                case "city":
                    {
                        output = m_Order.Haulier.PostOffice;
                        break;
                    }
                case "zip":
                    {
                        // Zip prints the post code object's ToString, as for clients.
                        output = m_Order.Haulier.PostCode.ToString();
                        break;
                    }
                case "state":
                    {
                        output = m_Order.Haulier.State;
                        break;
                    }
                case "City":
                    {
                        output = m_Order.Haulier.PostOffice;
                        break;
                    }
                case "grouprefno":
                    {
                        output = m_Order.Haulier.ClientGroup.RefNo.ToString();
                        break;
                    }
                case "groupname":
                    {
                        output = m_Order.Haulier.ClientGroup.Name;
                        break;
                    }
                case "remarks":
                    {
                        output = m_Order.Haulier.Remarks;
                        break;
                    }
                case "tel1":
                    {
                        // Phone and fax numbers print as stored.
                        output = m_Order.Haulier.Tel1;
                        break;
                    }
                case "tel2":
                    {
                        output = m_Order.Haulier.Tel2;
                        break;
                    }
                case "fax1":
                    {
                        output = m_Order.Haulier.Fax1;
                        break;
                    }
                case "fax2":
                    {
                        output = m_Order.Haulier.Fax2;
                        break;
                    }
                case "email":
                    {
                        output = m_Order.Haulier.Email;
                        break;
                    }
                case "web":
                    {
                        output = m_Order.Haulier.Web;
                        break;
                    }
                case "orgno":
                    {
                        output = m_Order.Haulier.OrgNo.ToString();
                        break;
                    }
                case "traderegno":
                    {
                        output = m_Order.Haulier.TradeRegNo.ToString();
                        break;
                    }
                case "bank":
                    {
                        output = m_Order.Haulier.Bank;
                        break;
                    }
                case "iban":
                    {
                        output = m_Order.Haulier.IBAN;
                        break;
                    }
                case "accountno":
                    {
                        output = m_Order.Haulier.AccountNo.ToString();
                        break;
                    }
                case "ecremarks":
                    {
                        output = m_Order.Haulier.EcRemarks;
                        break;
                    }
                case "balance":
                    {
                        // Balances follow the price switch like the client's.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Haulier.Balance.ToString("0.00") : string.Empty;
                        break;
                    }
                case "balancenotexported":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Haulier.BalanceOnDateNotExported.ToString("0.00") : string.Empty;
                        break;
                    }
                case "balance+balancenotexported":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? (m_Order.Haulier.Balance + m_Order.Haulier.BalanceOnDateNotExported).ToString("0.00") : string.Empty;
                        break;
                    }
                case "balance+order":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? (m_Order.Haulier.Balance + (BOLibrary.BalanceIncludesVAT ? m_Order.Lines.TotalOrder() : m_Order.Lines.TotalNetPrice())).ToString("0.00") : string.Empty;
                        break;
                    }
                case "creditlimit":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Haulier.CreditLimit.Limit.ToString("0.00") : string.Empty;
                        break;
                    }
                case "vatpercent":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Haulier.VATPercent.ToString() : string.Empty;
                        break;
                    }
                case "dlno":
                    {
                        output = m_Order.Haulier.DriversLicenseNbr;
                        break;
                    }
                case "dl":
                    {
                        output = m_Order.Haulier.DriversLicense;
                        break;
                    }
                case "dob":
                    {
                        output = m_Order.Haulier.DateOfBirth.ToString();
                        break;
                    }
                case "employeer":
                    {
                        output = m_Order.Haulier.Employeer;
                        break;
                    }
                case "employeerphone":
                    {
                        output = m_Order.Haulier.EmployeerPhone;
                        break;
                    }
                case "height":
                    {
                        output = m_Order.Haulier.Height;
                        break;
                    }
                case "weight":
                    {
                        output = m_Order.Haulier.Weight;
                        break;
                    }
                case "eyecolor":
                    {
                        output = m_Order.Haulier.EyeColor;
                        break;
                    }
                case "haircolor":
                    {
                        output = m_Order.Haulier.HairColor;
                        break;
                    }
                case "marks":
                    {
                        output = m_Order.Haulier.Marks;
                        break;
                    }
                case "sex":
                    {
                        output = m_Order.Haulier.Sex;
                        break;
                    }
                case "race":
                    {
                        output = m_Order.Haulier.Race;
                        break;
                    }
                case "firstname":
                    {
                        output = m_Order.Haulier.FirstName;
                        break;
                    }
                case "middlename":
                    {
                        output = m_Order.Haulier.MiddleName;
                        break;
                    }
                case "lastname":
                    {
                        output = m_Order.Haulier.LastName;
                        break;
                    }
                case "idexp":
                    {
                        output = m_Order.Haulier.IDExpiration.ToString();
                        break;
                    }
                case "supervisoremail":
                    {
                        output = m_Order.Haulier.SupervisorEmail;
                        break;
                    }
                case "ctcno":
                    {
                        output = m_Order.Haulier.CTCNumber;
                        break;
                    }
                case "supervisorwarnpercent":
                    {
                        output = m_Order.Haulier.CreditLimit.SupervisorWarnPercent.ToString("0.00");
                        break;
                    }
                default:
                    {
                        MessageBox.Show("Could not map \"" + var + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }

            return output;
        }

        /// <summary>
        /// Fields of the resolved line's product, so the line passed by Controller decides which
        /// product prints.
        /// </summary>
        private string ProductVariables(string var, OrderLine m_OrderLine)
        {
            string output = string.Empty;

            switch (var.ToLower())
            {
                case "refno":
                    {
                        // Reads the product record; orderline.productrefno reads the value held on
                        // the line.
                        output = m_OrderLine.Product.RefNo.ToString();
                        break;
                    }
                case "name":
                    {
                        output = m_OrderLine.Product.Name;
                        break;
                    }
                case "accountno":
                    {
                        output = m_OrderLine.Product.AccountNo;
                        break;
                    }
                case "category":
                    {
                        // The category prints as its enum name, for example "Merchandise".
                        output = m_OrderLine.Product.Category.ToString();
                        break;
                    }
                case "groupid":
                    {
                        output = m_OrderLine.Product.ProductGroup.ID.ToString();
                        break;
                    }
                case "typeid":
                    {
                        output = m_OrderLine.Product.ProductType.ID.ToString();
                        break;
                    }
                case "unitname":
                    {
                        // unitname prints the unit's symbol.
                        output = m_OrderLine.Product.Unit.Symbol;
                        break;
                    }
                case "unitname2":
                    {
                        // The product's second unit must be set for these fields.
                        output = m_OrderLine.Product.Unit2.Symbol;
                        break;
                    }
                case "unitid":
                    {
                        output = m_OrderLine.Product.Unit.ID.ToString();
                        break;
                    }
                case "unitid2":
                    {
                        output = m_OrderLine.Product.Unit2.ID.ToString();
                        break;
                    }
                case "unitprice":
                    {
                        // The product unit price rounds away from zero to the currency decimals
                        // and follows the price switch.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? Math.Round(m_OrderLine.Product.UnitPrice, EDLibrary.DefaultCurrencyDecimals, MidpointRounding.AwayFromZero).ToString() : string.Empty;
                        break;
                    }
                case "volumefactor":
                    {
                        output = m_OrderLine.Product.VolumeFactor.ToString();
                        break;
                    }
                case "vatpercent":
                    {
                        // "##0.00" always prints two decimals and at least one integer digit, so 8
                        // prints "8.00".
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_OrderLine.Product.VATPercent.ToString("##0.00") : string.Empty;
                        break;
                    }
                case "calcformulaid":
                    {
                        output = m_OrderLine.Product.CalcFormulaId.ToString();
                        break;
                    }
                case "pricethreshold":
                    {
                        output = m_OrderLine.Product.PriceThreshold.ToString("##0.00");
                        break;
                    }
                case "adjustpricebyamount":
                    {
                        output = m_OrderLine.Product.AdjustPriceByAmount.ToString();
                        break;
                    }
                case "remarks":
                    {
                        output = m_OrderLine.Product.Remarks;
                        break;
                    }
                case "cemark":
                    {
                        output = m_OrderLine.Product.CEMark.ToString();
                        break;
                    }
                case "recipe":
                    {
                        output = m_OrderLine.Product.Recipe;
                        break;
                    }
                case "humiditypercent":
                    {
                        output = m_OrderLine.Product.HumidityPercent.ToString("##0.00");
                        break;
                    }
                case "impuritiespercent":
                    {
                        output = m_OrderLine.Product.ImpuritiesPercent.ToString("##0.00");
                        break;
                    }
                case "inventoryamount":
                    {
                        // Inventory is rounded but shown even when prices are hidden.
                        output = Math.Round(m_OrderLine.Product.InventoryAmount, 2, MidpointRounding.AwayFromZero).ToString();
                        break;
                    }
                case "avgcost":
                    {
                        // Averages round away from zero to two decimals and follow the price
                        // switch.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? Math.Round(m_OrderLine.Product.AverageCost, 2, MidpointRounding.AwayFromZero).ToString() : string.Empty;
                        break;
                    }
                case "avgprice":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? Math.Round(m_OrderLine.Product.AveragePrice, 2, MidpointRounding.AwayFromZero).ToString() : string.Empty;
                        break;
                    }
                case "lbsperbushel":
                    {
                        // The same pounds per bushel serves as the divisor for farm.bushel and
                        // storage.availablebushel.
                        output = m_OrderLine.Product.PoundsPerBushel.ToString("##0.00");
                        break;
                    }
                case "basemoisture":
                    {
                        output = m_OrderLine.Product.BaseMoisture.ToString("##0.00");
                        break;
                    }
                case "shrinkfactor":
                    {
                        output = m_OrderLine.Product.ShrinkFactor.ToString("##0.00");
                        break;
                    }
                case "mintotalprice":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? Math.Round(m_OrderLine.Product.MinTotalPrice, 2, MidpointRounding.AwayFromZero).ToString() : string.Empty;
                        break;
                    }
                case "m3price":
                    {
                        // M3Price, BulkPrice and CostUnitPrice print with their own stored digits,
                        // while the rounded prices above use two decimals.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_OrderLine.Product.M3Price.ToString() : string.Empty;
                        break;
                    }
                case "costprice":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? Math.Round(m_OrderLine.Product.CostPrice, 2, MidpointRounding.AwayFromZero).ToString() : string.Empty;
                        break;
                    }
                case "bulkprice":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_OrderLine.Product.BulkPrice.ToString() : string.Empty;
                        break;
                    }
                case "costunitprice":
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_OrderLine.Product.CostUnitPrice.ToString() : string.Empty;
                        break;
                    }
                default:
                    {
                        MessageBox.Show("Could not map \"" + var + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }

            return output;
        }

        /// <summary>
        /// Fields of the order's project, plus quantity figures and an order count that read the
        /// database.
        /// </summary>
        private string ProjectVariables(string var, OrderLine m_OrderLine)
        {
            string output = string.Empty;

            switch (var.ToLower())
            {
                case "refno":
                    {
                        // The order's project must be set.
                        output = m_Order.Project.RefNo.ToString();
                        break;
                    }
                case "name":
                    {
                        output = m_Order.Project.Name;
                        break;
                    }
                case "typerefno":
                    {
                        output = m_Order.Project.ProjectType.RefNo.ToString();
                        break;
                    }
                case "typename":
                    {
                        output = m_Order.Project.ProjectType.Name.ToString();
                        break;
                    }
                case "client":
                    {
                        // The project's client must be set.
                        output = m_Order.Project.Client.Name;
                        break;
                    }
                case "km1":
                    {
                        output = m_Order.Project.Km1;
                        break;
                    }
                case "km2":
                    {
                        output = m_Order.Project.Km2.ToString();
                        break;
                    }
                // A zero number prints empty.
                case "kommuneno":
                    {
                        output = m_Order.Project.KommuneNr != 0 ? m_Order.Project.KommuneNr.ToString() : string.Empty;
                        break;
                    }
                case "ordertxt":
                    {
                        output = m_Order.Project.OrderTxt;
                        break;
                    }
                case "remarks":
                    {
                        output = m_Order.Project.Remarks;
                        break;
                    }
                case "address1":
                    {
                        output = m_Order.Project.Address1;
                        break;
                    }
                case "ponumber":
                    {
                        // ponumber prints the project's Address2 field, as order.ponumber does for
                        // the order.
                        output = m_Order.Project.Address2;
                        break;
                    }
                case "zip":
                    {
                        // PostCode.ToString() is printed whole here; citystatezip cuts the same
                        // text to five characters.
                        output = m_Order.Project.PostCode.ToString();
                        break;
                    }
                case "city":
                    {
                        output = m_Order.Project.PostOffice;
                        break;
                    }
                case "state":
                    {
                        output = m_Order.Project.State;
                        break;
                    }
                // The post code text must have at least five characters, or Substring throws. For
                // example, "12345-6789" prints as "12345".
                case "citystatezip":
                    {
                        output = m_Order.Project.PostOffice + ", " + m_Order.Project.State + " " + m_Order.Project.PostCode.ToString().Substring(0, 5);
                        break;
                    }
                case "tel1":
                    {
                        output = m_Order.Project.Tel1;
                        break;
                    }
                case "tel2":
                    {
                        output = m_Order.Project.Tel2;
                        break;
                    }
                case "telsms":
                    {
                        output = m_Order.Project.TelSMS;
                        break;
                    }
                case "fax":
                    {
                        output = m_Order.Project.Fax;
                        break;
                    }
                case "email":
                    {
                        output = m_Order.Project.Email;
                        break;
                    }
                case "web":
                    {
                        output = m_Order.Project.Web;
                        break;
                    }
                case "vatpercent":
                    {
                        // Math.Round without a mode uses banker's rounding, so with 2 currency
                        // decimals 8.125 prints 8.12.
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? Math.Round(m_Order.Project.VATPercent, EDLibrary.DefaultCurrencyDecimals).ToString() : string.Empty;
                        break;
                    }
                case "code":
                    {
                        output = m_Order.Project.Code;
                        break;
                    }
                // The ordered quantity is divided by 2000. For example, 90000 prints 45.00.
                case "orderedquantity":
                    {
                        output = (m_Order.Project.OrderedQuantity / 2000).ToString("##0.00");
                        break;
                    }
                case "orderedquantity-delivered":
                    {
                        // Subtracts the "net" figure of SetProjectDailyVariables, the weight
                        // delivered in the current finish-time window, from the ordered quantity
                        // over 2000. For example, 90000 ordered and 12.50 delivered print 32.50.
                        output = (m_Order.Project.OrderedQuantity / 2000 - SetProjectDailyVariables("net")).ToString("##0.00");
                        break;
                    }
                // Counts every non-deleted order of the project in the department, with no date
                // limit.
                case "ordercount":
                    {
                        orders.Criteria = ("RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID);
                        // ReadCollection loads the orders matching the new criteria into the
                        // shared collection, and the count is taken from what it loaded.
                        orders.ReadCollection();
                        output = orders.Count.ToString();
                        break;
                    }
                default:
                    {
                        MessageBox.Show("Could not map \"" + var + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }
            return output;
        }

        /// <summary>
        /// Storage fields of the resolved line.
        /// </summary>
        private string StorageVariables(string var, OrderLine m_OrderLine)
        {
            string output = string.Empty;
            switch (var.ToLower())
            {
                case "refno":
                    {
                        output = m_OrderLine.Storage.RefNo.ToString();
                        break;
                    }
                case "name":
                    {
                        output = m_OrderLine.Storage.Name;
                        break;
                    }
                case "available":
                    {
                        // Available stock rounded away from zero to two decimals, not converted to
                        // the current unit.
                        output = Math.Round(m_OrderLine.Storage.AvailableStock, 2, MidpointRounding.AwayFromZero).ToString();
                        break;
                    }
                // Same division as the bushel variable, so a product with 0 per bushel throws here
                // too.
                case "availablebushel":
                    {
                        output = Math.Round(m_OrderLine.Storage.AvailableStock / m_OrderLine.Product.PoundsPerBushel, 2, MidpointRounding.AwayFromZero).ToString();
                        break;
                    }
                default:
                    {
                        MessageBox.Show("Could not map \"" + var + "\" to a datapoint.", "Unrecognized Variable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
            }

            return output;
        }

        /// <summary>
        /// Daily totals for the order's client, scoped to the order's department. The window runs
        /// from midnight of the reference day up to the reference time. DeliveryDate is the
        /// reference when set; otherwise Finished_DateTime is. "count" returns the number of
        /// orders, "net" the converted weight, "dollar" the amount including VAT, and any other key
        /// the M3Stk sum.
        /// </summary>
        private decimal SetClientDailyVariables(string var)
        {
            // Filled by Set_sOrderIDS with the IDs of the orders in the window.
            string sOrderIDS = "";
            // Net weight total; it stays 0 when no order matches.
            decimal output = 0;
            decimal outputM3stk = 0;
            decimal outputDollar = 0;
            // Times are compared as style-120 strings ("yyyy-MM-dd HH:mm:ss"). These sort in the
            // same order as the times themselves. The lower bound uses a strict ">", so an order
            // stamped exactly 00:00:00 is left out, while one at the exact reference time is
            // included.
            DataSet dsOrderIDS = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ClientID = " + m_Order.Client.ID + " AND (CONVERT(VARCHAR," + (m_Order.DeliveryDate != DateTime.MinValue ? "DeliveryDate" : "Finished_DateTime") + ", 120) <= '" + (m_Order.DeliveryDate != DateTime.MinValue ? m_Order.DeliveryDate.ToString("yyyy-MM-dd HH:mm:ss") : m_Order.Finish_DateTime.ToString("yyyy-MM-dd HH:mm:ss")) + "' AND CONVERT(VARCHAR," + (m_Order.DeliveryDate != DateTime.MinValue ? "DeliveryDate" : "Finished_DateTime") + ", 120) > '" + (m_Order.DeliveryDate != DateTime.MinValue ? m_Order.DeliveryDate.ToString("yyyy-MM-dd") : m_Order.Finish_DateTime.ToString("yyyy-MM-dd")) + " 00:00:00')");
            // With no matching order every figure stays 0, count returns 0, and Set_sOrderIDS is
            // not called.
            if (dsOrderIDS.Tables[0].Rows.Count != 0)
            {
                Set_sOrderIDS(ref sOrderIDS, dsOrderIDS);

                // Each line contributes S1 - S2 - adjustment. Because lines of both directions add
                // into one signed sum before the absolute value is taken, incoming and outgoing
                // loads can offset each other. For example, +3000 and -1000 give 2000.
                output = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight-S2_Weight-AdjustmentWeight", "OrderID in (" + sOrderIDS + ")"));
                // The amount adds VAT to the base. For example, a base of 100 at 8 percent gives
                // 108.
                outputDollar = DBAccess.GetSum("OrderLines", "BaseAmount + ((VATPercent/100) * BaseAmount)", "OrderID in (" + sOrderIDS + ")");
                // The absolute value is taken before conversion, so ConvertTNet always receives a
                // non-negative total.
                ConvertTNet(ref output);
                // The M3Stk sum is only read when the order's first line uses a non-weight unit.
                // Otherwise the m3stk result stays 0, whatever the other orders contain.
                if (m_Order.Lines[0].Product.Unit.Category != 0)
                    outputM3stk = DBAccess.GetSum("OrderLines", "M3Stk", "OrderID in (" + sOrderIDS + ")");
            }
            // Rounding happens after the unit conversion. For example, 4409.2 lb gives 2.00, and
            // 1234 under the 2000 divisor gives 0.617, which rounds to 0.62.
            output = Decimal.Round(output, 2, MidpointRounding.AwayFromZero);
            // Count is taken from the order-ID query, so it counts orders, including orders whose
            // lines weigh nothing.
            outputDollar = Decimal.Round(outputDollar, 2, MidpointRounding.AwayFromZero);
            // Any key other than "count", "net" or "dollar" returns the M3Stk sum, so misspelled
            // keys do not fail.
            if (var == "count")
                return dsOrderIDS.Tables[0].Rows.Count;
            else if (var == "net")
                return output;
            else if (var == "dollar")
                return outputDollar;
            else
                return outputM3stk;
        }

        /// <summary>
        /// Same window as the client daily totals, narrowed to the product of the order's first
        /// line. Count, weight and amount cover only that product's lines. Orders whose lines are
        /// all other products add nothing.
        /// </summary>
        private decimal SetClientProductDailyVariables(string var)
        {
            string sOrderIDS = "";
            decimal output = 0;
            int outputCount = 0;
            decimal outputM3stk = 0;
            decimal outputDollar = 0;
            // The product is always that of the order's first line, whichever line Controller is
            // printing.
            int prodID = m_Order.Lines[0].Product.ID;
            // Nothing in the filter excludes the printing order by ID, so once stored, an order
            // whose reference time lies in the window counts toward its own totals.
            DataSet dsOrderIDS = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ClientID = " + m_Order.Client.ID + " AND (CONVERT(VARCHAR," + (m_Order.DeliveryDate != DateTime.MinValue ? "DeliveryDate" : "Finished_DateTime") + ", 120) <= '" + (m_Order.DeliveryDate != DateTime.MinValue ? m_Order.DeliveryDate.ToString("yyyy-MM-dd HH:mm:ss") : m_Order.Finish_DateTime.ToString("yyyy-MM-dd HH:mm:ss")) + "' AND CONVERT(VARCHAR," + (m_Order.DeliveryDate != DateTime.MinValue ? "DeliveryDate" : "Finished_DateTime") + ", 120) > '" + (m_Order.DeliveryDate != DateTime.MinValue ? m_Order.DeliveryDate.ToString("yyyy-MM-dd") : m_Order.Finish_DateTime.ToString("yyyy-MM-dd")) + " 00:00:00')");
            if (dsOrderIDS.Tables[0].Rows.Count != 0)
            {

                Set_sOrderIDS(ref sOrderIDS, dsOrderIDS);

                // Only that product's lines add to the signed sum before the absolute value is
                // taken.
                output = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight - S2_Weight - AdjustmentWeight", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID));
                // Here count is the number of matching lines, so an order with two lines of the
                // product counts twice.
                outputCount = DBAccess.GetCount("OrderLines", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
                // VAT is added line by line: a base of 50 at 10 percent and another 50 at 0
                // percent give 105.
                outputDollar = DBAccess.GetSum("OrderLines", "BaseAmount + ((VATPercent/100) * BaseAmount)", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
                ConvertTNet(ref output);
                // The m3stk test looks at the first line's unit, which here belongs to the same
                // product being summed.
                if (m_Order.Lines[0].Product.Unit.Category != 0)
                    outputM3stk = DBAccess.GetSum("OrderLines", "M3Stk", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
            }
            // Weight and amount are rounded even when no order matched, which leaves 0.
            output = Decimal.Round(output, 2, MidpointRounding.AwayFromZero);
            outputDollar = Decimal.Round(outputDollar, 2, MidpointRounding.AwayFromZero);
            if (var == "count")
                return outputCount;
            else if (var == "net")
                return output;
            else if (var == "dollar")
                return outputDollar;
            else
                return outputM3stk;
        }

        /// <summary>
        /// Client and project daily totals. Unlike the client-only variant, the window is always
        /// anchored on Finished_DateTime, even when a delivery date is set.
        /// </summary>
        private decimal SetClientProjectDailyVariables(string var)
        {
            string sOrderIDS = "";
            decimal output = 0;
            decimal outputM3stk = 0;
            decimal outputDollar = 0;
            // Client, project and department filters are combined, and all products of those
            // orders count.
            DataSet dsOrderIDS = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND ClientID = " + m_Order.Client.ID + " AND (CONVERT(VARCHAR,Finished_DateTime,120) <= '" + m_Order.Finish_DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "' AND CONVERT(VARCHAR, Finished_DateTime, 120) > '" + m_Order.Finish_DateTime.ToString("yyyy-MM-dd") + " 00:00:00')");
            if (dsOrderIDS.Tables[0].Rows.Count != 0)
            {
                Set_sOrderIDS(ref sOrderIDS, dsOrderIDS);
                output = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight - S2_Weight - AdjustmentWeight", "OrderID in (" + sOrderIDS + ")"));
                outputDollar = DBAccess.GetSum("OrderLines", "BaseAmount + ((VATPercent/100) * BaseAmount)", "OrderID in (" + sOrderIDS + ")");
                ConvertTNet(ref output);
                if (m_Order.Lines[0].Product.Unit.Category != 0)
                    outputM3stk = DBAccess.GetSum("OrderLines", "M3Stk", "OrderID in (" + sOrderIDS + ")");
            }
            output = Decimal.Round(output, 2, MidpointRounding.AwayFromZero);
            outputDollar = Decimal.Round(outputDollar, 2, MidpointRounding.AwayFromZero);
            // Count is the number of orders here, as in the client-only totals.
            if (var == "count")
                return dsOrderIDS.Tables[0].Rows.Count;
            else if (var == "net")
                return output;
            else if (var == "dollar")
                return outputDollar;
            else
                return outputM3stk;
        }

        /// <summary>
        /// Product daily totals across every order of the department. The window is applied to
        /// S2_Datetime of the orders but anchored on this order's Finished_DateTime.
        /// </summary>
        private decimal SetProductDailyVariables(string var)
        {
            string sOrderIDS = "";
            decimal output = 0;
            int outputCount = 0;
            decimal outputM3stk = 0;
            decimal outputDollar = 0;
            int prodID = m_Order.Lines[0].Product.ID;
            // No client or project filter: every order of the department whose second weighing
            // falls after midnight and up to this order's finish time is included.
            DataSet dsOrderIDS = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND (CONVERT(VARCHAR,S2_Datetime,120) <= '" + m_Order.Finish_DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "' AND CONVERT(VARCHAR, S2_Datetime, 120) > '" + m_Order.Finish_DateTime.ToString("yyyy-MM-dd") + " 00:00:00')");
            if (dsOrderIDS.Tables[0].Rows.Count != 0)
            {
                Set_sOrderIDS(ref sOrderIDS, dsOrderIDS);

                // Math.Abs applies to the product's combined signed sum, so loads in opposite
                // directions can offset as in the client totals.
                output = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight - S2_Weight - AdjustmentWeight", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID));
                // Lines of the product across those orders, counted one by one.
                outputCount = DBAccess.GetCount("OrderLines", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
                outputDollar = DBAccess.GetSum("OrderLines", "BaseAmount + ((VATPercent/100) * BaseAmount)", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
                ConvertTNet(ref output);
                if (m_Order.Lines[0].Product.Unit.Category != 0)
                    outputM3stk = DBAccess.GetSum("OrderLines", "M3Stk", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
            }
            output = Decimal.Round(output, 2, MidpointRounding.AwayFromZero);
            outputDollar = Decimal.Round(outputDollar, 2, MidpointRounding.AwayFromZero);
            if (var == "count")
                return outputCount;
            else if (var == "net")
                return output;
            else if (var == "dollar")
                return outputDollar;
            else
                return outputM3stk;
        }

        /// <summary>
        /// Builds a text block with one line per product delivered to the project in the day's
        /// window. The window uses the same DeliveryDate-or-Finished rule as the client totals. The
        /// block is empty when no orders match.
        /// </summary>
        private string SetProjectAllProductDailyVariables()
        {
            string sOrderIDS = "";
            // output is assigned in the loop before each use; the other two start at 0.
            decimal output, outputM3stk, outputDollar;
            outputM3stk = 0;
            outputDollar = 0;
            string result = string.Empty;

            // Filters on project and department only, with no client.
            DataSet dsOrderIDS = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND (CONVERT(VARCHAR," + (m_Order.DeliveryDate != DateTime.MinValue ? "DeliveryDate" : "Finished_DateTime") + ", 120) <= '" + (m_Order.DeliveryDate != DateTime.MinValue ? m_Order.DeliveryDate.ToString("yyyy-MM-dd HH:mm:ss") : m_Order.Finish_DateTime.ToString("yyyy-MM-dd HH:mm:ss")) + "' AND CONVERT(VARCHAR," + (m_Order.DeliveryDate != DateTime.MinValue ? "DeliveryDate" : "Finished_DateTime") + ", 120) > '" + (m_Order.DeliveryDate != DateTime.MinValue ? m_Order.DeliveryDate.ToString("yyyy-MM-dd") : m_Order.Finish_DateTime.ToString("yyyy-MM-dd")) + " 00:00:00')");
            if (dsOrderIDS.Tables[0].Rows.Count != 0)
            {
                // Products are loaded with Read, once per distinct ID, before any totals are
                // summed, so the name column width is known before the first line is built.
                List<Product> prodIDs = new List<Product>();
                int nameLength = 0;
                Set_sOrderIDS(ref sOrderIDS, dsOrderIDS);
                // Grouping by ProductID returns each product once, so each product gets exactly
                // one summary line.
                DataSet dsProdIDs = Engine.ExtecuteSQLReturnDataset("SELECT ProductID FROM OrderLines WHERE  OrderID in (" + sOrderIDS + ") GROUP BY ProductID");
                for (int i = 0; i < dsProdIDs.Tables[0].Rows.Count; i++)
                {
                    var p = new Product();
                    // The first column of each row is the ProductID from the grouped query.
                    p.Read(Convert.ToInt32(dsProdIDs.Tables[0].Rows[i][0]));
                    prodIDs.Add(p);
                    // The longest name sets the column width, so the counts line up under each
                    // other.
                    if (p.Name.Length > nameLength) nameLength = p.Name.Length;
                }
                foreach (Product prodID in prodIDs)
                {
                    string prodName = prodID.Name;
                    // Each product's sums are separate queries over the same order list.
                    output = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight - S2_Weight - AdjustmentWeight", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID.ID));
                    int outputCount = DBAccess.GetCount("OrderLines", "OrderID in (" + sOrderIDS + ") AND ProductID =" + prodID.ID);
                    outputDollar = DBAccess.GetSum("OrderLines", "BaseAmount + ((VATPercent/100) * BaseAmount)", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID.ID);
                    // Weight is converted and rounded per product, so the lines need not add up to
                    // a single rounded day total.
                    ConvertTNet(ref output);
                    output = Decimal.Round(output, 2, MidpointRounding.AwayFromZero);
                    outputDollar = Decimal.Round(outputDollar, 2, MidpointRounding.AwayFromZero);
                    // The M3Stk sum is read for non-weight units and for transport and service
                    // products. Its value is reset after each product, so it never carries into
                    // the next line.
                    if (prodID.Unit.Category != 0 || (prodID.Category == ProductCategory.Transport || prodID.Category == ProductCategory.Service))
                        outputM3stk = Decimal.Round(DBAccess.GetSum("OrderLines", "M3Stk", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID.ID), 2, MidpointRounding.AwayFromZero);

                    // The weight label and the pieces label share one width, taken from the digits
                    // of the weight. For example, a weight of 12.50 gives a width of 5.
                    int length = output.ToString().Length;
                    // {0,8} right-aligns "Ton" in eight characters, so the label reads "     Ton:
                    // 12.50".
                    string loadsText = string.Format("{0,8}: {1}", "Ton", output.ToString().PadLeft(length));
                    // The pieces label comes out as "     PCS: " followed by the pieces, padded on
                    // the right to the weight's width.
                    string M3stk = string.Format("{0:8}: {1}", "PCS".PadLeft(8), outputM3stk.ToString().PadRight(length));
                    // The weight text is used only for weight-unit merchandise; every other
                    // product shows pieces. Each line ends in "\n". For example: "SAND   Loads:
                    // 4  Ton: 12.50  $1080.00".
                    string log = string.Format("{0}   Loads: {1,3} {2}  ${3}\n", prodName.PadRight(nameLength), outputCount, (!(prodID.Unit.Category != 0 || prodID.Category != ProductCategory.Merchandise) ? loadsText : M3stk), outputDollar);
                    // Totals are reset here so each product starts from zero.
                    output = 0;
                    outputM3stk = 0;
                    outputDollar = 0;
                    // Lines are appended in the order the grouped query returns the products; no
                    // sorting is applied here.
                    result = result + log;
                }
            }
            return result;
        }

        /// <summary>
        /// Project daily totals over all products, anchored on Finished_DateTime. "count" is the
        /// number of orders.
        /// </summary>
        private decimal SetProjectDailyVariables(string var)
        {
            string sOrderIDS = "";
            decimal output = 0;
            decimal outputM3stk = 0;
            decimal outputDollar = 0;
            DataSet dsOrderIDS = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND (CONVERT(VARCHAR,Finished_DateTime,120) <= '" + m_Order.Finish_DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "' AND CONVERT(VARCHAR, Finished_DateTime, 120) > '" + m_Order.Finish_DateTime.ToString("yyyy-MM-dd") + " 00:00:00')");
            if (dsOrderIDS.Tables[0].Rows.Count != 0)
            {
                Set_sOrderIDS(ref sOrderIDS, dsOrderIDS);

                // orderedquantity-delivered reuses this method's "net" figure.
                output = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight - S2_Weight - AdjustmentWeight", "OrderID in (" + sOrderIDS + ")"));
                outputDollar = DBAccess.GetSum("OrderLines", "BaseAmount + ((VATPercent/100) * BaseAmount)", "OrderID in (" + sOrderIDS + ")");
                ConvertTNet(ref output);
                if (m_Order.Lines[0].Product.Unit.Category != 0)
                    outputM3stk = DBAccess.GetSum("OrderLines", "M3Stk", "OrderID in (" + sOrderIDS + ")");
            }
            output = Decimal.Round(output, 2, MidpointRounding.AwayFromZero);
            outputDollar = Decimal.Round(outputDollar, 2, MidpointRounding.AwayFromZero);
            // Count is the number of orders, not lines.
            if (var == "count")
                return dsOrderIDS.Tables[0].Rows.Count;
            else if (var == "net")
                return output;
            else if (var == "dollar")
                return outputDollar;
            else
                return outputM3stk;
        }

        /// <summary>
        /// Project daily totals for the first line's product. The window follows DeliveryDate when
        /// it is set.
        /// </summary>
        private decimal SetProjectProductDailyVariables(string var)
        {
            string sOrderIDS = "";
            decimal output = 0;
            int outputCount = 0;
            decimal outputM3stk = 0;
            decimal outputDollar = 0;
            int prodID = m_Order.Lines[0].Product.ID;
            DataSet dsOrderIDS = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND (CONVERT(VARCHAR," + (m_Order.DeliveryDate != DateTime.MinValue ? "DeliveryDate" : "Finished_DateTime") + ", 120) <= '" + (m_Order.DeliveryDate != DateTime.MinValue ? m_Order.DeliveryDate.ToString("yyyy-MM-dd HH:mm:ss") : m_Order.Finish_DateTime.ToString("yyyy-MM-dd HH:mm:ss")) + "' AND CONVERT(VARCHAR," + (m_Order.DeliveryDate != DateTime.MinValue ? "DeliveryDate" : "Finished_DateTime") + ", 120) > '" + (m_Order.DeliveryDate != DateTime.MinValue ? m_Order.DeliveryDate.ToString("yyyy-MM-dd") : m_Order.Finish_DateTime.ToString("yyyy-MM-dd")) + " 00:00:00')");
            if (dsOrderIDS.Tables[0].Rows.Count != 0)
            {
                Set_sOrderIDS(ref sOrderIDS, dsOrderIDS);

                output = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight - S2_Weight - AdjustmentWeight", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID));
                // Count is the number of that product's lines.
                outputCount = DBAccess.GetCount("OrderLines", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
                outputDollar = DBAccess.GetSum("OrderLines", "BaseAmount + ((VATPercent/100) * BaseAmount)", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
                ConvertTNet(ref output);
                if (m_Order.Lines[0].Product.Unit.Category != 0)
                    outputM3stk = DBAccess.GetSum("OrderLines", "M3Stk", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
            }
            output = Decimal.Round(output, 2, MidpointRounding.AwayFromZero);
            outputDollar = Decimal.Round(outputDollar, 2, MidpointRounding.AwayFromZero);
            if (var == "count")
                return outputCount;
            else if (var == "net")
                return output;
            else if (var == "dollar")
                return outputDollar;
            else
                return outputM3stk;
        }

        /// <summary>
        /// Project, client and product daily totals, anchored on Finished_DateTime. Count is the
        /// number of matching lines.
        /// </summary>
        private decimal SetProjectProductClientDailyVariables(string var)
        {
            string sOrderIDS = "";
            decimal output = 0;
            int outputCount = 0;
            decimal outputM3stk = 0;
            decimal outputDollar = 0;
            int prodID = m_Order.Lines[0].Product.ID;
            // All three filters must match, so an order of the same client on another project is
            // left out.
            DataSet dsOrderIDS = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + "AND ClientID = " + m_Order.Client.ID + " AND (CONVERT(VARCHAR,Finished_DateTime,120) <= '" + m_Order.Finish_DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "' AND CONVERT(VARCHAR, Finished_DateTime, 120) > '" + m_Order.Finish_DateTime.ToString("yyyy-MM-dd") + " 00:00:00')");
            if (dsOrderIDS.Tables[0].Rows.Count != 0)
            {
                Set_sOrderIDS(ref sOrderIDS, dsOrderIDS);

                output = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight - S2_Weight - AdjustmentWeight", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID));
                outputCount = DBAccess.GetCount("OrderLines", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
                outputDollar = DBAccess.GetSum("OrderLines", "BaseAmount + ((VATPercent/100) * BaseAmount)", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
                ConvertTNet(ref output);
                if (m_Order.Lines[0].Product.Unit.Category != 0)
                    outputM3stk = DBAccess.GetSum("OrderLines", "M3Stk", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
            }
            output = Decimal.Round(output, 2, MidpointRounding.AwayFromZero);
            outputDollar = Decimal.Round(outputDollar, 2, MidpointRounding.AwayFromZero);
            if (var == "count")
                return outputCount;
            else if (var == "net")
                return output;
            else if (var == "dollar")
                return outputDollar;
            else
                return outputM3stk;
        }

        /// <summary>
        /// Daily totals for this vehicle on this project, across all products. The window uses
        /// S2_Datetime anchored on the order's finish time. Count is the number of lines, not the
        /// number of orders.
        /// </summary>
        private decimal SetProjectVehicleDailyVariables(string var)
        {
            string sOrderIDS = "";
            decimal output = 0;
            int outputCount = 0;
            decimal outputM3stk = 0;
            decimal outputDollar = 0;
            // Project and vehicle IDs are copied to locals and appended after the time window in
            // the filter.
            int projID = m_Order.Project.ID;
            int vehicleID = m_Order.Vehicle.ID;
            DataSet dsOrderIDS = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND (CONVERT(VARCHAR,S2_Datetime,120) <= '" + m_Order.Finish_DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "' AND CONVERT(VARCHAR, S2_Datetime, 120) > '" + m_Order.Finish_DateTime.ToString("yyyy-MM-dd") + " 00:00:00') AND VehicleID = " + vehicleID + " AND ProjectID = " + projID);
            if (dsOrderIDS.Tables[0].Rows.Count != 0)
            {

                Set_sOrderIDS(ref sOrderIDS, dsOrderIDS);
                // All products of the vehicle's orders are summed, not only the first line's
                // product.
                output = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight - S2_Weight - AdjustmentWeight", "OrderID in (" + sOrderIDS + ")"));
                // Count of all lines of those orders, across products.
                outputCount = DBAccess.GetCount("OrderLines", "OrderID in (" + sOrderIDS + ")");
                outputDollar = DBAccess.GetSum("OrderLines", "BaseAmount + ((VATPercent/100) * BaseAmount)", "OrderID in (" + sOrderIDS + ")");
                ConvertTNet(ref output);
                if (m_Order.Lines[0].Product.Unit.Category != 0)
                    outputM3stk = DBAccess.GetSum("OrderLines", "M3Stk", "OrderID in (" + sOrderIDS + ")");
            }
            output = Decimal.Round(output, 2, MidpointRounding.AwayFromZero);
            outputDollar = Decimal.Round(outputDollar, 2, MidpointRounding.AwayFromZero);
            if (var == "count")
                return outputCount;
            else if (var == "net")
                return output;
            else if (var == "dollar")
                return outputDollar;
            else
                return outputM3stk;
        }

        /// <summary>
        /// Totals over every non-deleted order of the project in the department, with no date
        /// limit.
        /// </summary>
        private decimal SetProjectTotalVariables(string var)
        {
            string sOrderIDS = "";
            decimal output = 0;
            decimal outputM3stk = 0;
            decimal outputDollar = 0;
            DataSet dsOrderIDS = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID);
            if (dsOrderIDS.Tables[0].Rows.Count != 0)
            {

                Set_sOrderIDS(ref sOrderIDS, dsOrderIDS);
                // Lines of every product are summed, unlike the product variant below.
                output = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight - S2_Weight - AdjustmentWeight", "OrderID in (" + sOrderIDS + ")"));
                outputDollar = DBAccess.GetSum("OrderLines", "BaseAmount + ((VATPercent/100) * BaseAmount)", "OrderID in (" + sOrderIDS + ")");
                ConvertTNet(ref output);
                if (m_Order.Lines[0].Product.Unit.Category != 0)
                    outputM3stk = DBAccess.GetSum("OrderLines", "M3Stk", "OrderID in (" + sOrderIDS + ")");
            }
            output = Decimal.Round(output, 2, MidpointRounding.AwayFromZero);
            outputDollar = Decimal.Round(outputDollar, 2, MidpointRounding.AwayFromZero);
            if (var == "count")
                return dsOrderIDS.Tables[0].Rows.Count;
            else if (var == "net")
                return output;
            else if (var == "dollar")
                return outputDollar;
            else
                return outputM3stk;
        }

        /// <summary>
        /// Project totals for the first line's product with no date limit. Count is the number of
        /// matching lines.
        /// </summary>
        public decimal SetProjectProductTotalVariables(string var)
        {
            string sOrderIDS = "";
            decimal output = 0;
            int outputCount = 0;
            decimal outputM3stk = 0;
            decimal outputDollar = 0;
            // The product comes from the order's first line.
            int prodID = m_Order.Lines[0].Product.ID;
            DataSet dsOrderIDS = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID);
            if (dsOrderIDS.Tables[0].Rows.Count != 0)
            {
                Set_sOrderIDS(ref sOrderIDS, dsOrderIDS);

                output = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight - S2_Weight - AdjustmentWeight", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID));
                // Count is the number of that product's lines over the project's whole history.
                outputCount = DBAccess.GetCount("OrderLines", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
                outputDollar = DBAccess.GetSum("OrderLines", "BaseAmount + ((VATPercent/100) * BaseAmount)", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
                ConvertTNet(ref output);
                if (m_Order.Lines[0].Product.Unit.Category != 0)
                    outputM3stk = DBAccess.GetSum("OrderLines", "M3Stk", "OrderID in (" + sOrderIDS + ") AND ProductID = " + prodID);
            }
            output = Decimal.Round(output, 2, MidpointRounding.AwayFromZero);
            outputDollar = Decimal.Round(outputDollar, 2, MidpointRounding.AwayFromZero);
            if (var == "count")
                return outputCount;
            else if (var == "net")
                return output;
            else if (var == "dollar")
                return outputDollar;
            else
                return outputM3stk;
        }

        /// <summary>
        /// Summarises the project as "Ordered | Left | Pieces Ordered | Pieces Left". The "Ordered"
        /// figure is the converted weight already delivered, not the project's ordered quantity.
        /// </summary>
        private string SetProjectTotalUsedLeft()
        {
            string sOrderIDS = "";
            decimal output = 0;
            decimal left = 0;
            decimal outputM3stk = 0;
            decimal leftM3stk = 0;
            // All project orders in the department, with no date limit.
            DataSet dsOrders = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID);
            // The project row is read again from the database for its OrderedQuantity, rather than
            // taken from m_Order.Project.
            DataSet dsProject = Engine.ExtecuteSQLReturnDataset("SELECT ID, Name, OrderedQuantity FROM Projects WHERE RecordDeleted = 0 AND Id = " + m_Order.Project.ID);
            if (dsOrders.Tables[0].Rows.Count != 0)
            {
                Set_sOrderIDS(ref sOrderIDS, dsOrders);
                // Only lines with a second weighing (S2 not 0) count, so lines still awaiting
                // their second weighing are left out.
                output = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight - S2_Weight - AdjustmentWeight", "S2_Weight != 0 AND OrderID in (" + sOrderIDS + ")"));
                // The delivered weight is scaled to the printing unit before the ordered quantity
                // is compared with it.
                ConvertTNet(ref output);

                // Without the project row, left stays 0.
                if (dsProject.Tables[0].Rows.Count != 0)
                {
                    // The ordered quantity is scaled the same way ConvertTNet scales the delivered
                    // weight before subtracting. For any unit other than pounds, kilograms or
                    // grams, "Left" stays 0.
                    switch (TelreTia.Common.BusinessObjects.BOLibrary.CurrentMU.ID)
                    {
                        // For example, an ordered quantity of 22046 with 6.00 delivered gives
                        // 22046 / 2204.6 - 6 = 4.00.
                        case (int)EDLibrary.MeasurementUnits.Pounds: left = Convert.ToDecimal(dsProject.Tables[0].Rows[0]["OrderedQuantity"]) / 2204.6m - output; break;
                        case (int)EDLibrary.MeasurementUnits.Kilograms: left = Convert.ToDecimal(dsProject.Tables[0].Rows[0]["OrderedQuantity"]) / BOLibrary.CurrentMU.Factor - output; break;
                        case (int)EDLibrary.MeasurementUnits.Grams: left = Convert.ToDecimal(dsProject.Tables[0].Rows[0]["OrderedQuantity"]) / BOLibrary.CurrentMU.Factor - output; break;
                    }
                }
                // The pieces figures are read only when the first line's unit is not a weight
                // unit; otherwise both print 0.
                if (m_Order.Lines[0].Product.Unit.Category != 0)
                {
                    // This M3Stk sum includes lines without a second weighing, unlike the weight
                    // sum above.
                    outputM3stk = DBAccess.GetSum("OrderLines", "M3Stk", "OrderID in (" + sOrderIDS + ")");
                    // Pieces are subtracted from the raw ordered quantity without any scaling.
                    if (dsProject.Tables[0].Rows.Count != 0)
                        leftM3stk = Convert.ToDecimal(dsProject.Tables[0].Rows[0]["OrderedQuantity"]) - outputM3stk;
                }
            }
            // Only the two weight figures are rounded; the pieces figures print with the digits
            // their sums carry.
            output = Decimal.Round(output, 2, MidpointRounding.AwayFromZero);
            left = Decimal.Round(left, 2, MidpointRounding.AwayFromZero);
            // For example, 6.00 delivered and 4.00 left with a weight unit give "Ordered: 6.00 |
            // Left: 4.00 | Pieces Ordered: 0 | Pieces Left: 0".
            return "Ordered: " + output.ToString() + " | Left: " + left.ToString() + " | Pieces Ordered: " + outputM3stk.ToString() + " | Pieces Left: " + leftM3stk.ToString();

        }

        /// <summary>
        /// Records logo settings into the caller's array, which must hold at least 13 entries. The
        /// first logo goes into slots 1-6 and sets slot 0 to "1". Any later logo goes into slots
        /// 7-12 and sets slot 0 to "2", so a third logo overwrites the second. var must hold at
        /// least six entries.
        /// </summary>
        private void setLogo(string[] var, ref string[] logo)
        {
            // A null or empty slot 0 means no logo has been recorded yet. Until the caller clears
            // it, every later logo goes to the second group.
            if (string.IsNullOrEmpty(logo[0]))
            {
                logo[0] = "1";
                logo[1] = var[0];
                logo[2] = var[1];
                logo[3] = var[2];
                logo[4] = var[3];
                logo[5] = var[4];
                logo[6] = var[5];
                return;
            }
            // From here on the first group is left untouched.
            logo[0] = "2";
            logo[7] = var[0];
            logo[8] = var[1];
            logo[9] = var[2];
            logo[10] = var[3];
            logo[11] = var[4];
            logo[12] = var[5];
        }

        /// <summary>
        /// Joins the first column of every row into a comma list for an SQL IN clause. For example,
        /// IDs 12, 15 and 20 give "12,15,20". The text is appended to whatever sOrderIDS already
        /// holds. With no rows, Remove(-1) throws, which is why every caller checks the row count
        /// first.
        /// </summary>
        private void Set_sOrderIDS(ref string sOrderIDS, DataSet dsOrderIDS)
        {
            // Each value is appended with its ToString text through string concatenation.
            for (int i = 0; i < dsOrderIDS.Tables[0].Rows.Count; i++)
                sOrderIDS += dsOrderIDS.Tables[0].Rows[i][0] + ",";

            // Drops the trailing comma left by the loop.
            sOrderIDS = sOrderIDS.Remove(sOrderIDS.Length - 1);
        }

        #endregion Methods
    }
}
