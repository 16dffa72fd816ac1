/*
 * Child program for FileJobTests. The first argument picks a scenario, and Build registers its
 * steps on a Driver as conditions paired with actions. RunMain then starts galriDor's Main with
 * the other arguments, and the steps fire as their windows appear. Everything the steps record in
 * Driver.Messages is printed as one 'MSG ' line each, with newlines flattened, so the parent can
 * read the output line by line. The exit code tells how the run ended: 0 normally, 1 on an
 * exception, which is printed, and 2 when the watchdog stops a hung run.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace galriDor.Tests
{
    /// <summary>The child program: starts galriDor's Main with the given arguments and drives its windows for one scenario.</summary>
    static class Scenarios
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread, the file dialogs
        /// included.
        /// </summary>
        [STAThread]
        static int Main(string[] a)
        {
            var d = new Driver();
            // A run left hanging reports its open windows and messages instead of waiting for the parent's timeout.
            new System.Threading.Thread(() =>
            {
                // IsBackground lets a run that ends in time exit without waiting for this thread;
                // after 30 s the run counts as hung.
                System.Threading.Thread.Sleep(30000);
                // ToList copies the messages first, because the UI thread may still be adding to
                // them.
                foreach (var m in d.Messages.ToList()) Console.WriteLine("MSG " + m.Replace('\n', ' '));
                Console.WriteLine("Hanging with windows: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + (f.Visible ? "" : "(hidden)"))));
                Environment.Exit(2);
            }) { IsBackground = true }.Start();
            try
            {
                // Steps are registered first; galriDor's Main then gets the arguments without the
                // scenario name.
                Build(a[0], d);
                d.RunMain(a.Skip(1).ToArray());
                foreach (var m in d.Messages) Console.WriteLine("MSG " + m.Replace('\n', ' '));
                return 0;
            }
            catch (Exception e)
            {
                // Messages gathered before the failure are printed ahead of the exception.
                foreach (var m in d.Messages) Console.WriteLine("MSG " + m.Replace('\n', ' '));
                Console.WriteLine(e);
                return 1;
            }
        }

        /// <summary>Answers the file dialog with the file; the steps after it run once it has closed. Mono's file dialog
        /// names no control: its file name box is the dialog's fileNameComboBox field.</summary>
        static Driver Choose(Driver d, string file)
        {
            const System.Reflection.BindingFlags any = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // A visible form counts as the file dialog when its private owner field holds an
            // OpenFileDialog; forms without that field give null and are passed over.
            Func<Form> fileDlg = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().GetField("owner", any)?.GetValue(f) is OpenFileDialog);
            return d.When(() => fileDlg() != null, () =>
            {
                var dlg = fileDlg();
                // The combo box belongs to the FileDialog that owns the form, not to the form, and
                // setting its Text fills in the file name.
                var owner = dlg.GetType().GetField("owner", any).GetValue(dlg);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", any).GetValue(owner)).Text = file;
                dlg.AcceptButton.PerformClick();
            }).When(() => fileDlg() == null, () => { });
        }

        static void Build(string name, Driver d)
        {
            switch (name)
            {
                // No steps are registered: galriDor runs alone on its arguments, as in the -tfw
                // and invalid-path cases.
                case "plain": break;
                case "import":
                    // Calls the import button's handler by name once the import window is there.
                    d.When<ImportForm>(f => Driver.Call(f, "toolStripButtonImport_Click"));
                    break;
                case "select":
                    d.When<ImportForm>(f =>
                    {
                        // A rectangle dragged from the cell of row 1, column 1 to the cell of row 4, column 4, then the points saved.
                        var map = Driver.Get<DotSpatial.Controls.Map>(f, "map1");
                        var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                        // Checked is cleared first, so the handler starts from the unchecked
                        // state.
                        Driver.Get<ToolStripButton>(f, "toolStripButtonSelect").Checked = false;
                        Driver.Call(f, "toolStripButtonSelect_Click");
                        // Both corners are cell centres, row 1, column 1 and row 4, column 4 of
                        // the 10 m grid; ProjToPixel turns them into map pixels for the mouse
                        // events.
                        var p0 = map.ProjToPixel(new DotSpatial.Topology.Coordinate(2380015, 5060065));
                        var p1 = map.ProjToPixel(new DotSpatial.Topology.Coordinate(2380045, 5060035));
                        // The map's protected mouse handlers are invoked by reflection: a press at
                        // the first corner and a release at the second drag the selection
                        // rectangle.
                        map.GetType().GetMethod("OnMouseDown", flags).Invoke(map, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p0.X, p0.Y, 0) });
                        map.GetType().GetMethod("OnMouseUp", flags).Invoke(map, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p1.X, p1.Y, 0) });
                        Driver.Call(f, "toolStripButtonImport_Click");
                    });
                    break;
                case "contours":
                    // The contour dialog gets interval 4. The third step waits until that dialog
                    // has closed while the import window is still open, and only then imports the
                    // contours.
                    d.When<ImportForm>(f => Driver.Call(f, "toolStripButtonContour_Click"))
                     .When<FormContour>(f => { Driver.Get<TextBox>(f, "tbInterval").Text = "4"; Driver.Call(f, "btnOK_Click"); })
                     .When(() => Driver.Find<FormContour>() == null && Driver.Find<ImportForm>() != null, () => Driver.Call(Driver.Find<ImportForm>(), "toolStripButtonImportContours_Click"));
                    break;
                case "image":
                    // tb_molt=2 doubles the image size; the test expects 20 pixels across.
                    d.When<ImportForm>(f => Driver.Call(f, "toolStripButtonSaveImage_Click"))
                     .When<FormBitmap>(f => { Driver.Get<TextBox>(f, "tb_molt").Text = "2"; Driver.Click(f, "buttonOK", "buttonOK_Click"); });
                    break;
                case "ecw":
                    d.When<ImportForm>(f => Driver.Call(f, "toolStripButtonSaveImage_Click"));
                    break;
                case "wbt":
                    d.When<ImportForm>(f =>
                    {
                        var map = Driver.Get<DotSpatial.Controls.Map>(f, "map1");
                        // (2380035,5060045) is the centre of row 3, column 3.
                        var p = map.ProjToPixel(new DotSpatial.Topology.Coordinate(2380035, 5060045));
                        var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                        // Moving the mouse there updates the status label, which is copied into
                        // Messages before the click.
                        map.GetType().GetMethod("OnMouseMove", flags).Invoke(map, new object[] { new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0) });
                        d.Messages.Add("STATUS " + Driver.Get<ToolStripStatusLabel>(f, "toolStripStatusValue").Text);
                        // After a left click at the same point, the number of Sez Out layers is
                        // recorded.
                        map.GetType().GetMethod("OnMouseUp", flags).Invoke(map, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
                        d.Messages.Add("SEZOUT " + map.GetFeatureLayers().Count(l => l.LegendText == "Sez Out"));
                        // Closing the window lets the run end.
                        f.Close();
                    });
                    break;
                case "overlay":
                    // Opens the overlay file dialog; Choose answers it, and the next step runs on
                    // the import window once the dialog has closed.
                    d.When<ImportForm>(f => Driver.Call(f, "importShapeOverlayOptions_Click"));
                    Choose(d, Data.Temp("overlay.shp")).When<ImportForm>(f =>
                     {
                         var map = Driver.Get<DotSpatial.Controls.Map>(f, "map1");
                         // Layers that are not feature layers print nothing after the colon.
                         d.Messages.Add("LAYERS " + string.Join(",", map.Layers.Select(l => l.GetType().Name + ":" + (l as DotSpatial.Controls.IMapFeatureLayer)?.DataSet.Features.Count)));
                         d.Messages.Add("RUNNING " + f.Visible);
                         f.Close();
                     });
                    break;
                case "file":
                    // The open button asks for a grid file, and Choose supplies points.asc, which
                    // the test writes beforehand.
                    d.When<ImportForm>(f => Driver.Call(f, "toolStripButtonOpen_Click"));
                    Choose(d, Data.Temp("points.asc")).When<ImportForm>(f =>
                     {
                         Driver.Call(f, "toolStripButtonImport_Click");
                         d.Messages.Add("RUNNING " + f.Visible);
                         f.Close();
                     });
                    break;
                default: OgcScenarios.Build(name, d); break;
            }
        }
    }
}
