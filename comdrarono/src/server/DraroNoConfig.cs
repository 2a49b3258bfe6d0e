/*
 * Holds one shared directory and four file names, and builds each full path by joining the two
 * when it is read. DirPath stores the directory after FileUtil.convertFilePath converts it. Each
 * nested class keeps its own file name, exposed raw by FileName and joined to the directory by
 * Path.
 */
using System;
using com.drarono.util;

namespace com.drarono.server
{
    internal class DraroNoConfig
	{
        /// <summary>
        /// Read by every nested Path getter at call time, so changing it later changes every path
        /// returned afterwards.
        /// </summary>
        private static System.String stDirPath = "";

        public static System.String DirPath
        {
            set
            {
                stDirPath = com.drarono.util.FileUtil.convertFilePath(value);
            }

            get
            {
                return stDirPath;
            }
        }

        public class Server
        {
            private static System.String stPath = "";

            /// <summary>
            /// The name as set, without the directory.
            /// </summary>
            public static System.String FileName
            {
                get
                {
                    return stPath;
                }
            }

            /// <summary>
            /// Returns "" for a null, empty or whitespace-only name; otherwise concatenates
            /// directory and name with nothing between, so a stored directory "conf/" and name
            /// "server.xml" give "conf/server.xml".
            /// </summary>
            public static System.String Path
            {
                set
                {
                    stPath = value;
                }

                get
                {
                    if (stPath == null || stPath.Trim().Length == 0)
                        return "";
                    else
                        return stDirPath + stPath;
                }
            }
        }

        /// <summary>
        /// Same rules as Server, with its own file name joined to the shared directory.
        /// </summary>
        public class Page
        {
            private static System.String stPath = "";

            public static System.String FileName
            {
                get
                {
                    return stPath;
                }
            }

            public static System.String Path
            {
                set
                {
                    stPath = value;
                }

                get
                {
                    if (stPath == null || stPath.Trim().Length == 0)
                        return "";
                    else
                        return stDirPath + stPath;
                }
            }
        }

        /// <summary>
        /// Same rules as Server, with its own file name joined to the shared directory.
        /// </summary>
        public class Log
        {
            private static System.String stPath = "";

            public static System.String FileName
            {
                get
                {
                    return stPath;
                }
            }

            public static System.String Path
            {
                set
                {
                    stPath = value;
                }

                get
                {
                    if (stPath == null || stPath.Trim().Length == 0)
                        return "";
                    else
                        return stDirPath + stPath;
                }
            }
        }

        /// <summary>
        /// Same rules as Server, with its own file name joined to the shared directory.
        /// </summary>
        public class CustomXML
        {
            private static System.String stPath = "";

            public static System.String FileName
            {
                get
                {
                    return stPath;
                }
            }

            public static System.String Path
            {
                set
                {
                    stPath = value;
                }

                get
                {
                    if (stPath == null || stPath.Trim().Length == 0)
                        return "";
                    else
                        return stDirPath + stPath;
                }
            }
        }
	}
}
