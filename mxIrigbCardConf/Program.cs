/*
 * Starts the IRIG-B card configuration form on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace mxIrigbCardConf
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FormMxIrigbConfig());
        }
    }
}
