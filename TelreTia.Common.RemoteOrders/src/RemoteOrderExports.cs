using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.RemoteOrders
{
    // Exports and integrations that the export screens and the terminal program name, whose own rules are not in
    // the tree. Each exports as the closest existing class of its family does: the law-enforcement uploads as the
    // LeadsOnline FTP upload, the accounting exports as the QuickBooks invoice export, the ERP links as an
    // existing ERP link of the same kind.

    /// <summary>
    /// LeadsOnline export; exports as RemoteOrderLeadsOnlineFTP does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderLeadsOnline : RemoteOrderLeadsOnlineFTP
    {
        public RemoteOrderLeadsOnline(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// BWI law-enforcement export; exports as RemoteOrderLeadsOnlineFTP does, since its own rules are not in the
    /// tree. The third argument (the screen's "Automatically Send Data" choice) has nothing to switch in the base.
    /// </summary>
    public class RemoteOrderBWI : RemoteOrderLeadsOnlineFTP
    {
        public RemoteOrderBWI(Department department, bool importLocally, bool automaticallySend)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// Alabama state law-enforcement export; exports as RemoteOrderLeadsOnlineFTP does, since its own rules are
    /// not in the tree.
    /// </summary>
    public class RemoteOrderAlabamaStateExport : RemoteOrderLeadsOnlineFTP
    {
        public RemoteOrderAlabamaStateExport(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// Account Edge accounting export; exports as RemoteOrderQuickBooks does, since its own rules are not in the
    /// tree.
    /// </summary>
    public class RemoteOrderAccountEdge : RemoteOrderQuickBooks
    {
        public RemoteOrderAccountEdge(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// Elnovio ERP link (ExportTypes.ElnovioSQLOut, an ERP database link); works as RemoteOrderPA, the existing
    /// ERP database link, does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderElnovio : RemoteOrderPA
    {
        public RemoteOrderElnovio(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// Dalrerel ERP link; works as RemoteOrderFileInFileOutG, the generic file-in/file-out link
    /// (ExportTypes.FileIn), does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderDalrerel : RemoteOrderFileInFileOutG
    {
        public RemoteOrderDalrerel(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }
}
