using Microsoft.Win32;

namespace com.drarono.util {
	/// <summary>
	/// 说明，subkeypath 为注册表下的路径，
	/// subkeypath:->Windows/CurrentVersion/Run
	/// while key be the ValueName of the registry.
	/// </summary>


public class RegistryUtil
	{
		public RegistryUtil()
		{
		}

		/// <summary>
		/// CreateSubKey opens the key if present or creates it, so writes never fail for a missing
		/// path.
		/// </summary>
		public static void CurrentUserWrite(string subkeypath,string key,object keyvalue)
		{
			RegistryKey regcu = Registry.CurrentUser.CreateSubKey(subkeypath);
			regcu.SetValue(key,keyvalue);
			regcu.Close();
		}
		public static object CurrentUserGet(string subkeypath,string key)
		{
			object ovalue = null;
			// OpenSubKey returns null when the path does not exist, and then null is
			// returned.
			RegistryKey regcu = Registry.CurrentUser.OpenSubKey(subkeypath,false);
			if (regcu == null) return null;
			ovalue = regcu.GetValue(key);
			regcu.Close();
			return ovalue;
		}
		public static void CurrentUserDeleteValue(string subkeypath,string key)
		{
			RegistryKey regcu = Registry.CurrentUser.OpenSubKey(subkeypath,true);
			// DeleteValue throws if the value does not exist.
			regcu.DeleteValue(key);
			regcu.Close();
		}
		
		public static void CurrentUserDeleteSubKey(string subkeypath,string key)
		{
			RegistryKey regcu = Registry.CurrentUser.OpenSubKey(subkeypath,true);
			// DeleteSubKey throws if the subkey still has children; use the tree variant for
			// those.
			regcu.DeleteSubKey(key);
			regcu.Close();
		}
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
			RegistryKey regcu = Registry.ClassesRoot.CreateSubKey(subkeypath);
			regcu.SetValue(key,keyvalue);
			regcu.Close();
		}
		public static object ClassesRootGet(string subkeypath,string key)
		{
			object ovalue = null;
			RegistryKey regcu = Registry.ClassesRoot.OpenSubKey(subkeypath,false);
			if (regcu == null) return null;
			ovalue = regcu.GetValue(key);
			regcu.Close();
			return ovalue;
		}
		public static void ClassesRootDeleteValue(string subkeypath,string key)
		{
			RegistryKey regcu = Registry.ClassesRoot.OpenSubKey(subkeypath,true);
			regcu.DeleteValue(key);
			regcu.Close();
		}
		
		public static void ClassesRootDeleteSubKey(string subkeypath,string key)
		{
			RegistryKey regcu = Registry.ClassesRoot.OpenSubKey(subkeypath,true);
			regcu.DeleteSubKey(key);
			regcu.Close();
		}
		public static void ClassesRootDeleteSubKeyTree(string subkeypath)
		{
			Registry.ClassesRoot.DeleteSubKeyTree(subkeypath);
		}


		public static void CurrentConfigWrite(string subkeypath,string key,object keyvalue)
		{
			RegistryKey regcu = Registry.CurrentConfig.CreateSubKey(subkeypath);
			regcu.SetValue(key,keyvalue);
			regcu.Close();
		}
		public static object CurrentConfigGet(string subkeypath,string key)
		{
			object ovalue = null;
			RegistryKey regcu = Registry.CurrentConfig.OpenSubKey(subkeypath,false);
			if (regcu == null) return null;
			ovalue = regcu.GetValue(key);
			regcu.Close();
			return ovalue;
		}
		public static void CurrentConfigDeleteValue(string subkeypath,string key)
		{
			RegistryKey regcu = Registry.CurrentConfig.OpenSubKey(subkeypath,true);
			regcu.DeleteValue(key);
			regcu.Close();
		}
		
		public static void CurrentConfigDeleteSubKey(string subkeypath,string key)
		{
			RegistryKey regcu = Registry.CurrentConfig.OpenSubKey(subkeypath,true);
			regcu.DeleteSubKey(key);
			regcu.Close();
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
			RegistryKey regcu = Registry.LocalMachine.CreateSubKey(subkeypath);
			regcu.SetValue(key,keyvalue);
			regcu.Close();
		}
		public static object LocalMachineGet(string subkeypath,string key)
		{
			object ovalue = null;
			RegistryKey regcu = Registry.LocalMachine.OpenSubKey(subkeypath,false);
			if (regcu == null) return null;
			ovalue = regcu.GetValue(key);
			regcu.Close();
			return ovalue;
		}
		public static void LocalMachineDeleteValue(string subkeypath,string key)
		{
			RegistryKey regcu = Registry.LocalMachine.OpenSubKey(subkeypath,true);
			regcu.DeleteValue(key);
			regcu.Close();
		}
		
		public static void LocalMachineDeleteSubKey(string subkeypath,string key)
		{
			RegistryKey regcu = Registry.LocalMachine.OpenSubKey(subkeypath,true);
			regcu.DeleteSubKey(key);
			regcu.Close();
		}
		public static void LocalMachineDeleteSubKeyTree(string subkeypath)
		{
			Registry.LocalMachine.DeleteSubKeyTree(subkeypath);
		}


		public static void UsersWrite(string subkeypath,string key,object keyvalue)
		{
			RegistryKey regcu = Registry.Users.CreateSubKey(subkeypath);
			regcu.SetValue(key,keyvalue);
			regcu.Close();
		}
		public static object UsersGet(string subkeypath,string key)
		{
			object ovalue = null;
			RegistryKey regcu = Registry.Users.OpenSubKey(subkeypath,false);
			if (regcu == null) return null;
			ovalue = regcu.GetValue(key);
			regcu.Close();
			return ovalue;
		}
		public static void UsersDeleteValue(string subkeypath,string key)
		{
			RegistryKey regcu = Registry.Users.OpenSubKey(subkeypath,true);
			regcu.DeleteValue(key);
			regcu.Close();
		}
		
		public static void UsersDeleteSubKey(string subkeypath,string key)
		{
			RegistryKey regcu = Registry.Users.OpenSubKey(subkeypath,true);
			regcu.DeleteSubKey(key);
			regcu.Close();
		}
		public static void UsersDeleteSubKeyTree(string subkeypath)
		{
			Registry.Users.DeleteSubKeyTree(subkeypath);
		}
	}
}
