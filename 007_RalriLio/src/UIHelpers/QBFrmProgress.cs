#region Using Directives
//REFERENCE: System
//REFERENCE: System.Drawing
//REFERENCE: System.Windows.Forms

using System.Drawing;
using System.Windows.Forms;
using RalriLio.UIHelpers;
#endregion Using Directives

namespace UIHelpers
{
    #region Auxiliary Types
    #endregion Auxiliary Types


    /// <summary>
    /// Routes progress text and colour into one RichTextBox from any thread. Each public writer
    /// marshals itself onto the box's owning thread through Control.Invoke.
    /// </summary>
    public abstract class QBFrmProgress
	{
        #region Constructors
        #endregion Constructors

        #region UI 
        #region Thread safe functions
        delegate void appendTextCallBack(string text);
        /// <summary>
        /// On a worker thread, this calls itself again through Invoke on the box's thread, where
        /// InvokeRequired is false. The worker blocks until the append is done. setStatusBox must
        /// have been called first.
        /// </summary>
        public void appendText(string text)
        {
            if (rtfMessages.InvokeRequired)
            {

                appendTextCallBack d = new appendTextCallBack(appendText);
                rtfMessages.Invoke(d, new object[] { text });
            }
            else
            {
                rtfMessages.AppendText(text);
            }
        }

        /// <summary>
        /// Set RTF text color
        /// </summary>
        /// <param name="color">Color</param>
        delegate void setTextColorCallBack(Color color);
        public void setTextColor(Color color)
        {
            if (rtfMessages.InvokeRequired)
            { 
                setTextColorCallBack d = new setTextColorCallBack(setTextColor);
                rtfMessages.Invoke(d, new object[] { color });
            }
            else
            {
                // With no selection, SelectionColor applies at the caret, so it colours text
                // appended after it.
                rtfMessages.SelectionColor = color;
            }
        }

        /// <summary>
        /// Shorthand that writes the text in black.
        /// </summary>
        public void ShowProgress(string text)
        {
            ShowProgress(text, Color.Black);
        }

        /// <summary>
        /// The colour and the text are set in one marshalled call, so calls from several threads
        /// cannot colour each other's text.
        /// </summary>
        delegate void showProgressCallBack(string text, Color textColor);
        public void ShowProgress(string text, Color textColor)
        {
            if (rtfMessages.InvokeRequired)
            {
                showProgressCallBack d = new showProgressCallBack(ShowProgress);
                rtfMessages.Invoke(d, new object[] { text, textColor });
                // The return stops the worker thread from also running the colour and append steps
                // itself after the marshalled call has done them.
                return;
            }
            // This already runs on the box's thread, so both inner calls take their direct branch.
            setTextColor(textColor);
            appendText(text);
        }

        /// <summary>
        /// Clears directly without marshalling, so the caller must be on the thread that owns the
        /// box.
        /// </summary>
        public void ClearText()
        {
            rtfMessages.Clear();
        }


        #endregion Thread safe functions


        #endregion UI

        #region Data
        #endregion Data

        #region Local Methods

        /// <summary>
        /// Must run before any writer is called. Replacing the box sends later output to the new
        /// control.
        /// </summary>
        public void setStatusBox(RichTextBox statusbox)
        {
            rtfMessages = statusbox;
        }
        #endregion Local Methods

        #region Private Data
        private RichTextBox rtfMessages;
        #endregion Private Data
    }
}
