using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Newtonsoft.Json;

[Microsoft.VisualBasic.CompilerServices.StandardModule]
public static partial class DataAccess
{
    public static int ChunkCount;
    public static int ProgressValue;
    public static bool IsBusy;
    public static string StatusText;
    public static string ConnectionString;
    public static byte[] FileBuffer;
    public static long FileLength;
    public static double ElapsedSeconds;
    public static bool IsConnected;
    public static bool IsOnline;
    public static string DataDirectory;
    public static DateTime CutoffDate;
    public static DateTime EndTime;
    public static string CurrentUserName;
    public static int ItemLimit;
    public static int BatchSize;
    public static double ProgressRatio;
    private static Label StatusLabel;

    public static DatabaseRecord[] Entries;
    public static CodeMap CodeTable;
    public static ReleaseInfo CurrentUser;
    public static QueueItem PendingQueue;
    public static LicenseRecord ActiveProfile;
    public static AppConfig Device;
}
