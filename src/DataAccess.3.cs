using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.CompilerServices;

public static partial class DataAccess
{
    public static bool SyncPackage(string record_id, string description, string indica)
    {
        byte[] buffer2 = null;
        SqlDataReader reader;
        string[] strArray;
        int i;
        string cmd_txt;
        SqlCommand cmd;
        SqlConnection dbconn = new SqlConnection(ConnectionString);
        int offset;
        string record_name;
        int[] delete_list = new int[0x65];
        int delete_ctr;
        bool OBSOLETE;
        int bytes_read;
        bool shift_down;
        int length;
        string permission;
        string oldName;
        bool FilesRestored = false;
        string name_pattern;
        delete_ctr = 0;
        shift_down = false;
        try
        {
            dbconn.Open();
        }
        catch (Exception exception1)
        {
            ProjectData.SetProjectError(exception1);
            Interaction.MsgBox("Unable to Connect to Database", MsgBoxStyle.OkOnly, "Error!");
            ProjectData.ClearProjectError();
        }
        if (dbconn.State == ConnectionState.Open)
        {
            if ((Strings.InStr(record_id, "GRID", CompareMethod.Binary) > 1)
                | (Strings.InStr(record_id, "SCREENS", CompareMethod.Binary) > 1))
            {
                if (record_id.Length > 13)
                {
                    name_pattern = "%" + Strings.Mid(record_id, 1, 13);
                    for (i = 14; i < record_id.Length; i = checked(i + 1))
                    {
                        name_pattern += Strings.Mid(record_id, i, 1);
                    }
                    name_pattern += "%";
                    cmd_txt = "select  pgm_id,active,description from DIRECTORY where (pgm_name like @pgm_name)  AND (type = 'DATA')  order by sequence" + " SELECT @@RowCount as result";
                }
                else
                {
                    name_pattern = "%" + record_id + "%";
                    cmd_txt = "select  pgm_id,active,description from DIRECTORY where (pgm_name like @pgm_name)  AND (type = 'PROGRAM')  order by sequence" + " SELECT @@RowCount as result";
                }
            }
            else
            {
                if (record_id.Length != 7)
                {
                    dbconn.Close();
                    return FilesRestored;
                }
                name_pattern = "%" + Strings.Mid(record_id, 1, 5) + "%";
                cmd_txt = "select  pgm_id,active,description from DIRECTORY where (pgm_name like @pgm_name)  AND (type = 'DATA')  order by sequence";
            }
            cmd = new SqlCommand(cmd_txt, dbconn);
            AddText(cmd, "@pgm_name", name_pattern);
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                OBSOLETE = false;
                oldName = string.Empty;
                permission = string.Empty;
                record_name = string.Empty;
                if (!reader.IsDBNull(1))
                {
                    permission = reader.GetString(1);
                }
                if (!reader.IsDBNull(2))
                {
                    record_name = reader.GetString(2);
                }
                if (!reader.IsDBNull(2))
                {
                    oldName = reader.GetString(2);
                }
                if (Operators.CompareString(ActiveProfile.Tag, oldName, false) == 0)
                {
                    if (Operators.CompareString(permission, "SYSUP", false) != 0)
                    {
                        if (Operators.CompareString(record_name, record_id, false) == 0)
                        {
                            OBSOLETE = true;
                        }
                    }
                    else
                    {
                        i = Strings.InStr(record_name, "00000000", CompareMethod.Binary);
                        if (i == 0)
                        {
                            if (Operators.CompareString(record_name, record_id, false) == 0)
                            {
                                OBSOLETE = true;
                            }
                        }
                        else if (checked(Operators.CompareString(Strings.Mid(record_name, 1, i - 1), Strings.Mid(record_id, 1, i - 1), false)) == 0)
                        {
                            OBSOLETE = true;
                        }
                    }
                }
                if (OBSOLETE)
                {
                    delete_list[delete_ctr] = reader.GetInt32(0);
                    delete_ctr = checked(delete_ctr + 1);
                }
            }
            if (!reader.IsClosed)
            {
                reader.Close();
            }
            int ctr = 1;
            bool bUpdate;
            string SQL;
            string sFile;
            string sDescription;
            string sModified;
            string sType;
            string PROD;
            string pgm;
            bool RESTORED;
            int last = delete_ctr;
            int j = ctr;
            for (; j <= last; j = checked(j + 1))
            {
                cmd_txt = "DELETE FROM DIRECTORY WHERE (pgm_id = @pgm_id) AND (type = @type)";
                cmd = new SqlCommand(cmd_txt, dbconn);
                AddText(cmd, "@pgm_id", indica);
                AddText(cmd, "@type", delete_list[checked(j - 1)].ToString());
                reader = cmd.ExecuteReader();
                bUpdate = false;
                if (reader.Read())
                {
                    bUpdate = true;
                    if (Operators.CompareString(reader.GetString(0).ToUpper(), "SYSTEM", false) == 0)
                    {
                        reader.Close();
                        continue;
                    }
                }
                if (!reader.IsClosed)
                {
                    reader.Close();
                }
                cmd_txt = "SELECT description, pgm_name, modified, type, sequence, attributes FROM DIRECTORY WHERE (pgm_id = " + Conversions.ToString(delete_list[checked(j - 1)]) + ")";
                cmd = new SqlCommand(cmd_txt, dbconn);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    record_name = reader.GetString(0);
                    sFile = reader.GetString(1);
                    sModified = reader.GetString(2);
                    sDescription = reader.GetString(3);
                    sType = reader.GetString(4);
                    PROD = description;
                    pgm = string.Empty;
                    RESTORED = false;
                    if (!reader.IsDBNull(5) && (Operators.CompareString(reader.GetString(5).ToUpper(), "SYSTEM", false) == 0))
                    {
                        RESTORED = true;
                    }
                    reader.Close();
                    if (((ParseHex(Device.Hash) & 0x400L) != 0L) && !RESTORED)
                    {
                        continue;
                    }
                    cmd_txt = " SELECT pgm_length, versions_dir from VERSIONS where (id = @id)";
                    cmd = new SqlCommand(cmd_txt, dbconn);
                    AddText(cmd, "@id", sType);
                    reader = cmd.ExecuteReader();
                    reader.Read();
                    ProgressValue = 0;
                    length = checked((int)reader.GetBytes(0, 0L, buffer2, 0, 0));
                    ChunkCount = checked((int)Math.Round((double)((((double)length) / 10000.0) + 1.0)));
                    StatusText = "DELETING: " + record_name + "";
                    IsBusy = true;
                    FileBuffer = new byte[checked(length + 1)];
                    offset = 0;
                    bytes_read = checked((int)reader.GetBytes(0, (long)offset, FileBuffer, offset, 0x2710));
                    while (bytes_read > 0)
                    {
                        offset = checked(offset + bytes_read);
                        bytes_read = checked((int)reader.GetBytes(0, (long)offset, FileBuffer, offset, 0x2710));
                        ProgressValue = checked(ProgressValue + 1);
                    }
                    FileLength = offset;
                    reader.Close();
                    if ((FileBuffer[0] == 80) & (FileBuffer[1] == 0x4b))
                    {
                        sFile = ExtractFirstEntry();
                    }
                    ProgressValue = 0;
                    ChunkCount = checked((int)Math.Round((double)((((double)FileLength) / 51200.0) + 1.0)));
                    StatusText = "REMOVING OLD FILES";
                    if (ElapsedSeconds >= 2.0)
                    {
                        SQL = "SYSUP/" + sFile;
                    }
                    else
                    {
                        SQL = sFile;
                    }
                    if (!UploadImage(SQL, true))
                    {
                        FileBuffer = new byte[2];
                        IsBusy = false;
                        dbconn.Close();
                        return FilesRestored;
                    }
                    FilesRestored = true;
                    FileBuffer = new byte[2];
                    IsBusy = false;
                    if (bUpdate)
                    {
                        cmd_txt = "UPDATE DIRECTORY Set versions_dir= '" + delete_list[checked(j - 1)].ToString() + "', PROD = @PROD WHERE     (pgm_id =" + " @row_id)" + " SELECT @@RowCount as result;";
                    }
                    else
                    {
                        cmd_txt = "INSERT INTO [DIRECTORY] (pgm_id, description, pgm_name, modified, versions_dir,PROD) VALUES (" + delete_list[checked(j - 1)].ToString() + ", @PROD, @description, '" + "', @row_id, @PROD)" + " SELECT @@RowCount as result;";
                    }
                    cmd = new SqlCommand(cmd_txt, dbconn);
                    AddText(cmd, "@PROD", indica);
                    AddText(cmd, "@description", description);
                    AddText(cmd, "@row_id", delete_list[checked(j - 1)].ToString());
                    cmd.ExecuteNonQuery();
                    DatabaseRecord record;
                    record.Server = record_name;
                    record.Database = sFile;
                    record.Authentication = FindCode(sModified);
                    record.Login = sDescription;
                    record.Secret = PROD;
                    record.Schema = pgm;
                    UpsertEntry(record);
                    shift_down = true;
                }
            }
            if (shift_down)
            {
                SendEntriesTable();
            }
            dbconn.Close();
        }
        return FilesRestored;
    }

    public static bool SyncDependencies(string SQL)
    {
        byte[] buffer2 = null;
        SqlDataReader reader;
        int localVarChar;
        SqlConnection dbconn = new SqlConnection(ConnectionString);
        int offset;
        SqlCommand cmd;
        string cmd_txt;
        int l;
        string[] strArray;
        string file_name;
        string[] file_list = new string[0x65];
        int bytes_read;
        bool found;
        string[] dir_list = new string[0x65];
        bool RESTORED;
        int length;
        string record_name;
        string pgm;
        bool FilesRestored = false;
        localVarChar = 0;
        found = false;
        try
        {
            dbconn.Open();
        }
        catch (Exception exception1)
        {
            ProjectData.SetProjectError(exception1);
            Interaction.MsgBox("Unable to Connect to Database", MsgBoxStyle.OkOnly, "Error!");
            ProjectData.ClearProjectError();
        }
        if (dbconn.State == ConnectionState.Open)
        {
            cmd_txt = "SELECT * from DIRECTORY WHERE pgm_name = @pgm_name;";
            cmd = new SqlCommand(cmd_txt, dbconn);
            AddText(cmd, "@pgm_name", SQL);
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                if (reader.IsDBNull(2))
                {
                    file_list[localVarChar] = reader.GetString(0);
                    dir_list[localVarChar] = reader.GetString(1);
                    localVarChar = checked(localVarChar + 1);
                    found = true;
                }
                else if (Operators.CompareString(reader.GetString(2).ToUpper(), "SYSTEM", false) != 0)
                {
                    file_list[localVarChar] = reader.GetString(0);
                    dir_list[localVarChar] = reader.GetString(1);
                    localVarChar = checked(localVarChar + 1);
                    found = true;
                }
            }
            if (!reader.IsClosed)
            {
                reader.Close();
            }
            if (found)
            {
                int first = 1;
                string strString;
                string modified;
                string description;
                string PROD;
                string dir_name;
                int last = localVarChar;
                l = first;
                for (; l <= last; l = checked(l + 1))
                {
                    cmd_txt = "SELECT * from DIRECTORY WHERE [pgm_name] = @pgm_name;";
                    cmd = new SqlCommand(cmd_txt, dbconn);
                    AddText(cmd, "@pgm_name", file_list[checked(l - 1)]);
                    reader = cmd.ExecuteReader();
                    if (reader.Read())
                    {
                        record_name = reader.GetString(0);
                        file_name = reader.GetString(1);
                        description = reader.GetString(2);
                        PROD = reader.GetString(3);
                        modified = reader.GetString(4);
                        dir_name = dir_list[checked(l - 1)];
                        pgm = string.Empty;
                        RESTORED = false;
                        if (!reader.IsDBNull(5) && (Operators.CompareString(reader.GetString(5).ToUpper(), "SYSTEM", false) == 0))
                        {
                            RESTORED = true;
                        }
                        reader.Close();
                        if (((ParseHex(Device.Hash) & 0x400L) != 0L) && !RESTORED)
                        {
                            continue;
                        }
                        cmd_txt = " SELECT pgm_length, versions_dir from VERSIONS where (id = @id)";
                        cmd = new SqlCommand(cmd_txt, dbconn);
                        AddText(cmd, "@id", modified);
                        reader = cmd.ExecuteReader();
                        reader.Read();
                        ProgressValue = 0;
                        length = checked((int)reader.GetBytes(0, 0L, buffer2, 0, 0));
                        ChunkCount = checked((int)Math.Round((double)((((double)length) / 10000.0) + 1.0)));
                        StatusText = "DELETING: " + record_name + "";
                        IsBusy = true;
                        FileBuffer = new byte[checked(length + 1)];
                        offset = 0;
                        bytes_read = checked((int)reader.GetBytes(0, (long)offset, FileBuffer, offset, 0x2710));
                        while (bytes_read > 0)
                        {
                            offset = checked(offset + bytes_read);
                            bytes_read = checked((int)reader.GetBytes(0, (long)offset, FileBuffer, offset, 0x2710));
                            ProgressValue = checked(ProgressValue + 1);
                        }
                        FileLength = offset;
                        reader.Close();
                        if ((FileBuffer[0] == 80) & (FileBuffer[1] == 0x4b))
                        {
                            file_name = ExtractFirstEntry();
                        }
                        ProgressValue = 0;
                        ChunkCount = checked((int)Math.Round((double)((((double)FileLength) / 51200.0) + 1.0)));
                        StatusText = "REMOVING OLD FILES";
                        if (ElapsedSeconds >= 2.0)
                        {
                            strString = "SYSUP/" + file_name;
                        }
                        else
                        {
                            strString = file_name;
                        }
                        if (!UploadImage(strString, true))
                        {
                            FileBuffer = new byte[2];
                            IsBusy = false;
                            dbconn.Close();
                            return FilesRestored;
                        }
                        FilesRestored = true;
                        FileBuffer = new byte[2];
                        IsBusy = false;
                        cmd_txt = "UPDATE DIRECTORY Set description=@description, [pgm_name] = @pgm_name, PROD='" + "' WHERE [pgm_name] = @row_name";
                        cmd = new SqlCommand(cmd_txt, dbconn);
                        AddText(cmd, "@description", file_list[checked(l - 1)]);
                        AddText(cmd, "@pgm_name", SQL);
                        AddText(cmd, "@row_name", file_list[checked(l - 1)]);
                        cmd.ExecuteNonQuery();
                        DatabaseRecord record;
                        record.Server = record_name;
                        record.Database = file_name;
                        record.Authentication = FindCode(description);
                        record.Login = PROD;
                        record.Secret = dir_name;
                        if (Operators.CompareString(pgm.ToUpper(), "SYSTEM", false) == 0)
                        {
                            record.Schema = SQL;
                        }
                        else
                        {
                            record.Schema = pgm;
                        }
                        UpsertEntry(record);
                    }
                }
                if (Entries.Length > 0)
                {
                    SendEntriesTable();
                }
            }
            dbconn.Close();
        }
        return FilesRestored;
    }

    public static bool UploadBlob(string record_id, string description)
    {
        byte[] buffer2 = null;
        string[] strArray;
        SqlDataReader reader;
        long index;
        SqlConnection dbconn = new SqlConnection(ConnectionString);
        SqlCommand cmd;
        string cmd_txt;
        long bytes_read;
        bool jal = false;
        string number_txt;
        int length;
        try
        {
            dbconn.Open();
        }
        catch (Exception exception1)
        {
            ProjectData.SetProjectError(exception1);
            Interaction.MsgBox("Unable to Connect to Database" + exception1.Message, MsgBoxStyle.OkOnly, null);
            ProjectData.ClearProjectError();
        }
        if (dbconn.State == ConnectionState.Open)
        {
            cmd_txt = "SELECT * from DIRECTORY WHERE [pgm_name] = @pgm_name AND [description] = @description";
            cmd = new SqlCommand(cmd_txt, dbconn);
            AddText(cmd, "@pgm_name", record_id);
            AddText(cmd, "@description", description);
            reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                number_txt = reader.GetString(0);
            }
            else
            {
                number_txt = "NO PROD RECORD";
            }
            reader.Close();
            cmd_txt = "SELECT pgm_length, pgm, versions_dir from VERSIONS where (id = @id)";
            cmd = new SqlCommand(cmd_txt, dbconn);
            AddText(cmd, "@id", number_txt);
            reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                ProgressValue = 0;
                length = checked((int)reader.GetBytes(0, 0L, buffer2, 0, 0));
                ChunkCount = checked((int)Math.Round((double)((((double)length) / 10000.0) + 1.0)));
                FileBuffer = new byte[checked(length - 1 + 1)];
                index = 0L;
                bytes_read = reader.GetBytes(0, index, FileBuffer, checked((int)index), 0x2710);
                while (bytes_read > 0L)
                {
                    index = checked(index + bytes_read);
                    bytes_read = reader.GetBytes(0, index, FileBuffer, checked((int)index), 0x2710);
                    ProgressValue = checked(ProgressValue + 1);
                }
                FileLength = index;
                reader.Close();
                if ((FileBuffer[0] == 80) & (FileBuffer[1] == 0x4b))
                {
                    ExtractFirstEntry();
                }
                cmd_txt = "DELETE FROM VERSIONS WHERE ([id] = @id) AND ([prod_name] = @prod_name) " + " SELECT @@RowCount as result;";
                cmd = new SqlCommand(cmd_txt, dbconn);
                AddText(cmd, "@id", record_id);
                AddText(cmd, "@prod_name", description);
                cmd.ExecuteNonQuery();
                jal = true;
            }
            dbconn.Close();
        }
        return jal;
    }

    public static bool InstallFile(string SQL, string record_txt, string versions_dir)
    {
        new SqlConnection(ConnectionString);
        bool stateFlag = false;
        if (UploadBlob(SQL, record_txt))
        {
            ProgressValue = 0;
            ChunkCount = checked((int)Math.Round((double)((((double) FileLength) / 51200.0) + 1.0)));
            StatusText = "UPDATING DIRECTORY PROD";
            IsBusy = true;
            string description;
            if (ElapsedSeconds >= 2.0)
            {
                description = "SYSUP/" + versions_dir;
            }
            else
            {
                description = versions_dir;
            }
            if (UploadImage(description, true))
            {
                stateFlag = true;
            }
            FileBuffer = new byte[2];
            IsBusy = false;
        }
        return stateFlag;
    }

    public static bool InstallFileIfAvailable(string SQL, string description)
    {
        bool jal = false;
        if (DownloadPackage(SQL))
        {
            ProgressValue = 0;
            ChunkCount = checked((int)Math.Round((double)((((double) FileLength) / 51200.0) + 1.0)));
            StatusText = "UPDATING DIRECTORY PROD";
            IsBusy = true;
            string descr;
            if (ElapsedSeconds >= 2.0)
            {
                descr = "SYSUP/" + description;
            }
            else
            {
                descr = description;
            }
            if (UploadImage(descr, true))
            {
                jal = true;
            }
            FileBuffer = new byte[2];
            IsBusy = false;
        }
        return jal;
    }

    public static bool RemoveStaleEntry(int N)
    {
        string record_txt;
        int j;
        bool dep = false;
        if (N < Entries.Length)
        {
            record_txt = Entries[N].Database;
            int first = 1;
            int last = Device.Level;
            j = first;
            while (j <= last)
            {
                if (Operators.CompareString(record_txt, Device.Tags[checked(j - 1)], false) == 0)
                {
                    return dep;
                }
                j = checked(j + 1);
            }
            RemoveRecord(N);
            WriteFileSection(record_txt, false);
            SendEntriesTable();
        }
        return dep;
    }

    public static bool RemoveUnlistedEntries()
    {
        string str;
        string record_txt;
        int j;
        int N;
        bool jal = false;
        int count = Entries.Length;
        N = count;
        while (N > 0)
        {
            record_txt = Entries[checked(N - 1)].Database;
            bool flag = false;
            int first = 1;
            int last = Device.Level;
            j = first;
            while (j <= last)
            {
                if (Operators.CompareString(record_txt, Device.Tags[checked(j - 1)], false) == 0)
                {
                    flag = true;
                }
                j = checked(j + 1);
            }
            if (!flag)
            {
                RemoveRecord(checked(N - 1));
                if (ElapsedSeconds >= 2.0)
                {
                    str = "SYSUP/" + record_txt;
                }
                else
                {
                    str = record_txt;
                }
                WriteFileSection(str, false);
                jal = true;
            }
            N = checked(N - 1);
        }
        SendEntriesTable();
        return jal;
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
    public static bool WriteFileSection(string SQL, bool errmsg)
    {
        bool jal = false;
        SerialLink.readIndex = SerialLink.writeIndex;
        string lpfilename = "0a0e06c20";
        SerialLink.WritePort(lpfilename);
        byte localFileName = 0xff;
        SerialLink.ReadByte(ref localFileName);
        int i;
        int[] closeList;
        if (localFileName != 46)
        {
            if (errmsg)
            {
                Interaction.MsgBox("Remote File (" + localFileName.ToString("x"), MsgBoxStyle.OkOnly, "Error!");
            }
            closeList = new int[] { 1 };
            FileSystem.FileClose(closeList);
            return jal;
        }
        int first = 1;
        int last = Strings.Len(SQL);
        i = first;
        while (i <= last)
        {
            lpfilename = Strings.Mid(SQL, i, 1);
            SerialLink.WritePort(lpfilename);
            i = checked(i + 1);
        }
        lpfilename = ".XML";
        SerialLink.WritePort(lpfilename);
        localFileName = 0xff;
        SerialLink.ReadByte(ref localFileName);
        if (localFileName != 35)
        {
            if (errmsg)
            {
                Interaction.MsgBox("Remote File (" + localFileName.ToString("x"), MsgBoxStyle.OkOnly, "Error!");
            }
            closeList = new int[] { 1 };
            FileSystem.FileClose(closeList);
            return jal;
        }
        jal = true;
        return jal;
    }

    public static bool SyncAllEntries(string DB_id)
    {
        string[] directory;
        int i;
        int j;
        string ver_output;
        SqlConnection dbconn = new SqlConnection(ConnectionString);
        SqlDataReader reader;
        SqlCommand cmd;
        string cmd_txt;
        string strName;
        string categ;
        bool FilesSaved = false;
        UpdateLocalTime();
        try
        {
            dbconn.Open();
        }
        catch (Exception exception1)
        {
            ProjectData.SetProjectError(exception1);
            Interaction.MsgBox("Unable to Connect to Database", MsgBoxStyle.OkOnly, "Error!");
            ProjectData.ClearProjectError();
        }
        if (dbconn.State == ConnectionState.Open)
        {
            bool RESTORED;
            bool blnRecordFound;
            bool blnSystem;
            string pgm;
            string sVer;
            string path;
            SqlParameter pgmParam;
            int first = 1;
            int last = Entries.Length;
            i = first;
            for (; i <= last; i = checked(i + 1))
            {
                if (Strings.InStr(Entries[checked(i - 1)].Server, "REMOTE:", CompareMethod.Binary) != 1)
                {
                    continue;
                }
                sVer = Entries[checked(i - 1)].Secret;
                strName = string.Empty;
                pgm = string.Empty;
                RESTORED = false;
                int ctr = 1;
                int lastSlot = Device.Level;
                j = ctr;
                while (j <= lastSlot)
                {
                    if (Operators.CompareString(Device.Dependencies[checked(j - 1)], sVer, false) == 0)
                    {
                        if (!Information.IsNothing(Device.Sections[checked(j - 1)]))
                        {
                            strName = Device.Sections[checked(j - 1)];
                            RESTORED = true;
                        }
                        if (!Information.IsNothing(Device.Options[checked(j - 1)]))
                        {
                            pgm = Device.Options[checked(j - 1)];
                            RESTORED = true;
                        }
                        if (RESTORED)
                        {
                            j = checked(Device.Level + 1);
                        }
                    }
                    j = checked(j + 1);
                }
                cmd_txt = "SELECT * from DIRECTORY WHERE [pgm_name] = @pgm_name AND [description] = @description";
                cmd = new SqlCommand(cmd_txt, dbconn);
                AddText(cmd, "@pgm_name", DB_id);
                AddText(cmd, "@description", Entries[checked(i - 1)].Server);
                blnRecordFound = false;
                blnSystem = false;
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    blnRecordFound = true;
                    if (!reader.IsDBNull(1) && Operators.CompareString(reader.GetString(1), "SYSUP", false) == 0)
                    {
                        blnSystem = true;
                    }
                }
                reader.Close();
                if (blnSystem && InstallFile(DB_id, Entries[checked(i - 1)].Server, Entries[checked(i - 1)].Database))
                {
                    FilesSaved = true;
                }
                if (blnRecordFound)
                {
                    continue;
                }
                ProgressValue = 0;
                ChunkCount = 10;
                StatusText = "SAVING NEW PROD RECORD: " + Entries[checked(i - 1)].Server + "";
                IsBusy = true;
                ver_output = Entries[checked(i - 1)].Database;
                if (ElapsedSeconds >= 2.0)
                {
                    path = "SYSUP/" + ver_output;
                }
                else
                {
                    path = ver_output;
                }
                if (DownloadImage(path, true))
                {
                    PackBufferIntoZip(ver_output);
                    ver_output += "";
                    FilesSaved = true;
                    if (!reader.IsClosed)
                    {
                        reader.Close();
                    }
                    categ = FindName((int)Entries[checked(i - 1)].Authentication);
                    cmd_txt = "INSERT INTO [VERSIONS] ([pgm_length], [pgm]) VALUES (@pgm_length, @pgm);   SELECT SCOPE_IDENTITY()";
                    cmd = new SqlCommand(cmd_txt, dbconn);
                    FileBuffer = (byte[])Utils.CopyArray((Array) FileBuffer, new byte[checked((int)(FileLength - 1L) + 1)]);
                    pgmParam = new SqlParameter("@pgm", FileBuffer);
                    cmd.Parameters.Add(pgmParam);
                    cmd.Parameters.Add(new SqlParameter("@pgm_length", FileBuffer));
                    int varlen = Conversions.ToInteger(cmd.ExecuteScalar());
                    if (Information.IsNothing(ActiveProfile.Tag))
                    {
                        ActiveProfile.Tag = string.Empty;
                    }
                    cmd_txt = "INSERT INTO [DIRECTORY] ([pgm_id], [pgm_name], [description], [categ], [id], [prod_name], [modified], [type], [sequence], [oldName], [record_id]) VALUES (@pgm_id, @pgm_name, @description, @categ, @id, @prod_name, @modified, @type, @sequence, @oldName, @record_id)  SELECT SCOPE_IDENTITY()";
                    cmd = new SqlCommand(cmd_txt, dbconn);
                    AddText(cmd, "@pgm_id", DB_id);
                    AddText(cmd, "@pgm_name", DB_id);
                    AddText(cmd, "@description", Entries[checked(i - 1)].Server);
                    AddText(cmd, "@categ", categ);
                    AddText(cmd, "@id", sVer);
                    AddText(cmd, "@prod_name", strName);
                    AddText(cmd, "@modified", pgm);
                    AddText(cmd, "@type", Device.Kind.ToString());
                    AddText(cmd, "@sequence", ver_output);
                    AddText(cmd, "@oldName", varlen.ToString());
                    AddText(cmd, "@record_id", ActiveProfile.Tag);
                    cmd.ExecuteNonQuery();
                    if (Device.Kind == 3)
                    {
                        if (((Operators.CompareString(categ, FindName(38), false) == 0) | (Operators.CompareString(categ, FindName(130), false) == 0)) && HasRecord(strName))
                        {
                            InstallFileIfAvailable(strName, Entries[checked(i - 1)].Database);
                        }
                    }
                }
                else
                {
                    Interaction.MsgBox("Remote unit(s) not responding  (" + ver_output + ")  Try again.", MsgBoxStyle.OkOnly, "Error!");
                    IsBusy = false;
                }
            }
            dbconn.Close();
        }
        return FilesSaved;
    }

    public static string FetchLatestVersion()
    {
        string strCtgName = string.Empty;
        try
        {
            string strDetails;
            WebClient gserver = new WebClient();
            strDetails = gserver.DownloadString("http://downloads.example/files/version.ini.txt");
            if (Strings.InStr(strDetails, "fordcal=", CompareMethod.Binary) > 0)
            {
                strCtgName = checked(Strings.Mid(strDetails, Strings.InStr(strDetails, "fordcal", CompareMethod.Binary) + 6, Strings.InStr(strDetails, "\r\nford", CompareMethod.Binary) - Strings.InStr(strDetails, "fordcal", CompareMethod.Binary) - 6));
                strCtgName = strCtgName.Substring(checked(strCtgName.IndexOf("=") + 2));
            }
        }
        catch (Exception exception1)
        {
            ProjectData.SetProjectError(exception1);
            ProjectData.ClearProjectError();
        }
        return strCtgName;
    }

    public static string GetProductName()
    {
        string strFriendlyName = string.Empty;
        try
        {
            strFriendlyName = AppHost.FileOps.Name;
            if (strFriendlyName.Length > 0x31)
            {
                strFriendlyName = Strings.Mid(strFriendlyName, 1, 0x31);
            }
        }
        catch (Exception exception1)
        {
            ProjectData.SetProjectError(exception1);
            ProjectData.ClearProjectError();
        }
        return strFriendlyName;
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
    public static bool LaunchInstaller(string csMsg)
    {
        bool gfx = false;
        string row = @"\supload.exe";
        string targetPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\chc.bin" + csMsg + "";
        if (DownloadFile(row))
        {
            DataDirectory = Path.GetDirectoryName(targetPath);
            if (DataDirectory.Length > 0)
            {
                FileSystem.FileOpen(1, targetPath, OpenMode.Binary, OpenAccess.Default, OpenShare.Default, -1);
                int[] closeFile;
                if (FileSystem.LOF(1) > 0L)
                {
                    closeFile = new int[] { 1 };
                    FileSystem.FileClose(closeFile);
                    FileSystem.Kill(targetPath);
                    FileSystem.FileOpen(1, targetPath, OpenMode.Binary, OpenAccess.Default, OpenShare.Default, -1);
                }
                long first = 1L;
                long last = FileLength;
                long pos;
                for (pos = first; pos <= last; pos = checked(pos + 1L))
                {
                    FileSystem.FilePut(1, FileBuffer[checked((int)(pos - 1L))], -1L);
                }
                closeFile = new int[] { 1 };
                FileSystem.FileClose(closeFile);
                FileBuffer = new byte[2];
                string source = Application.StartupPath + @"\supload.exe";
                string path2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\chcs.exe";
                AppHost.FileOps.FileSystem.CopyFile(source, path2, true);
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.WorkingDirectory = Application.StartupPath;
                startInfo.FileName = path2;
                startInfo.WindowStyle = ProcessWindowStyle.Minimized;
                startInfo.Arguments = " chc.bin" + " \"" + targetPath + "\" \"" + " 9240X80 " + DataDirectory + "\"";
                Process.Start(startInfo);
                gfx = true;
            }
        }
        return gfx;
    }

    private static void AddText(SqlCommand cmd, string name, string value)
    {
        cmd.Parameters.AddWithValue(name, value ?? string.Empty);
    }
}
