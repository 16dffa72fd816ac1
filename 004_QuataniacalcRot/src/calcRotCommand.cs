/*
 * Runs an interactive command on a road alignment: the constructor picks an alignment, builds a
 * modal form with a general-parameters page, a standards panel and grid pages for the alignment's
 * data groups, and plots two band charts. Edits made in the grids or in the standards panel are
 * passed to the alignment through gestisciEvento, and most of them redraw the chart. Chart and
 * grid keep the current progressive in step in both directions. Picking a point in CAD hides the
 * form and re-enables the main window for the pick. When the dialog closes, the procedures and the
 * alignment pointer are released and the form size is saved for the next run.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Serie;
using Quatania.CDChartControl;
using Quatania.CDChartElements;
using System.Drawing;
using Quatania.PaletteNormativaTracciato;
using Quatania.CADFactoryMgd;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;
using Quatania.ProjectManager;
using Quatania.CDTranslatorMgd;
using System.Runtime.InteropServices;
using System.Text;

namespace Quatania.calcRot
{
	public class calcRotCommand
	{
		/// <summary>
		/// Key passed to getDato to read a record's progressive; the value read lands in
		/// DatoMgd.reale.
		/// </summary>
		private const int PROGRESSIVA_KEY = 22150;
		/// <summary>
		/// Bit tested in getDato's return value: when the result ANDed with it equals it, the key
		/// was found.
		/// </summary>
		private const int DATO_FOUND = 1;
		/// <summary>
		/// Sentinel that getProgressiva returns when no progressive is available. Callers compare
		/// against it, so a record whose real progressive is -9999 is also treated as missing.
		/// </summary>
		private const double PROG_DEFAULT = -9999.0;

		/// <summary>
		/// Selected alignment; the event handlers check it for null before forwarding anything to
		/// it.
		/// </summary>
		private ITracciato tracciato;
		private CalcRotForm cdForm;

		// serve per assegnare il focus alla form
		[DllImport("user32.dll")]
		static extern IntPtr SetActiveWindow(IntPtr hwnd);

		/// <summary>
		/// Used with the process main window handle to let CAD input through while the form is
		/// hidden, and to block it again once the form is back.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);

		//-------------------------------------------------------------		
		public static void Start()
		{
			// All the work happens inside the constructor; the instance is not kept.
			calcRotCommand cmd = new calcRotCommand();
		}
		/// <summary>
		/// Procedures obtained for the two chart bands; delProcs runs before each refill, so only
		/// the latest set is held.
		/// </summary>
		private ArrayList calcRotProcsAndPlan = new ArrayList();
		private ArrayList calcRotProcsCigli = new ArrayList();
		/// <summary>
		/// Dictionary used to translate every user message through TrMsg.
		/// </summary>
		private Quatania.CDTranslatorMgd.IDizionarioMgd _diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("calcrot.dll");
		/// <summary>
		/// Wait window shown while the drawing is updated after OK.
		/// </summary>
		private WaitWnd.WaitControl waitControl = new WaitWnd.WaitControl();

		//-------------------------------------------------------------
		public calcRotCommand()
		{
			// Without an initialised project nothing is created, not even the form.
			if (!CDProjectManager.IsCDInizializzato()) return;
			ITracciatoFactoryMgd tracfactory = ITracciatoFactoryMgd.getFactory((int)ITracciatoFactoryMgd.ReturnCode.HORIZONTAL);
			tracciato = tracfactory.selezionaTracciato(_diz.TrMsg("Seleziona tracciato: "), 1, 1);
			if (tracciato == null)
				return;
			// Only road alignments continue; any other type gets a warning and the command ends.
			if (tracciato.getTipoTracciato() != (int)ITracciato.TipoTracciato.TRACCIATO_STRADALE)
			{
				MessageBox.Show(_diz.TrMsg("Comando abilitato solo per tracciati stradali"), "Civil Design", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			cdForm = new Quatania.calcRot.CalcRotForm(tracciato, this);
			CalcRotParameters calcRotParameters = null;
			PanelNormativa pnlNormativa = null;
			IGroup group = null;

			for (int i = 0; i < 7; i++)
			{
				TabPage tabPage1 = new System.Windows.Forms.TabPage();

				// Cleared only when a group exists but gets no grid, in which case the page is not
				// added to the form.
				bool soppress = true;
				// Crea Il tabcontrol
				switch (i)
				{
					case 0:
						calcRotParameters = new Quatania.calcRot.CalcRotParameters(tracciato);
						calcRotParameters.Dock = System.Windows.Forms.DockStyle.Fill;
						break;
					case 1:
						group = tracciato.getGroup(ITracciatoFactoryMgd.TypeGroup.CALCROT_BANCHINE);//add banchine
						break;
					case 2:
						pnlNormativa = new PanelNormativa(tracciato.getTipoTracciato());
						break;
					case 3:
						group = (IGroup)tracciato.getGroup(ITracciatoFactoryMgd.TypeGroup.CALCROT_CONFIGURAZIONI);//add CALCROT_CONFIGURAZIONI
						break;
					case 4:
						group = (IGroup)tracciato.getGroup(ITracciatoFactoryMgd.TypeGroup.CALCROT_ADEGUAMENTI);//add CALCROT_ADEGUAMENTI
						break;
					case 5:
						group = (IGroup)tracciato.getGroup(ITracciatoFactoryMgd.TypeGroup.CALCROT_ATTRAVORSAMENTI);//add CALCROT_ATTRAVORSAMENTI
						break;
					case 6:
						group = (IGroup)tracciato.getGroup(ITracciatoFactoryMgd.TypeGroup.CALCROT_CONTRAPENDENZE);//add CALCROT_CONTRAPENDENZE
						break;
					case 7:
						group = (IGroup)tracciato.getGroup(ITracciatoFactoryMgd.TypeGroup.RENDERING_BORDER);//add RENDERING_BORDER
						break;
					case 8:
						group = (IGroup)tracciato.getGroup(ITracciatoFactoryMgd.TypeGroup.RENDERING_DRAINAGE);//add RENDERING_DRAINAGE
						break;
					case 9:
						group = (IGroup)tracciato.getGroup(ITracciatoFactoryMgd.TypeGroup.RENDERING_FINALSLOPE);//add RENDERING_FINALSLOPE
						break;
					case 10:
						group = (IGroup)tracciato.getGroup(ITracciatoFactoryMgd.TypeGroup.RENDERING_DITCH);//add RENDERING_DITCH
						break;
					case 11:
						group = (IGroup)tracciato.getGroup(ITracciatoFactoryMgd.TypeGroup.RENDERING_DITCHHORIZ);//add RENDERING_DITCHHORIZ
						break;
				}
				switch (i)
				{
					case 0:
						tabPage1.Text = _diz.TrMsg("DATI GENERALI");
						break;
					case 2:
						// The standards page takes its title from the panel's Name.
						tabPage1.Text = pnlNormativa.Name;
						break;
					case 1:
					case 3:
					case 4:
					case 5:
					case 6:
					case 7:
					case 8:
					case 9:
					case 10:
					case 11:
						if (group != null)
							tabPage1.Text = ((ICDObjectMgd)group).getDescrizioneTipo();
						break;
				}
				switch (i)
				{
					case 0:
						tabPage1.Controls.Add(calcRotParameters);
						break;
					case 2:
						pnlNormativa.aggiorna(tracciato);
						// The panel events use the same handlers as the grids, so platform edits
						// reach the alignment in the same way as grid edits.
						pnlNormativa.PiattaformaInitChange += new PanelNormativa.PiattaformaEventHandler(gridControl_CDGridControlInitChange);
						pnlNormativa.PiattaformaEndChange += new PanelNormativa.PiattaformaEventHandler(gridControl_CDGridControlEndChange);
						pnlNormativa.PiattaformaAdded += new PanelNormativa.PiattaformaEventHandler(tracciato_data_Added);
						pnlNormativa.PiattaformaChanged += new PanelNormativa.PiattaformaEventHandler(tracciato_data_Changed);
						pnlNormativa.PiattaformaRemoved += new PanelNormativa.PiattaformaEventHandler(tracciato_data_Removed);
						pnlNormativa.NormaChanged += new EventHandler(normativa_NormaChanged);
						pnlNormativa.ProgPiattaformaButtonClick += new PanelNormativa.ProgPiattaformaButtonClickEventHandler(normativa_ProgPiattaformaButtonClick);
						tabPage1.Controls.Add(pnlNormativa);
						pnlNormativa.Dock = System.Windows.Forms.DockStyle.Fill;
						pnlNormativa.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
						break;
					case 1:
					case 3:
					case 4:
					case 5:
					case 6:
					case 7:
					case 8:
					case 9:
					case 10:
					case 11:
						// A null group still adds the tab, with no grid and no title.
						if (group != null)
						{
							// Pages below 7 always get a grid; from 7 on, a grid is created only
							// when isEmpty returns 0.
							if ((group.isEmpty() == 0 && i > 6) || i < 7)
							{
								// Each grid gets its own subscriptions; additions, changes,
								// removals and the end of structural edits also redraw the chart
								// through these handlers.
								CDGridControl gridControl1 = new CDGridControl(group, 7000);

								gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
								group.RecordRemoved += new Quatania.GenericForms.DatiTableEventHandler(tracciato_data_Removed);
								group.RecordChanged += new Quatania.GenericForms.DatiTableEventHandler(tracciato_data_Changed);
								group.RecordAdded += new Quatania.GenericForms.DatiTableEventHandler(tracciato_data_Added);
								gridControl1.CDGridControlInitChange += new Quatania.GenericForms.DatiTableEventHandler(gridControl_CDGridControlInitChange);
								gridControl1.CDGridControlEndChange += new Quatania.GenericForms.DatiTableEventHandler(gridControl_CDGridControlEndChange);
								gridControl1.CDGridControlCurrentRowChanged += new Quatania.GenericForms.DatiTableEventHandler(gridControl_CDGridControlCurrentRowChanged);
								gridControl1.CDButtonClick += new Quatania.GenericForms.DatiTableEventHandler(gridControl_CDButtonClick);
								tabPage1.Controls.Add(gridControl1);
							}
							else
								soppress = false;
						}
						break;
				}
				if (soppress)
					cdForm.addTab(tabPage1);
			}
			//disegna il chart
			waitControl.setDescription(_diz.TrMsg("Aggiornamento del tracciato..."));

			// Moving over the chart selects the matching row in the grid of the tab that is
			// currently visible.
			cdForm.cdChartControl1.MouseProgChanged += new CDChartControl.CDChartControl.MouseProgDelegate(cdChartControl1_MouseProgChange);
			drawChart();
			// Called after drawChart, once the bands are loaded.
			cdForm.cdChartControl1.CalculateIniEndProg();

			// Size restored from user settings; it is written back after the dialog, whatever the
			// result.
			int calcRotCurrentSizeWidth = calcRot.Properties.Settings.Default.calcrot_width;
			int calcRotCurrentSizeHeight = calcRot.Properties.Settings.Default.calcrot_height;
			cdForm.Size = new System.Drawing.Size(calcRotCurrentSizeWidth, calcRotCurrentSizeHeight);

			// The drawing is updated only when the dialog ends with OK. The banchine warning is
			// shown but does not stop the update.
			if (cdForm.ShowDialog() == DialogResult.OK)
			{
				//verifica se banchine e retini sono in accordo...
				if (!calcRotParameters.CheckBoxBanchineIsOk)
					MessageBox.Show(_diz.TrMsg("Per disegnare i retini selezionare anche le banchine"), "Civil Design", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				waitControl.Show();
				this.tracciato.aggiornaDisegno();
				this.tracciato.aggiornaDisegnoAltro(130, 32, 7000); // calcrot cigli						
				waitControl.Close();
			}

			// libera i puntatori delle procedure
			delProcs(calcRotProcsAndPlan);
			delProcs(calcRotProcsCigli);

			calcRot.Properties.Settings.Default.calcrot_width = cdForm.Size.Width;
			calcRot.Properties.Settings.Default.calcrot_height = cdForm.Size.Height;
			calcRot.Properties.Settings.Default.Save();

			// The alignment is released last, after the procedures obtained from it.
			tracciato.liberaPtr();
		}

		/// <summary>
		/// Lets the standards panel ask for a CAD point. The form is hidden and the main window
		/// enabled during the pick. e.Pnt is set only when GetPoint returns a non-zero result;
		/// otherwise it keeps its value.
		/// </summary>
		private void normativa_ProgPiattaformaButtonClick(object sender, PanelNormativa.ProgPiattaformaButtonClickEventArgs e)
		{
			_EnableMainWindow(true);
			_SetActiveMainWindow();
			cdForm.Visible = false;

			Point3DMgd cadGeoData = null;

			if (CADFactory.GetGeneralUtils().GetPoint(null, e.Msg, out cadGeoData) != 0)
			{
				e.Pnt = (IPoint3DMgd)cadGeoData;
			}

			cdForm.Visible = true;
			_EnableMainWindow(false);			
		}
		/// <summary>
		/// Rilascia le procedure
		/// </summary>
		public void delProcs(ArrayList procedures)
		{
			// Null entries are skipped; the list is emptied afterwards, so a second call on the
			// same list does nothing.
			foreach (IProcedure proc in procedures)
			{
				if (proc != null)
					proc.liberaPtr();
			}
			procedures.Clear();
		}
		/// <summary>
		/// Finds the first pair of consecutive rows whose progressives bracket the mouse position
		/// and selects the later row. Example: rows at 0, 100 and 250 with the mouse at 150 give i
		/// = 2, the 250 row; a mouse at exactly 100 matches the first pair and selects the 100 row.
		/// Positions outside the first and last progressive select nothing, as do grids with fewer
		/// than two rows and pairs where either row lacks the progressive.
		/// </summary>
		private void cdChartControl1_MouseProgChange(object sender, CDChartControl.CDChartEventArgs e)
		{
			foreach (Control control in cdForm.TabControl1.TabPages[cdForm.TabControl1.SelectedIndex].Controls)
			{
				if (control.GetType() == typeof(CDGridControl))
				{
					bool flagtrovato = false;
					int i = 1;
					while (!flagtrovato && i < ((CDGridControl)control).ArrayRows.Count)
					{
						DatoMgd dato = new DatoMgd();
						DatoMgd datoPrec = new DatoMgd();

						if ((((IDatiComplex)(IDatiRecord)((CDGridControl)control).ArrayRows[i]).getDato(PROGRESSIVA_KEY, dato) & DATO_FOUND) == DATO_FOUND
								&& (((IDatiComplex)(IDatiRecord)((CDGridControl)control).ArrayRows[i - 1]).getDato(PROGRESSIVA_KEY, datoPrec) & DATO_FOUND) == DATO_FOUND
								&& e.Position >= datoPrec.reale && e.Position <= dato.reale)
						{
							flagtrovato = true;
							((CDGridControl)control).setCurrentRecord((IDatiRecord)((CDGridControl)control).ArrayRows[i]);
						}
						if (!flagtrovato)
							i++;
					}
				}
			}
		}
		/// <summary>
		/// A change of standard is forwarded without redrawing the chart.
		/// </summary>
		private void normativa_NormaChanged(object sender, EventArgs e)
		{
			if (tracciato == null) return;
			tracciato.gestisciEvento(7000, Quatania.GenericForms.IEvent.StrcValuesChanged, e);
		}
		private void tracciato_data_Removed(object sender, DatiTableEventArgs args)
		{
			if (tracciato == null) return;
			// Forwards the removal first, then rebuilds the chart bands from newly obtained
			// procedures.
			tracciato.gestisciEvento(7000, Quatania.GenericForms.IEvent.RecordRemoved, args);
			drawChart();
		}
		//-------------------------------------------------------------		
		private void tracciato_data_Changed(object sender, DatiTableEventArgs args)
		{
			if (tracciato == null) return;
			// Same sequence as removal: notify the alignment, then redraw.
			tracciato.gestisciEvento(7000, Quatania.GenericForms.IEvent.RecordChanged, args);
			drawChart();
		}
		//-------------------------------------------------------------		
		private void tracciato_data_Added(object sender, DatiTableEventArgs args)
		{
			if (tracciato == null) return;
			// Same sequence as removal: notify the alignment, then redraw.
			tracciato.gestisciEvento(7000, Quatania.GenericForms.IEvent.RecordAdded, args);
			drawChart();
		}
		//-------------------------------------------------------------		
		private void gridControl_CDGridControlInitChange(object sender, DatiTableEventArgs args)
		{
			if (tracciato == null) return;
			// The start of a structural edit only notifies the alignment; the chart is redrawn on
			// the matching end event.
			tracciato.gestisciEvento(7000, Quatania.GenericForms.IEvent.InitEditChangeStruct, args);
		}
		//-------------------------------------------------------------		
		private void gridControl_CDGridControlEndChange(object sender, DatiTableEventArgs args)
		{
			if (tracciato == null) return;
			tracciato.gestisciEvento(7000, Quatania.GenericForms.IEvent.EndEditChangeStruct, args);
			drawChart();
		}
		/// <summary>
		/// Returns PROG_DEFAULT for a null record or for one without the progressive key.
		/// </summary>
		private double getProgressiva(IDatiRecord CurrentRecord)
		{
			if (CurrentRecord != null)
			{
				DatoMgd dato = new DatoMgd();

				if ((((IDatiComplex)CurrentRecord).getDato(PROGRESSIVA_KEY, dato) & DATO_FOUND) == DATO_FOUND)
					return dato.reale;
				else
					return PROG_DEFAULT;
			}
			return PROG_DEFAULT;
		}
		//-------------------------------------------------------------	
		/// <summary>
		/// Imposta la progressiva current nel chart
		/// </summary>
		/// <param name="prog"></param>
		public void setCdChartControl1Prog(double prog)
		{
			// Sets the current progressive and scrolls the visible window just enough to include
			// it. Example: with the window from 100 to 300, prog 350 moves the start to 150 and
			// prog 50 moves it to 50. A prog already inside the window only updates the chart.
			cdForm.cdChartControl1.CurrentProg = prog;
			if (prog < cdForm.cdChartControl1.IniVisibleProg)
				cdForm.cdChartControl1.IniVisibleProg = prog;
			if (prog > cdForm.cdChartControl1.GetEndVisibileProg())
				cdForm.cdChartControl1.IniVisibleProg = cdForm.cdChartControl1.IniVisibleProg + (prog - cdForm.cdChartControl1.GetEndVisibileProg());
			cdForm.cdChartControl1.UpdateChart();
		}
		//-------------------------------------------------------------		
		private void gridControl_CDGridControlCurrentRowChanged(object sender, DatiTableEventArgs args)
		{
			// Records without a progressive leave the chart unchanged.
			double dProg = getProgressiva(args.Record);
			if (dProg == PROG_DEFAULT)
				return;

			setCdChartControl1Prog(dProg);
		}
		//-------------------------------------------------------------			
		private void gridControl_CDButtonClick(object sender, DatiTableEventArgs _args)
		{
			//torna alla main window prima di chiamar ela GetPoint
			_EnableMainWindow(true);
			_SetActiveMainWindow();
			// The form is hidden so the CAD view can be reached during the pick; it is shown again
			// whatever the result.
			cdForm.Visible = false;

			Point3DMgd geoData = null;
			if (CADFactory.GetGeneralUtils().GetPoint(null, _diz.TrMsg("Seleziona punto: "), out geoData) > 0)
			{
				double dProg = 0.0;
				tracciato.getDatiSuPunto((IPoint3DMgd)geoData, ref dProg);
				_args.Dato.reale = dProg;
			}
			//ritorna alla form
			cdForm.Visible = true;
			_EnableMainWindow(false);			
		}
		// Aggiorna il grafico
		public void updateChart()
		{
			cdForm.cdChartControl1.UpdateChart();
		}
		// Carica i dati nel chart
		public void drawChart()
		{
			// Clears the chart and both procedure lists, then asks the alignment for the
			// procedures of two groups. Only the first procedure of each group becomes a band, 10
			// high, and the second band uses a custom text style. An empty list adds no band.
			cdForm.cdChartControl1.Clear();
			// libera i puntatori delle procedure
			delProcs(calcRotProcsAndPlan);
			delProcs(calcRotProcsCigli);
			cdForm.cdChartControl1.ToolTip = true;
			cdForm.cdChartControl1.Legend = true;
			StringBuilder errorAdaptProcessing = new StringBuilder();
			tracciato.getIProcedures(
				ITracciatoFactoryMgd.TypeGroup.PREGIUDICATI_SVILUPPO_PRINCIPALE,
				calcRotProcsAndPlan, 1, errorAdaptProcessing);
			if (calcRotProcsAndPlan.Count > 0)
			{
				IChartProcedure chartProcedure = calcRotProcsAndPlan[0] as IChartProcedure;
				chartProcedure.ChartType = CDChartType.CD_BAND_TYPE;
				chartProcedure.ShowDescription = false;
				chartProcedure.Height = 10;
				cdForm.cdChartControl1.AddChartBand(chartProcedure);
			}
			tracciato.getIProcedures(
				ITracciatoFactoryMgd.TypeGroup.PREGIUDICATI_MARGINI,
				calcRotProcsCigli, 1, errorAdaptProcessing);
			if (calcRotProcsCigli.Count > 0)
			{
				IChartProcedure chartProcedure = calcRotProcsCigli[0] as IChartProcedure;
				chartProcedure.ChartType = CDChartType.CD_BAND_TYPE;
				chartProcedure.ShowDescription = false;
				chartProcedure.Height = 10;
				chartProcedure.TextStyle = ChartTextStyle.CUSTOM_TEXT_STYLE;
				cdForm.cdChartControl1.AddChartBand(chartProcedure);
			}
		}
		private void _SetActiveMainWindow()
		{
			// Gives the main window focus so the point pick happens there.
			SetActiveWindow(Process.GetCurrentProcess().MainWindowHandle);
		}

		private void _EnableMainWindow(bool enable)
		{
			EnableWindow(Process.GetCurrentProcess().MainWindowHandle, enable);
		}
	}
}
