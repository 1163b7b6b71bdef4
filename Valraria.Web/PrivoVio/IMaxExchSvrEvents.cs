/*
 * Declares a COM dispatch interface that a COM server calls to report status text, a state code,
 * percent progress and site details, and to open or close a message box. Three delegates match the
 * signatures of the CloseMessageBox, CurrentState and Progress events.
 */
namespace PrivoVio {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Because this is an IDispatch interface, calls are bound by DispId rather than by method
    /// order, so the DispId values must match the COM type library.
    /// </summary>
    [ComImport()]
    [Guid("93F6FA37-59EA-454D-8603-522911BF77CF")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMaxExchSvrEvents {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Status([In][MarshalAs(UnmanagedType.BStr)] string bstrStatus);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void CurrentState([In] int lState);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Progress([In] int lPercent);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ProcessSiteInfo(
                    [In][MarshalAs(UnmanagedType.BStr)] string bstrSiteName, 
                    [In] int lSiteId, 
                    [In] int lPacketNumber);
        
        /// <summary>
        /// Strings are marshaled as BSTRs; the button and icon codes pass through as plain ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OpenMessageBox([In][MarshalAs(UnmanagedType.BStr)] string bstrMsg, [In] int lButton, [In] int lIcon, [In] int lDefaultButton);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void CloseMessageBox([In] int lButtonId);
    }
    
    /// <summary>
    /// ComVisible(false) keeps these delegates out of COM; each one matches its event method's
    /// parameters.
    /// </summary>
    [ComVisible(false)]
    public delegate void IMaxExchSvrEvents_CloseMessageBoxEventHandler([In] int lButtonId);
    
    [ComVisible(false)]
    public delegate void IMaxExchSvrEvents_CurrentStateEventHandler([In] int lState);
    
    [ComVisible(false)]
    public delegate void IMaxExchSvrEvents_ProgressEventHandler([In] int lPercent);
}
