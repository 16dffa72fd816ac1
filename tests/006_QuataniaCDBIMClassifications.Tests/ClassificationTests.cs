/*
 * Drives the CDBIMCLAS classification manager dialog without a user. Each test opens it inside a
 * Scenario and takes file paths from its File_. A Ui chain scripts every window: handlers keyed by
 * form name, plus Message entries for message boxes, listed in the order the form handler's
 * actions raise them. The static helpers click list cells, pick object types in the tree picker
 * and choose layers by raising the controls' protected handlers. Results are checked through
 * captured values, the messages Ui saw, and the style and set files written.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatania.BimTests;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDBIM_Objects;
using Xunit;

namespace Quatania.CDBIM_Classifications.Tests
{
    /// <summary>
    /// Sharing the "drawing" collection keeps xUnit from running these in parallel with other tests
    /// on the current drawing, to which the first test adds a layer.
    /// </summary>
    [Collection("drawing")]
    public class ClassificationTests
    {
        /// <summary>What 010's CheckIfcObjDefinition does before CDBIMCLAS.</summary>
        static void CheckIfcObjDefinition()
        {
            CdObjectsManager.Init(true);
            // After Init(true) the manager must know exactly one object per BIM_OBJ.Type member.
            Assert.Equal(Enum.GetNames(typeof(BIM_OBJ.Type)).Length, CdObjectsManager.GetObjectsNames().Count);
        }

        static void ClickCell(ListView lv, ListViewItem item, int col)
        {
            // Aims 3 pixels inside the cell's left edge, halfway down: bounds at X 100, Y 20,
            // height 16 give (103, 28).
            var b = item.SubItems[col].Bounds;
            // OnMouseUp is protected, so Ui.Protected raises it; in these tests this opens the
            // type picker for column 2 and the layer combo for column 3.
            Ui.Protected(lv, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, b.X + 3, b.Y + b.Height / 2, 0));
        }

        static Action<Form> PickType(string category, string name) => t =>
        {
            // Single throws unless the picker holds exactly one UC_TreeObj with exactly one
            // TreeView.
            TreeView tv = t.Controls.OfType<UC_TreeObj>().Single().Controls.OfType<TreeView>().Single();
            // Nodes are looked up by key below the first root: the category, then the type's name.
            Ui.Protected(tv, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(tv.Nodes[0].Nodes[category].Nodes[name], MouseButtons.Left, 1, 0, 0));
        };

        static void PickLayer(ListView lv, ListViewItem item, string layer)
        {
            ClickCell(lv, item, 3);
            var combo = Ui.Get<ComboBox>(lv, "combo");
            // The combo shows only when the click lands on the layer column, which checks the
            // point ClickCell computed.
            Assert.True(combo.Visible);
            combo.SelectedItem = layer;
        }

        /// <summary>CDBIMCLAS: the saved classification and style open; a new style maps a code to an object type
        /// (object picker) and a BIM_ layer (cell list); a duplicated row given the same type and layer is refused at
        /// "save and exit" until it differs; the style file and the current choice are written.</summary>
        [Fact]
        public void MapCodesToObjectsAndLayersInANewStyle()
        {
            using (var s = new Scenario())
            {
                // Added before the dialog opens, so that BIM_USURA is among the layers PickLayer
                // can choose.
                CADFactory.GetTableUtils().AddLayer(out ILayerIDMgd _, "BIM_USURA", null, null);
                CheckIfcObjDefinition();
                var man = new CdClassificationManager("CDBIM");
                // These stay -1 if the form handler never runs, which fails the row-count checks.
                int rowsOnOpen = -1, rowsAfterConflict = -1;
                ListView lv = null;
                var ui = new Ui()
                    .On("FormClassificationManager", f =>
                    {
                        Assert.Equal("Omniclass", Ui.Get<ComboBox>(f, "cb_class").Text);
                        Assert.Equal("default", Ui.Get<ComboBox>(f, "cb_stili").Text);
                        lv = Ui.Get<ListView>(f, "lv_stile");
                        rowsOnOpen = lv.Items.Count;
                        Ui.Call(f, "tsb_add_Click", null, EventArgs.Empty);                     // FormNew
                        var tv = Ui.Get<TreeView>(f, "tv_class");
                        // Flattens every tree level and selects the one node whose element code is
                        // 21-07.20.10; adding it makes row 0 of the empty new style.
                        tv.SelectedNode = TreeViewExt.GetAllNodes(tv, -1).Single(n => ((ClassificationElement)n.Tag).Code == "21-07.20.10");
                        Ui.Call(f, "cms_tree_aggiungi_Click", null, EventArgs.Empty);
                        ListViewItem a = lv.Items[0];
                        ClickCell(lv, a, 2);                                                    // FormTreeObj: USURA
                        PickLayer(lv, a, "BIM_USURA");
                        lv.Items[0].Selected = true;
                        // Duplication needs a selected row; b is then the only row other than a.
                        Ui.Call(f, "cms_lv_duplica_Click", null, EventArgs.Empty);
                        ListViewItem b = lv.Items.Cast<ListViewItem>().Single(i => i != a);
                        ClickCell(lv, b, 2);                                                    // FormTreeObj: USURA again
                        PickLayer(lv, b, "BIM_USURA");
                        // Both rows now share type and layer, so exit is refused with a message
                        // and the dialog stays open with 2 rows.
                        Ui.Call(f, "tsb_exit_Click", null, EventArgs.Empty);                    // refused: same type and layer
                        rowsAfterConflict = lv.Items.Count;
                        ClickCell(lv, b, 2);                                                    // FormTreeObj: BINDER
                        Ui.Call(f, "tsb_exit_Click", null, EventArgs.Empty);
                    })
                    .On("FormNew", n => { Ui.Get<TextBox>(n, "tb_text").Text = "strade"; n.DialogResult = DialogResult.OK; })
                    .On("FormTreeObj", PickType("PAVIMENTAZIONE", "USURA"))
                    .On("FormTreeObj", PickType("PAVIMENTAZIONE", "USURA"))
                    .Message()
                    .On("FormTreeObj", PickType("PAVIMENTAZIONE", "BINDER"));
                Assert.Equal(1, ui.Run(() => man.ShowClassificationManagerDialog()));

                Assert.Equal(3, rowsOnOpen);
                Assert.Equal(2, rowsAfterConflict);
                Assert.Contains(ui.Seen, m => m.Contains("stesso tipo e stesso layer"));
                // Rows are written as code|description|a third field differing between the two
                // rows|layer, sorted so that file order does not matter.
                Assert.Equal(new[] { "21-07.20.10|Roadways|11|BIM_USURA", "21-07.20.10|Roadways|12|BIM_USURA" },
                    File.ReadAllLines(s.File_("CDBIM\\ObjClassifications\\Omniclass\\strade.clsu")).OrderBy(l => l));
                string cls = "", style = "";
                // A new manager reads the current choice and the styles back from the files, not
                // from the first manager's memory.
                var again = new CdClassificationManager("CDBIM");
                Assert.Equal(1, again.LoadCurrent(ref cls, ref style));
                Assert.Equal(("Omniclass", "strade"), (cls, style));
                Assert.Equal(1, again.LoadClassifications(true));
                Assert.Equal(new[] { "default", "strade" }, again.Classifications.Single(c => c.Name == "Omniclass").UserStyles.Select(u => u.Name));
            }
        }

        /// <summary>CDBIMCLAS: a row's object type changed in a style is written when another classification is chosen.</summary>
        [Fact]
        public void ATypeChangeIsWrittenWhenTheStyleIsLeft()
        {
            using (var s = new Scenario())
            {
                CheckIfcObjDefinition();
                var ui = new Ui()
                    .On("FormClassificationManager", f =>
                    {
                        ListView lv = Ui.Get<ListView>(f, "lv_stile");
                        ClickCell(lv, lv.Items[0], 2);                                          // FormTreeObj: USURA
                        Ui.Get<ComboBox>(f, "cb_class").SelectedIndex = 0;
                        // Closing with Cancel means the line asserted below can only have been
                        // written by the classification change.
                        f.DialogResult = DialogResult.Cancel;
                    })
                    .On("FormTreeObj", PickType("PAVIMENTAZIONE", "USURA"));
                Assert.Equal(1, ui.Run(() => new CdClassificationManager("CDBIM").ShowClassificationManagerDialog()));
                Assert.Contains("21-01.10.10|Standard Foundations|12|BIM_FONDAZIONI",
                    File.ReadAllLines(s.File_("CDBIM\\ObjClassifications\\Omniclass\\default.clsu")));
            }
        }

        /// <summary>CDBIMCLAS: a style left for another while a duplicated row has the same type and layer as its original is
        /// refused with the warning, not written: its file keeps what it held.</summary>
        [Fact]
        public void AStyleWithTwoRowsOfTheSameTypeAndLayerIsNotWrittenWhenLeft()
        {
            using (var s = new Scenario())
            {
                CheckIfcObjDefinition();
                string dir = s.File_("CDBIM\\ObjClassifications\\Omniclass\\");
                // An empty second style, so the style combo has ponti to switch to.
                File.WriteAllText(dir + "ponti.clsu", "");
                // Kept to show that the refused switch leaves default.clsu byte-for-byte
                // unchanged.
                string saved = File.ReadAllText(dir + "default.clsu");
                var ui = new Ui()
                    .On("FormClassificationManager", f =>
                    {
                        ListView lv = Ui.Get<ListView>(f, "lv_stile");
                        // Single requires code 21-07.20.10 to appear exactly once in default
                        // before duplication.
                        ListViewItem a = lv.Items.Cast<ListViewItem>().Single(i => i.Text == "21-07.20.10");  // USURA, BIM_USURA
                        a.Selected = true;
                        Ui.Call(f, "cms_lv_duplica_Click", null, EventArgs.Empty);
                        ListViewItem b = lv.Items.Cast<ListViewItem>().Single(i => i.Text == a.Text && i != a);
                        ClickCell(lv, b, 2);                                                    // FormTreeObj: USURA
                        PickLayer(lv, b, "BIM_USURA");
                        Ui.Get<ComboBox>(f, "cb_stili").SelectedItem = "ponti";                // refused: same type and layer
                        f.DialogResult = DialogResult.Cancel;
                    })
                    .On("FormTreeObj", PickType("PAVIMENTAZIONE", "USURA"))
                    .Message();
                Assert.Equal(1, ui.Run(() => new CdClassificationManager("CDBIM").ShowClassificationManagerDialog()));

                Assert.Contains(ui.Seen, m => m.Contains("stesso tipo e stesso layer"));
                Assert.Equal(saved, File.ReadAllText(dir + "default.clsu"));
            }
        }

        /// <summary>CDBIMCLAS: a new classification (a name already in use refused) with its code tree, its edit,
        /// its deletion; a user style deleted; OmniClass cannot be deleted; leaving with Cancel keeps the current choice.</summary>
        [Fact]
        public void AddEditDeleteClassificationAndStyle()
        {
            using (var s = new Scenario())
            {
                CheckIfcObjDefinition();
                string root = s.File_("CDBIM\\ObjClassifications\\");
                // Starts true, so the later assertion passes only if tsbc_delete was actually read
                // as disabled.
                bool omniDeletable = true;
                string[] tree = null;
                var ui = new Ui()
                    .On("FormClassificationManager", f =>
                    {
                        omniDeletable = ((ToolStripItem)Ui.Field(f, "tsbc_delete")).Enabled;
                        // Confirmed by the Message(Yes) entry; the style file is already gone
                        // after the dialog ends with Cancel.
                        Ui.Call(f, "tsb_delete_Click", null, EventArgs.Empty);                  // style "default": yes, deleted
                        Ui.Call(f, "tsbc_add_Click", null, EventArgs.Empty);                    // FormAddCalssification
                        var tv = Ui.Get<TreeView>(f, "tv_class");
                        // Each node becomes level:text; the grid's first column is a 1-based level
                        // and nodes read "code - description", so ("2", "F1.10", "Rotaie") becomes
                        // "1:F1.10 - Rotaie".
                        tree = TreeViewExt.GetAllNodes(tv, -1).Select(n => n.Level + ":" + n.Text).ToArray();
                        Ui.Call(f, "tsbc_edit_Click", null, EventArgs.Empty);
                        // Confirmed by the final Message(Yes); the Ferrovia folder is removed.
                        Ui.Call(f, "tsbc_delete_Click", null, EventArgs.Empty);                 // yes
                        f.DialogResult = DialogResult.Cancel;
                    })
                    .Message(DialogResult.Yes)
                    .Message()
                    .On("FormAddCalssification", a =>
                    {
                        // Refused as already in use although it differs from Omniclass only in
                        // case; the next showing changes only the name, so the code rows typed
                        // here make up the tree read later.
                        Ui.Get<TextBox>(a, "tb_name").Text = "omniclass";
                        var g = Ui.Get<DataGridView>(a, "dgv_codes");
                        g.Rows.Add("1", "F1", "Binario");
                        g.Rows.Add("2", "F1.10", "Rotaie");
                        g.Rows.Add("2", "F1.20", "Traverse");
                        Ui.Get<TextBox>(a, "tb_source").Text = "Interna";
                        a.DialogResult = DialogResult.OK;                                       // refused: name in use
                    })
                    .Message()
                    .On("FormAddCalssification", a => { Ui.Get<TextBox>(a, "tb_name").Text = "Ferrovia"; a.DialogResult = DialogResult.OK; })
                    .On("FormAddCalssification", a => { Ui.Get<TextBox>(a, "tb_edition").Text = "2"; a.DialogResult = DialogResult.OK; })
                    .Message(DialogResult.Yes);
                Assert.Equal(1, ui.Run(() => new CdClassificationManager("CDBIM").ShowClassificationManagerDialog()));

                Assert.False(omniDeletable);
                Assert.Contains(ui.Seen, m => m.Contains("Classificazione già esistente"));
                Assert.Equal(new[] { "0:F1 - Binario", "1:F1.10 - Rotaie", "1:F1.20 - Traverse" }, tree);
                Assert.False(File.Exists(root + "Omniclass/default.clsu"));
                Assert.False(Directory.Exists(root + "Ferrovia"));
                // Cancel leaves classification.set holding the classification and style current on
                // open, one per line.
                Assert.Equal("Omniclass\ndefault", File.ReadAllText(root + "classification.set"));
            }
        }
    }
}
