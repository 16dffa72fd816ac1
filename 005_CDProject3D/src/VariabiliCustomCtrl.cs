using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatania.CADFactoryMgd;
using Quatania.CDEngineeringMix;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;

namespace Quatania.CD_SE_3Mgd
{
	/// <summary>The command a custom variables editor works for.</summary>
	public enum COMMAND_CONTEXT
	{
		PROGETTO_3D,
	}

	/// <summary>
	/// The custom variables of the sections: each a named group of (chainage, value) of the alignment (group codes
	/// 1521-1530, name in 22450). The names known to the suite are kept in the file VariabiliPersonalizzate.txt of the
	/// install folder. The left list holds the names (row Tag: the variable's group), the right grid the values of the
	/// selected one; "Progressiva" adds a value at a chainage picked through SelezioneProgCallBack.
	/// </summary>
	public class VariabiliCustomCtrl : UserControl
	{
		public delegate void SelezioneProgDelegate(out double prog);

		public const int PRIMO_GRUPPO = 1521, ULTIMO_GRUPPO = 1530;
		private const int NOME = 22450;

		public SelezioneProgDelegate SelezioneProgCallBack;

		private readonly ITracciato _tracciato;
		private readonly DataGridView dgvVariabili;
		private readonly CDGridControl gridValori;

		public VariabiliCustomCtrl(ITracciato tracciato, COMMAND_CONTEXT contesto)
		{
			_tracciato = tracciato;
			dgvVariabili = new DataGridView { Name = "dgvVariabili", Dock = DockStyle.Left, Width = 180, AllowUserToAddRows = true, RowHeadersVisible = false };
			dgvVariabili.Columns.Add("nome", "Nome");
			dgvVariabili.SelectionChanged += (s, e) => MostraValori();
			gridValori = new CDGridControl { Dock = DockStyle.Fill };
			var prog = new Button { Name = "prog", Text = "Progressiva", Dock = DockStyle.Bottom };
			prog.Click += Prog_Click;
			Controls.Add(gridValori);
			Controls.Add(dgvVariabili);
			Controls.Add(prog);
			CaricaFileVariabili();
			caricaContainers();
		}

		private static string FileVariabili => CADFactory.GetGeneralUtils().GetCDPath() + "VariabiliPersonalizzate.txt";

		public DataGridView GetDataGridVariabili() => dgvVariabili;

		private IEnumerable<DataGridViewRow> Righe => dgvVariabili.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && r.Cells[0].Value is string s && s.Trim() != "");

		/// <summary>Adds a row for each name of the suite's file not listed yet.</summary>
		public void CaricaFileVariabili()
		{
			if (!File.Exists(FileVariabili)) return;
			foreach (string nome in File.ReadAllLines(FileVariabili).Select(l => l.Trim()).Where(l => l != ""))
				Riga(nome);
		}

		public void SalvaFileVariabili()
		{
			dgvVariabili.EndEdit();
			var nomi = new List<string>();
			if (File.Exists(FileVariabili)) nomi.AddRange(File.ReadAllLines(FileVariabili).Select(l => l.Trim()).Where(l => l != ""));
			foreach (DataGridViewRow r in Righe)
				if (!nomi.Contains(((string)r.Cells[0].Value).Trim())) nomi.Add(((string)r.Cells[0].Value).Trim());
			File.WriteAllLines(FileVariabili, nomi);
		}

		private DataGridViewRow Riga(string nome)
		{
			DataGridViewRow r = Righe.FirstOrDefault(x => ((string)x.Cells[0].Value).Trim() == nome);
			if (r != null) return r;
			r = dgvVariabili.Rows[dgvVariabili.Rows.Add(nome)];
			return r;
		}

		/// <summary>The alignment's variable groups, each on the row of its name.</summary>
		public void caricaContainers()
		{
			for (int codice = PRIMO_GRUPPO; codice <= ULTIMO_GRUPPO; codice++)
			{
				IGroup g = _tracciato.getGroup(codice);
				var nome = new DatoMgd();
				if (g == null || g.getDato(NOME, nome) == 0 || string.IsNullOrEmpty(nome.stringa)) continue;
				Riga(nome.stringa).Tag = g;
			}
			MostraValori();
		}

		/// <summary>Writes every named row's values to the alignment, a new variable in the first free group code.</summary>
		public void SalvaContainers()
		{
			dgvVariabili.EndEdit();
			var usati = new HashSet<int>(Righe.Select(r => r.Tag).OfType<IGroup>().Select(g => g.getTipo()));
			foreach (DataGridViewRow r in Righe)
			{
				IGroup g = r.Tag as IGroup;
				if (g == null)
				{
					int codice = Enumerable.Range(PRIMO_GRUPPO, ULTIMO_GRUPPO - PRIMO_GRUPPO + 1).FirstOrDefault(c => !usati.Contains(c));
					if (codice == 0) continue;
					usati.Add(codice);
					g = CDEngineeringFactory.allocaICDObject(1400) as IGroup;
					g.setTipo(codice);
				}
				g.setDato(new DatoMgd(NOME) { stringa = ((string)r.Cells[0].Value).Trim() });
				_tracciato.setContainer(g);
				r.Tag = _tracciato.getGroup(g.getTipo());
			}
		}

		private IGroup Corrente()
		{
			DataGridViewRow r = dgvVariabili.CurrentRow;
			if (r == null || r.IsNewRow || !(r.Cells[0].Value is string s) || s.Trim() == "") return null;
			if (r.Tag == null)
			{
				var g = CDEngineeringFactory.allocaICDObject(1400) as IGroup;
				g.setTipo(PRIMO_GRUPPO);
				r.Tag = g;
			}
			return r.Tag as IGroup;
		}

		private void MostraValori()
		{
			IGroup g = Corrente();
			gridValori.setDatiTable(g, 0);
		}

		/// <summary>A value of the selected variable at a picked chainage.</summary>
		private void Prog_Click(object sender, EventArgs e)
		{
			IGroup g = Corrente();
			if (g == null || SelezioneProgCallBack == null) return;
			SelezioneProgCallBack(out double prog);
			var membro = g.addNew(null) as IGroupMember;
			membro?.setDato(new DatoMgd(0) { reale = prog });
			gridValori.aggiorna();
		}
	}
}
