/*
 * A dialog that asks for a raster layer, a contour kind and the level spacing, then builds the
 * contours itself. The caller sets Layers before showing it; Load lists them and selects the
 * first, which fires FillLimits to suggest a minimum, a maximum and a rounded interval. OK checks
 * the input, builds the levels as multiples of the interval, pads them with the minimum and
 * maximum for bands, picks the colours and calls Contour.CreateContours. The caller reads the
 * results through the properties after DialogResult OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Controls;
using DotSpatial.Data;

namespace galriDor
{
    /// <summary>
    /// Asks for the raster layer, the contour kind and the levels (min, max, interval) and builds
    /// the contours. Line contours give one colour per level; polygon contours one per band, so
    /// Lev then holds one entry more than Color.
    /// </summary>
    public class FormContour : Form
    {
        /// <summary>
        /// Must be assigned before the form loads, because the Load handler reads it to fill
        /// cbLayer.
        /// </summary>
        public IMapRasterLayer[] Layers { get; set; } = new IMapRasterLayer[0];
        public FeatureSet Contours { get; private set; }
        public string LayerName { get; private set; } = "";
        public double[] Lev { get; private set; }
        public Color[] Color { get; private set; }
        public Contour.ContourType Contourtype { get; private set; }

        internal ComboBox cbLayer = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        internal ComboBox cbType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        internal TextBox tbMin = new TextBox(), tbMax = new TextBox(), tbInterval = new TextBox();
        internal Button btnOK = new Button { Text = "OK" }, btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public FormContour()
        {
            Text = "Contour Generator";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(330, 210);
            var labels = new[] { "Raster layer", "Contour type", "Minimum", "Maximum", "Interval" };
            var ctrls = new Control[] { cbLayer, cbType, tbMin, tbMax, tbInterval };
            for (int i = 0; i < ctrls.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(10, 14 + i * 30), AutoSize = true });
                ctrls[i].Location = new Point(110, 10 + i * 30);
                Controls.Add(ctrls[i]);
            }
            btnOK.Location = new Point(150, 170); btnCancel.Location = new Point(235, 170);
            Controls.Add(btnOK); Controls.Add(btnCancel);
            AcceptButton = btnOK; CancelButton = btnCancel;
            cbType.Items.AddRange(new object[] { Contour.ContourType.Line, Contour.ContourType.Polygon });
            cbType.SelectedIndex = 0;
            btnOK.Click += btnOK_Click;
            // Selecting index 0 in Load raises this, so the limits are filled as soon as the form
            // opens.
            cbLayer.SelectedIndexChanged += (s, e) => FillLimits();
            Load += (s, e) =>
            {
                foreach (var l in Layers) cbLayer.Items.Add(l.LegendText);
                if (cbLayer.Items.Count > 0) cbLayer.SelectedIndex = 0;
            };
        }

        void FillLimits()
        {
            var l = Layers[cbLayer.SelectedIndex];
            // Statistics are computed first so that Minimum and Maximum hold values.
            l.DataSet.GetStatistics();
            // The interval is about a tenth of the range, rounded up to one significant digit.
            // Example: min 12 and max 57 give 4.5, the magnitude is 10^0 = 1, and Ceiling gives 5.
            // The 1e-9 floor keeps Log10 away from 0 on a flat raster.
            double step = Math.Max((l.Maximum - l.Minimum) / 10, 1e-9);
            double mag = Math.Pow(10, Math.Floor(Math.Log10(step)));
            step = Math.Ceiling(step / mag) * mag;
            tbMin.Text = l.Minimum.ToString();
            tbMax.Text = l.Maximum.ToString();
            tbInterval.Text = step.ToString();
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            double min, max, step;
            // Reject a missing layer, unparsable numbers, a non-positive interval or max < min.
            if (cbLayer.SelectedIndex < 0 || !double.TryParse(tbMin.Text, out min) || !double.TryParse(tbMax.Text, out max) || !double.TryParse(tbInterval.Text, out step) || step <= 0 || max < min)
            {
                MessageBox.Show("Invalid contour parameters!", "Warning");
                return;
            }
            var layer = Layers[cbLayer.SelectedIndex];
            Contourtype = (Contour.ContourType)cbType.SelectedItem;
            LayerName = layer.LegendText;
            var levels = new List<double>();
            // Start at the first multiple of step at or above min. With min 12, max 57 and step 5
            // this gives 15, 20, ..., 55. The 1e-9 tolerance keeps a max that is itself a multiple
            // despite drift, and rounding to 10 digits trims that drift.
            for (double v = Math.Ceiling(min / step) * step; v <= max + 1e-9; v += step) levels.Add(Math.Round(v, 10));
            if (Contourtype == Contour.ContourType.Polygon)
            {
                // Bands must cover the full range, so min and max are added when missing: 12, 15,
                // ..., 55, 57 gives ten levels and nine bands. When min equals max and no multiple
                // lies there, the list becomes [min, max], a single band.
                if (levels.Count == 0 || levels[0] > min) levels.Insert(0, min);
                if (levels[levels.Count - 1] < max) levels.Add(max);
                if (levels.Count < 2) levels.Add(max);
                Color = TomControls.ColorRamp.Colors(levels.Count - 1);
            }
            else
                Color = TomControls.ColorRamp.Colors(levels.Count);
            Lev = levels.ToArray();
            Contours = Contour.CreateContours(layer.DataSet, Lev, Contourtype);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
