using System.Linq;
using Newtonsoft.Json;
using Xunit;

public class UnitTableTests
{
    private static DatabaseRecord Entry(string file)
    {
        return new DatabaseRecord { Server = "REMOTE:" + file, Database = file, Secret = "1" };
    }

    private static string[] TableOnUnit()
    {
        return JsonConvert.DeserializeObject<DatabaseRecord[]>(TestUnit.Read("ENTRIES.JSON")).Select(entry => entry.Database).ToArray();
    }

    [Fact]
    public void StartReadsTheUnitsConfigurationAndTable()
    {
        TestUnit.Load("CONFIG.JSON", "{\"Hash\":\"400\",\"Level\":1,\"Tags\":[\"A.BIN\"],\"Kind\":3}",
            "ENTRIES.JSON", JsonConvert.SerializeObject(new[] { Entry("A.BIN") }));
        DataAccess.ReadUnitTables();
        Assert.Equal(3, DataAccess.Device.Kind);
        Assert.Equal(new[] { "A.BIN" }, DataAccess.Device.Tags);
        Assert.Equal("REMOTE:A.BIN", DataAccess.Entries.Single().Server);
        TestUnit.Stop();
        DataAccess.ReadUnitTables();
        Assert.Empty(DataAccess.Entries);
        TestUnit.Start();
    }

    [Fact]
    public void WriteFileSectionRemovesAFileAndSaysWhenTheUnitRefuses()
    {
        TestUnit.Load("A.BIN", "a");
        Assert.True(DataAccess.WriteFileSection("A.BIN", true));
        Assert.Null(TestUnit.Read("A.BIN"));
        bool removed = true;
        Assert.Equal(new[] { "Remote File (21" }, Dialogs.Answer(() => removed = DataAccess.WriteFileSection("A.BIN", true)));
        Assert.False(removed);
    }

    [Fact]
    public void EntriesWhoseFileIsNotListedAreRemovedFromTableAndUnit()
    {
        TestUnit.Load("A.BIN", "a", "B.BIN", "b", "C.BIN", "c");
        DataAccess.Device = new AppConfig { Level = 1, Tags = new[] { "B.BIN" } };
        DataAccess.Entries = new[] { Entry("A.BIN"), Entry("B.BIN"), Entry("C.BIN") };
        DataAccess.RemoveStaleEntry(1);
        Assert.Equal(3, DataAccess.Entries.Length);
        DataAccess.RemoveStaleEntry(0);
        Assert.Null(TestUnit.Read("A.BIN"));
        Assert.Equal(new[] { "B.BIN", "C.BIN" }, TableOnUnit());
        DataAccess.RemoveUnlistedEntries();
        Assert.Null(TestUnit.Read("C.BIN"));
        Assert.Equal("b", TestUnit.Read("B.BIN"));
        Assert.Equal(new[] { "B.BIN" }, TableOnUnit());
        Assert.Equal(new[] { "B.BIN" }, DataAccess.Entries.Select(entry => entry.Database));
    }
}
