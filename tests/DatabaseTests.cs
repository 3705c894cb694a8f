using System.IO;
using System.Linq;
using Xunit;

public class DatabaseTests
{
    private static DatabaseRecord Entry(string server, string file, string version)
    {
        return new DatabaseRecord { Server = server, Database = file, Authentication = 2, Secret = version };
    }

    private static void Prepare(params string[] unitFiles)
    {
        TestDatabase.Clear();
        TestUnit.Load(unitFiles);
        DataAccess.InitializeData();
        DataAccess.Entries = new DatabaseRecord[0];
        DataAccess.Device = new AppConfig { Hash = "0", Level = 1, Dependencies = new[] { "V1" }, Sections = new[] { "ENGINE-PKG" }, Options = new string[1], Kind = 1 };
    }

    [Fact]
    public void SyncAllEntriesSavesNewRemoteEntriesOnceAndInstallsSysupOnesBack()
    {
        Prepare("ENGINE.BIN", "engine v1", "GEARBOX.BIN", "gearbox v1", "DISPLAY.BIN", "display");
        DataAccess.Entries = new[] { Entry("REMOTE:ENGINE", "ENGINE.BIN", "V1"), Entry("REMOTE:GEARBOX", "GEARBOX.BIN", "V2"), Entry("LOCAL:DISPLAY", "DISPLAY.BIN", "V3") };
        Assert.True(DataAccess.SyncAllEntries("1001"));
        Assert.Equal(2, TestDatabase.Scalar("SELECT COUNT(*) FROM DIRECTORY"));
        Assert.Equal("ENGINE-PKG", TestDatabase.Scalar("SELECT prod_name FROM DIRECTORY WHERE description = 'REMOTE:ENGINE'"));
        string saved = (string)TestDatabase.Scalar("SELECT oldName FROM DIRECTORY WHERE description = 'REMOTE:GEARBOX'");
        Assert.Equal("GEARBOX.BIN:gearbox v1", TestDatabase.Unzip((byte[])TestDatabase.Scalar("SELECT pgm FROM VERSIONS WHERE id = @id", "@id", saved)));

        Assert.False(DataAccess.SyncAllEntries("1001"));
        Assert.Equal(2, TestDatabase.Scalar("SELECT COUNT(*) FROM VERSIONS"));

        TestDatabase.Scalar("UPDATE DIRECTORY SET active = 'SYSUP' WHERE description = 'REMOTE:ENGINE'");
        File.WriteAllText(Path.Combine(TestUnit.Folder, "ENGINE.BIN"), "engine v2");
        Assert.True(DataAccess.SyncAllEntries("1001"));
        Assert.Equal("engine v1", TestUnit.Read("ENGINE.BIN"));
        Assert.False(DataAccess.InstallFile("1001", "REMOTE:NONE", "NONE.BIN"));

        DataAccess.ConnectionString = "Data Source=127.0.0.1,1;User ID=sa;Password=unit;Connect Timeout=2";
        bool saved2 = true;
        Assert.Equal(new[] { "Unable to Connect to Database" }, Dialogs.Answer(() => saved2 = DataAccess.SyncAllEntries("1001")));
        Assert.False(saved2);
    }

    [Fact]
    public void InstallFileIfAvailableWritesTheSavedPackageOntoTheUnit()
    {
        Prepare();
        string version = TestDatabase.SaveVersion(TestDatabase.Zip("inner.bin", "package"));
        TestDatabase.Scalar("INSERT INTO DIRECTORY (pgm_name, sequence) VALUES ('ENGINE-PKG', @v)", "@v", version);
        Assert.True(DataAccess.InstallFileIfAvailable("ENGINE-PKG", "PKG.BIN"));
        Assert.Equal("package", TestUnit.Read("PKG.BIN"));
        Assert.False(DataAccess.InstallFileIfAvailable("NO-PKG", "NONE.BIN"));
    }

    [Fact]
    public void SyncPackageWritesTheMatchingDataPackagesAndTheirEntries()
    {
        Prepare();
        DataAccess.ActiveProfile.Tag = "ABC1234";
        string version = TestDatabase.SaveVersion(TestDatabase.Zip("CAL.BIN", "cal data"));
        TestDatabase.Scalar("INSERT INTO DIRECTORY (pgm_id, active, description, pgm_name, type, modified, sequence) VALUES (7, 'ON', 'ABC1234', 'CAL-ABC12', 'DATA', '963740332', @v)", "@v", version);
        Assert.False(DataAccess.SyncPackage("ABC12", "unit one", "42"));
        Assert.True(DataAccess.SyncPackage("ABC1234", "unit one", "42"));
        Assert.Equal("cal data", TestUnit.Read("CAL.BIN"));
        DatabaseRecord entry = DataAccess.Entries.Single();
        Assert.Equal(new object[] { "ABC1234", "CAL.BIN", (byte)2, "DATA" }, new object[] { entry.Server, entry.Database, entry.Authentication, entry.Login });
        Assert.Contains("CAL.BIN", TestUnit.Read("ENTRIES.JSON"));
        Assert.Equal("7", TestDatabase.Scalar("SELECT versions_dir FROM DIRECTORY WHERE pgm_name = 'unit one'"));
    }

    [Fact]
    public void SyncDependenciesWritesTheListedPackagesUnlessOnlySystemOnesMayBe()
    {
        Prepare();
        string version = TestDatabase.SaveVersion(System.Text.Encoding.ASCII.GetBytes("pkg a"));
        TestDatabase.Scalar("INSERT INTO DIRECTORY (pgm_name, oldName, active) VALUES ('GROUP1', 'PKG-A', 'dirA')");
        TestDatabase.Scalar("INSERT INTO DIRECTORY (pgm_name, oldName, active, categ, PROD, sequence) VALUES ('PKG-A', 'REMOTE:PKGA', 'PKGA.BIN', '963740332', 'prod', @v)", "@v", version);
        DataAccess.Device.Hash = "400";
        Assert.False(DataAccess.SyncDependencies("GROUP1"));
        Assert.Null(TestUnit.Read("PKGA.BIN"));
        DataAccess.Device.Hash = string.Empty;
        Assert.True(DataAccess.SyncDependencies("GROUP1"));
        Assert.Equal("pkg a", TestUnit.Read("PKGA.BIN"));
        DatabaseRecord entry = DataAccess.Entries.Single();
        Assert.Equal(new object[] { "REMOTE:PKGA", "PKGA.BIN", (byte)2, "dirA" }, new object[] { entry.Server, entry.Database, entry.Authentication, entry.Secret });
        Assert.Contains("PKGA.BIN", TestUnit.Read("ENTRIES.JSON"));
    }
}
