using System;
using System.Data;
using System.IO;
using Xunit;

/// <summary>Issue 20: the setup's start, package files, the schema's report objects and the run way in.</summary>
public class Issue20Tests
{
    public Issue20Tests()
    {
        Program.LoadSettings();
    }

    static string NewPackagePath()
    {
        return Path.Combine(Path.GetTempPath(), "issue20-" + Guid.NewGuid().ToString("N") + ".db");
    }

    /// <summary>A package file opens under Mono: the validator's open, then a write and a read on it.</summary>
    [Fact]
    public void PackageFileOpensWritesAndReads()
    {
        string path = NewPackagePath();
        Assert.Equal(0, new ProfileValidator(AppContext.Connection).SubmitValue(path));
        DataContext package = new DataContext(path);
        Assert.Equal(0, package.Connect());
        Assert.Equal(0, package.ExecuteCommand("CREATE TABLE item (code text); INSERT INTO item VALUES ('i20')"));
        DataTable rows = null;
        string error;
        Assert.Equal(0, package.Fill("SELECT code FROM item WHERE code = @p0", ref rows, out error, "i20"));
        Assert.Single(rows.Rows);
        package.Close();
        File.Delete(path);
    }
}
