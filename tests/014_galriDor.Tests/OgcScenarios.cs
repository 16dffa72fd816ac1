/*
 * Each named scenario starts the local OGC server, writes a one-line services file that points at
 * it, and hands the driver an action for the form that scenario opens. That action fills the
 * form's controls by name and calls its event handlers in the order a user would click them: pick
 * the service, enter the bounding box, choose a layer, then download or import. The WFS-based
 * names also record the form's status text in the driver's messages, and an unknown name throws.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace galriDor.Tests
{
    /// <summary>The service downloads, against the stand-in server started in the child process on a free port.</summary>
    static class OgcScenarios
    {
        /// <summary>
        /// Overwrites any earlier file, so the list holds only this "name|url" line; the handlers
        /// below select index 0 and expect it to be this entry.
        /// </summary>
        static void Services(string file, string line) { File.WriteAllText(Path.Combine(Data.Dir, file), line + "\n"); }

        /// <summary>
        /// Takes the box in the order top, bottom, left, right; in every call below, up is above
        /// down and left is below right.
        /// </summary>
        static void Box(Form f, string up, string down, string left, string right)
        {
            Driver.Get<TextBox>(f, "tb_up").Text = up; Driver.Get<TextBox>(f, "tb_down").Text = down;
            Driver.Get<TextBox>(f, "tb_left").Text = left; Driver.Get<TextBox>(f, "tb_right").Text = right;
        }

        public static void Build(string name, Driver d)
        {
            var server = OgcServer.Server.Start();
            string url = "http://127.0.0.1:" + server.Port;
            switch (name)
            {
                case "wms":
                case "wms-nostyle":
                    // wms-nostyle: the layers advertise no style, as many services do for their default one.
                    server.WmsStyles = name == "wms";
                    Services("WMS_Services.txt", "Local|" + url + "/wms");
                    d.When<WMS_ServicesForm>(f =>
                    {
                        Driver.Get<ComboBox>(f, "cb_services").SelectedIndex = 0;
                        Box(f, "46.1", "46.0", "13.0", "13.2");
                        Driver.Get<ListBox>(f, "lb_capabilities").SetSelected(0, true);
                        Driver.Call(f, "lb_capabilities_SelectedIndexChanged");
                        Driver.Call(f, "b_download_Click");
                    });
                    break;
                case "wcs":
                    Services("WCS_Services.txt", "Local|" + url + "/wcs");
                    d.When<WCS_ServicesForm>(f =>
                    {
                        Driver.Get<ComboBox>(f, "cb_services").SelectedIndex = 0;
                        Box(f, "5060500", "5060000", "2380000", "2381000");
                        Driver.Get<ListBox>(f, "lb_capabilities").SelectedIndex = 0;
                        Driver.Call(f, "lb_capabilities_SelectedIndexChanged");
                        Driver.Call(f, "b_download_Click");
                    });
                    break;
                case "wfs":
                case "ctrn25000":
                case "ctrn5000":
                    Services("WFS_Services.txt", (name == "wfs" ? "Local" : "Regione FVG") + "|" + url + "/wfs");
                    // Only the two sheet scenarios set http_proxy to the local server, so this
                    // process's HTTP requests go there; the variable stays set afterwards in this
                    // process.
                    if (name != "wfs") Environment.SetEnvironmentVariable("http_proxy", url);
                    d.When<OGC_ImportForm>(f =>
                    {
                        Driver.Get<ComboBox>(f, "cb_services").SelectedIndex = 0;
                        Box(f, "5062000", "5060000", "2380000", "2382000");
                        Driver.Call(f, "b_get_Click");
                        // Records the status label after the query and before import, so the
                        // messages show what the query reported.
                        d.Messages.Add("STATUS " + Driver.Get<Label>(f, "l_status").Text);
                        Driver.Call(f, "b_import_Click");
                    });
                    break;
                case "wfs-nofile":
                    // With the services file gone, the form should open with an empty service
                    // list; the handler records the item count and closes the form.
                    File.Delete(Path.Combine(Data.Dir, "WFS_Services.txt"));
                    d.When<OGC_ImportForm>(f => { d.Messages.Add("SERVICES " + Driver.Get<ComboBox>(f, "cb_services").Items.Count); f.Close(); });
                    break;
                // The server has already been started at this point.
                default: throw new ArgumentException("Unknown scenario " + name);
            }
        }
    }
}
