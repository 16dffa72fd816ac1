/*
 * Shows a settings dialog bound to a shared Settings object. The constructor copies each setting
 * into its control and sets which proxy controls are enabled. When the dialog closes with OK,
 * FormClosing writes every control back into that same object. The two cache buttons act directly
 * on the map's tile cache. The checkbox and radio handlers keep the two proxy modes exclusive and
 * enable the address box whenever automatic mode is off.
 */
using System;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.MapProviders;
using System.Diagnostics;

namespace MapTiles
{
    public partial class SettingsForm : Form
    {
        Settings settings;
        GMapControl map;

        public SettingsForm(Settings _settings, GMapControl _map)
        {
            InitializeComponent();
            settings = _settings;
            ck_proxy.Checked = settings.IsProxy;
            rb_auto.Checked = settings.IsAutoProxy;
            // Both radios are set explicitly because each assignment raises CheckedChanged, whose
            // handlers mirror the other button.
            rb_manual.Checked = !settings.IsAutoProxy;   
            tb_proxy.Text = settings.ManualProxyAddress;           
            ck_mapCross.Checked = settings.IsMapCrossiVsible;
            ck_use_cache.Checked = settings.UseCache;
            ck_showGrid.Checked = settings.ShowTilesGrid;
            tb_gsatv.Text = settings.Gsatv;
            map = _map;
            // The satellite version box is hidden, so Gsatv passes back unchanged on OK.
            label_gver.Visible = false;
            tb_gsatv.Visible = false;
            if (settings.IsAutoProxy && settings.IsProxy)
            {
                rb_auto.Checked = true;
                rb_manual.Checked = false;
                tb_proxy.Enabled = false;
            }
            else if (!settings.IsAutoProxy && settings.IsProxy)
            {
                rb_auto.Checked = false;
                rb_manual.Checked = true;
                tb_proxy.Enabled = true;
            }
            // With the proxy off, the mode choice and address box are disabled whatever
            // IsAutoProxy holds.
            if (!settings.IsProxy)
            {
                rb_auto.Enabled = rb_manual.Enabled = tb_proxy.Enabled = false;
            }
        }

        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing runs on every close, but values are copied back only for OK. Cancel or
            // any other result leaves settings as they were.
            if (this.DialogResult == DialogResult.OK)
            {
                settings.IsProxy = ck_proxy.Checked;
                settings.IsAutoProxy = rb_auto.Checked;
                settings.ManualProxyAddress = tb_proxy.Text;
                settings.IsMapCrossiVsible = ck_mapCross.Checked;
                settings.UseCache = ck_use_cache.Checked;
                settings.ShowTilesGrid = ck_showGrid.Checked;
                settings.Gsatv = tb_gsatv.Text;
            }          
        }

        private void b_openCacheLocation_Click(object sender, EventArgs e)
        {
            try
            {
                // With a CacheLocation of C:\cache\ this builds /select, "C:\cache\TileDBv5", so
                // Explorer opens the folder with that item selected.
                string argument = @"/select, " + "\"" + map.CacheLocation + @"TileDBv5" + "\"";
                System.Diagnostics.Process.Start("explorer.exe", argument);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to open: " + ex.Message, "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void b_deleteCache_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are You sure?", "Clear cache?", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {               
                try
                {
                    // Using DateTime.Now as the cutoff removes tiles stored before this moment.
                    map.Manager.PrimaryCache.DeleteOlderThan(DateTime.Now, null);
                    MessageBox.Show("Done. Cache is clear.");
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void ck_proxy_CheckedChanged(object sender, EventArgs e)
        {
            rb_auto.Enabled = rb_manual.Enabled = ck_proxy.Checked;
            tb_proxy.Enabled = !rb_auto.Checked;
        }

        private void rb_auto_CheckedChanged(object sender, EventArgs e)
        {
            // Setting the other radio re-enters its handler. That handler assigns this radio the
            // value it already has, so no further event fires and the loop stops.
            rb_manual.Checked = !rb_auto.Checked;
            tb_proxy.Enabled = !rb_auto.Checked;
        }

        private void rb_manual_CheckedChanged(object sender, EventArgs e)
        {
            rb_auto.Checked = !rb_manual.Checked;
            tb_proxy.Enabled = !rb_auto.Checked;
        }
    }
}
