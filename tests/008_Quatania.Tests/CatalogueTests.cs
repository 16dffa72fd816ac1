using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CadDrawing;
using Quatania.BimTests;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDBIM_Objects;
using Xunit;

namespace Quatania.CDBIM_Objects.Tests
{
    [Collection("drawing")]
    public class CatalogueTests
    {
        [Fact]
        public void CatalogueFollowsTheIfcVersionKeptInTheDrawing()
        {
            using (var s = new Scenario())
            {
                CdObjectsManager.Init(true);
                // a new drawing holds no version: IFC4X3; the catalogue has one name per BIM_OBJ.Type (010's check)
                Assert.Equal("IFC4X3", CdObjectsManager.GetIFCVersion());
                Assert.Equal(Enum.GetNames(typeof(BIM_OBJ.Type)).Length, CdObjectsManager.GetObjectsNames().Count);
                Assert.Equal("IfcCourse", CdObjectsManager.GetObjectIfcClass((int)BIM_OBJ.Type.BASE));

                CdObjectsManager.WriteIFCVersion(CdObjectsManager.IFC4);
                CdObjectsManager.Init(false);
                Assert.Equal("IFC4", CdObjectsManager.GetIFCVersion());
                Assert.Equal("IfcCovering", CdObjectsManager.GetObjectIfcClass((int)BIM_OBJ.Type.BASE));
                int wall = CdObjectsManager.GetObjectType("MURO");
                Assert.Equal((int)BIM_OBJ.Type.WALL, wall);
                Assert.Contains("RETAININGWALL", CdObjectsManager.GetObjectEnumTypes(wall));

                // the setting is one LINE on CD-RISERVATO with the CD-BIM-IFC xdata; an unknown value reads as IFC4X3
                var found = new CADDatoArrayMgd();
                var filter = new CADDatoArrayMgd(1001, "CD-BIM-IFC");
                CADFactory.GetEntityUtils().SSGetEntity(found, "X", null, null, filter, 100);
                Assert.Equal(1, found.GetCount());
                var x = new CADDatoArrayMgd();
                found[0].GetEntityID().GetXData("CD-BIM-IFC", x);
                x[1].Set("IFC9");
                found[0].GetEntityID().SetXData(x);
                Assert.Equal("IFC4X3", CdObjectsManager.ReadIFCVersion());

                // a renamed object is written back to the scenario's file and read again
                CdObjectsManager.GetObjects()[wall].Name = "MURO DI SOSTEGNO";
                Assert.Equal(1, CdObjectsManager.WriteObjectFile(CdObjectsManager.IFC4X3));
                CdObjectsManager.Init(true);
                Assert.Equal(wall, CdObjectsManager.GetObjectType("MURO DI SOSTEGNO"));
                Assert.Contains("8|MURO DI SOSTEGNO|IfcWall|STRUTTURE|", System.IO.File.ReadAllLines(s.File_("cdbim\\cdifcobj43.set")));
                Assert.Equal(1, CdObjectsManager.RestoreObjectDataFiles(CdObjectsManager.IFC4X3));
                CdObjectsManager.Init(true);
                Assert.Equal(wall, CdObjectsManager.GetObjectType("MURO"));
            }
        }

        /// <summary>The object-type picker as 006/009/010 open it: modal at a location, the current type selected;
        /// a click on another type closes it with that object, Escape closes it with nothing.</summary>
        [Fact]
        public void FormTreeObjPicksAnObjectType()
        {
            using (new Scenario())
            {
                CdObjectsManager.Init(true);
                Scenario.Sta(() =>
                {
                    var f = new FormTreeObj("MURO");
                    f.Location = new System.Drawing.Point(10, 10);
                    string selectedOnOpen = null;
                    Exception err = null;
                    f.Shown += (o, e) => f.BeginInvoke((Action)(() =>
                    {
                      try {
                        TreeView tv = f.Controls.OfType<UC_TreeObj>().Single().Controls.OfType<TreeView>().Single();
                        selectedOnOpen = tv.SelectedNode?.Text;
                        TreeNode category = tv.Nodes[0].Nodes["RETI"];
                        Click(tv, category);                      // a category node picks nothing
                        Click(tv, category.Nodes["TUBAZIONE"]);
                      } catch (Exception ex) { err = ex; f.Close(); }
                    }));
                    Application.ThreadException += (o2, e2) => err = e2.Exception;
                    DialogResult r = f.ShowDialog();
                    Assert.Null(err);
                    Assert.Equal(DialogResult.OK, r);
                    Assert.Equal("MURO", selectedOnOpen);
                    Assert.Equal("IfcPipeSegment", f.SelectedObject.IfcClass);
                    Assert.Equal((int)BIM_OBJ.Type.PIPE, CdObjectsManager.GetObjectType(f.SelectedObject.Name));

                    var g = new FormTreeObj("");
                    g.Shown += (o, e) => g.BeginInvoke((Action)(() => Key(g.Controls[0].Controls[0], Keys.Escape)));
                    Assert.Equal(DialogResult.Cancel, g.ShowDialog());
                    Assert.Null(g.SelectedObject);
                });
            }
        }

        internal static void Click(TreeView tv, TreeNode node) =>
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(tv, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });

        internal static void Key(Control c, Keys k) =>
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new KeyEventArgs(k) });
    }
}
