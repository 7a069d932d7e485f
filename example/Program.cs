// The library's example: opens the dialog on [folder] with [filter] and prints the result and the file chosen.
using System;
using System.Windows.Forms;

class Program
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment for its dialogs.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
        dorneDex.OpenFileDialog.OpenFileDialog dialog = new dorneDex.OpenFileDialog.OpenFileDialog();
        dialog.Title = "Open File";
        // With no arguments the path is empty, which opens the root.
        dialog.DefaultPath = args.Length > 0 ? args[0] : string.Empty;
        dialog.Filter = args.Length > 1 ? args[1] : string.Empty;
        if (dialog.OpenDialog() == DialogResult.OK)
            Console.WriteLine("OK " + dialog.Filename);
        else
            Console.WriteLine("Cancel");
    }
}
