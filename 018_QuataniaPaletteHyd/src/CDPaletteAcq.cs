/*
 * Serves as the water-network page of an AutoCAD palette set. It shows the drawing's current
 * network, turns button and menu clicks into command strings queued on the active drawing, and
 * edits the selected network element through a property grid. A selection arrives through
 * ManageSelect, and SetPropertyGrid loads the entity into a node or link object kept in pGrid.Tag.
 * pGrid_PropertyValue_Changed then writes each edit back to the entity held in currentId. The
 * fields rete and acq, which LoadRete rebuilds, govern which commands run and which entities are
 * accepted, and Calc_Click runs the write-input, calculate, import-report sequence through the
 * native library.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;
using Quatania.CADFactoryMgd;
using Quatania.CDPalette;
using PropertyGridEx;
using Quatania.CADInterfaceMgd;
using Quatania.EpanetMgd;
using Quatania.GenericDatoMgd;
using Quatania.ProjectManager;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Quatania.PaletteHyd
{
	public partial class CDPaletteAcq : UserControl, Quatania.CDPalette.ICDPaletteSet
	{
		private CultureInfo cu = new CultureInfo("en-US");
		/// <summary>
		/// Drawing that receives every queued command; it is replaced whenever the palette set
		/// reports that another drawing became current.
		/// </summary>
		private Autodesk.AutoCAD.ApplicationServices.Document dwg = null;
		private CDPaletteSet _parent = null;
		
		private TranslationManager diz;
		/// <summary>
		/// Entity last passed to ManageSelect; property edits are written back to it, and
		/// ManageReset clears it.
		/// </summary>
		private IEntityIDMgd currentId = null;
		/// <summary>
		/// Name of the current network, or empty when the drawing has none; adding elements,
		/// calculating and showing properties all require it to be non-empty.
		/// </summary>
		private string rete = "";
		/// <summary>
		/// Rebuilt by each LoadRete; it supplies the settings, the material list and the
		/// duplicate-name lookups used when properties change.
		/// </summary>
		private AcqManager acq;
		/// <summary>
		/// Plain buttons get their tooltips through this object, while toolstrip items use their
		/// own ToolTipText.
		/// </summary>
		private ToolTip tt = new ToolTip();
		/// <summary>
		/// Set by Close so that a later drawing switch does not make the removed page visible again
		/// or reload it.
		/// </summary>
		private bool paletteRemoved;
		
		/// <summary>
		/// Set to true only after the network-management and INP-import commands; nothing in this
		/// control reads or resets it.
		/// </summary>
		public bool CanUpdate { get; set; }
		
		public CDPaletteAcq(TranslationManager _diz, Autodesk.AutoCAD.ApplicationServices.Document _dwg)
		{
			// Must run first, because every later step touches the controls it creates.
			InitializeComponent();

			diz = _diz;
			dwg = _dwg;

			//tool tip veloce
			tt.InitialDelay = 500;
			tt.IsBalloon = false;

			//Traduzioni
			TranslateForm.Translate(this.Controls, diz);
			TranslateForm.Translate(toolStripUp, diz);
			TranslateForm.Translate(pGrid.ToolStrip, diz);

			this.SetTooltips();

			// Disable standard command button of the Grid
			this.pGrid.ToolStrip.Items[0].Visible = false;
			this.pGrid.ToolStrip.Items[1].Visible = false;
			this.pGrid.ToolStrip.Items[2].Visible = false;
			this.pGrid.ToolStrip.Items[3].Visible = false;
			this.pGrid.ToolStrip.Items[4].Visible = false;

			// Fills the network label and loads materials and patterns without zooming.
			LoadRete(false);


			gbCalcolo.ForeColor = Color.White;
			gbDisegno.ForeColor = Color.White;
			gbGestione.ForeColor = Color.White;
			gbIO.ForeColor = Color.White;
			pGrid.BackColor = CDPaletteCommand.BgButtonColor;
			pGrid.ViewBackColor = CDPaletteCommand.BgColor;
			pGrid.ViewForeColor = CDPaletteCommand.FgColor;
			pGrid.LineColor = CDPaletteCommand.BgColor2;
			pGrid.CategorySplitterColor = CDPaletteCommand.BgColor2;
			pGrid.CategoryForeColor = CDPaletteCommand.FgColor;

			// Walks only the group boxes placed directly on the lower panel, so a button placed
			// anywhere else gets neither this colour nor the click handler wired below.
			foreach (Control c in sc1.Panel2.Controls)
			{
				if (c is GroupBox)
				{
					foreach (Control t in c.Controls)
					{
						if (t is Button)
						{
							t.BackColor = CDPaletteCommand.BgButtonColor;
						}
					}
				}
			}
			// Resets the background on every repaint, so the shared palette colour wins over the
			// designer value.
			Paint += Element_Paint;


			tsb_getsioneReti.Click += new System.EventHandler(LaunchCommand_Click);

			tsb_close.Click += new System.EventHandler(Close_Click);
			// Every group-box button, including b_calc and b_pzz, is routed to
			// LaunchCommand_Click; that method has no branch for those two, so for them it only
			// shifts the pointer, while b_calc also runs Calc_Click.
			foreach (Control c in sc1.Panel2.Controls)
			{
				if (c is GroupBox)
				{
					foreach (Control t in c.Controls)
					{
						if (t is Button)
						{
							(t as Button).Click += new System.EventHandler(LaunchCommand_Click);
						}
					}
				}
			}

			// top menu toolstrip
			tsb_junc.Click += new System.EventHandler(LaunchCommand_Click);
			tsb_resv.Click += new System.EventHandler(LaunchCommand_Click);
			tsb_tank.Click += new System.EventHandler(LaunchCommand_Click);
			tsb_pipe.Click += new System.EventHandler(LaunchCommand_Click);
			tsb_valv.Click += new System.EventHandler(LaunchCommand_Click);
			tsb_pump.Click += new System.EventHandler(LaunchCommand_Click);
			tsb_edit.Click += new System.EventHandler(LaunchCommand_Click);

			b_calc.Click += new System.EventHandler(Calc_Click);

			// MouseDown is used instead of Click so that the handler receives the pointer location
			// needed to place the menu.
			b_pzz.MouseDown += new System.Windows.Forms.MouseEventHandler(Pzz_Click);
			tsmi_arporet.Click += new System.EventHandler(LaunchCommand_Click);
			tsmi_geporet.Click += new System.EventHandler(LaunchCommand_Click);
			tsmi_pzzmod.Click += new System.EventHandler(LaunchCommand_Click);

			//Subscribe to property value changed event
			pGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(pGrid_PropertyValue_Changed);

		}

		/// <summary>
		/// Opens the pit menu at the point of a left click; assigning ContextMenuStrip also lets a
		/// right click open the same menu through standard WinForms behaviour.
		/// </summary>
		private void Pzz_Click(object sender, System.EventArgs e)
		{
			if( (e as MouseEventArgs).Button == MouseButtons.Left)
			{
				b_pzz.ContextMenuStrip = cms_pzz;
				cms_pzz.Show(b_pzz.PointToScreen((e as MouseEventArgs).Location));
			}
		}

		void Element_Paint(object sender, PaintEventArgs e)
		{
			if (sender is UserControl)
			{
				(sender as UserControl).BackColor = CDPaletteCommand.BgColor;
			}
		}


		/// <summary>
		/// Maps the clicked item to a command string in which each newline acts as Enter, so
		/// "cdaddepa\n\ns\n" starts the command, accepts the first prompt empty and then answers
		/// "s". The six add-element items send nothing when no network is current, and the method
		/// does nothing at all until the project is initialised.
		/// </summary>
		private void LaunchCommand_Click(object sender, System.EventArgs e)
		{
			if (!IsInit()) return;
			
			// Moves the pointer right by the control's width, for example 300 pixels for the
			// designer size, before the command is queued.
			Cursor.Position = new Point(Cursor.Position.X + this.Width, Cursor.Position.Y);

			if (sender == tsb_getsioneReti)
			{
				// With a current network the management command also gets the answer "g"; without
				// one it is started bare.
				if (rete != "")
					SendCommandLine("cdaddepa\ng\n");

				else
					SendCommandLine("cdaddepa\n");

				CanUpdate = true;
			}
			else if (sender == tsb_resv && rete != "")
				SendCommandLine("cdaddepa\n\ns\n");

			else if (sender == tsb_tank && rete != "")
				SendCommandLine("cdaddepa\n\nt\n");

			else if (sender == tsb_junc && rete != "")
				SendCommandLine("cdaddepa\n\nn\n");

			else if (sender == tsb_pump && rete != "")
				SendCommandLine("cdaddepa\n\np\n");

			else if (sender == tsb_valv && rete != "")
				SendCommandLine("cdaddepa\n\nv\n");

			else if (sender == tsb_pipe && rete != "")
				SendCommandLine("cdaddepa\n\nr\n");

			else if (sender == tsb_edit)
				SendCommandLine("cdmodepa\n");

			else if (sender == b_Mat)
				SendCommandLine("cdmatepa\n");

			else if (sender == b_setmat)
				SendCommandLine("cdsetmat\n");

			else if (sender == b_pat)
				SendCommandLine("cdsetpat\n");

			else if (sender == b_settings)
				SendCommandLine("epacalc\n");

			else if (sender == b_view)
				SendCommandLine("netvis\n");

			else if (sender == b_piezo)
				SendCommandLine("epapiezo\n");

			else if (sender == b_table)
				SendCommandLine("epatables\n");

			else if (sender == tsmi_pzzmod)
				SendCommandLine("cdpzzpmod\n");

			else if (sender == tsmi_arporet)
				SendCommandLine("arporet\n");

			else if (sender == tsmi_geporet)
				SendCommandLine("geporet\n");

			else if (sender == b_scale)
				SendCommandLine("epascale\n");
			
			else if (sender == b_prof)
				SendCommandLine("cdepaprof\n");

			else if (sender == b_disprof)
				SendCommandLine("disprof\n");

			else if (sender == b_quotapro)
				SendCommandLine("quotapro\n");

			else if (sender == b_impinp)
			{
				// Flags that the network may have changed, as the management command does.
				SendCommandLine("impinp\n");
				CanUpdate = true;
			}
			else if (sender == b_imprpt)
				SendCommandLine("imprpt\n");

			else if (sender == b_expinp)
			{
				SendCommandLine("expinp\n");
			}
		}

		private void Close_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Calculation needs an initialised project, a saved drawing (its folder holds the files)
		/// and a current network. For a network "R1" it writes R1.inp beside the drawing, shows the
		/// calculation dialog and then imports R1.rpt if that file now exists.
		/// </summary>
		private void Calc_Click(object sender, System.EventArgs e)
		{
			if (!IsInit()) return;
			if (!dwg.IsNamedDrawing)
			{
				MessageBox.Show("Salvare il disegno prima di effettuare il calcolo!");
				return;
			}
			if (rete == "")
			{
				MessageBox.Show(null, diz.TrMsg("Nessuna rete corrente impostata!"), "CIVIL Design");
				return;
			}
			string path = Path.GetDirectoryName(dwg.Name) + "\\";
			string inp = path + rete + ".inp";
			string rpt = path + rete + ".rpt";
			// The native return value is ignored; success is judged only by whether the input file
			// exists afterwards.
			CDPaletteAcq.ScriviInp(inp, rete);
			if (File.Exists(inp))
			{
				FormCalcEpanet f = new FormCalcEpanet();
				// The dialog is shown only when Init returns non-zero; otherwise the method ends
				// silently.
				if (f.Init(inp, rete, diz) != 0)
				{
					f.ShowDialog();
					if (File.Exists(rpt))
						CDPaletteAcq.ImportaRpt(rpt, rete);
				}

			}
			else
				MessageBox.Show(null, diz.TrMsg("Impossibile scrivere il file di input!"), "CIVIL Design");
		}

		/// <summary>
		/// Also serves as the key that Close passes to RemovePalette.
		/// </summary>
		public string PaletteName
		{
			get { return diz.TrMsg("ACQUEDOTTI"); }
		}

		public CDPaletteSet PaletteSet
		{
			// Each assignment adds the two handlers again to the set it receives.
			set
			{
				_parent = value;
				_parent.DwgBecameCurrent += new DocumentCollectionEventHandler(_parent_DwgBecameCurrent);
				_parent.DwgDestroyed += new DocumentDestroyedEventHandler(_parent_DwgDestroyed);
			}
			get { return _parent; }
		}

		private void _parent_StateChanged(object sender, PaletteSetStateEventArgs e)
		{
			if (_parent != null && _parent.Visible == true && e.NewState == StateEventIndex.Hide)
				Close();
		}

		/// <summary>
		/// Ignores switches after removal and documents without a database; otherwise it shows the
		/// set and reloads the network of the newly current drawing without zooming.
		/// </summary>
		private void _parent_DwgBecameCurrent(object sender, DocumentCollectionEventArgs e)
		{
			if (paletteRemoved) return;

			dwg = e.Document;
			if (dwg == null || dwg.Database == null) return;

			if (_parent != null)
			{
				_parent.Visible = true;
				LoadRete();
			}
		}

		/// <summary>
		/// Hides the set once no document remains active.
		/// </summary>
		private void _parent_DwgDestroyed(object sender, DocumentDestroyedEventArgs e)
		{
			if (_parent != null && _parent.GetDwgManager().MdiActiveDocument == null)
				_parent.Visible = false;
		}

		/// <summary>
		/// Does nothing until a parent set is assigned; the flag is set only once the page is
		/// actually removed.
		/// </summary>
		public void Close()
		{
			if (_parent != null)
			{
				_parent.RemovePalette(this.PaletteName);
				paletteRemoved = true;
			}
		}

		#region Helper functions
		
		private bool IsInit()
		{
			return CDProjectManager.IsCDInizializzato();
		}

		/// <summary>
		/// SendStringToExecute only queues the string, which AutoCAD runs after the current handler
		/// returns; the flags activate the document and disable echo. With no drawing the string is
		/// dropped.
		/// </summary>
		private void SendCommandLine(string msg)
		{
			if (dwg != null)
				dwg.SendStringToExecute(msg, true, false, false);
		}
				
		private void SetTooltips()
		{
			this.tsb_junc.ToolTipText = this.diz.TrMsg("Aggiungi nodo");
			this.tsb_resv.ToolTipText = this.diz.TrMsg("Aggiungi serbatoio");
			this.tsb_tank.ToolTipText = this.diz.TrMsg("Aggiungi piezometro");
			this.tsb_pipe.ToolTipText = this.diz.TrMsg("Aggiungi condotta");
			this.tsb_valv.ToolTipText = this.diz.TrMsg("Aggiungi valvola");
			this.tsb_pump.ToolTipText = this.diz.TrMsg("Aggiungi pompa");
			this.tsb_edit.ToolTipText = this.diz.TrMsg("Edita elemento rete");
			tt.SetToolTip(b_Mat, this.diz.TrMsg("Gestione materiali"));
			tt.SetToolTip(b_setmat, this.diz.TrMsg("Assegna materiale"));
			tt.SetToolTip(b_pat, this.diz.TrMsg("Gestione Patterns e Curve"));
			tt.SetToolTip(b_piezo, this.diz.TrMsg("Disegna linea dei carichi 3D"));
			tt.SetToolTip(b_table, this.diz.TrMsg("Disegna tabelle"));
			tt.SetToolTip(b_pzz, this.diz.TrMsg("Pozzetti profilo/modello"));
			tt.SetToolTip(b_scale, this.diz.TrMsg("Scala tabelle/simboli"));
			tt.SetToolTip(b_prof, this.diz.TrMsg("Estrai profilo"));
			tt.SetToolTip(b_disprof, this.diz.TrMsg("Impagina profilo"));
			tt.SetToolTip(b_quotapro, this.diz.TrMsg("Quota profilo"));
			tt.SetToolTip(b_impinp, this.diz.TrMsg("Importa INP di Epanet"));
			tt.SetToolTip(b_imprpt, this.diz.TrMsg("Importa RPT di Epanet"));
			tt.SetToolTip(b_expinp, this.diz.TrMsg("Esporta INP per Epanet"));

		}

		/// <summary>
		/// Reads the network name from the drawing through a fresh manager; materials and patterns
		/// load only when a network exists, and the optional zoom-extents command is queued only in
		/// that case.
		/// </summary>
		public void LoadRete(bool zoom = false)
		{
			acq = new AcqManager();
			rete = CadManager.GetReteAcq(acq.Settings);
			acq.NomeRete = rete;
			l_rete.Text = rete == "" ? diz.TrMsg("Rete corrente:  -") : (diz.TrMsg("Rete corrente:  ") + rete);
			if (rete != "")
			{
				acq.LeggiMateriali();
				acq.LoadPatternsAndCurves();
				if (zoom)
				{
					this.SendCommandLine("_zoom\n_e\n");
				}
			}
		}

		public void ReloadSettings()
		{
			if (acq != null)
			{
				string rete = CadManager.GetReteAcq(acq.Settings);
			}
		}

		/// <summary>
		/// Clears both the grid and currentId, so a later property change has no target object.
		/// </summary>
		public void ManageReset()
		{
			this.pGrid.SelectedObject = null;
			//Reset current ID
			this.currentId = null;

			this.pGrid.Refresh();
		}

		/// <summary>
		/// A null id is ignored and leaves the previous selection in place; otherwise the id is
		/// stored even if SetPropertyGrid then rejects the element.
		/// </summary>
		public void ManageSelect(int elementType, IEntityIDMgd id)
		{
			if (id == null) return;
			currentId = id;
			SetPropertyGrid(elementType, id);
		}

		/// <summary>
		/// Shows nothing without a current network. Otherwise it checks the entity's layer, then
		/// rebuilds the grid from the element's data.
		/// </summary>
		private void SetPropertyGrid(int elType, IEntityIDMgd id)
		{
			if (rete == "") return;		
			string lay = "";
			id.GetLayer(ref lay);
			// Membership in the current network is judged by the layer name, which must be one of
			// the network's element layers (kind prefix and network name, as AcqManager builds
			// them). An empty network name returned earlier.
			if (!new[] { "JUNC-", "RESV-", "TANK-", "PIPE-", "VALV-", "PUMP-" }.Any(k => lay == k + rete))
			{
				MessageBox.Show(null, diz.TrMsg("L'oggetto non appartiene alla rete selezionata!"), "CIVIL Design");
				return;
			}
			
			// Clears the previous element's items before the new collection is filled.
			pGrid.Item.Clear();
			pGrid.ShowCustomProperties = true;
			pGrid.PropertySort = PropertySort.Categorized;
				
			// Each branch loads the entity into a new node or link object, fills the grid from it
			// and keeps it in Tag, which the change handler uses to tell nodes from links. An
			// unrecognised type leaves the grid empty and the old Tag in place.
			CadManager.EPANET_TYPE type = CadManager.GetEpanetElementType(id);
			if (type == CadManager.EPANET_TYPE.JUNC)
			{
				EpanetNode j = new EpaJunc();
				CadManager.GetEpanetNode(id, ref j);
				acq.GetEpanetNodePropertyCollection(pGrid.Item, j, diz);
				pGrid.Tag = j;				
			}
			else if (type == CadManager.EPANET_TYPE.RESV)
			{
				EpanetNode r = new EpaResv();
				CadManager.GetEpanetNode(id, ref r);
				acq.GetEpanetNodePropertyCollection(pGrid.Item, r, diz);
				pGrid.Tag = r;				
			}
			else if (type == CadManager.EPANET_TYPE.TANK)
			{
				EpanetNode t = new EpaTank();
				CadManager.GetEpanetNode(id, ref t);
				acq.GetEpanetNodePropertyCollection(pGrid.Item, t, diz);
				pGrid.Tag = t;				
			}
			else if (type == CadManager.EPANET_TYPE.PIPE)
			{
				EpanetLink p = new EpaPipe();
				CadManager.GetEpanetLink(id, ref p);
				acq.GetEpanetLinkPropertyCollection(pGrid.Item, p, diz);
				pGrid.Tag = p;				
			}
			else if (type == CadManager.EPANET_TYPE.VALV)
			{
				EpanetLink v = new EpaValv();
				CadManager.GetEpanetLink(id, ref v);
				acq.GetEpanetLinkPropertyCollection(pGrid.Item, v, diz);
				pGrid.Tag = v;				
			}
			else if (type == CadManager.EPANET_TYPE.PUMP)
			{
				EpanetLink u = new EpaPump();
				CadManager.GetEpanetLink(id, ref u);
				acq.GetEpanetLinkPropertyCollection(pGrid.Item, u, diz);
				pGrid.Tag = u;				
			}
			pGrid.Refresh();
		}

		/// <summary>
		/// Applies one grid edit to the drawing. Only custom properties are handled, and their Tag
		/// carries the property kind that tells the CAD layer which attribute changed.
		/// </summary>
		private void pGrid_PropertyValue_Changed(object sender, PropertyValueChangedEventArgs e)
		{
			// First get the related custom proeprty
			if (pGrid.Tag == null) return;
			if (e.ChangedItem.PropertyDescriptor is CustomProperty.CustomPropertyDescriptor == false) return;
			CustomProperty cpt = (CustomProperty)((CustomProperty.CustomPropertyDescriptor)e.ChangedItem.PropertyDescriptor).CustomProperty;
			if (pGrid.Tag is EpanetNode)
			{
				//update node attributes
				EpanetNode.PROPERTY_TAG p_tag = EpanetNode.PROPERTY_TAG.NONE;
				if (cpt.Tag != null)
				{
					p_tag = (EpanetNode.PROPERTY_TAG)cpt.Tag;
				}
				// Search over loaded nodes --> check if node already exists
				EpanetNode node = (EpanetNode)pGrid.Tag;
				// Renaming a node to a name that already exists reverts the edit and writes
				// nothing.
				if(p_tag == EpanetNode.PROPERTY_TAG.NOME && acq.FindNode(cpt.Value as string))
				{
					cpt.Value = e.OldValue;
					pGrid.Refresh();
					return;
				}
				CadManager.SetEpanetNode(currentId, node, p_tag);
			}
			else if (pGrid.Tag is EpanetLink)
			{
				//update link attributes
				EpanetLink.PROPERTY_TAG p_tag = EpanetLink.PROPERTY_TAG.NONE;
				if (cpt.Tag != null)
				{
					p_tag = (EpanetLink.PROPERTY_TAG)cpt.Tag;
				}
				// Search over loaded links --> check if link already exists
				EpanetLink link = (EpanetLink)pGrid.Tag;
				// For links the name doubles as a layer argument; on a rename the old name is
				// passed, so the entity can still be found under its previous name.
				string layer = link.Nome;
				if (p_tag == EpanetLink.PROPERTY_TAG.NOME)
				{ 
					if (acq.FindLink(cpt.Value as string))
					{
						cpt.Value = e.OldValue;
						pGrid.Refresh();
						return;
					}
					layer = e.OldValue as string;
				}
				// Scabrezza simulata per il materiale
				else if(p_tag == EpanetLink.PROPERTY_TAG.MATERIALE && acq.Settings.FormulaLoss == "D-W")
				{
					string mat = cpt.Value as string;
					if (mat != "")
  					{
                         AcqMaterial material = acq.Materiali.FirstOrDefault(t => t.Nome == mat);
						if (material != null)
						{
							((EpaPipe)link).Scab = material.Scab_mm;
						}
					}
				}
				// The link is saved with the changed property kind, the resolved name and the
				// current network.
				CadManager.SetEpanetLink(currentId, link, p_tag, layer, rete);
			}
			pGrid.Refresh();
		}
		#endregion Helper functions

		#region libreria epanet

		// Funzioni "statiche" comuni tra nodi e archi
		[DllImport("epa-cd.arx", CharSet = CharSet.Unicode)]
		static extern public int ScriviInp([MarshalAs(UnmanagedType.LPWStr)] string file, [MarshalAs(UnmanagedType.LPWStr)] string nomerete);
		/// <summary>
		/// Both entry points come from the native module "epa-cd.arx"; the file path and network
		/// name are passed as UTF-16 strings, and each returns an int.
		/// </summary>
		[DllImport("epa-cd.arx", CharSet = CharSet.Unicode)]
		static extern public int ImportaRpt([MarshalAs(UnmanagedType.LPWStr)] string file, [MarshalAs(UnmanagedType.LPWStr)] string nomerete);

		#endregion
	}
}
