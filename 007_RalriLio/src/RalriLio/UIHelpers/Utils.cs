#region Using Directives
//REFERENCE: System
//REFERENCE: System.Drawing
//REFERENCE: System.Windows.Forms
using System;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
#endregion Using Directives

namespace RalriLio.UIHelpers
{
    #region Auxiliary Types
    #endregion Auxiliary Types

    /// <summary>
    /// Utilities that are used all over the place.
    /// </summary>
    public class Utils
    {
        #region SetForegroundWindow

        /// <summary>
        /// SetForegroundWindow force a windows to appear on top
        /// </summary>
        /// <param name="windowHandle">The window to appear on top</param>
        /// <returns></returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetForegroundWindow(IntPtr windowHandle);

        #endregion


        #region SystemParametersInfo

        /// <summary>
        /// Mirrors the native LOGFONT layout field for field, because the marshaller copies it by
        /// position. With CharSet.Auto the face name is marshalled as wide characters on Unicode
        /// platforms.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct LOGFONT
        {
            public int lfHeight;
            public int lfWidth;
            public int lfEscapement;
            public int lfOrientation;
            public int lfWeight;
            public byte lfItalic;
            public byte lfUnderline;
            public byte lfStrikeOut;
            public byte lfCharSet;
            public byte lfOutPrecision;
            public byte lfClipPrecision;
            public byte lfQuality;
            public byte lfPitchAndFamily;
            /// <summary>
            /// The face name is an inline, fixed buffer of LF_FACESIZE (32) characters, including
            /// the terminating null, rather than a pointer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LF_FACESIZE)]
            public string lfFaceSize;
        }

        /// <summary>
        /// Mirrors the native NONCLIENTMETRICS layout so that SystemParametersInfo can fill it in
        /// place. The five LOGFONT members are embedded by value, so their marshalled size feeds
        /// into cbSize.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct NONCLIENTMETRICS
        {
            /// <summary>
            /// Must hold the marshalled size of the whole struct before the call, because Windows
            /// checks it against the structure size it expects.
            /// </summary>
            public int cbSize;
            public int iBorderWidth;
            public int iScrollWidth;
            public int iScrollHeight;
            public int iCaptionWidth;
            public int iCaptionHeight;
            public LOGFONT lfCaptionFont;
            public int iSmCaptionWidth;
            public int iSmCaptionHeight;
            public LOGFONT lfSmCaptionFont;
            public int iMenuWidth;
            public int iMenuHeight;
            public LOGFONT lfMenuFont;
            public LOGFONT lfStatusFont;
            public LOGFONT lfMessageFont;
        }

        private const int SPI_GETNONCLIENTMETRICS = 0x0029; // MSDN "SystemParametersInfo()"
        private const int LF_FACESIZE = 32;

        /// <summary>
        /// Declared with a ref NONCLIENTMETRICS so that the native call writes the metrics straight
        /// into the caller's struct. SetLastError lets Marshal.GetLastWin32Error report why it
        /// failed.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SystemParametersInfo(int uiAction, int uiParam, ref NONCLIENTMETRICS ncMetrics, int fWinIni);
        #endregion

        /// <summary>
        /// Get the control that is lowest on the form
        /// </summary>
        /// <param name="controls"></param>
        /// <returns></returns>
        public static Control GetLowestFormControl(Control.ControlCollection controls)
        {
            // Starting at 0 means a control with a negative Top is never chosen. If every control
            // sits above the form's top edge, the result stays null.
            int top = 0;
            Control lower = null;

            if (controls != null)
            {
                foreach (Control ctrl in controls)
                {
                    // The >= test makes a tie go to the later control in collection order. For
                    // example, with Tops 10, 40 and 40, the third control is returned.
                    if (ctrl.Top >= top)
                    {
                        lower = ctrl;
                        top = ctrl.Top;
                    }
                }
            }
            // A null or empty collection returns null, so callers must handle that case.
            return lower;
        }

        /// <summary>
        ///  Center the form on monitor screen
        /// </summary>
        /// <param name="form">Form</param>
        /// use Windows.Forms.Screen
        public static void CenterForm(Form form)
        {
            try
            {
                // Uses the primary monitor's working area, which excludes the taskbar, whatever
                // monitor the form is on.
                Rectangle screen = Screen.PrimaryScreen.WorkingArea;

                // For example, a 1920x1040 working area and an 800x600 form give Top =
                // (1040-600)/2 = 220 and Left = (1920-800)/2 = 560. A form larger than the area
                // gets a negative position.
                form.Top = (screen.Height - form.Height ) / 2;
                form.Left = (screen.Width - form.Width ) / 2;
            }
            catch(Exception ex)
            {
                Debug.WriteLine(ex.Message + "\n" + ex.StackTrace);
            } 
        }

        /// <summary>
        /// Get the windows caption font
        /// </summary>
        /// <returns></returns>
        public static Font GetCaptionFont()
        {
            NONCLIENTMETRICS ncMetrics = new NONCLIENTMETRICS();

            // Marshal.SizeOf gives the unmanaged size of the struct, which is what the native call
            // expects in cbSize.
            ncMetrics.cbSize = Marshal.SizeOf(typeof(NONCLIENTMETRICS));

            try
            {
                // The size is passed both as uiParam and inside the struct. fWinIni is 0 because
                // the call only reads settings and writes nothing back.
                Boolean ok = SystemParametersInfo(SPI_GETNONCLIENTMETRICS, ncMetrics.cbSize, ref ncMetrics, 0);

                if (ok)
                {
                    // Font.FromLogFont builds a GDI+ Font from the marshalled LOGFONT of the
                    // caption bar.
                    return Font.FromLogFont(ncMetrics.lfCaptionFont);
                }
                else
                {
                    // The error code is read right after the failed call, before any other interop
                    // call can overwrite it.
                    int err = Marshal.GetLastWin32Error();
                    return null;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + "\n" + ex.StackTrace);
            }

            // Reached only after an exception, so null means failure in every path, both here and
            // when the call returns false.
            return null;
        }

    }
}
