using System.Drawing;
using System.Windows.Forms;

namespace WaitWnd
{
    /// <summary>The animation a wait window shows.</summary>
    public enum GIF_TYPE
    {
        /// <summary>Only the message, on the background colour.</summary>
        BACK_GROUND,
        GIF_BULBS,
        GIF_CIRCLE,
        GIF_LINE,
        GIF_PUSH_LOGO,
        LOADING,
        RECYCLE,
        Sablier_Gif,
    }

    /// <summary>
    /// A small borderless window with a message and a running bar, shown while a long job runs on
    /// the calling thread. Show paints it at once, so it is visible before the job starts.
    /// </summary>
    public class WaitWndFun : Form
    {
        private readonly Label _label;
        private readonly ProgressBar _bar;

        public WaitWndFun(string msg, GIF_TYPE type, Color backColor, Color foreColor)
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 90);
            if (!backColor.IsEmpty)
                BackColor = backColor;
            if (!foreColor.IsEmpty)
                ForeColor = foreColor;
            _label = new Label { Text = msg, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            _bar = new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 14, Visible = type != GIF_TYPE.BACK_GROUND };
            Controls.Add(_label);
            Controls.Add(_bar);
        }

        public new void Show()
        {
            base.Show();
            Refresh();
        }

        public new void Show(IWin32Window owner)
        {
            base.Show(owner);
            Refresh();
        }

        /// <summary>Hides the window, so that the same window can be shown again for the next job (033's exports
        /// show and close one window again and again); Dispose frees it.</summary>
        public new void Close() => Hide();
    }

    /// <summary>
    /// A wait window that can be shown and closed again and again; setDescription sets the message
    /// of the next Show (and of the window already open).
    /// </summary>
    public class WaitControl
    {
        private string _description = "";
        private WaitWndFun _wnd;

        public void setDescription(string description)
        {
            _description = description;
            if (_wnd != null)
            {
                _wnd.Dispose();
                _wnd = null;
                Show();
            }
        }

        public void Show()
        {
            if (_wnd != null)
                return;
            _wnd = new WaitWndFun(_description, GIF_TYPE.GIF_CIRCLE, Color.Empty, Color.Empty);
            _wnd.Show();
        }

        public void Close()
        {
            if (_wnd == null)
                return;
            _wnd.Dispose();
            _wnd = null;
        }
    }

    /// <summary>Cursors shown while a job runs.</summary>
    public class AnimatedCursors
    {
        public enum CursorType
        {
            WAIT,
            Wait = WAIT,
        }

        public Cursor Create(CursorType type)
        {
            return Cursors.WaitCursor;
        }
    }
}
