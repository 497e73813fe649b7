using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Iveonik.Controls
{
    /// <summary>
    /// Web browser with a text zoom: FontSize is the browser's text size step (0 smallest to 4
    /// largest), changed by FontStep per zoom key. The zoom keys (Ctrl with plus or minus) first
    /// raise BeforeZoomPressed; unless a listener cancels, SetZoom handles them.
    /// </summary>
    public class WebbrowserIS : WebBrowser
    {
        /// <summary>
        /// Direction of one zoom step; the value is the sign of the step.
        /// </summary>
        public enum ZoomDirection
        {
            /// <summary>Larger text.</summary>
            In = 1,
            /// <summary>Smaller text.</summary>
            Out = -1
        }

        /// <summary>
        /// Raised by a zoom key before the browser zooms; setting Cancel stops the browser's own
        /// zoom.
        /// </summary>
        public class BeforeZoomPressedCancelEventArgs : CancelEventArgs
        {
            private readonly ZoomDirection _zoomDirection;

            /// <summary>
            /// Creates the arguments for a zoom key of the given direction.
            /// </summary>
            public BeforeZoomPressedCancelEventArgs(ZoomDirection zoomDirection)
            {
                _zoomDirection = zoomDirection;
            }

            /// <summary>
            /// The direction the pressed key asks for.
            /// </summary>
            public ZoomDirection ZoomDirection
            {
                get { return _zoomDirection; }
            }
        }

        /// <summary>Smallest text size step.</summary>
        public const int MinFontSize = 0;

        /// <summary>Largest text size step.</summary>
        public const int MaxFontSize = 4;

        private const int OleCmdIdZoom = 19;
        private const int OleCmdExecOptDontPromptUser = 2;
        private const int WmKeyDown = 0x0100;

        private int _fontSize = 2;
        private int _fontStep = 1;

        /// <summary>
        /// Raised before a zoom key is handled.
        /// </summary>
        public event EventHandler<BeforeZoomPressedCancelEventArgs> BeforeZoomPressed;

        /// <summary>
        /// Creates the browser and re-applies the text size to every loaded page.
        /// </summary>
        public WebbrowserIS()
        {
            DocumentCompleted += WebbrowserIS_DocumentCompleted;
        }

        /// <summary>
        /// Text size step, kept within MinFontSize and MaxFontSize.
        /// </summary>
        public int FontSize
        {
            get { return _fontSize; }
            set
            {
                _fontSize = Math.Max(MinFontSize, Math.Min(MaxFontSize, value));
                ApplyFontSize();
            }
        }

        /// <summary>
        /// Text size change of one zoom step.
        /// </summary>
        public int FontStep
        {
            get { return _fontStep; }
            set { _fontStep = value; }
        }

        /// <summary>
        /// The browser's own zoom: one FontStep in the given direction.
        /// </summary>
        protected virtual void SetZoom(ZoomDirection direction)
        {
            FontSize += (int)direction * FontStep;
        }

        /// <summary>
        /// Raises BeforeZoomPressed for a zoom key and zooms unless cancelled. Returns true when
        /// the key was a zoom key.
        /// </summary>
        protected bool ProcessZoomKey(Keys keyData)
        {
            if ((keyData & Keys.Modifiers) != Keys.Control)
            {
                return false;
            }
            Keys key = keyData & Keys.KeyCode;
            ZoomDirection direction;
            if (key == Keys.Oemplus || key == Keys.Add)
            {
                direction = ZoomDirection.In;
            }
            else if (key == Keys.OemMinus || key == Keys.Subtract)
            {
                direction = ZoomDirection.Out;
            }
            else
            {
                return false;
            }
            BeforeZoomPressedCancelEventArgs args = new BeforeZoomPressedCancelEventArgs(direction);
            if (BeforeZoomPressed != null)
            {
                BeforeZoomPressed(this, args);
            }
            if (!args.Cancel)
            {
                SetZoom(direction);
            }
            return true;
        }

        /// <summary>
        /// Zoom keys are taken before the hosted browser sees them.
        /// </summary>
        public override bool PreProcessMessage(ref Message msg)
        {
            if (msg.Msg == WmKeyDown && ProcessZoomKey((Keys)(int)msg.WParam | ModifierKeys))
            {
                return true;
            }
            return base.PreProcessMessage(ref msg);
        }

        private void WebbrowserIS_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            ApplyFontSize();
        }

        /// <summary>
        /// Sets the hosted browser's text size (OLECMDID_ZOOM). Where there is no such browser (no
        /// ActiveX host, or no page yet) the size is only kept for the next page.
        /// </summary>
        private void ApplyFontSize()
        {
            try
            {
                object browser = ActiveXInstance;
                if (browser != null)
                {
                    browser.GetType().InvokeMember("ExecWB", BindingFlags.InvokeMethod, null, browser,
                        new object[] { OleCmdIdZoom, OleCmdExecOptDontPromptUser, _fontSize, null });
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
