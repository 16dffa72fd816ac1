/*
 * Two small dialogs built in code, both using the cdrilievo.dll dictionary. FormOk is a resizable
 * frame whose fill panel the caller populates through panel before showing it. Its only button is
 * docked at the bottom and closes with OK; since no CancelButton is set, Escape does not close it.
 * singleDatoForm shows a caption and a label that the caller sets, and GetTextBoxDato returns the
 * typed text once the form has closed.
 */
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace Quatania.cdrilievo
{
    /// <summary>A dialog around a panel the caller fills, closed with OK.</summary>
    public class FormOk : Form
    {
        private readonly Panel _panel;

        public FormOk()
        {
            IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll");
            Button ok = new Button { Name = "buttonOk", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            _panel = new Panel { Name = "panel", Dock = DockStyle.Fill };
            // The fill panel is added before the bottom-docked button. Docking runs in reverse
            // order of the collection, so the button takes its strip first and the panel fills
            // what is left.
            Controls.Add(_panel);
            Controls.Add(ok);
            AcceptButton = ok;
            Name = "FormOk";
            ClientSize = new Size(420, 320);
            StartPosition = FormStartPosition.CenterParent;
            // Callers that set Text in an object initializer replace this caption, because the
            // initializer runs after the constructor.
            Text = diz.TrMsg("Parametri");
        }

        public Panel panel
        {
            get { return _panel; }
        }
    }

    /// <summary>Asks for one value: a label, a text box, OK and Cancel.</summary>
    public class singleDatoForm : Form
    {
        private readonly Label _label = new Label { Name = "label", Location = new Point(12, 12), AutoSize = true };
        private readonly TextBox _textBox = new TextBox { Name = "textBoxDato", Location = new Point(12, 36), Width = 260 };

        public singleDatoForm()
        {
            IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll");
            // Both buttons close the form through their DialogResult, and the caller checks that
            // result before reading the text.
            Button ok = new Button { Name = "buttonOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(116, 70) };
            Button cancel = new Button { Name = "buttonAnnulla", Text = diz.TrMsg("Annulla"), DialogResult = DialogResult.Cancel, Location = new Point(197, 70) };
            Controls.AddRange(new Control[] { _label, _textBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Name = "singleDatoForm";
            ClientSize = new Size(284, 104);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }

        public void setTitle(string title)
        {
            Text = title;
        }

        public void setLabel(string label)
        {
            _label.Text = label;
        }

        public string GetTextBoxDato
        {
            get { return _textBox.Text; }
        }
    }
}
