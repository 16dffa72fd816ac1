/*
 * Runs point insertion, point editing and a separate point-substitution command through modal
 * dialogs that act on a shared DrawUtlity instance. inspnt2 and modpnt set the static edit flag
 * and then construct Program, whose constructor carries out the whole command. It loads saved data
 * for insertion, or asks for an existing point when editing. On OK it draws or edits, and then
 * saves the data.
 */
using System;
using System.Windows.Forms;

using Quatania.CDTranslatorMgd;

using Quatania;
using Quatania.ProjectManager;

namespace CDPuntiMGD
{
	public enum tagCD
	{
		/// <summary>
		/// Later members take the following values: Codice 1, Quota 2, Descrizione 3.
		/// </summary>
		Nome = 0,
		Codice,
		Quota,
		Descrizione
	};


	public class Program
	{
		private	FormInspnt formInspnt;

		/// <summary>
		/// Static, so it must be set before the constructor runs, because the constructor reads it
		/// to choose between insert and edit.
		/// </summary>
		static bool edit;

		public static void inspnt2()
		{
			edit = false;
			new Program();
		}

		public static void modpnt()
		{
			edit = true;
			new Program();
		}

		public Program()
		{
			IDizionarioMgd d = IDizionarioFactoryMgd.getFactory().getDizionario("CDPuntiMGD.dll");

			if (!CDProjectManager.IsCDInizializzato()) return;

			DrawUtlity dwu = new DrawUtlity();
			dwu.SetDecimals();

			if (!edit)
			{
				dwu.LoadElencoPianiQuotati();
				dwu.LoadLastPointPianiQuotati();
				dwu.DeSerializeDati();
			}

			if (edit)
			{
				int edit_result = dwu.ScegliCDPunto();
				// A non-positive result ends the command before the dialog opens and before
				// SerializeDati runs.
				if (edit_result <= 0) return;
			}

			formInspnt = new FormInspnt(edit);
			formInspnt.DrawUtils = dwu;
			formInspnt.InizializzaDati();

			DialogResult result = formInspnt.ShowDialog();

			if (result == DialogResult.OK)
			{
				if (!edit)
				{
					if (formInspnt.IsInserimentoSingolo)
					{
						int result1 = dwu.ScegliPunto(false);

						if (result1 > 0)
						{
							// When the height is not taken from the drawing, the form's typed
							// height replaces the picked point's z.
							if (!formInspnt.Z_daDisegno)
								dwu.CDP.Pnt.z = Convert.ToDouble(formInspnt.quota);

							string strPianoQuotato = dwu.CDP.NomePianoQuotato;
							dwu.CreaLayerPuntiTopo(strPianoQuotato);

							if (dwu.DisegnaCDPunto() == 0)
							{
								MessageBox.Show(d.TrMsg("Impossibile disegnare il punto!"), d.TrMsg("Attenzione!"));
								// This return also skips SerializeDati.
								return;
							}
						}
					}
					else
					{
						string strPianoQuotato = dwu.CDP.NomePianoQuotato;
						dwu.CreaLayerPuntiTopo(strPianoQuotato);
						dwu.DisegnaCDPuntoContinuo(formInspnt.Z_daDisegno, formInspnt.quota);
					}
				}
				else
					dwu.EditPt();
			}

			dwu.SerializeDati();
		}



		[STAThread]
		public static void pntsost2()
		{
			IDizionarioMgd d = IDizionarioFactoryMgd.getFactory().getDizionario("CDPuntiMGD.dll");

			if (!CDProjectManager.IsCDInizializzato()) return;

			DrawUtlity dwu = new DrawUtlity();
			dwu.SetDecimals();

			// The translated entry is added before the stored list is loaded.
			dwu.ElencoPianiQuotati.Add(d.TrMsg("Nuovo Piano Quotato..."));
			dwu.LoadElencoPianiQuotati();

			FormPntsost frmPntsost = new FormPntsost();
			frmPntsost.DrawUtils = dwu;
			frmPntsost.InizializzaDati();

			DialogResult result = frmPntsost.ShowDialog();

			if (result == DialogResult.OK)
			{
				dwu.DisegnaPNTSOST();
			}
		}
	}
}
