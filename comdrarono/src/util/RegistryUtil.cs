/*
 * Wraps the Microsoft.Win32 registry API in static helpers that write, read and delete values and
 * subkeys under five hives: current user, classes root, current config, local machine and users.
 * Each hive gets the same five operations. Every call names a path below the hive plus a value or
 * subkey name, so CurrentUserWrite("Software\\App", "Width", 800) stores the value Width under
 * HKEY_CURRENT_USER\Software\App. Each method opens its own key and works on it, so calls share no
 * state and need no set order.
 */
using Microsoft.Win32;

namespace com.drarono.util {
	/// <summary>
	/// 说明，subkeypath 为注册表下的路径，
	/// subkeypath:->Windows/CurrentVersion/Run
	/// while key be the ValueName of the registry.
	/// </summary>


public class RegistryUtil
	{
		/// <summary>
		/// Nothing is set up here; every member is static and is called through the class name.
		/// </summary>
		public RegistryUtil()
		{
		}

		/// <summary>
		/// CreateSubKey opens the key if present or creates it, so writes never fail for a missing
		/// path.
		/// </summary>
		public static void CurrentUserWrite(string subkeypath,string key,object keyvalue)
		{
			RegistryKey regKey = Registry.CurrentUser.CreateSubKey(subkeypath);
			// SetValue picks the stored kind from the object's type, so an int is stored as a
			// DWORD and a string as a string value.
			regKey.SetValue(key,keyvalue);
			// Closing releases the handle opened above.
			regKey.Close();
		}
		public static object CurrentUserGet(string subkeypath,string key)
		{
			object ovalue = null;
			// OpenSubKey returns null when the path does not exist, and then null is
			// returned.
			RegistryKey regKey = Registry.CurrentUser.OpenSubKey(subkeypath,false);
			if (regKey == null) return null;
			// GetValue gives null when the value name is absent, so callers get null both for a
			// missing path and for a missing value and cannot tell the two apart.
			ovalue = regKey.GetValue(key);
			regKey.Close();
			return ovalue;
		}
		public static void CurrentUserDeleteValue(string subkeypath,string key)
		{
			// The key is opened writable because deleting needs write access. The path must
			// already exist, since the opened key is used without a null check.
			RegistryKey regKey = Registry.CurrentUser.OpenSubKey(subkeypath,true);
			// DeleteValue throws if the value does not exist.
			regKey.DeleteValue(key);
			regKey.Close();
		}
		
		public static void CurrentUserDeleteSubKey(string subkeypath,string key)
		{
			// Here key names a direct child of subkeypath; for example ("Software\\App", "Cache")
			// removes Software\App\Cache.
			RegistryKey regKey = Registry.CurrentUser.OpenSubKey(subkeypath,true);
			// DeleteSubKey throws if the subkey still has children; use the tree variant for
			// those.
			regKey.DeleteSubKey(key);
			regKey.Close();
		}
		/// <summary>
		/// Unlike the two delete methods above, this one takes only a path and deletes it from the
		/// hive root, so the named key itself is removed, not a child of it.
		/// </summary>
		public static void CurrentUserDeleteSubKeyTree(string subkeypath)
		{
			// Removes the key and everything below it under the current user hive.
			Registry.CurrentUser.DeleteSubKeyTree(subkeypath);
		}


		/// <summary>
		/// The same write, read and delete pattern repeats for each hive below.
		/// </summary>
		public static void ClassesRootWrite(string subkeypath,string key,object keyvalue)
		{
			RegistryKey regKey = Registry.ClassesRoot.CreateSubKey(subkeypath);
			regKey.SetValue(key,keyvalue);
			regKey.Close();
		}
		public static object ClassesRootGet(string subkeypath,string key)
		{
			object ovalue = null;
			// Passing false opens the key read-only, so this read asks for no write access to the
			// key.
			RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(subkeypath,false);
			if (regKey == null) return null;
			ovalue = regKey.GetValue(key);
			regKey.Close();
			return ovalue;
		}
		public static void ClassesRootDeleteValue(string subkeypath,string key)
		{
			RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(subkeypath,true);
			regKey.DeleteValue(key);
			regKey.Close();
		}
		
		public static void ClassesRootDeleteSubKey(string subkeypath,string key)
		{
			RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(subkeypath,true);
			regKey.DeleteSubKey(key);
			regKey.Close();
		}
		public static void ClassesRootDeleteSubKeyTree(string subkeypath)
		{
			Registry.ClassesRoot.DeleteSubKeyTree(subkeypath);
		}


		public static void CurrentConfigWrite(string subkeypath,string key,object keyvalue)
		{
			RegistryKey regKey = Registry.CurrentConfig.CreateSubKey(subkeypath);
			regKey.SetValue(key,keyvalue);
			regKey.Close();
		}
		public static object CurrentConfigGet(string subkeypath,string key)
		{
			object ovalue = null;
			RegistryKey regKey = Registry.CurrentConfig.OpenSubKey(subkeypath,false);
			if (regKey == null) return null;
			ovalue = regKey.GetValue(key);
			regKey.Close();
			return ovalue;
		}
		public static void CurrentConfigDeleteValue(string subkeypath,string key)
		{
			RegistryKey regKey = Registry.CurrentConfig.OpenSubKey(subkeypath,true);
			regKey.DeleteValue(key);
			regKey.Close();
		}
		
		public static void CurrentConfigDeleteSubKey(string subkeypath,string key)
		{
			RegistryKey regKey = Registry.CurrentConfig.OpenSubKey(subkeypath,true);
			regKey.DeleteSubKey(key);
			regKey.Close();
		}
		public static void CurrentConfigDeleteSubKeyTree(string subkeypath)
		{
			Registry.CurrentConfig.DeleteSubKeyTree(subkeypath);
		}


		/// <summary>
		/// Writing under the local machine hive normally needs administrative rights or the call
		/// throws.
		/// </summary>
		public static void LocalMachineWrite(string subkeypath,string key,object keyvalue)
		{
			RegistryKey regKey = Registry.LocalMachine.CreateSubKey(subkeypath);
			regKey.SetValue(key,keyvalue);
			regKey.Close();
		}
		public static object LocalMachineGet(string subkeypath,string key)
		{
			object ovalue = null;
			RegistryKey regKey = Registry.LocalMachine.OpenSubKey(subkeypath,false);
			if (regKey == null) return null;
			ovalue = regKey.GetValue(key);
			regKey.Close();
			return ovalue;
		}
		public static void LocalMachineDeleteValue(string subkeypath,string key)
		{
			RegistryKey regKey = Registry.LocalMachine.OpenSubKey(subkeypath,true);
			regKey.DeleteValue(key);
			regKey.Close();
		}
		
		public static void LocalMachineDeleteSubKey(string subkeypath,string key)
		{
			RegistryKey regKey = Registry.LocalMachine.OpenSubKey(subkeypath,true);
			regKey.DeleteSubKey(key);
			regKey.Close();
		}
		public static void LocalMachineDeleteSubKeyTree(string subkeypath)
		{
			Registry.LocalMachine.DeleteSubKeyTree(subkeypath);
		}


		public static void UsersWrite(string subkeypath,string key,object keyvalue)
		{
			// The top level of this hive holds one key per loaded user profile, so paths here
			// start with such a profile's key name.
			RegistryKey regKey = Registry.Users.CreateSubKey(subkeypath);
			regKey.SetValue(key,keyvalue);
			regKey.Close();
		}
		public static object UsersGet(string subkeypath,string key)
		{
			object ovalue = null;
			RegistryKey regKey = Registry.Users.OpenSubKey(subkeypath,false);
			if (regKey == null) return null;
			ovalue = regKey.GetValue(key);
			regKey.Close();
			return ovalue;
		}
		public static void UsersDeleteValue(string subkeypath,string key)
		{
			RegistryKey regKey = Registry.Users.OpenSubKey(subkeypath,true);
			regKey.DeleteValue(key);
			regKey.Close();
		}
		
		public static void UsersDeleteSubKey(string subkeypath,string key)
		{
			RegistryKey regKey = Registry.Users.OpenSubKey(subkeypath,true);
			regKey.DeleteSubKey(key);
			regKey.Close();
		}
		public static void UsersDeleteSubKeyTree(string subkeypath)
		{
			// Removes the whole branch in one call, children included, which the subkey delete
			// above would refuse to do.
			Registry.Users.DeleteSubKeyTree(subkeypath);
		}
	}
}
