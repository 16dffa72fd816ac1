namespace Quatania.cdrilievo.Properties
{
    /// <summary>The user's last heights: antenna, prism and station.</summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>Each height is set to its value before saving: Mono writes a setting never set as empty, which the next
        /// start cannot parse (the dialogs' heights left blank).</summary>
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsProperty p in Properties)
                this[p.Name] = this[p.Name];
            base.Save();
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public string HAntenna
        {
            get { return (string)this["HAntenna"]; }
            set { this["HAntenna"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public string HPrisma
        {
            get { return (string)this["HPrisma"]; }
            set { this["HPrisma"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public string HStazione
        {
            get { return (string)this["HStazione"]; }
            set { this["HStazione"] = value; }
        }
    }
}
