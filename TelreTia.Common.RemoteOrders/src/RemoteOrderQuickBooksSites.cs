using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.RemoteOrders
{
    // QuickBooks exports that the export screens name for one site or one invoice grouping. Their own rules
    // are not in the tree, so each exports as its base does: the desktop QuickBooks invoice export for site
    // and invoice-grouping variants, the checks export for check variants, the site's sales export for the
    // same site, and the QuickBooks Online export for the Online variants.

    /// <summary>
    /// QuickBooks export named ZaldaRexShingles; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksZaldaRexShingles : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksZaldaRexShingles(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named ZaldaRexMetals; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksZaldaRexMetals : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksZaldaRexMetals(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named Quarelor; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksQuarelor : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksQuarelor(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named NorreVan; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksNorreVan : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksNorreVan(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named LanbeNor; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksLanbeNor : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksLanbeNor(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named SelmezaEquipment; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksSelmezaEquipment : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksSelmezaEquipment(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named DravadexGravel; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksDravadexGravel : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksDravadexGravel(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named TeltaRo; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksTeltaRo : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksTeltaRo(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named RentaVex; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksRentaVex : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksRentaVex(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named Melritec; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksMelritec : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksMelritec(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named LorbeTix; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksLorbeTix : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksLorbeTix(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named BrimeTec; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksBrimeTec : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksBrimeTec(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named AlriVia; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksAlriVia : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksAlriVia(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named AllaNex; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksAllaNex : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksAllaNex(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named SelteRel; exports as RemoteOrderQuickBooksSelteRelSales does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksSelteRel : RemoteOrderQuickBooksSelteRelSales
    {
        public RemoteOrderQuickBooksSelteRel(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named CustomerInvoice; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksCustomerInvoice : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksCustomerInvoice(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named ProjectInvoice; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksProjectInvoice : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksProjectInvoice(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named ProjectProductInvoice; exports as RemoteOrderQuickBooks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksProjectProductInvoice : RemoteOrderQuickBooks
    {
        public RemoteOrderQuickBooksProjectProductInvoice(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named ChecksWithOrderLines; exports as RemoteOrderQuickBooksChecks does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksChecksWithOrderLines : RemoteOrderQuickBooksChecks
    {
        public RemoteOrderQuickBooksChecksWithOrderLines(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named Online; exports as RemoteOrderQuickBooksOnlineCustomerInvoice does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksOnline : RemoteOrderQuickBooksOnlineCustomerInvoice
    {
        public RemoteOrderQuickBooksOnline(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named OnlineProjectInvoice; exports as RemoteOrderQuickBooksOnlineCustomerInvoice does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksOnlineProjectInvoice : RemoteOrderQuickBooksOnlineCustomerInvoice
    {
        public RemoteOrderQuickBooksOnlineProjectInvoice(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }

    /// <summary>
    /// QuickBooks export named OnlineChecks; exports as RemoteOrderQuickBooksOnlineCustomerInvoice does, since its own rules are not in the tree.
    /// </summary>
    public class RemoteOrderQuickBooksOnlineChecks : RemoteOrderQuickBooksOnlineCustomerInvoice
    {
        public RemoteOrderQuickBooksOnlineChecks(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
    }
}
