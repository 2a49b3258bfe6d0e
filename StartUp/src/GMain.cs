/*
 * Entry point that passes its command-line arguments to DraroNo.GMain.Main.
 */
using DraroNo;
using System;

namespace StartUp
{
    public class GMain
    {
        /// <summary>
        /// Runs the main thread in a single-threaded COM apartment.
        /// </summary>
        [STAThread]
        static public void Main(String[] argv)
        {
            DraroNo.GMain.Main(argv);
        }
    }
}
