/*
 * A borderless dialog applies one set of edits to every junction in a list belonging to one
 * network. Init fills the block, material and shape lists and records the lowest H among the
 * junctions. Event handlers then enable the controls that fit the chosen type and shape, and they
 * check numeric input as each box loses focus. When the dialog closes with OK, each non-empty
 * field is written to all the junctions. If anything changed, every junction is updated in the net
 * while the document is locked, and then the junctions are aligned and their texts are redrawn.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Quatania.CADFactoryMgd;
namespace Quatania.PaletteNets
{
    public partial class FormMultiEditJunc : Form
    {
        private TranslationManager diz;
        private List<CdJunction> nodi;
        private CdNet net;
        private CdNetManager netman;
        /// <summary>
        /// This is the lowest H among the junctions, set in Init. Tb_Validating uses it to reject a
        /// stretch that would bring any junction's H to zero or below.
        /// </summary>
        private double minJuncH;
        /// <summary>
        /// An empty value means no fitting has been picked. It is written to the junctions only
        /// when it is non-empty and the type index is 1.
        /// </summary>
        private string selectedFitting = "";

        public FormMultiEditJunc(TranslationManager _diz, List<CdJunction> _nodi, CdNet _net, CdNetManager _netman)
        {
            InitializeComponent();
            diz = _diz;
            nodi = _nodi;
            net = _net;
            netman = _netman;
            BackColor = CDPaletteCommand.BgColor3;
            gb_caratteristiche.ForeColor = CDPaletteCommand.FgColor;
            gb_forma.ForeColor = CDPaletteCommand.FgColor;
            gb_spessori.ForeColor = CDPaletteCommand.FgColor;
            gb_spostamenti.ForeColor = CDPaletteCommand.FgColor;
            b_ok.BackColor = b_cancel.BackColor = CDPaletteCommand.BtColor;
            TranslateForm.Translate(Controls, diz);
            // Init runs before the handlers below are attached. Its SelectedIndex assignments
            // therefore fire none of them, which is why Init sets the starting enabled states and
            // labels itself.
            Init();

            FormClosing += FormMultiEditJunc_FormClosing;
            tb_updown.Validating += Tb_Validating;
            tb_stretch.Validating += Tb_Validating;
            tb_dimx.Validating += Tb_Validating;
            tb_dimy.Validating += Tb_Validating;
            tb_wall.Validating += Tb_Validating;
            tb_base.Validating += Tb_Validating;
            cb_blocco.SelectedIndexChanged += Cb_blocco_SelectedIndexChanged;
            cb_shape.SelectedIndexChanged += Cb_shape_SelectedIndexChanged;
            cb_tipo.SelectedIndexChanged += Cb_tipo_SelectedIndexChanged;
            b_fittingType.Click += b_fittingType_Click;
        }

        /// <summary>
        /// The button's Location is relative to the group box, so it is converted to screen
        /// coordinates through the group box. The width is then added so the fitting dialog opens
        /// just to the right of the button. The current choice is passed in, and it is replaced
        /// only when that dialog returns OK.
        /// </summary>
        private void b_fittingType_Click(object sender, EventArgs e)
        {
            Point punto = new Point();
            punto = gb_caratteristiche.PointToScreen(b_fittingType.Location);
            punto.X += b_fittingType.Width;
            FormFitting ff = new FormFitting(diz, netman.NetFittings[net.Tipo], false, selectedFitting);
            ff.Location = punto;
            if (ff.ShowDialog() == DialogResult.OK)
            {
                selectedFitting = ff.SelectedPath;
            }
        }

        /// <summary>
        /// Index 0 enables the vertical-move, shape and thickness groups and disables the fitting
        /// button. Any other index does the reverse. FormClosing gates the same fields on this
        /// index.
        /// </summary>
        private void Cb_tipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_tipo.SelectedIndex == 0)
            {
                gb_spessori.Enabled = gb_forma.Enabled = gb_spostamenti.Enabled = true;
                l_fittingType.Enabled = b_fittingType.Enabled = false;
            }
            else
            {
                gb_spessori.Enabled = gb_forma.Enabled = gb_spostamenti.Enabled = false;
                l_fittingType.Enabled = b_fittingType.Enabled = true;
            }
        }

        /// <summary>
        /// Index 0 is the empty entry, so both dimensions are disabled and their labels show "-".
        /// Index 1 (rectangular) enables X and Y. Any other index (circular) enables X alone,
        /// relabelled as the diameter.
        /// </summary>
        private void Cb_shape_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_shape.SelectedIndex == 0)
            {
                l_dimx.Text = "-";
                l_dimy.Text = "-";
                l_dimx.Enabled = false;
                tb_dimx.Enabled = false;
                l_dimy.Enabled = false;
                tb_dimy.Enabled = false;
            }
            else if (cb_shape.SelectedIndex == 1)
            {
                l_dimx.Text = diz.TrMsg("Dim X [m]");
                l_dimy.Text = diz.TrMsg("Dim Y [m]");
                l_dimx.Enabled = true;
                tb_dimx.Enabled = true;
                l_dimy.Enabled = true;
                tb_dimy.Enabled = true;
            }
            else
            {
                l_dimx.Text = diz.TrMsg("Diametro [m]");
                l_dimy.Text = "-";
                l_dimx.Enabled = true;
                tb_dimx.Enabled = true;
                l_dimy.Enabled = false;
                tb_dimy.Enabled = false;
            }
        }

        /// <summary>
        /// The list holds file names without extension, so ".dwg" is appended and matched
        /// case-insensitively against the end of each definition's Blocco path. For example, "PZ40"
        /// matches "lib/pz40.DWG". The first match sets the shape list, and no match leaves it as
        /// it is. A non-empty name can exist only when Init found definitions for this network
        /// type, so the indexer is reached only in that case.
        /// </summary>
        private void Cb_blocco_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_blocco.Text != "")
            {
                CdJunction j = netman.NetJunctions[net.Tipo].FirstOrDefault(t => t.Blocco.ToLower().EndsWith((cb_blocco.Text + ".dwg").ToLower()));
                if (j != null)
                {
                    if (j.Shape == CdJunction.JUNCTION_SHAPE.RECTANGULAR)
                        cb_shape.SelectedIndex = 1;
                    else
                        cb_shape.SelectedIndex = 2;
                }
            }
            else
            {
                cb_shape.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// An empty box is always accepted, because empty means "leave unchanged". Text that does
        /// not parse cancels validation, which keeps the focus on the box. The vertical move
        /// accepts any number. The stretch must keep minJuncH + value above zero. For example, with
        /// minJuncH 1.5, a stretch of -1.5 is rejected and -1.2 is accepted. The dimension and
        /// thickness boxes need a value above zero.
        /// </summary>
        private void Tb_Validating(object sender, CancelEventArgs e)
        {
            double num = 0.0;
            ToolTip tooltip1 = new ToolTip();
            tooltip1.AutoPopDelay = 3000;
            tooltip1.InitialDelay = 500;
            tooltip1.IsBalloon = false;
            tooltip1.ToolTipTitle = diz.TrMsg("Attenzione");
            tooltip1.ToolTipIcon = ToolTipIcon.Warning;

            if (sender == tb_updown)
            {
                if (tb_updown.Text != "")
                {
                    if (!double.TryParse(tb_updown.Text, out num))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            else if (sender == tb_stretch)
            {
                if (tb_stretch.Text != "")
                {
                    if (!double.TryParse(tb_stretch.Text, out num))
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (minJuncH + num <= 0)
                    {
                        tooltip1.Show(diz.TrMsg("Il valore non è compatibile con la minima altezza dei nodi selezionati!"), tb_stretch, 3000);
                        e.Cancel = true;
                    }
                }
            }
            else if (sender is TextBox && sender != tb_desc)
            {
                TextBox thisBox = sender as TextBox;
                if (thisBox.Text != "")
                {
                    if (!double.TryParse(thisBox.Text, out num))
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (num <= 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void FormMultiEditJunc_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                bool redraw = false;
                int numChanged = 0;
                int calcType = cb_tipo.SelectedIndex;
                NetSettings ns = netman.NetworksSettings[net.Tipo];
                int ndec = netman.Settings.NumDec;

                if (tb_updown.Text != "" && calcType == 0)
                {
                    double val = Convert.ToDouble(tb_updown.Text);
                    // The vertical move and the stretch are added to each junction's current Qt
                    // and H, while every other field replaces its value outright.
                    nodi.ForEach(t => t.Qt += val);
                    numChanged++;
                }

                if (tb_stretch.Text != "" && calcType == 0)
                {
                    double val = Convert.ToDouble(tb_stretch.Text);
                    nodi.ForEach(t => t.H += val);
                    numChanged++;
                }

                // Block, material and description are applied whatever the type index. Only a
                // block change sets redraw, which is later passed to UpdateJunction.
                if (cb_blocco.Text != "")
                {
                    redraw = true;
                    nodi.ForEach(t => t.Blocco = cb_blocco.Text);
                    numChanged++;
                }

                if (cb_material.Text != "")
                {
                    nodi.ForEach(t => t.Material = cb_material.Text);
                    numChanged++;
                }

                if (tb_desc.Text != "")
                {
                    nodi.ForEach(t => t.Descrizione = tb_desc.Text);
                    numChanged++;
                }

                if (selectedFitting != "" && calcType == 1)
                {
                    nodi.ForEach(t => t.FittingType = selectedFitting);
                    numChanged++;
                }

                // Non-empty text means index 1 or 2. Index 1 maps to RECTANGULAR and anything else to
                // CIRCULAR.
                if (cb_shape.Text != "" && calcType == 0)
                {
                    nodi.ForEach(t => t.Shape = cb_shape.SelectedIndex == 1 ? CdJunction.JUNCTION_SHAPE.RECTANGULAR : CdJunction.JUNCTION_SHAPE.CIRCULAR);
                    numChanged++;
                }

                if (tb_dimx.Text != "" && calcType == 0)
                {
                    double val = Convert.ToDouble(tb_dimx.Text);
                    nodi.ForEach(t => t.DimX = val);
                    numChanged++;
                }

                if (tb_dimy.Text != "" && calcType == 0)
                {
                    double val = Convert.ToDouble(tb_dimy.Text);
                    nodi.ForEach(t => t.DimY = val);
                    numChanged++;
                }

                if (tb_wall.Text != "" && calcType == 0)
                {
                    double val = Convert.ToDouble(tb_wall.Text);
                    nodi.ForEach(t => t.WallThick = val);
                    numChanged++;
                }

                if (tb_base.Text != "" && calcType == 0)
                {
                    double val = Convert.ToDouble(tb_base.Text);
                    nodi.ForEach(t => t.BaseThick = val);
                    numChanged++;
                }

                // numChanged counts the fields that were applied, not the junctions. The document
                // is locked only around the per-junction updates and is unlocked before the
                // alignment and text drawing.
                if (numChanged > 0)
                {
                    CADFactory.GetGeneralUtils().LockCurDoc(true);
                    nodi.ForEach(t => net.UpdateJunction(t, redraw, ns, ndec, true, false));
                    CADFactory.GetGeneralUtils().LockCurDoc(false);
                    net.AllineaNodi(false, nodi);
                    net.DisegnaTesti(ns, ndec, nodi, null);
                }
            }
        }

        private void Init()
        {
            cb_tipo.Items.Add(diz.TrMsg("Pozzetto"));
            cb_tipo.Items.Add(diz.TrMsg("Raccordo"));
            cb_tipo.SelectedIndex = 0;
            l_fittingType.Enabled = b_fittingType.Enabled = false;

            // A network type with no junction definitions offers no block.
            List<string> ss = netman.NetJunctions.ContainsKey(net.Tipo) ? netman.NetJunctions[net.Tipo].Select(t => t.Blocco).ToList() : new List<string>();
            // The leading empty entry means "no change". The material and shape lists use the same
            // convention.
            cb_blocco.Items.Add("");
            // Extensions are stripped here, and Cb_blocco adds ".dwg" back to find the matching
            // definition.
            ss.ForEach(t => cb_blocco.Items.Add(System.IO.Path.GetFileNameWithoutExtension(t)));
            cb_blocco.SelectedIndex = 0;
            
            Quatania.CDBIM_Materials.CDMaterialManager cdmat = new Quatania.CDBIM_Materials.CDMaterialManager(CDPaletteCommand.GetScenarioFolder());
            cdmat.LoadMaterials();
            // Only materials in the category returned by GetCDRetiTecnologicheCategory are
            // offered.
            List<string> materials = cdmat.Materials.Where(t => t.Category == cdmat.GetCDRetiTecnologicheCategory()).Select(u => u.Name).ToList();
            
            cb_material.Items.Add("");
            cb_material.Items.AddRange(materials.ToArray());
            cb_material.SelectedIndex = 0;
            cb_shape.Items.Add("");
            cb_shape.Items.Add(diz.TrMsg("Rettangolare"));
            cb_shape.Items.Add(diz.TrMsg("Circolare"));
            cb_shape.SelectedIndex = 0;
            // Enumerable.Min throws on an empty sequence, so the list of junctions must hold at
            // least one entry.
            minJuncH = nodi.Min(t => t.H);

            // This matches the state Cb_shape_SelectedIndexChanged gives for index 0, because that
            // handler is not yet attached when the index is set above.
            l_dimx.Text = "-";
            l_dimy.Text = "-";
            l_dimx.Enabled = false;
            tb_dimx.Enabled = false;
            l_dimy.Enabled = false;
            tb_dimy.Enabled = false;
        }
    }
}
