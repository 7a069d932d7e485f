// The rules and checked mistakes that the jobs rest on.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class RuleTests : IDisposable
{
    readonly string root = Dialog.Tree();

    public void Dispose() { Directory.Delete(root, true); }

    [Fact]
    public void OpenWithoutADefaultPathOrAFilterListsAllFilesOfTheRootWithoutDotDot()
    {
        // Without a path the dialog opens "/", which has no "..". Without a filter the only file
        // type is "All Files|*.*".
        Dialog.Open("", "", () =>
        {
            Assert.Equal("/", Dialog.Folder);
            Assert.DoesNotContain("..", Dialog.Entries);
            Assert.Contains("tmp", Dialog.Entries);
            Assert.Equal(new[] { "All Files|*.*" }, Dialog.Find<ComboBox>("ddFileType").Items.Cast<string>());
        });
        // With an empty filter, c.log is listed as well, not only the .txt files.
        Dialog.Open(root, "", () => Assert.Contains("c.log", Dialog.Entries));
    }

    [Fact]
    public void DefaultPathThatDoesNotExistIsToldAndOpensTheRoot()
    {
        // The message box has to be closed first; only then does the dialog show the root.
        Dialog.Open(Path.Combine(root, "missing"), "",
            () => Assert.Equal("Default path does not exist", Dialog.CloseMessage()),
            () => Assert.Equal("/", Dialog.Folder));
    }

    [Fact]
    public void GoWithAPathThatDoesNotExistIsToldAndWithAnEmptyBoxDoesNothing()
    {
        // The message text is compared exactly as written. An empty box shows no message and
        // leaves the listing unchanged, which is why Window is still Top.
        Dialog.Open(root, "",
            () => Dialog.Press("btnGo", Path.Combine(root, "missing")),
            () => Assert.Equal("Path does not exists", Dialog.CloseMessage()),
            () => Dialog.Press("btnGo", ""),
            () => Assert.Same(Dialog.Window, Dialog.Top),
            () => Assert.Equal(new[] { "..", "alpha", "beta", "a.txt", "b.txt", "c.log" }, Dialog.Entries));
    }

    [Fact]
    public void FindAddsAFileTypeOnceFillsTheFilenameOnlyForAFileAndIgnoresAnEmptyBox()
    {
        // Pressing Find twice with "*.txt" adds "TXT Files|*.txt" only once. "ETA" matches beta
        // regardless of case, but beta is a folder, so txFilename keeps the typed text. An empty
        // box leaves the selection alone.
        Dialog.Open(root, "Text|*.txt",
            () => Dialog.Press("btnFind", "*.txt"),
            () => Dialog.Press("btnFind", "*.txt"),
            () => Assert.Equal(new[] { "Text|*.txt", "TXT Files|*.txt" }, Dialog.Find<ComboBox>("ddFileType").Items.Cast<string>()),
            () => Dialog.Press("btnFind", "ETA"),
            () => Assert.Equal(new[] { "beta" }, Dialog.List.SelectedItems.Cast<ListViewItem>().Select(i => i.Text)),
            () => Assert.Equal("ETA", Dialog.Find<TextBox>("txFilename").Text),
            () => Dialog.Press("btnFind", ""),
            () => Assert.Equal(new[] { "beta" }, Dialog.List.SelectedItems.Cast<ListViewItem>().Select(i => i.Text)));
    }
}
