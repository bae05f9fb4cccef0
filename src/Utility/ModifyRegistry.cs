/*
 * Reads and writes named values under one fixed key of the current user's registry. Read gives
 * null when the key or value is missing, and Write creates the key if needed.
 */
using Microsoft.Win32;

namespace Utility.ModifyRegistry
{
	public class ModifyRegistry
	{
		private const string sClave = "Software\\OftaCon";

		public string Read(string KeyName)
		{
			using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(sClave))
			{
				return rk == null ? null : (string)rk.GetValue(KeyName);
			}
		}

		public void Write(string KeyName, object Value)
		{
			using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(sClave))
			{
				rk.SetValue(KeyName, Value);
			}
		}
	}
}
