/*
 * Reads string values from a Windows INI file through the kernel32 profile-string functions. The
 * public constructor fixes one path for the public ReadString, while the private members take the
 * path on each call. GetSections and GetContents ask the API for zero-separated name lists and
 * split them with GetStringsFromBuffer. For a section's keys, GetStringsFromBuffer calls the
 * private ReadString once per key to build a SortedList from key to value.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace com.drarono.util {


public class INIUtil
{
		private string mstrINIFileFullFile;

		[DllImport("kernel32",EntryPoint="WritePrivateProfileString")]
		private static extern bool WritePrivateProfileString(string section, string key, string val, string filePath);
		[DllImport("kernel32",EntryPoint="GetPrivateProfileString")]
		private static extern int GetPrivateProfileString(string section, string key, string def, byte[] retVal, int size, string filePath);

		public INIUtil(string iniFileFullPath)
		{
			this.mstrINIFileFullFile = iniFileFullPath;
		}
		
		public string ReadString(string strSection, string strKey)
		{
		    string strDefaultValue = null;
			// The size passed to the API is GetUpperBound(0), which is 65534, one less than the
			// array length.
			byte[] tempValue = new byte[65535];

			// The byte[] buffer binds to the ANSI form of the API, so i counts the bytes copied
			// without the terminator; a missing key with the null default gives 0 and so an empty
			// string.
			int i = GetPrivateProfileString(strSection, strKey, strDefaultValue, tempValue, tempValue.GetUpperBound(0), this.mstrINIFileFullFile);
			string strRetValue =System.Text.Encoding.GetEncoding(932).GetString(tempValue,0,i);
			return strRetValue;
		}
		private ArrayList GetSections(string strFilePath)
		{
			FileInfo file = new FileInfo(strFilePath);
			if (file.Exists==false)
			{
				throw new ApplicationException("Ini File is invalid");
			}
			ArrayList arrList = new ArrayList();
			byte[] buffer = new byte[16384];
			// A null section and key make the API list every section name, each ended by a zero
			// byte; GetContents passes a null key only, which lists the keys of strSection
			// instead.
			int bufferLen = GetPrivateProfileString(null, null, null, buffer, buffer.GetUpperBound(0), file.FullName);
			GetStringsFromBuffer(buffer, bufferLen,arrList);
			if (arrList==null || arrList.Count < 0)
				return null;
			return arrList;
		}
		private SortedList GetContents(string strFilePath,string strSection)
		{
			FileInfo file = new FileInfo(strFilePath);
			if (file.Exists==false)
			{
				throw new ApplicationException("Ini File is invalid");
			}
			SortedList list = new SortedList();
			byte[] buffer = new byte[16384];
			int bufferLen = GetPrivateProfileString(strSection, null, null, buffer, buffer.GetUpperBound(0), file.FullName);
			GetStringsFromBuffer(buffer, bufferLen,file.FullName,strSection,list);
			if (list==null || list.Count < 0)
				return null;
			return list;
		}



		private string ReadString(string strFilePath,string strSection,string strKey,string strDefault)
		{
            byte[] tempValue = new byte[65535];

			int i = GetPrivateProfileString(strSection, strKey, strDefault, tempValue, tempValue.GetUpperBound(0), strFilePath);
			string strRetValue =System.Text.Encoding.GetEncoding(932).GetString(tempValue,0,i);
			return strRetValue;
		}
		/// <summary>
		/// Splits the first bufLen bytes at zero bytes, skipping empty runs, and drops a run that
		/// has no zero after it inside bufLen. Example: the bytes 'a','b',0,'c','d',0 with bufLen 6
		/// give 'ab' at i=2 and then 'cd' at i=5.
		/// </summary>
		private void GetStringsFromBuffer(byte[] Buffer, int bufLen,ArrayList lstContents)
		{
			lstContents.Clear();
			if (bufLen!=0)
			{
				int start = 0;
				for (int i = 0; i < bufLen; i++)
				{
					if ((Buffer[i]==0)&&((i-start)>0))
					{
						// Names are decoded with GetEncoding(0), while the values read by
						// ReadString are decoded with code page 932.
						String s = System.Text.Encoding.GetEncoding(0).GetString(Buffer,start,i-start);
						lstContents.Add(s);
						start = i + 1;
					}
				}
			}
		}
		private void GetStringsFromBuffer(byte[] Buffer, int bufLen,string strFilePath,string strSection,SortedList sltContents)
		{
			sltContents.Clear();
			if (bufLen!=0)
			{
				int start = 0;
				for (int i = 0; i < bufLen; i++)
				{
					if ((Buffer[i]==0)&&((i-start)>0))
					{
						String s = System.Text.Encoding.GetEncoding(0).GetString(Buffer,start,i-start);
						// Each key costs one more API call to read its value, and SortedList.Add
						// throws ArgumentException if a key name repeats.
						sltContents.Add(s,this.ReadString(strFilePath,strSection,s,null));
						start = i + 1;
					}
				}
			}
		}
	}
}
