using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What every test stands on: the stand-ins, started once in this process, the program's start
/// (W_Cube_Main's constructor fills AppServices.dic), and the answering of dialogs that the
/// program's own code opens modally.
/// </summary>
static class Stand
{
    public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
    static bool started;

    /// <summary>Stand-ins up and the program started as Program starts it.</summary>
    public static void Up()
    {
        stubs.Program.Start();
        if (started) return;
        // drive C: of the program's paths: under MONO_IOMAP "C:\\x" is the folder "C:" here
        Directory.CreateDirectory("C:");
        new pos.Cube.W_Cube_Main().Dispose();
        started = true;
    }

    /// <summary>A key pressed in a control, as the control's KeyDown receives it.</summary>
    public static void Key(Control c, Keys key)
    {
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new KeyEventArgs(key) });
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// Runs a call that opens modal windows. While it runs, each message box is read and closed;
    /// every other new form goes to <paramref name="answer"/>, once, which plays the user's part.
    /// A message box is answered with <paramref name="reply"/> where one is given.
    /// Returns the texts of the message boxes in the order they came.
    /// </summary>
    public static List<string> Modal(Action call, Action<Form> answer = null, DialogResult reply = DialogResult.None)
    {
        var texts = new List<string>();
        var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().FullName.Contains("MessageBox"))
                {
                    var field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(field != null ? (string)field.GetValue(f) : f.Text);
                    if (reply != DialogResult.None) f.DialogResult = reply; else f.Close();
                }
                else if (f.Visible && seen.Add(f) && answer != null)
                {
                    // later, from the dialog's own message loop, so that this tick is over
                    f.BeginInvoke(answer, f);
                }
            }
        };
        timer.Start();
        try { call(); }
        finally { timer.Stop(); timer.Dispose(); }
        return texts;
    }

    /// <summary>Clicks a button on a shown form; message boxes are closed and their texts returned.</summary>
    public static List<string> Click(Form form, string button, Action<Form> answer = null)
    {
        return Modal(() => Find<Button>(form, button).PerformClick(), answer);
    }

    /// <summary>Sets one value in an INI file beside the program for the time of a test.</summary>
    public static IDisposable Ini(string file, string section, string key, string value)
    {
        string path = Path.Combine(Dir, file);
        string[] old = File.ReadAllLines(path);
        var lines = new List<string>();
        string cur = "";
        foreach (string l in old)
        {
            if (l.StartsWith("[")) cur = l.Trim('[', ']');
            lines.Add(cur == section && l.StartsWith(key + "=") ? key + "=" + value : l);
        }
        File.WriteAllLines(path, lines);
        return new Restore(() => File.WriteAllLines(path, old));
    }

    class Restore : IDisposable
    {
        readonly Action undo;
        public Restore(Action undo) { this.undo = undo; }
        public void Dispose() { undo(); }
    }
}
