// Stands in for two programs of Windows that the suite starts by name (through the scripts explorer.exe and notepad.exe
// beside it): explorer.exe, the file browser, and notepad.exe, the text editor. WindowsPrograms explorer|notepad ARGS...
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

static class WindowsPrograms
{
    [STAThread]
    static void Main(string[] args)
    {
        string line = string.Join(" ", args.Skip(1));
        Application.Run(args[0] == "notepad" ? Notepad(line) : Explorer(line));
    }

    /// <summary>notepad FILE (the whole command line names the file): a window showing its text, which also goes to stdout.</summary>
    static Form Notepad(string file)
    {
        string text = File.ReadAllText(file);
        Console.WriteLine(text);
        var form = new Form { Text = Path.GetFileName(file), Width = 800, Height = 600 };
        form.Controls.Add(new TextBox { Multiline = true, WordWrap = false, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = text });
        return form;
    }

    /// <summary>explorer [/select,]PATH, fields split by commas: a window listing the folder PATH, or with /select PATH's folder with
    /// PATH selected; with no folder named, or one that is not there, the computer's drives. The folder and its entries (the
    /// selected one marked *) also go to stdout.</summary>
    static Form Explorer(string line)
    {
        string[] fields = line.Split(',').Select(f => f.Trim().Trim('"')).ToArray();
        bool select = fields.Contains("/select", StringComparer.OrdinalIgnoreCase);
        string target = fields.LastOrDefault(f => f.Length > 0 && !f.Equals("/select", StringComparison.OrdinalIgnoreCase));
        string folder = target != null && select ? Path.GetDirectoryName(target.TrimEnd('/')) : target;
        string[] entries;
        if (folder != null && Directory.Exists(folder))
            entries = Directory.GetFileSystemEntries(folder).OrderBy(e => e, StringComparer.OrdinalIgnoreCase).ToArray();
        else
        {
            folder = "Computer";
            entries = Environment.GetLogicalDrives();
        }
        var list = new ListBox { Dock = DockStyle.Fill };
        Console.WriteLine(folder);
        foreach (string e in entries)
        {
            string name = Path.GetFileName(e);
            bool selected = select && e == target.TrimEnd('/');
            Console.WriteLine((selected ? "* " : "  ") + (name.Length > 0 ? name : e));
            list.Items.Add(name.Length > 0 ? name : e);
            if (selected) list.SelectedIndex = list.Items.Count - 1;
        }
        var form = new Form { Text = folder, Width = 640, Height = 480 };
        form.Controls.Add(list);
        return form;
    }
}
