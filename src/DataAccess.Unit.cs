using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.VisualBasic;
using Newtonsoft.Json;

// The jobs that talk to the unit over SerialLink. Each command is a 9-character string that
// the unit takes with '.'; a file name follows, ended by ".XML"; the unit answers '#' when done.
public static partial class DataAccess
{
    private const string EntriesFileName = "ENTRIES.JSON";
    private const string ConfigFileName = "CONFIG.JSON";

    private static bool SendCommand(string command)
    {
        SerialLink.readIndex = SerialLink.writeIndex;
        SerialLink.WritePort(command);
        byte answer = 0xff;
        SerialLink.ReadByte(ref answer);
        return answer == 46;
    }

    private static bool SendName(string command, string name, bool errmsg)
    {
        if (!SendCommand(command))
        {
            if (errmsg)
            {
                Interaction.MsgBox("Remote unit not responding", MsgBoxStyle.OkOnly, "Error!");
            }
            return false;
        }
        SerialLink.WritePort(name + ".XML");
        return true;
    }

    private static bool AwaitDone(bool errmsg)
    {
        byte answer = 0xff;
        SerialLink.ReadByte(ref answer);
        if (answer != 35 && errmsg)
        {
            Interaction.MsgBox("Remote File (" + answer.ToString("x"), MsgBoxStyle.OkOnly, "Error!");
        }
        return answer == 35;
    }

    private static string ReadText(int length)
    {
        StringBuilder text = new StringBuilder();
        byte value = 0;
        while (text.Length < length && SerialLink.ReadByte(ref value))
        {
            text.Append((char)value);
        }
        return text.ToString();
    }

    public static bool IsProcessRunning()
    {
        return SendCommand("0a0e06c00");
    }

    public static int ReadFileList(ref string[] names)
    {
        List<string> list = new List<string>();
        if (SendCommand("0a0e06c10"))
        {
            StringBuilder name = new StringBuilder();
            byte value = 0;
            while (SerialLink.ReadByte(ref value) && !(value == 35 && name.Length == 0))
            {
                if (value == 10)
                {
                    list.Add(name.ToString());
                    name.Clear();
                }
                else
                {
                    name.Append((char)value);
                }
            }
        }
        names = list.ToArray();
        return names.Length;
    }

    public static bool DownloadImage(string name, bool errmsg)
    {
        if (!SendName("0a0e06c30", name, errmsg) || !AwaitDone(errmsg))
        {
            return false;
        }
        int length = Convert.ToInt32(ReadText(8), 16);
        byte[] buffer = new byte[length + 1];
        int count = 0;
        while (count < length && SerialLink.ReadByte(ref buffer[count]))
        {
            count++;
        }
        if (count < length)
        {
            if (errmsg)
            {
                Interaction.MsgBox("Remote unit not responding", MsgBoxStyle.OkOnly, "Error!");
            }
            return false;
        }
        FileBuffer = buffer;
        FileLength = length;
        return true;
    }

    private static bool WriteUnitFile(string name, byte[] data, long length, bool errmsg)
    {
        if (!SendName("0a0e06c40", name, errmsg))
        {
            return false;
        }
        StringBuilder text = new StringBuilder(length.ToString("x8"));
        for (long i = 0; i < length; i++)
        {
            text.Append((char)data[i]);
        }
        SerialLink.WritePort(text.ToString());
        return AwaitDone(errmsg);
    }

    public static bool UploadImage(string name, bool errmsg)
    {
        return WriteUnitFile(name, FileBuffer, FileLength, errmsg);
    }

    public static void UpdateLocalTime()
    {
        if (SendCommand("0a0e06c50"))
        {
            SerialLink.WritePort(DateTime.Now.ToString("yyyyMMddHHmmss"));
            AwaitDone(false);
        }
    }

    // Reads the unit's configuration and entries table; with no unit, the table is empty.
    public static void ReadUnitTables()
    {
        Entries = new DatabaseRecord[0];
        if (!IsProcessRunning())
        {
            return;
        }
        if (DownloadImage(ConfigFileName, false))
        {
            Device = JsonConvert.DeserializeObject<AppConfig>(Encoding.UTF8.GetString(FileBuffer, 0, (int)FileLength));
        }
        if (DownloadImage(EntriesFileName, false))
        {
            Entries = JsonConvert.DeserializeObject<DatabaseRecord[]>(Encoding.UTF8.GetString(FileBuffer, 0, (int)FileLength)) ?? Entries;
        }
        FileBuffer = new byte[2];
    }

    public static void SendEntriesTable()
    {
        byte[] table = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Entries));
        WriteUnitFile(EntriesFileName, table, table.Length, true);
    }

    public static void UpsertEntry(DatabaseRecord record)
    {
        int index = Array.FindIndex(Entries, entry => entry.Database == record.Database);
        if (index < 0)
        {
            Array.Resize(ref Entries, Entries.Length + 1);
            index = Entries.Length - 1;
        }
        Entries[index] = record;
    }

    public static void RemoveRecord(int index)
    {
        List<DatabaseRecord> list = new List<DatabaseRecord>(Entries);
        list.RemoveAt(index);
        Entries = list.ToArray();
    }
}
