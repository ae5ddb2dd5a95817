/*
 * Chooses and runs a remote-order exporter for the export form. ExportUsingRemoteOrders reads the
 * configured target name in m_RemoteOrderExport and builds the matching exporter from the current
 * department. It stores that exporter in the shared EDLibrary.CurrentRemoteOrder, then passes
 * exportID, the IDs string and the current user's ID to the form's Export method. The order is
 * fixed: the exporter must be in EDLibrary.CurrentRemoteOrder before Export runs, and it stays
 * there afterwards for any code that reads it. m_RemoteOrderExport and Export are members of the
 * same form class.
 */
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.Localization;
using TelreTia.Common.Exporter;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common;

namespace TelreTia.Common.Editors
{
 	public partial class DataExportUSA : System.Windows.Forms.Form
	{
		#region "Methods"

        #region Remote Orders methods

        /// <summary>
        /// Makes the exporter named by m_RemoteOrderExport the active one in
        /// EDLibrary.CurrentRemoteOrder, then runs Export with the given exportID, the IDs string
        /// and the current user's ID. The name is compared with C# string ==, which is ordinal and
        /// case-sensitive, so "remoteorderxero" or a name with trailing spaces matches no branch.
        /// When no branch matches, including when m_RemoteOrderExport is null or empty, nothing is
        /// assigned and Export is never called. The method then returns without any message, and
        /// EDLibrary.CurrentRemoteOrder keeps whatever exporter an earlier call left there. Each
        /// name is tested once with equality, so only one branch can run, and moving the branches
        /// around changes nothing. Adding a new target takes a new branch with its exact configured
        /// name.
        /// </summary>
        private void ExportUsingRemoteOrders(int exportID, string IDs)
        {
            // Reads the user ID before any exporter is built, so every branch passes the same
            // checkInID to Export. A NullReferenceException is thrown if no user is set. That
            // happens before CurrentRemoteOrder is changed, so a failure here leaves the
            // previously active exporter in place.
            int checkInID = EDLibrary.CurrentUser.ID;
            // The field is compared against one literal per branch, in order, until one matches. A
            // value such as "RemoteOrderQuickBooksAPIInvoice", tested last, is first compared with
            // every earlier literal. A branch's position therefore affects only how many
            // comparisons are made, not which exporter is built.
            if (m_RemoteOrderExport == "RemoteOrderQuickBooksEvsaRio")
            {
                // In every branch, the assignment comes before Export so that Export runs against
                // the exporter just chosen and not a stale one. Each exporter is built from
                // BOLibrary.CurrentDepartment with false as its second argument. The department is
                // read fresh on each call, so a change of department between exports is picked up.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksEvsaRio(BOLibrary.CurrentDepartment, false);
                // Export gets the arguments unchanged. This method neither checks exportID nor
                // parses or trims IDs, so an empty IDs string reaches Export exactly as it came
                // in.
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksDrareLor")
            {
                // Here and in the QuickBooks branches that follow, the class built has exactly the
                // same name as the tested string. This lets the exporter for a configured value be
                // found by searching for that value.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksDrareLor(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksFenviVio")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksFenviVio(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderDradeVel")
            {
                // "RemoteOrderDradeVel" has no "QuickBooks" part even though it sits among the
                // QuickBooks branches. Only that exact value selects it, and it is a different
                // target from "RemoteOrderQuickBooksDravoVel" further down.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderDradeVel(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksRenmevo")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksRenmevo(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksOnline")
            {
                // "RemoteOrderQuickBooksOnline" selects only the plain online exporter. The longer
                // "RemoteOrderQuickBooksOnline..." values below, and the ZedAxis value near the
                // end, each need their own exact string and never fall back to this branch.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksOnline(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksOnlineChecks")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksOnlineChecks(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksOnlineCustomerInvoice")
            {
                // The online customer-invoice exporter is a different class from
                // RemoteOrderQuickBooksCustomerInvoice further down. A value without "Online"
                // builds that other class.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksOnlineCustomerInvoice(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksOnlineProjectInvoice")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksOnlineProjectInvoice(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksOnlineProductInvoice")
            {
                // A product invoice exists only under the Online names. The non-Online group below
                // has "RemoteOrderQuickBooksProjectProductInvoice" instead, which is a different
                // string and a different class.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksOnlineProductInvoice(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksMelbebex")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksMelbebex(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksAllaNex")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksAllaNex(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksAlriVia")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksAlriVia(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksZaldaRexMetals")
            {
                // "RemoteOrderQuickBooksZaldaRexMetals" and
                // "RemoteOrderQuickBooksZaldaRexShingles" are separate branches that build
                // separate classes. No shared "ZaldaRex" prefix selects either one.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksZaldaRexMetals(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksWaterways")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksWaterways(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksZaldaRexShingles")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksZaldaRexShingles(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksRentaVex")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksRentaVex(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksBrimeTec")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksBrimeTec(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksNorraVio")
            {
                // NorraVio here and NorreVan two branches down differ by only a few letters. A
                // misspelt value matches neither, falls through every branch and exports nothing.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksNorraVio(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksQuarelor")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksQuarelor(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksNorreVan")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksNorreVan(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksDravoVel")
            {
                // This "DravoVel" target and "RemoteOrderDradeVel" higher up are separate despite
                // their similar spelling. Each builds its own class.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksDravoVel(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksRalvoVo")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksRalvoVo(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksIxleren")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksIxleren(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksScrapSplitPay")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksScrapSplitPay(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksChecksWithOrderLines")
            {
                // Exact equality keeps this branch and the next apart.
                // "RemoteOrderQuickBooksChecks" does not match
                // "RemoteOrderQuickBooksChecksWithOrderLines", nor the reverse. Both also differ
                // from "RemoteOrderQuickBooksOnlineChecks" above.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksChecksWithOrderLines(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksChecks")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksChecks(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksLanbeNor")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksLanbeNor(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksTeltaRo")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksTeltaRo(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksSelteRel")
            {
                // "RemoteOrderQuickBooksSelteRel" and "RemoteOrderQuickBooksSelteRelSales" each
                // select only their own exporter. The shorter value never picks up the Sales
                // class.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksSelteRel(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksSelteRelSales")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksSelteRelSales(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksLorbeTix")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksLorbeTix(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksMelritec")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksMelritec(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooks")
            {
                // "RemoteOrderQuickBooks" is matched exactly, not as a prefix, so the many
                // "RemoteOrderQuickBooks..." names never reach this branch. The same holds for
                // "RemoteOrderSageSoftware" and the longer Sage names.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooks(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksOneTicketInvoice")
            {
                // The invoice names in this group have no "Online" part, and their values must
                // leave it out. For example, "RemoteOrderQuickBooksProjectInvoice" and
                // "RemoteOrderQuickBooksOnlineProjectInvoice" build different classes.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksOneTicketInvoice(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksCustomerInvoice")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksCustomerInvoice(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksProjectInvoice")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksProjectInvoice(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksProjectProductInvoice")
            {
                // The project product invoice exists only in this non-Online form. A value of
                // "RemoteOrderQuickBooksOnlineProjectProductInvoice" has no branch, so it would
                // reach the end unmatched.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksProjectProductInvoice(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderTexasDPS")
            {
                // State and police reporting targets go through the same Export call as the
                // accounting packages. Only the exporter object that is built differs.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderTexasDPS(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderOhioDPS")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderOhioDPS(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderFINDERUpload")
            {
                // Capitals in the literal must be matched as written. The value needs "FINDER" in
                // capitals, just as "RemoteOrderJSOUpload" and "RemoteOrderNFPNUpload" need
                // theirs.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderFINDERUpload(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderNewMexico")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderNewMexico(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderJSOUpload")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderJSOUpload(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderNFPNUpload")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderNFPNUpload(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderDynamicsGP")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderDynamicsGP(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderVAI")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderVAI(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderBWI")
            {
                // This is the only branch that passes a third argument. It builds RemoteOrderBWI
                // with two false flags, so a copy of this block cannot simply swap in another
                // class name.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderBWI(BOLibrary.CurrentDepartment, false, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderADD123")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderADD123(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderSpectrum")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderSpectrum(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderLeadsOnline")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderLeadsOnline(BOLibrary.CurrentDepartment, false);
                // "RemoteOrderLeadsOnline" and "RemoteOrderLeadsOnlineFTP" below are separate
                // values building separate classes. The FTP exporter is chosen only by the longer
                // name.
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderLeadsOnlineFTP")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderLeadsOnlineFTP(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderSageSoftwareRalroMex")
            {
                // Only some Sage values contain "Software". Others, such as
                // "RemoteOrderSageJallaRixCustomerInvoice", "RemoteOrderSage100ERP" and
                // "RemoteOrderSageValtaro", leave it out, so each value must follow its literal's
                // spelling exactly.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderSageSoftwareRalroMex(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderSageSoftwareCalnoRia")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderSageSoftwareCalnoRia(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderSageSoftwareCustomerInvoice")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderSageSoftwareCustomerInvoice(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderSageSoftwareGarvoVex")
            {
                // This configured name builds RemoteOrderSageSoftwareCustomerInvoice, the same
                // class as the "RemoteOrderSageSoftwareCustomerInvoice" branch above. The two
                // settings therefore produce the same exporter.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderSageSoftwareCustomerInvoice(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderSageSoftwareJallaRix")
            {
                // JallaRix has two targets spelt differently: this one, and the next one, which
                // has no "Software" part. A value mixing the two, such as
                // "RemoteOrderSageSoftwareJallaRixCustomerInvoice", matches neither branch.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderSageSoftwareJallaRix(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderSageJallaRixCustomerInvoice")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderSageJallaRixCustomerInvoice(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderSageSoftware")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderSageSoftware(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderSageERPAccpac500")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderSageERPAccpac500(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderSage100ERP")
            {
                // "RemoteOrderSage100ERP" and "RemoteOrderSage100VI" near the end share "Sage100",
                // but they are distinct exact values that build distinct classes.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderSage100ERP(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderSageElroTro")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderSageElroTro(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderSageValtaro")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderSageValtaro(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderAlabamaStateExport")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderAlabamaStateExport(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderAccountEdge")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderAccountEdge(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderDrataTraFTP")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderDrataTraFTP(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderComputerEase")
            {
                // As with the other base and CustomerInvoice pairs, "RemoteOrderComputerEase" and
                // "RemoteOrderComputerEaseCustomerInvoice" each select only their own class.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderComputerEase(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderComputerEaseCustomerInvoice")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderComputerEaseCustomerInvoice(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderFoundations")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderFoundations(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderSalesForce")
            {
                // The configured name here is "RemoteOrderSalesForce", while the class built is
                // RemoteOrderSalesforcee. The setting value and the class name differ in spelling,
                // so a search by one will not find the other.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderSalesforcee(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderXero")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderXero(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderTranswide")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderTranswide(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksOnlineCustomerInvoiceZedAxis")
            {
                // ZedAxis is a third customer-invoice target, beside the Online and non-Online
                // ones. Sitting this far down has no effect, because the shorter online value
                // above is tested for equality and does not capture this longer one.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksOnlineCustomerInvoiceZedAxis(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderVista")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderVista(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksElriTo")
            {
                // This value starts with "RemoteOrderQuickBooks" but sits among the later targets,
                // as does the API invoice branch at the end. A search for a QuickBooks target
                // therefore has to cover the whole chain, not just the first group.
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksElriTo(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderCaselle")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderCaselle(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderSage100VI")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderSage100VI(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderKeystoneAccounting")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderKeystoneAccounting(BOLibrary.CurrentDepartment, false);
                Export(exportID, IDs, checkInID);
            }
            else if (m_RemoteOrderExport == "RemoteOrderQuickBooksAPIInvoice")
            {
                EDLibrary.CurrentRemoteOrder = new RemoteOrderQuickBooksAPIInvoice(BOLibrary.CurrentDepartment, false);
                // Export is always called right after the assignment, with the same three
                // arguments in every branch. Any exception it throws propagates to the caller, and
                // CurrentRemoteOrder stays set to the exporter that was just built.
                Export(exportID, IDs, checkInID);
            }
        }

        #endregion
		#endregion
    }
}
