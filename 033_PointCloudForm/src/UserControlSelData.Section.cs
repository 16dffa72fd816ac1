/*
 * Lets the user pick the design section as a polyline in the drawing, or pick a drawing file. The
 * polyline's vertices go into the shared Clearancedata._secpolylist as a flat list.
 * UserControlView.Extract reads that list in steps of three, taking only the first two values of
 * each triple. Both handlers write their result into textBox_poly, so it shows whichever pick came
 * last.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;

namespace PointCloudForm
{
    public partial class UserControlSelData
    {
        // ------------------------------------------------------------------
        /// <summary>
        /// seleziona la sezione di progetto: una polilinea del disegno, i cui vertici (x, y, bulge) vanno in
        /// Clearancedata._secpolylist
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Walks up the parent chain to the control whose parent is a Form. If no ancestor is a
            // Form, the walk stops at the topmost control, whose Parent is null, and nothing is
            // hidden or shown.
            Control ufc = (Control)this;
            while (ufc.Parent != null && !(ufc.Parent is Form))
                ufc = ufc.Parent;
            // The host form is hidden so that the drawing can take the selection; it is shown
            // again once the pick ends, whatever the pick's outcome.
            if (ufc.Parent != null) ufc.Parent.Hide();
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            // Only polylines can be selected. The list is replaced only when at least one entity
            // came back and the first one is a polyline; otherwise the previous section stays.
            if (eu.SSGetEntity(sel, "_:S", null, null, null, (int)IEntityUtilsMgd.TipoSel.solo_polilinee) > 0
                && sel[0].GetEntityID() is IPolylineIDMgd poly)
            {
                CADDatoArrayMgd vrt = new CADDatoArrayMgd();
                // Asks for the vertex data; the polyline answers with one nested array, read from
                // vrt[0], that holds one point per vertex.
                vrt.Add((int)CADDatoArrayMgd.DatoType.VERTICI);
                poly.GetVertexes(vrt);
                CADDatoArrayMgd pts = vrt[0].GetArray();
                ArrayList list = new ArrayList();
                for (int i = 0; i < pts.GetCount(); i++)
                {
                    // Each vertex adds three entries: x, y and 0.0. For example, four vertices
                    // give a list of 12 values. The triple layout must stay, because the reader
                    // steps by three.
                    list.Add(pts[i].GetPunto().x);
                    list.Add(pts[i].GetPunto().y);
                    list.Add(0.0);
                }
                // Replaced as a whole, so a new pick drops the previous section's vertices.
                Clearancedata._secpolylist = list;
                textBox_poly.Text = _diz.TrMsg("Polilinea") + " (" + pts.GetCount() + ")";
            }
            if (ufc.Parent != null) ufc.Parent.Show();
        }

        // ------------------------------------------------------------------
        /// <summary>Il file della sezione tipo (nascosto nella form).</summary>
        private void button_seldwg_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Dwg Files (*.dwg)|*.dwg|All files (*.*)|*.*";
            // The dialog opens in the folder of the last chosen file. Cancel leaves the file name,
            // the folder and the text box unchanged.
            dlg.InitialDirectory = _lastOpenFilePath;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _fileName = dlg.FileName;
                // The folder is remembered for the next time the dialog opens.
                _lastOpenFilePath = System.IO.Path.GetDirectoryName(_fileName);
                textBox_poly.Text = System.IO.Path.GetFileName(_fileName);
            }
        }
    }
}
