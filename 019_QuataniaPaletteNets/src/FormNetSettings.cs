/*
 * Edits the NetSettings of one network type through the shared row layout of FormImpostazioni. The
 * linetype list comes from netMan.Linetypes, and the block list comes from the junctions netMan
 * holds for the type plus an empty entry. The stored values are added to these lists, or fall back
 * to the empty entry, so each list opens with a selection. The default link is edited on a
 * separate CdLink built from the settings. On OK its fields are copied back together with the
 * controls, and the settings are written as XML to the type's path that netMan gives.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Quatania.PaletteNets
{
    /// <summary>The settings of a network type: junction name prefix, default linetype and junction block, link colour,
    /// automatic labels and the default link (edited in FormElementProperties); on OK they are written to the type's .set file.</summary>
    public class FormNetSettings : FormImpostazioni
    {
        private readonly string netType;
        private readonly NetSettings ns;
        private readonly CdNetManager netMan;
        private readonly CdLink defaultLink;
        private readonly TextBox tb_prefisso = new TextBox { Name = "tb_prefisso" };
        private readonly ComboBox cb_tipoLinea = new ComboBox { Name = "cb_tipoLinea", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cb_blocco = new ComboBox { Name = "cb_blocco", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button b_colore = new Button { Name = "b_colore", FlatStyle = FlatStyle.Flat };
        private readonly CheckBox ck_aggiornaTesti = new CheckBox { Name = "ck_aggiornaTesti", Text = "Aggiorna i testi automaticamente", AutoSize = true };
        private readonly Button b_ramo = new Button { Name = "b_ramo", Text = "Ramo predefinito...", FlatStyle = FlatStyle.Flat };

        public FormNetSettings(TranslationManager _diz, string _netType, NetSettings _ns, CdNetManager _netMan) : base(_diz, "FormNetSettings", "Impostazioni rete")
        {
            netType = _netType;
            ns = _ns;
            netMan = _netMan;
            // This is a working copy: the default-link dialog edits this object, and ns sees its
            // values only when OK copies them, so Annulla leaves ns untouched. The height is set
            // from DPL_Height explicitly.
            defaultLink = new CdLink(ns) { Altezza = ns.DPL_Height };
            // The type is appended after the base constructor has set and translated the title.
            Text += " " + netType;
            // The base colours only OK and Annulla, so this extra button gets its colour here.
            b_ramo.BackColor = CDPaletteCommand.BtColor;
            // Labels start at 8 and controls at 150, each 140 wide. The two unlabelled rows span
            // from 8 to 282.
            Righe(150, 140, ("Prefisso dei nodi", tb_prefisso), ("Tipo linea predefinito", cb_tipoLinea),
                ("Blocco predefinito", cb_blocco), ("Colore dei rami", b_colore), ("", ck_aggiornaTesti), ("", b_ramo));

            tb_prefisso.Text = ns.NodePrefix;
            cb_tipoLinea.Items.AddRange(netMan.Linetypes.Select(t => (object)t.nome).ToArray());
            // A stored linetype missing from the drawing's list is added so it stays selectable
            // and is written back unchanged on OK.
            if (!cb_tipoLinea.Items.Contains(ns.DefaultTipoLinea)) cb_tipoLinea.Items.Add(ns.DefaultTipoLinea);
            cb_tipoLinea.SelectedItem = ns.DefaultTipoLinea;
            // The empty entry stands for no block. It is also the fallback when the stored block
            // is not among the type's junctions.
            cb_blocco.Items.Add("");
            if (netMan.NetJunctions.ContainsKey(netType))
                cb_blocco.Items.AddRange(netMan.NetJunctions[netType].Select(t => (object)Path.GetFileNameWithoutExtension(t.Blocco)).ToArray());
            cb_blocco.SelectedItem = cb_blocco.Items.Contains(ns.DefaultBlocco) ? ns.DefaultBlocco : "";
            // The button's background holds the colour being edited, and OK stores it back with
            // ToArgb.
            b_colore.BackColor = Color.FromArgb(ns.LinkColor);
            ck_aggiornaTesti.Checked = ns.TextAutoUpdate == 1;

            b_colore.Click += (s, e) =>
            {
                // The colour dialog opens on the current colour. Cancelling it leaves the button
                // as it was.
                using (ColorDialog cd = new ColorDialog { Color = b_colore.BackColor })
                    if (cd.ShowDialog() == DialogResult.OK) b_colore.BackColor = cd.Color;
            };
            // PointToScreen turns the button's position in this form into screen coordinates, so
            // the properties window opens over the button. That window edits defaultLink directly.
            b_ramo.Click += (s, e) => new FormElementProperties(diz, null, defaultLink, netMan, netType, true) { Location = PointToScreen(b_ramo.Location) }.ShowDialog();
            b_ok.Click += B_ok_Click;
        }

        private void B_ok_Click(object sender, EventArgs e)
        {
            // Every field is read from the controls even if unchanged, so OK rewrites the whole
            // settings object.
            ns.NodePrefix = tb_prefisso.Text;
            ns.DefaultTipoLinea = (string)cb_tipoLinea.SelectedItem;
            ns.DefaultBlocco = (string)cb_blocco.SelectedItem;
            ns.LinkColor = b_colore.BackColor.ToArgb();
            ns.TextAutoUpdate = ck_aggiornaTesti.Checked ? 1 : 0;
            // The default link's fields are copied whether or not its dialog was opened.
            ns.DPL_Equipment = defaultLink.Equipment;
            ns.DPL_Diameter = defaultLink.Diameter;
            ns.DPL_LinkType = defaultLink.LinkType;
            ns.DPL_Material = defaultLink.Material;
            ns.DPL_ParallelPipes = defaultLink.NumParallelPipes;
            ns.DPL_Thickness = defaultLink.Thickness;
            ns.DPL_UserSection = defaultLink.SezioneUtente;
            ns.DPL_Height = defaultLink.Altezza;
            // The file is written only after every field is set, and the dialog closes with OK
            // only after the write.
            ObjectSerializer.WriteXML(ns, netMan.GetNetworkSettingPath(netType));
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
