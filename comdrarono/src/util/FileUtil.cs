using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace com.drarono.util {
  /// <summary>
  /// file utility functions 
  /// </summary>
  public class FileUtil {
    /// <summary>
    /// convert filePath folder name by slash
    /// </summary>
    /// <param name="filePath">file path</param>
    /// <param name="slash">slash slash%backslash</param>
    /// <returns>convert filePath folder name by slash(file name</returns>
    public static string convertFilePath(string filePath, string slash) {
      string returnStr = "";
      if (filePath != null) {
        returnStr = filePath.Trim();
        if (returnStr.Length > 0) {
          // A path that already ends in either slash is left as it is; "C:\a" becomes "C:\a" plus
          // the slash, and an empty or all-space path gives "".
          if (returnStr.Substring(returnStr.Length - 1, 1) != "/" && returnStr.Substring(returnStr.Length - 1, 1) != "\\") {
            returnStr += slash;
          }
        }
      }
      return returnStr;
    }

    /// <summary>
    /// convert filePath folder by default slash
    /// </summary>
    /// <param name="filePath">file path</param>
    /// <returns>folder convert filePath folder name by default slash</returns>
    public static string convertFilePath(string filePath) {
      string returnStr = "";
      if (filePath != null) {
        returnStr = filePath.Trim();
        if (returnStr.Length > 0) {
          if (returnStr.Substring(returnStr.Length - 1, 1) != "/" && returnStr.Substring(returnStr.Length - 1, 1) != "\\") {
            returnStr += "\\";
          }
        }
      }
      return returnStr;
    }
    /// <summary>
    /// get DirectoryInfo
    /// </summary>
    /// <param name="folderName">fold ename</param>
    /// <returns>DirectoryInfo</returns>
    public static DirectoryInfo getDirectoryInfo(string folderName) {
      DirectoryInfo folderInfo = new DirectoryInfo(folderName);
      return folderInfo;
    }

    /// <summary>
    /// get fileInfo
    /// </summary>
    /// <param name="fileName">file name</param>
    /// <returns>FileInfo</returns>
    public static FileInfo getFileInfo(string fileName) {
      try {
        if (fileName == null || fileName.Trim().Length == 0) {
          // A null or blank name throws this error, whose message says the file name is empty.
          throw new Exception("ファイル名は空値です。");
        } else {
          return new FileInfo(fileName);
        }
      } catch (Exception e) {
        throw e;


      }
    }

    /// <summary>
    /// remove readonly attribute for forder
    /// </summary>
    /// <param name="dirInfo">Directory Object</param>

    public static void RemoveReadonlyAttributeForForder(DirectoryInfo dirInfo) {
      if (((dirInfo).Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
        (dirInfo).Attributes = FileAttributes.Normal;
      }

      foreach (FileInfo fi in dirInfo.GetFiles()) {
        if (((fi).Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
          (fi).Attributes = FileAttributes.Normal;
        }
      }

      // Recurses through the whole tree, so a very deep tree can overflow the stack.
      foreach (DirectoryInfo di in dirInfo.GetDirectories()) {
        RemoveReadonlyAttributeForForder(di);
      }
    }
    /// <summary>
    /// remove readonly attribute for file 
    /// </summary>
    /// <param name="fileInfo">file object</param>
    public static void RemoveReadonlyAttributeForFile(FileInfo fileInfo) {
      if (((fileInfo).Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
        (fileInfo).Attributes = FileAttributes.Normal;
      }
    }

    /// <summary>
    /// copy  file
    /// </summary>
    /// <param name="srcFile">source file name with full path</param>
    /// <param name="desFile">destination file name with full path</param>
    public static void copyFile(string srcFile, string desFile) {
      try {
        if ((srcFile != null) && (desFile != null) && (srcFile.Trim().Length != 0) && (desFile.Trim().Length != 0)) {
          string folderName = System.IO.Path.GetDirectoryName(desFile);//Destination Directory
          // The destination folder is created first, because CopyTo throws when it does not exist.
          if (!IsDirExist(folderName)) {//create folder
            createDirectory(folderName);
          }
          FileInfo fileInfo = new FileInfo(srcFile);

          // Overwriting a read-only target throws, so its read-only flag is cleared before the
          // copy.
          if (IsFileExist(desFile)) {//if desFile exists remove its readonly attribute
            RemoveReadonlyAttributeForFile(new FileInfo(desFile));
          }
          fileInfo.CopyTo(desFile, true);
        }
      } catch (Exception e) {
        throw e;
      }
    }

    /// <summary>
    /// delete  file
    /// </summary>
    /// <param name="fileName">file full Path and file Name</param>
    public static void deleteFile(string fileName) {
      try {

        if (fileName != null && fileName.Trim().Length != 0) {
          FileInfo fileInfo = new FileInfo(fileName);
          // FileInfo.Delete does nothing when the file is missing; null or blank names are
          // skipped.
          fileInfo.Delete();
        }
      } catch (Exception e) {
        throw e;
      }
    }
    /// <summary>
    /// move file
    /// </summary>
    /// <param name="srcFile">source file name with full path</param>
    /// <param name="desFile">setination file name with full path</param>
    public static void moveFile(string srcFile, string desFile) {
      try {
        if (srcFile != null && desFile != null && srcFile.Trim().Length != 0 && desFile.Trim().Length != 0) {
          FileInfo fileInfo = new FileInfo(srcFile);
          // MoveTo throws if the destination exists, and unlike copyFile it does not create the
          // destination folder.
          fileInfo.MoveTo(desFile);
        }
      } catch (Exception e) {
        throw e;
      }
    }

    /// <summary>
    /// create  folder
    /// </summary>
    /// <param name="dirName">folder full path</param>
    public static void createDirectory(string dirName) {
      try {
        if (dirName != null && dirName.Trim().Length != 0) {
          Directory.CreateDirectory(dirName);
        }
      } catch (Exception e) {
        throw e;
      }
    }


    /// <summary>
    /// delete folder
    /// </summary>
    /// <param name="dirName">folder full path</param>
    public static void deleteDirectory(string dirName) {
      try {

        if (dirName != null && dirName.Trim().Length != 0) {

          // The recursive delete throws on a read-only file; RemoveReadonlyAttributeForForder can
          // be called first.
          Directory.Delete(dirName, true);
        }
      } catch (Exception e) {
        throw e;
      }
    }


    /// <summary>
    /// delete folder  content
    /// </summary>
    /// <param name="dirName">folder full path</param>
    public static void deleteDirectoryContent(string dirName) {
      try {

        if (dirName != null && dirName.Trim().Length != 0) {

          // Names are read before any delete, and folders are removed before the files.
          ArrayList dirList = getSubDirectories(dirName);
          for (int i = 0; i < dirList.Count; i++) {
            // convertFilePath adds a backslash only when dirName does not already end with a
            // slash.
            deleteDirectory(convertFilePath(dirName) + dirList[i].ToString());
          }

          dirList = getSubFiles(dirName);
          for (int i = 0; i < dirList.Count; i++) {
            deleteFile(convertFilePath(dirName) + dirList[i].ToString());
          }
        }
      } catch (Exception e) {
        throw e;
      }
    }
    /// <summary>
    /// get  folder list
    /// </summary>
    /// <param name="dirName">folder full path</param>
    /// <returns>folder arraylist (folder name only)</returns>
    public static ArrayList getSubDirectories(string dirName) {
      try {
        ArrayList dirlist = new ArrayList();
        if (dirName != null && dirName.Trim().Length != 0) {
          DirectoryInfo dirInfo = new DirectoryInfo(dirName);
          // Only the direct children are listed, by name and not full path; a missing folder
          // throws DirectoryNotFoundException.
          foreach (DirectoryInfo di in dirInfo.GetDirectories()) {
            dirlist.Add(di.Name);
          }
        }
        return dirlist;
      } catch (Exception e) {
        throw e;
      }
    }


    /// <summary>
    /// get file list 
    /// </summary>
    /// <param name="dirName">folder full path</param>
    /// <returns>file arraylist (file name only)</returns>
    public static ArrayList getSubFiles(string dirName) {
      try {
        ArrayList fileList = new ArrayList();
        if (dirName != null && dirName.Trim().Length != 0) {
          DirectoryInfo dirInfo = new DirectoryInfo(dirName);
          foreach (FileInfo fi in dirInfo.GetFiles()) {
            fileList.Add(fi.Name);
          }
        }
        return fileList;
      } catch (Exception e) {
        throw e;
      }
    }

    /// <summary>
    /// check file whether exists 
    /// </summary>
    /// <param name="fileName">file full path</param>
    /// <returns>exists flag</returns>
    public static bool IsFileExist(string fileName) {
      try {
        if (fileName != null && fileName.Trim().Length != 0) {
          FileInfo fileInfo = new FileInfo(fileName);
          // This is false for a folder with the same name, and also false when the path cannot be
          // read.
          return fileInfo.Exists;
        } else {
          return false;
        }
      } catch (Exception e) {
        throw e;
      }
    }

    /// <summary>
    /// check folder whether exists 
    /// </summary>
    /// <param name="dirName">folder full path</param>
    /// <returns>exists flag</returns>
    public static bool IsDirExist(string dirName) {
      try {
        if (dirName != null && dirName.Trim().Length != 0) {
          DirectoryInfo dirInfo = new DirectoryInfo(dirName);
          // This is false for a file with the same name.
          return dirInfo.Exists;
        } else {
          return false;
        }
      } catch (Exception e) {
        throw e;
      }
    }
  }
}
