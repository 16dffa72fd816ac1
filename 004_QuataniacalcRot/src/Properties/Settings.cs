/*
 * Keeps two user-scoped integers, the dialog's width and height, in the .NET settings store under
 * their property names.
 */
using System.Configuration;

namespace Quatania.calcRot.Properties
{
	/// <summary>The user's settings: the size of the dialog, kept between runs.</summary>
	internal sealed class Settings : ApplicationSettingsBase
	{
		/// <summary>
		/// One shared instance, wrapped by Synchronized so that its reads and writes are
		/// serialized.
		/// </summary>
		public static Settings Default { get; } = (Settings)Synchronized(new Settings());

		[UserScopedSetting]
		[DefaultSettingValue("922")]
		public int calcrot_width
		{
			get { return (int)this["calcrot_width"]; }
			set { this["calcrot_width"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("672")]
		public int calcrot_height
		{
			get { return (int)this["calcrot_height"]; }
			set { this["calcrot_height"] = value; }
		}
	}
}
