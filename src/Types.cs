// The value types that DataAccess and the forms fill field by field.

public struct CodeMap
{
    public byte FormatVersion;
    public string[] Labels;
    public byte[] ValidationMode;
    public byte[] PayloadBytes;
    public int[] ExpectedSizes;
    public int[] CheckOffsets;
    public bool[] Flags;
    public int[][] AlternateSizes;
    public bool[] Enabled;
    public int[] PrefixShifts;
    public int[] SuffixShifts;
    public bool[] Skips;
}

public struct DatabaseRecord
{
    public string Server;
    public string Database;
    public byte Authentication;
    public string Login;
    public string Secret;
    public string Schema;
}

public struct LicenseRecord
{
    public string Tag;
}

public struct AppConfig
{
    public string Hash;
    public int Level;
    public string[] Tags;
    public string[] Dependencies;
    public string[] Sections;
    public string[] Options;
    public int Kind;
}

public struct ReleaseInfo
{
    public string jt;
    public string ju;
    public string jv;
    public string jw;
    public string jx;
    public string jy;
    public bool jz;
}

public struct QueueItem
{
}
