// Stands in for the CAD program's .NET API, palette sets (PaletteSet and its state event): a palette set is a plain tool window over CadHost's window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
#if BRICSCAD
namespace Bricscad.Windows
#else
namespace Autodesk.AutoCAD.Windows
#endif
{
    public enum StateEventIndex { Show = 0, Hide = 1 }

    public delegate void PaletteSetStateEventHandler(object sender, PaletteSetStateEventArgs e);

    public class PaletteSetStateEventArgs : EventArgs
    {
        public PaletteSetStateEventArgs(StateEventIndex newState) { NewState = newState; }
        public StateEventIndex NewState { get; }
    }

    /// <summary>A set of palettes (controls) shown one at a time in a tool window, named "PaletteSet" so the host
    /// can tell it from dialogs. Closing the window hides the set and raises StateChanged (Hide) first.</summary>
    public class PaletteSet
    {
        readonly List<KeyValuePair<string, Control>> palettes = new List<KeyValuePair<string, Control>>();
        Form window;
        bool visible;

        public PaletteSet(string name) { Name = name; }

        public string Name { get; set; }
        public int Count => palettes.Count;
        public event PaletteSetStateEventHandler StateChanged;

        public void Add(string name, Control control)
        {
            palettes.Add(new KeyValuePair<string, Control>(name, control));
            control.Dock = DockStyle.Fill;
            control.Visible = palettes.Count == 1;
            window?.Controls.Add(control);
        }

        /// <summary>Shows the palette at the index and hides the others.</summary>
        public void Activate(int index)
        {
            for (int i = 0; i < palettes.Count; i++) palettes[i].Value.Visible = i == index;
            if (window != null) window.Text = Name + " - " + palettes[index].Key;
        }

        /// <summary>Takes the palette out of the set: it is hidden (and stays in the window, which disposes it).</summary>
        public void Remove(int index)
        {
            palettes[index].Value.Visible = false;
            palettes.RemoveAt(index);
            if (palettes.Count == 0) Visible = false;
        }

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                if (value)
                {
                    if (window == null) window = NewWindow();
                    window.Show();
                }
                else window?.Hide();
            }
        }

        Form NewWindow()
        {
            var f = new Form { Name = "PaletteSet", Text = Name, ClientSize = new Size(300, 700), FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false };
            if (Application.OpenForms.Count > 0) f.Owner = Application.OpenForms[0];
            foreach (var p in palettes) f.Controls.Add(p.Value);
            f.FormClosing += (s, e) =>
            {
                if (e.CloseReason != CloseReason.UserClosing) return;
                e.Cancel = true;
                StateChanged?.Invoke(this, new PaletteSetStateEventArgs(StateEventIndex.Hide));
                Visible = false;
            };
            return f;
        }
    }
}
