/*
 * Drives pick reporting against an M3 REST endpoint for one department. CheckRemoteOrder loads the
 * shipment pick lines into m_DRS100MI. The other members then build on fields set by earlier
 * calls: SetCurrentOrder sets the order that Products reads, and SetCurrentLoad picks and removes
 * one line and fetches its stock balances into m_MMS060MI. SetCurrentLoadLocation picks one
 * balance, which SetCurrentLoadBegin, SetCurrentLoadComplete, SetCurrentLoadEnd and GetProduct all
 * read. Every remote call goes through MakeRequest. It issues an authenticated GET, logs failures
 * and deserialises the JSON reply into a RESTResponse.
 */
namespace TelreTia.Common.RemoteOrders
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Net;
    using System.Net.Security;
    using System.Text;
    using TelreTia.Common.AppManagement;
    using TelreTia.Common.BusinessObjects;
    using TelreTia.Common.DBEngine;

    /// <summary>
    /// Remote order connector whose base-class hooks are mostly empty; the real work is done
    /// through the public SetCurrent*, Get* and list properties, which share state through the
    /// fields below.
    /// </summary>
    public class RemoteOrderInforM3 : RemoteOrder
    {
        #region Fields

            /// <summary>
            /// Base URL, credentials and company number for the M3 REST service, read per
            /// department in the constructor; the credentials are only used by MakeRequest to build
            /// the Basic authorisation header.
            /// </summary>
            private string m_WSAddress;
            private string m_WSUserName;
            private string m_WSPassword;
            private string m_WSCompany;
            private Department m_Department;

            /// <summary>
            /// Pick lines returned by CheckRemoteOrder; SetCurrentLoad removes entries from its
            /// MIRecord list, so its contents shrink as loads are taken.
            /// </summary>
            public RESTResponse m_DRS100MI = null;
            private RESTResponse m_MMS060MI = null;

            /// <summary>
            /// The pick line chosen by SetCurrentLoad (or SetCurrentOrder) and the balance chosen
            /// by SetCurrentLoadLocation; most request builders dereference both without null
            /// checks, so they must be set first.
            /// </summary>
            private MIRecord m_DRS100MI_Record = null;
            private MIRecord m_MMS060MI_Record = null;

            /// <summary>
            /// Raw JSON of the last pick-line request, taken before the SOFT filtering, so it still
            /// contains the records removed from m_DRS100MI.
            /// </summary>
            private string m_JSONData = String.Empty;

            /// <summary>
            /// Order number set by SetCurrentOrder; the Products list only shows lines whose RIDN
            /// equals this value.
            /// </summary>
            private int m_CurrentOrder = 0;

        #endregion

        #region Constructors and destructors

            public RemoteOrderInforM3(Department department, bool importLocally)
            : base(department, importLocally)
            {
                // Each setting is looked up for this department, and the default given here is
                // used when none is stored.
                m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "https://m3-server.example:20102/m3api-rest/execute");
                m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "M3USER");
                m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "<password>");
                m_WSCompany = Engine.GetDBSettings(department.ID, "WSCompany", "100");
                m_Department = department;
            }

        #endregion

        #region Methods
        
            /// <summary>
            /// Left empty: this connector does not read orders in bulk; it fetches them one order
            /// at a time through CheckRemoteOrder.
            /// </summary>
            public override void ReadRemoteOrders()
            {
            }

            protected override void BuildFields()
            {
            }

            /// <summary>
            /// Fetches the pick lines for remoteOrderNumber and keeps only those whose SOFT value
            /// is not "0". It returns false only when the reply has no record list. A request
            /// failure is rethrown to the caller.
            /// </summary>
            public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
            {
                try
                {
                    // The company comes from the WSCompany setting, while divi and maxrecs are
                    // fixed in the path; remoteOrderNumber is appended as the CONN query value.
                    m_DRS100MI = MakeRequest(m_WSAddress + "/DRS100MI/LstShipPickDet;cono=" + m_WSCompany + ";divi=100;maxrecs=100?CONN=" + remoteOrderNumber);
                    if (m_DRS100MI.MIRecord == null)
                        return false;

                    // Walks backwards so RemoveAt(i) only shifts records that were already
                    // checked; a forward loop would skip the record that slides into position i.
                    for (int i = m_DRS100MI.MIRecord.Count - 1; i >= 0; i--)
                        foreach (NameValue nameValue in m_DRS100MI.MIRecord[i].NameValue)
                            if (nameValue.Name == "SOFT" && nameValue.Value == "0")
                                m_DRS100MI.MIRecord.RemoveAt(i);

                    // RawData is set by MakeRequest from the unfiltered reply, so JSONData still
                    // lists the lines just removed.
                    m_JSONData = m_DRS100MI.RawData;

                    // The list is known to be non-null here, so the result is true even when the
                    // filter removed every record.
                    return m_DRS100MI.MIRecord != null;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Returns no ExternalOrder; orders from this connector are not converted through the
            /// base-class input path.
            /// </summary>
            protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
            {
                return null;
            }

            /// <summary>
            /// Server certificate check installed by MakeRequest: a certificate passes only when
            /// the platform reports no SSL policy errors at all.
            /// </summary>
            private static bool AcceptAllCertifications(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certification, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            }

            protected override void ProcessOutput()
            {
            }

            public override void Dispose()
            {
            }

            /// <summary>
            /// Always reports success; the pick results are sent to M3 by SetCurrentLoadComplete
            /// and SetCurrentLoadEnd instead.
            /// </summary>
            public override bool EndWeighing(Order order)
            {
                return true;
            }

            /// <summary>
            /// Selects the order whose lines Products and GetLoadCounts report. The loop does not
            /// stop on the first match, so m_DRS100MI_Record ends up as the last line with that
            /// RIDN. If no line matches, it keeps its previous value.
            /// </summary>
            public void SetCurrentOrder(int orderNumber)
            {
                m_CurrentOrder = orderNumber;
                // Convert.ToInt32 throws on a RIDN that is not numeric, and a null MIRecord list
                // throws before the loop starts.
                foreach (MIRecord miRecord in m_DRS100MI.MIRecord)
                    if (Convert.ToInt32(miRecord[M3Fields.RIDN].Value) == orderNumber)
                        m_DRS100MI_Record = miRecord;
            }

            /// <summary>
            /// Picks the lineNumber-th line (counting from 0) among the records of orderNumber and
            /// removes it from the list. It then asks MMS060MI for the stock balances of that
            /// line's warehouse, item and SLTP.
            /// </summary>
            public void SetCurrentLoad(int orderNumber, int lineNumber)
            {
                m_DRS100MI_Record = null;
                // currentLine counts every record of the order, whatever its SOFT value. Example:
                // RIDNs 7, 9, 7, 7 with SetCurrentLoad(7, 1) select the record at index 2.
                int currentLine = 0;

                foreach (MIRecord miRecord in m_DRS100MI.MIRecord)
                    if (Convert.ToInt32(miRecord[M3Fields.RIDN].Value) == orderNumber)
                    {
                        if (lineNumber == currentLine)
                        {
                            m_DRS100MI_Record = miRecord;
                            // The break right after Remove is required: continuing the foreach
                            // over a list that was just modified would throw. The removal also
                            // makes the next call with the same lineNumber pick the following
                            // line.
                            m_DRS100MI.MIRecord.Remove(miRecord);
                            break;
                        }
                        currentLine++;
                    }

                // When no line matched, m_DRS100MI_Record stays null and m_MMS060MI keeps whatever
                // an earlier call loaded.
                if (m_DRS100MI_Record != null)
                    m_MMS060MI = MakeRequest(m_WSAddress + "/MMS060MI/LstBalID?WHLO=" + m_DRS100MI_Record[M3Fields.WHLO].Value.ToString().Trim() + "&ITNO=" + m_DRS100MI_Record[M3Fields.ITNO].Value.ToString().Trim() + "&SLTP=" + m_DRS100MI_Record[M3Fields.SLTP].Value.ToString().Trim());
            }

            /// <summary>
            /// locationIndex is the key shown by Locations, which numbers the balance records from
            /// 0 in reply order; an index outside that range throws.
            /// </summary>
            public void SetCurrentLoadLocation(int locationIndex)
            {
                m_MMS060MI_Record = m_MMS060MI.MIRecord[locationIndex];
            }

            /// <summary>
            /// Sends the MMZ920MI Soft2Hard call for the current load. Most values come from the
            /// pick line, while BANO and both WHSL and TWSL come from the chosen balance record.
            /// The reply is read only for the error check inside MakeRequest.
            /// </summary>
            public void SetCurrentLoadBegin()
            {
                RESTResponse restResponse = MakeRequest(m_WSAddress + "/MMZ920MI/Soft2Hard?CONO=" + m_DRS100MI_Record[M3Fields.CONO].Value.ToString().Trim()
                    + "&TTYP=" + m_DRS100MI_Record[M3Fields.TTYP].Value.ToString().Trim() + "&RIDN=" + m_DRS100MI_Record[M3Fields.RIDN].Value.ToString().Trim()
                    + "&RIDL=" + m_DRS100MI_Record[M3Fields.RIDL].Value.ToString().Trim() + "&RIDX=" + m_DRS100MI_Record[M3Fields.RIDX].Value.ToString().Trim() + "&RIDI=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&RIDO=" + m_DRS100MI_Record[M3Fields.RIDO].Value.ToString().Trim() + "&PLSX=" + m_DRS100MI_Record[M3Fields.PLSX].Value.ToString().Trim()
                    + "&WHLO=" + m_DRS100MI_Record[M3Fields.WHLO].Value.ToString().Trim() + "&ITNO=" + m_DRS100MI_Record[M3Fields.ITNO].Value.ToString().Trim() + "&BANO=" + m_MMS060MI_Record[M3Fields.BANO].Value.ToString().Trim() + "&WHSL=" + m_MMS060MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                    + "&CAMU=" + m_DRS100MI_Record[M3Fields.CAMU].Value.ToString().Trim() + "&SOFT=" + m_DRS100MI_Record[M3Fields.SOFT].Value.ToString().Trim() + "&TRQT=" + m_DRS100MI_Record[M3Fields.TRQT].Value.ToString().Trim() + "&TWSL=" + m_MMS060MI_Record[M3Fields.WHSL].Value.ToString().Trim());
            }

            /// <summary>
            /// A zero S2_Weight means nothing was weighed, so no pick is reported. A TTYP of "51"
            /// sends the pick through AddDOPick, and any other TTYP sends it through AddCOPick.
            /// </summary>
            public void SetCurrentLoadComplete(OrderLine orderLine)
            {
                if (orderLine.S2_Weight == 0)
                    return;
                if (m_DRS100MI_Record[M3Fields.TTYP].Value.ToString().Trim() == "51")
                    SetCurrentLoadCompleteDistributionOrders(orderLine);
                else
                    SetCurrentLoadCompleteCustomerOrders(orderLine);
            }

            /// <summary>
            /// Reports the weighed quantity as a distribution-order pick. Net is multiplied by 1000
            /// and compared with the requested TRQT, which decides between reporting QTYP or the
            /// shortfall as QTYO, and whether OEND is 1.
            /// </summary>
            private void SetCurrentLoadCompleteDistributionOrders(OrderLine orderLine)
            {
                // TRQT is parsed with the invariant culture, so a decimal point is expected
                // whatever the machine's regional settings.
                decimal qtyToPick = Convert.ToDecimal(m_DRS100MI_Record[M3Fields.TRQT].Value.ToString(), CultureInfo.InvariantCulture);
                // Callers have already returned on a zero S2_Weight, so a negative S2_Weight is
                // the only way qtyPicked becomes 0 here.
                decimal qtyPicked = orderLine.S2_Weight > 0 ? orderLine.Net * 1000 : 0;
                RESTResponse restResponse = null;

                // Full or over-pick sends QTYP with OEND=0. Example: TRQT 5000 and Net 5.1 give
                // qtyPicked 5100, which takes this branch. In every request DLIX is filled from
                // RIDI and TWSL from the line's WHSL. The "#####0" format writes the quantity as a
                // whole number with no separators.
                if (qtyPicked >= qtyToPick)
                    restResponse = MakeRequest(m_WSAddress + "/MHS850MI/AddDOPick?PRFL=*EXE&CONO=" + m_DRS100MI_Record[M3Fields.CONO].Value.ToString().Trim() + "&WHLO=" + m_DRS100MI_Record[M3Fields.WHLO].Value.ToString().Trim()
                        + "&E0PA=TELRETIA&E065=SCALE&ITNO=" + m_DRS100MI_Record[M3Fields.ITNO].Value.ToString().Trim() + "&WHSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                        + "&BANO=" + m_MMS060MI_Record[M3Fields.BANO].Value.ToString().Trim() + "&CAMU=" + m_DRS100MI_Record[M3Fields.CAMU].Value.ToString().Trim()
                        + "&QTYP=" + qtyPicked.ToString("#####0") + "&RIDN=" + m_DRS100MI_Record[M3Fields.RIDN].Value.ToString().Trim()
                        + "&RIDL=" + m_DRS100MI_Record[M3Fields.RIDL].Value.ToString().Trim() + "&RIDX=" + m_DRS100MI_Record[M3Fields.RIDX].Value.ToString().Trim() + "&RIDI=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&PLSX=" + m_DRS100MI_Record[M3Fields.PLSX].Value.ToString().Trim()
                        + "&DLIX=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&TWSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                        + "&OEND=0&ISMD=1");
                else if ((qtyToPick - qtyPicked) >= (qtyToPick * 0.2M))
                {
                    // Shortfall of at least 20% of TRQT. Example: TRQT 4000 and Net 3.0 leave a
                    // shortfall of 1000 (at least 800, at most 1000), so QTYP 3000 is sent with
                    // OEND=1. TRQT 10000 and Net 7.5 leave 2500, so QTYO 2500 is sent with OEND=0.
                    // A shortfall under 20%, such as TRQT 5000 and Net 4.2, falls to the last
                    // branch: QTYP 4200 with OEND=1.
                    if ((qtyToPick - qtyPicked) <= 1000)
                        restResponse = MakeRequest(m_WSAddress + "/MHS850MI/AddDOPick?PRFL=*EXE&CONO=" + m_DRS100MI_Record[M3Fields.CONO].Value.ToString().Trim() + "&WHLO=" + m_DRS100MI_Record[M3Fields.WHLO].Value.ToString().Trim()
                            + "&E0PA=TELRETIA&E065=SCALE&ITNO=" + m_DRS100MI_Record[M3Fields.ITNO].Value.ToString().Trim() + "&WHSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                            + "&BANO=" + m_MMS060MI_Record[M3Fields.BANO].Value.ToString().Trim() + "&CAMU=" + m_DRS100MI_Record[M3Fields.CAMU].Value.ToString().Trim()
                            + "&QTYP=" + qtyPicked.ToString("#####0") + "&RIDN=" + m_DRS100MI_Record[M3Fields.RIDN].Value.ToString().Trim()
                            + "&RIDL=" + m_DRS100MI_Record[M3Fields.RIDL].Value.ToString().Trim() + "&RIDX=" + m_DRS100MI_Record[M3Fields.RIDX].Value.ToString().Trim() + "&RIDI=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&PLSX=" + m_DRS100MI_Record[M3Fields.PLSX].Value.ToString().Trim()
                            + "&DLIX=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&TWSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                            + "&OEND=1&ISMD=1");
                    else
                        restResponse = MakeRequest(m_WSAddress + "/MHS850MI/AddDOPick?PRFL=*EXE&CONO=" + m_DRS100MI_Record[M3Fields.CONO].Value.ToString().Trim() + "&WHLO=" + m_DRS100MI_Record[M3Fields.WHLO].Value.ToString().Trim()
                            + "&E0PA=TELRETIA&E065=SCALE&ITNO=" + m_DRS100MI_Record[M3Fields.ITNO].Value.ToString().Trim() + "&WHSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                            + "&BANO=" + m_MMS060MI_Record[M3Fields.BANO].Value.ToString().Trim() + "&CAMU=" + m_DRS100MI_Record[M3Fields.CAMU].Value.ToString().Trim()
                            + "&QTYO=" + (qtyToPick - qtyPicked).ToString("#####0") + "&RIDN=" + m_DRS100MI_Record[M3Fields.RIDN].Value.ToString().Trim()
                            + "&RIDL=" + m_DRS100MI_Record[M3Fields.RIDL].Value.ToString().Trim() + "&RIDX=" + m_DRS100MI_Record[M3Fields.RIDX].Value.ToString().Trim() + "&RIDI=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&PLSX=" + m_DRS100MI_Record[M3Fields.PLSX].Value.ToString().Trim()
                            + "&DLIX=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&TWSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                            + "&OEND=0&ISMD=1");
                }
                else
                    restResponse = MakeRequest(m_WSAddress + "/MHS850MI/AddDOPick?PRFL=*EXE&CONO=" + m_DRS100MI_Record[M3Fields.CONO].Value.ToString().Trim() + "&WHLO=" + m_DRS100MI_Record[M3Fields.WHLO].Value.ToString().Trim()
                        + "&E0PA=TELRETIA&E065=SCALE&ITNO=" + m_DRS100MI_Record[M3Fields.ITNO].Value.ToString().Trim() + "&WHSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                        + "&BANO=" + m_MMS060MI_Record[M3Fields.BANO].Value.ToString().Trim() + "&CAMU=" + m_DRS100MI_Record[M3Fields.CAMU].Value.ToString().Trim()
                        + "&QTYP=" + qtyPicked.ToString("#####0") + "&RIDN=" + m_DRS100MI_Record[M3Fields.RIDN].Value.ToString().Trim()
                        + "&RIDL=" + m_DRS100MI_Record[M3Fields.RIDL].Value.ToString().Trim() + "&RIDX=" + m_DRS100MI_Record[M3Fields.RIDX].Value.ToString().Trim() + "&RIDI=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&PLSX=" + m_DRS100MI_Record[M3Fields.PLSX].Value.ToString().Trim()
                        + "&DLIX=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&TWSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                        + "&OEND=1&ISMD=1");
            }

            /// <summary>
            /// Same quantity rules and branch thresholds as the distribution-order variant, but it
            /// calls AddCOPick and also passes the line's CONA value as CUNO.
            /// </summary>
            private void SetCurrentLoadCompleteCustomerOrders(OrderLine orderLine)
            {
                decimal qtyToPick = Convert.ToDecimal(m_DRS100MI_Record[M3Fields.TRQT].Value.ToString(), CultureInfo.InvariantCulture);
                decimal qtyPicked = orderLine.S2_Weight > 0 ? orderLine.Net * 1000 : 0;
                RESTResponse restResponse = null;

                // Full or over-pick: qtyPicked at or above TRQT is sent as QTYP with OEND=0.
                if (qtyPicked >= qtyToPick)
                        restResponse = MakeRequest(m_WSAddress + "/MHS850MI/AddCOPick?PRFL=*EXE&CONO=" + m_DRS100MI_Record[M3Fields.CONO].Value.ToString().Trim() + "&WHLO=" + m_DRS100MI_Record[M3Fields.WHLO].Value.ToString().Trim()
                            + "&E0PA=TELRETIA&E065=SCALE&CUNO=" + m_DRS100MI_Record[M3Fields.CONA].Value.ToString().Trim() + "&ITNO=" + m_DRS100MI_Record[M3Fields.ITNO].Value.ToString().Trim() + "&WHSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                            + "&BANO=" + m_MMS060MI_Record[M3Fields.BANO].Value.ToString().Trim() + "&CAMU=" + m_DRS100MI_Record[M3Fields.CAMU].Value.ToString().Trim()
                            + "&QTYP=" + qtyPicked.ToString("#####0") + "&RIDN=" + m_DRS100MI_Record[M3Fields.RIDN].Value.ToString().Trim()
                            + "&RIDL=" + m_DRS100MI_Record[M3Fields.RIDL].Value.ToString().Trim() + "&RIDX=" + m_DRS100MI_Record[M3Fields.RIDX].Value.ToString().Trim() + "&RIDI=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&PLSX=" + m_DRS100MI_Record[M3Fields.PLSX].Value.ToString().Trim()
                            + "&DLIX=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&TWSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                            + "&OEND=0&ISMD=1");
                else if ((qtyToPick - qtyPicked) >= (qtyToPick * 0.2M))
                {
                    // Inside the at-least-20% shortfall case: a shortfall of at most 1000 sends
                    // QTYP with OEND=1, and a larger one sends the shortfall as QTYO with OEND=0.
                    if ((qtyToPick - qtyPicked) <= 1000)
                        restResponse = MakeRequest(m_WSAddress + "/MHS850MI/AddCOPick?PRFL=*EXE&CONO=" + m_DRS100MI_Record[M3Fields.CONO].Value.ToString().Trim() + "&WHLO=" + m_DRS100MI_Record[M3Fields.WHLO].Value.ToString().Trim()
                            + "&E0PA=TELRETIA&E065=SCALE&CUNO=" + m_DRS100MI_Record[M3Fields.CONA].Value.ToString().Trim() + "&ITNO=" + m_DRS100MI_Record[M3Fields.ITNO].Value.ToString().Trim() + "&WHSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                            + "&BANO=" + m_MMS060MI_Record[M3Fields.BANO].Value.ToString().Trim() + "&CAMU=" + m_DRS100MI_Record[M3Fields.CAMU].Value.ToString().Trim()
                            + "&QTYP=" + qtyPicked.ToString("#####0") + "&RIDN=" + m_DRS100MI_Record[M3Fields.RIDN].Value.ToString().Trim()
                            + "&RIDL=" + m_DRS100MI_Record[M3Fields.RIDL].Value.ToString().Trim() + "&RIDX=" + m_DRS100MI_Record[M3Fields.RIDX].Value.ToString().Trim() + "&RIDI=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&PLSX=" + m_DRS100MI_Record[M3Fields.PLSX].Value.ToString().Trim()
                            + "&DLIX=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&TWSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                            + "&OEND=1&ISMD=1");
                    else
                        restResponse = MakeRequest(m_WSAddress + "/MHS850MI/AddCOPick?PRFL=*EXE&CONO=" + m_DRS100MI_Record[M3Fields.CONO].Value.ToString().Trim() + "&WHLO=" + m_DRS100MI_Record[M3Fields.WHLO].Value.ToString().Trim()
                            + "&E0PA=TELRETIA&E065=SCALE&CUNO=" + m_DRS100MI_Record[M3Fields.CONA].Value.ToString().Trim() + "&ITNO=" + m_DRS100MI_Record[M3Fields.ITNO].Value.ToString().Trim() + "&WHSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                            + "&BANO=" + m_MMS060MI_Record[M3Fields.BANO].Value.ToString().Trim() + "&CAMU=" + m_DRS100MI_Record[M3Fields.CAMU].Value.ToString().Trim()
                            + "&QTYO=" + (qtyToPick - qtyPicked).ToString("#####0") + "&RIDN=" + m_DRS100MI_Record[M3Fields.RIDN].Value.ToString().Trim()
                            + "&RIDL=" + m_DRS100MI_Record[M3Fields.RIDL].Value.ToString().Trim() + "&RIDX=" + m_DRS100MI_Record[M3Fields.RIDX].Value.ToString().Trim() + "&RIDI=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&PLSX=" + m_DRS100MI_Record[M3Fields.PLSX].Value.ToString().Trim()
                            + "&DLIX=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&TWSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                            + "&OEND=0&ISMD=1");
                }
                else
                    restResponse = MakeRequest(m_WSAddress + "/MHS850MI/AddCOPick?PRFL=*EXE&CONO=" + m_DRS100MI_Record[M3Fields.CONO].Value.ToString().Trim() + "&WHLO=" + m_DRS100MI_Record[M3Fields.WHLO].Value.ToString().Trim()
                        + "&E0PA=TELRETIA&E065=SCALE&CUNO=" + m_DRS100MI_Record[M3Fields.CONA].Value.ToString().Trim() + "&ITNO=" + m_DRS100MI_Record[M3Fields.ITNO].Value.ToString().Trim() + "&WHSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                        + "&BANO=" + m_MMS060MI_Record[M3Fields.BANO].Value.ToString().Trim() + "&CAMU=" + m_DRS100MI_Record[M3Fields.CAMU].Value.ToString().Trim()
                        + "&QTYP=" + qtyPicked.ToString("#####0") + "&RIDN=" + m_DRS100MI_Record[M3Fields.RIDN].Value.ToString().Trim()
                        + "&RIDL=" + m_DRS100MI_Record[M3Fields.RIDL].Value.ToString().Trim() + "&RIDX=" + m_DRS100MI_Record[M3Fields.RIDX].Value.ToString().Trim() + "&RIDI=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&PLSX=" + m_DRS100MI_Record[M3Fields.PLSX].Value.ToString().Trim()
                        + "&DLIX=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&TWSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim()
                        + "&OEND=1&ISMD=1");
            }

            /// <summary>
            /// Confirms the pick list identified by the current line's RIDI (sent as DLIX) and PLSX
            /// through AddCfmPickList. Unlike the pick calls it sends ISMD=0, and it needs
            /// m_DRS100MI_Record to be set.
            /// </summary>
            public void SetCurrentLoadEnd(OrderLine orderLine)
            {
                RESTResponse restResponse = MakeRequest(m_WSAddress + "/MHS850MI/AddCfmPickList?PRMD=*EXE&CONO=" + m_DRS100MI_Record[M3Fields.CONO].Value.ToString().Trim()
                    + "&WHLO=" + m_DRS100MI_Record[M3Fields.WHLO].Value.ToString().Trim()
                    + "&E0PA=TELRETIA&E065=SCALE&DLIX=" + m_DRS100MI_Record[M3Fields.RIDI].Value.ToString().Trim() + "&PLSX=" + m_DRS100MI_Record[M3Fields.PLSX].Value.ToString().Trim()
                    + "&ISMD=0&TWSL=" + m_DRS100MI_Record[M3Fields.WHSL].Value.ToString().Trim());
            }

            /// <summary>
            /// Finds or creates the local client matching the current line's CONA value. Its name
            /// is refreshed from CRS610MI and it is saved. Any failure after the first checks is
            /// logged and turns into a null result.
            /// </summary>
            public Client GetClient()
            {
                string refNo = m_DRS100MI_Record[M3Fields.CONA].Value;
                // A CONA that ROLibrary.NumericLongValue turns into 0 yields no client and no
                // request.
                if (ROLibrary.NumericLongValue(refNo) == 0L)
                    return null;
                // The lookup searches the current department's company, comparing RefNo with the
                // numeric form of CONA.
                GenericCollection genericCollection = new GenericCollection("Clients");
                genericCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + " AND RefNo = " + ROLibrary.NumericLongValue(refNo).ToString();
                genericCollection.ReadCollection();
                Client client = null;
                try
                {
                    // The customer data is requested before the branch so that both existing and
                    // new clients get their name refreshed from the same reply.
                    RESTResponse restResponse = MakeRequest(m_WSAddress + "/CRS610MI/GetBasicData?CONO=" + m_DRS100MI_Record[M3Fields.CONO].Value.ToString().Trim() + "&CUNO=" + m_DRS100MI_Record[M3Fields.CONA].Value.ToString().Trim());
                    if (genericCollection.Count > 0)
                        client = (Client)genericCollection[0];
                    else
                    {
                        // New clients are customers without payment, assigned to the current
                        // company and to the first client group found.
                        client = new Client();
                        // If a reference does not fit in an int, this line throws. The catch
                        // below then logs the error and makes the method return no client.
                        client.RefNo = Convert.ToInt32(refNo);
                        client.Payment = false;
                        client.ClientType = ClientType.Customer;
                        client.Company = BOLibrary.CurrentCompany;
                        GenericCollection clientGroups = new GenericCollection("ClientGroups");
                        // The group lookup uses the order's department company when an Order is
                        // set, and otherwise the current department's company.
                        clientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + ((this.Order == null) ? BOLibrary.CurrentDepartment.Company.ID : this.Order.Department.Company.ID).ToString();
                        clientGroups.ReadCollection();
                        if (clientGroups.Count > 0)
                            client.ClientGroup = clientGroups[0] as ClientGroup;
                    }
                    // Throws when the reply has no records; the catch then discards the client,
                    // even one that was created in memory above.
                    client.Name = restResponse.MIRecord[0][M3Fields.CUNM].Value.TrimEnd(' ');
                    client.Write();
                }
                catch (Exception ex)
                {
                    // The exception message is logged under the GetClient label against the
                    // current department.
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface InforM3", ex.Message, "GetClient", BOLibrary.CurrentDepartment, null, String.Empty);
                    client = null;
                }
                return client;
            }

            /// <summary>
            /// Finds or creates the local product for the chosen balance record's ITNO, sets its
            /// name from ITDS and saves it. It has no catch, so lookup, conversion and write errors
            /// reach the caller.
            /// </summary>
            public Product GetProduct()
            {
                // Reads from the balance record set by SetCurrentLoadLocation, not from the pick
                // line, so that call must come first.
                string refNo = m_MMS060MI_Record[M3Fields.ITNO].Value;
                if (ROLibrary.NumericValue(refNo) == 0)
                    return null;
                GenericCollection genericCollection = new GenericCollection("Products");
                // The zero check uses NumericValue but the query uses NumericLongValue; products
                // are searched in the current company.
                genericCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RefNo = " + ROLibrary.NumericLongValue(refNo).ToString();
                genericCollection.ReadCollection();
                Product product;
                if (genericCollection.Count > 0)
                    product = (Product)genericCollection[0];
                else
                {
                    // A new product receives the first product group and product type of the
                    // company and the unit with ID 1; Direction and CalcFormulaId are set to the
                    // fixed values shown.
                    product = new Product();
                    product.Direction = 3;
                    // Convert.ToInt32 throws when ITNO does not fit in an int or is not numeric.
                    product.RefNo = Convert.ToInt32(refNo);
                    product.Company = BOLibrary.CurrentCompany;
                    product.CalcFormulaId = 0;
                    GenericCollection productGroups = new GenericCollection("ProductGroups");
                    productGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
                    productGroups.ReadCollection();
                    if (productGroups.Count > 0)
                        product.ProductGroup = productGroups[0] as ProductGroup;
                    GenericCollection productTypes = new GenericCollection("ProductTypes");
                    productTypes.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
                    productTypes.ReadCollection();
                    if (productTypes.Count > 0)
                        product.ProductType = productTypes[0] as ProductType;
                    Unit unit = new Unit();
                    unit.Read(1);
                    product.Unit = unit;
                }
                // The name is refreshed on every call, for existing products too, so M3 stays the
                // source of the description.
                product.Name = m_MMS060MI_Record[M3Fields.ITDS].Value.TrimEnd(' ');
                product.Write();
                return product;
            }

            /// <summary>
            /// Despite its parameter name, locationIndex indexes the remaining pick lines in
            /// m_DRS100MI, not the balance records. It returns the trimmed CUOR of the matching
            /// order line, or an empty string on any failure, including an index out of range or an
            /// empty reply.
            /// </summary>
            public string GetTank(int locationIndex)
            {
                try
                {
                    // RIDN, RIDL and RIDX of the pick line are sent as the order number, line
                    // number and line suffix of the OIS100MI GetLine call.
                    RESTResponse restResponse = MakeRequest(m_WSAddress + "/OIS100MI/GetLine?CONO=" + m_DRS100MI.MIRecord[locationIndex][M3Fields.CONO].Value.ToString().Trim() + "&ORNO=" + m_DRS100MI.MIRecord[locationIndex][M3Fields.RIDN].Value.ToString().Trim()
                        + "&PONR=" + m_DRS100MI.MIRecord[locationIndex][M3Fields.RIDL].Value.ToString().Trim()
                        + "&POSX=" + m_DRS100MI.MIRecord[locationIndex][M3Fields.RIDX].Value.ToString().Trim());
                    return restResponse.MIRecord[0][M3Fields.CUOR].Value.Trim();
                }
                catch (Exception)
                {
                    return String.Empty;
                }
            }

            /// <summary>
            /// Builds the order picker: one entry per RIDN among lines whose SOFT is 1, sorted by
            /// order number. It makes one extra request per distinct order to fetch a display text.
            /// </summary>
            public SortedList<int, string> Orders
            {
                get 
                {
                    // A null m_DRS100MI itself (CheckRemoteOrder never called) throws a
                    // NullReferenceException before this check.
                    if (m_DRS100MI.MIRecord == null)
                        throw new Exception("No orders found!");
                    SortedList<int, string> orders = new SortedList<int, string>();
                    // The ContainsKey test runs before the request, so duplicate lines of an order
                    // cost no extra call; a non-numeric RIDN or SOFT throws.
                    foreach (MIRecord miRecord in m_DRS100MI.MIRecord)
                        if (!orders.ContainsKey(Convert.ToInt32(miRecord[M3Fields.RIDN].Value)) && Convert.ToInt32(miRecord[M3Fields.SOFT].Value) == 1)
                        {
                            RESTResponse restResponse = null;

                            // TTYP "51" lines treat CONA as a warehouse code and show the
                            // warehouse name. Other lines show the customer number and name
                            // separated by three spaces.
                            if (miRecord[M3Fields.TTYP].Value.ToString().Trim() == "51")
                            {
                                restResponse = MakeRequest(m_WSAddress + "/MMS005MI/GetWarehouse?WHLO=" + miRecord[M3Fields.CONA].Value.ToString().Trim());
                                orders.Add(Convert.ToInt32(miRecord[M3Fields.RIDN].Value), restResponse.MIRecord[0][M3Fields.WHNM].Value.Trim());
                            }
                            else
                            {
                                restResponse = MakeRequest(m_WSAddress + "/CRS610MI/GetBasicData?CONO=" + miRecord[M3Fields.CONO].Value.ToString().Trim() + "&CUNO=" + miRecord[M3Fields.CONA].Value.ToString().Trim());
                                orders.Add(Convert.ToInt32(miRecord[M3Fields.RIDN].Value), restResponse.MIRecord[0][M3Fields.CUNO].Value.Trim() + "   " + restResponse.MIRecord[0][M3Fields.CUNM].Value.Trim());
                            }
                        }
                    return orders; 
                }
            }

            /// <summary>
            /// Lists the stock balances loaded by SetCurrentLoad, keyed 0, 1, 2... in reply order,
            /// so a key can be passed straight to SetCurrentLoadLocation.
            /// </summary>
            public SortedList<int, string> Locations
            {
                get
                {
                    if (m_MMS060MI.MIRecord == null)
                        throw new Exception("No locations found!");
                    SortedList<int, string> locations = new SortedList<int, string>();
                    int count = 0;
                    // Display text has the form "ITNO - ITDS|BANO  [STAQ kg]"; ITDS is not
                    // trimmed, unlike the other parts.
                    foreach (MIRecord miRecord in m_MMS060MI.MIRecord)
                        locations.Add(count++, miRecord[M3Fields.ITNO].Value.Trim() + " - " + miRecord[M3Fields.ITDS].Value + "|" + miRecord[M3Fields.BANO].Value.Trim() + "  [" + miRecord[M3Fields.STAQ].Value.Trim() + " kg]");
                    return locations; 
                }
            }

            /// <summary>
            /// Lists the SOFT "1" lines of the order set by SetCurrentOrder, keyed from 0. The keys
            /// match SetCurrentLoad's lineNumber only while every line of the order has SOFT 1,
            /// because SetCurrentLoad counts all lines.
            /// </summary>
            public SortedList<int, string> Products
            {
                get 
                {
                    if (m_DRS100MI.MIRecord == null)
                        throw new Exception("No products found!");
                    SortedList<int, string> products = new SortedList<int, string>();
                    int count = 0;
                    // count only advances on a match, so keys stay contiguous even when other
                    // orders' lines are interleaved.
                    foreach (MIRecord miRecord in m_DRS100MI.MIRecord)
                        if (m_CurrentOrder == Convert.ToInt32(miRecord[M3Fields.RIDN].Value.Trim()) && miRecord[M3Fields.SOFT].Value.Trim() == "1")
                            products.Add(count++, miRecord[M3Fields.ITNO].Value.Trim() + " - " + miRecord[M3Fields.ITDS].Value + "|" + miRecord[M3Fields.BANO].Value.Trim());
                    return products; 
                }
            }

            public MIRecord LoadRecord
            {
                get
                {
                    return m_DRS100MI_Record;
                }
            }

            public MIRecord LocationRecord
            {
                get
                {
                    return m_MMS060MI_Record;
                }
            }

            /// <summary>
            /// Raw reply of the last CheckRemoteOrder, including the lines filtered out there;
            /// empty until that call succeeds.
            /// </summary>
            public string JSONData
            {
                get
                {
                    return m_JSONData;
                }
            }

            /// <summary>
            /// Counts the remaining SOFT "1" lines of an order. The number drops by one each time
            /// SetCurrentLoad removes one of them.
            /// </summary>
            public int GetLoadCounts(int orderNumber)
            {
                int counts = 0;
                foreach (MIRecord miRecord in m_DRS100MI.MIRecord)
                    if (Convert.ToInt32(miRecord[M3Fields.RIDN].Value) == orderNumber && miRecord[M3Fields.SOFT].Value.Trim() == "1")
                        counts++;
                return counts;
            }

            /// <summary>
            /// Sends a GET to requestUrl and returns the deserialised reply with its raw JSON
            /// attached. A reply flagged by M3 as not OK is logged and thrown. Every exception is
            /// rethrown to the caller.
            /// </summary>
            private RESTResponse MakeRequest(string requestUrl)
            {
                try
                {
                    WebClient webClient = new WebClient();
                    // Basic authentication: the user name and password joined by a colon, encoded
                    // as ASCII and then Base64, are sent on every request.
                    string svcCredentials = Convert.ToBase64String(ASCIIEncoding.ASCII.GetBytes(m_WSUserName + ":" + m_WSPassword));
                    webClient.Headers[HttpRequestHeader.Authorization] = "Basic " + svcCredentials;
                    webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                    webClient.Headers[HttpRequestHeader.Accept] = "application/json";
                    webClient.Encoding = Encoding.UTF8;

                    // ServicePointManager's callback is process-wide, so setting it here also
                    // applies to every other HTTPS connection the process opens.
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(AcceptAllCertifications);

                    // Request URLs are only logged at the high-level log setting; errors below are
                    // logged whatever the setting.
                    if (ManagerLibrary.LogType == LogType.Highlevel)
                        ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Information, "Interface InforM3", "Request", requestUrl, BOLibrary.CurrentDepartment, null, String.Empty);

                    // DownloadString sends the GET and decodes the body as UTF-8 as set above;
                    // HTTP error statuses throw a WebException.
                    string json = webClient.DownloadString(requestUrl);

                    // M3 can report failure inside a normal reply body. A body containing this
                    // marker is logged with the URL and thrown, with the URL carried as the inner
                    // exception's message.
                    if (json.Contains("ServerReturnedNOK"))
                    {
                        ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface InforM3", json, requestUrl, BOLibrary.CurrentDepartment, null, String.Empty);
                        throw new Exception("Error: " + json, new Exception(requestUrl));
                    }

                    // Raw JSON is kept on the response so callers such as CheckRemoteOrder can
                    // expose the untouched reply.
                    RESTResponse restResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<RESTResponse>(json);
                    restResponse.RawData = json;
                    return restResponse;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        #endregion
    }
}
