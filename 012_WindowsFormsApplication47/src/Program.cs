using System;
using System.Windows.Forms;

namespace WindowsFormsApplication47
{
    static class Program
    {
        /// <summary>
        /// Runs the form named by the first argument (e.g. Form6), Form1 when none is given.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string name = args.Length > 0 ? args[0] : "Form1";
            Application.Run((Form)Activator.CreateInstance(Type.GetType("WindowsFormsApplication47." + name, true)));
        }
    }
}
