using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.GenericForms
{
	/// <summary>
	/// The grid's column setup: the columns (DatoMgd, caption in stringa) in their order, moved up and
	/// down; in CHECK mode each can also be ticked on or off (booleano). OK writes the new order back
	/// with setNewParameters.
	/// </summary>
	public class ImpostazioneColonne : Form
	{
		public enum TIPO
		{
			DATA,
			CHECK
		}

		private readonly CheckedListBox _lista = new CheckedListBox();
		private readonly ArrayList _colonne = new ArrayList();
		private bool _buttonOkPressed;

		public bool ButtonOkPressed
		{
			get { return _buttonOkPressed; }
		}

		public ImpostazioneColonne(ArrayList colonne, IParametri parametri, TIPO tipo)
		{
			IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("genericforms.dll");
			Text = diz.TrMsg("Impostazione colonne");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 320);
			_lista.SetBounds(8, 8, 200, 304);
			_lista.CheckOnClick = true;
			_lista.Enabled = true;
			foreach (DatoMgd c in colonne)
			{
				_colonne.Add(c);
				_lista.Items.Add(c.stringa, tipo == TIPO.CHECK ? c.booleano : true);
			}
			// Only the order can change in DATA mode: the ticks stay fixed.
			if (tipo == TIPO.DATA)
				_lista.ItemCheck += (s, e) => e.NewValue = e.CurrentValue;
			Button su = Bottone(diz.TrMsg("Su"), 8, (s, e) => Sposta(-1));
			Button giu = Bottone(diz.TrMsg("Giù"), 40, (s, e) => Sposta(1));
			Button ok = Bottone("OK", 248, (s, e) => { _buttonOkPressed = true; Close(); });
			Button annulla = Bottone(diz.TrMsg("Annulla"), 280, (s, e) => Close());
			AcceptButton = ok;
			CancelButton = annulla;
			Controls.AddRange(new Control[] { _lista, su, giu, ok, annulla });
		}

		private Button Bottone(string testo, int y, EventHandler click)
		{
			Button b = new Button();
			b.SetBounds(216, y, 76, 24);
			b.Text = testo;
			b.Click += click;
			return b;
		}

		private void Sposta(int delta)
		{
			int i = _lista.SelectedIndex;
			int j = i + delta;
			if (i < 0 || j < 0 || j >= _lista.Items.Count)
				return;
			bool spunta = _lista.GetItemChecked(i);
			object voce = _lista.Items[i];
			object colonna = _colonne[i];
			_lista.Items.RemoveAt(i);
			_colonne.RemoveAt(i);
			_lista.Items.Insert(j, voce);
			_colonne.Insert(j, colonna);
			_lista.SetItemChecked(j, spunta);
			_lista.SelectedIndex = j;
		}

		/// <summary>
		/// Puts the columns in the order (and, in CHECK mode, with the ticks) set in the dialog, in
		/// colonne and through parametri.setDatoAt; true when anything changed.
		/// </summary>
		public bool setNewParameters(ArrayList colonne, IParametri parametri, TIPO tipo)
		{
			bool cambiato = false;
			for (int i = 0; i < _colonne.Count && i < colonne.Count; i++)
			{
				DatoMgd c = (DatoMgd)_colonne[i];
				bool spunta = _lista.GetItemChecked(i);
				if (colonne[i] != c || (tipo == TIPO.CHECK && c.booleano != spunta))
				{
					cambiato = true;
					if (tipo == TIPO.CHECK)
						c.booleano = spunta;
					colonne[i] = c;
					if (parametri != null)
						parametri.setDatoAt(i, c);
				}
			}
			return cambiato;
		}
	}
}
