using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.GenericDatoMgd;
using RaldaDor.CloudViewerAggregator.Dtos;
using RaldaDor.CloudViewerAggregator.Factories;
using ViewerVertex = RaldaDor.CloudViewerAggregator.Entities.Vertex;

namespace PointCloudForm
{
    /// <summary>The clearance view of a tunnel along its alignment: the cloud points near the axis over the alignment's
    /// chainages, unrolled on the design section (UserControlCleImg: the chainage across; down, where the point's foot lies
    /// along the section's outline from its first vertex, so that an outline drawn from one side over the crown to the
    /// other puts the crown on the middle line, the left side above, the right below), each in the colour of its
    /// clearance band (its distance from the outline, + inside, - outside), or black with point colours (the clouds
    /// carry none here). A slider picks the chainage; the points within the band around it go to the section view (side
    /// offset, height over the profile, or over the axis without one) with the design section.</summary>
    public class UserControlView : UserControl
    {
        readonly TrackBar _chainage = new TrackBar { Name = "trackBar_chainage", Dock = DockStyle.Bottom, Minimum = 0, Maximum = 1000, TickStyle = TickStyle.None };
        readonly Label _label = new Label { Name = "label_chainage", Dock = DockStyle.Top, Height = 20 };
        readonly UserControlCleImg _cleimg = new UserControlCleImg { Name = "cleImg", Dock = DockStyle.Fill };

        /// <summary>A cloud point seen from the alignment: chainage, side offset (+ right), height, place along the outline.</summary>
        class CleaPt { public double Prog, Offset, Height, Along; public Color Col; }
        List<CleaPt> _pts = new List<CleaPt>();
        double _outlineLen = 1;

        public CleaData Cleadata { get; set; }
        public UserControlSectionImg Sectionview { get; set; }

        public UserControlView()
        {
            Controls.Add(_cleimg);
            Controls.Add(_label);
            Controls.Add(_chainage);
            _chainage.ValueChanged += (s, e) => ShowChainage();
            _cleimg.SizeChanged += (s, e) => DrawCle();
        }

        double Chainage => Cleadata == null ? 0 : Cleadata._init_prog + (Cleadata._end_prog - Cleadata._init_prog) * _chainage.Value / _chainage.Maximum;

        /// <summary>The chainage range from the chosen alignment and its cloud points; the slider back at the start.</summary>
        public void DataInitialize()
        {
            _pts = new List<CleaPt>();
            ITracciato tr = Cleadata._tracciato;
            if (tr != null)
            {
                DatoMgd d = new DatoMgd(22153);
                tr.getDato(d);
                Cleadata._init_prog = d.reale;
                d = new DatoMgd(22154);
                tr.getDato(d);
                Cleadata._end_prog = d.reale;
                d = new DatoMgd(22400);
                tr.getDato(d);
                if (Sectionview != null) Sectionview.Alignname = d.stringa ?? "";
                Extract(tr);
            }
            // Across, the chainage from the middle of the range (the view's origin is at the middle of its top).
            double mid = (Cleadata._init_prog + Cleadata._end_prog) / 2;
            _cleimg.PtDrawList = new ArrayList(_pts.Select(p => new DrawPt { Pt = new PointF((float)(p.Prog - mid), (float)p.Along), Col = p.Col }).ToList());
            _chainage.Value = 0;
            ShowChainage();
        }

        /// <summary>The cloud points within the section view's half width of the axis, piece by piece of the axis (the
        /// engine extracts the points near a segment), each kept by the piece its chainage falls in.</summary>
        void Extract(ITracciato tr)
        {
            double half = (Sectionview?.Theoric_sec_width ?? 22) / 2, from = Cleadata._init_prog, to = Cleadata._end_prog;
            var outline = new List<double[]>();
            if (Cleadata._secpolylist != null)
                for (int i = 0; i + 1 < Cleadata._secpolylist.Count; i += 3)
                    outline.Add(new[] { (double)Cleadata._secpolylist[i], (double)Cleadata._secpolylist[i + 1] });
            var channel = TransmissionChannelFactory.Create();
            for (double s = from; s < to; s += half)
            {
                double e = Math.Min(s + half, to);
                var dto = new ExtractedPointsDto { Width = (float)(4 * half), Axis = new[] { AxisAt(tr, s), AxisAt(tr, e) } };
                channel.PublishExtractPoints(dto);
                foreach (ViewerVertex v in dto.ExtractedPoints)
                {
                    double prog = 0, off = 0, dir = 0, an = 0;
                    var foot = new Point3DMgd();
                    if (tr.getDatiSuPunto(new Point3DMgd(v.X, v.Y, v.Z), ref prog, ref off, foot, ref dir, null, ref an) == 0
                        || prog < s || prog > e || (prog == e && e < to) || Math.Abs(off) > half) continue;
                    var grade = new DatoMgd();
                    var p = new CleaPt { Prog = prog, Offset = off };
                    p.Height = v.Z - (Cleadata._profile != null && Cleadata._profile.getDato(prog, grade) != 0 ? grade.reale : foot.z);
                    double clearance = double.NaN;
                    if (outline.Count > 1) OnOutline(outline, p.Offset, p.Height, out p.Along, out clearance, out _outlineLen);
                    else { p.Along = off + half; _outlineLen = 2 * half; }
                    p.Col = Colour(clearance);
                    _pts.Add(p);
                }
            }
        }

        static ViewerVertex AxisAt(ITracciato tr, double prog)
        {
            var p = new Point3DMgd();
            tr.getDatiAProg(prog, p, out double dir, null, out double an);
            return new ViewerVertex { X = p.x, Y = p.y, Z = p.z };
        }

        /// <summary>The point (x, y) and the outline as drawn (first to last vertex): where the point's nearest foot lies
        /// along it, the outline's length, and the point's distance from the outline closed (+ inside, - outside).</summary>
        static void OnOutline(List<double[]> o, double x, double y, out double along, out double clearance, out double length)
        {
            along = length = 0;
            clearance = double.MaxValue;
            double nearest = double.MaxValue;
            bool inside = false;
            for (int i = 0; i < o.Count; i++)
            {
                double[] a = o[i], b = o[(i + 1) % o.Count];
                double dx = b[0] - a[0], dy = b[1] - a[1], len = Math.Sqrt(dx * dx + dy * dy);
                double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((x - a[0]) * dx + (y - a[1]) * dy) / (len * len)));
                double d = Math.Sqrt((x - a[0] - t * dx) * (x - a[0] - t * dx) + (y - a[1] - t * dy) * (y - a[1] - t * dy));
                clearance = Math.Min(clearance, d);
                if ((a[1] > y) != (b[1] > y) && x < a[0] + (y - a[1]) * dx / dy) inside = !inside;
                if (i == o.Count - 1) break;
                if (d < nearest) { nearest = d; along = length + t * len; }
                length += len;
            }
            if (!inside) clearance = -clearance;
        }

        /// <summary>The colour of the first clearance band holding the distance; grey in none.</summary>
        Color Colour(double clearance)
        {
            if (Cleadata.PointsColor) return Color.Black;
            foreach (ColorData c in Cleadata._colors)
                if (clearance >= Math.Min(c._from, c._to) && clearance <= Math.Max(c._from, c._to)) return c._col;
            return Color.Gray;
        }

        void ShowChainage()
        {
            _label.Text = getCurChainageStr();
            if (Sectionview != null)
            {
                double cur = Chainage, halfBand = Cleadata == null ? 0 : Cleadata._band / 2;
                Sectionview.TxtOnImg = _label.Text;
                Sectionview.PtDrawList = new ArrayList(_pts.Where(p => Math.Abs(p.Prog - cur) <= halfBand)
                    .Select(p => new DrawPt { Pt = new PointF((float)p.Offset, (float)p.Height), Col = p.Col }).ToList());
            }
            DrawCle();
        }

        /// <summary>The unrolled view at the control's size: the alignment's chainages across, the outline down.</summary>
        void DrawCle()
        {
            if (Cleadata == null || _cleimg.ClientSize.Width <= 0 || _cleimg.ClientSize.Height <= 0) return;
            double len = Math.Max(Cleadata._end_prog - Cleadata._init_prog, 1e-6);
            _cleimg.Scale_x = (float)(0.9 * _cleimg.ClientSize.Width / len);
            _cleimg.Scale_y = (float)(0.9 * _cleimg.ClientSize.Height / _outlineLen);
            _cleimg.Theoric_sec_len = _outlineLen;
            _cleimg.Midline_distance = _outlineLen / 2;
            // The marker goes in pixels from the middle.
            _cleimg.CurChainage = (Chainage - (Cleadata._init_prog + Cleadata._end_prog) / 2) * _cleimg.Scale_x;
            _cleimg.TxtOnImg = _label.Text;
            _cleimg.Calc();
            _cleimg.Invalidate();
        }

        public string getCurChainageStr() => Chainage.ToString("F3", CultureInfo.InvariantCulture);

        /// <summary>The unrolled view's image.</summary>
        public void saveCleImage(ref Bitmap image) => _cleimg.saveImg(ref image);
    }
}
