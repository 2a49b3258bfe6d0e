/*
 * Reports facts about the current process's environment: the machine name, environment variables,
 * and an OSVersion value derived from Environment.OSVersion. Every method reads fresh from
 * System.Environment, and nothing is cached.
 */
using System;
using System.Collections;

namespace com.drarono.util {
/// <summary>
/// OSUtil 获取系统的相关信息.
/// </summary>


public class OSUtil
	{
		
		public OSUtil()
		{
		}

		public static string GetMachineName()
		{
			return Environment.MachineName;
		}
		public static string GetEnvVariable(string envName)
		{
			try
			{
				// A null or blank name returns null without any lookup, and an unset variable also
				// yields null from Environment.
				if(envName==null || envName.Trim().Length==0) return null;
				return Environment.GetEnvironmentVariable(envName);
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		}
		public static ArrayList GetEnvVarNames()
		{
			ArrayList arrList;
			try
			{
				arrList = new ArrayList();
				foreach (DictionaryEntry de in Environment.GetEnvironmentVariables())
				{
					// Names come in the enumeration order of the returned dictionary and are not
					// sorted.
					arrList.Add(de.Key.ToString());
				}
				return arrList;
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		}
		/// <summary>
		/// ݲ  支持 16位 windows和 windows ProgressScript Level(PPC) 等未知测试，未知支持
		/// </summary>
		/// <returns></returns>
		public static OSVersion GetOSVersion()
		{
			OperatingSystem os = Environment.OSVersion;
			PlatformID pid = os.Platform;
			// The platform picks the family, and then the major and minor version numbers pick the
			// member.
			switch (pid)
			{
				case PlatformID.Win32Windows:
					// Minor versions 0, 10 and 90 map to 95, 98 and ME, and any other Win32Windows
					// version falls back to Windows95.
					if (os.Version.Major>=4)
					{
						
						switch(os.Version.Minor)
						{
							case 0:
								return OSVersion.Windows95;
							case 10:
								return OSVersion.Windows98;
							case 90:
								return OSVersion.WindowsME;
						}
					}
					return OSVersion.Windows95 ;
				case PlatformID.Win32NT:
					switch(os.Version.Major)
					{
						case 3:
							switch(os.Version.Minor)
							{
								case 0:
									return OSVersion.WindowsNT3;
								case 1:
									return OSVersion.WindowsNT31;
								case 5:
									return OSVersion.WindowsNT35;
								case 51:
									return OSVersion.WindowsNT351;
							}
							break;
						case 4:
							if(os.Version.Minor==0)
							{
								return OSVersion.WindowsNT4;
							}
							break;
						case 5:
							if(os.Version.Minor==0)
							{
								return OSVersion.Windows2000;
							}
							else if(os.Version.Minor==1)
							{
								return OSVersion.WindowsXP;
							}
							break;
						case 6:
							if(os.Version.Minor==0)
							{
								return OSVersion.WindowsVista;
							}
							break;
					}
					// NT versions not listed above, such as 6.1 or 10.0, end here as
					// OSVersion.None.
					return OSVersion.None;
				case PlatformID.Win32S:
					return OSVersion.Win32s;
					
				default:
					return OSVersion.None;
			}
		}
	}
}
