/*
 * Reads and writes the program's display settings in the appSettings section of the running exe's
 * own .config file. Each bool property uses an appSettings key spelled exactly like its own name.
 * Its getter goes through GetSetting and ReadSetting, and its setter goes through SetSetting. The
 * Unit property uses GetUnitSetting and SetUnitSetting, which store a BaseUnit by name instead of
 * as a boolean. The class keeps no state between calls: every read and every write opens the
 * configuration again, so a value saved by any setter is what the next getter returns.
 */
using System.Configuration;
using System;
namespace TerminalServerUtility.Misc
{
	/// <summary>
	/// Both the read path and the write path need every key used below to be present in the .config
	/// file. A missing key reads as false, or as Kilobyte for Unit, but writing to a missing key
	/// throws.
	/// </summary>
	public static class ConfigurationHelper
	{

		#region Properties Unit

		/// <summary>
		/// A missing or unknown value reads as Kilobyte. Writing stores the enum name, and the
		/// getter reads that name back.
		/// </summary>
		public static BaseUnit Unit
		{
			get { return GetUnitSetting("BaseUnit"); }
			set { 
				// Throws if the .config file has no "BaseUnit" entry, because SetUnitSetting looks
				// the key up without a null check.
				SetUnitSetting("BaseUnit", value); 
			}
		}
		#endregion

		#region Properties General

		/// <summary>
		/// Like every bool property below, each get reloads the exe's configuration, so reading
		/// twenty column flags in a row opens the configuration twenty times.
		/// </summary>
		public static bool ShowCredential
		{
			get { return GetSetting("ShowCredential"); }
			set { SetSetting("ShowCredential", value); }
		}

		public static  bool ShowDisplay
		{
			get { return GetSetting("ShowDisplay"); }
			set { SetSetting("ShowDisplay", value); }
		}

		#endregion

		#region Properties Manage

		// AFFICHAGE

		public static  bool ShowUserTab
		{
			// Each set saves the .config file right away. Hiding three columns one after another
			// therefore means three separate saves, each followed by a refresh of the appSettings
			// section.
			get{return GetSetting("ShowUserTab");}
			set{SetSetting("ShowUserTab",value);}
		}

		public static  bool LoadAllServerAtStartup
		{
			get { return GetSetting("LoadAllServerAtStartup"); }
			set { SetSetting("LoadAllServerAtStartup", value); }
		}

		public static  bool ShowProcessTab
		{
			get{return GetSetting("ShowProcessTab");}
			set{SetSetting("ShowProcessTab",value);}
		}

		public static  bool ShowSessionTab
		{
			get{return GetSetting("ShowSessionTab");}
			set{SetSetting("ShowSessionTab",value);}
		}
		

		// USERS
		public static  bool ShowUserServerColumn
		{
			get{return GetSetting("ShowUserServerColumn");}
			set{SetSetting("ShowUserServerColumn",value);}
		}

		public static  bool ShowUserSessionColumn
		{
			get{return GetSetting("ShowUserSessionColumn");}
			set{SetSetting("ShowUserSessionColumn",value);}
		}
		public static  bool ShowUserUserColumn
		{
			get{return GetSetting("ShowUserUserColumn");}
			set{SetSetting("ShowUserUserColumn",value);}
		}
		public static  bool ShowUserSessionIDColumn
		{
			get{return GetSetting("ShowUserSessionIDColumn");}
			set{SetSetting("ShowUserSessionIDColumn",value);}
		}
		public static  bool ShowUserStateColumn
		{
			get{return GetSetting("ShowUserStateColumn");}
			set{SetSetting("ShowUserStateColumn",value);}
		}
		public static  bool ShowUserIdleTimeColumn
		{
			get{return GetSetting("ShowUserIdleTimeColumn");}
			set{SetSetting("ShowUserIdleTimeColumn",value);}
		}
		public static  bool ShowUserLogonTimeColumn
		{
			get{return GetSetting("ShowUserLogonTimeColumn");}
			set{SetSetting("ShowUserLogonTimeColumn",value);}
		}

		// SESSION

		public static  bool ShowSessionServeurColumn
		{
			// The key string passed here is the one that has to appear in the .config file.
			// Renaming the property does not rename the key, and renaming the key string without
			// changing the file makes the getter return false and the setter throw.
			get{return GetSetting("ShowSessionServeurColumn");}
			set{SetSetting("ShowSessionServeurColumn",value);}
		}

		public static  bool ShowSessionUserColumn
		{
			get{return GetSetting("ShowSessionUserColumn");}
			set{SetSetting("ShowSessionUserColumn",value);}
		}
		public static  bool ShowSessionIDColumn
		{
			get{return GetSetting("ShowSessionIDColumn");}
			set{SetSetting("ShowSessionIDColumn",value);}
		}
		public static  bool ShowSessionStateColumn
		{
			get{return GetSetting("ShowSessionStateColumn");}
			set{SetSetting("ShowSessionStateColumn",value);}
		}
		public static  bool ShowSessionClientNameColumn
		{
			get{return GetSetting("ShowSessionClientNameColumn");}
			set{SetSetting("ShowSessionClientNameColumn",value);}
		}
		public static  bool ShowSessionIdleTimeColumn
		{
			get{return GetSetting("ShowSessionIdleTimeColumn");}
			set{SetSetting("ShowSessionIdleTimeColumn",value);}
		}
		public static  bool ShowSessionLogonTimeColumn
		{
			get{return GetSetting("ShowSessionLogonTimeColumn");}
			set{SetSetting("ShowSessionLogonTimeColumn",value);}
		}
		public static  bool ShowSessionRemoteAddressColumn
		{
			get{return GetSetting("ShowSessionRemoteAddressColumn");}
			set{SetSetting("ShowSessionRemoteAddressColumn",value);}
		}
		public static  bool ShowSessionIncomingBytesColumn
		{
			get{return GetSetting("ShowSessionIncomingBytesColumn");}
			set{SetSetting("ShowSessionIncomingBytesColumn",value);}
		}
		public static  bool ShowSessionOutgoingBytesColumn
		{
			get{return GetSetting("ShowSessionOutgoingBytesColumn");}
			set{SetSetting("ShowSessionOutgoingBytesColumn",value);}
		}
		public static  bool ShowSessionCompressionRationColumn
		{
			get{return GetSetting("ShowSessionCompressionRationColumn");}
			set{SetSetting("ShowSessionCompressionRationColumn",value);}
		}
		public static  bool ShowSessionHorizontalResolutionColumn
		{
			get{return GetSetting("ShowSessionHorizontalResolutionColumn");}
			set{SetSetting("ShowSessionHorizontalResolutionColumn",value);}
		}
		public static  bool ShowSessionVerticalResolutionColumn
		{
			get{return GetSetting("ShowSessionVerticalResolutionColumn");}
			set{SetSetting("ShowSessionVerticalResolutionColumn",value);}
		}
		public static  bool ShowSessionBitsPerPixelColumn
		{
			get{return GetSetting("ShowSessionBitsPerPixelColumn");}
			set{SetSetting("ShowSessionBitsPerPixelColumn",value);}
		}
		public static  bool ShowSessionClientBuildNumberColumn
		{
			get{return GetSetting("ShowSessionClientBuildNumberColumn");}
			set{SetSetting("ShowSessionClientBuildNumberColumn",value);}
		}
		
		// PROCCES
		public static  bool ShowProcessServeurColumn
		{
			// For the process columns, as for the others, a value the user has never changed reads
			// as whatever the shipped .config file holds, or as false if the entry is absent.
			get{return GetSetting("ShowProcessServeurColumn");}
			set{SetSetting("ShowProcessServeurColumn",value);}
		}
		public static  bool ShowProcessUserColumn
		{
			get{return GetSetting("ShowProcessUserColumn");}
			set{SetSetting("ShowProcessUserColumn",value);}
		}
		public static  bool ShowProcessSessionIDColumn
		{
			get{return GetSetting("ShowProcessSessionIDColumn");}
			set{SetSetting("ShowProcessSessionIDColumn",value);}
		}
		public static  bool ShowProcessProcessIDColumn
		{
			get{return GetSetting("ShowProcessProcessIDColumn");}
			set{SetSetting("ShowProcessProcessIDColumn",value);}
		}
		public static  bool ShowProcessImageColumn
		{
			get{return GetSetting("ShowProcessImageColumn");}
			set{SetSetting("ShowProcessImageColumn",value);}
		}
		public static  bool ShowProcessWorkingSetSizeColumn
		{
			get{return GetSetting("ShowProcessWorkingSetSizeColumn");}
			set{SetSetting("ShowProcessWorkingSetSizeColumn",value);}
		}
		public static  bool ShowProcessPeakWorkingSetSizeColumn
		{
			get{return GetSetting("ShowProcessPeakWorkingSetSizeColumn");}
			set{SetSetting("ShowProcessPeakWorkingSetSizeColumn",value);}
		}
		public static  bool ShowProcessPageFileUsageColumn
		{
			get{return GetSetting("ShowProcessPageFileUsageColumn");}
			set{SetSetting("ShowProcessPageFileUsageColumn",value);}
		}
		public static  bool ShowProcessPeakPageFileSystemColumn
		{
			get{return GetSetting("ShowProcessPeakPageFileSystemColumn");}
			set{SetSetting("ShowProcessPeakPageFileSystemColumn",value);}
		}
		public static  bool ShowProcessVirtualSizeColumn
		{
			get{return GetSetting("ShowProcessVirtualSizeColumn");}
			set{SetSetting("ShowProcessVirtualSizeColumn",value);}
		}
		public static  bool ShowProcessThreadColumn
		{
			get{return GetSetting("ShowProcessThreadColumn");}
			set{SetSetting("ShowProcessThreadColumn",value);}
		}
		/// <summary>
		/// Last of the column flags. Like all of them, an entry holding text such as "yes" makes
		/// this getter throw FormatException on first read, not fall back to false.
		/// </summary>
		public static  bool ShowProcessObjetsUserColumn
		{
			get{return GetSetting("ShowProcessObjetsUserColumn");}
			set{SetSetting("ShowProcessObjetsUserColumn",value);}
		}

		#endregion

		#region Méthodes

		/// <summary>
		/// Convert.ToBoolean on a missing key gives false, because a null string becomes false.
		/// Text other than "True" or "False" (any case) throws FormatException.
		/// </summary>
		private static bool GetSetting(string SettingName)
		{
			// Example: a stored "true" or "TRUE" gives true, an absent key gives false, and "1"
			// throws.
			return Convert.ToBoolean(ReadSetting(SettingName));
		}

		/// <summary>
		/// Read from the exe's .config file itself: under Mono, RefreshSection leaves
		/// ConfigurationManager.AppSettings with the values it first read. Null for a missing key.
		/// </summary>
		private static string ReadSetting(string SettingName)
		{
			// ConfigurationUserLevel.None selects the application-level file next to the exe, not
			// a per-user file. The Settings indexer gives null for an absent key, and the next
			// line turns that into a null result.
			KeyValueConfigurationElement setting = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[SettingName];
			return setting == null ? null : setting.Value;
		}

		/// <summary>
		/// The key must already exist in appSettings: the indexer returns null for an unknown key,
		/// and setting its Value throws. Values are saved as "True" or "False".
		/// </summary>
		private static void SetSetting(string SettingName, bool value)
		{
			Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			// Only the changed entry is written to the exe's .config file. The write needs
			// permission to change that file.
			config.AppSettings.Settings[SettingName].Value = value.ToString();
			config.Save(ConfigurationSaveMode.Modified);
			// Without this refresh, ConfigurationManager.AppSettings would keep returning the
			// cached value until the program restarts.
			ConfigurationManager.RefreshSection("appSettings");
		}

		private static BaseUnit GetUnitSetting(string SettingName)
		{
			// The match is exact and case-sensitive. "Megabyte" gives BaseUnit.Megabyte, but
			// "megabyte", an empty value or a null from a missing key all fall through to the
			// default.
			switch (ReadSetting(SettingName))
			{
				case "Byte" : return BaseUnit.Byte;
				case "Kilobyte" : return BaseUnit.Kilobyte;
				case "Megabyte" : return BaseUnit.Megabyte;
				case "Gigabyte" : return BaseUnit.Gigabyte;
				case "Terabyte" : return BaseUnit.Terabyte;
				// Kilobyte is the default both for an unrecognised name and for a missing
				// "BaseUnit" entry.
				default : return BaseUnit.Kilobyte;
			}
		}

		/// <summary>
		/// Same write sequence as SetSetting, but it stores value.ToString(). For a named member
		/// such as BaseUnit.Gigabyte that is "Gigabyte", which GetUnitSetting maps back. A number
		/// cast to BaseUnit that has no name is stored as its digits, which GetUnitSetting reads
		/// back as Kilobyte.
		/// </summary>
		private static void SetUnitSetting(string SettingName, BaseUnit value)
		{
			Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			config.AppSettings.Settings[SettingName].Value = value.ToString();
			config.Save(ConfigurationSaveMode.Modified);
			// Refreshing here lets later reads through ConfigurationManager.AppSettings see the
			// new unit name. ReadSetting itself reopens the file on each call, so it already sees
			// the new name.
			ConfigurationManager.RefreshSection("appSettings");
		}
		#endregion
	}
}
