/*
 * Declares the managed binding for an existing COM dual interface so that .NET code can drive a
 * COM object through a runtime-callable wrapper. Through it callers log in, read and write
 * per-login settings (e-mail, logging, schedules, FTP, HTTP and transport addresses), run
 * address-book sync, import and maintenance, and poll status, progress, state and message-box
 * prompts. Login is the only member that hands back a login id, and most other members take that
 * id as their first argument. Many settings come as Get/Set pairs whose parameter lists mirror
 * each other. All the state these calls read and write lives in the COM object, not in this
 * interface.
 */
namespace PrivoVio {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID must equal the IID the COM object answers to in QueryInterface; if it differs,
    /// casting the object to this interface fails. ComImport means the runtime never implements
    /// these members itself but forwards each call to the COM object. The type-library flag value
    /// 4288 is 4096 + 128 + 64, the TypeLibTypeFlags bits FDispatchable, FNonExtensible and FDual.
    /// With no InterfaceType attribute the runtime treats the interface as dual, so early-bound
    /// calls go through vtable slots in declaration order. Because DispIds here run 1 to 64 in that
    /// same order, the member with DispId n sits in zero-based slot 6 + n, after the seven IUnknown
    /// and IDispatch slots. Inserting or reordering members shifts every later slot. No member has
    /// PreserveSig, so a failing HRESULT is thrown as a managed exception, and each int or bool
    /// result is the COM method's hidden retval, not the HRESULT.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("39B8615A-393B-4349-A36C-152AAB51E891")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface IMaxExchSvr {
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="bstrAddressBook">[In]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Sync([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook);
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="bstrAddressBook">[In]</param>
        /// <param name="ppsaConnectedSiteData">[Out]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetConnectedSites(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, 
                    out ConnectedSiteData[] ppsaConnectedSiteData);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="bstrAddressBook">[In]</param>
        /// <param name="pbstrAddressBook">[Out]</param>
        /// <param name="pbstrDatabase">[Out]</param>
        /// <param name="plAddressBookID">[Out]</param>
        /// <param name="pbstrAddress">[Out]</param>
        /// <param name="pbstrRemotes">[Out]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetSynchronizedAddressBookInfo(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddressBook, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrDatabase, 
                    out int plAddressBookID, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddress, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrRemotes);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="bstrAddressBook">[In]</param>
        /// <param name="ppsaFavoriteData">[Out]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetFavorites(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, 
                    out FavoriteData[] ppsaFavoriteData);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="bstrAddressBook">[In]</param>
        /// <param name="lSeqNo">[In]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ImportLstInitialDistLst(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, 
                    [System.Runtime.InteropServices.In] int lSeqNo);
        
        /// <param name="lLoginId">[In]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetToManualProcessing([System.Runtime.InteropServices.In] int lLoginId);
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="lEmailType">[In]</param>
        /// <param name="bstrLoginId">[In]</param>
        /// <param name="bstrPwd">[In]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetEmailType(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    [System.Runtime.InteropServices.In] int lEmailType, 
                    [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLoginId, 
                    [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPwd);
        
        
        /// <param name="lLoginType">[In]</param>
        /// <param name="plEmailType">[Out]</param>
        /// <param name="pbstrLoginId">[Out]</param>
        /// <param name="pbstrPwd">[Out]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetEmailType(
                    [System.Runtime.InteropServices.In] int lLoginType, 
                    out int plEmailType, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrLoginId, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrPwd);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="lMaxPacketSize">[In]</param>
        /// <param name="bPartialPacketWarning">[In]</param>
        /// <param name="bSevenBitInternetFormat">[In]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(9)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetEmailOpts(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    [System.Runtime.InteropServices.In] int lMaxPacketSize, 
                    [System.Runtime.InteropServices.In] bool bPartialPacketWarning, 
                    [System.Runtime.InteropServices.In] bool bSevenBitInternetFormat);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="plMaxPacketSize">[Out]</param>
        /// <param name="pbPartialPacketWarning">[Out]</param>
        /// <param name="pbSevenBitInternetFormat">[Out]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetEmailOpts(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    out int plMaxPacketSize, 
                    out bool pbPartialPacketWarning, 
                    out bool pbSevenBitInternetFormat);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="bServerActivity">[In]</param>
        /// <param name="bPacketSummary">[In]</param>
        /// <param name="lDetail">[In]</param>
        /// <param name="lSummaryDetail">[In]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetLoggingOpts(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    [System.Runtime.InteropServices.In] bool bServerActivity, 
                    [System.Runtime.InteropServices.In] bool bPacketSummary, 
                    [System.Runtime.InteropServices.In] int lDetail, 
                    [System.Runtime.InteropServices.In] int lSummaryDetail);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="pbServerActivity">[Out]</param>
        /// <param name="pbPacketSummary">[Out]</param>
        /// <param name="plDetail">[Out]</param>
        /// <param name="plSummaryDetail">[Out]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetLoggingOpts(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    out bool pbServerActivity, 
                    out bool pbPacketSummary, 
                    out int plDetail, 
                    out int plSummaryDetail);
        
        
        /// <param name="bstrUser">[In]</param>
        /// <param name="bstrPassword">[In]</param>
        /// <param name="plLoginId">[Out]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Login(
                    [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUser, 
                    [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword, 
                    out int plLoginId);
        
        
        /// <param name="plState">[Out]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetCurrentState(out int plState);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="bstrAddressBook">[In]</param>
        /// <param name="ppsaSiteData">[Out]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetSites(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, 
                    out SiteData[] ppsaSiteData);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="bOn">[In]</param>
        /// <param name="lDayOfWeek">[In]</param>
        /// <param name="lHour">[In]</param>
        /// <param name="lMinute">[In]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(16)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetAddressBookMaintSched(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    [System.Runtime.InteropServices.In] bool bOn, 
                    [System.Runtime.InteropServices.In] int lDayOfWeek, 
                    [System.Runtime.InteropServices.In] int lHour, 
                    [System.Runtime.InteropServices.In] int lMinute);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="pbOn">[Out]</param>
        /// <param name="plDayOfWeek">[Out]</param>
        /// <param name="plHour">[Out]</param>
        /// <param name="plMinute">[Out]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(17)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetAddressBookMaintSched(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    out bool pbOn, 
                    out int plDayOfWeek, 
                    out int plHour, 
                    out int plMinute);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="bAddrBookMaintOnRefresh">[In]</param>
        /// <param name="bMaintPackets">[In]</param>
        /// <param name="lSiteTeamId">[In]</param>
        /// <param name="bJustThisSite">[In]</param>
        /// <param name="bVerifyDRBOnProcess">[In]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(18)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetAddressBookMaintSettings(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    [System.Runtime.InteropServices.In] bool bAddrBookMaintOnRefresh, 
                    [System.Runtime.InteropServices.In] bool bMaintPackets, 
                    [System.Runtime.InteropServices.In] int lSiteTeamId, 
                    [System.Runtime.InteropServices.In] bool bJustThisSite, 
                    [System.Runtime.InteropServices.In] bool bVerifyDRBOnProcess);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="pbAddrBookMaintOnRefresh">[Out]</param>
        /// <param name="pbMaintPackets">[Out]</param>
        /// <param name="plSiteTeamId">[Out]</param>
        /// <param name="pbJustThisSite">[Out]</param>
        /// <param name="pbAllowVerifyDRBOnProcess">[Out]</param>
        /// <param name="pbVerifyDRBOnProcess">[Out]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(19)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetAddressBookMaintSettings(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    out bool pbAddrBookMaintOnRefresh, 
                    out bool pbMaintPackets, 
                    out int plSiteTeamId, 
                    out bool pbJustThisSite, 
                    out bool pbAllowVerifyDRBOnProcess, 
                    out bool pbVerifyDRBOnProcess);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="lHour">[In]</param>
        /// <param name="lMinute">[In]</param>
        /// <param name="lSecond">[In]</param>
        /// <param name="lInterval">[In]</param>
        /// <param name="lUnits">[In]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(20)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetSyncProcessSched(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    [System.Runtime.InteropServices.In] int lHour, 
                    [System.Runtime.InteropServices.In] int lMinute, 
                    [System.Runtime.InteropServices.In] int lSecond, 
                    [System.Runtime.InteropServices.In] int lInterval, 
                    [System.Runtime.InteropServices.In] int lUnits);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="plHour">[Out]</param>
        /// <param name="plMinute">[Out]</param>
        /// <param name="plSecond">[Out]</param>
        /// <param name="plInterval">[Out]</param>
        /// <param name="plUnits">[Out]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(21)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetSyncProcessSched(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    out int plHour, 
                    out int plMinute, 
                    out int plSecond, 
                    out int plInterval, 
                    out int plUnits);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="lHour">[In]</param>
        /// <param name="lMinute">[In]</param>
        /// <param name="lSecond">[In]</param>
        /// <param name="lInterval">[In]</param>
        /// <param name="lUnits">[In]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(22)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetSyncTransportSched(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    [System.Runtime.InteropServices.In] int lHour, 
                    [System.Runtime.InteropServices.In] int lMinute, 
                    [System.Runtime.InteropServices.In] int lSecond, 
                    [System.Runtime.InteropServices.In] int lInterval, 
                    [System.Runtime.InteropServices.In] int lUnits);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="plHour">[Out]</param>
        /// <param name="plMinute">[Out]</param>
        /// <param name="plSecond">[Out]</param>
        /// <param name="plInterval">[Out]</param>
        /// <param name="plUnits">[Out]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(23)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetSyncTransportSched(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    out int plHour, 
                    out int plMinute, 
                    out int plSecond, 
                    out int plInterval, 
                    out int plUnits);
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="bRefreshOnly">[In]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(24)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetProcessRefreshOnly(
                    [System.Runtime.InteropServices.In] int lLoginId, 
                    [System.Runtime.InteropServices.In] bool bRefreshOnly);
        
        
        /// <param name="lLoginId">[In]</param>
        /// <param name="pbRefreshOnly">[Out]</param>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(25)))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetProcessRefreshOnly([System.Runtime.InteropServices.In] int lLoginId, out bool pbRefreshOnly);

        /// <summary>
        /// Takes the same login id and address-book name as Sync, plus an int site team id of the
        /// same shape as the one carried by SetAddressBookMaintSettings and
        /// GetAddressBookMaintSettings. The interface does not link these values to each other.
        /// Whatever the COM object does with them, a failing HRESULT reaches the caller as an
        /// exception rather than as the int result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (26))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int AddressBookMaintenance([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, [System.Runtime.InteropServices.In] int lSiteTeamId);
        /// <summary>
        /// The file name is passed through unchanged as a BSTR, so any interpretation of the path
        /// happens inside the COM object, not in the calling process. A null managed string
        /// marshals as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (27))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ImportPacket([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPathFileName);
        /// <summary>
        /// Two separate values come back from one call. plProcessingType is the COM method's second
        /// argument, and the int result is a further hidden retval argument after it, so the two
        /// should not be confused. No setter named for the processing type exists. The setters with
        /// processing in their names are SetToManualProcessing, SetSimultaneousProcessing and
        /// SetIndependentProcessing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (28))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetProcessingType([System.Runtime.InteropServices.In] int lLoginId, out int plProcessingType);
        /// <summary>
        /// Takes a single schedule group in the hour, minute, second, interval, units order also
        /// used by SetSyncProcessSched and SetSyncTransportSched. Every argument is an int, so
        /// swapping two of them still compiles and only shows up in how the COM object acts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (29))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetSimultaneousProcessing([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] int lHour, [System.Runtime.InteropServices.In] int lMinute, [System.Runtime.InteropServices.In] int lSecond, [System.Runtime.InteropServices.In] int lInterval, [System.Runtime.InteropServices.In] int lUnits);
        /// <summary>
        /// After the login id come two five-int groups, processing first and transport second. Each
        /// group is in hour, minute, second, interval, units order, matching the outs of
        /// GetSyncProcessSched and GetSyncTransportSched. To pass both current schedules through
        /// unchanged, read the five outs from each getter and supply them in that order: one id
        /// plus ten schedule ints, eleven arguments in all.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (30))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetIndependentProcessing([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] int lProcHour, [System.Runtime.InteropServices.In] int lProcMinute, [System.Runtime.InteropServices.In] int lProcSecond, [System.Runtime.InteropServices.In] int lProcInterval, [System.Runtime.InteropServices.In] int lProcUnits, [System.Runtime.InteropServices.In] int lTransHour, [System.Runtime.InteropServices.In] int lTransMinute, [System.Runtime.InteropServices.In] int lTransSecond, [System.Runtime.InteropServices.In] int lTransInterval, [System.Runtime.InteropServices.In] int lTransUnits);
        /// <summary>
        /// The interop marshaler copies the returned BSTR into a managed string and frees the BSTR
        /// itself, so the caller holds only the managed string. A null BSTR from the COM object
        /// arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (31))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetMachineName([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrMachineName);
        /// <summary>
        /// Only a getter exists for the log path. The logging switches are written and read
        /// separately through SetLoggingOpts and GetLoggingOpts, whose parameters do not include a
        /// path.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (32))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetLogFilePath([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrLogFilePath);
        /// <summary>
        /// Only the login id crosses the boundary, and Resume has exactly the same shape. Nothing
        /// in this interface checks that Pause and Resume calls are paired, so any unmatched call
        /// goes to the COM object as is. GetCurrentState and RaiseEvent_CurrentState are the
        /// members that carry a state value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (33))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Pause([System.Runtime.InteropServices.In] int lLoginId);
        /// <summary>
        /// Mirrors Pause: one login id in and an int retval out. Any failing HRESULT is raised as
        /// an exception, so a normal return means the COM call itself succeeded.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (34))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Resume([System.Runtime.InteropServices.In] int lLoginId);
        /// <summary>
        /// The timeout arrives in plTimeout, while the int result is a separate hidden retval.
        /// Reading the return value in place of plTimeout yields a different number. The signature
        /// sets no unit or range for either value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (35))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetIsRunningTimeout([System.Runtime.InteropServices.In] int lLoginId, out int plTimeout);
        /// <summary>
        /// In a COM interface, an array without MarshalAs defaults to a SAFEARRAY and its strings
        /// to BSTRs. The status lines therefore come back as a SAFEARRAY of BSTR, which the
        /// marshaler turns into a new managed string array. lStartPosition is forwarded as is, and
        /// the interface defines no range for it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (36))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetStatus([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] int lStartPosition, out string[] ppsaStatus);
        /// <summary>
        /// The six outs come in the same order as the six inputs of SetFTPSettings after the login
        /// id. Reading them and passing them straight back therefore rewrites the same values. The
        /// password string is handed over exactly as the COM object supplies it. SetFtpPort and
        /// SetFtpPort2 each take a single int port of the same shape as plMainPort and
        /// plSecondaryPort.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (37))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetFTPSettings([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddress, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddress2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddressBookId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrEncryptedPassword, out int plMainPort, out int plSecondaryPort);
        /// <summary>
        /// Four BSTR strings sit next to each other, so swapping, say, bstrAddress and bstrAddress2
        /// still compiles and is passed on unnoticed. Null strings marshal as null BSTRs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (38))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetFTPSettings([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress2, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBookId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEncryptedPassword, [System.Runtime.InteropServices.In] int lMainPort, [System.Runtime.InteropServices.In] int lSecondaryPort);
        /// <summary>
        /// The argument order differs from SetFTPSettings. Here a single address is followed
        /// directly by its port, then the password, an int server mode, and the address-book id
        /// last. Copying arguments positionally from SetFTPSettings would therefore mismatch them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (39))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int TestFTPConnection([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress, [System.Runtime.InteropServices.In] int lPort, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEncryptedPassword, [System.Runtime.InteropServices.In] int lServerMode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBookId);
        /// <summary>
        /// The result is a SAFEARRAY whose elements the marshaler converts into
        /// SynchronizedAddrBookData values. That type's layout must therefore match what the COM
        /// object writes for each element, or the conversion fails or misreads fields.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (40))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetRemoteSynchronizedAddressBook([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, out SynchronizedAddrBookData[] ppsaSynchronizedAddrBookData);
        /// <summary>
        /// Carries one int reply for the login. The message-box members line up by their
        /// parameters: RaiseEvent_OpenMessageBox takes a message, button, icon and default button,
        /// and GetMessageBoxInfo returns the same four values in the same order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (41))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int MessageBoxResponse([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] int lResponse);
        /// <summary>
        /// The server type is a raw int. No enum is declared here, so callers compare plain
        /// numbers, and the int result is a separate retval from plServerType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (42))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetServerType([System.Runtime.InteropServices.In] int lLoginId, out int plServerType);
        /// <summary>
        /// Sets one port value on its own. SetFTPSettings also takes both ports together with the
        /// addresses and credentials, so the two ways of writing a port overlap.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (43))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetFtpPort([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] int lPort);
        /// <summary>
        /// Has the same shape as SetFtpPort, one login id and one int port. The two differ only in
        /// their DispId and vtable slot, so calling the wrong one sends the port to the other
        /// member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (44))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetFtpPort2([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] int lPort);
        /// <summary>
        /// GetTransportAddress takes the same first four arguments (login id, address book, lDbId,
        /// lAddrType) and returns the three strings accepted here. A read-modify-write must
        /// therefore pass identical values for those four to both calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (45))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetTransportAddress([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, [System.Runtime.InteropServices.In] int lDbId, [System.Runtime.InteropServices.In] int lAddrType, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress2, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEncryptedPassword);
        /// <summary>
        /// Every bool in this interface crosses as a VARIANT_BOOL, where true is -1 and false is 0.
        /// On the way back, the marshaler maps any nonzero value to true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (46))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetSaveToDisk([System.Runtime.InteropServices.In] int lLoginId, out bool pbSaveToDisk);
        /// <summary>
        /// Passing true sends VARIANT_TRUE (-1) and false sends 0. GetSaveToDisk reads the value
        /// back through the same conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (47))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetSaveToDisk([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] bool bSaveToDisk);
        /// <summary>
        /// The four outs match the inputs of RaiseEvent_OpenMessageBox in order: message, button,
        /// icon, default button. The button, icon and default-button values are raw ints with no
        /// range set here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (48))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetMessageBoxInfo([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrMsg, out int plButton, out int plIcon, out int plDefaultButton);
        /// <summary>
        /// Returns a single database string. GetSynchronizedAddressBookInfo also returns a
        /// pbstrDatabase out for a named address book, so there are two distinct ways to read a
        /// database string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (49))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetDatabaseDescription([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrDatabase);
        /// <summary>
        /// The interface sets no range on plProgress. RaiseEvent_Progress carries its own value in
        /// a parameter named lPercent, but nothing here ties the two numbers together or clamps
        /// them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (50))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetProgress([System.Runtime.InteropServices.In] int lLoginId, out int plProgress);
        /// <summary>
        /// The four outs match the inputs of RaiseEvent_ProcessSiteInfo in order: address-book
        /// name, site name, site id, packet number. The same values can thus be pushed in through
        /// the event member and read out through this one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (51))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetProcessSiteInfo([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddressBookName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrSiteName, out int plSiteId, out int plPacketNumber);
        /// <summary>
        /// Unlike most members, this one returns void, so the COM method has no retval. A failing
        /// HRESULT is still turned into an exception. The call runs from the managed caller into
        /// the COM object, with lEventId as its first argument instead of a login id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (52))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RaiseEvent_Status([System.Runtime.InteropServices.In] int lEventId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrStatus);
        /// <summary>
        /// lState lacks the In attribute that the other arguments carry, but a by-value int is
        /// marshaled in only, so the call behaves the same. The matching reader is GetCurrentState,
        /// which takes no login id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (53))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RaiseEvent_CurrentState([System.Runtime.InteropServices.In] int lEventId, int lState);
        /// <summary>
        /// Sends a single int lPercent alongside the event id. The value is not checked against any
        /// range here before it reaches the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (54))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RaiseEvent_Progress([System.Runtime.InteropServices.In] int lEventId, [System.Runtime.InteropServices.In] int lPercent);
        /// <summary>
        /// Pushes the same four values that GetProcessSiteInfo returns, in the same order. The two
        /// string arguments marshal as BSTRs and the two ints by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (55))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RaiseEvent_ProcessSiteInfo([System.Runtime.InteropServices.In] int lEventId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBookName, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSiteName, [System.Runtime.InteropServices.In] int lSiteId, [System.Runtime.InteropServices.In] int lPacketNumber);
        /// <summary>
        /// This is the only RaiseEvent member with an int result, which comes from the COM method's
        /// retval. The other RaiseEvent members return nothing. The message, button, icon and
        /// default-button inputs are what GetMessageBoxInfo later returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (56))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int RaiseEvent_OpenMessageBox([System.Runtime.InteropServices.In] int lEventId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrMsg, [System.Runtime.InteropServices.In] int lButton, [System.Runtime.InteropServices.In] int lIcon, [System.Runtime.InteropServices.In] int lDefaultButton);
        /// <summary>
        /// Takes one int button id after the event id and returns nothing. A failure surfaces only
        /// as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (57))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RaiseEvent_CloseMessageBox([System.Runtime.InteropServices.In] int lEventId, [System.Runtime.InteropServices.In] int lButtonId);
        /// <summary>
        /// Returns three strings: address, address-book id and password. Unlike GetFTPSettings
        /// there is no second address and no port. The order matches the three inputs of
        /// SetHttpSettings after the login id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (58))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetHttpSettings([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddress, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddressBookId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrEncryptedPassword);
        /// <summary>
        /// Three adjacent BSTR arguments follow the login id. Since all are strings, passing them
        /// in the wrong order compiles and is not caught before the COM object receives them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (59))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SetHttpSettings([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBookId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEncryptedPassword);
        /// <summary>
        /// The first four inputs pick the same entry as SetTransportAddress, and the three outs
        /// return address, second address and password in the order that method takes them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (60))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetTransportAddress([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, [System.Runtime.InteropServices.In] int lDbId, [System.Runtime.InteropServices.In] int lAddrType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddress, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrAddress2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrEncryptedPassword);
        /// <summary>
        /// This is the only member whose result is bool. It comes back from a VARIANT_BOOL retval,
        /// and a failing HRESULT is thrown rather than reported as false. It takes only the login
        /// id and returns no detail about which setting is at fault.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (61))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ValidServerSettings([System.Runtime.InteropServices.In] int lLoginId);
        /// <summary>
        /// Three separate results come out: pbstrOutcome as a string, the int retval, and any
        /// exception from a failing HRESULT. lOptions is a plain int with no declared flags or
        /// range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (62))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int DoABVerif([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddressBook, [System.Runtime.InteropServices.In] int lOptions, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrOutcome);
        /// <summary>
        /// Unlike the other list getters, this one takes a user and password in addition to the
        /// login id, the same pair Login accepts. The SAFEARRAY result is converted element by
        /// element into SynchronizedDatabaseData values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (63))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetSynchronizedAddressBooks([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUser, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword, out SynchronizedDatabaseData[] ppsaSynchronizedDatabaseData);
        /// <summary>
        /// The version arrives as a raw string, and nothing here parses or compares it. Any version
        /// check has to be done by the caller on that string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute((int) (64))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetDbVersion([System.Runtime.InteropServices.In] int lLoginId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrVersion);
    }
}
