using System;
using Control = System.Windows.Forms.Control;
#if BRICSCAD
using Bricscad.ApplicationServices;
using Bricscad.Windows;
#else
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;
#endif

namespace Quatania.CDPalette
{
    /// <summary>A palette of the suite: a control with a name, told the set that holds it.</summary>
    public interface ICDPaletteSet
    {
        string PaletteName { get; }
        CDPaletteSet PaletteSet { get; set; }
    }

    /// <summary>The suite's palette set: the CAD program's palette set holding the suite's palettes by name, relaying the
    /// document events to them. A handler is taken once, however often a palette subscribes it.</summary>
    public class CDPaletteSet
    {
        readonly PaletteSet set;
        readonly System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
        DocumentCollectionEventHandler becameCurrent, toBeDestroyed;
        DocumentDestroyedEventHandler destroyed;
        PaletteSetStateEventHandler stateChanged;

        internal CDPaletteSet(string name)
        {
            set = new PaletteSet(name);
            set.StateChanged += (s, e) => stateChanged?.Invoke(this, e);
            DocumentCollection dm = GetDwgManager();
            dm.DocumentBecameCurrent += (s, e) => becameCurrent?.Invoke(this, e);
            dm.DocumentToBeDestroyed += (s, e) => toBeDestroyed?.Invoke(this, e);
            dm.DocumentDestroyed += (s, e) => destroyed?.Invoke(this, e);
        }

        internal void AddPalette(string name, Control palette)
        {
            names.Add(name);
            set.Add(name, palette);
        }

        public bool Visible
        {
            get => set.Visible;
            set => set.Visible = value;
        }

        public void ActivatePalette(string name)
        {
            int i = names.IndexOf(name);
            if (i >= 0) set.Activate(i);
        }

        public void RemovePalette(string name)
        {
            int i = names.IndexOf(name);
            if (i < 0) return;
            names.RemoveAt(i);
            set.Remove(i);
        }

        public DocumentCollection GetDwgManager() => Application.DocumentManager;

        public event DocumentCollectionEventHandler DwgBecameCurrent
        {
            add { if (!Has(becameCurrent, value)) becameCurrent += value; }
            remove { becameCurrent -= value; }
        }

        public event DocumentCollectionEventHandler DwgToBeDestroyed
        {
            add { if (!Has(toBeDestroyed, value)) toBeDestroyed += value; }
            remove { toBeDestroyed -= value; }
        }

        public event DocumentDestroyedEventHandler DwgDestroyed
        {
            add { if (!Has(destroyed, value)) destroyed += value; }
            remove { destroyed -= value; }
        }

        public event PaletteSetStateEventHandler StateChanged
        {
            add { if (!Has(stateChanged, value)) stateChanged += value; }
            remove { stateChanged -= value; }
        }

        static bool Has(Delegate list, Delegate d) => list != null && Array.IndexOf(list.GetInvocationList(), d) >= 0;
    }

    public static class CDPaletteSetInitializer
    {
        /// <summary>A new palette set titled with the palette's name, holding the palette (a control), which is told its set.</summary>
        public static CDPaletteSet CreateCDPaletteSet(ICDPaletteSet palette)
        {
            var set = new CDPaletteSet(palette.PaletteName);
            set.AddPalette(palette.PaletteName, (Control)palette);
            palette.PaletteSet = set;
            return set;
        }
    }
}
