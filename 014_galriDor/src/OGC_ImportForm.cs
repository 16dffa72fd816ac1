/*
 * A service import window whose SERVICE_TYPE, fixed at construction, decides both the layout and
 * the flow. For WMS and WCS it shows only a button, and the service form opens as soon as the
 * window is shown. For WFS and the two CTRN modes, Load reads the service list, choosing a service
 * loads its capabilities, and Get features checks the type and the box, sets the filter, fetches
 * the features and converts them from GML into a feature set. That set is drawn on the map and
 * kept for the Import or Download button. The order matters: a service must be chosen before Get,
 * and Get must succeed before Import or Download.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Projections;
using RaldaDor.WfsServiceClient.Enumerators;
using RaldaDor.WfsServiceClient.GmlEntities;
using RaldaDor.WfsServiceClient.WfsEntities;
using Nts = NetTopologySuite.Geometries;

namespace galriDor
{
    /// <summary>
    /// The service import window. WMS and WCS open their service form at once (files go to
    /// SavedData\wms and SavedData\wcs). WFS reads WFS_Services.txt, fetches the chosen feature
    /// type inside the filter box, shows it and imports it as SavedData\wfs_import.shp with
    /// interop.set FEATURE. The FVG CTRN modes fetch the regional sheet grid (QU_25000 / QU_5000)
    /// from a "Regione FVG" WFS service and download the chosen product of the sheets found.
    /// </summary>
    public class OGC_ImportForm : Form
    {
        readonly SERVICE_TYPE serviceType;
        readonly string path;
        /// <summary>
        /// It carries state between the handlers: the service list, the capabilities, the chosen
        /// feature type, the filter and the last fetched feature.
        /// </summary>
        readonly WFS_Manager wfs_manager = new WFS_Manager();
        /// <summary>
        /// Null until the first Get succeeds, then replaced on each later Get; Import works only on
        /// this set.
        /// </summary>
        IFeatureSet lastFeatures;

        ComboBox cb_services = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        ListBox lb_types = new ListBox { Width = 260, Height = 90 };
        TextBox tb_up = new TextBox(), tb_down = new TextBox(), tb_left = new TextBox(), tb_right = new TextBox();
        Button b_get = new Button { Text = "Get features", Width = 120 };
        Button b_import = new Button { Text = "Import", Width = 120 };
        Button b_service = new Button { Text = "Services...", Width = 120 };
        ComboBox cb_dwtype = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        ComboBox cb_epsg = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        Label l_status = new Label { AutoSize = true, Text = "" };
        Label l_folder = new Label { AutoSize = true };
        Map map1 = new Map { Dock = DockStyle.Fill, BackColor = Color.White };
        string ctrnFolder;

        public OGC_ImportForm(SERVICE_TYPE type)
        {
            serviceType = type;
            path = Application.StartupPath;
            ctrnFolder = path + "\\SavedData\\CTRN";
            Text = "Import from " + type.ToString().Replace("_", " ");
            ClientSize = new Size(900, 560);
            StartPosition = FormStartPosition.CenterScreen;

            var panel = new Panel { Dock = DockStyle.Left, Width = 290 };
            int y = 8;
            // Stacks controls down the panel: labelled controls sit at x=110 beside their label,
            // unlabelled ones at x=8. The captured y grows by each control's height plus 8, so
            // every call continues below the previous one.
            Action<string, Control> add = (label, c) =>
            {
                if (label != null) { panel.Controls.Add(new Label { Text = label, Location = new Point(8, y + 3), AutoSize = true }); }
                c.Location = new Point(label == null ? 8 : 110, y);
                panel.Controls.Add(c);
                y += c.Height + 8;
            };
            // The two CTRN modes share the WFS layout and flow; only WMS and WCS take the other
            // branch.
            bool isWfs = type == SERVICE_TYPE.WFS || type == SERVICE_TYPE.FVG_CTRN_25000 || type == SERVICE_TYPE.FVG_CTRN_5000;
            if (isWfs)
            {
                add(null, new Label { Text = "WFS Services", AutoSize = true });
                add(null, cb_services);
                // The feature type list is shown only for plain WFS; the CTRN modes use fixed type
                // names from SelectedTypeName.
                if (type == SERVICE_TYPE.WFS) { add(null, new Label { Text = "Feature types", AutoSize = true }); add(null, lb_types); }
                tb_up.Width = tb_down.Width = tb_left.Width = tb_right.Width = 150;
                add("North (up)", tb_up); add("South (down)", tb_down); add("West (left)", tb_left); add("East (right)", tb_right);
                add(null, b_get);
                if (type != SERVICE_TYPE.WFS)
                {
                    cb_dwtype.Items.AddRange(type == SERVICE_TYPE.FVG_CTRN_25000
                        ? new object[] { CTRN_FVG_Manager.DOWNLOAD_TYPE.DXF_25000, CTRN_FVG_Manager.DOWNLOAD_TYPE.DTM_25000, CTRN_FVG_Manager.DOWNLOAD_TYPE.ORTO_25000, CTRN_FVG_Manager.DOWNLOAD_TYPE.FCN_25000 }
                        : new object[] { CTRN_FVG_Manager.DOWNLOAD_TYPE.DXF_5000, CTRN_FVG_Manager.DOWNLOAD_TYPE.DTM_5000, CTRN_FVG_Manager.DOWNLOAD_TYPE.ORTO_5000, CTRN_FVG_Manager.DOWNLOAD_TYPE.FCN_5000 });
                    cb_dwtype.SelectedIndex = 0;
                    // The EPSG choices are boxed ints, which the (int) cast in b_import_Click
                    // relies on.
                    cb_epsg.Items.AddRange(new object[] { 3004, 6708 });
                    cb_epsg.SelectedIndex = 0;
                    add("Product", cb_dwtype); add("EPSG", cb_epsg);
                    // The same button serves both modes; b_import_Click branches on serviceType.
                    b_import.Text = "Download";
                    l_folder.Text = ctrnFolder;
                    add(null, l_folder);
                }
                add(null, b_import);
            }
            else
            {
                b_service.Text = type == SERVICE_TYPE.WMS ? "WMS Services..." : "WCS Services...";
                add(null, b_service);
            }
            add(null, l_status);
            // The map is added before the panel: WinForms docks in reverse z-order, so the
            // fill-docked map takes the space left beside the left-docked panel.
            Controls.Add(map1);
            Controls.Add(panel);

            cb_services.SelectedIndexChanged += cb_services_SelectedIndexChanged;
            b_get.Click += b_get_Click;
            b_import.Click += b_import_Click;
            b_service.Click += (s, e) => OpenServiceForm();
            Load += OGC_ImportForm_Load;
            // Shown rather than Load, so the service form opens over a window that is already
            // visible.
            Shown += (s, e) => { if (!isWfs) OpenServiceForm(); };
        }

        void OGC_ImportForm_Load(object sender, EventArgs e)
        {
            if (serviceType == SERVICE_TYPE.WMS || serviceType == SERVICE_TYPE.WCS) return;
            string file = path + "\\WFS_Services.txt";
            // A missing file and a loader result of 0 are treated alike: the service list stays
            // empty.
            if (!File.Exists(file) || wfs_manager.LoadWFS_ServicesFromFile(file) == 0)
            {
                MessageBox.Show("WFS services file not found!", "Warning");
                return;
            }
            foreach (var s in wfs_manager.WFS_Services)
            {
                // The CTRN modes list only the services whose name contains "Regione FVG".
                if (serviceType == SERVICE_TYPE.WFS || s.Item1.Contains("Regione FVG"))
                    cb_services.Items.Add(s.Item1);
            }
        }

        /// <summary>WMS / WCS: the service form does the work; this window closes when it returns OK.</summary>
        void OpenServiceForm()
        {
            DialogResult res;
            if (serviceType == SERVICE_TYPE.WMS)
            {
                var f = new WMS_ServicesForm(new WMS_Manager(path + "\\SavedData\\wms")) { Provider = SERVICE_PROVIDER.USER };
                res = f.ShowDialog(this);
            }
            else
            {
                var f = new WCS_ServicesForm(new WCS_Manager(path));
                res = f.ShowDialog(this);
            }
            if (res == DialogResult.OK) Close();
        }

        void cb_services_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The service is matched by its displayed name; with duplicate names the first one
            // wins.
            var t = wfs_manager.WFS_Services.FirstOrDefault(s => s.Item1 == cb_services.Text);
            if (t == null) return;
            // On failure the type list keeps the previous service's types.
            if (wfs_manager.RetrieveCapabilities(t.Item2) == 0)
            {
                MessageBox.Show("Cannot read service capabilities!", "Warning");
                return;
            }
            lb_types.Items.Clear();
            foreach (var ft in wfs_manager.Wfs_capabilities.FeatureTypes.Items) lb_types.Items.Add(ft.Name);
            if (lb_types.Items.Count > 0) lb_types.SelectedIndex = 0;
        }

        string SelectedTypeName()
        {
            if (serviceType == SERVICE_TYPE.FVG_CTRN_25000) return CTRN_FVG_Manager.Wfs_QU25000;
            if (serviceType == SERVICE_TYPE.FVG_CTRN_5000) return CTRN_FVG_Manager.Wfs_QU5000;
            // For plain WFS this is null when nothing is selected, which b_get_Click rejects.
            return lb_types.SelectedItem as string;
        }

        void b_get_Click(object sender, EventArgs e)
        {
            string name = SelectedTypeName();
            // Capabilities stay null until a service has been chosen and read successfully.
            if (wfs_manager.Wfs_capabilities == null || name == null || wfs_manager.SetWfsFeatureType(name) == 0)
            {
                MessageBox.Show("Select a feature type!", "Warning");
                return;
            }
            double n, s, w, ea;
            // The numbers are parsed only for checking; west must be less than east and south less
            // than north.
            if (!double.TryParse(tb_up.Text, out n) || !double.TryParse(tb_down.Text, out s) || !double.TryParse(tb_left.Text, out w) || !double.TryParse(tb_right.Text, out ea) || w >= ea || s >= n)
            {
                MessageBox.Show("Insert valid filter extents!", "Warning");
                return;
            }
            // The filter receives the original text, not the parsed values.
            wfs_manager.CreateFilterBound(tb_up.Text, tb_down.Text, tb_left.Text, tb_right.Text);
            try
            {
                // If the request throws, the message is shown and lastFeatures keeps the earlier
                // result.
                wfs_manager.WfsFeature = wfs_manager.GetFeature();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Warning");
                return;
            }
            lastFeatures = ToFeatureSet(wfs_manager.WfsFeature);
            map1.Layers.Clear();
            // The map is always cleared, but a layer is added only when features came back.
            if (lastFeatures.Features.Count > 0) { map1.Layers.Add(lastFeatures); map1.ZoomToMaxExtent(); }
            l_status.Text = lastFeatures.Features.Count + " features";
        }

        /// <summary>GML features as a feature set; lat-first coordinates of a geographic SRS are turned to x = lon.</summary>
        IFeatureSet ToFeatureSet(WfsFeature wf)
        {
            var fs = new FeatureSet();
            fs.Name = wf.TypeName;
            // Coordinates are swapped only for a geographic default SRS given in urn form, whose
            // axis order is latitude first.
            bool swap = wfs_manager.IsDefaultSRS_Geographic() && wfs_manager.Wfs_type.DefaultSRS.Uri.ToString().Contains("urn");
            string srs = wfs_manager.getDeafaultSRS();
            int code;
            int idx = srs.LastIndexOf(':');
            // The EPSG code is the text after the last colon, for example 4326 from
            // "urn:ogc:def:crs:EPSG::4326". Text that does not parse leaves the projection unset.
            if (idx >= 0 && int.TryParse(srs.Substring(idx + 1), out code)) fs.Projection = ProjectionInfo.FromEpsgCode(code);
            // Every property name found in any feature becomes a string column; a feature without
            // that property leaves the cell empty.
            foreach (var p in wf.Features.SelectMany(f => f.Properties.Keys).Distinct())
                fs.DataTable.Columns.Add(p, typeof(string));
            var gf = new Nts.GeometryFactory();
            foreach (var f in wf.Features)
            {
                var g = ToNts(gf, f.Geometry, swap);
                // Geometries that ToNts cannot convert are dropped along with their attributes.
                if (g == null) continue;
                var feat = fs.AddFeature(g);
                foreach (var kv in f.Properties) feat.DataRow[kv.Key] = kv.Value;
            }
            return fs;
        }

        static Nts.Geometry ToNts(Nts.GeometryFactory gf, GmlGeometry g, bool swap)
        {
            if (g == null) return null;
            // With swap set, x takes the second value and y the first.
            Func<List<double[]>, Nts.Coordinate[]> pts = l => l.Select(p => swap ? new Nts.Coordinate(p[1], p[0]) : new Nts.Coordinate(p[0], p[1])).ToArray();
            switch (g.Type)
            {
                // A point takes the first coordinate of its first ring.
                case GmlGeometryType.Point: return gf.CreatePoint(pts(g.Rings[0])[0]);
                case GmlGeometryType.LineString: return gf.CreateLineString(pts(g.Rings[0]));
                case GmlGeometryType.Polygon:
                    // The first ring is the shell and any further rings are holes.
                    return gf.CreatePolygon(gf.CreateLinearRing(pts(g.Rings[0])), g.Rings.Skip(1).Select(r => gf.CreateLinearRing(pts(r))).ToArray());
                // Multi geometries convert each member by recursion and cast it to the member type
                // the factory expects.
                case GmlGeometryType.MultiPoint: return gf.CreateMultiPoint(g.Members.Select(m => (Nts.Point)ToNts(gf, m, swap)).ToArray());
                case GmlGeometryType.MultiLineString: return gf.CreateMultiLineString(g.Members.Select(m => (Nts.LineString)ToNts(gf, m, swap)).ToArray());
                case GmlGeometryType.MultiPolygon: return gf.CreateMultiPolygon(g.Members.Select(m => (Nts.Polygon)ToNts(gf, m, swap)).ToArray());
            }
            return null;
        }

        void b_import_Click(object sender, EventArgs e)
        {
            if (lastFeatures == null || lastFeatures.Features.Count == 0)
            {
                MessageBox.Show("No features to import!", "Warning");
                return;
            }
            // SavedData is created when missing so that both the shapefile and interop.set can be
            // written.
            if (!Directory.Exists(path + "\\SavedData")) Directory.CreateDirectory(path + "\\SavedData");
            if (serviceType == SERVICE_TYPE.WFS)
            {
                // Same hand-over as ImportForm's shape import: wfs_import.shp and interop.set FEATURE.
                lastFeatures.SaveAs(path + "\\SavedData\\wfs_import.shp", true);
                using (var sw = new StreamWriter(path + "\\SavedData\\interop.set"))
                {
                    // interop.set is written in a fixed line order: the import kind, 1 or 0 for a
                    // lat/lon projection, the value 255 three times, and the feature set name.
                    sw.WriteLine(ImportType.FEATURE.ToString());
                    sw.WriteLine(lastFeatures.Projection.IsLatLon ? "1" : "0");
                    sw.WriteLine("255");
                    sw.WriteLine("255");
                    sw.WriteLine("255");
                    sw.WriteLine(lastFeatures.Name);
                }
                Close();
                return;
            }
            var ctrn = new CTRN_FVG_Manager();
            // The sheets to download come from the attribute table of the fetched sheet grid in
            // lastFeatures.
            ctrn.IsFrom_WFS_Service = true;
            ctrn.EPSG = (int)cb_epsg.SelectedItem;
            if (!Directory.Exists(ctrnFolder)) Directory.CreateDirectory(ctrnFolder);
            ctrn.SaveFolder = ctrnFolder;
            // A result of 0 means failure; the window stays open so the download can be tried
            // again.
            if (ctrn.Download((CTRN_FVG_Manager.DOWNLOAD_TYPE)cb_dwtype.SelectedItem, lastFeatures.DataTable) == 0)
            {
                MessageBox.Show("Download failed!", "Warning");
                return;
            }
            MessageBox.Show("Download process terminated!", Text);
            Close();
        }
    }
}
