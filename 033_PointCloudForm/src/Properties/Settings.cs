/*
 * Declares the point-cloud forms' per-user settings. Each property casts the same-named entry of
 * the base indexer, takes its default from its attribute's text, and is stored by Save.
 */
using System.Configuration;

namespace PointCloudForm.Properties
{
    /// <summary>The point-cloud forms' user settings (last folder, file type, contour and clearance choices).</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// One synchronized instance, so the indexer can be used from several threads. Every form
        /// reads and writes this single object.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("")]
        public string last_folder { get => (string)this["last_folder"]; set => this["last_folder"] = value; }

        /// <summary>
        /// Holds the open dialog's 1-based FilterIndex, so the default 1 is the first filter.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public int pc_filetype { get => (int)this["pc_filetype"]; set => this["pc_filetype"] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool check_SaveBpcOnLoad { get => (bool)this["check_SaveBpcOnLoad"]; set => this["check_SaveBpcOnLoad"] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool setter_shortwidth { get => (bool)this["setter_shortwidth"]; set => this["setter_shortwidth"] = value; }

        [UserScopedSetting, DefaultSettingValue("1")]
        public double equidist { get => (double)this["equidist"]; set => this["equidist"] = value; }

        [UserScopedSetting, DefaultSettingValue("CURVE_LIVELLO")]
        public string isocurve_layer { get => (string)this["isocurve_layer"]; set => this["isocurve_layer"] = value; }

        [UserScopedSetting, DefaultSettingValue("2")]
        public int isocurve_princ { get => (int)this["isocurve_princ"]; set => this["isocurve_princ"] = value; }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int isocolor_pts { get => (int)this["isocolor_pts"]; set => this["isocolor_pts"] = value; }

        /// <summary>
        /// The contour flags are stored as 0 or 1 rather than bool. PointCloud_CurvesForm treats
        /// only 1 as on.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int draw_curveA { get => (int)this["draw_curveA"]; set => this["draw_curveA"] = value; }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int draw_curveB { get => (int)this["draw_curveB"]; set => this["draw_curveB"] = value; }

        /// <summary>
        /// PointCloud_CurvesForm shows any stored value below 1 as 1.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("5")]
        public int passo_curveA { get => (int)this["passo_curveA"]; set => this["passo_curveA"] = value; }

        [UserScopedSetting, DefaultSettingValue("10")]
        public int passo_curveB { get => (int)this["passo_curveB"]; set => this["passo_curveB"] = value; }

        [UserScopedSetting, DefaultSettingValue("0.5")]
        public double zfcle_band { get => (double)this["zfcle_band"]; set => this["zfcle_band"] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string zfcle_folder { get => (string)this["zfcle_folder"]; set => this["zfcle_folder"] = value; }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double zf_prysmelev { get => (double)this["zf_prysmelev"]; set => this["zf_prysmelev"] = value; }
    }
}
