/*
 * Drives the materials command through its forms with the same Ui scripting, then checks what OK
 * writes. Materials.xml holds each material's category, description and layers, and Materials.pset
 * holds the property sets as JSON keyed by "category|name". A CAD material appears as a MATERIAL:
 * dictionary entry in the current drawing. A second manager reloads the files to show they read
 * back, and the first test also covers Cancel and a truncated library file.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CadDrawing;
using Newtonsoft.Json.Linq;
using Quatania.BimTests;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Xunit;

namespace Quatania.CDBIM_Materials.Tests
{
    [Collection("drawing")]
    public class MaterialsTests
    {
        /// <summary>
        /// This is a built-in category, and its name is also the first half of the pset key.
        /// </summary>
        const string Road = "Opere stradali e ferroviarie";

        /// <summary>CDBIMMAT as 010 runs it: a new material in a built-in category (a duplicate name refused), its
        /// description, BIM_ layer and a property set, added to the drawing's CAD materials; OK saves the scenario's
        /// library, which the next load reads back.</summary>
        [Fact]
        public void EditMaterialsByCategoryAndSave()
        {
            using (var s = new Scenario())
            {
                // Both layers exist in the drawing, but only BIM_PAV is offered in lb_layer, as
                // asserted below.
                CADFactory.GetTableUtils().AddLayer(out ILayerIDMgd _, "BIM_PAV", null, null);
                CADFactory.GetTableUtils().AddLayer(out ILayerIDMgd _, "BIM_SEWER3D_1", null, null);
                var man = new CDMaterialManager("CDBIM");
                string nameAfterDuplicate = null;
                string[] layersOffered = null;
                var ui = new Ui()
                    .On("FormMaterials", f =>
                    {
                        var tv = Ui.Get<TreeView>(f, "TV_Materials");
                        TreeNode road = tv.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == Road);
                        tv.SelectedNode = road;
                        // Adds a material named "Nuovo Materiale" under the selected category; it
                        // is then selected so it can be edited.
                        Ui.Call(f, "aggiungiMaterialeToolStripMenuItem_Click", null, EventArgs.Empty);
                        tv.SelectedNode = road.Nodes.Cast<TreeNode>().Single(n => n.Text == "Nuovo Materiale");
                        var name = Ui.Get<TextBox>(f, "tb_nome");
                        name.Text = "calcestruzzo";
                        Ui.Call(f, "tb_nome_KeyDown", name, new KeyEventArgs(Keys.Enter));   // message: name in use
                        // The refused name leaves the node as "Nuovo Materiale".
                        nameAfterDuplicate = tv.SelectedNode.Text;
                        name.Text = "Calcestruzzo drenante";
                        Ui.Call(f, "tb_nome_KeyDown", name, new KeyEventArgs(Keys.Enter));
                        Ui.Get<TextBox>(f, "tb_desc").Text = "Strato drenante";
                        // The description is committed by the Validating handler, not by typing.
                        Ui.Call(f, "tb_desc_Validating", null, new CancelEventArgs());
                        var layers = Ui.Get<CheckedListBox>(f, "lb_layer");
                        layersOffered = layers.Items.Cast<string>().ToArray();
                        layers.SetItemChecked(layers.Items.IndexOf("BIM_PAV"), true);
                        Ui.Call(f, "b_prop_Click", null, EventArgs.Empty);                 // FormProperties
                        Ui.Call(f, "aggiungiAiMaterialiCADDelDisegnoToolStripMenuItem_Click", null, EventArgs.Empty);
                        f.DialogResult = DialogResult.OK;
                    })
                    .Message()
                    .On("FormProperties", p =>
                    {
                        var tv = Ui.Get<TreeView>(p, "tv_prop");
                        // Adds a property set, selects its first child, then opens FormProperty to
                        // add one property to it.
                        Ui.Call(p, "Tsmi_add_Click", null, EventArgs.Empty);
                        tv.SelectedNode = tv.Nodes[0].Nodes[0];
                        Ui.Call(p, "B_add_Click", null, EventArgs.Empty);                  // FormProperty
                        p.DialogResult = DialogResult.OK;
                    })
                    .On("FormProperty", p =>
                    {
                        Ui.Get<TextBox>(p, "tb_name").Text = "Densita";
                        Ui.Get<TextBox>(p, "tb_unit").Text = "kg/m3";
                        // Index 2 is read back as VAL_TYPE.INT below.
                        Ui.Get<ComboBox>(p, "cb_tipo").SelectedIndex = 2;
                        Ui.Get<TextBox>(p, "tb_value").Text = "2100";
                        p.DialogResult = DialogResult.OK;
                    })
                    .Message();
                // Two messages are answered: one for the duplicate name and one for the CAD
                // material creation.
                Assert.Equal(1, ui.Run(() => man.ShowMaterialsDialog()));

                Assert.Equal("Nuovo Materiale", nameAfterDuplicate);
                Assert.Contains("BIM_PAV", layersOffered);
                Assert.DoesNotContain("BIM_SEWER3D_1", layersOffered);
                Assert.Contains(ui.Seen, m => m.Contains("Esiste già un materiale con questo nome"));
                Assert.Contains(ui.Seen, m => m.Contains("Materiale CAD creato"));
                Assert.True(Drawing.Current.Dictionaries.ContainsKey("MATERIAL:Calcestruzzo drenante"));

                string xml = File.ReadAllText(s.File_("CDBIM\\Materials.xml"));
                XElement saved = XDocument.Parse(xml).Root.Elements("CDMaterial").Single(m => (string)m.Element("Name") == "Calcestruzzo drenante");
                Assert.Equal(Road, (string)saved.Element("Category"));
                Assert.Equal("Strato drenante", (string)saved.Element("Descriprion"));
                Assert.Equal(new[] { "BIM_PAV" }, saved.Element("Layers").Elements().Select(l => (string)l));
                JObject psets = JObject.Parse(File.ReadAllText(s.File_("CDBIM\\Materials.pset")));
                // This is the Value of the first property in the first set under the key
                // "category|name".
                Assert.Equal("2100", (string)psets[Road + "|Calcestruzzo drenante"].First.First[0]["Value"]);

                var again = new CDMaterialManager("CDBIM");
                Assert.Equal(1, again.LoadMaterials());
                CDMaterial mat = again.Materials.Single(m => m.Name == "Calcestruzzo drenante");
                // Single is applied twice: the reloaded material has one property set holding one
                // property.
                CDMaterialProperty prop = mat.Properties.Values.Single().Single();
                Assert.Equal(("Densita", "kg/m3", CDMaterialProperty.VAL_TYPE.INT, "2100"), (prop.Name, prop.Unit, prop.UnitType, prop.Value));
                Assert.Contains(Road, again.GetAllCategories());

                // Cancel keeps the saved library as it was; an unreadable library is reported, not replaced
                var cancel = new Ui().On("FormMaterials", f =>
                {
                    var tv = Ui.Get<TreeView>(f, "TV_Materials");
                    // The material added here must not reach the file, because the dialog ends
                    // with Cancel.
                    tv.SelectedNode = tv.Nodes[0].Nodes[0];
                    Ui.Call(f, "aggiungiMaterialeToolStripMenuItem_Click", null, EventArgs.Empty);
                    f.DialogResult = DialogResult.Cancel;
                });
                Assert.Equal(1, cancel.Run(() => new CDMaterialManager("CDBIM").ShowMaterialsDialog()));
                Assert.Equal(xml, File.ReadAllText(s.File_("CDBIM\\Materials.xml")));
                // With a truncated document, ShowMaterialsDialog returns 0 even without a Ui
                // script, and ErrMsg names the file.
                File.WriteAllText(s.File_("CDBIM\\Materials.xml"), "<ArrayOfCDMaterial><CDMaterial>");
                var broken = new CDMaterialManager("CDBIM");
                Assert.Equal(0, broken.ShowMaterialsDialog());
                Assert.Contains("Materials.xml", broken.ErrMsg);
            }
        }

        /// <summary>CDBIMMAT: a custom category renamed after a material was added to it; OK saves the material under
        /// the new name.</summary>
        [Fact]
        public void RenamingACategoryMovesItsMaterials()
        {
            using (var s = new Scenario())
            {
                var ui = new Ui()
                    .On("FormMaterials", f =>
                    {
                        var tv = Ui.Get<TreeView>(f, "TV_Materials");
                        // Adds "Nuova Categoria", then a material in it, and then renames the
                        // category while it holds that material.
                        Ui.Call(f, "aggiungiCategoriaToolStripMenuItem_Click", null, EventArgs.Empty);
                        TreeNode cat = tv.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Nuova Categoria");
                        tv.SelectedNode = cat;
                        Ui.Call(f, "aggiungiMaterialeToolStripMenuItem_Click", null, EventArgs.Empty);
                        Ui.Call(f, "rinominaCategoriaToolStripMenuItem_Click", null, EventArgs.Empty);
                        // Calls the label-edit handler directly with the new label, as the tree
                        // would after an in-place edit.
                        Ui.Call(f, "TV_Materials_AfterLabelEdit", tv, new NodeLabelEditEventArgs(cat, "Pavimenti"));
                        f.DialogResult = DialogResult.OK;
                    });
                Assert.Equal(1, ui.Run(() => new CDMaterialManager("CDBIM").ShowMaterialsDialog()));
                XElement saved = XDocument.Parse(File.ReadAllText(s.File_("CDBIM\\Materials.xml"))).Root.Elements("CDMaterial").Single(m => (string)m.Element("Name") == "Nuovo Materiale");
                // The material moved with its category and is saved under Pavimenti.
                Assert.Equal("Pavimenti", (string)saved.Element("Category"));
            }
        }
    }
}
