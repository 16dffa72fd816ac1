using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CadDrawing;
using Newtonsoft.Json.Linq;
using Quatania.BimTests;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDBIM_Objects;
using Quatania.GenericDatoMgd;
using Xunit;

namespace Quatania.CDBIM_PQ_Set.Tests
{
    [Collection("drawing")]
    public class PQSetTests
    {
        /// <summary>A wall (BIM object type 8) in the drawing with its CD-BIM xdata, and the scenario's set folders
        /// with one custom property set for IfcWall.</summary>
        static IEntityIDMgd Setup(Scenario s)
        {
            Directory.CreateDirectory(s.File_("CDBIM\\QuantitySet"));
            Directory.CreateDirectory(s.File_("CDBIM\\PropertySet"));
            File.WriteAllText(s.File_("CDBIM\\PropertySet\\IfcWall__Custom.pset"),
                "[ { \"Name\": \"Pset_Muro\", \"Properties\": { \"Spessore\": \"IfcLengthMeasure\", \"Note\": \"IfcLabel\" }, \"IsCustom\": true } ]");
            File.WriteAllText(s.File_("CDBIM\\QuantitySet\\IfcWall__Custom.qset"),
                "[ { \"Name\": \"Qto_Muro\", \"Quantities\": { \"Superficie\": \"Q_AREA\" }, \"IsCustom\": true } ]");
            var a = new CADDatoArrayMgd();
            a.Add(10, new Point3DMgd(0, 0, 0));
            a.Add(11, new Point3DMgd(10, 0, 0));
            a.Add(8, "BIM_MURI");
            CADFactory.GetEntityUtils().DrawEntity(out IEntityIDMgd id, 10020, a);
            var x = new CADDatoArrayMgd(1001, "CD-BIM");
            x.Add(1070, (int)BIM_OBJ.Type.WALL);
            x.Add(1040, 10.0);
            id.SetXData(x);
            return id;
        }

        static string Handle(IEntityIDMgd id) { string h = ""; id.GetAsciiHandle(ref h); return h; }

        /// <summary>What 010's CheckIfcObjDefinition does before the PQ commands.</summary>
        static void CheckIfcObjDefinition()
        {
            CdObjectsManager.Init(true);
            Assert.Equal(Enum.GetNames(typeof(BIM_OBJ.Type)).Length, CdObjectsManager.GetObjectsNames().Count);
        }

        /// <summary>CDBIMPQSET as 010 runs it: the wall picked, a value typed into its custom property set, OK writes
        /// the set into the entity's CD-BIM-PSET xdata.</summary>
        [Fact]
        public void AssignPropertyValuesToAnEntity()
        {
            using (var s = new Scenario())
            {
                IEntityIDMgd wall = Setup(s);
                CheckIfcObjDefinition();
                Session.Answer = prompt => Handle(wall);
                var ui = new Ui().On("FormPQSet", f =>
                {
                    var tv = Ui.Get<TreeView>(f, "tvPQset");
                    tv.SelectedNode = tv.Nodes.Find("Pset_Muro", true).Single();
                    var g = Ui.Get<DataGridView>(f, "dgvData");
                    int row = Enumerable.Range(0, g.RowCount).Single(r => (string)g[0, r].Value == "Spessore");
                    g[2, row].Value = 0.3;
                    f.DialogResult = DialogResult.OK;
                });
                ui.Run(() => { new PQ_Manager().Run(s.CDPath + "CDBIM", "CDBIMPQSET"); return 0; });

                var x = new CADDatoArrayMgd();
                Assert.Equal(1, wall.GetXData("CD-BIM-PSET", x));
                var items = Enumerable.Range(0, x.GetCount()).Select(i => x[i]).ToList();
                int at = items.FindIndex(d => d.Tipo == 1000 && d.GetStringa() == "Spessore|IfcLengthMeasure");
                Assert.True(at > 0);
                Assert.Equal(0.3, items[at + 1].GetDouble(), 9);
                Assert.Contains(items, d => d.Tipo == 1000 && d.GetStringa() == "Pset_Muro");
            }
        }

        /// <summary>CDBIMPQSET with values extended to another wall: the wall type has the custom sets Pset_Cls and
        /// Pset_Muro (in this order), both with a Note; the other wall holds the sets stored (set, name|type, value). The
        /// values are typed (null: cleared) and extended; OK, "S", the other wall. Returns the other wall's properties as
        /// set/name=value, the set being the one whose header comes before the property.</summary>
        static string[] ExtendToAnotherWall(string[][] stored, params (string set, string name, object value)[] values)
        {
            using (var s = new Scenario())
            {
                IEntityIDMgd wall = Setup(s), other = Setup(s);
                File.WriteAllText(s.File_("CDBIM\\PropertySet\\IfcWall__Custom.pset"),
                    "[ { \"Name\": \"Pset_Cls\", \"Properties\": { \"Classe\": \"IfcLabel\", \"Note\": \"IfcLabel\" }, \"IsCustom\": true }, " +
                    "{ \"Name\": \"Pset_Muro\", \"Properties\": { \"Spessore\": \"IfcLengthMeasure\", \"Note\": \"IfcLabel\" }, \"IsCustom\": true } ]");
                var x = new CADDatoArrayMgd(1001, "CD-BIM-PSET");
                foreach (string[] p in stored)
                {
                    x.Add(1000, "pset"); x.Add(1000, p[0]);
                    x.Add(1000, p[1]); x.Add(1000, p[2]);
                }
                other.SetXData(x);
                CheckIfcObjDefinition();
                Session.Answer = prompt => prompt.Contains("oggetto 3D") ? Handle(wall) : prompt.Contains("Estendere") ? "S" : Handle(other);
                var ui = new Ui().On("FormPQSet", f =>
                {
                    var tv = Ui.Get<TreeView>(f, "tvPQset");
                    var g = Ui.Get<DataGridView>(f, "dgvData");
                    foreach (var (set, name, value) in values)
                    {
                        tv.SelectedNode = tv.Nodes.Find(set, true).Single();
                        int row = Enumerable.Range(0, g.RowCount).Single(r => (string)g[0, r].Value == name);
                        g[2, row].Value = value;
                        g.ClearSelection();
                        g[2, row].Selected = true;
                        Ui.Get<ToolStripMenuItem>(f, "cms_Extend").Checked = true;
                        Ui.Call(f, "cms_Extend_Click", null, EventArgs.Empty);
                    }
                    f.DialogResult = DialogResult.OK;
                });
                ui.Run(() => { new PQ_Manager().Run(s.CDPath + "CDBIM", "CDBIMPQSET"); return 0; });

                var after = new CADDatoArrayMgd();
                other.GetXData("CD-BIM-PSET", after);
                string set_ = null;
                var props = new System.Collections.Generic.List<string>();
                for (int i = 1; i < after.GetCount(); i += 2)
                {
                    if (after[i].GetStringa() == "pset") set_ = after[i + 1].GetStringa();
                    else props.Add(set_ + "/" + after[i].GetStringa() + "=" + (after[i + 1].Tipo == 1040
                        ? after[i + 1].GetDouble().ToString(System.Globalization.CultureInfo.InvariantCulture) : after[i + 1].GetStringa()));
                }
                return props.OrderBy(t => t, StringComparer.Ordinal).ToArray();
            }
        }

        /// <summary>The other wall holds Pset_Muro only, with its Note; Classe and Note of Pset_Cls, Spessore and Note of
        /// Pset_Muro extended: each value is stored under its own set.</summary>
        [Fact]
        public void ExtendedValuesReachTheirOwnSetsOnAnotherEntity()
        {
            Assert.Equal(new[] { "Pset_Cls/Classe|IfcLabel=C30", "Pset_Cls/Note|IfcLabel=cls", "Pset_Muro/Note|IfcLabel=muro", "Pset_Muro/Spessore|IfcLengthMeasure=0.3" },
                ExtendToAnotherWall(new[] { new[] { "Pset_Muro", "Note|IfcLabel", "vecchio" } },
                    ("Pset_Cls", "Classe", "C30"), ("Pset_Cls", "Note", "cls"), ("Pset_Muro", "Spessore", 0.3), ("Pset_Muro", "Note", "muro")));
        }

        /// <summary>The other wall holds Pset_Muro (Note) and then Pset_Cls (Classe); Spessore of Pset_Muro extended with
        /// no value and Classe extended: Pset_Muro keeps its Note, Classe takes the new value.</summary>
        [Fact]
        public void AnEmptyValueExtendedToASetThatLacksItAddsNothing()
        {
            Assert.Equal(new[] { "Pset_Cls/Classe|IfcLabel=C30", "Pset_Muro/Note|IfcLabel=vecchio" },
                ExtendToAnotherWall(new[] { new[] { "Pset_Muro", "Note|IfcLabel", "vecchio" }, new[] { "Pset_Cls", "Classe|IfcLabel", "C25" } },
                    ("Pset_Muro", "Spessore", null), ("Pset_Cls", "Classe", "C30")));
        }

        /// <summary>CDBIMPQMAN as 010 runs it: a new custom property set for the wall type (a second one under the
        /// same name refused), a field of the existing set renamed; OK rewrites the type's __Custom.pset and renames
        /// the field in the xdata of the drawing's walls.</summary>
        [Fact]
        public void ManageCustomSetsAndFollowThemInTheDrawing()
        {
            using (var s = new Scenario())
            {
                IEntityIDMgd wall = Setup(s);
                var x = new CADDatoArrayMgd(1001, "CD-BIM-PSET");
                x.Add(1000, "pset"); x.Add(1000, "Pset_Muro");
                x.Add(1000, "Note|IfcLabel"); x.Add(1000, "vecchio");
                wall.SetXData(x);
                CheckIfcObjDefinition();
                var ui = new Ui()
                    .On("FormPQSet", f =>
                    {
                        var tv = Ui.Get<TreeView>(f, "tvPQset");
                        Ui.Call(f, "b_IfcObj_Click", null, EventArgs.Empty);                       // FormTreeObj: MURO
                        TreeNode custom = tv.Nodes.Find("Pset_Muro", true).Single().Parent;
                        tv.SelectedNode = custom;
                        Ui.Call(f, "cmsTV_Aggiungi_Click", null, EventArgs.Empty);                  // AddPQSetForm
                        tv.SelectedNode = tv.Nodes.Find("Pset_Muro", true).Single();
                        Ui.Call(f, "cmsTV_Modifica_Click", null, EventArgs.Empty);                  // AddPQSetForm (edit)
                        f.DialogResult = DialogResult.OK;
                    })
                    .On("FormTreeObj", t =>
                    {
                        TreeView tv = t.Controls.OfType<UC_TreeObj>().Single().Controls.OfType<TreeView>().Single();
                        Ui.Protected(tv, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(tv.Nodes[0].Nodes["STRUTTURE"].Nodes["MURO"], MouseButtons.Left, 1, 0, 0));
                    })
                    .On("AddPQSetForm", a =>
                    {
                        Ui.Get<TextBox>(a, "tb_name").Text = "pset_muro";
                        Ui.Get<DataGridView>(a, "dgv_fields").Rows.Add("Classe", "IfcLabel");
                        a.DialogResult = DialogResult.OK;                                          // refused: name in use
                    })
                    .Message()
                    .On("AddPQSetForm", a => { Ui.Get<TextBox>(a, "tb_name").Text = "Pset_Cls"; a.DialogResult = DialogResult.OK; })
                    .On("AddPQSetForm", a =>
                    {
                        var g = Ui.Get<DataGridView>(a, "dgv_fields");
                        g.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Note").Cells[0].Value = "Annotazioni";
                        a.DialogResult = DialogResult.OK;
                    });
                ui.Run(() => { new PQ_Manager().Run(s.CDPath + "CDBIM", "CDBIMPQMAN"); return 0; });

                Assert.Contains(ui.Seen, m => m.Contains("Nome già esistente"));
                JArray sets = JArray.Parse(File.ReadAllText(s.File_("CDBIM\\PropertySet\\IfcWall__Custom.pset")));
                Assert.Equal(new[] { "Pset_Muro", "Pset_Cls" }, sets.Select(t => (string)t["Name"]));
                Assert.Equal("IfcLabel", (string)sets[0]["Properties"]["Annotazioni"]);
                var after = new CADDatoArrayMgd();
                wall.GetXData("CD-BIM-PSET", after);
                var names = Enumerable.Range(0, after.GetCount()).Where(i => after[i].Tipo == 1000).Select(i => after[i].GetStringa()).ToList();
                Assert.Contains("Annotazioni|IfcLabel", names);
                Assert.Contains("vecchio", names);
            }
        }
    }
}
