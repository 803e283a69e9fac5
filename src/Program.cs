/*
 * Reads the "M_CHECKMETHOD" connection string into MainForm.con, which every query of the form
 * uses, then runs the form; con must be set before Run.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace M_CHECKMETHOD
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            //Mono 的输入法支持在输入时崩溃，关闭它
            Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
            MainForm.con = new SqlConnection(ConfigurationManager.ConnectionStrings["M_CHECKMETHOD"].ConnectionString);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
