/*
 * Builds its controls in code; psList being non-null selects property-set mode, otherwise
 * quantity-set mode. Each loaded grid row keeps its field's original name in Tag, which is how
 * renames are told from new fields. Nothing is checked or changed until FormClosing after OK,
 * where a failed check shows a message and cancels the close. Callers then read GetPsAdded or
 * GetQsAdded (null after an edit) or GetPsEdited or GetQsEdited.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace Quatania.CDBIM_PQ_Set
{
    /// <summary>
    /// Adds a custom property set (psList given) or quantity set (qsList given), or edits one (editPs / editQs): its
    /// name and its fields with their IFC type (property sets) or quantity type (quantity sets). OK appends a new set
    /// (with an empty value per field) to its list; an edit changes the set in place, keeping its loaded name in PreEditName and recording each
    /// renamed or retyped field in Changes, the way the entities' xdata stores it, so the drawing can follow.
    /// </summary>
    public class AddPQSetForm : Form
    {
        /// <summary>
        /// The type strings offered in quantity-set mode, stored as they are in Quantities.
        /// </summary>
        private static readonly string[] QuantityTypes = { "Q_LENGTH", "Q_AREA", "Q_VOLUME", "Q_WEIGHT", "Q_COUNT", "Q_TIME" };

        private readonly List<PropertySet> psList;
        private readonly List<QuantitySet> qsList;
        private readonly IDizionarioMgd diz;
        private readonly PropertySet editPs;
        private readonly QuantitySet editQs;
        private readonly TextBox tb_name = new TextBox { Name = "tb_name" };
        private readonly DataGridView dgv_fields = new DataGridView { Name = "dgv_fields" };
        private PropertySet psAdded;
        private QuantitySet qsAdded;

        /// <summary>
        /// The mode depends on psList alone; quantity-set mode needs qsList for the name check on
        /// close.
        /// </summary>
        private bool IsPset => psList != null;

        public AddPQSetForm(List<PropertySet> _psList, List<QuantitySet> _qsList, IDizionarioMgd _diz, PropertySet _editPs, QuantitySet _editQs)
        {
            psList = _psList;
            qsList = _qsList;
            diz = _diz;
            editPs = _editPs;
            editQs = _editQs;
            bool edit = editPs != null || editQs != null;
            Text = diz.TrMsg(IsPset ? (edit ? "Modifica Property Set" : "Nuova Property Set") : (edit ? "Modifica Quantity Set" : "Nuova Quantity Set"));
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ClientSize = new Size(440, 360);

            Controls.Add(new Label { Text = diz.TrMsg("Nome:"), Location = new Point(10, 13), AutoSize = true });
            tb_name.SetBounds(70, 10, 360, 20);
            Controls.Add(tb_name);
            dgv_fields.SetBounds(10, 40, 420, 275);
            dgv_fields.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgv_fields.Columns.Add("name", diz.TrMsg(IsPset ? "Proprietà" : "Quantità"));
            var type = new DataGridViewComboBoxColumn { Name = "type", HeaderText = diz.TrMsg("Tipo"), FlatStyle = FlatStyle.Flat };
            // A loaded type must be among these items, otherwise the combo cell raises
            // DataGridView's DataError when shown.
            type.Items.AddRange(IsPset ? PQ_Manager.PropertyInfos.Select(t => (object)t.TypeName).ToArray() : QuantityTypes);
            dgv_fields.Columns.Add(type);
            dgv_fields.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv_fields.Columns[1].Width = 200;
            Controls.Add(dgv_fields);
            var ok = new Button { Name = "b_ok", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(270, 327), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var cancel = new Button { Name = "b_cancel", Text = diz.TrMsg("Annulla"), DialogResult = DialogResult.Cancel, Location = new Point(355, 327), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Controls.Add(ok);
            Controls.Add(cancel);
            CancelButton = cancel;

            if (editPs != null)
            {
                tb_name.Text = editPs.Name;
                // Rows.Add returns the new row's index; its Tag keeps the original field name even
                // after the cell is renamed.
                foreach (var kp in editPs.Properties) dgv_fields.Rows[dgv_fields.Rows.Add(kp.Key, kp.Value)].Tag = kp.Key;
            }
            else if (editQs != null)
            {
                tb_name.Text = editQs.Name;
                foreach (var kp in editQs.Quantities) dgv_fields.Rows[dgv_fields.Rows.Add(kp.Key, kp.Value)].Tag = kp.Key;
            }
            FormClosing += AddPQSetForm_FormClosing;
        }

        public PropertySet GetPsAdded() => psAdded;
        public QuantitySet GetQsAdded() => qsAdded;
        public PropertySet GetPsEdited() => editPs;
        public QuantitySet GetQsEdited() => editQs;

        /// <summary>The grid's rows: each field's original name (null for a new row), name and type.</summary>
        private List<(string original, string name, string type)> Fields()
        {
            var list = new List<(string, string, string)>();
            foreach (DataGridViewRow row in dgv_fields.Rows)
            {
                if (row.IsNewRow) continue;
                // Names are trimmed but types are not; a row with both cells empty is treated as
                // blank and skipped.
                string name = (row.Cells[0].Value as string ?? "").Trim();
                string type = row.Cells[1].Value as string ?? "";
                if (name.Length == 0 && type.Length == 0) continue;
                list.Add((row.Tag as string, name, type));
            }
            return list;
        }

        private void AddPQSetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel or the close box leaves the sets untouched.
            if (DialogResult != DialogResult.OK)
                return;
            string name = tb_name.Text.Trim();
            // For a new set current is null, so any case-insensitive match is a duplicate. When
            // editing, only the exact loaded name is let through: renaming "Dati" to "DATI"
            // matches the old entry and is rejected.
            string current = editPs?.Name ?? editQs?.Name;
            IEnumerable<string> others = IsPset ? psList.Select(t => t.Name) : qsList.Select(t => t.Name);
            var fields = Fields();
            string error = null;
            if (name.Length == 0)
                error = diz.TrMsg("Inserire un nome valido!");
            else if (name != current && others.Any(t => string.Equals(t, name, StringComparison.OrdinalIgnoreCase)))
                error = diz.TrMsg("Nome già esistente!");
            else if (fields.Count == 0)
                error = diz.TrMsg("Inserire almeno un campo!");
            else if (fields.Any(f => f.name.Length == 0 || f.type.Length == 0 || f.name.Contains("|")))
                error = diz.TrMsg("Ogni campo deve avere un nome valido e un tipo!");
            else if (fields.GroupBy(f => f.name.ToLower()).Any(g => g.Count() > 1))
                error = diz.TrMsg("Campi con lo stesso nome!");
            if (error != null)
            {
                MessageBox.Show(this, error, Text);
                e.Cancel = true;
                return;
            }

            if (IsPset)
            {
                PropertySet ps = editPs ?? new PropertySet { IsCustom = true };
                if (editPs != null)
                {
                    // PreEditName is set only while empty, so it keeps the name from before the
                    // first edit across later edits.
                    if (ps.PreEditName == "") ps.PreEditName = ps.Name;
                    foreach (var f in fields.Where(f => f.original != null))
                    {
                        string oldType = ps.Properties[f.original];
                        if (f.name != f.original || f.type != oldType)
                            ps.Changes.Add(new Modification(f.original + "|" + oldType, oldType) { ModifiedField = f.name + "|" + f.type, ModifiedType = f.type });
                    }
                }
                ps.Name = name;
                ps.IsCustom = true;
                // The dictionaries are rebuilt in grid order, so removed fields disappear. Values
                // are looked up by original name, so a renamed or retyped field keeps its value
                // and a new one gets an empty value.
                ps.Properties = fields.ToDictionary(f => f.name, f => f.type);
                var values = ps.Values;
                ps.Values = fields.ToDictionary(f => f.name, f => f.original != null && values.TryGetValue(f.original, out PropertyValue v) ? v : new PropertyValue());
                // Only a new set is appended; an edited one already sits in the list.
                if (editPs == null) { psList.Add(ps); psAdded = ps; }
            }
            else
            {
                QuantitySet qs = editQs ?? new QuantitySet { IsCustom = true };
                if (editQs != null)
                {
                    if (qs.PreEditName == "") qs.PreEditName = qs.Name;
                    foreach (var f in fields.Where(f => f.original != null))
                    {
                        string oldType = qs.Quantities[f.original];
                        if (f.name != f.original || f.type != oldType)
                            qs.Changes.Add(new Modification(f.original, oldType) { ModifiedField = f.name, ModifiedType = f.type });
                    }
                }
                qs.Name = name;
                qs.IsCustom = true;
                // Same rebuild as for property sets: grid order, and values carried over by
                // original name.
                qs.Quantities = fields.ToDictionary(f => f.name, f => f.type);
                var values = qs.Values;
                qs.Values = fields.ToDictionary(f => f.name, f => f.original != null && values.TryGetValue(f.original, out QuantityValue v) ? v : new QuantityValue());
                if (editQs == null) { qsList.Add(qs); qsAdded = qs; }
            }
        }
    }
}
