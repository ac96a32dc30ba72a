/*
 * Keeps an admin-mode switch in the current user's registry. Enable writes an enabled flag ("1" or
 * "0") and a password as string values under a per-user settings key. IsAdminEnabled reads them
 * back and returns true only when the stored password equals Password and the flag is "1".
 * Registry errors are caught and become a false result.
 */
using System;

namespace GalviTix.Controls
{
	public static class AdminHelper
	{
		/// <summary>
		/// Public and writable, so changing it at runtime changes which stored password
		/// IsAdminEnabled accepts.
		/// </summary>
		public static string Password = "TT2019";
		private const string RegistryPath = @"SOFTWARE\Zenritro RD Instruments\BELTAVEL Toolz\Settings";
		private const string RegistryNode = "Admin";
		private const string RegistryEnabled = "Enabled";
		private const string RegistryPassword = "Password";

		#region Public methods

		public static bool IsAdminEnabled()
		{

			bool enabled = false;
			string isEnabled = null;
			string password = null;

			// A missing key or value leaves both strings null, so admin mode stays off; a read
			// error gives the same result.
			if (GetFromRegistry(ref isEnabled, ref password))
			{
				if (!String.IsNullOrEmpty(password) && !String.IsNullOrEmpty(isEnabled))
				{
					if (password == Password)
					{
						enabled = isEnabled == "1";
					}
				}
			}

			return enabled;
		}

		public static void Enable(bool enable, string password)
		{
			// The two values are written separately, so if the password write fails, the new flag
			// stays in place.
			WriteToRegistry(RegistryEnabled, enable ? "1" : "0");
			WriteToRegistry(RegistryPassword, password);
		}

		#endregion Public methods

		#region Private methods

		private static bool WriteToRegistry(string setting, string key)
		{
			try
			{
				using (Microsoft.Win32.RegistryKey superparent = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegistryPath))
				if (superparent != null)
				{
					using (Microsoft.Win32.RegistryKey parent = superparent.CreateSubKey(RegistryNode))
					if (parent != null)
					{
						// setting is the value name and key is the data, stored as a string.
						parent.SetValue(setting, key);
					}
				}

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static bool GetFromRegistry(ref string enabled, ref string password)
		{
			try
			{
				const bool WRITEABLE = false;
				enabled = null;
				password = null;

				using (Microsoft.Win32.RegistryKey superparent = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegistryPath, WRITEABLE))
				if (superparent != null)
				{
					using (Microsoft.Win32.RegistryKey parent = superparent.OpenSubKey(RegistryNode, WRITEABLE))
					if (parent != null)
					{
						// An empty or missing key still returns true, with both outputs left null.
						if (parent.ValueCount > 0)
						{
							object obj = parent.GetValue(RegistryEnabled);

							if (obj != null)
							{
								enabled = obj.ToString();
							}

							obj = parent.GetValue(RegistryPassword);

							if (obj != null)
							{
								password = obj.ToString();
							}
						}
					}
				}

				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}
		#endregion
	}
}
