/*
 * Turns a ticket placeholder such as "var24" into fixed-width text for one order. The text comes
 * from the order and its lines, from global settings in EDLibrary and BOLibrary, and for some
 * placeholders from database queries run at that moment. GetVariable first settles which order
 * line to use, then switches on the lowercased name to build a raw string, and the result always
 * passes through FormatVariable, which cuts and pads it to the widths carried in the same
 * placeholder array. The instance keeps the order, an optional client and two running net totals
 * that some placeholders add to and others print, so the order in which one instance converts
 * placeholders changes what those totals show. GetProjectDelivered supplies the project delivered
 * and remaining figures, and ReciptHelp returns an HTML table describing the placeholder syntax.
 */
using System;
using System.Collections.Generic;

#region *.NET Refs
using System.Data;
using System.Globalization;
using System.Windows.Forms;
#endregion
#region TelreTia Refs
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;
#endregion
using TelreTia.Common.AxaptaWSClient;

namespace TelreTia.Common.Editors.Classes
{
    /// <summary>
    /// Turns one ticket placeholder at a time into text for a given order. The totals kept in
    /// m_TotalNet and m_TotalNetFiltered live as long as the instance, so one instance is meant to
    /// serve one ticket.
    /// </summary>
    class VariableToTextConverterEU
    {
        /// <summary>
        /// GetVariable reads m_Order.Lines whenever no line is passed, and most branches read
        /// through this order directly, so a null order fails on first use.
        /// </summary>
        Order m_Order;
        Object orderLines;
        Client m_Client;
        /// <summary>
        /// m_TotalNet is never reset, so it keeps growing over every call on this instance. var104a
        /// and var104f add matching line nets to it, and var104b and var104g only read it. A ticket
        /// must convert var104a or var104f before var104b or var104g, or it prints 0. A ticket that
        /// uses both var104a and var104f reads their combined sum.
        /// </summary>
        Decimal m_TotalNet = 0;
        /// <summary>
        /// Only var104c writes this field, right before it builds its query text, so a value left
        /// over from an earlier call is replaced before it is read.
        /// </summary>
        Int32 directionFilter;
        /// <summary>
        /// Holds the same running total as m_TotalNet, but only var104c fills it and only var104d
        /// reads it. var104c must be converted first on the same instance, or var104d prints 0.
        /// </summary>
        Decimal m_TotalNetFiltered = 0;

        /// <summary>
        /// Built once, when the instance is created, from DefaultUnitDecimals. With 2 decimals the
        /// format is "###,###,##0.00", so 1234.5 prints "1,234.50". With 0 decimals it is
        /// "###,###,##0", so 1234.5 prints "1,235". Group and decimal separators come from the
        /// current culture.
        /// </summary>
        string weightsFormat = "###,###,##0" + (EDLibrary.DefaultUnitDecimals > 0 ? "." : string.Empty) + new string('0', EDLibrary.DefaultUnitDecimals);

        /// <summary>
        /// client may be null. In that case var42c totals the whole order.
        /// </summary>
        public VariableToTextConverterEU(Order order, Object orderLines, Client client)
            : base()
        {
            // Nothing is checked here; the order, the lines object and the client are first
            // touched when GetVariable runs.
            m_Order = order;
            this.orderLines = orderLines;
            m_Client = client;
        }

        /// <summary>
        /// Stores only the order, so orderLines and m_Client keep their default values.
        /// </summary>
        public VariableToTextConverterEU(Order order)
            : base()
        {
            m_Order = order;
        }

        /// <summary>
        /// variable[0] is the placeholder name, matched case-insensitively. The array must have at
        /// least six entries, because var0 and FormatVariable read up to index 5. logo must have at
        /// least 13 slots. OrderLineNumber is read only by var998. Unknown names return
        /// "??????????", cut and padded like any value, so a misspelt placeholder shows on the
        /// ticket.
        /// </summary>
        public string GetVariable(string[] variable, OrderLine orderLine, int OrderLineNumber, ref string[] logo)
        {
            // Placeholders whose branch assigns nothing keep this empty value and print only the
            // padding FormatVariable adds. Examples are var0, var28nr on a name without a dash,
            // var106 for an unlisted unit and var120 outside WeighingSystem.
            string output = string.Empty;

            // With no line passed, order-level placeholders still need a line. The first line with
            // WheighingNo 1 is taken.
            if (orderLine == null)
            {
                // Lines are searched in collection order and the loop stops at the first match, so
                // with two lines numbered 1 the earlier one is used.
                foreach (OrderLine opOrderLine in m_Order.Lines)
                {
                    if (opOrderLine.WheighingNo == 1)
                    {
                        orderLine = opOrderLine;
                        break;
                    }
                }
            }

            // Falls back to the first line, so the order must have at least one line.
            if (orderLine == null) orderLine = m_Order.Lines[0];

            // Each case copies values it reads into output. If one of those string properties is
            // null, output stays null and the Replace call before FormatVariable throws
            // NullReferenceException, so such properties must hold at least an empty string. The
            // name is lowered with the current culture before it is compared.
            switch (variable[0].ToLower())
            {
                // var0 prints nothing itself; it records logo parameters for the caller. The first
                // var0 sets logo[0] to "1" and fills slots 1–6. Any later var0 sets logo[0] to "2"
                // and overwrites slots 7–12, so at most two logos are kept per logo array. The
                // empty output still goes through FormatVariable, which reads this placeholder's
                // fields 3 and 5 as widths.
                case "var0":
                    // A null or empty logo[0] marks an array that holds no logo yet. Because logo
                    // is passed by ref, the caller reads back the slots filled here after the
                    // conversion.
                    if (string.IsNullOrEmpty(logo[0]))
                    {
                        logo[0] = "1";
                        // Slots 1 to 6 copy variable[0] to variable[5] in order. In the help
                        // sample's layout, the entries after the name are the image path, width,
                        // height, X and Y.
                        logo[1] = variable[0];
                        logo[2] = variable[1];
                        logo[3] = variable[2];
                        logo[4] = variable[3];
                        logo[5] = variable[4];
                        logo[6] = variable[5];
                    }
                    else
                    {
                        logo[0] = "2";
                        logo[7] = variable[0];
                        logo[8] = variable[1];
                        logo[9] = variable[2];
                        logo[10] = variable[3];
                        logo[11] = variable[4];
                        logo[12] = variable[5];
                    }
                    // If the fields are split as in the help sample "§var0, ,300,200,500,50§",
                    // field 3 is "200" and field 5 is "50". FormatVariable then returns 200
                    // spaces: the empty value is not longer than 50, and the blank alignment pads
                    // on the right.
                    break;
                case "var1":
                    output = m_Order.ID.ToString();
                    break;
                case "var2":
                    output = m_Order.CardRefNo.ToString();
                    break;
                case "var2a":
                    // Only a positive CardRefNo prints the star, so zero or a negative number
                    // prints empty.
                    output = m_Order.CardRefNo > 0 ? "*" : string.Empty;
                    break;
                case "var3":
                    output = m_Order.DepRunningNo.ToString();
                    break;
                case "var4":
                    // The three ExternalOrder placeholders print its string fields unchanged, so
                    // ExternalOrder must be set and these fields must not be null.
                    output = m_Order.ExternalOrder.OrderNo;
                    break;
                case "var4a":
                    output = m_Order.ExternalOrder.LineNo;
                    break;
                case "var4b":
                    output = m_Order.ExternalOrder.OrderComments;
                    break;
                case "var5":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        // In custom formats "/" and ":" are replaced by the current culture's date
                        // and time separators. A culture that uses "." for dates prints dots
                        // between the parts; the application check only fixes the order of the
                        // fields.
                        output = DateTime.Now.ToString("MM/dd/yyyy HH:mm");
                    }
                    else
                    {
                        output = DateTime.Now.ToString("dd/MM/yyyy HH:mm");
                    }
                    break;
                case "var5a":
                    // An unset delivery date (MinValue) falls back to the finish time. Both print
                    // month first, whatever the application.
                    if (m_Order.DeliveryDate == DateTime.MinValue)
                    {
                        // Finish_DateTime prints even if it is also MinValue, which gives the year
                        // 0001.
                        output = m_Order.Finish_DateTime.ToString("MM/dd/yyyy HH:mm");
                    }
                    else
                    {
                        output = m_Order.DeliveryDate.ToString("MM/dd/yyyy HH:mm");
                    }
                    break;
                case "var10t":
                    // The label needs prices switched on and a positive discount on the chosen
                    // line. A zero or negative DiscountValue hides it even on a priced ticket.
                    output = ((m_Order.PrintPrice || EDLibrary.PrintPrices) & orderLine.DiscountValue > 0) ? "RABATT  : " : string.Empty;
                    break;
                case "var10":
                    // PriceFromDefaultMU converts the discounted line price against CurrentMU
                    // before formatting. "0.00" rounds a half away from zero, so 12.345 prints
                    // "12.35", with the culture's decimal separator.
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? BOLibrary.PriceFromDefaultMU(orderLine.ProductDiscountedPrice(), BOLibrary.CurrentMU).ToString("0.00") : string.Empty;
                    break;
                case "var10a":
                    // Same conversion and format as var10, but on ProdUnitPrice, so any line
                    // discount does not show here.
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? BOLibrary.PriceFromDefaultMU(orderLine.ProdUnitPrice, BOLibrary.CurrentMU).ToString("0.00") : string.Empty;
                    break;
                case "var10b":
                    // The price unit is the line's own Unit when UseProductUnitPriceUnit is set,
                    // otherwise the shared DiplayUnitPriceUnit. The decimals follow
                    // DefaultCurrencyDecimals: with 3 the format is "0.000", and 4.5 prints
                    // "4.500".
                    if (BOLibrary.UseProductUnitPriceUnit)
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? BOLibrary.PriceToDisplayMU(orderLine.ProductDiscountedPrice(), orderLine.Unit).ToString("0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals)) : string.Empty;
                    }
                    else
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? BOLibrary.PriceToDisplayMU(orderLine.ProductDiscountedPrice(), BOLibrary.DiplayUnitPriceUnit).ToString("0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals)) : string.Empty;
                    }
                    break;
                // Picks the unit the same way as var10b, but always prints two decimals whatever
                // DefaultCurrencyDecimals holds.
                case "var10c":
                    if (BOLibrary.UseProductUnitPriceUnit)
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? BOLibrary.PriceToDisplayMU(orderLine.ProductDiscountedPrice(), orderLine.Unit).ToString("0.00") : string.Empty;
                    }
                    else
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? BOLibrary.PriceToDisplayMU(orderLine.ProductDiscountedPrice(), BOLibrary.DiplayUnitPriceUnit).ToString("0.00") : string.Empty;
                    }
                    break;
                case "var10d":
                    // ProdUnitPrice prints as stored, with no PriceFromDefaultMU or
                    // PriceToDisplayMU step, unlike var10a.
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? orderLine.ProdUnitPrice.ToString("0.00") : string.Empty;
                    break;
                case "var10dra":
                    // With M3stk non-zero the unit price prints as is. Otherwise it is multiplied
                    // by 2204.62: 0.05 gives "110.23".
                    decimal var10draTotalPrice = orderLine.ProdUnitPrice * (new decimal(2204.62));
                    // The multiplied price is computed before the price flag is tested. With
                    // prices off, the output is empty whatever M3stk holds.
                    if (m_Order.PrintPrice || EDLibrary.PrintPrices)
                    {
                        if (orderLine.M3stk != 0)
                        {
                            output = orderLine.ProdUnitPrice.ToString("0.00");
                        }
                        else
                        {
                            output = var10draTotalPrice.ToString("0.00");
                        }
                    }
                    else
                    {
                        output = string.Empty;
                    }
                    break;
                case "var10e":
                    // The unit price times 2000: 0.045 gives "90.00".
                    decimal var10eTotalPrice = orderLine.ProdUnitPrice * (new decimal(2000));
                    // Like var10d, this skips every unit and currency conversion; only the factor
                    // of 2000 is applied.
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? var10eTotalPrice.ToString("0.00") : string.Empty;
                    break;
                case "var10nr": //= Hvis pris under 90 cent skal den vises for hvert ton, og konvertere til tonnpris (price per ton)
                    // The product with 2000 is computed first but used only when the price is at
                    // or below the 0.90 limit.
                    decimal var10nrTotalPrice = orderLine.ProdUnitPrice * (new decimal(2000));
                    // The limit is inclusive. 0.90 gives "1800.00", while 0.91 prints "0.91".
                    if ((double)orderLine.ProdUnitPrice <= 0.9)
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? var10nrTotalPrice.ToString("0.00") : string.Empty;
                    }
                    else
                    {
                        output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? orderLine.ProdUnitPrice.ToString("0.00") : string.Empty;
                    }
                    break;
                case "var10x":
                    // var10x, var14n, var14u, var15z and var16z are fixed labels shown only while
                    // prices print; they carry no value of their own.
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? "Unit Price: $" : string.Empty;
                    break;
                case "var10l":
                    // No discount prints empty. Percent discounts print the value plus "%" without
                    // currency conversion; amounts go through PriceFromDefaultMU.
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ?
                        (orderLine.DiscountValue == 0 ? string.Empty :
                            (orderLine.DiscountType == DiscountType.Percent ? orderLine.DiscountValue.ToString("0.00") :
                            BOLibrary.PriceFromDefaultMU(orderLine.DiscountValue, BOLibrary.CurrentMU).ToString("0.00")) +
                            (orderLine.DiscountType == DiscountType.Percent ? "%" : string.Empty))
                        : string.Empty;
                    break;
                case "var10ce":
                    // Prints whatever CEMark's ToString returns, with no price flag or IsNew test
                    // on the product.
                    output = orderLine.Product.CEMark.ToString();
                    break;
                case "var11t":
                    // var11t, var17t and var17 produce no text, so on a ticket they only reserve
                    // their minimum width.
                    output = string.Empty;
                    break;
                case "var11":
                    // The company name is reached through the order's department, not through the
                    // client.
                    output = m_Order.Department.Company.Name;
                    break;
                case "var12":
                    // The number comes from the chosen line's OrderNumberFromRoute. With no line
                    // passed, that is the first-weighing line or the first line.
                    output = orderLine.OrderNumberFromRoute();
                    break;
                case "var14t":
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? "GRUNNLAG" : string.Empty;
                    break;
                case "var14":
                    // var14 sums TotalNetPrice over every line of the order, var14l takes only the
                    // chosen line, and var14p keeps only Product-category lines.
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Lines.TotalNetPrice().ToString("0.00") : string.Empty;
                    break;
                case "var14l":
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? orderLine.TotalNetPrice().ToString("0.00") : string.Empty;
                    break;
                case "var14p":
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Lines.TotalOnCategory(ProductCategory.Product).ToString("0.00") : string.Empty;
                    break;
                case "var14tsh":
                    // The label shows under the same condition as var14ts, so it never prints
                    // without its value.
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) && (m_Order.Lines.TotalNetPrice() - m_Order.Lines.TotalOnCategory(ProductCategory.Product) > 0) ? "TRANSP: " : string.Empty;
                    break;
                case "var14ts":
                    // The transport share is the total net minus the Product-category total,
                    // printed only when it is positive.
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) && (m_Order.Lines.TotalNetPrice() - m_Order.Lines.TotalOnCategory(ProductCategory.Product) > 0) ? (m_Order.Lines.TotalNetPrice() - m_Order.Lines.TotalOnCategory(ProductCategory.Product)).ToString("0.00") : string.Empty;
                    break;
                case "var14n":
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? "Net Price: $" : string.Empty;
                    break;
                case "var14u":
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? "Unit Price:" : string.Empty;
                    break;
                case "var15t":
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? "MVA" : string.Empty;
                    break;
                case "var15":
                    // var15, var15l and var15p mirror var14, var14l and var14p for VAT: the whole
                    // order, the chosen line, and Product-category lines only.
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Lines.TotalVAT().ToString("0.00") : string.Empty;
                    break;
                case "var15l":
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? orderLine.TotalVAT().ToString("0.00") : string.Empty;
                    break;
                case "var15p":
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Lines.TotalVATOnCategory(ProductCategory.Product).ToString("0.00") : string.Empty;
                    break;
                case "var15ts":
                    // No positivity test here, unlike var14ts, so a zero share prints "0.00".
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? (m_Order.Lines.TotalVAT() - m_Order.Lines.TotalVATOnCategory(ProductCategory.Product)).ToString("0.00") : string.Empty;
                    break;
                case "var15z":
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? "Tax: $" : string.Empty;
                    break;
                case "var16t":
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? "TOTAL" : string.Empty;
                    break;
                case "var16z":
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? "Total: $" : string.Empty;
                    break;
                case "var16":
                    // TotalOrder covers the whole order. var16l builds a per-line figure another
                    // way, from TotalPrice plus RoundUpBaseAmount.
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Lines.TotalOrder().ToString("0.00") : string.Empty;
                    break;
                case "var16l":
                    // The line total plus its round-up amount.
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? (orderLine.TotalPrice() + orderLine.RoundUpBaseAmount).ToString("0.00") : string.Empty;
                    break;
                case "var17t":
                    output = string.Empty;
                    break;
                case "var17":
                    output = string.Empty;
                    break;
                case "var18":
                    // var18 and var18a read the client group stored on the order, while var23c and
                    // var23d go through the order's Client object instead.
                    output = m_Order.ClientGroup.RefNo.ToString();
                    break;
                case "var18a":
                    output = m_Order.ClientGroup.Name;
                    break;
                case "var20":
                    output = m_Order.VehicleRefNo.ToString();
                    break;
                case "var21":
                    // Every "." in the registration number becomes "H".
                    output = m_Order.VehicleRegNo.Replace(".", "H");
                    break;
                case "var21a":
                    // var21a takes the vehicle from the chosen line. var21 and var21ab take the
                    // order's registration number, and var21ab prints it without the "."
                    // replacement.
                    output = orderLine.Vehicle.RegNo;
                    break;
                case "var21ab":
                    output = m_Order.VehicleRegNo.ToString();
                    break;
                case "var21b":
                    // These read through m_Order.Vehicle, so the vehicle object must be present,
                    // and for var21b and var22c also its group or owner.
                    output = m_Order.Vehicle.VehicleGroup.Name;
                    break;
                case "var22":
                    output = m_Order.VehicleDriver;
                    break;
                case "var22a":
                    output = m_Order.Vehicle.Name;
                    break;
                case "var22b":
                    output = m_Order.Vehicle.TelSMS;
                    break;
                case "var22c":
                    output = m_Order.Vehicle.Owner.Name;
                    break;
                case "var23":
                    // var23 uses the order's client, while var23a and var24b use the chosen line's
                    // Client, which may be a different object.
                    output = m_Order.Client.RefNo.ToString();
                    break;
                case "var23a":
                    output = orderLine.Client.RefNo.ToString();
                    break;
                case "var23b":
                    output = m_Order.CustomerLocation.Name;
                    break;
                case "var23c":
                    output = m_Order.Client.ClientGroup.RefNo.ToString();
                    break;
                case "var23d":
                    output = m_Order.Client.ClientGroup.Name;
                    break;
                case "var24":
                    // var24 prints the name stored on the order rather than Client.Name. var60 and
                    // var63 read the order's stored addresses the same way.
                    output = m_Order.ClientName;
                    break;
                case "var24b":
                    output = orderLine.Client.Name;
                    break;
                case "var24c":
                    output = m_Order.Client.Tel1;
                    break;
                case "var24x":
                    output = m_Order.Client.OrgNo;
                    break;
                case "var24y":
                    output = m_Order.Client.TradeRegNo;
                    break;
                case "var24z":
                    output = m_Order.Client.Bank;
                    break;
                case "var24w":
                    output = m_Order.Client.IBAN;
                    break;
                case "var25":
                    // The number printed is the order's ProjectRefNo field, not Project.RefNo;
                    // IsNew on the project only decides whether anything prints.
                    output = (m_Order.Project.IsNew) ? string.Empty : m_Order.ProjectRefNo.ToString();
                    break;
                case "var25a":
                    // Here the number comes from SupplierProject.RefNo itself, behind the same
                    // IsNew test.
                    output = (m_Order.SupplierProject.IsNew) ? string.Empty : m_Order.SupplierProject.RefNo.ToString();
                    break;
                case "var25b":
                    // Prefers the order's own project type, then the project's type, and prints
                    // empty when neither is set.
                    if (m_Order.ProjectType.IsNew)
                        if (m_Order.Project.ProjectType.IsNew)
                            output = string.Empty;
                        else
                            output = m_Order.Project.ProjectType.RefNo.ToString();
                    else
                        output = m_Order.ProjectType.RefNo.ToString();
                    break;
                case "var26":
                    output = m_Order.ProjectName;
                    break;
                case "var26a":
                    output = m_Order.SupplierProject.Name;
                    break;
                case "var26b":
                    // Same preference as var25b, with no empty case: the project type's name
                    // prints even when that type is new.
                    output = (!m_Order.ProjectType.IsNew) ? m_Order.ProjectType.Name : m_Order.Project.ProjectType.Name;
                    break;
                case "var26t":
                    // The same Direction flag drives var104c's filter, where false becomes 0 and
                    // true becomes 1.
                    if (!m_Order.Direction) output = "Outgoing";
                    else output = "Incoming";
                    break;
                case "var27":
                    // A numeric zone value is read with invariant culture and printed with the
                    // current culture's separators. "12.5" gives "12.50", but "0.5" gives ".50",
                    // because "###" has no zero digit before the point. Non-numeric text passes
                    // through unchanged.
                    output = EDLibrary.IsNumericFromInvariant(m_Order.ZoneKm) ? Convert.ToDecimal(m_Order.ZoneKm, CultureInfo.InvariantCulture).ToString("###,###.00") : m_Order.ZoneKm;
                    break;
                case "var27a":
                    // No zone value prints "HENTET". Otherwise the zone's RefNo prints if a zone
                    // is set, else the raw value.
                    if (string.IsNullOrEmpty(m_Order.ZoneKm)) output = "HENTET";
                    else output = !m_Order.Zone.IsNew ? m_Order.Zone.RefNo.ToString() : m_Order.ZoneKm;
                    break;
                case "var27c":
                    // var27c prints TransportCostPrice and var27ct prints TotalCostPrice over the
                    // order's lines; both are hidden when prices are off.
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Lines.TransportCostPrice().ToString("0.00") : string.Empty;
                    break;
                case "var27ct":
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? m_Order.Lines.TotalCostPrice().ToString("0.00") : string.Empty;
                    break;
                case "var28":
                    // For a product that is not new, the ProductRefNo stored on the line prints,
                    // not the product's own RefNo.
                    output = (orderLine.Product.IsNew) ? string.Empty : orderLine.ProductRefNo.ToString();
                    break;
                case "var28a":
                    // The IsNullOrEmpty test turns a null code into an empty string, so the later
                    // Replace call does not fail on this placeholder.
                    output = string.IsNullOrEmpty(orderLine.ProductCode) ? string.Empty : orderLine.ProductCode;
                    break;
                case "var28nr":   //delete numbering
                    string productName = orderLine.ProductName;
                    // No dash, or a dash at position 0, leaves the output empty. "ABC-12" gives
                    // "ABC".
                    int productDash = productName.IndexOf('-');
                    if (productDash > 0)
                    {
                        // Only the first dash counts, so "A-B-12" gives "A". var29nr uses the last
                        // dash and gives "12" from the same name.
                        output = orderLine.ProductName.ToString().Substring(0, productDash);
                    }
                    break;
                case "var29":
                    output = orderLine.ProductName;
                    break;
                case "var29a":
                    // The recipe comes from the product record, not from the line.
                    output = orderLine.Product.Recipe;
                    break;
                case "var29nr":   //delete numbering
                    // Takes the text after the last dash. With no dash LastIndexOf is −1, so the
                    // whole name prints; "ABC-12" gives "12".
                    output = orderLine.ProductName.Substring(orderLine.ProductName.LastIndexOf('-') + 1);
                    break;
                case "var30":
                    // A KommuneNr of zero counts as unset and prints empty.
                    output = (m_Order.Project.KommuneNr == 0) ? string.Empty : m_Order.Project.KommuneNr.ToString();
                    break;
                case "var31":
                    // CountyNo is stored on the order as text. var31a looks up the county name
                    // through the order's PostCode instead.
                    output = m_Order.CountyNo;
                    break;
                case "var31a":
                    output = m_Order.PostCode.CountyName;
                    break;
                case "var32":
                    // var32 to var39 all read the order's department. The post code, its county
                    // name and the post office come from separate properties, used by var35,
                    // var32c and var36.
                    output = m_Order.Department.Name;
                    break;
                case "var32a":
                    output = m_Order.Department.Certificate;
                    break;
                case "var32c":
                    output = m_Order.Department.PostCode.CountyName;
                    break;
                case "var32e":
                    output = m_Order.Department.Email;
                    break;
                case "var33":
                    output = m_Order.Department.Address1;
                    break;
                case "var34":
                    output = m_Order.Department.Address2;
                    break;
                case "var35":
                    output = m_Order.Department.PostCode.Code;
                    break;
                case "var36":
                    output = m_Order.Department.PostOffice;
                    break;
                case "var37":
                    output = m_Order.Department.Tel1;
                    break;
                case "var38":
                    output = m_Order.Department.Fax1;
                    break;
                case "var39":
                    output = m_Order.Department.OrgNo;
                    break;
                case "var40m":
                    // A manual brut with a recorded time prints "MANUAL"; otherwise the scale's
                    // weighing ID.
                    output = (orderLine.ManualBrut && orderLine.BrutDateTime != DateTime.MinValue) ? "MANUAL" : orderLine.BrutWeighingID;
                    break;
                case "var40":
                    // In WeighingSystem, while Purchased is 0, weights print "999999"; var99
                    // prints a matching trial notice. In this branch CalcFormula does not blank
                    // the value, unlike other applications.
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        if (ManagerLibrary.LicenseManagerEx.Purchased == 0) output = "999999";
                        else output = BOLibrary.WeightFromDefaultMU(orderLine.Brut).ToString(weightsFormat);
                    }
                    else
                    {
                        // Outside WeighingSystem, a line with CalcFormula above 0 prints no brut
                        // weight.
                        output = (orderLine.CalcFormula > 0) ? string.Empty : BOLibrary.WeightFromDefaultMU(orderLine.Brut).ToString(weightsFormat);
                    }
                    break;
                case "var40wid":
                    // The brut scale ID comes from the heavier of the two scale weighings. When
                    // both are equal, S2's ID is used here and in var41wid alike.
                    output = (orderLine.CalcFormula > 0) ? string.Empty : (orderLine.S1_Weight > orderLine.S2_Weight ? orderLine.S1_ScaleWeighingID : orderLine.S2_ScaleWeighingID);
                    break;
                case "var40l":
                    // var40l and var41l print the raw first and second weighings and do not check
                    // which is heavier. var40 and var41 print Brut and Tara instead.
                    output = (orderLine.CalcFormula > 0) ? string.Empty : BOLibrary.WeightFromDefaultMU(orderLine.S1_Weight).ToString(weightsFormat);
                    break;
                case "var40lwid":
                    // The scale weighing ID of the first weighing, hidden by the same CalcFormula
                    // rule as var40l.
                    output = (orderLine.CalcFormula > 0) ? string.Empty : orderLine.S1_ScaleWeighingID;            
                    break;
                case "var40tn":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        if (ManagerLibrary.LicenseManagerEx.Purchased == 0) output = "999999";
                        else
                        {
                            // Divides by 2000, the factor var106 uses between lb and tn, and
                            // rounds to 2 places. ToString has no format, so there is no thousands
                            // separator and no fixed decimals: 45,000 gives "22.5" and 45,010
                            // gives "22.50", because midpoints go to the even digit.
                            output = Math.Round(BOLibrary.WeightFromDefaultMU(orderLine.Brut) / 2000, 2).ToString();
                        }
                    }
                    else
                    {
                        // Outside WeighingSystem there is no license check. The division, the
                        // rounding and the lack of a format match the WeighingSystem branch.
                        output = Math.Round(BOLibrary.WeightFromDefaultMU(orderLine.Brut) / 2000, 2).ToString();
                    }
                    break;
                case "var41m":
                    // A manual tare with a recorded time prints "MANUAL"; otherwise the scale's
                    // weighing ID.
                    output = (orderLine.ManualTare && orderLine.TaraDateTime != DateTime.MinValue) ? "MANUAL" : orderLine.TareWeighingID;
                    break;
                case "var41":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        if (ManagerLibrary.LicenseManagerEx.Purchased == 0) output = "999999";
                        else output = BOLibrary.WeightFromDefaultMU(orderLine.Tara).ToString(weightsFormat);
                    }
                    else
                    {
                        // Same CalcFormula rule as var40, applied to the tare.
                        output = (orderLine.CalcFormula > 0) ? string.Empty : BOLibrary.WeightFromDefaultMU(orderLine.Tara).ToString(weightsFormat);
                    }
                    break;
                case "var41wid":
                    // The tare scale ID comes from the lighter weighing. When both are equal, S2's
                    // ID is used, the same as var40wid.
                    output = (orderLine.CalcFormula > 0) ? string.Empty : (orderLine.S1_Weight < orderLine.S2_Weight ? orderLine.S1_ScaleWeighingID : orderLine.S2_ScaleWeighingID);
                    break;
                case "var41l":
                    // The second weighing, S2_Weight, blanked by the same CalcFormula rule as
                    // var40l.
                    output = (orderLine.CalcFormula > 0) ? string.Empty : BOLibrary.WeightFromDefaultMU(orderLine.S2_Weight).ToString(weightsFormat);
                    break;
                case "var41lwid":
                    output = (orderLine.CalcFormula > 0) ? string.Empty : orderLine.S2_ScaleWeighingID;
                    break;
                case "var41tn":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        if (ManagerLibrary.LicenseManagerEx.Purchased == 0) output = "999999";
                        else
                        {
                            // Same conversion to tn as var40tn, applied to the tare.
                            output = Math.Round(BOLibrary.WeightFromDefaultMU(orderLine.Tara) / 2000, 2).ToString();
                        }
                    }
                    else
                    {
                        output = Math.Round(BOLibrary.WeightFromDefaultMU(orderLine.Tara) / 2000, 2).ToString();
                    }
                    break;
                case "var42u":
                    // var42u and var44 print the same CurrentMU symbol.
                    output = BOLibrary.CurrentMU.Symbol;
                    break;
                case "var42":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        if (ManagerLibrary.LicenseManagerEx.Purchased == 0) output = "999999";
                        else output = BOLibrary.WeightFromDefaultMU(orderLine.Net).ToString(weightsFormat);
                    }
                    else
                    {
                        // Outside WeighingSystem the net prints even when CalcFormula is above 0,
                        // unlike var40 and var41.
                        output = BOLibrary.WeightFromDefaultMU(orderLine.Net).ToString(weightsFormat);
                    }
                    break;
                case "var42tn":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        if (ManagerLibrary.LicenseManagerEx.Purchased == 0) output = "999999";
                        else
                        {
                            output = Math.Round(BOLibrary.WeightFromDefaultMU(orderLine.Net) / 2000, 2).ToString();
                        }
                    }
                    else
                    {
                        output = Math.Round(BOLibrary.WeightFromDefaultMU(orderLine.Net) / 2000, 2).ToString();
                    }
                    break;
                // var42ttn runs the same computation as var42tn in both branches, so the two print
                // identical text.
                case "var42ttn":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        if (ManagerLibrary.LicenseManagerEx.Purchased == 0) output = "999999";
                        else
                        {
                            output = Math.Round(BOLibrary.WeightFromDefaultMU(orderLine.Net) / 2000, 2).ToString();
                        }
                    }
                    else
                    {
                        output = Math.Round(BOLibrary.WeightFromDefaultMU(orderLine.Net) / 2000, 2).ToString();
                    }
                    break;
                case "var42t":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        if (ManagerLibrary.LicenseManagerEx.Purchased == 0) output = "999999";
                        else output = BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet()).ToString(weightsFormat);
                    }
                    else
                    {
                        // In WeighingSystem this is the whole order's net. Elsewhere it is this
                        // line's net when the product is a weighed Product, and its M3stk in
                        // "##0.00" otherwise.
                        output = (orderLine.Product.Unit.Category == (int)UnitCategory.Weighting & orderLine.Product.Category == ProductCategory.Product) ? BOLibrary.WeightFromDefaultMU(orderLine.Net).ToString(weightsFormat) : orderLine.M3stk.ToString("##0.00");
                    }
                    break;
                case "var42tu":
                    // Example: if the converted net is 12,500, weightsFormat has 2 decimals and
                    // CurrentMU's symbol is "kg", the text is "12,500.00 kg". A product that is
                    // not weighed prints M3stk in "##0.00" followed by its own unit symbol.
                    output = (orderLine.Product.Unit.Category == (int)UnitCategory.Weighting & orderLine.Product.Category == ProductCategory.Product) ? BOLibrary.WeightFromDefaultMU(orderLine.Net).ToString(weightsFormat) : orderLine.M3stk.ToString("##0.00");
                    // The suffix is the current weight unit for weighed products, otherwise the
                    // product's own unit symbol.
                    output += " " + ((orderLine.Product.Unit.Category == (int)UnitCategory.Weighting) ? BOLibrary.CurrentMU.Symbol : orderLine.Product.Unit.Symbol);
                    break;
                case "var42ttnu":
                    // The net is divided by 2000 and rounded, then still formatted with
                    // weightsFormat. The suffix is still the current weight unit symbol.
                    output = (orderLine.Product.Unit.Category == (int)UnitCategory.Weighting & orderLine.Product.Category == ProductCategory.Product) ? Math.Round(BOLibrary.WeightFromDefaultMU(orderLine.Net) / 2000, 2).ToString(weightsFormat) : orderLine.M3stk.ToString("##0.00");
                    output += " " + ((orderLine.Product.Unit.Category == (int)UnitCategory.Weighting) ? BOLibrary.CurrentMU.Symbol : orderLine.Product.Unit.Symbol);
                    break;
                case "var42c":
                    // When a client was given to the constructor, only that client's lines count
                    // towards the total.
                    if (m_Client != null) output = BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet(m_Client)).ToString(weightsFormat);
                    else output = BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet()).ToString(weightsFormat);
                    break;
                case "var43":
                    // The adjustment weight is converted and formatted like the other weights, but
                    // no CalcFormula or license test applies.
                    output = BOLibrary.WeightFromDefaultMU(orderLine.AdjustmentWeight).ToString(weightsFormat);
                    break;
                case "var43a":
                    // Units with a category above Weighting show M3stk; all others show the
                    // adjustment weight.
                    output = (orderLine.Product.Unit.Category > (int)UnitCategory.Weighting) ? orderLine.M3stk.ToString("###,##0.00") : BOLibrary.WeightFromDefaultMU(orderLine.AdjustmentWeight).ToString(weightsFormat);
                    break;
                case "var43b":
                    // M3stk is divided by 2000 with no unit conversion and no format, so 5,000
                    // gives "2.5".
                    output = Math.Round(orderLine.M3stk / 2000, 2).ToString();
                    break;
                case "var43c":
                    // SupplyWeight goes through the same conversion and weightsFormat as var43.
                    output = BOLibrary.WeightFromDefaultMU(orderLine.SupplyWeight).ToString(weightsFormat);
                    break;
                case "var44":
                    output = BOLibrary.CurrentMU.Symbol;
                    break;
                case "var45d":
                    // Any status other than OnHold, including orders still in progress, prints the
                    // Delivered text.
                    output = (orderLine.Order.Status == OrderStatuses.OnHold) ? Properties.Resources.Ordered : Properties.Resources.Delivered;
                    break;
                case "var45":
                    // The status is read through the chosen line's Order, not through m_Order.
                    if (orderLine.Order.Status == OrderStatuses.OnHold)
                    {
                        // An on-hold order shows the weight captured so far: the second weighing
                        // if it is non-zero, otherwise the first.
                        output = orderLine.S2_Weight == 0 ? BOLibrary.WeightFromDefaultMU(orderLine.S1_Weight).ToString(weightsFormat) : BOLibrary.WeightFromDefaultMU(orderLine.S2_Weight).ToString(weightsFormat);
                    }
                    else
                        output = BOLibrary.WeightFromDefaultMU(orderLine.Net).ToString(weightsFormat);
                    break;
                case "var46":
                    // A line whose unit has ID 6 prints M3stk with no decimals; every other unit
                    // prints 2.
                    output = (orderLine.Unit.ID == 6) ? orderLine.M3stk.ToString("###,##0") : orderLine.M3stk.ToString("###,##0.00");
                    break;
                case "var46a":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        // UseCorrectionAsPiecesCount picks a piece-count format over
                        // weightsFormat. Its decimals differ between WeighingSystem (2) and other
                        // applications (none).
                        output = EDLibrary.UseCorrectionAsPiecesCount ? orderLine.Order.Lines.TotalM3stk().ToString("###,##0.00") : orderLine.Order.Lines.TotalM3stk().ToString(weightsFormat);
                    }
                    else
                    {
                        output = EDLibrary.UseCorrectionAsPiecesCount ? orderLine.Order.Lines.TotalM3stk().ToString("###,##0") : orderLine.Order.Lines.TotalM3stk().ToString(weightsFormat);
                    }
                    break;
                case "var44r3":
                    // Accumulated from midnight today; var45r3 has no start, and var46r3 starts on
                    // 1 January of this year.
                    output = BOLibrary.WeightFromDefaultMU(m_Order.Accumulated(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day))).ToString(weightsFormat);
                    break;
                case "var45r3":
                    output = BOLibrary.WeightFromDefaultMU(m_Order.Accumulated()).ToString(weightsFormat);
                    break;
                case "var46r3":
                    output = BOLibrary.WeightFromDefaultMU(m_Order.Accumulated(new DateTime(DateTime.Now.Year, 1, 1))).ToString(weightsFormat);
                    break;
                case "var47":
                    // "##0.00" keeps at least one digit before the point, so 0.5 prints "0.50" and
                    // 12 prints "12.00".
                    output = orderLine.HumidityPercent.ToString("##0.00");
                    break;
                case "var48":
                    // The M3stk > 0 test avoids dividing by zero. Example: net 24,000 over 12
                    // gives "2,000.0".
                    output = orderLine.M3stk > 0 ? (orderLine.Net / orderLine.M3stk).ToString("###,##0.0") : "0";
                    break;
                case "var49":
                    // var49 adds BalanceOnDateNotExported to Balance, while var49c and var49e
                    // print each part alone.
                    output = (orderLine.Order.Client.Balance + orderLine.Order.Client.BalanceOnDateNotExported).ToString("0.00");
                    break;
                case "var49a":
                    // The credit limit and its warning percent come from the client reached
                    // through the chosen line's order.
                    output = orderLine.Order.Client.CreditLimit.Limit.ToString("0.00");
                    break;
                case "var49b":
                    output = orderLine.Order.Client.CreditLimit.SupervisorWarnPercent.ToString("0.00");
                    break;
                case "var49c":
                    output = orderLine.Order.Client.Balance.ToString("0.00");
                    break;
                case "var49d":
                    // The order's total includes VAT when BalanceIncludesVAT is set, otherwise it
                    // is the net price.
                    output = (orderLine.Order.Client.Balance + (BOLibrary.BalanceIncludesVAT ? orderLine.Order.Lines.TotalOrder() : orderLine.Order.Lines.TotalNetPrice())).ToString("0.00");
                    break;
                case "var49e":
                    output = orderLine.Order.Client.BalanceOnDateNotExported.ToString("0.00");
                    break;
                case "var50":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        // Same month-first or day-first rule as var5, applied to the order's
                        // second weighing time.
                        output = m_Order.S2_Datetime.ToString("MM/dd/yyyy HH:mm");
                    }
                    else
                    {
                        output = m_Order.S2_Datetime.ToString("dd/MM/yyyy HH:mm");
                    }
                    break;
                case "var50a":
                    // "hh:mm tt" is 12-hour time. "tt" is the culture's AM/PM designator, which is
                    // empty in cultures that define none.
                    output = m_Order.S2_Datetime.ToString("hh:mm tt");
                    break;
                case "var50y":
                    // Only the four-digit year of the second weighing time prints.
                    output = m_Order.S2_Datetime.ToString("yyyy");
                    break;
                case "var50z":
                    // var50z prints month first with a 12-hour clock in every application.
                    output = m_Order.S2_Datetime.ToString("MM/dd/yyyy hh:mm tt");
                    break;
                case "var51s":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        // In WeighingSystem the delivery date is printed even when unset.
                        // Elsewhere an unset delivery date falls back to the second weighing time.
                        output = m_Order.DeliveryDate.ToString("MM/dd/yyyy HH:mm");
                    }
                    else
                    {
                        output = m_Order.DeliveryDate != DateTime.MinValue ? m_Order.DeliveryDate.ToString("dd/MM/yyyy HH:mm") : m_Order.S2_Datetime.ToString("dd/MM/yyyy HH:mm");
                    }
                    break;
                case "var52":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        // var52 mirrors var50 for the first weighing time, S1_Datetime.
                        output = m_Order.S1_Datetime.ToString("MM/dd/yyyy HH:mm");
                    }
                    else
                    {
                        output = m_Order.S1_Datetime.ToString("dd/MM/yyyy HH:mm");
                    }
                    break;
                case "var52z":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        // Both branches use the same "hh:mm tt" format, so the application makes
                        // no difference to var52z.
                        output = m_Order.S1_Datetime.ToString("hh:mm tt");
                    }
                    else
                    {
                        output = m_Order.S1_Datetime.ToString("hh:mm tt");
                    }
                    break;
                case "var53":
                    // A tare time of MinValue means no tare was recorded, so nothing prints.
                    if (orderLine.TaraDateTime == DateTime.MinValue) output = string.Empty;
                    else
                    {
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        {
                            output = orderLine.TaraDateTime.ToString("MM/dd/yyyy HH:mm");
                        }
                        else
                        {
                            output = orderLine.TaraDateTime.ToString("dd/MM/yyyy HH:mm");
                        }
                    }
                    break;
                case "var53l":
                    // var53l reads the line's S2_Datetime with no MinValue test and always prints
                    // day first, so an unset time prints the year 0001.
                    output = orderLine.S2_Datetime.ToString("dd/MM/yyyy HH:mm");
                    break;
                case "var53z":
                    // Same MinValue rule as var53, but both application branches print the 12-hour
                    // "hh:mm tt" time.
                    if (orderLine.TaraDateTime == DateTime.MinValue) output = string.Empty;
                    else
                    {
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        {
                            output = orderLine.TaraDateTime.ToString("hh:mm tt");
                        }
                        else
                        {
                            output = orderLine.TaraDateTime.ToString("hh:mm tt");
                        }
                    }
                    break;
                case "var54":
                    // A brut time of MinValue means no brut was recorded, so nothing prints.
                    if (orderLine.BrutDateTime == DateTime.MinValue) output = string.Empty;
                    else
                    {
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        {
                            output = orderLine.BrutDateTime.ToString("MM/dd/yyyy HH:mm");
                        }
                        else
                        {
                            output = orderLine.BrutDateTime.ToString("dd/MM/yyyy HH:mm");
                        }
                    }
                    break;
                case "var54l":
                    // Same as var53l, for the line's first weighing time, again with no unset
                    // test.
                    output = orderLine.S1_Datetime.ToString("dd/MM/yyyy HH:mm");
                    break;
                case "var60":
                    output = m_Order.ClientAddress1;
                    break;
                case "var61":
                    // var61 and var62 read the client's post code and post office, while var60 and
                    // var63 read addresses stored on the order.
                    output = m_Order.Client.PostCode.Code;
                    break;
                case "var62":
                    output = m_Order.Client.PostOffice;
                    break;
                case "var62a":
                    output = m_Order.Client.State;
                    break;
                case "var62b":
                    // The three parts are joined with single spaces even when a part is empty, so
                    // an empty State leaves two spaces between post office and code.
                    output = m_Order.Client.PostOffice + " " + m_Order.Client.State + " " + m_Order.Client.PostCode.Code;
                    break;
                case "var63":
                    output = m_Order.ClientAddress2;
                    break;
                case "var64":
                    // A new supplier prints empty. var64a below prints OrgNo with no such test.
                    output = (m_Order.Supplier.IsNew) ? string.Empty : m_Order.Supplier.RefNo.ToString();
                    break;
                case "var64a":
                    output = m_Order.Supplier.OrgNo.ToString();
                    break;
                case "var65":
                    // var65, var65a and var65b print the name and addresses stored on the order;
                    // the other supplier placeholders read the Supplier object.
                    output = m_Order.SupplierName;
                    break;
                case "var65a":
                    output = m_Order.SupplierAddress1;
                    break;
                case "var65b":
                    output = m_Order.SupplierAddress2;
                    break;
                case "var65c":
                    output = m_Order.Supplier.PostCode.Code;
                    break;
                case "var65d":
                    output = m_Order.Supplier.PostOffice;
                    break;
                case "var65e":
                    output = m_Order.SupplierLocation.Name;
                    break;
                case "var65f":
                    output = m_Order.Supplier.State;
                    break;
                case "var65g":
                    output = m_Order.Supplier.Tel1;
                    break;
                case "var65x":
                    output = m_Order.Supplier.OrgNo;
                    break;
                case "var65y":
                    output = m_Order.Supplier.TradeRegNo;
                    break;
                case "var65z":
                    output = m_Order.Supplier.Bank;
                    break;
                case "var65w":
                    output = m_Order.Supplier.IBAN;
                    break;
                case "var66":
                    // Same IsNew test as var64, for the haulier.
                    output = (m_Order.Haulier.IsNew) ? string.Empty : m_Order.Haulier.RefNo.ToString();
                    break;
                case "var67":
                    output = m_Order.Haulier.Name;
                    break;
                case "var67a":
                    output = m_Order.Haulier.Address1;
                    break;
                case "var67b":
                    output = m_Order.Haulier.Address2;
                    break;
                case "var67c":
                    output = m_Order.Haulier.PostCode.Code;
                    break;
                case "var67d":
                    output = m_Order.Haulier.PostOffice;
                    break;
                case "var68":
                    // var68 and var68a read the order's own post code, not the client's or the
                    // department's.
                    output = m_Order.PostCode.Code;
                    break;
                case "var68a":
                    output = m_Order.PostCode.PostOffice;
                    break;
                case "var69":
                    // The user's Remarks replace the name whenever they are not empty.
                    output = string.IsNullOrEmpty(m_Order.User.Remarks) ? m_Order.User.Name : m_Order.User.Remarks;
                    break;
                case "var69a":
                    // FinishedById is used as an object here, and its Name prints.
                    output = m_Order.FinishedById.Name;
                    break;
                case "var70":
                    // The storage number and name both come from the order's Storage object.
                    output = m_Order.Storage.RefNo.ToString();
                    break;
                case "var70a":
                    output = m_Order.Storage.Name;
                    break;
                case "var80r":
                    GenericCollection departmentProductsCol1 = new GenericCollection("DepartmentProductRestrictions");
                    // Each of var80r, var80a and var80c runs its own query for the same product
                    // and department. Only the first restriction found is read, and none found
                    // prints empty.
                    departmentProductsCol1.Criteria = String.Format("ProductID = {0} AND DepartmentID = {1}", orderLine.Product.ID, m_Order.Department.ID);
                    departmentProductsCol1.ReadCollection();
                    output = departmentProductsCol1.Count == 0 ? string.Empty : (departmentProductsCol1[0] as DepartmentProductRestriction).Remarks;
                    break;
                case "var80a":
                    GenericCollection departmentProductsCol2 = new GenericCollection("DepartmentProductRestrictions");
                    departmentProductsCol2.Criteria = String.Format("ProductID = {0} AND DepartmentID = {1}", orderLine.Product.ID, m_Order.Department.ID);
                    departmentProductsCol2.ReadCollection();
                    output = departmentProductsCol2.Count == 0 ? string.Empty : (departmentProductsCol2[0] as DepartmentProductRestriction).A1A3;
                    break;
                case "var80c":
                    GenericCollection departmentProductsCol3 = new GenericCollection("DepartmentProductRestrictions");
                    departmentProductsCol3.Criteria = String.Format("ProductID = {0} AND DepartmentID = {1}", orderLine.Product.ID, m_Order.Department.ID);
                    departmentProductsCol3.ReadCollection();
                    output = departmentProductsCol3.Count == 0 ? string.Empty : (departmentProductsCol3[0] as DepartmentProductRestriction).C1C3;
                    break;
                case "var97":
                    // OrderTxt is read from the project, not from the order.
                    output = m_Order.Project.OrderTxt;
                    break;
                case "var98":
                    // Payment true prints the cash text, false the credit text.
                    output = m_Order.Payment ? Properties.Resources.SaleCash : Properties.Resources.SaleCredit;
                    break;
                case "var99":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        // With Purchased at 0 in WeighingSystem, the trial notice replaces the
                        // notes. It matches the "999999" printed for weights.
                        output = (ManagerLibrary.LicenseManagerEx.Purchased == 0) ?
                            "***This is a Trial Ticket! All weights will default to 999999.\r\nOnce the application is activated the ticket will reflect\r\nthe correct weights!  Please contact 1-555-010-0199\r\nto purchase your Weighing Card!***" :
                            m_Order.Notes;
                    }
                    else
                    {
                        // Outside WeighingSystem the notes print whole, line breaks included, and
                        // FormatVariable counts each break character towards the width.
                        output = m_Order.Notes;
                    }
                    break;
                case "var991":
                    // Splits on CRLF only and drops empty entries, so "line 2" is the second
                    // non-blank line. Text separated by bare LF stays in one entry.
                    // GetUpperBound(0) >= n means at least n + 1 entries.
                    string[] notesLine1 = m_Order.Notes.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    output = notesLine1.GetUpperBound(0) >= 0 ? notesLine1[0] : string.Empty;
                    break;
                case "var992":
                    string[] notesLine2 = m_Order.Notes.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    output = notesLine2.GetUpperBound(0) >= 1 ? notesLine2[1] : string.Empty;
                    break;
                case "var993":
                    string[] notesLine3 = m_Order.Notes.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    output = notesLine3.GetUpperBound(0) >= 2 ? notesLine3[2] : string.Empty;
                    break;
                case "var99a":
                    // Notes2 prints whole, so any CRLF inside stays in the text and counts towards
                    // the width.
                    output = m_Order.Notes2;
                    break;
                case "var99a1":
                    // Same line-splitting rules as var991–var993, applied to Notes2.
                    string[] notes2Line1 = m_Order.Notes2.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    output = notes2Line1.GetUpperBound(0) >= 0 ? notes2Line1[0] : string.Empty;
                    break;
                case "var99a2":
                    string[] notes2Line2 = m_Order.Notes2.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    output = notes2Line2.GetUpperBound(0) >= 1 ? notes2Line2[1] : string.Empty;
                    break;
                case "var99a3":
                    string[] notes2Line3 = m_Order.Notes2.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    output = notes2Line3.GetUpperBound(0) >= 2 ? notes2Line3[2] : string.Empty;
                    break;
                case "var100":
                    // The invoice number and var101's shipping notes number print through ToString
                    // with no format.
                    output = m_Order.InvoiceNo.ToString();
                    break;
                case "var101":
                    output = m_Order.ShippingNotesNo.ToString();
                    break;
                case "var102":
                    // Reads as an in-weighing only when the first weight is heavier and a second
                    // weight exists. A missing second weight (0) reads as an out-weighing.
                    output = orderLine.S1_Weight > orderLine.S2_Weight & orderLine.S2_Weight > 0 ? Properties.Resources.InWeighing : Properties.Resources.OutWeighing;
                    break;
                case "var103":
                    // The driver text comes from the order's vehicle.
                    output = m_Order.Vehicle.DriverText.ToString();
                    break;
                case "var104":
                    GenericCollection ordersCol1 = new GenericCollection("Orders");
                    // "Today" compares the first 10 characters of S2_Datetime in style 120
                    // ("yyyy-mm-dd") against the local clock's date. An order is counted only once
                    // its second weighing is stored with today's date.
                    ordersCol1.Criteria = "RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND LEFT(CONVERT(VARCHAR,S2_Datetime,120),10) = '" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                    // ReadCollection runs the query at conversion time, so orders stored later the
                    // same day raise the count on the next print.
                    ordersCol1.ReadCollection();
                    // Order records are counted, including this order once its second weighing is
                    // stored with today's date.
                    output = ordersCol1.Count.ToString();
                    break;
                case "var104a":
                    // Uses the same criteria as var104; the orders read here feed both the count
                    // and m_TotalNet.
                    GenericCollection ordersCol2 = new GenericCollection("Orders");
                    ordersCol2.Criteria = "RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND LEFT(CONVERT(VARCHAR,S2_Datetime,120),10) = '" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                    ordersCol2.ReadCollection();
                    // The product compared is the last line's product, because the loop overwrites
                    // the ID on every pass. An order with no lines compares against 0.
                    int lastProductID = 0;
                    foreach (OrderLine line in m_Order.Lines)
                        lastProductID = line.Product.ID;
                    // Lines are counted, not orders, so one order with two lines of the product
                    // adds 2.
                    int totalProductID = 0;
                    foreach (Order order in ordersCol2)
                    {
                        foreach (OrderLine line in order.Lines)
                        {
                            if (lastProductID == line.Product.ID)
                            {
                                totalProductID++;
                                // Each matching line across today's project orders adds its net
                                // here, and var104b prints the total later. Every var104a
                                // conversion adds the whole set again, so converting it twice on
                                // one instance doubles the total.
                                m_TotalNet += line.Net;
                            }
                        }
                    }
                    output = totalProductID.ToString();
                    break;
                case "var104b":
                    // Prints the var104a/var104f sum divided by 2000. decimal.Round keeps the
                    // value's own scale: 45,000 gives "22.5" and 45,010 gives "22.50", because the
                    // 22.505 midpoint goes to the even digit.
                    output = decimal.Round(m_TotalNet / 2000,2).ToString();
                    break;
                case "var104c":
                    // Direction false is stored as 0 and true as 1, to match the Direction column
                    // in the query text below.
                    if (m_Order.Direction == false) directionFilter = 0;
                    else directionFilter = 1;
                    GenericCollection ordersCol3 = new GenericCollection("Orders");
                    // The Direction term narrows var104's criteria to orders weighed in the same
                    // direction as this one.
                    ordersCol3.Criteria = "RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND Direction = " + directionFilter + " AND LEFT(CONVERT(VARCHAR,S2_Datetime,120),10) = '" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                    ordersCol3.ReadCollection();
                    // As in var104a, the product of this order's last line is the one matched.
                    int ProductIDFilter = 0;
                    foreach (OrderLine line in m_Order.Lines)
                        ProductIDFilter = line.Product.ID;
                    int totalProductFilter = 0;
                    foreach (Order order in ordersCol3)
                    {
                        foreach (OrderLine line in order.Lines)
                        {
                            if (ProductIDFilter == line.Product.ID)
                            {
                                // Counts matching lines and adds their nets to the separate
                                // filtered total that var104d reads.
                                totalProductFilter++;
                                m_TotalNetFiltered += line.Net;
                            }
                        }
                    }
                    output = totalProductFilter.ToString();
                    break;
                case "var104d":
                    // Same division and rounding as var104b, on the direction-filtered total.
                    output = decimal.Round(m_TotalNetFiltered / 2000, 2).ToString();
                    break;
                case "var104e":
                    // Count Total Trucks per Project
                    int var104e = 0;
                    // The finish-time window compares style-120 text ("yyyy-mm-dd hh:mi:ss"). That
                    // fixed-width form sorts the same as the times it encodes. The lower bound is
                    // exclusive, so an order finished exactly at midnight of Finish_DateTime's day
                    // is not counted. The upper bound includes this order's own finish time.
                    DataSet ordersCount = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND (CONVERT(VARCHAR,S2_Datetime,120) <= '" + m_Order.Finish_DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "' AND CONVERT(VARCHAR, S2_Datetime, 120) > '" + m_Order.Finish_DateTime.ToString("yyyy-MM-dd") + " 00:00:00')");
                    // Only the number of rows returned is used; the IDs are not read.
                    var104e = ordersCount.Tables[0].Rows.Count;
                    output = var104e.ToString();
                    break;
                case "var104f":
                    GenericCollection ordersCol5 = new GenericCollection("Orders");
                    // Uses the same finish-time window as var104e. The matching line nets go into
                    // m_TotalNet, the same field var104a fills, and var104g prints it.
                    ordersCol5.Criteria = "RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND (CONVERT(VARCHAR,S2_Datetime,120) <= '" + m_Order.Finish_DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "' AND CONVERT(VARCHAR, S2_Datetime, 120) > '" + m_Order.Finish_DateTime.ToString("yyyy-MM-dd") + " 00:00:00')";
                    ordersCol5.ReadCollection();
                    // The same last-line product rule as var104a picks the product compared here.
                    int lastProductIDFinished = 0;
                    foreach (OrderLine line in m_Order.Lines)
                        lastProductIDFinished = line.Product.ID;
                    int totalProductIDs = 0;
                    foreach (Order order in ordersCol5)
                    {
                        foreach (OrderLine line in order.Lines)
                        {
                            if (lastProductIDFinished == line.Product.ID)
                            {
                                totalProductIDs++;
                                m_TotalNet += line.Net;
                            }
                        }
                    }
                    // As in var104a, matching lines are counted, not orders.
                    output = totalProductIDs.ToString();
                    break;
                case "var104g":
                    // Reads the same m_TotalNet as var104b, so at any moment var104b and var104g
                    // print the same value.
                    output = decimal.Round(m_TotalNet / 2000, 2).ToString();
                    break;
                case "var105":
                    // bulderIDs collects the matching order IDs as a comma list for the IN clauses
                    // of the sums below.
                    string bulderIDs = "";
                    decimal ProjectAmountCountLBS = 0;
                    // Same filter as var104 (this department, this project, second weighing
                    // today), run here as raw SQL.
                    DataSet dsBulderIDs = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND LEFT(CONVERT(VARCHAR,S2_Datetime,120),10) = '" + DateTime.Now.ToString("yyyy-MM-dd") + "'");
                    if (dsBulderIDs.Tables[0].Rows.Count == 0)
                    {
                        // With no matching order today, the current line's net is used instead. It
                        // skips the Category 0 filter and the t/tn division, and is still divided
                        // by 2000 below when the unit is lb.
                        ProjectAmountCountLBS = orderLine.Net;
                    }
                    else
                    {
                        // Each ID is appended with a trailing comma, so IDs 12, 15 and 20 give
                        // "12,15,20,", and Remove later drops the last comma.
                        for (int bb = 0; bb < (dsBulderIDs.Tables[0].Rows.Count); bb++)
                        {
                            bulderIDs = bulderIDs + dsBulderIDs.Tables[0].Rows[bb][0].ToString() + ",";
                        }
                        if ((BOLibrary.CurrentMU.Symbol == "t") || (BOLibrary.CurrentMU.Symbol == "tn"))
                        {
                            // The ID list is built only when at least one order matched, so it is
                            // at least "n," and dropping the last character leaves a valid IN
                            // list. The sum is |(S1 − S2) − adjustment| over lines whose product
                            // has Category 0. For t or tn it is divided by 2000 here; for lb it is
                            // divided after the branch. For any other unit it stays as summed.
                            // Example in lb: S1 60,000, S2 20,000, adjustment 0 gives 40,000, then
                            // 20.00.
                            ProjectAmountCountLBS = (Math.Abs(((DBAccess.GetSum("OrderLines", "S1_Weight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + bulderIDs.Remove(bulderIDs.Length - 1) + ")") -
                           DBAccess.GetSum("OrderLines", "S2_Weight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + bulderIDs.Remove(bulderIDs.Length - 1) + ")")) -
                                           DBAccess.GetSum("OrderLines", "AdjustmentWeight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + bulderIDs.Remove(bulderIDs.Length - 1) + ")")))) / 2000;
                        }
                        else
                        {
                            // Units other than t or tn keep the raw sum here; only lb is divided
                            // afterwards.
                            ProjectAmountCountLBS = Math.Abs((DBAccess.GetSum("OrderLines", "S1_Weight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + bulderIDs.Remove(bulderIDs.Length - 1) + ")") -
                                                              DBAccess.GetSum("OrderLines", "S2_Weight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + bulderIDs.Remove(bulderIDs.Length - 1) + ")")) -
                                                             DBAccess.GetSum("OrderLines", "AdjustmentWeight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + bulderIDs.Remove(bulderIDs.Length - 1) + ")"));
                        }
                    }
                    // For t or tn this test is false, so their sum, already divided, is not
                    // divided again.
                    if (BOLibrary.CurrentMU.Symbol == "lb") ProjectAmountCountLBS /= new decimal(2000);
                    // Decimal.Round sends a midpoint to the even digit: 20.005 becomes 20.00 and
                    // 20.015 becomes 20.02.
                    ProjectAmountCountLBS = Decimal.Round(ProjectAmountCountLBS, 2);
                    // Convert.ToString uses the current culture's decimal separator and prints no
                    // fixed number of decimals.
                    output = Convert.ToString(ProjectAmountCountLBS);
                    break;
                case "var105t":
                    // var105t runs the same query and sums as var105 and differs only in the final
                    // division. That division covers the line fallback for every unit and the
                    // summed value for every unit other than t or tn, while var105 divides
                    // afterwards only for lb.
                    string bulderID = "";
                    decimal ProjectAmountLBS = 0;
                    DataSet dsBulderID = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND LEFT(CONVERT(VARCHAR,S2_Datetime,120),10) = '" + DateTime.Now.ToString("yyyy-MM-dd") + "'");
                    if (dsBulderID.Tables[0].Rows.Count == 0)
                    {
                        // The fallback is the chosen line's Net, later divided by 2000 whatever
                        // the unit.
                        ProjectAmountLBS = orderLine.Net;
                    }
                    else
                    {
                        for (int bb = 0; bb < (dsBulderID.Tables[0].Rows.Count); bb++)
                        {
                            bulderID = bulderID + dsBulderID.Tables[0].Rows[bb][0].ToString() + ",";
                        }
                        if ((BOLibrary.CurrentMU.Symbol == "t") || (BOLibrary.CurrentMU.Symbol == "tn"))
                        {
                            // For t or tn the sum is divided by 2000 inside this branch, as in
                            // var105.
                            ProjectAmountLBS = (Math.Abs(((DBAccess.GetSum("OrderLines", "S1_Weight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + bulderID.Remove(bulderID.Length - 1) + ")") -
                           DBAccess.GetSum("OrderLines", "S2_Weight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + bulderID.Remove(bulderID.Length - 1) + ")")) -
                                           DBAccess.GetSum("OrderLines", "AdjustmentWeight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + bulderID.Remove(bulderID.Length - 1) + ")")))) / 2000;
                        }
                        else
                        {
                            ProjectAmountLBS = Math.Abs((DBAccess.GetSum("OrderLines", "S1_Weight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + bulderID.Remove(bulderID.Length - 1) + ")") -
                                                              DBAccess.GetSum("OrderLines", "S2_Weight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + bulderID.Remove(bulderID.Length - 1) + ")")) -
                                                             DBAccess.GetSum("OrderLines", "AdjustmentWeight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + bulderID.Remove(bulderID.Length - 1) + ")"));
                        }
                    }
                    // This division applies to the line fallback and to every unit except t or tn,
                    // whose sum was already divided inside its branch. For lb, a 40,000 sum prints
                    // 20.00.
                    if (dsBulderID.Tables[0].Rows.Count == 0 || ((BOLibrary.CurrentMU.Symbol != "t") && (BOLibrary.CurrentMU.Symbol != "tn"))) ProjectAmountLBS /= 2000;
                    ProjectAmountLBS = Decimal.Round(ProjectAmountLBS, 2);
                    output = Convert.ToString(ProjectAmountLBS);
                    break;
                case "var105a":
                    // var105a repeats var105's query and Category 0 sums; only the handling after
                    // the branch differs.
                    string ProjectID = "";
                    decimal ProjectAmount = 0;
                    DataSet ProductID = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND LEFT(CONVERT(VARCHAR,S2_Datetime,120),10) = '" + DateTime.Now.ToString("yyyy-MM-dd") + "'");
                    if (ProductID.Tables[0].Rows.Count == 0)
                    {
                        // With no order today, the chosen line's net is rounded and printed with
                        // no division.
                        ProjectAmount = orderLine.Net;
                    }
                    else
                    {
                        for (int i = 0; (i < ProductID.Tables[0].Rows.Count); i++)
                        {
                            ProjectID = ProjectID + ProductID.Tables[0].Rows[i][0].ToString() + ",";
                        }
                        // For t or tn the sum is divided by 2000 in this branch; any other unit
                        // keeps it as summed.
                        if ((BOLibrary.CurrentMU.Symbol == "t") || (BOLibrary.CurrentMU.Symbol == "tn"))
                            ProjectAmount = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + ProjectID.Remove(ProjectID.Length - 1) + ")") - DBAccess.GetSum("OrderLines", "S2_Weight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + ProjectID.Remove(ProjectID.Length - 1) + ")") - DBAccess.GetSum("OrderLines", "AdjustmentWeight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + ProjectID.Remove(ProjectID.Length - 1) + ")")) / 2000;
                        else ProjectAmount = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + ProjectID.Remove(ProjectID.Length - 1) + ")") - DBAccess.GetSum("OrderLines", "S2_Weight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + ProjectID.Remove(ProjectID.Length - 1) + ")") - DBAccess.GetSum("OrderLines", "AdjustmentWeight", "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + ProjectID.Remove(ProjectID.Length - 1) + ")"));
                    }
                    // No lb division follows here, unlike var105 and var114. In lb the raw summed
                    // weight is rounded to 2 decimals and printed.
                    ProjectAmount = Decimal.Round(ProjectAmount, 2);
                    output = Convert.ToString(ProjectAmount);
                    break;
                case "var105b":
                    string projectOrderIDsB = "";
                    decimal ProjectAmountB = 0;
                    DataSet dsProjectOrdersB = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND LEFT(CONVERT(VARCHAR,S2_Datetime,120),10) = '" + DateTime.Now.ToString("yyyy-MM-dd") + "'");
                    if (dsProjectOrdersB.Tables[0].Rows.Count == 0)
                    {
                        // The line fallback is multiplied by 2000 below, like a summed value.
                        ProjectAmountB = orderLine.Net;
                    }
                    else
                    {
                        for (int i = 0; (i < dsProjectOrdersB.Tables[0].Rows.Count); i++)
                        {
                            projectOrderIDsB = projectOrderIDsB + dsProjectOrdersB.Tables[0].Rows[i][0].ToString() + ",";
                        }
                        // The filter is built once and reused by all three sums, which limits them
                        // to lines with Category 0 products in today's orders.
                        string productFilterB = "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + projectOrderIDsB.Remove(projectOrderIDsB.Length - 1) + ")";
                        if ((BOLibrary.CurrentMU.Symbol == "t") || (BOLibrary.CurrentMU.Symbol == "tn"))
                            ProjectAmountB = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight", productFilterB) - DBAccess.GetSum("OrderLines", "S2_Weight", productFilterB) - DBAccess.GetSum("OrderLines", "AdjustmentWeight", productFilterB)) / 2000;
                        else ProjectAmountB = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight", productFilterB) - DBAccess.GetSum("OrderLines", "S2_Weight", productFilterB) - DBAccess.GetSum("OrderLines", "AdjustmentWeight", productFilterB));
                    }
                    // Multiplies back by 2000 and rounds to a whole number with Decimal.Round,
                    // which sends a .5 midpoint to the even integer. No unit conversion follows,
                    // so the printed value is in the units the sum came in, times 2000 for t or
                    // tn.
                    ProjectAmountB = Decimal.Round(ProjectAmountB * 2000);
                    output = Convert.ToString(ProjectAmountB);
                    break;
                case "var105c":
                    string projectOrderIDsC = "";
                    decimal ProjectAmountC = 0;
                    DataSet dsProjectOrdersC = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND LEFT(CONVERT(VARCHAR,S2_Datetime,120),10) = '" + DateTime.Now.ToString("yyyy-MM-dd") + "'");
                    if (dsProjectOrdersC.Tables[0].Rows.Count == 0)
                    {
                        // The line fallback also goes through WeightFromDefaultMU and
                        // weightsFormat below.
                        ProjectAmountC = orderLine.Net;
                    }
                    else
                    {
                        for (int i = 0; (i < dsProjectOrdersC.Tables[0].Rows.Count); i++)
                        {
                            projectOrderIDsC = projectOrderIDsC + dsProjectOrdersC.Tables[0].Rows[i][0].ToString() + ",";
                        }
                        // Same Category 0 filter over today's order IDs as var105b, built once and
                        // reused by the three sums.
                        string productFilterC = "ProductID in (SELECT Id FROM Products WHERE Category = 0) AND OrderID in (" + projectOrderIDsC.Remove(projectOrderIDsC.Length - 1) + ")";
                        if ((BOLibrary.CurrentMU.Symbol == "t") || (BOLibrary.CurrentMU.Symbol == "tn"))
                            ProjectAmountC = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight", productFilterC) - DBAccess.GetSum("OrderLines", "S2_Weight", productFilterC) - DBAccess.GetSum("OrderLines", "AdjustmentWeight", productFilterC)) / 2000;
                        else ProjectAmountC = Math.Abs(DBAccess.GetSum("OrderLines", "S1_Weight", productFilterC) - DBAccess.GetSum("OrderLines", "S2_Weight", productFilterC) - DBAccess.GetSum("OrderLines", "AdjustmentWeight", productFilterC));
                    }
                    // Unlike var105, var105a and var105b, this passes the sum through
                    // WeightFromDefaultMU and weightsFormat. For t or tn the value was already
                    // divided by 2000 in the branch above.
                    output = BOLibrary.WeightFromDefaultMU(ProjectAmountC).ToString(weightsFormat);
                    break;
                case "var106":
                    // Converts before WeightFromDefaultMU: lb divides by 2000 and adds " tn",
                    // while tn, t or ton multiply by 2000 and add " lb". Any other unit leaves the
                    // output empty. Example in lb: 45,000 gives "22.50 tn".
                    if (BOLibrary.CurrentMU.Symbol == "lb")
                    {
                        output = BOLibrary.WeightFromDefaultMU(orderLine.Brut / 2000).ToString("##0.00");
                        output += " tn";
                    }
                    else if (BOLibrary.CurrentMU.Symbol == "tn" || BOLibrary.CurrentMU.Symbol == "t" || BOLibrary.CurrentMU.Symbol == "ton")
                    {
                        // tn, t and ton are multiplied by 2000 and formatted with weightsFormat,
                        // while the lb branch uses "##0.00".
                        output = BOLibrary.WeightFromDefaultMU(orderLine.Brut * 2000).ToString(weightsFormat);
                        output += " lb";
                    }
                    break;
                case "var107":
                    if (BOLibrary.CurrentMU.Symbol == "lb")
                    {
                        // var107 repeats var106 for the tare: lb divides and adds " tn", and tn, t
                        // or ton multiply and add " lb".
                        output = BOLibrary.WeightFromDefaultMU(orderLine.Tara / 2000).ToString("##0.00");
                        output += " tn";
                    }
                    else if (BOLibrary.CurrentMU.Symbol == "tn" || BOLibrary.CurrentMU.Symbol == "t" || BOLibrary.CurrentMU.Symbol == "ton")
                    {
                        output = BOLibrary.WeightFromDefaultMU(orderLine.Tara * 2000).ToString(weightsFormat);
                        output += " lb";
                    }
                    break;
                case "var108":
                    if (BOLibrary.CurrentMU.Symbol == "lb")
                    {
                        // var108 repeats var106 for the whole order's total net.
                        output = BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet() / 2000).ToString("##0.00");
                        output += " tn";
                    }
                    else if (BOLibrary.CurrentMU.Symbol == "tn" || BOLibrary.CurrentMU.Symbol == "t" || BOLibrary.CurrentMU.Symbol == "ton")
                    {
                        output = BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet() * 2000).ToString(weightsFormat);
                        output += " lb";
                    }
                    break;
                case "var109":
                    // var109, var110 and var110pr read the project's two addresses and its
                    // remarks.
                    output = m_Order.Project.Address1;
                    break;
                case "var110":
                    output = m_Order.Project.Address2;
                    break;
                case "var110pr":
                    output = m_Order.Project.Remarks;
                    break;
                case "var111":
                    // The remarks come from the product, while var112 and var112a read the chosen
                    // line's own notes.
                    output = orderLine.Product.Remarks;
                    break;
                case "var112":
                    output = orderLine.Notes2;
                    break;
                case "var112a":
                    output = orderLine.Notes;
                    break;
                case "var113":
                    GenericCollection ordersCol4 = new GenericCollection("Orders");
                    // There is no date term, so every stored order of the project in this
                    // department counts, whatever its date.
                    ordersCol4.Criteria = "RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID;
                    ordersCol4.ReadCollection();
                    output = ordersCol4.Count.ToString();
                    break;
                case "var114":  // Count Total Net TNs for Project
                    string ProjectAmountOrderID = "";
                    decimal ProjectAmountCount = 0;
                    // Covers every order of the project, not just today's, and lines of every
                    // product category. The t/tn and lb handling matches var105.
                    DataSet OrderIDCount = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID);
                    if (OrderIDCount.Tables[0].Rows.Count == 0)
                    {
                        // With no order in the project, the chosen line's net is used and divided
                        // by 2000 only for lb.
                        ProjectAmountCount = orderLine.Net;
                    }
                    else
                    {
                        for (int i = 0; (i < OrderIDCount.Tables[0].Rows.Count); i++)
                        {
                            ProjectAmountOrderID = ProjectAmountOrderID + OrderIDCount.Tables[0].Rows[i][0].ToString() + ",";
                        }
                        // For t or tn the sum over all lines is divided by 2000 here. lb is
                        // divided afterwards, and any other unit stays as summed.
                        if ((BOLibrary.CurrentMU.Symbol == "t") || (BOLibrary.CurrentMU.Symbol == "tn"))
                            ProjectAmountCount = Math.Abs(((DBAccess.GetSum("OrderLines", "S1_Weight", "OrderID in (" + ProjectAmountOrderID.Remove(ProjectAmountOrderID.Length - 1) + ")") - DBAccess.GetSum("OrderLines", "S2_Weight", "OrderID in (" + ProjectAmountOrderID.Remove(ProjectAmountOrderID.Length - 1) + ")"))) - DBAccess.GetSum("OrderLines", "AdjustmentWeight", "OrderID in (" + ProjectAmountOrderID.Remove(ProjectAmountOrderID.Length - 1) + ")")) / 2000;
                        else ProjectAmountCount = Math.Abs(((DBAccess.GetSum("OrderLines", "S1_Weight", "OrderID in (" + ProjectAmountOrderID.Remove(ProjectAmountOrderID.Length - 1) + ")") - DBAccess.GetSum("OrderLines", "S2_Weight", "OrderID in (" + ProjectAmountOrderID.Remove(ProjectAmountOrderID.Length - 1) + ")"))) - DBAccess.GetSum("OrderLines", "AdjustmentWeight", "OrderID in (" + ProjectAmountOrderID.Remove(ProjectAmountOrderID.Length - 1) + ")"));
                    }
                    if (BOLibrary.CurrentMU.Symbol == "lb") ProjectAmountCount /= new decimal(2000);
                    ProjectAmountCount = Decimal.Round(ProjectAmountCount, 2);
                    output = Convert.ToString(ProjectAmountCount);
                    break;
                case "var115":
                    // ImpuritiesPercent uses the same "##0.00" format as var47.
                    output = orderLine.ImpuritiesPercent.ToString("##0.00");
                    break;
                case "var116": // Corn
                    // Divides the net by the corn divisor 56: 5,600 gives 100, printed without a
                    // fixed number of decimals.
                    decimal bushelscorn = Math.Round(BOLibrary.WeightFromDefaultMU(orderLine.Net) / 56, 2);
                    output = bushelscorn.ToString();
                    break;
                case "var116a": // Rice
                    // Divides by 45: 4,500 gives 100.
                    decimal bushelsrice = Math.Round(BOLibrary.WeightFromDefaultMU(orderLine.Net) /45, 2);
                    output = bushelsrice.ToString();
                    break;
                case "var116b": // Soybeans
                    // Divides by 60: 6,000 gives 100.
                    decimal bushelssoybeans = Math.Round(BOLibrary.WeightFromDefaultMU(orderLine.Net) / 60, 2);
                    output = bushelssoybeans.ToString();
                    break;
                case "var117":
                    // Same M3stk as var46, printed with "##0.00" and no thousands separator.
                    output = orderLine.M3stk.ToString("##0.00");
                    break;
                case "var118": // Track Total Net Yards for Project (Resets Daily)
                    string ProductIDrefno = "";
                    decimal TotalNetYards = 0;
                    // With no matching order the total is 0, not the line's value as in var105.
                    // Abs is applied to the summed M3Stk, so a negative sum prints as positive.
                    DataSet dsProductIDrefno = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID + " AND LEFT(CONVERT(VARCHAR,S2_Datetime,120),10) = '" + DateTime.Now.ToString("yyyy-MM-dd") + "'");
                    if (dsProductIDrefno.Tables[0].Rows.Count == 0)
                    {
                        TotalNetYards = 0;
                    }
                    else
                    {
                        for (int i = 0; (i < dsProductIDrefno.Tables[0].Rows.Count); i++)
                        {
                            ProductIDrefno = ProductIDrefno + dsProductIDrefno.Tables[0].Rows[i][0].ToString() + ",";
                        }
                        // The M3Stk sum covers every line of those orders, of any product
                        // category.
                        TotalNetYards = Math.Abs(DBAccess.GetSum("OrderLines", "M3Stk", "OrderID in (" + ProductIDrefno.Remove(ProductIDrefno.Length - 1) + ")"));
                    }
                    // Rounded to 2 decimals with midpoints going to the even digit, then printed
                    // with the culture's decimal separator.
                    TotalNetYards = Decimal.Round(TotalNetYards, 2);
                    output = Convert.ToString(TotalNetYards);
                    break;
                case "var119": // Track Total Net Yards for Project (NOT Reset Daily)
                    string ProductIDrefnos = "";
                    decimal TotalNetYardss = 0;
                    // Same as var118 without the date term, so every order of the project counts.
                    DataSet dsProductIDrefnos = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ProjectID = " + m_Order.Project.ID);
                    if (dsProductIDrefnos.Tables[0].Rows.Count == 0)
                    {
                        // With no order in the project the total is 0, not the line's value.
                        TotalNetYardss = 0;
                    }
                    else
                    {
                        for (int i = 0; (i < dsProductIDrefnos.Tables[0].Rows.Count); i++)
                        {
                            ProductIDrefnos = ProductIDrefnos + dsProductIDrefnos.Tables[0].Rows[i][0].ToString() + ",";
                        }
                        TotalNetYardss = Math.Abs(DBAccess.GetSum("OrderLines", "M3Stk", "OrderID in (" + ProductIDrefnos.Remove(ProductIDrefnos.Length - 1) + ")"));
                    }
                    TotalNetYardss = Decimal.Round(TotalNetYardss, 2);
                    output = Convert.ToString(TotalNetYardss);
                    break;
                case "var120":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        // Outside WeighingSystem nothing is assigned, so var120 prints only
                        // padding.
                        output = DateTime.Now.ToString("HH:mm");
                    }
                    break;
                case "var121":
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        // WeighingSystem uses a two-digit year and month first; other applications
                        // use a four-digit year and day first.
                        output = DateTime.Now.ToString("MM/dd/yy");
                    }
                    else
                    {
                        output = DateTime.Now.ToString("dd/MM/yyyy");
                    }
                    break;
                case "var122":
                    GenericCollection ordersCol9 = new GenericCollection("Orders");
                    // Today's date is joined into the query as yyyyMMdd, which the database reads
                    // the same whatever the current culture. Orders are counted from after
                    // today's midnight.
                    ordersCol9.Criteria = "RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ClientID = " + m_Order.Client.ID + " AND S2_DateTime > '" + DateTime.Now.Date.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
                    ordersCol9.ReadCollection();
                    // Orders are counted, not lines, for this client in this department.
                    output = ordersCol9.Count.ToString();
                    break;
                case "var123":
                    string ClientProjectID = "";
                    decimal ClientAmount = 0;
                    // Like var105, but filtered by client instead of project and without the
                    // product-category filter. With no matching order, the current line's net is
                    // used and only divided by 2000 for lb.
                    DataSet ClientIDs = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID + " AND ClientID = " + m_Order.Client.ID + " AND S2_DateTime > '" + DateTime.Now.Date.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'");
                    if (ClientIDs.Tables[0].Rows.Count == 0)
                    {
                        ClientAmount = orderLine.Net;
                    }
                    else
                    {
                        for (int e = 0; (e < ClientIDs.Tables[0].Rows.Count); e++)
                        {
                            ClientProjectID = ClientProjectID + ClientIDs.Tables[0].Rows[e][0].ToString() + ",";
                        }
                        // For t or tn the sum is divided by 2000 here, as in var105.
                        if ((BOLibrary.CurrentMU.Symbol == "t") || (BOLibrary.CurrentMU.Symbol == "tn"))
                            ClientAmount = Math.Abs(((DBAccess.GetSum("OrderLines", "S1_Weight", "OrderID in (" + ClientProjectID.Remove(ClientProjectID.Length - 1) + ")") - DBAccess.GetSum("OrderLines", "S2_Weight", "OrderID in (" + ClientProjectID.Remove(ClientProjectID.Length - 1) + ")"))) - DBAccess.GetSum("OrderLines", "AdjustmentWeight", "OrderID in (" + ClientProjectID.Remove(ClientProjectID.Length - 1) + ")")) / 2000;
                        else
                        {
                            ClientAmount = Math.Abs(((DBAccess.GetSum("OrderLines", "S1_Weight", "OrderID in (" + ClientProjectID.Remove(ClientProjectID.Length - 1) + ")") - DBAccess.GetSum("OrderLines", "S2_Weight", "OrderID in (" + ClientProjectID.Remove(ClientProjectID.Length - 1) + ")"))) - DBAccess.GetSum("OrderLines", "AdjustmentWeight", "OrderID in (" + ClientProjectID.Remove(ClientProjectID.Length - 1) + ")"));
                        }
                    }
                    if (BOLibrary.CurrentMU.Symbol == "lb") ClientAmount /= new decimal(2000);
                    ClientAmount = Decimal.Round(ClientAmount, 2);
                    output = Convert.ToString(ClientAmount);
                    break;
                case "var124":
                    // var124 to var128 print the five custom fields as stored.
                    output = m_Order.Custom1.ToString();
                    break;
                case "var124bn":
                    // Custom1 equal to "true" in any case looks up the name of custom field RefNo
                    // 1 for this department; otherwise it prints empty.
                    output = m_Order.Custom1.ToLower() != "true" ? string.Empty : Engine.ExtecuteSQLReturnResult("SELECT Name FROM CustomFields WHERE RefNo = 1 AND DepartmentID = " + m_Order.Department.ID);
                    break;
                case "var125":
                    output = m_Order.Custom2.ToString();
                    break;
                case "var126":
                    output = m_Order.Custom3.ToString();
                    break;
                case "var126a":
                    // With a delivery date set, Custom3 is read as a date and printed in
                    // CustomDateFormat; otherwise the current time is printed.
                    output = m_Order.DeliveryDate != DateTime.MinValue ? Convert.ToDateTime(m_Order.Custom3).ToString(EDLibrary.CustomDateFormat) : DateTime.Now.ToString(EDLibrary.CustomDateFormat);
                    break;
                case "var127":
                    output = m_Order.Custom4.ToString();
                    break;
                case "var128":
                    output = m_Order.Custom5.ToString();
                    break;
                case "var129":
                    // Ordered quantity divided by 2000: 50,000 gives "25.00".
                    output = (m_Order.Project.OrderedQuantity / 2000).ToString("##0.00");
                    break;
                case "var130":
                    // GetProjectDelivered already divides by 2000 and queries the database on each
                    // call; var131 calls it again.
                    output = GetProjectDelivered(m_Order).ToString("##0.00");
                    break;
                case "var131":
                    // Ordered quantity over 2000, minus what GetProjectDelivered returns (also
                    // divided by 2000), so both sides use the same scale.
                    output = ((m_Order.Project.OrderedQuantity / 2000) - GetProjectDelivered(m_Order)).ToString("##0.00");
                    break;
                case "var132":
                    // var132 and var145 print the same Project.Code.
                    output = m_Order.Project.Code;
                    break;
                case "var133":
                    // Compares against "True" case-sensitively, while var124bn lowercases Custom1
                    // first. A value of "true" therefore satisfies var124bn but not var133.
                    if (m_Order.Custom1.ToString() == "True") output = "CERTIFIED FOR FDOT:  FDOT CODE B-12";
                       else output = string.Empty;
                    break;
                case "var134":
                    // CreditReason prints as stored on the order.
                    output = m_Order.CreditReason;
                    break;
                case "var135":
                    output = m_Order.Project.PostOffice.ToString();
                    break;
                case "var136":
                    // Takes characters 8–17 and 0–4 of the post code's text. That text must be at
                    // least 18 characters long, or Substring throws ArgumentOutOfRangeException.
                    output = m_Order.Project.PostCode.ToString().Substring(8, 10) + "," + m_Order.Project.State.ToString() + " " + m_Order.Project.PostCode.ToString().Substring(0, 5);
                    break;
                case "var137":
                    output = m_Order.Project.State.ToString();
                    break;
                case "var138nr":
                    // The three nested tests all check that Custom2 is not empty. decimal.Parse
                    // uses the current culture, so Custom2 must use its decimal separator. The
                    // result is the order's total net price minus that amount.
                    if (m_Order.Custom2.ToString() != "")
                    {
                        if ((object)m_Order.Custom2.ToString() != null)
                        {
                            if (m_Order.Custom2.ToString() != string.Empty)
                            {
                                // Example: a total net price of 150 and Custom2 "100" print
                                // "50.00". A result below zero prints with a minus sign.
                                output = (m_Order.Lines.TotalNetPrice() - decimal.Parse(m_Order.Custom2)).ToString("##0.00");
                            }
                        }
                    }
                    break;
                case "var139": // Metric Tons
                    // Divides the tare by 2204: 2,204 gives "1.00".
                    output = BOLibrary.WeightFromDefaultMU(orderLine.Tara / 2204).ToString("##0.00");
                    break;
                case "var140rt":
                    // The match is exact and case-sensitive, so "ga-7" or "GA-7 " prints empty.
                    if (m_Order.Custom2.ToString() == "GA-7")
                    {
                        output = "GA CONCRETE SAND: GADOT 137F CONCRETE SAND";
                    }
                    else
                    {
                        output = "";
                    }
                    break;
                case "var140qt":
                    // Same exact, case-sensitive match as var140rt, on "GA-8".
                    if (m_Order.Custom2.ToString() == "GA-8")
                    {
                        output = "GA CONCRETE SAND: GADOT 204F CONCRETE SAND";
                    }
                    else
                    {
                        output = "";
                    }
                    break;
                // The final else pairs with the outer FL/GA-7 test, so any other Custom2 prints
                // empty. The two-line texts embed "\n", and FormatVariable counts that character
                // towards the maximum width.
                case "var140qt3.14":
                    if (m_Order.Custom2.ToString() == "FL/GA-7")
                        if (orderLine.Product.Name == "CONCRETE SAND-PLANT 7")
                        {
                            // The product name must match exactly, including case and spacing, to
                            // get one of the two-line texts.
                            output = "FL CONCRETE SAND: CERT for FDOT CONCRETE SAND F01\nGA CONCRETE SAND: GADOT 137F CONCRETE SAND";
                        }
                        else if (orderLine.Product.Name == "MASONARY SAND-PLANT 7")
                        {
                            output = "FL MASONARY SAND: CERT for FDOT MASONARY SAND F05\nGA CONCRETE SAND: GADOT 137F CONCRETE SAND";
                        }
                        else
                        {
                            output = "GA CONCRETE SAND: GADOT 137F CONCRETE SAND";
                        } 
                    else
                    {
                        output = "";
                    }
                    break;
                case "var141rt":
                    // When Custom2 is "FL" but the product is neither named product, output keeps
                    // its initial empty value.
                    if (m_Order.Custom2.ToString() == "FL")
                    {
                        if (orderLine.Product.Name == "CONCRETE SAND-PLANT 7")
                        {
                            output = "FL CONCRETE SAND: CERT for FDOT CONCRETE SAND F01";
                        }
                        else if (orderLine.Product.Name == "MASONARY SAND-PLANT 7")
                        {
                            output = "FL MASONARY SAND: CERT for FDOT MASONARY SAND F05";
                        }
                    }
                    else
                    {
                        output = "";
                    }
                    break;
                case "var142":
                    // var142 to var142e each test the same exact name "BMT" on the project's type
                    // and each print one fixed line of a six-line block, so a ticket shows all six
                    // or none.
                    if (m_Order.Project.ProjectType.Name == "BMT") output = "BMT - 10.I hereby certify that this shipment of";
                    else output = string.Empty;
                    break;
                case "var142a":
                    if (m_Order.Project.ProjectType.Name == "BMT") output = "aggregate is from approved Source No 1612 and";
                    else output = string.Empty;
                    break;
                case "var142b":
                    if (m_Order.Project.ProjectType.Name == "BMT") output = "meets the specifications for this project and";
                    else output = string.Empty;
                    break;
                case "var142c":
                    if (m_Order.Project.ProjectType.Name == "BMT") output = "the weight shown is true and accurate";
                    else output = string.Empty;
                    break;
                case "var142d":
                    if (m_Order.Project.ProjectType.Name == "BMT") output = "Weighmaster/Authorized____________________";
                    else output = string.Empty;
                    break;
                case "var142e":
                    if (m_Order.Project.ProjectType.Name == "BMT") output = "Signature:";
                    else output = string.Empty;
                    break;
                case "var143":
                    // var143, var143c, var143d and var143e are fixed column labels shown only
                    // while prices print.
                    if (m_Order.PrintPrice || EDLibrary.PrintPrices) output = "Price:   Extended";
                    else output = string.Empty;
                    break;
                case "var143a1":
                    if (m_Order.PrintPrice || EDLibrary.PrintPrices)
                    {
                        // Only the first Tax line is used, and with none the output stays empty.
                        // The same applies to var143a2, var143a3 and the Freight variants.
                        foreach (OrderLine line in m_Order.Lines)
                        {
                            if (line.Product.Category == ProductCategory.Tax)
                            {
                                output = "Severance Tax:";
                                break;
                            }
                        }
                    }
                    else output = string.Empty;
                    break;
                case "var143a2":
                    if (m_Order.PrintPrice || EDLibrary.PrintPrices)
                    {
                        foreach (OrderLine line in m_Order.Lines)
                        {
                            if (line.Product.Category == ProductCategory.Tax)
                            {
                                // The price is formatted as in var10b, but taken from the first
                                // Tax line instead of the chosen line.
                                if (BOLibrary.UseProductUnitPriceUnit) 
                                    output = BOLibrary.PriceToDisplayMU(line.ProductDiscountedPrice(), line.Unit).ToString("0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals));
                                else
                                    output = BOLibrary.PriceToDisplayMU(line.ProductDiscountedPrice(), BOLibrary.DiplayUnitPriceUnit).ToString("0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals));
                                break;
                            }
                        }
                    }
                    else output = string.Empty;
                    break;
                case "var143a3":
                    if (m_Order.PrintPrice || EDLibrary.PrintPrices)
                    {
                        foreach (OrderLine line in m_Order.Lines)
                        {
                            if (line.Product.Category == ProductCategory.Tax)
                            {
                                // BaseAmount2 of the first Tax line prints with two decimals.
                                output = line.BaseAmount2.ToString("0.00");
                                break;
                            }
                        }
                    }
                    else output = string.Empty;
                    break;
                case "var143b1":
                    if (m_Order.PrintPrice || EDLibrary.PrintPrices)
                    {
                        foreach (OrderLine line in m_Order.Lines)
                        {
                            if (line.Product.Category == ProductCategory.Freight)
                            {
                                output = "Freight:";
                                break;
                            }
                        }
                    }
                    else output = string.Empty;
                    break;
                case "var143b2":
                    if (m_Order.PrintPrice || EDLibrary.PrintPrices)
                    {
                        foreach (OrderLine line in m_Order.Lines)
                        {
                            if (line.Product.Category == ProductCategory.Freight)
                            {
                                // Same pricing rule as var143a2, for the first Freight line.
                                if (BOLibrary.UseProductUnitPriceUnit)
                                    output = BOLibrary.PriceToDisplayMU(line.ProductDiscountedPrice(), line.Unit).ToString("0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals));
                                else
                                    output = BOLibrary.PriceToDisplayMU(line.ProductDiscountedPrice(), BOLibrary.DiplayUnitPriceUnit).ToString("0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals));
                                break;
                            }
                        }
                    }
                    else output = string.Empty;
                    break;
                case "var143b3":
                    if (m_Order.PrintPrice || EDLibrary.PrintPrices)
                    {
                        foreach (OrderLine line in m_Order.Lines)
                        {
                            if (line.Product.Category == ProductCategory.Freight)
                            {
                                // Same as var143a3, for the first Freight line.
                                output = line.BaseAmount2.ToString("0.00");
                                break;
                            }
                        }
                    }
                    else output = string.Empty;
                    break;
                case "var143c":
                    if (m_Order.PrintPrice || EDLibrary.PrintPrices) output = "Subtotals:";
                    else output = string.Empty;
                    break;
                case "var143d":
                    if (m_Order.PrintPrice || EDLibrary.PrintPrices) output = "Tax:";
                    else output = string.Empty;
                    break;
                case "var143e":
                    if (m_Order.PrintPrice || EDLibrary.PrintPrices) output = "Totals:";
                    else output = string.Empty;
                    break;
                case "var144":
                    // Prints the trailer's ID, not its RefNo; var144a gives the RefNo.
                    output = m_Order.Trailer.ID.ToString();
                    break;
                case "var144a":
                    // Takes one row for the order with this running number in this department.
                    // Without an ORDER BY, the row chosen among several matches is not fixed. No
                    // match prints empty.
                    DataSet trucksListCol = Engine.ExtecuteSQLReturnDataset("SELECT TOP 1 Vehicles.* FROM Orders INNER JOIN Vehicles ON Orders.TrailerID = Vehicles.ID WHERE Orders.RecordDeleted = 0 AND DepRunningNo = " + m_Order.DepRunningNo.ToString() + " AND DepartmentID = " + m_Order.Department.ID);
                    // The RefNo column of the joined vehicle row prints. var144b and var144c rerun
                    // the same query and read Name and RegNo.
                    output = trucksListCol.Tables[0].Rows.Count < 1 ? "" : trucksListCol.Tables[0].Rows[0]["RefNo"].ToString();
                    break;
                case "var144b":
                    DataSet trucksListCol1 = Engine.ExtecuteSQLReturnDataset("SELECT TOP 1 Vehicles.* FROM Orders INNER JOIN Vehicles ON Orders.TrailerID = Vehicles.ID WHERE Orders.RecordDeleted = 0 AND DepRunningNo = " + m_Order.DepRunningNo.ToString() + " AND DepartmentID = " + m_Order.Department.ID);
                    output = trucksListCol1.Tables[0].Rows.Count < 1 ? "" : trucksListCol1.Tables[0].Rows[0]["Name"].ToString();
                    break;
                case "var144c":
                    DataSet trucksListCol2 = Engine.ExtecuteSQLReturnDataset("SELECT TOP 1 Vehicles.* FROM Orders INNER JOIN Vehicles ON Orders.TrailerID = Vehicles.ID WHERE Orders.RecordDeleted = 0 AND DepRunningNo = " + m_Order.DepRunningNo.ToString() + " AND DepartmentID = " + m_Order.Department.ID);
                    output = trucksListCol2.Tables[0].Rows.Count < 1 ? "" : trucksListCol2.Tables[0].Rows[0]["RegNo"].ToString();
                    break;
                case "var145":
                    output = m_Order.Project.Code;
                    break;
                case "var997":
                    // Adds VAT as a percentage of the unit price before currency conversion: 100
                    // at 25% gives 125, then "125.00".
                    output = (m_Order.PrintPrice || EDLibrary.PrintPrices) ? BOLibrary.PriceFromDefaultMU(orderLine.ProdUnitPrice + (orderLine.ProdUnitPrice / 100 * orderLine.VATPercent), BOLibrary.CurrentMU).ToString("0.00") : string.Empty;
                    break;
                case "var998":
                    // The caller's line number prints as given; it is not checked against the
                    // order's lines.
                    output = OrderLineNumber.ToString();
                    break;
                case "var999":
                    // Prints the first payment's info, or empty when the order has none.
                    output = m_Order.Payments.Count > 0 ? (m_Order.Payments[0] as Payment).Info : string.Empty;
                    break;
                // An unknown name prints this marker so it stands out on the ticket. It is then
                // cut and padded like any other value.
                default:
                    output = "??????????";
                    break;
            }
            // Non-breaking spaces become plain spaces before the width is applied. This covers
            // every branch, including database text, so padding and cutting see ordinary spaces.
            return FormatVariable(output.Replace('\xA0', ' '), variable);
        }

        /// <summary>
        /// Reads alignment from variable[1], minimum width from variable[3] and maximum width from
        /// variable[5]; variable[2] and variable[4] are not read here. An empty maximum takes the
        /// minimum, so "§var24,r,,8,,25§" right-aligns to 8 and cuts at 25, while "§var24,,,8,,§"
        /// always gives exactly 8 characters. With both widths empty the maximum is 0, so the value
        /// prints empty. A non-numeric width makes int.Parse throw FormatException.
        /// </summary>
        private string FormatVariable(string output, string[] variable)
        {
            // The alignment is lowered below, so variable[1] must not be null. An empty string
            // gives left alignment.
            string align = variable[1];
            // The field must be exactly empty to mean no minimum. A lone space has no digits and
            // makes int.Parse throw, while " 8" parses as 8, because surrounding spaces are
            // allowed.
            int minLength = ((variable[3] == string.Empty) ? 0 : int.Parse(variable[3]));
            // A negative width fails further on, because Substring, PadLeft and PadRight reject
            // negative lengths with ArgumentOutOfRangeException.
            int maxLength = ((variable[5] == string.Empty) ? minLength : int.Parse(variable[5]));
            string newOutput = string.Empty;

            // Cutting happens before padding. When the maximum is below the minimum, the value is
            // cut to the maximum and then padded back out. With max 5 and min 8, "Hansen
            // Transport" becomes "Hanse" plus three spaces.
            if (output.Length > maxLength)
                output = output.Substring(0, maxLength);
            // Only "r", in either case, right-aligns. Every other alignment, including "c" and an
            // empty field, pads on the right, so the value prints left-aligned.
            if (align.ToLower() == "r")
                newOutput = output.PadLeft(minLength, ' ');
            else
                newOutput = output.PadRight(minLength, ' ');

            // Example: "Gravel" with alignment "r", minimum 8 and maximum 25 gives two spaces and
            // "Gravel". With maximum 3 it gives five spaces and "Gra".
            return newOutput;
        }  

        /// <summary>
        /// Counts every non-deleted order of the project in the current department, not necessarily
        /// the order's own department. Only lines that are not deleted and whose product type sets
        /// AccumulateProjectDelivered count. The summed net is divided by 2000.
        /// </summary>
        public decimal GetProjectDelivered(Order order)
        {
            // The sum starts at zero, so a project with no matching orders or lines returns 0.
            decimal delivered = new decimal();
            GenericCollection ordersCol = new GenericCollection("Orders");
            ordersCol.Criteria = "RecordDeleted = 0 AND DepartmentID = " + BOLibrary.CurrentDepartment.ID + " AND ProjectID = " + order.Project.ID.ToString();
            ordersCol.ReadCollection();
            // Every line of every matching order is checked, so the work grows with the number of
            // orders in the project.
            foreach (Order order1 in ordersCol)
                foreach (OrderLine line in order1.Lines)
                    if (!line.IsDeleted && (line.Product.ProductType.AccumulateProjectDelivered)) delivered = delivered + line.Net;
            // Example: 50,000 of delivered net returns 25. No unit conversion is applied before
            // the division.
            return delivered / 2000;
        }


        /// <summary>
        /// The HTML help shows the placeholder syntax. In "§var24,r,,8,,25§" the fields are name,
        /// alignment, an unused field, minimum width, an unused field and maximum width, matching
        /// the indexes FormatVariable reads.
        /// </summary>
        public string ReciptHelp
        {
            get
            {
                // The table lists only some placeholders; names such as var5a or var104a still
                // work in GetVariable but have no row here. The HTML string is rebuilt on every
                // read.
                return
                "<html>" +
                "<head><title>Ticket Variables</title></head>" +
                "<h2 align=center style=\"FONT-SIZE: small\">Ticket Variables and Descriptions<h2> " +
                "<table border=1 align=center style=\"FONT-SIZE: small\" width=450>" +
                "<tr><td>var0  </td><td>Logo Image - only 2 in page<br /> Parameters : imgPath,Width,Height,X Point,Y Point <br /> Sample :  §var0, ,300,200,500,50§ </td></td>" +
                "<tr><td>var1  </td><td>Weighing ID</td></td>" +
                "<tr><td>var2  </td><td>Card number</td></td>" +
                "<tr><td>var2a </td><td>* if is done using a card, empty if not</td></td>" +
                "<tr><td>var3  </td><td>Department running number</td></td>" +
                "<tr><td>var4  </td><td>External order number</td></td>" +
                "<tr><td>var4a  </td><td>External order line number</td></td>" +
                "<tr><td>var5  </td><td>Current datetime</td></td>" +
                "<tr><td>var10 </td><td>Product discounted price (on line)</td></td>" +
                "<tr><td>var10a </td><td>Product unit price (on line)</td></td>" +
                "<tr><td>var10l</td><td>Product discount value (on line)</td></td>" +
                "<tr><td>var10ce</td><td>Product CE mark</td></td>" +
                "<tr><td>var10t</td><td>RABATT (text NO)</td></td>" +
                "<tr><td>var14 </td><td>Total net price</td></td>" +
                "<tr><td>var14l</td><td>Net price (on line)</td></td>" +
                "<tr><td>var14 </td><td>Total net price</td></td>" +
                "<tr><td>var14p </td><td>Total net price on product category</td></td>" +
                "<tr><td>var14t </td><td>GRUNNLAG (text NO)</td></td>" +
                "<tr><td>var14ts </td><td>Total net price on transport / service category</td></td>" +
                "<tr><td>var14tsh </td><td>TRANSP (text NO)</td></td>" +
                "<tr><td>var15 </td><td>Total VAT</td></td>" +
                "<tr><td>var15p </td><td>Total VAT on product category</td></td>" +
                "<tr><td>var15ts </td><td>Total VAT on transport / service category</td></td>" +
                "<tr><td>var15l</td><td>VAT (on line)</td></td>" +
                "<tr><td>var15t</td><td>MVA (text NO)</td></td>" +
                "<tr><td>var16 </td><td>Total with VAT</td></td>" +
                "<tr><td>var16l</td><td>Price with VAT (on line)</td></td>" +
                "<tr><td>var16t </td><td>TOTAL (text NO)</td></td>" +
                "<tr><td>var18 </td><td>Client group ref no - on weighing</td></td>" +
                "<tr><td>var18a </td><td>Client group name - on weighing</td></td>" +
                "<tr><td>var20 </td><td>Vehicle reference number</td></td>" +
                "<tr><td>var21 </td><td>Vehicle registration number</td></td>" +
                "<tr><td>var21a </td><td>Vehicle (container) registration number (on line)</td></td>" +
                "<tr><td>var21b </td><td>Vehicle group name</td></td>" +
                "<tr><td>var22 </td><td>Vehicle driver</td></td>" +
                "<tr><td>var23 </td><td>Client reference number</td></td>" +
                "<tr><td>var23a </td><td>Client reference number (on line)</td></td>" +
                "<tr><td>var23b </td><td>Client location</td></td>" +
                "<tr><td>var23c </td><td>Client group ref no</td></td>" +
                "<tr><td>var23d </td><td>Client group name</td></td>" +
                "<tr><td>var24 </td><td>Client name</td></td>" +
                "<tr><td>var24b </td><td>Client name (on line)</td></td>" +
                "<tr><td>var24x</td><td>Client VAT reg no</td></td>" +
                "<tr><td>var24y</td><td>Client Trade reg no</td></td>" +
                "<tr><td>var24z</td><td>Client Bank</td></td>" +
                "<tr><td>var24w</td><td>Client IBAN</td></td>" +
                "<tr><td>var25 </td><td>Project reference number</td></td>" +
                "<tr><td>var25a</td><td>Supplier project reference number</td></td>" +
                "<tr><td>var25b </td><td>Project type reference number</td></td>" +
                "<tr><td>var26 </td><td>Project name</td></td>" +
                "<tr><td>var26a</td><td>Supplier project name</td></td>" +
                "<tr><td>var26b </td><td>Project type name</td></td>" +
                "<tr><td>var27 </td><td>Zone Km</td></td>" +
                "<tr><td>var27a </td><td>Km / Zone refno / HENTET</td></td>" +
                "<tr><td>var27c </td><td>Transport cost price</td></td>" +
                "<tr><td>var27ct </td><td>Total cost price</td></td>" +
                "<tr><td>var28 </td><td>Product reference number (on line)</td></td>" +
                "<tr><td>var28a</td><td>Product code (on line)</td></td>" +
                "<tr><td>var29 </td><td>Product name (on line)</td></td>" +
                "<tr><td>var29a</td><td>Product recipe (on line)</td></td>" +
                "<tr><td>var30 </td><td>Project county number (kommune)</td></td>" +
                "<tr><td>var31 </td><td>Order county no</td></td>" +
                "<tr><td>var31a </td><td>Order county name</td></td>" +
                "<tr><td>var32 </td><td>Department name</td></td>" +
                "<tr><td>var32a</td><td>Department certificate</td></td>" +
                "<tr><td>var33 </td><td>Department address 1</td></td>" +
                "<tr><td>var34 </td><td>Department address 2</td></td>" +
                "<tr><td>var35 </td><td>Department post code</td></td>" +
                "<tr><td>var36 </td><td>Department post office</td></td>" +
                "<tr><td>var37 </td><td>Department tel 1</td></td>" +
                "<tr><td>var38 </td><td>Department fax 1</td></td>" +
                "<tr><td>var39 </td><td>Department organization number</td></td>" +
                "<tr><td>var40 </td><td>Brutt weight (on line)</td></td>" +
                "<tr><td>var40wid </td><td>Brutt weight ALIBI (on line)</td></td>" +
                "<tr><td>var40l </td><td>1st weight (on line)</td></td>" +
                "<tr><td>var40lwid </td><td>1st weight ALIBI (on line)</td></td>" +
                "<tr><td>var40m</td><td>Brutt manual / scale GUID (on line)</td></td>" +
                "<tr><td>var41 </td><td>Tara weight (on line)</td></td>" +
                "<tr><td>var41wid </td><td>Tara weight ALIBI (on line)</td></td>" +
                "<tr><td>var41l </td><td>2nd weight (on line)</td></td>" +
                "<tr><td>var41lwid </td><td>2nd weight ALIBI (on line)</td></td>" +
                "<tr><td>var41m</td><td>Tara manual / scale GUID (on line)</td></td>" +
                "<tr><td>var42 </td><td>Net weight (on line)</td></td>" +
                "<tr><td>var42u</td><td>Currency symbol</td></td>" +
                "<tr><td>var42t</td><td>Total net weight</td></td>" +
                "<tr><td>var42tu</td><td>Total net weight OR m3 + unit (on line)</td></td>" +
                "<tr><td>var42c</td><td>Total net weight (on customer on line)</td></td>" +
                "<tr><td>var43 </td><td>Adjustement weight (on line)</td></td>" +
                "<tr><td>var43a </td><td>Adjustement weight / m3stk (on line)</td></td>" +
                "<tr><td>var43c </td><td>Supply weight(on line)</td></td>" +
                "<tr><td>var44 </td><td>Measurement unit symbol</td></td>" +
                "<tr><td>var45 </td><td>If is On hold - non zero weight, else net</td></td>" +
                "<tr><td>var45d</td><td>If is On hold - \"Orderd\" else \"Delivered\"</td></td>" +
                "<tr><td>var46 </td><td>M3Stk (on line)</td></td>" +
                "<tr><td>var46a </td><td>Total M3Stk</td></td>" +
                "<tr><td>var44r3 </td><td>Accumulated today</td></td>" +
                "<tr><td>var45r3 </td><td>Accumulated total</td></td>" +
                "<tr><td>var46r3 </td><td>Accumulated current year</td></td>" +
                "<tr><td>var47 </td><td>Moisture content (on line)</td></td>" +
                "<tr><td>var48 </td><td>Density = net / m3k (on line)</td></td>" +
                "<tr><td>var49 </td><td>Client balance</td></td>" +
                "<tr><td>var49a </td><td>Client credit limit</td></td>" +
                "<tr><td>var49b </td><td>Client credit limit trigger percent</td></td>" +
                "<tr><td>var50 </td><td>Weighing end date and time</td></td>" +
                "<tr><td>var50y</td><td>Weighing end year</td></td>" +
                "<tr><td>var51s</td><td>Weighing delivery date and time</td></td>" +
                "<tr><td>var52 </td><td>Weighing start date and time</td></td>" +
                "<tr><td>var52z </td><td>Weighing start date and time</td></td>" +
                "<tr><td>var53 </td><td>Weighing tara end date and time</td></td>" +
                "<tr><td>var53l </td><td>2nd date and time</td></td>" +
                "<tr><td>var53z </td><td>Weighing tara end date and time</td></td>" +
                "<tr><td>var54 </td><td>Weighing brutt date and time</td></td>" +
                "<tr><td>var54l </td><td>1st date and time</td></td>" +
                "<tr><td>var60 </td><td>Client address 1</td></td>" +
                "<tr><td>var61 </td><td>Client post code</td></td>" +
                "<tr><td>var62 </td><td>Client post office</td></td>" +
                "<tr><td>var63 </td><td>Client address 2</td></td>" +
                "<tr><td>var64 </td><td>Supplier reference number</td></td>" +
                "<tr><td>var64a</td><td>Supplier org no</td></td>" +
                "<tr><td>var65 </td><td>Supplier name</td></td>" +
                "<tr><td>var65a</td><td>Supplier address 1</td></td>" +
                "<tr><td>var65b</td><td>Supplier address 2</td></td>" +
                "<tr><td>var65c</td><td>Supplier post code</td></td>" +
                "<tr><td>var65d</td><td>Supplier post office</td></td>" +
                "<tr><td>var65e</td><td>Supplier location</td></td>" +
                "<tr><td>var65x</td><td>Supplier VAT reg no</td></td>" +
                "<tr><td>var65y</td><td>Supplier Trade reg no</td></td>" +
                "<tr><td>var65z</td><td>Supplier Bank</td></td>" +
                "<tr><td>var65w</td><td>Supplier IBAN</td></td>" +
                "<tr><td>var66 </td><td>Haulier reference number</td></td>" +
                "<tr><td>var67 </td><td>Haulier name</td></td>" +
                "<tr><td>var67a</td><td>Haulier address 1</td></td>" +
                "<tr><td>var67b</td><td>Haulier address 2</td></td>" +
                "<tr><td>var67c</td><td>Haulier post code</td></td>" +
                "<tr><td>var67d</td><td>Haulier post office</td></td>" +
                "<tr><td>var68 </td><td>Weighing post code</td></td>" +
                "<tr><td>var68a</td><td>Weighing post office</td></td>" +
                "<tr><td>var69 </td><td>User name or user remarks if exist</td></td>" +
                "<tr><td>var97 </td><td>Weighing ordertxt</td></td>" +
                "<tr><td>var98 </td><td>Cash / credit payment</td></td>" +
                "<tr><td>var99 </td><td>Weighing notes</td></td>" +
                "<tr><td>var991 </td><td>Weighing notes - line 1</td></td>" +
                "<tr><td>var992 </td><td>Weighing notes - line 2</td></td>" +
                "<tr><td>var993 </td><td>Weighing notes - line 3</td></td>" +
                "<tr><td>var99a</td><td>Weighing notes 2</td></td>" +
                "<tr><td>var99a1</td><td>Weighing notes 2 - line 1</td></td>" +
                "<tr><td>var99a2</td><td>Weighing notes 2 - line 2</td></td>" +
                "<tr><td>var99a3</td><td>Weighing notes 2 - line 3</td></td>" +
                "<tr><td>var100</td><td>Invoice no</td></td>" +
                "<tr><td>var101</td><td>Shiping notes no</td></td>" +
                "<tr><td>var102</td><td>RECEPTIE/EXPEDITIE</td></td>" +
                "<tr><td>var103</td><td>Driver Text</td></td>" +
                "<tr><td>var104</td><td>Weighings count for current project / department / today</td></td>" +
                "<tr><td>var109</td><td>Project address 1</td></td>" +
                "<tr><td>var110</td><td>Project address 2</td></td>" +
                "<tr><td>var111</td><td>Product remarks</td></td>" +
                "<tr><td>var112</td><td>Order line notes2</td></td>" +
                "<tr><td>var112a</td><td>Order line notes</td></td>" +
                "<tr><td>var113</td><td>Weighings count for current project / department / total</td></td>" +
                "<tr><td>var115</td><td>Impurities</td></td>" +
                "<tr><td>var116</td><td>Bushels for corn</td></td>" +
                "<tr><td>var116a</td><td>Bushels for rice</td></td>" +
                "<tr><td>var116b</td><td>Bushels for soybeans</td></td>" +
                "<tr><td>var117</td><td>Pieces</td></td>" +
                "<tr><td>var118</td><td>Total Net Yards for Projects (resets daily)</td></td>" +
                "<tr><td>var119</td><td>Total Net Yards for Projects (does not reset daily)</td></td>" +
                "<tr><td>var120</td><td>Current Time</td></td>" +
                "<tr><td>var121</td><td>Current Date</td></td>" +
                "<tr><td>var122</td><td>Customer Loads for the day (LBs)</td></td>" +
                "<tr><td>var123</td><td>Customer Loads for the day (TNs)</td></td>" +
                "<tr><td>var124</td><td>Custom Field 1</td></td>" +
                "<tr><td>var125</td><td>Custom Field 2</td></td>" +
                "<tr><td>var126</td><td>Custom Field 3</td></td>" +
                "<tr><td>var126a</td><td>User Modified DateTime</td></td>" +
                "<tr><td>var127</td><td>Custom Field 4</td></td>" +
                "<tr><td>var128</td><td>Custom Field 5</td></td>" +
                "<tr><td>var129</td><td>Project Ordered Quantity (TNs)</td></td>" +
                "<tr><td>var130</td><td>Project Total Delivered</td></td>" +
                "<tr><td>var131</td><td>Project Total Remaining</td></td>" +
                "<tr><td>var132</td><td>Project Code</td></td>" +
                "<tr><td>var133</td><td>FDOT Certification</td></td>" +
                "<tr><td>var134</td><td>Credit Reason</td></td>" +
                "<tr><td>var135</td><td>Project Zip Code</td></td>" +
                "<tr><td>var136</td><td>Project City, State, and Zip</td></td>" +
                "<tr><td>var137</td><td>Project State</td></td>" +
                "<tr><td>var138nr</td><td>Amount Tendered</td></td>" +
                "<tr><td>var139</td><td>Metric Tons</td></td>" +
                "<tr><td>var999</td><td>Payment bank receipt</td></td>" +
                "</table><br><span style=\"FONT-SIZE: small\">Sample : §var24,r,,8,,25§ - display client name right aligned with minimum size of 8 charaters and maximum size of 25 characters (alignement can be Left, Center or Right)</span>" +

                "</html>";
            }
        }
    }
}
