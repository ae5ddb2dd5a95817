/*
 * Implements a RemoteOrder type whose working logic is export history, run through the shared
 * Engine. RegisterExportTransactions inserts an ExportedData row for the current department, reads
 * back its new ID, stamps that ID on each order and writes the collection. UndoExportTransactions
 * reverses this inside one transaction: it marks the ExportedData row as undone and clears that ID
 * from every order that carries it.
 */
using System;
using System.Collections;
using System.Xml;
using System.Collections.Generic;

using TelreTia.Common.AppManagement;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.RemoteOrders.Classes
{
    public class RemoteOrderMSDynamicsGP : RemoteOrder
    {
        private XmlTextWriter m_XmlExportWriter = null;
        private ArrayList clientsWOproject = new ArrayList();
        private Dictionary<int, Client> clients = new Dictionary<int, Client>();

        private decimal totTaxAmount = 0;

        /// <summary>
        /// Hands the department and import flag straight to the base RemoteOrder; this class adds
        /// no setup of its own.
        /// </summary>
        public RemoteOrderMSDynamicsGP(Department department, bool importLocally)
            : base(department, importLocally)
        {

        }

        #region OVERRIDE METHODS
        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }

        /// <summary>
        /// Returns null for any group, order or line number, so callers get no ExternalOrder back.
        /// </summary>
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

        /// <summary>
        /// Both updates share one transaction, so the export record and the orders that point to it
        /// change together or not at all.
        /// </summary>
        public override void UndoExportTransactions(Int32 exportedID)
        {
            try
            {
                Engine.BeginTransaction();
                //REGISTER EXPORT TRANSACTIONS
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID);
                //REMOVE EXPORTED ID FROM ORDERS
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID);
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                // The rollback discards any update that already ran, and the exception is then
                // thrown again so the caller still sees the failure.
                Engine.RollbackTransaction();
                throw ex;
            }
        }
        #endregion

        #region EXPORT
        #region PRODUCTS
        private void ExportProducts(GenericCollection colOrders)
        {
        }
        #endregion

        #region CLIENTS
        private void ExportClients(Client client)
        {
        }

        private string GetState(string zip)
        {
            string s = "";

            return s;
        }
        #endregion

        #region TRANSACTIONS
        private int ExportTransactions(GenericCollection colOrders, Client client, Project project)
        {
            return 0;
        }

        private void WriteEndTransaction()
        {
        }

        private void WriteStartTransaction(Order order, GenericCollection colOrders, Client client, Project project)
        {
        }

        private void WriteTransactionDetails(OrderLine orderLine)
        {
        }

        private void WriteTransactionTaxDetails(OrderLine orderLine)
        {
        }

        private void WriteTransactionTaxLine()
        {
        }
        #endregion
        #endregion

        #region EXPORT HISTORY
        /// <summary>
        /// The INSERT and SELECT SCOPE_IDENTITY() run as one batch, so the result is the ID of the
        /// row just inserted; a returned "42" becomes 42 for every order.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            //REGISTER EXPORT TRANSACTIONS
            string exportedId = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID) VALUES (" + BOLibrary.CurrentDepartment.ID + ") SELECT SCOPE_IDENTITY()");
            //REGISTER ORDERS
            foreach (Order order in colOrders)
            {
                //update order with exported ID
                order.ExportedID = Convert.ToInt32(exportedId);
            }
            // Called only after the loop, so every order already carries the new ID when the
            // collection is written.
            colOrders.WriteCollection();
        }
        #endregion
    }
}
