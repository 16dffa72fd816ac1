using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Quatania.BimTests
{
    /// <summary>The user at the modal dialogs of a call: each step waits for the modal dialog on top whose type name it
    /// names (a message box is "MessageBoxForm"), then acts on it from the message loop, so a step may open a nested
    /// dialog that the next step answers. Fails when steps are left over or a dialog waits with no step.</summary>
    public sealed class Ui
    {
        readonly Queue<(string type, Action<Form> act)> steps = new Queue<(string, Action<Form>)>();
        readonly HashSet<Form> acting = new HashSet<Form>();
        public readonly List<string> Seen = new List<string>();
        Exception error;

        public Ui On(string formType, Action<Form> act)
        {
            steps.Enqueue((formType, act));
            return this;
        }

        /// <summary>A message box answered with its default (first) button; its text is kept in Seen.</summary>
        public Ui Message(DialogResult answer = DialogResult.OK) => On("MessageBoxForm", f => { f.DialogResult = answer; });

        public T Run<T>(Func<T> call)
        {
            T result = default(T);
            Scenario.Sta(() =>
            {
                var timer = new Timer { Interval = 40 };
                int idle = 0;
                timer.Tick += (o, e) =>
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (top == null || acting.Contains(top)) return;
                    if (steps.Count == 0 || steps.Peek().type != top.GetType().Name)
                    {
                        if (++idle < 100) return;
                        error = error ?? new InvalidOperationException("dialog " + top.GetType().Name + " \"" + top.Text + "\" waits with no step");
                        top.DialogResult = DialogResult.Cancel;
                        return;
                    }
                    idle = 0;
                    var step = steps.Dequeue();
                    acting.Add(top);
                    Seen.Add(top.GetType().Name + ": " + (Field(top, "msgbox_text") ?? top.Text));
                    top.BeginInvoke((Action)(() =>
                    {
                        try { step.act(top); }
                        catch (Exception ex) { error = error ?? ex; top.DialogResult = DialogResult.Cancel; }
                        finally { acting.Remove(top); }
                    }));
                };
                timer.Start();
                Application.ThreadException += (o, e) => error = error ?? e.Exception;
                try { result = call(); }
                finally { timer.Dispose(); }
            });
            if (error != null) throw new Exception("dialog step failed", error);
            if (steps.Count > 0) throw new InvalidOperationException(steps.Count + " steps left, next " + steps.Peek().type);
            return result;
        }

        // ---- acting on a form's own controls and handlers, as the user's clicks reach them ----

        public static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return f.GetValue(o);
            }
            return null;
        }

        public static T Get<T>(object o, string name) => (T)Field(o, name);

        /// <summary>Calls a form's own event handler (handler(sender, args)).</summary>
        public static object Call(object o, string handler, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (m == null) throw new MissingMethodException(o.GetType().Name, handler);
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        public static void Protected(Control c, string method, EventArgs args)
        {
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null);
                if (m != null) { m.Invoke(c, new object[] { args }); return; }
            }
            throw new MissingMethodException(c.GetType().Name, method);
        }

        /// <summary>A right click on a tree node (selects it first, as the forms' handlers expect of a click).</summary>
        public static void RightClick(TreeView tv, TreeNode node)
        {
            Protected(tv, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0));
        }

        public static void Select(TreeView tv, TreeNode node) => tv.SelectedNode = node;
    }
}
