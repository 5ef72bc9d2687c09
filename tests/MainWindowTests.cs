/*
 * Exercises MainWindow end to end: it types into the public controls, clicks Add, then checks the
 * panel labels, the item list, the log and the progress bar. Each test gets its own window and a
 * fresh temporary folder, which Dispose deletes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FTPManager_V2;
using Xunit;

public class MainWindowTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets a unique folder and window.
    /// </summary>
    private string strTemp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    private MainWindow window = new MainWindow();

    public MainWindowTests()
    {
        Directory.CreateDirectory(strTemp);
        // The window is shown so the button can be selected, because PerformClick raises Click
        // only then.
        window.Show();
    }

    public void Dispose()
    {
        window.Dispose();
        // The recursive delete also removes any subfolders the tests made.
        Directory.Delete(strTemp, true);
    }

    /// <summary>
    /// Writes a one-character file and returns its full path. A name with a subfolder needs that
    /// folder to exist first.
    /// </summary>
    private string MakeFile(string name)
    {
        string strPath = Path.Combine(strTemp, name);
        File.WriteAllText(strPath, "x");
        return strPath;
    }

    /// <summary>
    /// Sets a fixed destination and folder name, leaves the create-folder box unchanged and clicks
    /// Add.
    /// </summary>
    private void Queue(string path, Boolean prod)
    {
        window.txtPath.Text = path;
        window.txtDestination.Text = "site/";
        window.txtFolderName.Text = "up";
        window.chkProdUpload.Checked = prod;
        window.btnAdd.PerformClick();
    }

    [Fact]
    public void QueuesFilesOnRowsOfTheirOwn()
    {
        string strFirst = MakeFile("a.txt");
        string strSecond = MakeFile("b.txt");
        Queue(strFirst, false);
        Queue(strSecond, false);
        Label first = (Label)window.uploadPanel.Controls[0];
        Label second = (Label)window.uploadPanel.Controls[1];
        // Pins the exact label text: two backslashes after the ellipsis, then the dev root, the
        // destination, the folder name and the full local path.
        Assert.Equal("Ready to Upload File:  ...\\\\" + strSecond + "  >  " + Settings.strDevDirectory + "site/up/" + strSecond, second.Text);
        Assert.True(second.Top >= first.Bottom);
        // The second item's index comes from the list count at click time.
        Assert.Equal(1, window.uploadItems[1].iID);
        Assert.Contains("Added: " + strSecond, window.txtLog.Text);
        Assert.Equal(1, window.progressBar.Maximum);
    }

    [Fact]
    public void QueuesAFolderCountingFilesAndFolders()
    {
        Directory.CreateDirectory(Path.Combine(strTemp, "one"));
        Directory.CreateDirectory(Path.Combine(strTemp, "two"));
        MakeFile("a.txt");
        // The subfolder was created above, so this write succeeds.
        MakeFile(Path.Combine("one", "b.txt"));
        Queue(strTemp, false);
        Assert.StartsWith("Ready to Upload Folder:", window.uploadPanel.Controls[0].Text);
        // Expects a maximum of 5 for a tree with two subfolders and two files.
        Assert.Equal(2 + 3, window.progressBar.Maximum);
    }

    [Fact]
    public void TargetsProdOrDevDirectory()
    {
        string strPath = MakeFile("a.txt");
        Queue(strPath, true);
        Queue(strPath, false);
        Assert.Contains(">  " + Settings.strProdDirectory + "site/", window.uploadPanel.Controls[0].Text);
        Assert.Contains(">  " + Settings.strDevDirectory + "site/", window.uploadPanel.Controls[1].Text);
    }

    [Fact]
    public void UpdatesAndRemovesAnEntryLabel()
    {
        Queue(MakeFile("a.txt"), false);
        // Updating rewrites the existing label rather than adding a second control.
        window.uploadItems[0].UpdateDisplayEntry("Uploading ");
        Assert.Single(window.uploadPanel.Controls);
        Assert.StartsWith("Uploading File:", window.uploadPanel.Controls[0].Text);
        window.uploadItems[0].RemoveDisplayEntry();
        Assert.Empty(window.uploadPanel.Controls);
    }

    [Fact]
    public void DoesNotQueueAMissingPath()
    {
        Queue(MakeFile("a.txt"), false);
        Queue(Path.Combine(strTemp, "missing"), false);
        Assert.Single(window.uploadItems);
        Assert.Single(window.uploadPanel.Controls);
        // The log must end with the error prefix and newline from LogManager, and the missing path
        // adds no item and no label.
        Assert.EndsWith("ERROR: Not a file or folder: " + Path.Combine(strTemp, "missing") + Environment.NewLine, window.txtLog.Text);
    }
}
