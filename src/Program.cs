using System;
using System.Configuration;
using System.Windows.Forms;

public static class Program
{
    [STAThread]
    public static void Main()
    {
        SerialLink.PortName = ConfigurationManager.AppSettings["SerialDevice"];
        DataAccess.ConnectionString = ConfigurationManager.ConnectionStrings["Database"].ConnectionString;
        DataAccess.InitializeData();
        DataAccess.ReadUnitTables();
        Application.EnableVisualStyles();
        Application.Run(AppHost.Forms.GetMainForm());
    }
}
