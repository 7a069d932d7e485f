// Opens the dialog as a caller does, then acts on its windows from a timer as a user would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

static class Dialog
{
    public const string Title = "Open a test file";
    /// <summary>
    /// Reaches private members of the dialog's window and of Windows Forms controls.
    /// </summary>
    const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic;
    public static dorneDex.OpenFileDialog.OpenFileDialog Last;

    // Runs each step once a window of the dialog is shown and the step before is done, unless that one
    // waits on a message box; then closes what is left, the dialog by its Close menu first. Returns OpenDialog's result.
    public static DialogResult Open(string path, string filter, params Action[] steps)
    {
        var dialog = Last = new dorneDex.OpenFileDialog.OpenFileDialog();
        dialog.Title = Title;
        dialog.DefaultPath = path;
        dialog.Filter = filter;
        var timers = new List<Timer>();
        Exception error = null;
        // next indexes the step to run; running stays above zero while a step runs, since a
        // message box it opens keeps ticking in its own loop.
        int next = 0, running = 0;
        Action schedule = null;
        schedule = delegate
        {
            var timer = new Timer { Interval = 50 };
            timers.Add(timer);
            timer.Tick += delegate
            {
                // While a step runs, only a top form without a menu, such as its message box, lets
                // the next step go.
                if (Application.OpenForms.Count == 0 || !Top.Visible || (running > 0 && Top.Menu != null))
                    return;
                // A fresh timer takes over before the step runs, so ticks keep coming while that
                // step blocks.
                timer.Stop();
                schedule();
                if (next >= steps.Length || error != null)
                {
                    // The Close menu is tried once after the last step; on an error, or on any
                    // later tick, the top form is closed directly.
                    if (Top.Menu != null && next++ == steps.Length) Menu("Close"); else Top.Close();
                    return;
                }
                running++;
                try { steps[next++](); }
                catch (Exception e) { error = error ?? e; }
                running--;
            };
            timer.Start();
        };
        schedule();
        try
        {
            DialogResult result = dialog.OpenDialog();
            // Rethrown once OpenDialog returns, keeping the step's own stack trace.
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }
        finally
        {
            // Left running, a timer could act on the next test's dialog.
            timers.ForEach(t => t.Dispose());
        }
    }

    // A new folder: alpha (holding x.txt and sub/deep), beta, b.txt, a.txt and c.log.
    public static string Tree()
    {
        // A unique folder, so tests never share files.
        string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(root, "beta"));
        // Also creates alpha and alpha/sub.
        Directory.CreateDirectory(Path.Combine(root, "alpha/sub/deep"));
        foreach (string file in new[] { "b.txt", "a.txt", "c.log", "alpha/x.txt" })
            File.WriteAllText(Path.Combine(root, file), file);
        return root;
    }

    /// <summary>
    /// The form opened last, which is the message box while one is shown.
    /// </summary>
    public static Form Top { get { return Application.OpenForms[Application.OpenForms.Count - 1]; } }
    public static Form Window { get { return Application.OpenForms.Cast<Form>().First(f => f.GetType().Name == "MainWindow"); } }

    public static T Find<T>(string name) where T : Control
    {
        // Searches nested controls too; a name that no control holds throws.
        return (T)Window.Controls.Find(name, true)[0];
    }

    public static ListView List { get { return Find<ListView>("lvFiles"); } }
    public static string[] Entries { get { return List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); } }
    public static string Folder { get { return Find<TextBox>("txCurrentPath").Text; } }

    // One click on an entry: the list selects it, then activates it (its Activation is OneClick).
    public static void Click(string entry)
    {
        List.Items.Cast<ListViewItem>().First(i => i.Text == entry).Selected = true;
        // OnItemActivate is protected, so it is raised by reflection.
        typeof(ListView).GetMethod("OnItemActivate", Hidden).Invoke(List, new object[] { EventArgs.Empty });
    }

    public static void Press(string button, string text)
    {
        // Go reads the path box; every other button reads the filename box.
        Find<TextBox>(button == "btnGo" ? "txCurrentPath" : "txFilename").Text = text;
        Find<Button>(button).PerformClick();
    }

    public static void Menu(string text)
    {
        Window.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == text).PerformClick();
    }

    // Reads the message box on top and closes it.
    public static string CloseMessage()
    {
        Form box = Top;
        string text = (string)box.GetType().GetProperty("UIAMessage", Hidden).GetValue(box, null);
        box.Close();
        return text;
    }

    // The device's soft input panel, which the dialog holds.
    public static Microsoft.WindowsCE.Forms.InputPanel InputPanel
    {
        get { return (Microsoft.WindowsCE.Forms.InputPanel)Window.GetType().GetField("inputPanel1", Hidden).GetValue(Window); }
    }
}
