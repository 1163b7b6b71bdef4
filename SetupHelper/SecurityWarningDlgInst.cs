/*
 * Finds the dialog that links to one of the given files and brings it to the front. Callback gets
 * one window handle per call and reads its class name. For standard dialog windows (class
 * "#32770"), it walks every child window and tests the text of each SysLink child against every
 * stored file string. On the first match it focuses the dialog, sets Done and returns false;
 * otherwise it returns true.
 */
using System;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SetupHelper
{
    class SecurityWarningDlgInst
    {
        /// <summary>
        /// Array copy of the list passed to the constructor, so later changes to that list are not
        /// seen here.
        /// </summary>
        string[] m_Files;
        bool m_Done;

        [DllImport("User32.Dll", EntryPoint = "GetWindowText")]
        public static extern void GetWindowText(System.Int32 h, System.Text.StringBuilder s, System.Int32 nMaxCount);

        [DllImport("User32.Dll", EntryPoint = "GetClassName")]
        public static extern void GetClassName(System.Int32 h, System.Text.StringBuilder s, System.Int32 nMaxCount);

        [DllImport("User32.Dll", EntryPoint = "PostMessage")]
        public static extern IntPtr PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("User32.Dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string className, IntPtr windowTitle);

        public bool Done { get { return m_Done; } }

        public SecurityWarningDlgInst(List<string> openFiles)
        {
            m_Files = openFiles.ToArray();
            m_Done = false;
        }


        /// <summary>
        /// Returns false only after a match and true for every other window; lParam is not read.
        /// </summary>
        public bool Callback(int hWnd, int lParam)
        {
            IntPtr hWndValue = new IntPtr(hWnd);

            var sbClassName = new System.Text.StringBuilder(256);
            var sbWindowText = new System.Text.StringBuilder(1024);

            GetClassName(hWnd, sbClassName, sbClassName.Capacity);
            GetWindowText((int)hWndValue, sbWindowText, sbWindowText.Capacity);

            if ((sbClassName.Length > 0) && sbClassName.ToString().Equals("#32770"))
            {
                IntPtr hSubWnd = FindWindowEx(hWndValue, IntPtr.Zero, null, IntPtr.Zero);

                // Passing the previous child as childAfter gives the next sibling, and IntPtr.Zero
                // ends the walk once all children are visited.
                while (hSubWnd != IntPtr.Zero)
                {
                    var sbSubWindowText = new System.Text.StringBuilder(1024);
                    var sbSubClassName = new System.Text.StringBuilder(256);

                    GetClassName((int)hSubWnd, sbSubClassName, sbClassName.Capacity);
                    GetWindowText((int)hSubWnd, sbSubWindowText, sbWindowText.Capacity);

                    if (sbSubClassName.ToString().Equals("SysLink"))
                    {
                        // Case-sensitive substring test, so an entry "a.msi" also matches link
                        // text naming "data.msi".
                        foreach (string file in m_Files)
                        {
                            if (sbSubWindowText.ToString().Contains(file))
                            {
                                SetForegroundWindow(hWndValue);
                                m_Done = true;
                                return false;
                            }
                        }
                    }

                    hSubWnd = FindWindowEx(hWndValue, hSubWnd, null, IntPtr.Zero);
                    
                }
            }
            
            return true;
        }        
    }
}
