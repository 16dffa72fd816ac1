// Stands in for the CAD program's .NET API, editor input (Editor, implied selection): messages go to CadHost's log.
using System.Collections.Generic;
using System.Linq;
using CadDrawing;
#if BRICSCAD
using Teigha.DatabaseServices;
using Bricscad.ApplicationServices;

namespace Bricscad.EditorInput
#else
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.AutoCAD.EditorInput
#endif
{
    public enum PromptStatus { Error = -5001, Cancel = -5002, None = 5000, Modeless = 5027, Other = 5028, OK = 5100, Keyword = -5005 }

    public class Editor
    {
        readonly Document document;
        ObjectId[] implied = new ObjectId[0];

        internal Editor(Document document) { this.document = document; }

        /// <summary>Writes to the command line (the host's log); a leading new line starts the line.</summary>
        public void WriteMessage(string message)
        {
            Session.Log(message.TrimStart('\n', '\r'));
        }

        /// <summary>The pickfirst selection: OK with the entities still in the drawing, Error when there are none.</summary>
        public PromptSelectionResult SelectImplied()
        {
            var live = implied.Where(id => id.Entity != null && !id.Entity.Erased).ToArray();
            return new PromptSelectionResult(live.Length > 0 ? PromptStatus.OK : PromptStatus.Error, live.Length > 0 ? new SelectionSet(live) : null);
        }

        /// <summary>Sets the pickfirst selection (as the user picking in the drawing does) and tells the document.</summary>
        public void SetImpliedSelection(ObjectId[] ids)
        {
            implied = ids ?? new ObjectId[0];
            document.OnImpliedSelectionChanged();
        }
    }

    public class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) { Status = status; Value = value; }
        public PromptStatus Status { get; }
        public SelectionSet Value { get; }
    }

    public class SelectionSet
    {
        readonly List<SelectedObject> items;
        internal SelectionSet(IEnumerable<ObjectId> ids) { items = ids.Select(i => new SelectedObject(i)).ToList(); }
        public int Count => items.Count;
        public SelectedObject this[int index] => items[index];
    }

    public class SelectedObject
    {
        internal SelectedObject(ObjectId id) { ObjectId = id; }
        public ObjectId ObjectId { get; }
    }
}
