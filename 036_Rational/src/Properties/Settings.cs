/*
 * Keeps the rainfall curve's two user-scoped string values, a and n, between runs; each starts as
 * an empty string. All access goes through one shared instance, reached via Default.
 */
using System.Configuration;

namespace Rational.Properties
{
    // The user settings: the rainfall curve's a and n, kept between runs.
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// The Synchronized wrapper lets several threads use the single instance.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default { get { return defaultInstance; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string a
        {
            // Values are stored by the property's name. Changes persist only once Save is called
            // on the instance.
            get { return (string)this["a"]; }
            set { this["a"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string n
        {
            get { return (string)this["n"]; }
            set { this["n"] = value; }
        }
    }
}
