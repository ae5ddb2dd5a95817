/*
 * Connects the weighing application to an ERP REST API. It lists the lines of a remote order, lets
 * the caller choose an order, then a line, then a stock balance, and after weighing it reports the
 * weighed quantity and confirms the pick list. State is shared through the cached line list
 * (m_DRS100MI), the balance list (m_MMS060MI) and the two records selected from them, so calls
 * must run in this order: CheckRemoteOrder, SetCurrentOrder, SetCurrentLoad,
 * SetCurrentLoadLocation, SetCurrentLoadComplete, SetCurrentLoadEnd. Every request goes through
 * MakeRequest, which first calls Login to reuse, refresh or fetch an OAuth2 bearer token.
 * GetClient and GetProduct copy the selected customer and item into local business objects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Net;
using System.ServiceModel.Configuration;
using System.Text;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using Newtonsoft.Json;
using RestSharp;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderInforM3V2 : RemoteOrder
    {
        /// <summary>
        /// Base URL that every API path in this class is appended to.
        /// </summary>
        private string m_WSAddress;
        /// <summary>
        /// First word of the WSLogin setting; used with m_WSPassword as the Basic credentials of
        /// every token request.
        /// </summary>
        private string m_WSUserName;
        private string m_WSPassword;
        /// <summary>
        /// Second word of WSLogin, sent as the username of the password grant; it stays null if
        /// WSLogin has no space.
        /// </summary>
        private string m_WSUserNameToken;
        private string m_WSPasswordToken;
        private string m_WSCompany;
        /// <summary>
        /// Token endpoint URL, read from the WSUserType setting; both Login and RefreshToken post
        /// to it.
        /// </summary>
        private string m_WSUserType;

        private Department m_Department;

        /// <summary>
        /// Line list from the last CheckRemoteOrder call. SetCurrentLoad removes each chosen record
        /// from it, so the list shrinks as loads are taken.
        /// </summary>
        public RESTResponseV2 m_DRS100MI = null;
        /// <summary>
        /// Balance list fetched by SetCurrentLoad for the chosen record's WHLO, ITNO and SLTP;
        /// Locations and SetCurrentLoadLocation index into it.
        /// </summary>
        private RESTResponseV2 m_MMS060MI = null;
        /// <summary>
        /// Selected line, set by SetCurrentOrder or SetCurrentLoad; most parameters of the
        /// completion, confirmation and GetClient calls come from it.
        /// </summary>
        private Record m_DRS100MI_Record = null;
        /// <summary>
        /// Selected balance record; it supplies BANO to the completion requests and the item data
        /// to GetProduct.
        /// </summary>
        private Record m_MMS060MI_Record = null;
        private string m_JSONData = string.Empty;
        /// <summary>
        /// Order number (RIDN) chosen by SetCurrentOrder; Products uses it as a filter.
        /// </summary>
        private int m_CurrentOrder = 0;
        private string m_Token = string.Empty;
        private string m_RefreshToken = string.Empty;
        /// <summary>
        /// Token lifetime in seconds as returned by the token endpoint; RefreshToken compares it
        /// with the elapsed seconds.
        /// </summary>
        private int m_TokenValidity = 0;
        /// <summary>
        /// MinValue means no token has been obtained yet, which makes RefreshToken return false and
        /// forces a password login.
        /// </summary>
        private DateTime m_TokenAcquired = DateTime.MinValue;

        /// <summary>
        /// Reads the connection settings of the department and logs in at once, so construction
        /// makes a network call and throws if Login throws.
        /// </summary>
        public RemoteOrderInforM3V2(Department department, bool importLocally): base(department, importLocally)
        {
            m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "https://mingle-ionapi.eu1.inforcloudsuite.com/TENANT_ID/M3/m3api-rest/v2/execute");
            try
            {
                // WSLogin and WSPassword each hold two space-separated words. Word 0 is the Basic
                // client credential and word 1 is the password-grant username or password. If a
                // value has no space, the first index 1 throws and the empty catch swallows it, so
                // the fields not yet assigned stay null.
                m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "YOUR_CLIENT_ID YOUR_SERVICE_ACCOUNT_ACCESS_KEY").Split(' ')[0];
                m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "YOUR_CLIENT_SECRET YOUR_SERVICE_ACCOUNT_SECRET_KEY").Split(' ')[0];
                m_WSUserNameToken = Engine.GetDBSettings(department.ID, "WSLogin", "YOUR_CLIENT_ID YOUR_SERVICE_ACCOUNT_ACCESS_KEY").Split(' ')[1];
                m_WSPasswordToken = Engine.GetDBSettings(department.ID, "WSPassword", "YOUR_CLIENT_SECRET YOUR_SERVICE_ACCOUNT_SECRET_KEY").Split(' ')[1];
            }
            catch
            { }
            // Sent as cono in CheckRemoteOrder.
            m_WSCompany = Engine.GetDBSettings(department.ID, "WSCompany", "100");
            m_WSUserType = Engine.GetDBSettings(department.ID, "WSUserType", "https://mingle-sso.eu1.inforcloudsuite.com:443/TENANT_ID/as/token.oauth2");
            m_Department = department;
            Login();
        }

        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }

        /// <summary>
        /// Only remoteOrderNumber is sent, as CONN. The company comes from settings, the division
        /// is fixed at 100, and at most 100 records come back. The response replaces m_DRS100MI,
        /// which every later selection reads, so this must run first.
        /// </summary>
        public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            try
            {
                m_DRS100MI = MakeRequest(m_WSAddress + $"/DRS100MI/LstShipPickDet;cono={m_WSCompany};divi=100;maxrecs=100?CONN={remoteOrderNumber}");
                // An empty or missing record list means no lines for the order; if results itself
                // has no entry this indexing throws, and the catch passes the exception on.
                if (m_DRS100MI.results[0].records == null || m_DRS100MI.results[0].records.Count == 0) return false;
                m_JSONData = m_DRS100MI.results.ToString();
                return m_DRS100MI.results[0].records != null;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput()
        {
        }

        public override void Dispose()
        {
        }

        public override bool EndWeighing(Order order)
        {
            return true;
        }

        /// <summary>
        /// Stores the order for Products and selects one of its records. With several records of
        /// that order the last one wins, and with none the earlier selection stays.
        /// </summary>
        public void SetCurrentOrder(int orderNumber)
        {
            m_CurrentOrder = orderNumber;
            foreach (Record record in m_DRS100MI.results[0].records)
            {
                if (Convert.ToInt32(record.RIDN) == orderNumber)
                    m_DRS100MI_Record = record;
            }
        }

        /// <summary>
        /// lineNumber is a zero-based position among the cached records of orderNumber, counted in
        /// list order, which matches the keys Products builds. Example: if the records of order 7
        /// are A, B and C, lineNumber 1 selects B.
        /// </summary>
        public void SetCurrentLoad(int orderNumber, int lineNumber)
        {
            m_DRS100MI_Record = null;
            int idx = 0;
            foreach (Record record in m_DRS100MI.results[0].records)
            {
                if (Convert.ToInt32(record.RIDN) == orderNumber)
                {
                    if (lineNumber == idx)
                    {
                        m_DRS100MI_Record = record;
                        // The chosen record is removed so it can't be taken twice, and the later
                        // positions of that order shift down. After B is taken, lineNumber 1 means
                        // C and GetLoadCounts(7) drops from 3 to 2. The break straight after
                        // Remove stops the foreach before its enumerator moves over the changed
                        // list, which would throw.
                        m_DRS100MI.results[0].records.Remove(record);
                        break;
                    }
                    else
                        idx++;
                }
            }

            // The balance lookup runs only when a record matched; otherwise m_MMS060MI keeps its
            // previous response.
            if (m_DRS100MI_Record != null)
                m_MMS060MI = MakeRequest(m_WSAddress + "/MMS060MI/LstBalID?WHLO=" + m_DRS100MI_Record.WHLO.Trim() + "&ITNO=" + m_DRS100MI_Record.ITNO.Trim() + "&SLTP=" + m_DRS100MI_Record.SLTP.Trim());
        }

        public void SetCurrentLoadLocation(int locationIndex)
        {
            // locationIndex is a key from Locations, which numbers the balance records from 0 in
            // response order; an index past the end throws.
            m_MMS060MI_Record = m_MMS060MI.results[0].records[locationIndex];
        }

        public void SetCurrentLoadBegin()
        {
        }

        /// <summary>
        /// Needs SetCurrentLoad and SetCurrentLoadLocation first, because the report reads both
        /// selected records.
        /// </summary>
        public void SetCurrentLoadComplete(OrderLine orderLine)
        {
            // A zero second weight means nothing was weighed, so nothing is reported.
            if (orderLine.S2_Weight == 0) return;

            // Records whose TTYP is "51" go to AddDOPick without a customer; all other records go
            // to AddCOPick, which also sends CONA as CUNO.
            if (m_DRS100MI_Record.TTYP.Trim() == "51")
                SetCurrentLoadCompleteDistributionOrders(orderLine);
            else
                SetCurrentLoadCompleteCustomerOrders(orderLine);
        }

        /// <summary>
        /// Compares the ordered quantity TRQT with the net weight times 1000 and sends one of four
        /// requests. If the supplied amount is at least TRQT, it sends QTYP with OEND=0. If the
        /// shortfall is at least 20% of TRQT and at most 1000, it sends QTYP with OEND=1. If the
        /// shortfall is at least 20% and above 1000, it sends the shortfall as QTYO with OEND=0.
        /// For any smaller shortfall it sends QTYP with OEND=1.
        /// </summary>
        private void SetCurrentLoadCompleteDistributionOrders(OrderLine orderLine)
        {
            // TRQT is parsed with the invariant culture, so a decimal point is expected on any
            // machine locale; a non-numeric value throws before any request is sent.
            decimal qtyNeeded = Convert.ToDecimal(m_DRS100MI_Record.TRQT, System.Globalization.CultureInfo.InvariantCulture);
            // A negative second weight gives a supplied quantity of 0, which then falls into one
            // of the shortfall branches.
            decimal qtySupplied = orderLine.S2_Weight > 0 ? orderLine.Net * 1000 : 0;
            RESTResponseV2 ro = null;

                // With TRQT 5000: Net 5.2 gives 5200 and takes this branch. Net 4.2 gives a
                // shortfall of 800, which is below 1000 (20%), so the last branch sends QTYP=4200
                // with OEND=1. Net 3.5 gives a shortfall of 1500, which is above 1000, so
                // QTYO=1500 is sent with OEND=0. Quantities go out as whole numbers: "#####0"
                // turns 4200.6 into 4201.
                if (qtySupplied >= qtyNeeded)
                    ro = MakeRequest(m_WSAddress + "/MHS850MI/AddDOPick?PRFL=*EXE&" +
                        "CONO=" + m_DRS100MI_Record.CONO.Trim() + "&" +
                        "WHLO=" + m_DRS100MI_Record.WHLO.Trim() + "&" +
                        "E0PA=TELRETIA&" +
                        "E065=SCALE&" +
                        "ITNO=" + m_DRS100MI_Record.ITNO.Trim() + "&" +
                        "WHSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                        "BANO=" + m_MMS060MI_Record.BANO.Trim() + "&" +
                        "CAMU=" + m_DRS100MI_Record.CAMU.Trim() + "&" +
                        "QTYP=" + qtySupplied.ToString("#####0") + "&" +
                        "RIDN=" + m_DRS100MI_Record.RIDN.Trim() + "&" +
                        "RIDL=" + m_DRS100MI_Record.RIDL.Trim() + "&" +
                        "RIDX=" + m_DRS100MI_Record.RIDX.Trim() + "&" +
                        "RIDI=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                        "PLSX=" + m_DRS100MI_Record.PLSX.Trim() + "&" +
                        "DLIX=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                        "TWSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                        "OEND=0" + 
                        "&ISMD=1");
                else if ((qtyNeeded - qtySupplied) >= qtyNeeded*0.2M)
                {
                    // With TRQT 3000 and Net 2.2, the shortfall of 800 is at least 600 and at most
                    // 1000, so QTYP=2200 is sent with OEND=1.
                    if ((qtyNeeded - qtySupplied) <= 1000)
                        ro = MakeRequest(m_WSAddress + "/MHS850MI/AddDOPick?PRFL=*EXE&" +
                            "CONO=" + m_DRS100MI_Record.CONO.Trim() + "&" +
                            "WHLO=" + m_DRS100MI_Record.WHLO.Trim() + "&" +
                            "E0PA=TELRETIA&" +
                            "E065=SCALE&" +
                            "ITNO=" + m_DRS100MI_Record.ITNO.Trim() + "&" +
                            "WHSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                            "BANO=" + m_MMS060MI_Record.BANO.Trim() + "&" +
                            "CAMU=" + m_DRS100MI_Record.CAMU.Trim() + "&" +
                            "QTYP=" + qtySupplied.ToString("#####0") + "&" +
                            "RIDN=" + m_DRS100MI_Record.RIDN.Trim() + "&" +
                            "RIDL=" + m_DRS100MI_Record.RIDL.Trim() + "&" +
                            "RIDX=" + m_DRS100MI_Record.RIDX.Trim() + "&" +
                            "RIDI=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                            "PLSX=" + m_DRS100MI_Record.PLSX.Trim() + "&" +
                            "DLIX=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                            "TWSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                            "OEND=1" +
                            "&ISMD=1");
                    else
                        ro = MakeRequest(m_WSAddress + "/MHS850MI/AddDOPick?PRFL=*EXE&" +
                            "CONO=" + m_DRS100MI_Record.CONO.Trim() + "&" +
                            "WHLO=" + m_DRS100MI_Record.WHLO.Trim() + "&" +
                            "E0PA=TELRETIA&" +
                            "E065=SCALE&" +
                            "ITNO=" + m_DRS100MI_Record.ITNO.Trim() + "&" +
                            "WHSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                            "BANO=" + m_MMS060MI_Record.BANO.Trim() + "&" +
                            "CAMU=" + m_DRS100MI_Record.CAMU.Trim() + "&" +
                            "QTYO=" + (qtyNeeded - qtySupplied).ToString("#####0") + "&" +
                            "RIDN=" + m_DRS100MI_Record.RIDN.Trim() + "&" +
                            "RIDL=" + m_DRS100MI_Record.RIDL.Trim() + "&" +
                            "RIDX=" + m_DRS100MI_Record.RIDX.Trim() + "&" +
                            "RIDI=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                            "PLSX=" + m_DRS100MI_Record.PLSX.Trim() + "&" +
                            "DLIX=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                            "TWSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                            "OEND=0" +
                            "&ISMD=1");
                }
                else
                    ro = MakeRequest(m_WSAddress + "/MHS850MI/AddDOPick?PRFL=*EXE&" +
                            "CONO=" + m_DRS100MI_Record.CONO.Trim() + "&" +
                            "WHLO=" + m_DRS100MI_Record.WHLO.Trim() + "&" +
                            "E0PA=TELRETIA&" +
                            "E065=SCALE&" +
                            "ITNO=" + m_DRS100MI_Record.ITNO.Trim() + "&" +
                            "WHSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                            "BANO=" + m_MMS060MI_Record.BANO.Trim() + "&" +
                            "CAMU=" + m_DRS100MI_Record.CAMU.Trim() + "&" +
                            "QTYP=" + qtySupplied.ToString("#####0") + "&" +
                            "RIDN=" + m_DRS100MI_Record.RIDN.Trim() + "&" +
                            "RIDL=" + m_DRS100MI_Record.RIDL.Trim() + "&" +
                            "RIDX=" + m_DRS100MI_Record.RIDX.Trim() + "&" +
                            "RIDI=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                            "PLSX=" + m_DRS100MI_Record.PLSX.Trim() + "&" +
                            "DLIX=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                            "TWSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                            "OEND=1" + 
                            "&ISMD=1");
        }

        /// <summary>
        /// Same four-way choice and thresholds as the distribution variant, with the same worked
        /// numbers, but the requests go to AddCOPick and also carry CUNO taken from CONA.
        /// </summary>
        private void SetCurrentLoadCompleteCustomerOrders(OrderLine orderLine)
        {
            // Parsed with the invariant culture, as in the distribution variant; a non-numeric
            // TRQT throws here.
            decimal qtyNeeded = Convert.ToDecimal(m_DRS100MI_Record.TRQT, System.Globalization.CultureInfo.InvariantCulture);
            decimal qtySupplied = orderLine.S2_Weight > 0 ? orderLine.Net * 1000 : 0;
            RESTResponseV2 ro = null;

                if (qtySupplied >= qtyNeeded)
                    ro = MakeRequest(m_WSAddress + "/MHS850MI/AddCOPick?PRFL=*EXE&" +
                        "CONO=" + m_DRS100MI_Record.CONO.Trim() + "&" + 
                        "WHLO=" + m_DRS100MI_Record.WHLO.Trim() + "&" + 
                        "E0PA=TELRETIA&" +
                        "E065=SCALE&" +
                        "CUNO=" + m_DRS100MI_Record.CONA.Trim() + "&" +
                        "ITNO=" + m_DRS100MI_Record.ITNO.Trim() + "&" +
                        "WHSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                        "BANO=" + m_MMS060MI_Record.BANO.Trim() + "&" +
                        "CAMU=" + m_DRS100MI_Record.CAMU.Trim() + "&" +
                        "QTYP=" + qtySupplied.ToString("#####0") + "&" +
                        "RIDN=" + m_DRS100MI_Record.RIDN.Trim() + "&" +
                        "RIDL=" + m_DRS100MI_Record.RIDL.Trim() + "&" +
                        "RIDX=" + m_DRS100MI_Record.RIDX.Trim() + "&" + 
                        "RIDI=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                        "PLSX=" + m_DRS100MI_Record.PLSX.Trim() + "&" +
                        "DLIX=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                        "TWSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                        "OEND=0" +
                        "&ISMD=1");
                else if ((qtyNeeded - qtySupplied) >= qtyNeeded * 0.2M)
                {
                    // A shortfall up to 1000 reports the supplied amount and closes with OEND=1; a
                    // larger one sends the missing amount as QTYO.
                    if ((qtyNeeded - qtySupplied) <= 1000)
                        ro = MakeRequest(m_WSAddress + "/MHS850MI/AddCOPick?PRFL=*EXE&" +
                            "CONO=" + m_DRS100MI_Record.CONO.Trim() + "&" +
                            "WHLO=" + m_DRS100MI_Record.WHLO.Trim() + "&" +
                            "E0PA=TELRETIA&" +
                            "E065=SCALE&" +
                            "CUNO=" + m_DRS100MI_Record.CONA.Trim() + "&" +
                            "ITNO=" + m_DRS100MI_Record.ITNO.Trim() + "&" +
                            "WHSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                            "BANO=" + m_MMS060MI_Record.BANO.Trim() + "&" +
                            "CAMU=" + m_DRS100MI_Record.CAMU.Trim() + "&" +
                            "QTYP=" + qtySupplied.ToString("#####0") + "&" +
                            "RIDN=" + m_DRS100MI_Record.RIDN.Trim() + "&" +
                            "RIDL=" + m_DRS100MI_Record.RIDL.Trim() + "&" +
                            "RIDX=" + m_DRS100MI_Record.RIDX.Trim() + "&" +
                            "RIDI=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                            "PLSX=" + m_DRS100MI_Record.PLSX.Trim() + "&" +
                            "DLIX=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                            "TWSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                            "OEND=1" +
                            "&ISMD=1");
                    else
                        ro = MakeRequest(m_WSAddress + "/MHS850MI/AddCOPick?PRFL=*EXE&" +
                            "CONO=" + m_DRS100MI_Record.CONO.Trim() + "&" +
                            "WHLO=" + m_DRS100MI_Record.WHLO.Trim() + "&" +
                            "E0PA=TELRETIA&" +
                            "E065=SCALE&" +
                            "CUNO=" + m_DRS100MI_Record.CONA.Trim() + "&" +
                            "ITNO=" + m_DRS100MI_Record.ITNO.Trim() + "&" +
                            "WHSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                            "BANO=" + m_MMS060MI_Record.BANO.Trim() + "&" +
                            "CAMU=" + m_DRS100MI_Record.CAMU.Trim() + "&" +
                            "QTYO=" + (qtyNeeded - qtySupplied).ToString("#####0") + "&" +
                            "RIDN=" + m_DRS100MI_Record.RIDN.Trim() + "&" +
                            "RIDL=" + m_DRS100MI_Record.RIDL.Trim() + "&" +
                            "RIDX=" + m_DRS100MI_Record.RIDX.Trim() + "&" +
                            "RIDI=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                            "PLSX=" + m_DRS100MI_Record.PLSX.Trim() + "&" +
                            "DLIX=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                            "TWSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                            "OEND=0" +
                            "&ISMD=1");
                }
                else
                    ro = MakeRequest(m_WSAddress + "/MHS850MI/AddCOPick?PRFL=*EXE&" +
                        "CONO=" + m_DRS100MI_Record.CONO.Trim() + "&" +
                        "WHLO=" + m_DRS100MI_Record.WHLO.Trim() + "&" +
                        "E0PA=TELRETIA&" +
                        "E065=SCALE&" +
                        "CUNO=" + m_DRS100MI_Record.CONA.Trim() + "&" +
                        "ITNO=" + m_DRS100MI_Record.ITNO.Trim() + "&" +
                        "WHSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                        "BANO=" + m_MMS060MI_Record.BANO.Trim() + "&" +
                        "CAMU=" + m_DRS100MI_Record.CAMU.Trim() + "&" +
                        "QTYP=" + qtySupplied.ToString("#####0") + "&" +
                        "RIDN=" + m_DRS100MI_Record.RIDN.Trim() + "&" +
                        "RIDL=" + m_DRS100MI_Record.RIDL.Trim() + "&" +
                        "RIDX=" + m_DRS100MI_Record.RIDX.Trim() + "&" +
                        "RIDI=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                        "PLSX=" + m_DRS100MI_Record.PLSX.Trim() + "&" +
                        "DLIX=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                        "TWSL=" + m_DRS100MI_Record.WHSL.Trim() + "&" +
                        "OEND=1" +
                        "&ISMD=1");
        }

        /// <summary>
        /// Confirms the pick list with ISMD=0 after the line reports, using only fields of
        /// m_DRS100MI_Record, so it applies to the load last chosen by SetCurrentLoad. A failure
        /// surfaces as an exception from MakeRequest.
        /// </summary>
        public void SetCurrentLoadEnd(OrderLine orderLine)
        {
            RESTResponseV2 ro = MakeRequest(
                m_WSAddress + "/MHS850MI/AddCfmPickList?PRMD=*EXE&" +
                "CONO=" + m_DRS100MI_Record.CONO.Trim() + "&" +
                "WHLO=" + m_DRS100MI_Record.WHLO.Trim() + "&" +
                "E0PA=TELRETIA&" + 
                "E065=SCALE&" +
                "DLIX=" + m_DRS100MI_Record.RIDI.Trim() + "&" +
                "PLSX=" + m_DRS100MI_Record.PLSX.Trim() + "&" +
                "ISMD=0" + 
                "&TWSL=" + m_DRS100MI_Record.WHSL.Trim()
                );
        }

        /// <summary>
        /// Returns null when ROLibrary.NumericLongValue of CONA is 0. Otherwise it matches a local
        /// client by RefNo within the current department's company, creates one if none exists, and
        /// in both cases sets the name from the ERP record and writes the client.
        /// </summary>
        public Client GetClient()
        {
            string CONA = m_DRS100MI_Record.CONA;
            if (ROLibrary.NumericLongValue(CONA) == 0)
                return null;

            GenericCollection clients = new GenericCollection("Clients");
            clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID + " AND RefNo = " + ROLibrary.NumericLongValue(CONA);
            clients.ReadCollection();
            Client client = null;
            // Any failure, including an empty ERP response, is logged and no client is returned.
            try
            {
                // The ERP lookup runs before the local branch, so a failed call returns null even
                // when a local client exists, and nothing is written.
                RESTResponseV2 ro = MakeRequest(m_WSAddress + $"/CRS610MI/GetBasicData?CONO={m_DRS100MI_Record.CONO.Trim()}&CUNO={m_DRS100MI_Record.CONA.Trim()}");
                if (clients.Count > 0)
                    client = (Client)clients[0];
                else
                {
                    client = new Client();
                    // Convert.ToInt32 throws if CONA exceeds the int range, even though the lookup
                    // above used a long. The catch logs that and null is returned.
                    client.RefNo = Convert.ToInt32(CONA);
                    client.Payment = false;
                    client.ClientType = ClientType.Supplier;
                    client.Company = BOLibrary.CurrentCompany;
                    GenericCollection clientGroups = new GenericCollection("ClientGroups");
                    // Uses the first undeleted group of the current order's company, or of the
                    // current department's company when Order is null; with no group the client
                    // has none.
                    clientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + (Order == null ? BOLibrary.CurrentDepartment.Company.ID : Order.Department.Company.ID);
                    clientGroups.ReadCollection();
                    if (clientGroups.Count > 0)
                        client.ClientGroup = clientGroups[0] as ClientGroup;
                }
                // The name is overwritten on every call, so the ERP name replaces any name edited
                // locally.
                client.Name = ro.results[0].records[0].CUNM.TrimEnd(' ');
                client.Write();
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface InforM3V2", ex.Message, "GetClient", BOLibrary.CurrentDepartment, null, string.Empty);
                client = null;
            }
            return client;
        }

        /// <summary>
        /// Reads ITNO from the selected balance record, so SetCurrentLoadLocation must run first.
        /// There is no try here, so a non-numeric or out-of-range ITNO in Convert.ToInt32, or a
        /// failing Write, throws to the caller.
        /// </summary>
        public Product GetProduct()
        {
            string ITNO = m_MMS060MI_Record.ITNO;
            if (ROLibrary.NumericValue(ITNO) == 0)
                return null;

            GenericCollection products = new GenericCollection("Products");
            products.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID + " AND RefNo = " + ROLibrary.NumericValue(ITNO);
            products.ReadCollection();
            Product product = null;
            if (products.Count > 0)
                product = (Product)products[0];
            else
            {
                product = new Product();
                // New products get these fixed values, unit record 1, and the first undeleted
                // product group and type of the current company when they exist.
                product.Direction = 3;
                product.RefNo = Convert.ToInt32(ITNO);
                product.Company = BOLibrary.CurrentCompany;
                product.CalcFormulaId = 0;
                GenericCollection productGroups = new GenericCollection("ProductGroups");
                productGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID;
                productGroups.ReadCollection();
                if (productGroups.Count > 0)
                    product.ProductGroup = productGroups[0] as ProductGroup;
                GenericCollection productTypes = new GenericCollection("ProductTypes");
                productTypes.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID;
                productTypes.ReadCollection();
                if (productTypes.Count > 0)
                    product.ProductType = productTypes[0] as ProductType;
                Unit unit = new Unit();
                unit.Read(1);
                product.Unit = unit;
            }
            // The name is refreshed from ITDS and the product is written on every call, whether it
            // was found or created.
            product.Name = m_MMS060MI_Record.ITDS.TrimEnd(' ');
            product.Write();
            return product;
        }

        /// <summary>
        /// locationIndex indexes the line list m_DRS100MI, not the balance list. The CONO, RIDN,
        /// RIDL and RIDX of that record are sent as CONO, ORNO, PONR and POSX. Because
        /// SetCurrentLoad removes records, the same index can point to a different line after a
        /// load is taken.
        /// </summary>
        public string GetTank(int locationIndex)
        {
            try
            {
                RESTResponseV2 response = MakeRequest(m_WSAddress + $"/OIS100MI/GetLine?CONO={m_DRS100MI.results[0].records[locationIndex].CONO.Trim()}&ORNO={m_DRS100MI.results[0].records[locationIndex].RIDN.Trim()}&PONR={m_DRS100MI.results[0].records[locationIndex].RIDL.Trim()}&POSX={m_DRS100MI.results[0].records[locationIndex].RIDX.Trim()}");
                // Returns the trimmed CUOR of the first returned line; any failure, including a
                // bad index or an empty result, gives an empty string instead of an exception.
                return response.results[0].records[0].CUOR.Trim();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds one entry per distinct RIDN, sorted by number, and makes one API call per
        /// distinct order each time it is read.
        /// </summary>
        public SortedList<int, string> Orders
        {
            get
            {
                // A missing record list throws; an empty list yields an empty result.
                if (m_DRS100MI.results[0].records == null)
                    throw new Exception("No orders found!");

                SortedList<int, string> orders = new SortedList<int, string>();
                foreach (var item in m_DRS100MI.results[0].records)
                {
                    if (!orders.ContainsKey(Convert.ToInt32(item.RIDN)))
                    {
                        RESTResponseV2 ro = null;
                            // For TTYP "51", CONA is sent as WHLO and the entry shows the
                            // warehouse name. Otherwise the entry shows the customer number, three
                            // spaces and the customer name.
                            if (item.TTYP.Trim() == "51")
                            {
                                ro = MakeRequest(m_WSAddress + "/MMS005MI/GetWarehouse?WHLO=" + item.CONA.Trim());
                                orders.Add(Convert.ToInt32(item.RIDN), ro.results[0].records[0].WHNM.Trim());
                            }
                            else
                            {
                                ro = MakeRequest(m_WSAddress + $"/CRS610MI/GetBasicData?CONO={item.CONO.Trim()}&CUNO={item.CONA.Trim()}");
                                orders.Add(Convert.ToInt32(item.RIDN), ro.results[0].records[0].CUNO.Trim() + "   " + ro.results[0].records[0].CUNM.Trim());
                            }
                    }
                }
                return orders;
            }
        }

        /// <summary>
        /// Keys run 0, 1, 2 in response order, matching SetCurrentLoadLocation's index. Example:
        /// item 123, description Flour, BANO B7 and STAQ 500 give "123 - Flour|B7  [500 kg]"; ITDS
        /// is not trimmed.
        /// </summary>
        public SortedList<int, string> Locations
        {
            get
            {
                if (m_MMS060MI.results[0].records == null)
                    throw new Exception("No locations found!");

                SortedList<int, string> locations = new SortedList<int, string>();
                int idx = 0;
                foreach (var item in m_MMS060MI.results[0].records)
                    locations.Add(idx++, item.ITNO.Trim() + " - " + item.ITDS + "|" + item.BANO.Trim() + "  [" + item.STAQ.Trim() + " kg]");
                return locations;
            }
        }

        /// <summary>
        /// Lists only the records of m_CurrentOrder, keyed from 0 in list order as "ITNO -
        /// ITDS|BANO", so each key equals the lineNumber SetCurrentLoad expects. The list reflects
        /// removals, so it must be read again after each SetCurrentLoad.
        /// </summary>
        public SortedList<int, string> Products
        {
            get
            {
                if (m_DRS100MI.results[0].records == null)
                    throw new Exception("No products found!");

                SortedList<int, string> products = new SortedList<int, string>();
                int idx = 0;
                foreach (var item in m_DRS100MI.results[0].records)
                {
                    if (m_CurrentOrder == Convert.ToInt32(item.RIDN.Trim()))
                        products.Add(idx++, item.ITNO.Trim() + " - " + item.ITDS + "|" + item.BANO.Trim());
                }
                return products;
            }
        }

        public Record LoadRecord
        {
            get
            {
                return m_DRS100MI_Record;
            }
        }

        public Record LocationRecord
        {
            get
            {
                return m_MMS060MI_Record;
            }
        }

        public string JSONData
        {
            get
            {
                return m_JSONData;
            }
        }

        /// <summary>
        /// Counts the cached records of an order. Because SetCurrentLoad removes each chosen
        /// record, the result is the number not yet taken.
        /// </summary>
        public int GetLoadCounts(int orderNumber)
        {
            int loadCounts = 0;
            foreach (Record record in m_DRS100MI.results[0].records)
                if (Convert.ToInt32(record.RIDN) == orderNumber)
                    loadCounts++;
            return loadCounts;
        }

        /// <summary>
        /// Calls Login first so each request carries a current bearer token, then sends a GET
        /// through a new WebClient and deserializes the JSON body with Newtonsoft.Json. HTTP errors
        /// from DownloadString and the error raised below all reach the caller.
        /// </summary>
        private RESTResponseV2 MakeRequest(string requestUrl)
        {
            try
            {
                Login();
                WebClient REST_Client = new WebClient();
                REST_Client.Headers[HttpRequestHeader.Authorization] = "Bearer " + m_Token;
                REST_Client.Headers[HttpRequestHeader.ContentType] = "application/json";
                REST_Client.Headers[HttpRequestHeader.Accept] = "application/json";
                REST_Client.Encoding = Encoding.UTF8;
                // The request URL is logged only when the exchange log is enabled.
                if (ManagerLibrary.LogType == LogType.ExchangeLog)
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Information, "Interface V2", "Request", requestUrl, BOLibrary.CurrentDepartment, null, string.Empty);
                string json = REST_Client.DownloadString(requestUrl);
                // A body containing ServerReturnedNOK counts as a failure even though the HTTP
                // call succeeded. It is logged and thrown, with the URL as the message of the
                // inner exception.
                if (json.Contains("ServerReturnedNOK"))
                {
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface InforM3V2", json, requestUrl, BOLibrary.CurrentDepartment, null, string.Empty);
                    throw new Exception("Error: " + json, new Exception(requestUrl));
                }
                return JsonConvert.DeserializeObject<RESTResponseV2>(json);
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        /// <summary>
        /// Tries RefreshToken first. Only when that returns false does it post an OAuth2 password
        /// grant, with the Basic client credentials and the second words of WSLogin and WSPassword.
        /// An unsuccessful response leaves the stored token unchanged, so the next request still
        /// sends the old or empty token. Exceptions are rethrown as a plain Exception that carries
        /// only the message.
        /// </summary>
        private void Login()
        {
            try
            {
                if (RefreshToken()) return;

                RestClient client = new RestClient(m_WSUserType);
                var request = new RestRequest(Method.POST);
                request.AddHeader("Authorization", "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(m_WSUserName + ":" + m_WSPassword)));
                request.AddParameter("username", m_WSUserNameToken);
                request.AddParameter("password", m_WSPasswordToken);
                request.AddParameter("grant_type", "password");
                IRestResponse<DLogin> response = client.Execute<DLogin>(request);

                if (response.IsSuccessful)
                {
                    m_Token = response.Data.AccessToken;
                    m_RefreshToken = response.Data.RefreshToken;
                    m_TokenValidity = response.Data.ExpiresIn;
                    m_TokenAcquired = DateTime.Now;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Returns false when no token was ever obtained or its lifetime has passed, so Login
        /// fetches a new one. In the first half of the lifetime it returns true without a network
        /// call; in the second half it posts a refresh grant. Example with ExpiresIn 3600: at 1000
        /// s the token is reused, at 2000 s it is refreshed, and at 4000 s a full login follows.
        /// </summary>
        private bool RefreshToken()
        {
            try
            {
                if (m_TokenAcquired == DateTime.MinValue || DateTime.Now.Subtract(m_TokenAcquired).TotalSeconds > m_TokenValidity)
                    return false;

                // m_TokenValidity / 2 is integer division, so a lifetime of 3601 gives a reuse
                // window of 1800 seconds.
                if (DateTime.Now.Subtract(m_TokenAcquired).TotalSeconds < m_TokenValidity / 2)
                    return true;

                RestClient client = new RestClient(m_WSUserType);
                var request = new RestRequest(Method.POST);
                request.AddHeader("Authorization", "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(m_WSUserName + ":" + m_WSPassword)));
                request.AddParameter("refresh_token", m_RefreshToken);
                request.AddParameter("grant_type", "refresh_token");
                IRestResponse<DLogin> response = client.Execute<DLogin>(request);
                // A rejected refresh returns false, which makes Login fall back to the password
                // grant.
                if (response.IsSuccessful)
                {
                    m_Token = response.Data.AccessToken;
                    m_RefreshToken = response.Data.RefreshToken;
                    m_TokenValidity = response.Data.ExpiresIn;
                    m_TokenAcquired = DateTime.Now;
                    return true;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

    }
}
