/*
 * Four internal classes with only public fields carry client, project, order and weighing records;
 * nothing here validates or converts values.
 */
namespace TelreTia.Common.RemoteOrders
{
    class LClient
    {
        /// <summary>
        /// Typed object here and in LProject but string in LOrder and LWeighing, so copying Site
        /// between them needs a cast or conversion.
        /// </summary>
        public object Site;
        public string CustomerName;
        public string CustomerNumber;
        public string Address;
        public string Zip;
        public string City;
        public string Phone;
        public string CellPhone;
    }

    class LProject
    {
        public object Site;
        public string JobTitle;
        public string JobNumber;
        public string JobAddress;
        public string CustomerNumber;
        /// <summary>
        /// Nullable, so a project may lack this value, unlike the non-nullable Km fields of LOrder
        /// and LWeighing.
        /// </summary>
        public decimal? TransportKM;
    }

    class LOrder
    {
        public string Site;
        public int Transno;
        public int Counter;
        public string Jobcustno;
        public string Requisition;
        public string CustomerNo;
        public string TruckNo;
        public string TransporterNo;
        /// <summary>
        /// Dates are strings, so their format is set by whatever fills them.
        /// </summary>
        public string Date;
        public string Creditno;
        public string Status;
        public decimal WeightGross;
        public decimal Tara;
        public decimal Km;
        public string AritelNo;
        public decimal WeightNet;
        public string ArtikelNo2;
        public decimal ANo2Qua;
        public string ArtikelNo3;
        public decimal ANo3Qua;
        public string ArtikelNo4;
        public decimal ANo4Qua;
    }

    class LWeighing
    {
        public string Created;
        public string Date;
        public int TransNo;
        public int Counter;
        public string Site;
        public string AritelNo;
        public decimal WeightGross;
        public decimal WeightNet;
        public string Jobcustno;
        public string Requisition;
        /// <summary>
        /// CustomerNo and Km are int here but string and decimal in LOrder, so moving them between
        /// the two needs conversion.
        /// </summary>
        public int CustomerNo;
        public string TruckNo;
        public string TransporterNo;
        public int Km;
        public string CreditNo;
        public string Status;
        public decimal Tara;
    }
}
