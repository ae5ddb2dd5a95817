using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.QBFC13
{
    #region Enum
    /// <summary>
    /// Open mode for a QuickBooks session
    /// </summary>
    [TypeIdentifier("0cb030a6-7b72-42ce-b92a-849b4a4a2cfb", "Interop.QBFC13.ENOpenMode")]
    public enum ENOpenMode
    {
        /// <summary>
        /// Enum for only allowing one user in the session
        /// </summary>
        omSingleUser,
        /// <summary>
        /// Enum for allowing multiple users in the session
        /// </summary>
        omMultiUser,
        /// <summary>
        /// Enum for allowing a user-specified session
        /// </summary>
        omDontCare
    }
    /// <summary>
    /// Specifies how QuickBooks should handle errors
    /// </summary>
    [TypeIdentifier("0cb030a6-7b72-42ce-b92a-849b4a4a2cfb", "Interop.QBFC13.ENRqOnError")]
    public enum ENRqOnError
    {
        /// <summary>
        /// Enum specifying that processing should stop, there should be no rollback, and 
        /// QuickBooks should throw back an error message, leaving processed requests processed
        /// </summary>
        roeStop,
        /// <summary>
        /// Enum specifying that processing should skip the offending request, and then continue
        /// </summary>
        roeContinue,
        /// <summary>
        /// Enum specifying processing should stop, rollback any changes, then throw back an error
        /// message.
        /// </summary>
        roeRollback
    }

    #endregion


    #region Cross-Endpoint Generics
    /// <summary>
    /// Interface to the QBFC general type for request preferences
    /// </summary>
    [ComImport]
    [Guid("929E580B-3D9F-4252-BE86-511799882B11")]
    [TypeIdentifier]
    public interface IAttributesRqSet
    {
        /// <summary>
        /// Gets/sets the value of the OnError property
        /// </summary>
        /// <value>One of these values: roeStop=0, roeContinue=1, roeRollback=2</value>
        [DispId(2)]
        ENRqOnError OnError
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
    /// <summary>
    /// Interface to the QBFC list of strings
    /// </summary>
    [ComImport]
    [Guid("727A1BF8-1571-4D56-AA0C-CC42BCE87632")]
    [TypeIdentifier]
    public interface IBSTRList : IQBBase
    {
        /// <summary>
        /// The number of elements in the collection
        /// </summary>
        [DispId(5)]
        int Count
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Method to return the string at the specified offset into the list
        /// </summary>
        /// <param name="index">The offset into the list of the string to return</param>
        /// <returns>The string at the indexed offset into the list</returns>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAt(int index);
    }
    /// <summary>
    /// Interface to the QBFC general type for host responses
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("DF330783-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IHostRet : IQBBase
    {
        /// <summary>
        /// A Collection of Supported qbXML Versions
        /// </summary>
        [DispId(8)]
        IBSTRList SupportedQBXMLVersionList
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Interface to the QBFC Item Inventory Add Request type
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("DF330965-953C-4813-BAEC-F65DDBBFEB5B")]
    public interface IItemInventoryAdd : IQBBase
    {
        /// <summary>
        /// Gets/sets the value of the Name property
        /// </summary>
        [DispId(4)]
        IQBStringType Name
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The sales description for the item.
        /// </summary>
        [DispId(13)]
        IQBStringType SalesDesc
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The sales price for the item.
        /// </summary>
        [DispId(14)]
        IQBPriceType SalesPrice
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The account to which to assign sales of the item. Item types with IncomeAccountRef are:
        /// Inventory, Non-inventory , Service, Assembly
        /// </summary>
        [DispId(15)]
        IQBBaseRef IncomeAccountRef
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The account to which to assign purchase of the item. Item types with COGSAccountRef are:
        /// Inventory, Assembly.
        /// </summary>
        [DispId(19)]
        IQBBaseRef COGSAccountRef
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The account to which to assign ongoing value of the item as an asset. Item types with AssetAccountRef are:
        /// Inventory
        /// </summary>
        [DispId(21)]
        IQBBaseRef AssetAccountRef
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Interface to the QBFC general type for operations on a request message set
    /// </summary>
    [ComImport]
    [Guid("5E7E44AA-5357-49C8-8446-210C88414161")]
    [TypeIdentifier]
    public interface IMsgSetRequest
    {
        /// <summary>
        /// A collection of message set attributes. Currently only OnError is supported
        /// </summary>
        [DispId(1)]
        IAttributesRqSet Attributes
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// A collection of HostQuery (the collections type allows us to iterate, to
        /// count, and reinitialize the collection as an emtpy collection ie:
        /// myHostQuery = myMsgSet.AppendHostQueryRq()
        /// </summary>
        /// <returns>A HostQuery Collection Object</returns>
        [DispId(216)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IHostQuery AppendHostQueryRq();
        /// <summary>
        /// A collection of ItemInventoryAdd (the collections type allows us to iterate, to
        /// count, and reinitialize the collection as an emtpy collection ie:
        /// myItemInventoryAdd = myMsgSet.AppendItemInventoryAddRq()
        /// </summary>
        /// <returns>A ItemInventoryAdd Collection Object</returns>
        [DispId(231)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IItemInventoryAdd AppendItemInventoryAddRq();
    }
    /// <summary>
    /// The interface to the QBFC response message set
    /// </summary>
    [ComImport]
    [Guid("4F74BE28-06EC-40EB-96CA-2BCE0AB5388D")]
    [TypeIdentifier]
    public interface IMsgSetResponse
    {
        /// <summary>
        /// A list of responses to the requests from the calling message set
        /// </summary>
        [DispId(2)]
        IResponseList ResponseList
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    /// <summary>
    /// Interface to the QBFC general reference type
    /// </summary>
    [ComImport]
    [Guid("80771AA1-3C1B-4288-A52B-123FC735A11A")]
    [TypeIdentifier]
    public interface IQBBaseRef : IQBBase
    {
        /// <summary>
        /// The full name of the object being referenced
        /// </summary>
        [DispId(5)]
        IQBStringType FullName
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Interface to the QBFC general property for a price
    /// </summary>
    [ComImport]
    [Guid("40D68DF9-8F78-4D8A-ACFD-FFA98690A3F7")]
    [TypeIdentifier]
    public interface IQBPriceType : IBasicPropertyType
    {
        /// <summary>
        /// Sets the value of the property
        /// </summary>
        /// <param name="val">The numeric value to set the property to</param>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue(double val);
    }
    /// <summary>
    /// Interface to the QBFC general string value
    /// </summary>
    [ComImport]
    [Guid("AB6669C8-5AE2-4EAF-A0E1-060E1422AE8E")]
    [TypeIdentifier]
    public interface IQBStringType : IBasicPropertyType
    {
        /// <summary>
        /// Sets the value of the property
        /// </summary>
        /// <param name="val">The string value to set the property to</param>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([MarshalAs(UnmanagedType.BStr)] string val);
    }
    /// <summary>
    /// Interface definition to the QBFC general interface for responses to QBFCRequests
    /// </summary>
    [ComImport]
    [Guid("E6B8B892-9537-4FEB-A75E-1B0C9095A7BE")]
    [TypeIdentifier]
    public interface IResponse
    {
        /// <summary>
        /// A reference to the response type itself, for example if a ListQuery request was made,
        /// the Detail will contain information on the list returned.
        /// </summary>
        [DispId(4)]
        IQBBase Detail
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    /// <summary>
    /// Interface definition to the QBFC general response list interface
    /// </summary>
    [Guid("E324CBA9-DB3A-47A0-8AA5-CA6B898E28F8")]
    [TypeIdentifier]
    [ComImport]
    public interface IResponseList
    {
        /// <summary>
        /// Method to return a pointer to the response at the specified position
        /// </summary>
        /// <param name="index">The offset into the list of the response to be retrieved</param>
        /// <returns>An IResponse pointer to the response at the specified offset</returns>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IResponse GetAt(int index);
    }

    #endregion
}
