/*
 * Wraps the Windows shell folder browser (SHBrowseForFolder) so a caller can pick an item and get
 * back its display name. SelectComputer fills a BROWSEINFO with the caption, owner window, flags
 * and OnBrowseEvent as the callback, then blocks inside the shell dialog. While the dialog is
 * open, the shell calls OnBrowseEvent when the dialog starts and each time the selection changes,
 * and that method talks back to the dialog through SendMessage. When the dialog closes, the
 * display name the shell wrote into the struct is returned and the item ID list it allocated is
 * released.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MgtGUI
{
    public class BrowseForServer
    {
            #region private members

            /// <summary>
            /// Mirrors the Win32 BROWSEINFO layout field by field, so the order and types of the
            /// fields must not change.
            /// </summary>
            private struct BROWSEINFO
            {
                public IntPtr hwndOwner;
                public int pidlRoot;
                /// <summary>
                /// Initialised by the caller to 260 spaces so the marshaled buffer has room for the
                /// display name the shell writes back.
                /// </summary>
                public string pszDisplayName;
                public string lpszTitle;
                public uint ulFlags;
                /// <summary>
                /// Holds the callback delegate; bi stays in use until after SHBrowseForFolder
                /// returns, so the delegate cannot be collected while the dialog can still call it.
                /// </summary>
                public BrowseCallBackProc lpfn;
                public IntPtr lParam;
                public int iImage;
            }

            #endregion
            #region external code

            [DllImport("shell32.dll")]
            private static extern IntPtr SHBrowseForFolder(ref BROWSEINFO lpbi);

            [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
            private static extern bool SHGetPathFromIDList(IntPtr pidl, IntPtr pszPath);

            public delegate Int32 BrowseCallBackProc(IntPtr hwnd, int msg, IntPtr lp, IntPtr wp);

            [DllImport("user32.dll")]
            public static extern IntPtr SendMessage(HandleRef hWnd, UInt32 Msg, Int32 wParam, IntPtr lParam);

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern IntPtr SendMessage(HandleRef hWnd, Int32 msg, Int32 wParam, string lParam);

            #endregion 
            #region constants

            /// <summary>
            /// The A and W pairs below are the ANSI and Unicode forms of the same message; only
            /// INITIALIZED, SELCHANGED, SETSELECTIONW and SETSTATUSTEXTW are used in this class.
            /// </summary>
            public const Int32 WM_USER = 0x400;
            public const Int32 BFFM_INITIALIZED = 1;
            public const Int32 BFFM_SELCHANGED = 2;
            public const Int32 BFFM_VALIDATEFAILEDA = 3;
            public const Int32 BFFM_VALIDATEFAILEDW = 4;
            public const Int32 BFFM_IUNKNOWN = 5;
            public const Int32 BFFM_SETSTATUSTEXTA = (WM_USER + 100);
            public const Int32 BFFM_ENABLEOK = (WM_USER + 101);
            public const Int32 BFFM_SETSELECTIONA = (WM_USER + 102);
            public const Int32 BFFM_SETSELECTIONW = (WM_USER + 103);
            public const Int32 BFFM_SETSTATUSTEXTW = (WM_USER + 104);
            public const Int32 BFFM_SETOKTEXT = (WM_USER + 105);
            public const Int32 BFFM_SETEXPANDED = (WM_USER + 106);

            #endregion

            /// <summary>
            /// The shell calls this while the dialog is open; lp carries the message's argument,
            /// which for a selection change is the item ID list of the new selection. It returns 0
            /// for every message.
            /// </summary>
            public Int32 OnBrowseEvent(IntPtr hWnd, int msg, IntPtr lp, IntPtr lpData)
            {
                switch (msg)
                {
                    case BFFM_INITIALIZED:
                        {
                            // wParam 1 marks lParam as a path string rather than an ID list; here
                            // the path sent is empty.
                            SendMessage(new HandleRef(null, hWnd), BFFM_SETSELECTIONW, 1, string.Empty);
                        }
                        break;
                    case BFFM_SELCHANGED:
                        {
                            // Holds 260 characters at the system character width, which is 520
                            // bytes when characters are two bytes wide.
                            var path = Marshal.AllocHGlobal((260 * Marshal.SystemDefaultCharSize));
                            // Succeeds only when the selected item has a file-system path;
                            // otherwise the status text is left as it was.
                            if (SHGetPathFromIDList(lp, path))
                            {
                                SendMessage(new HandleRef(null, hWnd), BFFM_SETSTATUSTEXTW, 0, path);
                            }
                            // SendMessage is synchronous, so the dialog has finished with the
                            // buffer before it is freed.
                            Marshal.FreeHGlobal(path);
                            break;
                        }
                }
                
                return 0;
            }

            /// <summary>
            ///Shows a browse dialog that requests the given caption within the assigned parent window (if one is provided)
            /// </summary>
            /// <param name="caption"></param>
            /// <param name="parentHandle"></param>
            /// <param name="flags"></param>
            /// <returns></returns>
            public string SelectComputer(string caption, IntPtr parentHandle, uint flags)
            {
                //Define our Browse Buffer
                var sb = new StringBuilder(256);
                var pszPath = Marshal.AllocHGlobal(1024 * 64);
                // Starts at zero so the finally block frees nothing if SHBrowseForFolder throws
                // before returning.
                IntPtr PIDL = IntPtr.Zero;
                var bi = new BROWSEINFO
                {
                    hwndOwner = parentHandle,
                    pidlRoot = 0x12, // My computer
                    //Assign the given caption
                    lpszTitle = caption,
                    //Return the resulting path (if any)
                    pszDisplayName = new string(' ', 260),
                    ulFlags = flags,
                    lpfn = OnBrowseEvent,
                    lParam = IntPtr.Zero,
                    iImage = 0
                };
                try
                {
                    // Blocks until the user closes the dialog; it returns zero when the dialog is
                    // cancelled.
                    PIDL = SHBrowseForFolder(ref bi);
                    //i.e. FullDisplayPath
                    sb.Append(bi.pszDisplayName);
                }
                finally
                {
                    // free memory pointed by PIDL to avoid memory leak!
                    Marshal.FreeCoTaskMem(PIDL);
                }
                return sb.ToString();
            }

    }
}
