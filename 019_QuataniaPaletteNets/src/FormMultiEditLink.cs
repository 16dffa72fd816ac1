/*
 * Sets shared properties on several network links at once; a field left blank, or a list left on
 * its empty first entry, leaves that property as it is on every link. The constructor themes and
 * translates the controls, fills the lists in Init, then hooks Tb_Validating to the five numeric
 * boxes and the closing handler to the form. Offset and diameter input is checked by
 * ControllaOffset and ControllaDiametro against the height H of each link's end junctions. On
 * closing with OK, FormMultiEditJunc_FormClosing copies every filled field to all links, updates
 * them in the network and redraws their texts.
 */
using Quatania.CADFactoryMgd;
using Quatania.CDBIM_Materials;
using System;
using System.Collections.Generic;

namespace Quatania.PaletteNets
{
    /// <summary>
    /// Description of f_MultiEditLink.
    /// </summary>
    public partial class FormMultiEditLink : System.Windows.Forms.Form
    {
        /// <summary>
        /// Source of the translated list entries, labels and warning texts.
        /// </summary>
        TranslationManager diz;
        /// <summary>
        /// Links being edited; every check and every assignment loops over all of them.
        /// </summary>
        List<CdLink> rami;
        /// <summary>
        /// Network that owns the links; it supplies their junctions, applies updates and draws the
        /// texts.
        /// </summary>
        CdNet net;
        /// <summary>
        /// Supplies per-network-type settings, the decimal count and the available line types.
        /// </summary>
        CdNetManager netman;

        public FormMultiEditLink(TranslationManager _diz,
                                 List<CdLink> _rami,
                                 CdNet _net,
                                 CdNetManager _netman)
        {
            // Must run first, because every statement below reads or hooks the controls it
            // creates.
            this.InitializeComponent();
            this.diz = _diz;
            this.rami = _rami;
            this.net = _net;
            this.netman = _netman;

            this.BackColor = CDPaletteCommand.BgColor3;
            this.groupBox1.ForeColor =
                this.groupBox3.ForeColor = CDPaletteCommand.FgColor;
            this.b_ok.BackColor =
                this.b_cancel.BackColor = System.Drawing.Color.Gray;

            // Runs before Init, so the entries Init adds are translated there through TrMsg, and
            // the description label is then reset to "-".
            TranslateForm.Translate(this.Controls, this.diz);

            this.Init();

            // regole per le textbox per chiudere il form
            this.FormClosing += FormMultiEditJunc_FormClosing;
            // An empty box passes validation; when the handler cancels, focus stays in the box
            // until the value is fixed or cleared.
            this.tb_diametro.Validating += Tb_Validating;
            this.tb_numEl.Validating += Tb_Validating;
            this.tb_offsetIN.Validating += Tb_Validating;
            this.tb_offsetOUT.Validating += Tb_Validating;
            this.tb_spessore.Validating += Tb_Validating;
            //disabilita textbox descrizione/equipaggiamento
            this.cb_tipo.SelectedIndexChanged += Cb_tipo_SelectedIndexChanged;
        }

        /// <summary>
        /// Item indexes follow Init: 0 is the blank entry, which disables the description box
        /// because no type will be set; 1 labels the box as a description, and any other index as
        /// equipment.
        /// </summary>
        void Cb_tipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cb_tipo.SelectedIndex == 0)
            {
                this.l_desc.Text = "-";
                this.l_desc.Enabled = this.tb_desc.Enabled = false;
            }
            else if (this.cb_tipo.SelectedIndex == 1)
            {
                this.l_desc.Text = this.diz.TrMsg("Descrizione");
                this.l_desc.Enabled = this.tb_desc.Enabled = true;
            }
            else
            {
                this.l_desc.Text = this.diz.TrMsg("Equipaggiamento");
                this.l_desc.Enabled = this.tb_desc.Enabled = true;
            }
        }

        /// <summary>
        /// Each branch runs only for the box that raised the event and only when it holds text. A
        /// value that does not parse or is out of range cancels silently; the tooltip is shown only
        /// when the value leaves no room under a connected junction's height.
        /// </summary>
        void Tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double val = 0d;

            System.Windows.Forms.ToolTip tt = new System.Windows.Forms.ToolTip();
            tt.AutoPopDelay = 3000;
            tt.InitialDelay = 500;
            tt.IsBalloon = false;
            tt.ToolTipTitle = this.diz.TrMsg("Attenzione");
            tt.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;

            //offset iniziale
            if (sender == this.tb_offsetIN && this.tb_offsetIN.Text != "")
            {
                if (!System.Double.TryParse(this.tb_offsetIN.Text, out val))
                {
                    e.Cancel = true;
                    return;
                }
                // Offsets may be zero but not negative.
                if (val < 0) { e.Cancel = true; return; }

                // offset rispetto ai nodi
                double diam = -1, thick = -1;
                // A blank diameter or thickness is passed as -1, so each link's stored value is
                // used in the check instead.
                if (this.tb_diametro.Text != "") { diam = System.Convert.ToDouble(this.tb_diametro.Text); }
                if (this.tb_spessore.Text != "") { thick = System.Convert.ToDouble(this.tb_spessore.Text); }
                // For example, with a junction height of 2.0, offset 0.5, diameter 0.3 and
                // thickness 0.05, the room left is 2.0 - 0.5 - 0.3 - 0.1 = 1.1, which passes.
                if (this.ControllaOffset(val, diam, true, thick) == 0)
                {
                    tt.Show(this.diz.TrMsg("Il valore non è compatibile con la minima altezza dei nodi collegati!"), this.tb_offsetIN, 3000);
                    e.Cancel = true;
                    return;
                }
            }
            //offset finale
            else if (sender == this.tb_offsetOUT && this.tb_offsetOUT.Text != "")
            {
                if (!System.Double.TryParse(this.tb_offsetOUT.Text, out val))
                {
                    e.Cancel = true;
                    return;
                }
                if (val < 0) { e.Cancel = true; return; }

                // offset rispetto ai nodi
                double diam = -1, thick = -1;
                if (this.tb_diametro.Text != "") { diam = System.Convert.ToDouble(this.tb_diametro.Text); }
                if (this.tb_spessore.Text != "") { thick = System.Convert.ToDouble(this.tb_spessore.Text); }
                if (this.ControllaOffset(val, diam, false, thick) == 0)
                {
                    tt.Show(this.diz.TrMsg("Il valore non è compatibile con la minima altezza dei nodi collegati!"), this.tb_offsetOUT, 3000);
                    e.Cancel = true;
                    return;
                }

                return;
            }

            //numero tubazioni in pparallelo
            else if (sender == this.tb_numEl && this.tb_numEl.Text != "")
            {
                int num = 0;
                if (!System.Int32.TryParse(this.tb_numEl.Text, out num))
                {
                    e.Cancel = true;
                    return;
                }
                // At least one pipe is required, so zero is rejected along with negatives.
                if (num <= 0) { e.Cancel = true; return; }

                return;
            }

            //diametro
            else if (sender == this.tb_diametro && this.tb_diametro.Text != "")
            {
                if (!System.Double.TryParse(this.tb_diametro.Text, out val))
                {
                    e.Cancel = true;
                    return;
                }
                // A diameter of zero is accepted; only negatives are rejected here.
                if (val < 0) { e.Cancel = true; return; }

                // offset rispetto ai nodi
                double ooIN = -1, ooOUT = -1, thick = -1;
                // Blank offsets and thickness become -1, so each link keeps its stored values for
                // the check.
                if (this.tb_offsetIN.Text != "") { ooIN = System.Convert.ToDouble(this.tb_offsetIN.Text); }
                if (this.tb_offsetOUT.Text != "") { ooOUT = System.Convert.ToDouble(this.tb_offsetOUT.Text); }
                if (this.tb_spessore.Text != "") { thick = System.Convert.ToDouble(this.tb_spessore.Text); }
                // A new diameter must fit at both ends of every link, not only at the end whose
                // offset is being edited.
                if (this.ControllaDiametro(val, ooIN, ooOUT, thick) == 0)
                {
                    tt.Show(this.diz.TrMsg("Il valore non è compatibile con la minima altezza dei nodi collegati!"), this.tb_offsetOUT, 3000);
                    e.Cancel = true;
                    return;
                }

                return;
            }

            //spessore tubo
            else if (sender == this.tb_spessore && this.tb_spessore.Text != "")
            {
                if (!System.Double.TryParse(this.tb_spessore.Text, out val))
                {
                    e.Cancel = true;
                    return;
                }
                // Unlike the other values, thickness must be strictly positive.
                if (val <= 0) { e.Cancel = true; return; }

                return;
            }
        }

        /// <summary>
        /// Applies the edits when the form closes. Filled fields are written to every link in rami,
        /// one property at a time; empty ones are skipped.
        /// </summary>
        void FormMultiEditJunc_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // b_ok carries DialogResult.OK, and it is also the AcceptButton, so only accepting
            // applies changes; cancelling closes without touching the links.
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Counts the properties written, so links are updated and redrawn only when at
                // least one field was filled.
                int count = 0;
                // Settings are looked up by the network's type and passed to every UpdateLink call
                // and to the text redraw.
                NetSettings ns = this.netman.NetworksSettings[this.net.Tipo];
                int ndec = this.netman.Settings.NumDec;


                //diametro
                if (this.tb_diametro.Text != "")
                {
                    double val = System.Convert.ToDouble(this.tb_diametro.Text);
                    this.rami.ForEach(
                        delegate (CdLink t)
                        {
                            t.Diameter = val;
                        });
                    ++count;
                }

                //spessore
                if (this.tb_spessore.Text != "")
                {
                    double val = System.Convert.ToDouble(this.tb_spessore.Text);
                    this.rami.ForEach(
                        delegate (CdLink t)
                        {
                            t.Thickness = val;
                        });
                    ++count;
                }

                //numero tubazioni in pparallelo
                if (this.tb_numEl.Text != "")
                {
                    this.rami.ForEach(
                        delegate (CdLink t)
                        {
                            t.NumParallelPipes = System.Convert.ToInt32(this.tb_numEl.Text);
                        });
                    ++count;
                }

                //materiale
                if (this.cb_material.Text != "")
                {
                    this.rami.ForEach(
                        delegate (CdLink t)
                        {
                            t.Material = this.cb_material.Text;
                        });
                    ++count;
                }

                //descrizione
                if (this.tb_desc.Text != "")
                {
                    this.rami.ForEach(
                        delegate (CdLink t)
                        {
                            t.Equipment = this.tb_desc.Text;
                        });
                    ++count;
                }

                //tipo
                if (this.cb_tipo.Text != "")
                {
                    this.rami.ForEach(
                        delegate (CdLink t)
                        {
                            // Index 1 maps to PIPE; any other index with non-empty text, that is
                            // index 2, maps to CARRIER.
                            t.LinkType = this.cb_tipo.SelectedIndex == 1 ? CdLink.LINK_TYPE.PIPE : CdLink.LINK_TYPE.CARRIER;
                        });
                    ++count;
                }

                //offset iniziale
                if (this.tb_offsetIN.Text != "")
                {
                    double val = System.Convert.ToDouble(this.tb_offsetIN.Text);
                    this.rami.ForEach(
                        delegate (CdLink t)
                        {
                            t.OffsetIN = val;
                        });
                    ++count;
                }

                //offset finale
                if (this.tb_offsetOUT.Text != "")
                {
                    double val = System.Convert.ToDouble(this.tb_offsetOUT.Text);
                    this.rami.ForEach(
                        delegate (CdLink t)
                        {
                            t.OffsetOUT = val;
                        });
                    ++count;
                }

                // tipo di linea
                if (this.cb_tipolinea.Text != "")
                {
                    this.rami.ForEach(
                        delegate (CdLink t)
                        {
                            // SelectedValue is the line type's "nome" member, set as ValueMember
                            // in Init.
                            t.TipoLinea = (string)this.cb_tipolinea.SelectedValue;
                        });
                    ++count;
                }

                if (count > 0)
                {
                    // The current document is locked while every link is updated, then unlocked
                    // before the texts are drawn.
                    CADFactory.GetGeneralUtils().LockCurDoc(true);
                    this.rami.ForEach(
                                 delegate (CdLink t)
                                 {
                                     this.net.UpdateLink(t, ns, ndec, false);
                                 });
                    CADFactory.GetGeneralUtils().LockCurDoc(false);

                    //disegno di tutti i testi
                    this.net.DisegnaTesti(ns, ndec, null, this.rami);
                }
            }
        }

        /// <summary>
        /// Each list starts with an empty entry, which the closing handler reads as leave
        /// unchanged.
        /// </summary>
        void Init()
        {
            this.cb_tipo.Items.Add("");
            this.cb_tipo.Items.Add(this.diz.TrMsg("Tubazione"));
            this.cb_tipo.Items.Add(this.diz.TrMsg("Infrastruttura"));

            List<LineType> ls_lt = new List<LineType>();
            // The empty line type is shown first, so SelectedIndex 0 below leaves the line type of
            // the links as it is.
            ls_lt.Add(new LineType("", ""));
            ls_lt.AddRange(this.netman.Linetypes);
            this.cb_tipolinea.DataSource = ls_lt;
            this.cb_tipolinea.DisplayMember = "descrizione";
            this.cb_tipolinea.ValueMember = "nome";
            this.cb_tipolinea.DropDownWidth = 200;
            this.cb_tipolinea.SelectedIndex = 0;

            // Only materials whose category matches the one returned by
            // GetCDRetiTecnologicheCategory are offered, listed by name.
            CDMaterialManager cdmat = new CDMaterialManager(CDPaletteCommand.GetScenarioFolder());
            cdmat.LoadMaterials();
            System.Collections.Generic.List<string> ls_mat =
                System.Linq.Enumerable.ToList<string>(
                    System.Linq.Enumerable.Select<CDMaterial, string>(
                        System.Linq.Enumerable.Where<CDMaterial>(cdmat.Materials, delegate (CDMaterial t) { return t.Category == cdmat.GetCDRetiTecnologicheCategory(); }),
                        delegate (CDMaterial u) { return u.Name; }));
            this.cb_material.Items.Add("");
            this.cb_material.Items.AddRange(ls_mat.ToArray());
            this.cb_material.SelectedIndex = 0;

            // The type list starts on its blank entry, so the description box starts disabled to
            // match what Cb_tipo_SelectedIndexChanged does for index 0.
            this.l_desc.Text = "-";
            this.tb_desc.Enabled = false;
        }

        /// <summary>
        /// Checks an offset against every selected link and returns 1 only if all pass; an empty
        /// list also returns 1. A blank diameter or thickness arrives as -1 and is replaced by the
        /// stored value of each link visited.
        /// </summary>
        int ControllaOffset(double offset, double diametro, bool isIN, double thick)
        {
            CdJunction bgnode = null;
            CdJunction endnode = null;

            double diam = diametro;
            double th = thick;

            // Stops at the first failing link; the values chosen for diameter and thickness are
            // recomputed per link only when they came in as -1.
            foreach (CdLink t in this.rami)
            {
                if (diametro == -1) { diam = t.Diameter; }
                if (thick == -1) { th = t.Thickness; }

                this.net.GetLinkJunctions(t, out bgnode, out endnode);

                if (bgnode != null && endnode != null)
                {
                    if (isIN)
                    {
                        // The room left must be strictly positive; for example, with H 0.9, offset
                        // 0.5, diameter 0.3 and thickness 0.05 the result is 0.0, so it fails.
                        if (bgnode.H - offset - diam - (2 * th) <= 0) { return 0; }
                    }
                    else
                    {
                        if (endnode.H - offset - diam - (2 * th) <= 0) { return 0; }
                    }
                    continue;
                }

                // A link whose begin or end junction is not found fails the whole check.
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Same rule as ControllaOffset, but a new diameter must fit at both ends. A blank offset
        /// or thickness (-1) is replaced by the stored value of each link visited.
        /// </summary>
        int ControllaDiametro(double diam, double offsetIN, double offsetOUT, double thick)
        {
            CdJunction bgnode = null;
            CdJunction endnode = null;

            double oIN = offsetIN;
            double oOUT = offsetOUT;
            double th = thick;

            foreach (CdLink t in this.rami)
            {
                // Each -1 argument is replaced by this link's own stored value, so links with
                // different offsets are each checked against their own.
                if (offsetIN == -1) { oIN = t.OffsetIN; }
                if (offsetOUT == -1) { oOUT = t.OffsetOUT; }
                if (thick == -1) { th = t.Thickness; }

                this.net.GetLinkJunctions(t, out bgnode, out endnode);

                if (bgnode != null && endnode != null)
                {
                    // For example, with begin H 1.5, offset 0.2, diameter 0.4 and thickness 0.1,
                    // the room is 1.5 - 0.2 - 0.4 - 0.2 = 0.7, which passes; the end junction is
                    // then checked the same way with the outgoing offset.
                    if (bgnode.H - oIN - diam - (2 * th) <= 0) { return 0; }
                    if (endnode.H - oOUT - diam - (2 * th) <= 0) { return 0; }

                    continue;
                }

                // As in ControllaOffset, a link missing either junction fails, so the new diameter
                // is rejected.
                return 0;
            }

            return 1;
        }
    }
}
