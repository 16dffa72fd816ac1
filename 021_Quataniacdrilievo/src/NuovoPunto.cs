/*
 * Dialog that collects a new survey point: its name, east/north/height coordinates, symbol, note
 * and code. Values can be typed in or picked from the CAD drawing, and they are validated before
 * the dialog closes with OK. The caller must call setTipoPunto before showing the form. That call
 * stores the record table used for duplicate-name checks and the mode (1 or 2). For mode 1 on an
 * elaborated survey it also fills a tree with stations, alignments and GPS stations, which the
 * selection properties map back to survey records by position. Radio buttons and tree selection
 * enable or disable the height and latitude/longitude/elevation fields, and FormClosing enforces
 * the matching rules. The caller then reads results through the string and double properties.
 */
using Quatania.CDFoundationMix.Group;
using CDTOPOGRAFIA_MGD;
using CDPuntiMGD;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDFoundationMix;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Quatania.cdrilievo
{
	public class NuovoPunto : Form
	{
		/// <summary>
		/// Stays 0 until setTipoPunto sets it. Values 1 and 2 choose the title, the visible fields
		/// and which value code FormClosing reads from each record for the duplicate check; any
		/// other value skips the type-specific checks on close.
		/// </summary>
		private int _tipo = 0;
		/// <summary>
		/// SelezionePunto hides and reshows this form while picking, so it must be set before
		/// either pick button is clicked.
		/// </summary>
		public cdrilievoForm Form_chiamante;
		/// <summary>
		/// Captured in NuovoPunto_Load. SelezionePunto enables, activates and focuses this window
		/// so the CAD prompt can take input, then disables it again once the pick returns.
		/// </summary>
		private IntPtr _CADWindowHandle;
		/// <summary>
		/// Records compared with the typed name when closing with OK; when null, no duplicate check
		/// is made.
		/// </summary>
		private IDatiTable _dataTable = null;
		/// <summary>
		/// These three groups are filled only by the tree branch of setTipoPunto. The selection
		/// properties use a tree child's Index as the position of the member in the matching group.
		/// </summary>
		private IGroup tableStazioni;
		private IGroup tableAllineamenti;
		private IGroup tableStazioniGPS;
		/// <summary>
		/// True only after setTipoPunto built the tree. While it is false, the selection getters
		/// return null and the setters do nothing.
		/// </summary>
		private bool treeViewStazAllStazGpsVisible = false;
		
		/// <summary>
		/// Win32 calls that act on the CAD main window handle during point picking; their return
		/// values are ignored.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);

		[DllImport("user32.dll")]
		private static extern IntPtr SetActiveWindow(IntPtr hwnd);

		[DllImport("user32.dll")]
		private static extern IntPtr SetFocus(IntPtr hwnd);

		/// <summary>
		/// Builds the controls, translates the captions, then sets the default symbol "1" and its
		/// image. textBoxSimbolo is disabled, so only the symbol dialog or a block pick changes it
		/// afterwards.
		/// </summary>
		public NuovoPunto()
		{
			this.InitializeComponent();
			this.traduciStringhe();
			this.b_simbolo.Image = Properties.Resources._1;
			this.textBoxSimbolo.Text = "1";
		}

		/// <summary>
		/// Uses _diz1. Field initializers run before the constructor body, so the dictionary is
		/// ready here.
		/// </summary>
		private void traduciStringhe()
		{
			this.b_selectPnt.Text = this._diz1.TrMsg("Seleziona Punto/Blocco...");
			this.buttonCancel.Text = this._diz1.TrMsg("Annulla");
			this.groupBoxAggiungiCome.Text = this._diz1.TrMsg("Aggiungi come");
			this.labelCodice.Text = this._diz1.TrMsg("Codice");
			this.labelElevazione.Text = this._diz1.TrMsg("Elevazione");
			this.labelEst.Text = this._diz1.TrMsg("Est");
			this.labelHA.Text = this._diz1.TrMsg("Altezza Prisma / Antenna");
			this.labelHS.Text = this._diz1.TrMsg("Altezza Strumentale");
			this.labelLatitudine.Text = this._diz1.TrMsg("Latitudine");
			this.labelLongitudine.Text = this._diz1.TrMsg("Longitudine");
			this.labelNome.Text = this._diz1.TrMsg("Nome");
			this.labelNord.Text = this._diz1.TrMsg("Nord");
			this.labelNote.Text = this._diz1.TrMsg("Note");
			this.labelQuota.Text = this._diz1.TrMsg("Quota");
			this.labelSimbolo.Text = this._diz1.TrMsg("Simbolo");
			this.radioButtonPuntoDettaglio.Text = this._diz1.TrMsg("Punto di dettaglio");
			this.radioButtonStazione.Text = this._diz1.TrMsg("Stazione");
			this.radioButtonStazioneGps.Text = this._diz1.TrMsg("Stazione Gps");
			this.Text = this._diz1.TrMsg("Nuovo Punto");
		}

		/// <summary>
		/// setTipoPunto also writes the backing field _isElab; FormClosing reads it to decide
		/// whether to run the tree checks.
		/// </summary>
		public bool IsElaborato
		{
			get
			{
				return this._isElab;
			}
			set
			{
				this._isElab = value;
			}
		}

		public string Nome
		{
			get
			{
				return this.textBoxNome.Text;
			}
			set
			{
				this.textBoxNome.Text = value;
			}
		}

		public string Est
		{
			get
			{
				return this.textBoxEst.Text;
			}
			set
			{
				this.textBoxEst.Text = value;
			}
		}

		public string Nord
		{
			get
			{
				return this.textBoxNord.Text;
			}
			set
			{
				this.textBoxNord.Text = value;
			}
		}

		public string Quota
		{
			get
			{
				return this.textBoxQuota.Text;
			}
			set
			{
				this.textBoxQuota.Text = value;
			}
		}

		public string Codice
		{
			get
			{
				return this.textBoxCodice.Text;
			}
			set
			{
				this.textBoxCodice.Text = value;
			}
		}

		public string Simbolo
		{
			get
			{
				return this.textBoxSimbolo.Text;
			}
			set
			{
				this.textBoxSimbolo.Text = value;
			}
		}

		public string Note
		{
			get
			{
				return this.textBoxNote.Text;
			}
			set
			{
				this.textBoxNote.Text = value;
			}
		}

		/// <summary>
		/// Parsed with the current culture. Empty or non-numeric text yields -1.0, so -1.0 stands
		/// for both a parse failure and a typed -1. Ha, Lat, Lon and Elev below follow the same
		/// pattern.
		/// </summary>
		public double Hs
		{
			get
			{
				double result;
				if (!double.TryParse(this.textBoxHS.Text, out result))
				{
					return -1.0;
				}
				return result;
			}
		}

		public double Ha
		{
			get
			{
				double result;
				if (!double.TryParse(this.textBoxHA.Text, out result))
				{
					return -1.0;
				}
				return result;
			}
		}

		public double Lat
		{
			get
			{
				double result;
				if (!double.TryParse(this.textBoxLatitudine.Text, out result))
				{
					return -1.0;
				}
				return result;
			}
		}

		public double Lon
		{
			get
			{
				double result;
				if (!double.TryParse(this.textBoxLongitudine.Text, out result))
				{
					return -1.0;
				}
				return result;
			}
		}

		public double Elev
		{
			get
			{
				double result;
				if (!double.TryParse(this.textBoxElevazione.Text, out result))
				{
					return -1.0;
				}
				return result;
			}
		}

		/// <summary>
		/// Integer flag: 1 when "Stazione" is checked, otherwise 0. When the detail-point radio is
		/// checked, both isStaz and isStazGps are 0.
		/// </summary>
		public int isStaz
		{
			get
			{
				if (!this.radioButtonStazione.Checked)
				{
					return 0;
				}
				return 1;
			}
		}

		public int isStazGps
		{
			get
			{
				if (!this.radioButtonStazioneGps.Checked)
				{
					return 0;
				}
				return 1;
			}
		}

		/// <summary>
		/// Climbs from the selected node to its root. Only when the root caption equals
		/// ElementiRilievo.stazioni does it return the tableStazioni member whose position equals
		/// the selected node's Index. Example: the second child under the stations root has Index
		/// 1, so the second member is returned.
		/// </summary>
		public IDatiRecord stSelected
		{
			get
			{
				if (this.treeViewStazAllStazGpsVisible)
				{
					TreeNode treeNode = this.treeViewStazAllStazGps.SelectedNode;
					while (treeNode != null && treeNode.Level != 0)
					{
						treeNode = treeNode.Parent;
					}
					if (treeNode.Text != ElementiRilievo.stazioni)
					{
						return null;
					}
					int num = 0;
					foreach (object obj in ((IEnumerable)this.tableStazioni))
					{
						IDatiRecord result = (IDatiRecord)obj;
						if (num == this.treeViewStazAllStazGps.SelectedNode.Index)
						{
							return result;
						}
						num++;
					}
					return null;
				}
				else
				{
					return null;
				}
			}
			// Finds value by reference in tableStazioni and selects the child at that position
			// under Nodes[0], which is the stations root because setTipoPunto adds it first. If
			// value is not found, the selection is left as it is.
			set
			{
				if (this.treeViewStazAllStazGpsVisible)
				{
					int num = 0;
					foreach (object obj in ((IEnumerable)this.tableStazioni))
					{
						if (obj == value)
						{
							this.treeViewStazAllStazGps.SelectedNode = this.treeViewStazAllStazGps.Nodes[0].Nodes[num];
							return;
						}
						num++;
					}
				}
			}
		}

		/// <summary>
		/// Same as stSelected, but for the GPS stations root and tableStazioniGPS.
		/// </summary>
		public IDatiRecord stGpsSelected
		{
			get
			{
				if (this.treeViewStazAllStazGpsVisible)
				{
					TreeNode treeNode = this.treeViewStazAllStazGps.SelectedNode;
					while (treeNode != null && treeNode.Level != 0)
					{
						treeNode = treeNode.Parent;
					}
					if (treeNode.Text != ElementiRilievo.stazioniGPS)
					{
						return null;
					}
					int num = 0;
					foreach (object obj in ((IEnumerable)this.tableStazioniGPS))
					{
						IDatiRecord result = (IDatiRecord)obj;
						if (num == this.treeViewStazAllStazGps.SelectedNode.Index)
						{
							return result;
						}
						num++;
					}
					return null;
				}
				else
				{
					return null;
				}
			}
			set
			{
				if (this.treeViewStazAllStazGpsVisible)
				{
					int num = 0;
					foreach (object obj in ((IEnumerable)this.tableStazioniGPS))
					{
						if (obj == value)
						{
							// Nodes[2] is the GPS stations root, the third root added by
							// setTipoPunto.
							this.treeViewStazAllStazGps.SelectedNode = this.treeViewStazAllStazGps.Nodes[2].Nodes[num];
							return;
						}
						num++;
					}
				}
			}
		}

		/// <summary>
		/// Same index lookup for the alignments root and tableAllineamenti; this property has no
		/// setter.
		/// </summary>
		public IDatiRecord allSelected
		{
			get
			{
				if (this.treeViewStazAllStazGpsVisible)
				{
					TreeNode treeNode = this.treeViewStazAllStazGps.SelectedNode;
					while (treeNode != null && treeNode.Level != 0)
					{
						treeNode = treeNode.Parent;
					}
					if (treeNode.Text != ElementiRilievo.allineamenti)
					{
						return null;
					}
					int num = 0;
					foreach (object obj in ((IEnumerable)this.tableAllineamenti))
					{
						IDatiRecord result = (IDatiRecord)obj;
						if (num == this.treeViewStazAllStazGps.SelectedNode.Index)
						{
							return result;
						}
						num++;
					}
					return null;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Matches by text rather than by index. It returns the last member of tableStazioni whose
		/// value read with code 25001 equals the selected node's caption, or null if none matches.
		/// </summary>
		private IDatiRecord findSt()
		{
			IDatiRecord result = null;
			foreach (object record1 in this.tableStazioni)
			{
				IDatiRecord record = (IDatiRecord)record1;
				DatoMgd datoMgd = new DatoMgd();
				foreach (object obj in this.tableStazioni)
				{
					IGroupMember groupMember = (IGroupMember)obj;
					ITO_Stazione ito_Stazione = groupMember.getContenuto() as ITO_Stazione;
					if (ito_Stazione != null)
					{
						ito_Stazione.getDato(25001, datoMgd);
						if (datoMgd.stringa == this.treeViewStazAllStazGps.SelectedNode.Text)
						{
							result = groupMember;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Text-based lookup in tableStazioniGPS using the value read with code 25201; the last
		/// match wins.
		/// </summary>
		private IDatiRecord findStGps()
		{
			IDatiRecord result = null;
			DatoMgd datoMgd = new DatoMgd();
			foreach (object obj in this.tableStazioniGPS)
			{
				IGroupMember groupMember = (IGroupMember)obj;
				ITO_StazioneGps ito_StazioneGps = groupMember.getContenuto() as ITO_StazioneGps;
				if (ito_StazioneGps != null)
				{
					ito_StazioneGps.getDato(25201, datoMgd);
					if (datoMgd.stringa == this.treeViewStazAllStazGps.SelectedNode.Text)
					{
						result = groupMember;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Rebuilds the "first - second" caption from codes 25050 and 25051, in the same format
		/// setTipoPunto uses for alignment nodes, so the text comparison can match them.
		/// </summary>
		private IDatiRecord findAll()
		{
			IDatiRecord result = null;
			DatoMgd datoMgd = new DatoMgd();
			foreach (object obj in this.tableAllineamenti)
			{
				IGroupMember groupMember = (IGroupMember)obj;
				ITO_Allineamento ito_Allineamento = groupMember.getContenuto() as ITO_Allineamento;
				if (ito_Allineamento != null)
				{
					ito_Allineamento.getDato(25050, datoMgd);
					string str = datoMgd.stringa;
					ito_Allineamento.getDato(25051, datoMgd);
					if (str + " - " + datoMgd.stringa == this.treeViewStazAllStazGps.SelectedNode.Text)
					{
						result = groupMember;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Must run before ShowDialog. tipo 1 shows the full point form; tipo 2 hides the height
		/// field. The tree with station, height and lat/lon/elevation inputs is used only when tipo
		/// is 1 and isElaborato is true; otherwise a compact layout is used. daDisegno 0 shows the
		/// two pick buttons, and any other value hides them.
		/// </summary>
		public void setTipoPunto(int tipo, IDatiTable dataTable, ITO_Rilievo rilievo, bool isElaborato, string nomeStazione, int daDisegno)
		{
			this._isElab = isElaborato;
			this._dataTable = dataTable;
			this._tipo = tipo;
			switch (this._tipo)
			{
			case 1:
				this.Text = this._diz.TrMsg("Nuovo Punto");
				break;
			case 2:
				this.Text = this._diz.TrMsg("Nuovo Punto noto");
				this.labelQuota.Visible = false;
				this.textBoxQuota.Visible = false;
				break;
			}
			if (this._tipo == 1 & isElaborato)
			{
				// One DatoMgd is reused for every getDato read in this branch.
				DatoMgd datoMgd = new DatoMgd();
				this.treeViewStazAllStazGpsVisible = true;
				// Roots are added in the order stations, alignments, GPS stations. The setters
				// rely on this order through Nodes[0] and Nodes[2], and so does the default
				// selection below.
				TreeNode treeNode = this.treeViewStazAllStazGps.Nodes.Add(ElementiRilievo.stazioni);
				this.tableStazioni = rilievo.getStazioni();
				foreach (object obj in this.tableStazioni)
				{
					IGroupMember groupMember = (IGroupMember)obj;
					ITO_Stazione ito_Stazione = groupMember.getContenuto() as ITO_Stazione;
					if (ito_Stazione != null)
					{
						ito_Stazione.getDato(25001, datoMgd);
						string text = datoMgd.stringa;
						TreeNode value = new TreeNode(text);
						treeNode.Nodes.Add(value);
						// Setting SelectedNode fires AfterSelect. If a GPS station has the same
						// name, it is selected later and takes over the selection.
						if (text == nomeStazione)
						{
							this.treeViewStazAllStazGps.SelectedNode = value;
						}
					}
				}
				treeNode = this.treeViewStazAllStazGps.Nodes.Add(ElementiRilievo.allineamenti);
				this.tableAllineamenti = rilievo.getAllineamenti();
				foreach (object obj2 in ((IEnumerable)this.tableAllineamenti))
				{
					IGroupMember groupMember2 = (IGroupMember)obj2;
					ITO_Allineamento ito_Allineamento = groupMember2.getContenuto() as ITO_Allineamento;
					if (ito_Allineamento != null)
					{
						ito_Allineamento.getDato(25050, datoMgd);
						String text = datoMgd.stringa;
						ito_Allineamento.getDato(25051, datoMgd);
						text = text + " - " + datoMgd.stringa;
						TreeNode value2 = new TreeNode(text);
						treeNode.Nodes.Add(value2);
					}
				}
				treeNode = this.treeViewStazAllStazGps.Nodes.Add(ElementiRilievo.stazioniGPS);
				this.tableStazioniGPS = rilievo.getStazioniGps();
				foreach (object obj3 in ((IEnumerable)this.tableStazioniGPS))
				{
					IGroupMember groupMember3 = (IGroupMember)obj3;
					ITO_StazioneGps ito_StazioneGps = groupMember3.getContenuto() as ITO_StazioneGps;
					if (ito_StazioneGps != null)
					{
						ito_StazioneGps.getDato(25201, datoMgd);
						string text = datoMgd.stringa;
						TreeNode value3 = new TreeNode(text);
						treeNode.Nodes.Add(value3);
						if (text == nomeStazione)
						{
							this.treeViewStazAllStazGps.SelectedNode = value3;
						}
					}
				}
				// With an empty nomeStazione, the first station is preselected when there is one.
				// A non-empty name that matches nothing leaves the tree unselected, and
				// FormClosing then asks for a selection.
				if (nomeStazione == "" && this.treeViewStazAllStazGps.Nodes[0].Nodes.Count > 0)
				{
					this.treeViewStazAllStazGps.SelectedNode = this.treeViewStazAllStazGps.Nodes[0].Nodes[0];
				}
				this.treeViewStazAllStazGps.ExpandAll();
				// Heights are prefilled from saved settings; FormClosing writes validated values
				// back as the next defaults.
				this.textBoxHA.Text = Properties.Settings.Default.HPrisma;
				this.textBoxHS.Text = Properties.Settings.Default.HStazione;
				// Checking detail point fires its handler, which disables the instrument-height
				// and lat/lon/elevation inputs.
				this.radioButtonPuntoDettaglio.Checked = true;
				if (daDisegno == 0)
				{
					this.b_clickPnt.Visible = true;
					this.b_selectPnt.Visible = true;
					return;
				}
				this.b_clickPnt.Visible = false;
				this.b_selectPnt.Visible = false;
				return;
			}
			else
			{
				this.treeViewStazAllStazGpsVisible = false;
				this.treeViewStazAllStazGps.Visible = false;
				this.labelHA.Visible = false;
				this.labelHS.Visible = false;
				this.labelQuota.Visible = true;
				this.labelCodice.Visible = false;
				this.textBoxHA.Visible = false;
				this.textBoxHS.Visible = false;
				this.textBoxQuota.Visible = true;
				this.textBoxCodice.Visible = false;
				this.groupBoxAggiungiCome.Visible = false;
				this.labelLongitudine.Visible = false;
				this.textBoxLongitudine.Visible = false;
				this.labelElevazione.Visible = false;
				this.textBoxElevazione.Visible = false;
				if (daDisegno == 0)
				{
					this.b_clickPnt.Visible = true;
					this.b_selectPnt.Visible = true;
				}
				else
				{
					this.b_clickPnt.Visible = false;
					this.b_selectPnt.Visible = false;
				}
				// Shrinks the form to the left column of fields and buttons, since the tree and
				// height controls are hidden in this mode.
				base.Width = 192;
				base.Height = 313;
				return;
			}
		}

		/// <summary>
		/// Validates only when the form is closing with OK, which buttonOk sets. Each failed rule
		/// shows a translated warning and sets e.Cancel to keep the dialog open. An empty name
		/// stops immediately. A duplicate name still lets the coordinate checks run, so more than
		/// one warning can appear.
		/// </summary>
		private void NuovoPunto_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK)
			{
				if (this.textBoxNome.Text == "")
				{
					MessageBox.Show(this._diz.TrMsg("Inserire il nome del punto"), this._diz.TrMsg("Attenzione!"));
					e.Cancel = true;
					return;
				}
				bool flag = false;
				if (this._dataTable != null)
				{
					foreach (object obj in this._dataTable)
					{
						IDatiRecord datiRecord = (IDatiRecord)obj;
						DatoMgd datoMgd = new DatoMgd();
						switch (this._tipo)
						{
						case 1:
							datiRecord.getDato(25130, datoMgd);
							break;
						case 2:
							datiRecord.getDato(25070, datoMgd);
							break;
						}
						// Comparison ignores case, so "p1" counts as a duplicate of "P1".
						if (datoMgd.stringa.ToUpper() == this.textBoxNome.Text.ToUpper())
						{
							flag = true;
						}
					}
				}
				if (flag)
				{
					MessageBox.Show(this._diz.TrMsg("Nome del punto già presente"), this._diz.TrMsg("Attenzione!"));
					e.Cancel = true;
				}
				switch (this._tipo)
				{
				case 1:
					// Mode 1 accepts either both Est and Nord, or neither with a numeric Quota.
					// Example: Est "10" with Nord "" gives the "both coordinates" warning; both
					// empty with Quota "5.2" passes.
					if (this.textBoxEst.Text == "" && this.textBoxNord.Text == "")
					{
						if (!(this.textBoxQuota.Text != ""))
						{
							MessageBox.Show(this._diz.TrMsg("Inserire coordinate Est-Nord o la Quota"), this._diz.TrMsg("Attenzione!"));
							e.Cancel = true;
						}
						else
						{
							double num;
							if (!double.TryParse(this.textBoxQuota.Text, out num))
							{
								MessageBox.Show(this._diz.TrMsg("Valore della Quota non corretto"), this._diz.TrMsg("Attenzione!"));
								e.Cancel = true;
							}
						}
					}
					else if (this.textBoxEst.Text != "" && this.textBoxNord.Text != "")
					{
						double num;
						if (!double.TryParse(this.textBoxEst.Text, out num))
						{
							MessageBox.Show(this._diz.TrMsg("Valore della coordinata Est non corretto"), this._diz.TrMsg("Attenzione!"));
							e.Cancel = true;
						}
						else if (!double.TryParse(this.textBoxNord.Text, out num))
						{
							MessageBox.Show(this._diz.TrMsg("Valore della coordinata Nord non corretto"), this._diz.TrMsg("Attenzione!"));
							e.Cancel = true;
						}
					}
					else
					{
						MessageBox.Show(this._diz.TrMsg("Inserire entrambe le coordinate Est e Nord"), this._diz.TrMsg("Attenzione!"));
						e.Cancel = true;
					}
					if (this._isElab && this._tipo == 1)
					{
						// In elaborated mode a station, GPS station or alignment must be selected.
						// The tree walk returns the root, and it is null when nothing is selected.
						TreeNode treeNode = this.treeViewStazAllStazGps.SelectedNode;
						while (treeNode != null && treeNode.Level != 0)
						{
							treeNode = treeNode.Parent;
						}
						if (treeNode == null)
						{
							MessageBox.Show(this._diz.TrMsg("Selezionare una Stazione/Stazione Gps/Allineamento"));
							e.Cancel = true;
						}
						// The prism height is required only under a station or GPS station. A
						// valid value is saved to settings as the new default.
						if (!e.Cancel && (treeNode.Text == ElementiRilievo.stazioni || treeNode.Text == ElementiRilievo.stazioniGPS))
						{
							double num;
							if (!double.TryParse(this.textBoxHA.Text, out num))
							{
								MessageBox.Show(this._diz.TrMsg("Altezza prisma non valida"), this._diz.TrMsg("Attenzione!"));
								e.Cancel = true;
							}
							else
							{
								Properties.Settings.Default.HPrisma = this.textBoxHA.Text;
								Properties.Settings.Default.Save();
							}
						}
						if (!e.Cancel)
						{
							// The instrument height is required when the point is added as a
							// station or GPS station, and a valid value is likewise saved.
							if (this.radioButtonStazione.Checked || this.radioButtonStazioneGps.Checked)
							{
								double num;
								if (!double.TryParse(this.textBoxHS.Text, out num))
								{
									MessageBox.Show(this._diz.TrMsg("Altezza strumentale non valida"), this._diz.TrMsg("Attenzione!"));
									e.Cancel = true;
								}
								else
								{
									Properties.Settings.Default.HStazione = this.textBoxHS.Text;
									Properties.Settings.Default.Save();
								}
							}
							// This condition matches the one that enables latitude, longitude and
							// elevation in radioButtonStazioneGps_CheckedChanged, but here the
							// point must also sit under the stations root. The first invalid field
							// stops the checks.
							if (!e.Cancel && treeNode.Text == ElementiRilievo.stazioni && this.radioButtonStazioneGps.Checked && this.tableStazioniGPS.isEmpty() == 1)
							{
								double num;
								if (!double.TryParse(this.textBoxLatitudine.Text, out num))
								{
									MessageBox.Show(this._diz.TrMsg("Latitudine non valida"), this._diz.TrMsg("Attenzione!"));
									e.Cancel = true;
									return;
								}
								if (!double.TryParse(this.textBoxLongitudine.Text, out num))
								{
									MessageBox.Show(this._diz.TrMsg("Longitudine non valida"), this._diz.TrMsg("Attenzione!"));
									e.Cancel = true;
									return;
								}
								if (!double.TryParse(this.textBoxElevazione.Text, out num))
								{
									MessageBox.Show(this._diz.TrMsg("Elevazione non valida"), this._diz.TrMsg("Attenzione!"));
									e.Cancel = true;
									return;
								}
							}
						}
						
					}
					return;
				case 2:
					// Mode 2 requires both coordinates and both must be numeric. Quota is hidden
					// in this mode and is not checked.
					if (this.textBoxEst.Text == "" || this.textBoxNord.Text == "")
					{
						MessageBox.Show(this._diz.TrMsg("Inserire entrambe le coordinate Est e Nord"), this._diz.TrMsg("Attenzione!"));
						e.Cancel = true;
						return;
					}
					double num2;
					if (!double.TryParse(this.textBoxEst.Text, out num2))
					{
						MessageBox.Show(this._diz.TrMsg("Valore della coordinata Est non corretto"), this._diz.TrMsg("Attenzione!"));
						e.Cancel = true;
						return;
					}
					if (!double.TryParse(this.textBoxNord.Text, out num2))
					{
						MessageBox.Show(this._diz.TrMsg("Valore della coordinata Nord non corretto"), this._diz.TrMsg("Attenzione!"));
						e.Cancel = true;
						return;
					}
					break;
				default:
					return;
				}
			}
		}

		/// <summary>
		/// Root nodes are only headings, so selecting them is cancelled and every selection is a
		/// station, alignment or GPS station.
		/// </summary>
		private void treeViewStazAllStazGps_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (e.Node.Level == 0)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Each selection resets the point type to detail point. Under stations or GPS stations,
		/// the station options and prism height become available. Under an alignment they are
		/// disabled, so only a detail point can be added there.
		/// </summary>
		private void treeViewStazAllStazGps_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode treeNode = this.treeViewStazAllStazGps.SelectedNode;
			while (treeNode != null && treeNode.Level != 0)
			{
				treeNode = treeNode.Parent;
			}
			this.radioButtonPuntoDettaglio.Checked = true;
			if (treeNode.Text == ElementiRilievo.stazioni || treeNode.Text == ElementiRilievo.stazioniGPS)
			{
				this.radioButtonStazione.Enabled = true;
				this.radioButtonStazioneGps.Enabled = true;
				this.labelHA.Enabled = true;
				this.textBoxHA.Enabled = true;
				return;
			}
			if (treeNode.Text == ElementiRilievo.allineamenti)
			{
				this.radioButtonStazione.Enabled = false;
				this.radioButtonStazioneGps.Enabled = false;
				this.labelHA.Enabled = false;
				this.textBoxHA.Enabled = false;
			}
		}

		private void radioButtonStazione_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged also fires on the radio that becomes unchecked, so each handler acts
			// only for the one now checked.
			if (this.radioButtonStazione.Checked)
			{
				this.labelHS.Enabled = true;
				this.textBoxHS.Enabled = true;
				this.labelLatitudine.Enabled = false;
				this.textBoxLatitudine.Enabled = false;
				this.labelLongitudine.Enabled = false;
				this.textBoxLongitudine.Enabled = false;
				this.labelElevazione.Enabled = false;
				this.textBoxElevazione.Enabled = false;
			}
		}

		private void radioButtonStazioneGps_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioButtonStazioneGps.Checked)
			{
				this.labelHS.Enabled = true;
				this.textBoxHS.Enabled = true;
				// Latitude, longitude and elevation are enabled only when the GPS station table is
				// empty (isEmpty() returns 1).
				if (this.tableStazioniGPS.isEmpty() == 1)
				{
					this.labelLatitudine.Enabled = true;
					this.textBoxLatitudine.Enabled = true;
					this.labelLongitudine.Enabled = true;
					this.textBoxLongitudine.Enabled = true;
					this.labelElevazione.Enabled = true;
					this.textBoxElevazione.Enabled = true;
				}
			}
		}

		private void radioButtonPuntoDettaglio_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioButtonPuntoDettaglio.Checked)
			{
				this.labelHS.Enabled = false;
				this.textBoxHS.Enabled = false;
				this.labelLatitudine.Enabled = false;
				this.textBoxLatitudine.Enabled = false;
				this.labelLongitudine.Enabled = false;
				this.textBoxLongitudine.Enabled = false;
				this.labelElevazione.Enabled = false;
				this.textBoxElevazione.Enabled = false;
			}
		}

		private void b_selectPnt_Click(object sender, EventArgs e)
		{
			this.SelezionePunto(0);
		}

		private void b_clickPnt_Click(object sender, EventArgs e)
		{
			this.SelezionePunto(1);
		}

		/// <summary>
		/// tipoSelezione 0 picks an entity and 1 picks a bare point. Each pass hands control to the
		/// CAD window with both forms hidden, then restores them. A result of 0 or less, such as a
		/// cancelled prompt, ends the loop with no changes. A picked point writes y into Nord, x
		/// into Est and z into Quota.
		/// </summary>
		private void SelezionePunto(int tipoSelezione)
		{
			IEntityUtilsMgd entityUtils = CADFactory.GetEntityUtils();
			IGeneralUtilsMgd generalUtils = CADFactory.GetGeneralUtils();
			IBlockRefIDMgd blockRefIDMgd = null;
			IEntityIDMgd entityIDMgd = null;
			Point3DMgd point3DMgd = null;
			Point3DMgd basePoint = null;
			bool flag = false;
			while (!flag)
			{
				this._EnableMainWindow(true);
				this._SetActiveMainWindow();
				base.Visible = false;
				this.Form_chiamante.Visible = false;
				this._SetFocusMainWindow();
				int num = 0;
				if (tipoSelezione == 0)
				{
					num = entityUtils.SelEntity(this._diz.TrMsg("\nSelezionare un punto o un blocco..."), out entityIDMgd, out point3DMgd);
				}
				else if (tipoSelezione == 1)
				{
					num = generalUtils.GetPoint(basePoint, this._diz.TrMsg("\nPunto di inserimento: "), out point3DMgd);
				}
				base.Visible = true;
				this.Form_chiamante.Visible = true;
				this._EnableMainWindow(false);
				if (num <= 0)
				{
					flag = true;
				}
				else if (tipoSelezione == 1)
				{
					this.Nord = point3DMgd.y.ToString();
					this.Est = point3DMgd.x.ToString();
					this.Quota = point3DMgd.z.ToString();
					return;
				}
				else
				{
					// Type 10029 is read through value 10 as a point. Type 10032 is handled as a
					// block reference. Any other type shows "Entità non valida!" and prompts
					// again.
					int graphicalType = entityIDMgd.GetGraphicalType();
					if (graphicalType == 10029)
					{
						CADDatoArrayMgd cadDatoArrayMgd = new CADDatoArrayMgd();
						point3DMgd = new Point3DMgd();
						cadDatoArrayMgd.Add(10);
						entityIDMgd.GetDato(cadDatoArrayMgd);
						point3DMgd = cadDatoArrayMgd[0].GetPunto();
						this.Nord = point3DMgd.y.ToString();
						this.Est = point3DMgd.x.ToString();
						this.Quota = point3DMgd.z.ToString();
						flag = true;
					}
					else
					{
						if (graphicalType != 10032)
						{
							MessageBox.Show(this._diz.TrMsg("Entità non valida!"));
							flag = false;
							continue;
						}
						blockRefIDMgd = (entityIDMgd as IBlockRefIDMgd);
						// If the cast fails, the loop prompts again without a message.
						if (blockRefIDMgd == null)
						{
							continue;
						}
						CADDatoArrayMgd cadDatoArrayMgd2 = new CADDatoArrayMgd();
						CADDatoArrayMgd cadDatoArrayMgd3 = new CADDatoArrayMgd();
						point3DMgd = new Point3DMgd();
						cadDatoArrayMgd2.Add(10);
						// Fields are first filled from the block's insertion point; attribute
						// values below may then override them.
						blockRefIDMgd.GetDato(cadDatoArrayMgd2);
						point3DMgd = cadDatoArrayMgd2[0].GetPunto();
						this.Nord = point3DMgd.y.ToString();
						this.Est = point3DMgd.x.ToString();
						this.Quota = point3DMgd.z.ToString();
						IBlockIDMgd blockIDMgd = null;
						string nomeBlocco = "";
						// If GetBlockID returns 0, the block name stays empty and the attribute
						// mapping below is skipped.
						if (blockRefIDMgd.GetBlockID(out blockIDMgd) != 0)
						{
							CADDatoArrayMgd cadDatoArrayMgd4 = new CADDatoArrayMgd();
							cadDatoArrayMgd4.Add(2);
							blockIDMgd.GetDato(cadDatoArrayMgd4);
							nomeBlocco = cadDatoArrayMgd4[0].GetStringa();
						}
						// Requests two parallel arrays. The one for 2 holds the names compared
						// with PUNTO0 to PUNTO6, and the one for 1 holds the value at the same
						// index. Example: "PUNTO1" at index 3 sets Nome to the value at index 3.
						// PUNTO4 replaces the z taken from the insertion point.
						cadDatoArrayMgd3.Add(2);
						cadDatoArrayMgd3.Add(1);
						if (blockRefIDMgd.GetAttributes(cadDatoArrayMgd3) != 0 && nomeBlocco == "CD-PX-PUNTO")
						{
							CADDatoArrayMgd array = cadDatoArrayMgd3.GetArray(2);
							CADDatoArrayMgd array2 = cadDatoArrayMgd3.GetArray(1);
							for (int i = 0; i < array.GetCount(); i++)
							{
								CADDatoArrayMgd.CADDato cado = array[i];
								if (cado.GetStringa() == "PUNTO0")
								{
									this.Simbolo = array2[i].GetStringa();
									this.b_simbolo.Image = FormSimboli.GetImageDaSimbolo(this.Simbolo);
								}
								else if (cado.GetStringa() == "PUNTO1")
								{
									this.Nome = array2[i].GetStringa();
								}
								else if (cado.GetStringa() == "PUNTO4")
								{
									this.Quota = array2[i].GetStringa();
								}
								else if (cado.GetStringa() == "PUNTO5")
								{
									this.Codice = array2[i].GetStringa();
								}
								else if (cado.GetStringa() == "PUNTO6")
								{
									this.Note = array2[i].GetStringa();
								}
							}
						}
						flag = true;
					}
				}
			}
		}

		private void _EnableMainWindow(bool enable)
		{
			EnableWindow(this._CADWindowHandle, enable);
		}

		private void _SetActiveMainWindow()
		{
			SetActiveWindow(this._CADWindowHandle);
		}

		private void _SetFocusMainWindow()
		{
			SetFocus(this._CADWindowHandle);
		}

		/// <summary>
		/// The handle used as the CAD window is the current process's main window, read once when
		/// the form loads.
		/// </summary>
		private void NuovoPunto_Load(object sender, EventArgs e)
		{
			this._CADWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
		}

		/// <summary>
		/// Opens the symbol picker preset to the current symbol. OK copies the chosen text and
		/// image; Cancel leaves both unchanged.
		/// </summary>
		private void b_simbolo_Click(object sender, EventArgs e)
		{
			FormSimboli formSimboli = new FormSimboli();
			formSimboli.setCellFromSimbolo(this.textBoxSimbolo.Text);
			if (formSimboli.ShowDialog() == DialogResult.OK)
			{
				this.textBoxSimbolo.Text = formSimboli.TextSimbolo;
				this.b_simbolo.Image = formSimboli.GetImageSimbolo();
			}
		}

		/// <summary>
		/// Disposes the designer component container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. buttonOk's DialogResult.OK makes a click close the form through
		/// FormClosing validation. The instrument height, latitude, longitude, elevation and both
		/// station radios start disabled until a tree selection or radio change enables them.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(NuovoPunto));
			this.buttonOk = new Button();
			this.buttonCancel = new Button();
			this.labelNome = new Label();
			this.labelEst = new Label();
			this.labelNord = new Label();
			this.labelQuota = new Label();
			this.textBoxNome = new TextBox();
			this.textBoxEst = new TextBox();
			this.textBoxNord = new TextBox();
			this.textBoxQuota = new TextBox();
			this.treeViewStazAllStazGps = new TreeView();
			this.labelHA = new Label();
			this.textBoxHA = new TextBox();
			this.textBoxHS = new TextBox();
			this.labelHS = new Label();
			this.textBoxLatitudine = new TextBox();
			this.labelLatitudine = new Label();
			this.textBoxLongitudine = new TextBox();
			this.labelLongitudine = new Label();
			this.textBoxElevazione = new TextBox();
			this.labelElevazione = new Label();
			this.groupBoxAggiungiCome = new GroupBox();
			this.radioButtonStazioneGps = new RadioButton();
			this.radioButtonStazione = new RadioButton();
			this.radioButtonPuntoDettaglio = new RadioButton();
			this.b_selectPnt = new Button();
			this.b_clickPnt = new Button();
			this.labelSimbolo = new Label();
			this.textBoxSimbolo = new TextBox();
			this.labelNote = new Label();
			this.textBoxNote = new TextBox();
			this.labelCodice = new Label();
			this.textBoxCodice = new TextBox();
			this.b_simbolo = new Button();
			this.groupBoxAggiungiCome.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = DialogResult.OK;
			this.buttonOk.Location = new Point(12, 254);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new Size(75, 23);
			this.buttonOk.TabIndex = 14;
			this.buttonOk.Text = "Ok";
			this.buttonOk.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(98, 254);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.TabIndex = 15;
			this.buttonCancel.Text = "Annulla";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// labelNome
			// 
			this.labelNome.AutoSize = true;
			this.labelNome.Location = new Point(9, 15);
			this.labelNome.Name = "labelNome";
			this.labelNome.Size = new Size(35, 13);
			this.labelNome.TabIndex = 2;
			this.labelNome.Text = "Nome";
			// 
			// labelEst
			// 
			this.labelEst.AutoSize = true;
			this.labelEst.Location = new Point(9, 40);
			this.labelEst.Name = "labelEst";
			this.labelEst.Size = new Size(22, 13);
			this.labelEst.TabIndex = 3;
			this.labelEst.Text = "Est";
			// 
			// labelNord
			// 
			this.labelNord.AutoSize = true;
			this.labelNord.Location = new Point(9, 65);
			this.labelNord.Name = "labelNord";
			this.labelNord.Size = new Size(30, 13);
			this.labelNord.TabIndex = 4;
			this.labelNord.Text = "Nord";
			// 
			// labelQuota
			// 
			this.labelQuota.AutoSize = true;
			this.labelQuota.Location = new Point(9, 90);
			this.labelQuota.Name = "labelQuota";
			this.labelQuota.Size = new Size(36, 13);
			this.labelQuota.TabIndex = 5;
			this.labelQuota.Text = "Quota";
			// 
			// textBoxNome
			// 
			this.textBoxNome.Location = new Point(73, 12);
			this.textBoxNome.Name = "textBoxNome";
			this.textBoxNome.Size = new Size(100, 20);
			this.textBoxNome.TabIndex = 1;
			// 
			// textBoxEst
			// 
			this.textBoxEst.Location = new Point(73, 37);
			this.textBoxEst.Name = "textBoxEst";
			this.textBoxEst.Size = new Size(100, 20);
			this.textBoxEst.TabIndex = 2;
			// 
			// textBoxNord
			// 
			this.textBoxNord.Location = new Point(73, 62);
			this.textBoxNord.Name = "textBoxNord";
			this.textBoxNord.Size = new Size(100, 20);
			this.textBoxNord.TabIndex = 3;
			// 
			// textBoxQuota
			// 
			this.textBoxQuota.Location = new Point(73, 87);
			this.textBoxQuota.Name = "textBoxQuota";
			this.textBoxQuota.Size = new Size(100, 20);
			this.textBoxQuota.TabIndex = 4;
			// 
			// treeViewStazAllStazGps
			// 
			this.treeViewStazAllStazGps.HideSelection = false;
			this.treeViewStazAllStazGps.Location = new Point(183, 12);
			this.treeViewStazAllStazGps.Name = "treeViewStazAllStazGps";
			this.treeViewStazAllStazGps.Size = new Size(121, 265);
			this.treeViewStazAllStazGps.TabIndex = 5;
			this.treeViewStazAllStazGps.BeforeSelect += new TreeViewCancelEventHandler(this.treeViewStazAllStazGps_BeforeSelect);
			this.treeViewStazAllStazGps.AfterSelect += new TreeViewEventHandler(this.treeViewStazAllStazGps_AfterSelect);
			// 
			// labelHA
			// 
			this.labelHA.Location = new Point(310, 13);
			this.labelHA.Name = "labelHA";
			this.labelHA.Size = new Size(99, 30);
			this.labelHA.TabIndex = 11;
			this.labelHA.Text = "Altezza Prisma / Antenna";
			// 
			// textBoxHA
			// 
			this.textBoxHA.Location = new Point(405, 15);
			this.textBoxHA.Name = "textBoxHA";
			this.textBoxHA.Size = new Size(68, 20);
			this.textBoxHA.TabIndex = 6;
			// 
			// textBoxHS
			// 
			this.textBoxHS.Enabled = false;
			this.textBoxHS.Location = new Point(411, 137);
			this.textBoxHS.Name = "textBoxHS";
			this.textBoxHS.Size = new Size(62, 20);
			this.textBoxHS.TabIndex = 10;
			// 
			// labelHS
			// 
			this.labelHS.Enabled = false;
			this.labelHS.Location = new Point(310, 133);
			this.labelHS.Name = "labelHS";
			this.labelHS.Size = new Size(77, 30);
			this.labelHS.TabIndex = 13;
			this.labelHS.Text = "Altezza Strumentale";
			// 
			// textBoxLatitudine
			// 
			this.textBoxLatitudine.Enabled = false;
			this.textBoxLatitudine.Location = new Point(411, 176);
			this.textBoxLatitudine.Name = "textBoxLatitudine";
			this.textBoxLatitudine.Size = new Size(62, 20);
			this.textBoxLatitudine.TabIndex = 11;
			// 
			// labelLatitudine
			// 
			this.labelLatitudine.AutoSize = true;
			this.labelLatitudine.Enabled = false;
			this.labelLatitudine.Location = new Point(310, 186);
			this.labelLatitudine.Name = "labelLatitudine";
			this.labelLatitudine.Size = new Size(53, 13);
			this.labelLatitudine.TabIndex = 16;
			this.labelLatitudine.Text = "Latitudine";
			// 
			// textBoxLongitudine
			// 
			this.textBoxLongitudine.Enabled = false;
			this.textBoxLongitudine.Location = new Point(411, 215);
			this.textBoxLongitudine.Name = "textBoxLongitudine";
			this.textBoxLongitudine.Size = new Size(62, 20);
			this.textBoxLongitudine.TabIndex = 12;
			// 
			// labelLongitudine
			// 
			this.labelLongitudine.AutoSize = true;
			this.labelLongitudine.Enabled = false;
			this.labelLongitudine.Location = new Point(310, 222);
			this.labelLongitudine.Name = "labelLongitudine";
			this.labelLongitudine.Size = new Size(62, 13);
			this.labelLongitudine.TabIndex = 18;
			this.labelLongitudine.Text = "Longitudine";
			// 
			// textBoxElevazione
			// 
			this.textBoxElevazione.Enabled = false;
			this.textBoxElevazione.Location = new Point(411, 254);
			this.textBoxElevazione.Name = "textBoxElevazione";
			this.textBoxElevazione.Size = new Size(62, 20);
			this.textBoxElevazione.TabIndex = 13;
			// 
			// labelElevazione
			// 
			this.labelElevazione.AutoSize = true;
			this.labelElevazione.Enabled = false;
			this.labelElevazione.Location = new Point(310, 258);
			this.labelElevazione.Name = "labelElevazione";
			this.labelElevazione.Size = new Size(59, 13);
			this.labelElevazione.TabIndex = 20;
			this.labelElevazione.Text = "Elevazione";
			// 
			// groupBoxAggiungiCome
			// 
			this.groupBoxAggiungiCome.Controls.Add(this.radioButtonStazioneGps);
			this.groupBoxAggiungiCome.Controls.Add(this.radioButtonStazione);
			this.groupBoxAggiungiCome.Controls.Add(this.radioButtonPuntoDettaglio);
			this.groupBoxAggiungiCome.Location = new Point(310, 46);
			this.groupBoxAggiungiCome.Name = "groupBoxAggiungiCome";
			this.groupBoxAggiungiCome.Size = new Size(163, 79);
			this.groupBoxAggiungiCome.TabIndex = 22;
			this.groupBoxAggiungiCome.TabStop = false;
			this.groupBoxAggiungiCome.Text = "Aggiungi come";
			// 
			// radioButtonStazioneGps
			// 
			this.radioButtonStazioneGps.AutoSize = true;
			this.radioButtonStazioneGps.Enabled = false;
			this.radioButtonStazioneGps.Location = new Point(7, 55);
			this.radioButtonStazioneGps.Name = "radioButtonStazioneGps";
			this.radioButtonStazioneGps.Size = new Size(88, 17);
			this.radioButtonStazioneGps.TabIndex = 9;
			this.radioButtonStazioneGps.TabStop = true;
			this.radioButtonStazioneGps.Text = "Stazione Gps";
			this.radioButtonStazioneGps.UseVisualStyleBackColor = true;
			this.radioButtonStazioneGps.CheckedChanged += new EventHandler(this.radioButtonStazioneGps_CheckedChanged);
			// 
			// radioButtonStazione
			// 
			this.radioButtonStazione.AutoSize = true;
			this.radioButtonStazione.Enabled = false;
			this.radioButtonStazione.Location = new Point(7, 36);
			this.radioButtonStazione.Name = "radioButtonStazione";
			this.radioButtonStazione.Size = new Size(66, 17);
			this.radioButtonStazione.TabIndex = 8;
			this.radioButtonStazione.TabStop = true;
			this.radioButtonStazione.Text = "Stazione";
			this.radioButtonStazione.UseVisualStyleBackColor = true;
			this.radioButtonStazione.CheckedChanged += new EventHandler(this.radioButtonStazione_CheckedChanged);
			// 
			// radioButtonPuntoDettaglio
			// 
			this.radioButtonPuntoDettaglio.AutoSize = true;
			this.radioButtonPuntoDettaglio.Location = new Point(7, 17);
			this.radioButtonPuntoDettaglio.Name = "radioButtonPuntoDettaglio";
			this.radioButtonPuntoDettaglio.Size = new Size(107, 17);
			this.radioButtonPuntoDettaglio.TabIndex = 7;
			this.radioButtonPuntoDettaglio.TabStop = true;
			this.radioButtonPuntoDettaglio.Text = "Punto di dettaglio";
			this.radioButtonPuntoDettaglio.UseVisualStyleBackColor = true;
			this.radioButtonPuntoDettaglio.CheckedChanged += new EventHandler(this.radioButtonPuntoDettaglio_CheckedChanged);
			// 
			// b_selectPnt
			// 
			this.b_selectPnt.Location = new Point(12, 196);
			this.b_selectPnt.Name = "b_selectPnt";
			this.b_selectPnt.Size = new Size(161, 23);
			this.b_selectPnt.TabIndex = 23;
			this.b_selectPnt.Text = "Seleziona Punto/Blocco...";
			this.b_selectPnt.UseVisualStyleBackColor = true;
			this.b_selectPnt.Click += new EventHandler(this.b_selectPnt_Click);
			// 
			// b_clickPnt
			// 
			this.b_clickPnt.Location = new Point(12, 223);
			this.b_clickPnt.Name = "b_clickPnt";
			this.b_clickPnt.Size = new Size(161, 23);
			this.b_clickPnt.TabIndex = 23;
			this.b_clickPnt.Text = "X Y Z <";
			this.b_clickPnt.UseVisualStyleBackColor = true;
			this.b_clickPnt.Click += new EventHandler(this.b_clickPnt_Click);
			// 
			// labelSimbolo
			// 
			this.labelSimbolo.AutoSize = true;
			this.labelSimbolo.Location = new Point(9, 118);
			this.labelSimbolo.Name = "labelSimbolo";
			this.labelSimbolo.Size = new Size(44, 13);
			this.labelSimbolo.TabIndex = 5;
			this.labelSimbolo.Text = "Simbolo";
			// 
			// textBoxSimbolo
			// 
			this.textBoxSimbolo.Enabled = false;
			this.textBoxSimbolo.Location = new Point(112, 117);
			this.textBoxSimbolo.Name = "textBoxSimbolo";
			this.textBoxSimbolo.Size = new Size(61, 20);
			this.textBoxSimbolo.TabIndex = 4;
			// 
			// labelNote
			// 
			this.labelNote.AutoSize = true;
			this.labelNote.Location = new Point(9, 148);
			this.labelNote.Name = "labelNote";
			this.labelNote.Size = new Size(30, 13);
			this.labelNote.TabIndex = 5;
			this.labelNote.Text = "Note";
			// 
			// textBoxNote
			// 
			this.textBoxNote.Location = new Point(73, 145);
			this.textBoxNote.Name = "textBoxNote";
			this.textBoxNote.Size = new Size(100, 20);
			this.textBoxNote.TabIndex = 4;
			// 
			// labelCodice
			// 
			this.labelCodice.AutoSize = true;
			this.labelCodice.Location = new Point(9, 173);
			this.labelCodice.Name = "labelCodice";
			this.labelCodice.Size = new Size(40, 13);
			this.labelCodice.TabIndex = 5;
			this.labelCodice.Text = "Codice";
			// 
			// textBoxCodice
			// 
			this.textBoxCodice.Location = new Point(73, 170);
			this.textBoxCodice.Name = "textBoxCodice";
			this.textBoxCodice.Size = new Size(100, 20);
			this.textBoxCodice.TabIndex = 4;
			// 
			// b_simbolo
			// 
			this.b_simbolo.Location = new Point(73, 109);
			this.b_simbolo.Name = "b_simbolo";
			this.b_simbolo.Size = new Size(34, 34);
			this.b_simbolo.TabIndex = 24;
			this.b_simbolo.UseVisualStyleBackColor = true;
			this.b_simbolo.Click += new EventHandler(this.b_simbolo_Click);
			// 
			// NuovoPunto
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(486, 281);
			this.Controls.Add(this.b_simbolo);
			this.Controls.Add(this.b_clickPnt);
			this.Controls.Add(this.b_selectPnt);
			this.Controls.Add(this.textBoxElevazione);
			this.Controls.Add(this.labelElevazione);
			this.Controls.Add(this.textBoxLongitudine);
			this.Controls.Add(this.labelLongitudine);
			this.Controls.Add(this.textBoxLatitudine);
			this.Controls.Add(this.labelLatitudine);
			this.Controls.Add(this.textBoxHS);
			this.Controls.Add(this.labelHS);
			this.Controls.Add(this.textBoxHA);
			this.Controls.Add(this.labelHA);
			this.Controls.Add(this.treeViewStazAllStazGps);
			this.Controls.Add(this.textBoxCodice);
			this.Controls.Add(this.textBoxNote);
			this.Controls.Add(this.textBoxSimbolo);
			this.Controls.Add(this.textBoxQuota);
			this.Controls.Add(this.textBoxNord);
			this.Controls.Add(this.labelCodice);
			this.Controls.Add(this.textBoxEst);
			this.Controls.Add(this.labelNote);
			this.Controls.Add(this.textBoxNome);
			this.Controls.Add(this.labelSimbolo);
			this.Controls.Add(this.labelQuota);
			this.Controls.Add(this.labelNord);
			this.Controls.Add(this.labelEst);
			this.Controls.Add(this.labelNome);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.groupBoxAggiungiCome);
			this.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MinimizeBox = false;
			this.Name = "NuovoPunto";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Nuovo Punto";
			this.FormClosing += new FormClosingEventHandler(this.NuovoPunto_FormClosing);
			this.Load += new EventHandler(this.NuovoPunto_Load);
			this.groupBoxAggiungiCome.ResumeLayout(false);
			this.groupBoxAggiungiCome.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Both dictionaries load the same file; _diz1 serves traduciStringhe and _diz serves every
		/// other message.
		/// </summary>
		private IDizionarioMgd _diz1 = IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll");

		private IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll");

		private bool _isElab;

		private IContainer components = null;

		private Button buttonOk;

		private Button buttonCancel;

		private Label labelNome;

		private Label labelEst;

		private Label labelNord;

		private Label labelQuota;

		private TextBox textBoxNome;

		private TextBox textBoxEst;

		private TextBox textBoxNord;

		private TextBox textBoxQuota;

		private TreeView treeViewStazAllStazGps;

		private Label labelHA;

		private TextBox textBoxHA;

		private TextBox textBoxHS;

		private Label labelHS;

		private TextBox textBoxLatitudine;

		private Label labelLatitudine;

		private TextBox textBoxLongitudine;

		private Label labelLongitudine;

		private TextBox textBoxElevazione;

		private Label labelElevazione;

		private GroupBox groupBoxAggiungiCome;

		private RadioButton radioButtonStazioneGps;

		private RadioButton radioButtonStazione;

		private RadioButton radioButtonPuntoDettaglio;

		private Button b_selectPnt;

		private Button b_clickPnt;

		private Label labelSimbolo;

		private TextBox textBoxSimbolo;

		private Label labelNote;

		private TextBox textBoxNote;

		private Label labelCodice;

		private TextBox textBoxCodice;

		private Button b_simbolo;
	}
}
