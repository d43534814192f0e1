/*
 * Keeps a persistent counter in the registry under HKEY_USERS. Each getRegistryKey call reads the
 * stored value, adds one, writes it back and returns the new value as a string. A missing subkey,
 * or any failure while reading, resets the counter to "1".
 */
using System.Data;
using Microsoft.Win32;

namespace OnLineLive.XML
{
	public class ClassRegistry
	{
		private static string SUBKEY = @".DEFAULT\wmpdatakey0001";
		private static string KEYVALUE = "keydefault";
		
		
		public ClassRegistry ()
		{
		}

		public static string getRegistryKey()
		{
			try
			{
				string keyValueTimer = "";
				RegistryKey key = Registry.Users;
				key = key.OpenSubKey(SUBKEY, true);
				if(key != null) //pra pegar o timerkey guardado no registry
				{
					keyValueTimer = key.GetValue(KEYVALUE).ToString();
					// For example, a stored "4" is written back as "5", and "5" is returned.
					int tKeySum = int.Parse(keyValueTimer);
					tKeySum = tKeySum + 1; // adiciona +1 ao valor da key bkp
					setRegistryKey(tKeySum.ToString());
					keyValueTimer = tKeySum.ToString();
				}
				else
				{
					setRegistryKey("1");
					keyValueTimer = "1";
				}
				return (keyValueTimer);
			}
			catch
			{
				// Reached when the value is absent or not an integer. Both the null ToString call
				// and int.Parse throw here.
				setRegistryKey("1");
				return ("1");
			}
		}
		
		public static void setRegistryKey(string keyValueTimer)
		{
			RegistryKey key = Registry.Users;
			// CreateSubKey opens the subkey if it exists, so the first call also creates it.
			key = key.CreateSubKey(SUBKEY);
			key.SetValue(KEYVALUE, keyValueTimer);
		}
	}
}
