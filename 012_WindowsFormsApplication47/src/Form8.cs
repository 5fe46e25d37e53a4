using System;
using System.Windows.Forms;

namespace WindowsFormsApplication47
{
    /// <summary>
    /// The window VitalsPDF_Weekly_12AM reports to (its own files are not in the repo); the
    /// monitor thread calls showMessage with the number of patients it will export.
    /// </summary>
    public class Form8 : Form
    {
        public void showMessage(string message)
        {
            Console.WriteLine(message);
        }
    }
}
