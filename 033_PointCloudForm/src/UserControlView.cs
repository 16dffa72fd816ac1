using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PointCloudForm
{
    /// <summary>The clearance view of a tunnel: a chainage slider from the start to the end of the alignment; the
    /// image shows the chainage and is handed to the section view with it.</summary>
    public class UserControlView : UserControl
    {
        readonly TrackBar _chainage = new TrackBar { Name = "trackBar_chainage", Dock = DockStyle.Bottom, Minimum = 0, Maximum = 1000, TickStyle = TickStyle.None };
        readonly Label _label = new Label { Name = "label_chainage", Dock = DockStyle.Top, Height = 20 };

        public CleaData Cleadata { get; set; }
        public UserControlSectionImg Sectionview { get; set; }

        public UserControlView()
        {
            Controls.Add(_label);
            Controls.Add(_chainage);
            _chainage.ValueChanged += (s, e) => ShowChainage();
        }

        double Chainage => Cleadata == null ? 0 : Cleadata._init_prog + (Cleadata._end_prog - Cleadata._init_prog) * _chainage.Value / _chainage.Maximum;

        public void DataInitialize()
        {
            _chainage.Value = 0;
            ShowChainage();
        }

        void ShowChainage()
        {
            _label.Text = getCurChainageStr();
            if (Sectionview != null) { Sectionview.TxtOnImg = _label.Text; Sectionview.Invalidate(); }
            Invalidate();
        }

        public string getCurChainageStr() => Chainage.ToString("F3", CultureInfo.InvariantCulture);

        public void saveCleImage(ref Bitmap image)
        {
            image = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            DrawToBitmap(image, new Rectangle(0, 0, image.Width, image.Height));
        }
    }
}
