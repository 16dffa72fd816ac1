// Stand-in for LAStools lasview: a plain window listing the files given with -i (points and extent of each).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LasStandIn;

static class LasView
{
    [STAThread]
    static void Main(string[] args)
    {
        var lines = new List<string>();
        foreach (var a in args)
        {
            if (a.StartsWith("-")) continue;
            try
            {
                var las = LasFile.Read(a);
                lines.Add(a + ": " + las.Points.Count + " points, X " + las.MinX + " .. " + las.MaxX + ", Y " + las.MinY + " .. " + las.MaxY + ", Z " + las.MinZ + " .. " + las.MaxZ);
            }
            catch (Exception ex) { lines.Add(a + ": " + ex.Message); }
        }
        lines.ForEach(Console.WriteLine);
        // lasview draws the points in 3D; this window only shows the text lines.
        var form = new Form { Text = "lasview", Width = 640, Height = 240 };
        form.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, Lines = lines.ToArray() });
        Application.Run(form);
    }
}
