// One test a job of shared/JOBS.md, each through OpenFileDialog.OpenDialog() as a caller does.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class JobTests : IDisposable
{
    /// <summary>
    /// The semicolon separates two filter entries, which the file-type drop-down is expected to
    /// show as "Text|*.txt" and "Logs|*.log"; a.txt and b.txt match the first, c.log the second.
    /// </summary>
    const string Filter = "Text|*.txt;Logs|*.log";
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own tree from
    /// Dialog.Tree() and Dispose deletes it afterwards. The assertions expect alpha, beta, a.txt,
    /// b.txt and c.log at the top, with sub and x.txt under alpha and deep under sub.
    /// </summary>
    readonly string root = Dialog.Tree();

    public void Dispose() { Directory.Delete(root, true); }

    [Fact]
    public void OpenListsFoldersThenMatchingFilesWithTheirIcons()
    {
        Dialog.Open(root, Filter, () =>
        {
            Assert.Equal(Dialog.Title, Dialog.Window.Text);
            Assert.Equal(new[] { "..", "alpha", "beta", "a.txt", "b.txt" }, Dialog.Entries);
            // ".." has no icon (-1), folders use image 0 and files image 1, so the small image
            // list holds two images.
            Assert.Equal(new[] { -1, 0, 0, 1, 1 }, Dialog.List.Items.Cast<ListViewItem>().Select(i => i.ImageIndex));
            Assert.Equal(2, Dialog.List.SmallImageList.Images.Count);
            Assert.Equal(root, Dialog.Folder);
            Assert.Equal(new[] { "Text|*.txt", "Logs|*.log" }, Dialog.Find<ComboBox>("ddFileType").Items.Cast<string>());
        });
    }

    [Fact]
    public void BrowseOpensTheFolderClickedAndDotDotItsParent()
    {
        // The steps depend on each other: clicking alpha opens it, and clicking ".." inside it
        // returns to root.
        Dialog.Open(root, Filter,
            () => Dialog.Click("alpha"),
            () => Assert.Equal(new[] { "..", "sub", "x.txt" }, Dialog.Entries),
            () => Dialog.Click(".."),
            () => Assert.Equal(root, Dialog.Folder));
    }

    [Fact]
    public void PathDropDownListsEachFolderDownAndOpensThePickedOne()
    {
        string deep = Path.Combine(root, "alpha/sub/deep");
        ComboBox path = null;
        Dialog.Open(deep, Filter,
            () => path = Dialog.Find<ComboBox>("txPath"),
            () => Assert.Equal(new[] { "root" }.Concat(deep.Split('/').Skip(1).Select((f, i) => new string(' ', 2 * i + 2) + f)), path.Items.Cast<string>()),
            () => path.SelectedIndex = path.Items.Count - 3,
            () => Assert.Equal(Path.Combine(root, "alpha"), Dialog.Folder),
            () => path.SelectedIndex = 0,
            () => Assert.Equal("/", Dialog.Folder));
    }

    [Fact]
    public void GoOpensTheFolderTyped()
    {
        Dialog.Open(root, Filter,
            () => Dialog.Press("btnGo", Path.Combine(root, "alpha/sub")),
            () => Assert.Equal(new[] { "..", "deep" }, Dialog.Entries));
    }

    [Fact]
    public void FileTypeListsTheFolderWithThePickedPattern()
    {
        Dialog.Open(root, Filter,
            () => Dialog.Find<ComboBox>("ddFileType").SelectedIndex = 1,
            () => Assert.Equal(new[] { "..", "alpha", "beta", "c.log" }, Dialog.Entries));
    }

    [Fact]
    public void FindAddsAnExtensionAsFileTypeOrSelectsTheFirstEntryHoldingTheText()
    {
        // "*.log" adds a new "LOG Files" entry, built from the upper-cased extension, even though
        // "Logs|*.log" already exists.
        var types = new[] { "Text|*.txt", "Logs|*.log", "LOG Files|*.log" };
        Dialog.Open(root, Filter,
            () => Dialog.Press("btnFind", "*.log"),
            () => Assert.Equal(types, Dialog.Find<ComboBox>("ddFileType").Items.Cast<string>()),
            () => Assert.Equal("LOG Files|*.log", Dialog.Find<ComboBox>("ddFileType").SelectedItem),
            () => Assert.Equal(new[] { "..", "alpha", "beta", "c.log" }, Dialog.Entries),
            () => Dialog.Press("btnFind", "C.L"),
            () => Assert.Equal(new[] { "c.log" }, Dialog.List.SelectedItems.Cast<ListViewItem>().Select(i => i.Text)),
            () => Assert.Equal("c.log", Dialog.Find<TextBox>("txFilename").Text));
    }

    [Fact]
    public void PickAndOkReturnTheFilesFullPath()
    {
        Assert.Equal(DialogResult.OK, Dialog.Open(root, Filter,
            () => Dialog.Click("b.txt"),
            () => Assert.Equal("b.txt", Dialog.Find<TextBox>("txFilename").Text),
            () => Dialog.Menu("OK")));
        // Dialog.Last.Filename holds the folder joined with the picked name.
        Assert.Equal(Path.Combine(root, "b.txt"), Dialog.Last.Filename);
    }

    [Fact]
    public void CloseReturnsCancel()
    {
        // OK returns OK even when no file has been picked.
        Assert.Equal(DialogResult.OK, Dialog.Open(root, Filter, () => Dialog.Menu("OK")));
        Assert.Equal(DialogResult.Cancel, Dialog.Open(root, Filter, () => Dialog.Menu("Close")));
    }

    [Fact]
    public void SoftKeyboardShownDocksTheListsPanelToTheVisibleDesktop()
    {
        // Enabling the stub panel raises EnabledChanged. Its VisibleDesktop is the screen's
        // working area, so panel4 docks to the top at that height, and disabling it sets Fill
        // again.
        Dialog.Open(root, Filter,
            () => Dialog.InputPanel.Enabled = true,
            () => Assert.Equal(DockStyle.Top, Dialog.Find<Panel>("panel4").Dock),
            () => Assert.Equal(Screen.PrimaryScreen.WorkingArea.Height, Dialog.Find<Panel>("panel4").Height),
            () => Dialog.InputPanel.Enabled = false,
            () => Assert.Equal(DockStyle.Fill, Dialog.Find<Panel>("panel4").Dock));
    }
}
