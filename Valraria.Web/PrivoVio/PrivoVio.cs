/*
 * Declares value types whose fields are laid out for exchange with native COM code, with strings
 * passed as BSTRs and integers as 32-bit values. The tag-prefixed structs and the Guid-marked
 * structs below repeat the same fields in the same order, so each matching pair has an identical
 * native layout.
 */
using System;
using System.Runtime.InteropServices;
namespace PrivoVio {
    
    
    /// <summary>
    /// Sequential layout fixes native offsets by declaration order, so reordering or inserting
    /// fields shifts every later offset; Pack=4 caps alignment at 4 bytes, so on 64-bit the 8-byte
    /// BSTR pointer plus lSeqNo makes a 12-byte record rather than 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tagFavoriteData {
        
        /// <summary>
        /// A null string marshals as a null BSTR pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrDescription;
        
        public int lSeqNo;
    }
    
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tagConnectedSiteData {
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrSiteName;
        
        public int lAddressBookID;
        
        public int lTransportType;
        
        public int lDirection;
    }
    
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tagSiteData {
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrSiteName;
        
        public int lSiteTeamId;
    }
    
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tagSynchronizedDatabaseData {
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrName;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrId;
    }
    
    /// <summary>
    /// On 64-bit the five BSTR pointers fill offsets 0 to 39, so lPort sits at 40 and lPort2 at 44,
    /// giving 48 bytes; on 32-bit the same ints sit at 20 and 24.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tagSynchronizedAddrBookData {
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrAddressBook;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrAddressBookId;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrAddress;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrAddress2;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrTransportType;
        
        public int lPort;
        
        public int lPort2;
    }
    
    /// <summary>
    /// The Guid gives this record the identity COM uses to describe its layout, for instance when
    /// it is carried inside a VARIANT or SAFEARRAY.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    [Guid("E8880E9F-8CE6-4EBA-A277-73DE1493D53A")]
    public struct SiteData {
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrSiteName;
        
        public int lSiteTeamId;
    }
    
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    [Guid("9FD38B67-7B88-4DF3-B994-9575EA9C83B8")]
    public struct SynchronizedDatabaseData {
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrName;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrId;
    }
    
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    [Guid("3C536EC3-4E0F-40C0-B42C-F2FD94F372FF")]
    public struct SynchronizedAddrBookData {
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrAddressBook;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrAddressBookId;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrAddress;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrAddress2;
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrTransportType;
        
        public int lPort;
        
        public int lPort2;
    }
}
