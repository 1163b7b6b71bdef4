/*
 * Wraps a COM server class so managed code can create it with new and call its methods; each call
 * is forwarded to the COM object registered under the class GUID. Every member is an extern method
 * with a fixed dispatch id and no managed body, so this class holds no state and runs no logic of
 * its own. From the signatures, Login is the only member that hands back a login id, and most
 * other calls take an int login id as their first argument. Settings mostly come in Get/Set pairs
 * whose parameters appear in the same order. The class also names an event source interface, which
 * the runtime uses to connect managed handlers to events from the server.
 */
namespace PrivoVio {
    /// <summary>
    /// ComImport makes new ask COM for an instance by this Guid instead of building a managed
    /// object, so the Guid must match the server's registered class id or creation fails.
    /// TypeLibType 2 is the FCanCreate flag, which marks the class as creatable.
    /// ClassInterfaceType.None means no class interface is generated, so COM reaches the members
    /// only through the interfaces listed on the class. The ComSourceInterfaces string gives event
    /// interfaces by full name, each ending in a null character, with a second null ending the
    /// list; here it names one interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("ADBF4F96-B6B4-4E07-9D09-2988D60893B1")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("PrivoVio.IMaxExchSvrEvents\0\0")]
    public class MaxExchSvrClass : IMaxExchSvr, MaxExchSvr, IMaxExchSvrEvents_Event {
        
        /// <summary>
        /// Dispatch ids run from 1 to 64 in declaration order and must match the ids the server
        /// publishes, or late-bound calls reach the wrong member. The book name is copied into a
        /// BSTR for the call, and the int result comes back unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Sync([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook);
        
        /// <summary>
        /// Takes the same login id and book name as Sync, in the same order. The site list comes
        /// back through an out array that the interop marshaller builds, so each call gives the
        /// caller a newly allocated array.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int GetConnectedSites([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, out ConnectedSiteData[] ppsaConnectedSiteData);
        
        /// <summary>
        /// Takes a book name in and returns five values by out parameters: a book name, a database
        /// name, an int book id, an address and a remotes string. Each string is copied out of a
        /// BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int GetSynchronizedAddressBookInfo([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddressBook, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrDatabase, out int plAddressBookID, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddress, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrRemotes);
        
        /// <summary>
        /// Same input shape as GetConnectedSites and GetSites, but the marshaller fills an array of
        /// FavoriteData instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int GetFavorites([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, out FavoriteData[] ppsaFavoriteData);
        
        /// <summary>
        /// The int lSeqNo is passed to the server as given, alongside the login id and book name.
        /// No range is checked on the managed side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int ImportLstInitialDistLst([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, [global::System.Runtime.InteropServices.In()] int lSeqNo);
        
        /// <summary>
        /// One of three setters named Set...Processing. This one carries only the login id,
        /// SetSimultaneousProcessing carries one group of five schedule ints, and
        /// SetIndependentProcessing carries two. GetProcessingType reads the mode back as a single
        /// int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern int SetToManualProcessing([global::System.Runtime.InteropServices.In()] int lLoginId);
        
        /// <summary>
        /// The int lLoginId and the string bstrLoginId are different arguments: the first sits in
        /// the position that Login's plLoginId fills elsewhere, and the second is a string sent as
        /// a BSTR with the password.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int SetEmailType([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] int lEmailType, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPwd);
        
        /// <summary>
        /// Returns the three values SetEmailType takes, in the same order. Its first parameter is
        /// named lLoginType, not lLoginId, but it is an int in the same position the login id takes
        /// in the other calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern int GetEmailType([global::System.Runtime.InteropServices.In()] int lLoginType, out int plEmailType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrLoginId, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrPwd);
        
        /// <summary>
        /// By default COM interop marshals the two bools as VARIANT_BOOL, so true crosses as -1 and
        /// false as 0. lMaxPacketSize passes through with no range check.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern int SetEmailOpts([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] int lMaxPacketSize, [global::System.Runtime.InteropServices.In()] bool bPartialPacketWarning, [global::System.Runtime.InteropServices.In()] bool bSevenBitInternetFormat);
        
        /// <summary>
        /// Reads back, in the same order, the three values SetEmailOpts writes: packet size, then
        /// the two flags.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern int GetEmailOpts([global::System.Runtime.InteropServices.In()] int lLoginId, out int plMaxPacketSize, out bool pbPartialPacketWarning, out bool pbSevenBitInternetFormat);
        
        /// <summary>
        /// Two bools, then two ints for detail levels. The ints go to the server as given, with no
        /// bounds check here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern int SetLoggingOpts([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] bool bServerActivity, [global::System.Runtime.InteropServices.In()] bool bPacketSummary, [global::System.Runtime.InteropServices.In()] int lDetail, [global::System.Runtime.InteropServices.In()] int lSummaryDetail);
        
        /// <summary>
        /// Mirrors SetLoggingOpts, with the outputs in the same order as that method's inputs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern int GetLoggingOpts([global::System.Runtime.InteropServices.In()] int lLoginId, out bool pbServerActivity, out bool pbPacketSummary, out int plDetail, out int plSummaryDetail);
        
        /// <summary>
        /// The only member whose outputs include a login id. The id arrives through plLoginId, not
        /// through the int return value, which is a separate result. GetSynchronizedAddressBooks
        /// later takes the same user and password pair, in the same order.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern int Login([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUser, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword, out int plLoginId);
        
        /// <summary>
        /// The only member with no login id or event id argument; the state comes back as a single
        /// int. RaiseEvent_CurrentState carries an int state of the same type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern int GetCurrentState(out int plState);
        
        /// <summary>
        /// Same login id and book name inputs as GetConnectedSites; the marshaller returns the
        /// sites as a SiteData array.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern int GetSites([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, out SiteData[] ppsaSiteData);
        
        /// <summary>
        /// Takes an on/off flag, then day of week, hour and minute. Unlike the sync schedules there
        /// is no seconds field, interval or units. Values pass through unchecked.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern int SetAddressBookMaintSched([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] bool bOn, [global::System.Runtime.InteropServices.In()] int lDayOfWeek, [global::System.Runtime.InteropServices.In()] int lHour, [global::System.Runtime.InteropServices.In()] int lMinute);
        
        /// <summary>
        /// Returns the four schedule values in the same order SetAddressBookMaintSched accepts
        /// them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern int GetAddressBookMaintSched([global::System.Runtime.InteropServices.In()] int lLoginId, out bool pbOn, out int plDayOfWeek, out int plHour, out int plMinute);
        
        /// <summary>
        /// Takes four bools and one int site team id, in this order: on refresh, maint packets,
        /// team id, just this site, verify DRB. GetAddressBookMaintSettings returns one more flag
        /// than this method takes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern int SetAddressBookMaintSettings([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] bool bAddrBookMaintOnRefresh, [global::System.Runtime.InteropServices.In()] bool bMaintPackets, [global::System.Runtime.InteropServices.In()] int lSiteTeamId, [global::System.Runtime.InteropServices.In()] bool bJustThisSite, [global::System.Runtime.InteropServices.In()] bool bVerifyDRBOnProcess);
        
        /// <summary>
        /// Returns six values, while the setter takes five. pbAllowVerifyDRBOnProcess sits between
        /// pbJustThisSite and pbVerifyDRBOnProcess and has no matching input, so outputs after
        /// pbJustThisSite are shifted by one against the setter's parameters.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern int GetAddressBookMaintSettings([global::System.Runtime.InteropServices.In()] int lLoginId, out bool pbAddrBookMaintOnRefresh, out bool pbMaintPackets, out int plSiteTeamId, out bool pbJustThisSite, out bool pbAllowVerifyDRBOnProcess, out bool pbVerifyDRBOnProcess);
        
        /// <summary>
        /// The five ints are hour, minute, second, interval and units, in that order. The same
        /// order is used by SetSyncTransportSched, SetSimultaneousProcessing and each half of
        /// SetIndependentProcessing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern int SetSyncProcessSched([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] int lHour, [global::System.Runtime.InteropServices.In()] int lMinute, [global::System.Runtime.InteropServices.In()] int lSecond, [global::System.Runtime.InteropServices.In()] int lInterval, [global::System.Runtime.InteropServices.In()] int lUnits);
        
        /// <summary>
        /// Returns the five process schedule ints in the same order SetSyncProcessSched takes them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern int GetSyncProcessSched([global::System.Runtime.InteropServices.In()] int lLoginId, out int plHour, out int plMinute, out int plSecond, out int plInterval, out int plUnits);
        
        /// <summary>
        /// Same five-int shape and order as SetSyncProcessSched, but it is a separate dispatch id
        /// with its own getter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern int SetSyncTransportSched([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] int lHour, [global::System.Runtime.InteropServices.In()] int lMinute, [global::System.Runtime.InteropServices.In()] int lSecond, [global::System.Runtime.InteropServices.In()] int lInterval, [global::System.Runtime.InteropServices.In()] int lUnits);
        
        /// <summary>
        /// Returns the transport schedule ints in the order SetSyncTransportSched takes them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern int GetSyncTransportSched([global::System.Runtime.InteropServices.In()] int lLoginId, out int plHour, out int plMinute, out int plSecond, out int plInterval, out int plUnits);
        
        /// <summary>
        /// A single bool flag, marshalled as VARIANT_BOOL, read back by GetProcessRefreshOnly.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern int SetProcessRefreshOnly([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] bool bRefreshOnly);
        
        /// <summary>
        /// The counterpart of SetProcessRefreshOnly, returning the flag through an out bool.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern int GetProcessRefreshOnly([global::System.Runtime.InteropServices.In()] int lLoginId, out bool pbRefreshOnly);
        
        /// <summary>
        /// Takes a book name and an int lSiteTeamId. SetAddressBookMaintSettings also takes an int
        /// site team id under the same name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern int AddressBookMaintenance([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, [global::System.Runtime.InteropServices.In()] int lSiteTeamId);
        
        /// <summary>
        /// The path and file name go to the server as one BSTR, with no check on the managed side
        /// that the file exists.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern int ImportPacket([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPathFileName);
        
        /// <summary>
        /// Returns one int describing the processing mode; the three Set...Processing methods are
        /// the writers with matching names.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern int GetProcessingType([global::System.Runtime.InteropServices.In()] int lLoginId, out int plProcessingType);
        
        /// <summary>
        /// One group of five ints, in the SetSyncProcessSched order: hour, minute, second,
        /// interval, units.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern int SetSimultaneousProcessing([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] int lHour, [global::System.Runtime.InteropServices.In()] int lMinute, [global::System.Runtime.InteropServices.In()] int lSecond, [global::System.Runtime.InteropServices.In()] int lInterval, [global::System.Runtime.InteropServices.In()] int lUnits);
        
        /// <summary>
        /// Two five-int groups: the lProc values come first, then the lTrans values. For example, a
        /// call with arguments 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 after the login id sends hour 1,
        /// minute 2, second 3, interval 4 and units 5 as the processing group, and 6 through 10 in
        /// the same order as the transport group. Swapping the groups compiles without error
        /// because every argument is an int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern int SetIndependentProcessing([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] int lProcHour, [global::System.Runtime.InteropServices.In()] int lProcMinute, [global::System.Runtime.InteropServices.In()] int lProcSecond, [global::System.Runtime.InteropServices.In()] int lProcInterval, [global::System.Runtime.InteropServices.In()] int lProcUnits, [global::System.Runtime.InteropServices.In()] int lTransHour, [global::System.Runtime.InteropServices.In()] int lTransMinute, [global::System.Runtime.InteropServices.In()] int lTransSecond, [global::System.Runtime.InteropServices.In()] int lTransInterval, [global::System.Runtime.InteropServices.In()] int lTransUnits);
        
        /// <summary>
        /// The name comes back as a BSTR copied into a managed string. The int return value carries
        /// the call result separately.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern int GetMachineName([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrMachineName);
        
        /// <summary>
        /// Returns the log path as a string; this class does not open or check the file.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern int GetLogFilePath([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrLogFilePath);
        
        /// <summary>
        /// Takes only the login id and returns no out values, so the int result is the only
        /// feedback from the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern int Pause([global::System.Runtime.InteropServices.In()] int lLoginId);
        
        /// <summary>
        /// Same shape as Pause: login id in, int result back, nothing else.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern int Resume([global::System.Runtime.InteropServices.In()] int lLoginId);
        
        /// <summary>
        /// The timeout arrives as a plain int through plTimeout; no unit is stated in this
        /// signature.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern int GetIsRunningTimeout([global::System.Runtime.InteropServices.In()] int lLoginId, out int plTimeout);
        
        /// <summary>
        /// lStartPosition is passed as given. The string array has no MarshalAs, so default COM
        /// array marshalling applies: a SAFEARRAY of BSTRs, converted into a new managed string
        /// array.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern int GetStatus([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] int lStartPosition, out string[] ppsaStatus);
        
        /// <summary>
        /// Returns six values: two addresses, an address book id, an encrypted password, a main
        /// port and a secondary port. The book id is a string here, while
        /// GetSynchronizedAddressBookInfo returns an int book id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern int GetFTPSettings([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddress, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddress2, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddressBookId, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrEncryptedPassword, out int plMainPort, out int plSecondaryPort);
        
        /// <summary>
        /// Takes the same six values in the same order as GetFTPSettings returns them. SetFtpPort
        /// and SetFtpPort2 can set the two ports separately.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern int SetFTPSettings([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress2, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBookId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEncryptedPassword, [global::System.Runtime.InteropServices.In()] int lMainPort, [global::System.Runtime.InteropServices.In()] int lSecondaryPort);
        
        /// <summary>
        /// The argument order differs from SetFTPSettings: one address, then the port, then the
        /// encrypted password, then lServerMode, with the book id last. Copying the settings order
        /// here would misplace values without a compile error, since the strings share a type and
        /// so do the ints.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern int TestFTPConnection([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress, [global::System.Runtime.InteropServices.In()] int lPort, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEncryptedPassword, [global::System.Runtime.InteropServices.In()] int lServerMode, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBookId);
        
        /// <summary>
        /// Login id and book name go in; the results come back as a marshalled
        /// SynchronizedAddrBookData array.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern int GetRemoteSynchronizedAddressBook([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, out SynchronizedAddrBookData[] ppsaSynchronizedAddrBookData);
        
        /// <summary>
        /// Sends an int response for the login id. GetMessageBoxInfo and the two message box event
        /// methods carry the related message box data.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern int MessageBoxResponse([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] int lResponse);
        
        /// <summary>
        /// Returns one int through plServerType, with no decoding here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern int GetServerType([global::System.Runtime.InteropServices.In()] int lLoginId, out int plServerType);
        
        /// <summary>
        /// Writes one port. GetFTPSettings reports both ports, as plMainPort and plSecondaryPort.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern int SetFtpPort([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] int lPort);
        
        /// <summary>
        /// Same shape as SetFtpPort, but with its own dispatch id, 44.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern int SetFtpPort2([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] int lPort);
        
        /// <summary>
        /// The address is identified by a book name, lDbId and lAddrType, followed by two addresses
        /// and an encrypted password. GetTransportAddress takes the same first four inputs and
        /// returns the three strings in this order.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern int SetTransportAddress([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, [global::System.Runtime.InteropServices.In()] int lDbId, [global::System.Runtime.InteropServices.In()] int lAddrType, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress2, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEncryptedPassword);
        
        /// <summary>
        /// Declared before its setter, unlike most pairs, so dispatch id 46 is the getter and 47
        /// the setter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern int GetSaveToDisk([global::System.Runtime.InteropServices.In()] int lLoginId, out bool pbSaveToDisk);
        
        /// <summary>
        /// A single bool, marshalled as VARIANT_BOOL, which GetSaveToDisk reads back.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual extern int SetSaveToDisk([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] bool bSaveToDisk);
        
        /// <summary>
        /// Returns the message, button, icon and default button, the same four values in the same
        /// order that RaiseEvent_OpenMessageBox takes after its event id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(48)]
        public virtual extern int GetMessageBoxInfo([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrMsg, out int plButton, out int plIcon, out int plDefaultButton);
        
        /// <summary>
        /// The description comes back as one string through a BSTR out parameter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(49)]
        public virtual extern int GetDatabaseDescription([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrDatabase);
        
        /// <summary>
        /// Progress arrives as a plain int. RaiseEvent_Progress carries an int named lPercent, but
        /// this method does not check any range.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern int GetProgress([global::System.Runtime.InteropServices.In()] int lLoginId, out int plProgress);
        
        /// <summary>
        /// Returns the same four values, in the same order, that RaiseEvent_ProcessSiteInfo takes
        /// after its event id: book name, site name, site id and packet number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern int GetProcessSiteInfo([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddressBookName, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrSiteName, out int plSiteId, out int plPacketNumber);
        
        /// <summary>
        /// The first of the RaiseEvent methods, dispatch ids 52 to 57. These take an lEventId
        /// instead of a login id and have no out parameters. All of them return void except
        /// RaiseEvent_OpenMessageBox.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern void RaiseEvent_Status([global::System.Runtime.InteropServices.In()] int lEventId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrStatus);
        
        /// <summary>
        /// lState has no In attribute, unlike the other arguments, but a by-value int is passed
        /// in-only either way, so it is marshalled the same.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern void RaiseEvent_CurrentState([global::System.Runtime.InteropServices.In()] int lEventId, int lState);
        
        /// <summary>
        /// Takes an event id and an int percent, passed by value with no bounds check.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern void RaiseEvent_Progress([global::System.Runtime.InteropServices.In()] int lEventId, [global::System.Runtime.InteropServices.In()] int lPercent);
        
        /// <summary>
        /// The four values after the event id match, in order, what GetProcessSiteInfo returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern void RaiseEvent_ProcessSiteInfo([global::System.Runtime.InteropServices.In()] int lEventId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBookName, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSiteName, [global::System.Runtime.InteropServices.In()] int lSiteId, [global::System.Runtime.InteropServices.In()] int lPacketNumber);
        
        /// <summary>
        /// The only RaiseEvent method that returns an int. Its message, button, icon and
        /// default-button arguments match GetMessageBoxInfo's outputs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern int RaiseEvent_OpenMessageBox([global::System.Runtime.InteropServices.In()] int lEventId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrMsg, [global::System.Runtime.InteropServices.In()] int lButton, [global::System.Runtime.InteropServices.In()] int lIcon, [global::System.Runtime.InteropServices.In()] int lDefaultButton);
        
        /// <summary>
        /// Takes an event id and an int button id. MessageBoxResponse also sends an int back for a
        /// message box, but under a login id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern void RaiseEvent_CloseMessageBox([global::System.Runtime.InteropServices.In()] int lEventId, [global::System.Runtime.InteropServices.In()] int lButtonId);
        
        /// <summary>
        /// Returns three strings (address, book id, encrypted password), with no port values,
        /// unlike GetFTPSettings.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(58)]
        public virtual extern int GetHttpSettings([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddress, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddressBookId, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrEncryptedPassword);
        
        /// <summary>
        /// Takes the three strings in the same order GetHttpSettings returns them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        public virtual extern int SetHttpSettings([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBookId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEncryptedPassword);
        
        /// <summary>
        /// The inputs match SetTransportAddress's first four arguments. The two addresses and the
        /// encrypted password come back in the order that method takes them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        public virtual extern int GetTransportAddress([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, [global::System.Runtime.InteropServices.In()] int lDbId, [global::System.Runtime.InteropServices.In()] int lAddrType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddress, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddress2, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrEncryptedPassword);
        
        /// <summary>
        /// The only member that returns bool rather than int or void. The COM boolean is converted
        /// to a managed bool, and nothing beyond the login id is passed in.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern bool ValidServerSettings([global::System.Runtime.InteropServices.In()] int lLoginId);
        
        /// <summary>
        /// lOptions is passed as given. The outcome comes back as text through a BSTR out
        /// parameter, separate from the int result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern int DoABVerif([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, [global::System.Runtime.InteropServices.In()] int lOptions, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrOutcome);
        
        /// <summary>
        /// Takes a user and password after the login id, in the same order as Login, and returns a
        /// marshalled SynchronizedDatabaseData array.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern int GetSynchronizedAddressBooks([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUser, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword, out SynchronizedDatabaseData[] ppsaSynchronizedDatabaseData);
        
        /// <summary>
        /// The last member, dispatch id 64. The version comes back as a string and is not parsed
        /// here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern int GetDbVersion([global::System.Runtime.InteropServices.In()] int lLoginId, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrVersion);
    }
}
