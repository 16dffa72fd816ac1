// Stands in for the CAD program's .NET API, application services (Application, DocumentManager, Document): the drawing is CadDrawing's, commands go to CadHost.
using System;
using System.Collections.Generic;
using CadDrawing;
#if BRICSCAD
using Teigha.DatabaseServices;
using Bricscad.EditorInput;

namespace Bricscad.ApplicationServices
#else
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
#endif
{
    public static class Application
    {
        static readonly DocumentCollection manager = new DocumentCollection();

        /// <summary>The open documents: the host's one drawing (Drawing.Current).</summary>
        public static DocumentCollection DocumentManager => manager;
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);
    public delegate void DocumentDestroyedEventHandler(object sender, DocumentDestroyedEventArgs e);
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public class DocumentDestroyedEventArgs : EventArgs
    {
        public DocumentDestroyedEventArgs(string fileName) { FileName = fileName; }
        public string FileName { get; }
    }

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(string globalCommandName) { GlobalCommandName = globalCommandName; }
        public string GlobalCommandName { get; }
    }

    /// <summary>The host's documents; one Document object per drawing, so a document keeps its identity.</summary>
    public class DocumentCollection
    {
        readonly Dictionary<Drawing, Document> documents = new Dictionary<Drawing, Document>();

        public Document MdiActiveDocument
        {
            get
            {
                Drawing d = Drawing.Current;
                if (!documents.TryGetValue(d, out Document doc)) documents[d] = doc = new Document(d);
                return doc;
            }
        }

        public event DocumentCollectionEventHandler DocumentBecameCurrent;
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;
        public event DocumentDestroyedEventHandler DocumentDestroyed;
    }

    public class Document
    {
        internal Document(Drawing drawing)
        {
            Drawing = drawing;
            Database = new Database(drawing);
            Editor = new Editor(this);
        }

        internal Drawing Drawing { get; }
        public Database Database { get; }
        public Editor Editor { get; }

        /// <summary>The drawing's file path ("Drawing1.dwg" for a drawing never saved) and whether it has one.</summary>
        public string Name => Drawing.FileName ?? "Drawing1.dwg";
        public bool IsNamedDrawing => Drawing.FileName != null;

        /// <summary>Queues a command string to the CAD program (the host runs it after the running command).</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            Session.Execute(command);
        }

        /// <summary>Raised when the pickfirst selection changes (Editor.SetImpliedSelection).</summary>
        public event EventHandler ImpliedSelectionChanged;
        public event CommandEventHandler CommandEnded;

        internal void OnImpliedSelectionChanged() => ImpliedSelectionChanged?.Invoke(this, EventArgs.Empty);
    }
}

#if !BRICSCAD
namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
    }
}
#endif
