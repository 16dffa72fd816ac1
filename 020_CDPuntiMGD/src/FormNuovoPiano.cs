/*
 * A modal dialog that asks for the name of a new elevation plane. Both buttons carry a
 * DialogResult and close the form on their own, and the caller reads the typed text through
 * NomePianoQuotato after it closes. The label, the cancel button and the caption go through the
 * CDPuntiMGD.dll dictionary. The text is returned exactly as typed, neither trimmed nor checked,
 * so it may be empty.
 */
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace CDPuntiMGD
{
	/// <summary>Asks the name of a new elevation plane (piano quotato).</summary>
	public class FormNuovoPiano : Form
	{
		/// <summary>
		/// The dictionary is fetched from the shared factory for each form instance.
		/// </summary>
		private IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("CDPuntiMGD.dll");
		private Label labelNome;
		private TextBox tb_nome;
		private Button b_OK;
		private Button b_annulla;

		public FormNuovoPiano()
		{
			labelNome = new Label { Name = "labelNome", Text = _diz.TrMsg("Piano quotato"), Location = new Point(10, 14), Size = new Size(100, 20) };
			tb_nome = new TextBox { Name = "tb_nome", Location = new Point(115, 11), Size = new Size(160, 20) };
			// Enter fires AcceptButton, so it closes the form with OK just as a click does.
			b_OK = new Button { Name = "b_OK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(115, 44), Size = new Size(75, 23) };
			b_annulla = new Button { Name = "b_annulla", Text = _diz.TrMsg("Annulla"), DialogResult = DialogResult.Cancel, Location = new Point(200, 44), Size = new Size(75, 23) };
			Controls.Add(labelNome);
			Controls.Add(tb_nome);
			Controls.Add(b_OK);
			Controls.Add(b_annulla);
			AcceptButton = b_OK;
			CancelButton = b_annulla;
			Name = "FormNuovoPiano";
			Text = _diz.TrMsg("Nuovo Piano Quotato...");
			ClientSize = new Size(288, 78);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		public string NomePianoQuotato
		{
			// The text is read live from the box, so it is meaningful once the dialog has closed
			// with OK.
			get { return tb_nome.Text; }
		}
	}
}
