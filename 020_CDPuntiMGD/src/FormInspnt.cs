/*
 * Collects the data of one surveyed point (quoted plane, name, symbol, code, description, prefix,
 * suffix and elevation) and writes it into the CDP record held by drawUtils. The caller assigns
 * DrawUtils and then calls InizializzaDati, which fills the plane combo from ElencoPianiQuotati
 * and proposes the next name from LastPointPianiQuotati at the same index. The two lists are
 * parallel. There are two accept paths: the continuous button validates in its Click handler and
 * then closes, while the single button only sets DialogResult, so its validation runs in
 * FormClosing, which cancels the close on failure. When the constructor flag is set, the
 * plane-related controls are hidden and the layout shrinks for editing an existing point.
 */
using CDPuntiMGD;
using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CDPuntiMGD
{
	public class FormInspnt : System.Windows.Forms.Form
	{
		#region Variabili
		/// <summary>
		/// Shared state: supplies the plane list, the last point number per plane and the CDP
		/// record that this form both reads and writes.
		/// </summary>
		private DrawUtlity drawUtils;
		/// <summary>
		/// When false, impostaDatiDaForm requires a numeric name; each OK button sets it before
		/// validation runs.
		/// </summary>
		private bool isInserimentoSingolo;
		private IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("CDPuntiMGD.dll");
		/// <summary>
		/// Mirrors ck_quota: true while the elevation is taken from the drawing. The form only
		/// writes it; it is read through Z_daDisegno.
		/// </summary>
		private bool z_daDisegno = true;
		/// <summary>
		/// Filled in Load and used by the three user32 wrappers below.
		/// </summary>
		private IntPtr _CADWindowHandle;

		/// <summary>
		/// Set once in the constructor; switches InizializzaDati to the edit layout and makes
		/// impostaDatiDaForm skip the plane check.
		/// </summary>
		private bool edit = false;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Controlli
		private System.Windows.Forms.Button b_OKsingolo;
		private System.Windows.Forms.Button b_annulla;
		private System.Windows.Forms.Button b_help;
		private System.Windows.Forms.ComboBox cb_piani;
		private System.Windows.Forms.Label labelPianoQuotato;
		private System.Windows.Forms.GroupBox gb_punto;
		private System.Windows.Forms.Label labelNome;
		public System.Windows.Forms.TextBox tb_quota;
		private System.Windows.Forms.TextBox tb_descrizione;
		private System.Windows.Forms.TextBox tb_codice;
		private System.Windows.Forms.TextBox tb_simbolo;
		public System.Windows.Forms.TextBox tb_nome;
		private System.Windows.Forms.Label labelQuota;
		private System.Windows.Forms.Label labelDescrizione;
		private System.Windows.Forms.Label labelCodice;
		private System.Windows.Forms.Label labelSimbolo;
		private System.Windows.Forms.Button b_simbolo;
		private System.Windows.Forms.Button b_nuovo;
		private System.Windows.Forms.TextBox tb_suffisso;
		private System.Windows.Forms.TextBox tb_prefisso;
		private System.Windows.Forms.Label labelPrefisso;
		private System.Windows.Forms.Label labelSuffisso;
		public System.Windows.Forms.Button b_OKcontinuo;
		private System.Windows.Forms.CheckBox ck_quota;
		#endregion

		#region metodi API MAIN WINDOW
		[DllImport("user32.dll")]
		public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);
		[DllImport("user32.dll")]
		private static extern IntPtr SetActiveWindow(IntPtr hwnd);
		[DllImport("user32.dll")]
		private static extern IntPtr SetFocus(IntPtr hwnd);
		public event System.EventHandler ButtonContinuoClick;
		#endregion

		#region Proprietà

		public bool Z_daDisegno
		{
			get
			{
				return z_daDisegno;
			}
			set
			{
				z_daDisegno = value;
			}
		}
		public bool IsInserimentoSingolo
		{
			get
			{
				return isInserimentoSingolo;
			}
			set
			{
				isInserimentoSingolo = value;
			}
		}

		public DrawUtlity DrawUtils
		{
			get
			{
				return drawUtils;
			}
			set
			{
				drawUtils = value;
			}
		}

		/// <summary>
		/// Exposes the raw text of the elevation box with no parsing or rounding.
		/// </summary>
		public string quota
		{
			get
			{
				return tb_quota.Text;
			}
			set
			{
				tb_quota.Text = value;
			}
		}

		#endregion

		#region Metodi
		/// <summary>
		/// The edit layout is not applied here; it is applied later by InizializzaDati.
		/// </summary>
		public FormInspnt( bool _edit )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent( );

			traduciStringhe( );
			edit = _edit;
		}

		/// <summary>
		/// Uses each control's current designer text as the lookup key, so it relies on running
		/// once, right after InitializeComponent.
		/// </summary>
		private void traduciStringhe( )
		{
			this.Text = _diz.TrMsg( "Inserisci punto/i" );
			this.b_annulla.Text = _diz.TrMsg( this.b_annulla.Text );
			this.b_help.Text = _diz.TrMsg( this.b_help.Text );
			this.b_nuovo.Text = _diz.TrMsg( this.b_nuovo.Text );
			this.b_OKcontinuo.Text = _diz.TrMsg( this.b_OKcontinuo.Text );
			this.b_OKsingolo.Text = _diz.TrMsg( this.b_OKsingolo.Text );
			this.ck_quota.Text = _diz.TrMsg( this.ck_quota.Text );
			this.gb_punto.Text = _diz.TrMsg( this.gb_punto.Text );
			this.labelCodice.Text = _diz.TrMsg( this.labelCodice.Text );
			this.labelDescrizione.Text = _diz.TrMsg( this.labelDescrizione.Text );
			this.labelNome.Text = _diz.TrMsg( this.labelNome.Text );
			this.labelPianoQuotato.Text = _diz.TrMsg( this.labelPianoQuotato.Text );
			this.labelPrefisso.Text = _diz.TrMsg( this.labelPrefisso.Text );
			this.labelQuota.Text = _diz.TrMsg( this.labelQuota.Text );
			this.labelSimbolo.Text = _diz.TrMsg( this.labelSimbolo.Text );
			this.labelSuffisso.Text = _diz.TrMsg( this.labelSuffisso.Text );
		}

		/// <summary>
		/// drawUtils must be assigned first. Example: with planes ["A","B"], last points [4,9] and
		/// CDP.NomePianoQuotato "B", i=0 misses and the else branch selects "A" with name "5". Then
		/// i=1 matches, selects "B" with name "10" and breaks. If no plane matches, the form ends
		/// on the first plane.
		/// </summary>
		public void InizializzaDati( )
		{
			ck_quota.Checked = true;
			labelQuota.Enabled = false;
			tb_quota.Enabled = false;
			// With a null list, nothing is filled, not even the elevation box.
			if( drawUtils.ElencoPianiQuotati != null )
			{
				foreach( string s in drawUtils.ElencoPianiQuotati )
				{
					cb_piani.Items.Add( s );
				}
				if( drawUtils.ElencoPianiQuotati.Count != 0 )
				{
					if( drawUtils.CDP.NomePianoQuotato != "" )
					{
						for( int i = 0; i < drawUtils.ElencoPianiQuotati.Count; i++ )
						{
							if( drawUtils.CDP.NomePianoQuotato == ( string )drawUtils.ElencoPianiQuotati[ i ] )
							{
								cb_piani.SelectedItem = ( string )drawUtils.ElencoPianiQuotati[ i ];
								tb_nome.Text = Convert.ToString( ( int )drawUtils.LastPointPianiQuotati[ i ] + 1 );
								tb_simbolo.Text = drawUtils.CDP.Simbolo;
								b_simbolo.Image = FormSimboli.GetImageDaSimbolo( drawUtils.CDP.Simbolo );
								tb_codice.Text = drawUtils.CDP.Codice;
								tb_descrizione.Text = drawUtils.CDP.Descrizione;
								tb_prefisso.Text = drawUtils.CDP.Prefisso;
								tb_suffisso.Text = drawUtils.CDP.Suffiso;
								break;
							}
							else
							{
								cb_piani.SelectedItem = ( string )drawUtils.ElencoPianiQuotati[ 0 ];
								tb_nome.Text = Convert.ToString( ( int )drawUtils.LastPointPianiQuotati[ 0 ] + 1 );
								tb_simbolo.Text = drawUtils.CDP.Simbolo;
								b_simbolo.Image = FormSimboli.GetImageDaSimbolo( drawUtils.CDP.Simbolo );
								tb_codice.Text = drawUtils.CDP.Codice;
								tb_descrizione.Text = drawUtils.CDP.Descrizione;
								tb_prefisso.Text = drawUtils.CDP.Prefisso;
								tb_suffisso.Text = drawUtils.CDP.Suffiso;
							}
						}
					}
					else
					{
						cb_piani.SelectedItem = ( string )drawUtils.ElencoPianiQuotati[ 0 ];
						tb_nome.Text = Convert.ToString( ( int )drawUtils.LastPointPianiQuotati[ 0 ] + 1 );
						tb_simbolo.Text = drawUtils.CDP.Simbolo;
						b_simbolo.Image = FormSimboli.GetImageDaSimbolo( drawUtils.CDP.Simbolo );
						tb_codice.Text = drawUtils.CDP.Codice;
						tb_descrizione.Text = drawUtils.CDP.Descrizione;
						tb_prefisso.Text = drawUtils.CDP.Prefisso;
						tb_suffisso.Text = drawUtils.CDP.Suffiso;
					}
				}
				else
				{
					// With an empty list, no plane is selected, so validation refuses the point
					// outside edit mode until a plane is added with b_nuovo.
					tb_nome.Text = "1";
					tb_simbolo.Text = "1";
					b_simbolo.Image = FormSimboli.GetImageDaSimbolo( "1" );
					tb_codice.Text = drawUtils.CDP.Codice;
					tb_descrizione.Text = drawUtils.CDP.Descrizione;
					tb_prefisso.Text = drawUtils.CDP.Prefisso;
					tb_suffisso.Text = drawUtils.CDP.Suffiso;
				}
				// The cast to object forces a reference comparison, bypassing any == overload on
				// the point type.
				if( ( object )DrawUtils.CDP.Pnt != null )
				{
					// Rounded to GetDecimali() places; ToString formats with the current culture,
					// which is also the culture impostaDatiDaForm parses with.
					double va = System.Math.Round( DrawUtils.CDP.Pnt.z, drawUtils.GetDecimali( ) );
					tb_quota.Text = va.ToString( );
				}
				else
				{
					double va = System.Math.Round( 0d, drawUtils.GetDecimali( ) );
					tb_quota.Text = va.ToString( );
				}
			}
			// Edit mode hides the plane, prefix, suffix and continuous controls and enables the
			// elevation box. It moves name and symbol up into the space freed, and shows CDP.Nome
			// instead of a proposed next number. ck_quota stays checked while hidden, so
			// Z_daDisegno remains true.
			if( edit )
			{
				labelPianoQuotato.Visible = false;
				b_nuovo.Visible = false;
				cb_piani.Visible = false;
				labelPrefisso.Visible = false;
				labelSuffisso.Visible = false;
				tb_prefisso.Visible = false;
				tb_suffisso.Visible = false;
				ck_quota.Visible = false;
				b_OKcontinuo.Visible = false;

				b_OKsingolo.Text = "OK";
				b_annulla.Text = _diz.TrMsg( "Annulla" );

				tb_quota.Enabled = true;
				labelQuota.Enabled = true;

				this.gb_punto.Location = new System.Drawing.Point( 7, 2 );
				this.labelNome.Location = new System.Drawing.Point( 10, 18 );
				this.tb_nome.Location = new System.Drawing.Point( 197, 15 );

				this.labelSimbolo.Location = new System.Drawing.Point( 10, 50 );
				this.b_simbolo.Location = new System.Drawing.Point( 197, 41 );
				this.tb_simbolo.Location = new System.Drawing.Point( 244, 47 );

				this.gb_punto.Size = new System.Drawing.Size( 372, 176 );
				this.MaximumSize = new System.Drawing.Size( 400, 255 );
				this.Text = _diz.TrMsg( "Modifica punto" );

				tb_nome.Text = drawUtils.CDP.Nome;
				tb_simbolo.Text = drawUtils.CDP.Simbolo;
				b_simbolo.Image = FormSimboli.GetImageDaSimbolo( drawUtils.CDP.Simbolo );
				tb_codice.Text = drawUtils.CDP.Codice;
				tb_descrizione.Text = drawUtils.CDP.Descrizione;
				// Enter triggers the single OK path and its validation in FormClosing.
				this.AcceptButton = b_OKsingolo;
			}
		}

		#region Form e Controlli Events
		/// <summary>
		/// Preselects the current symbol; text and image change only when the picker returns OK.
		/// </summary>
		private void b_simbolo_Click( object sender, System.EventArgs e )
		{
			FormSimboli formSimboli = new FormSimboli( );
			formSimboli.setCellFromSimbolo( tb_simbolo.Text );
			if( formSimboli.ShowDialog( ) == DialogResult.OK )
			{
				tb_simbolo.Text = formSimboli.TextSimbolo;
				b_simbolo.Image = formSimboli.GetImageSimbolo( );
			}
		}

		/// <summary>
		/// The Inserimento Singolo button sets DialogResult.OK, so its close comes through here.
		/// When validation fails, cancelling the close keeps the dialog open with the user's input
		/// intact.
		/// </summary>
		private void FormInspnt_FormClosing( object sender, FormClosingEventArgs e )
		{
			// Cancel (b_annulla) closes without validation. The continuous path also arrives here
			// with OK, so its data is validated and written a second time with the same values.
			if( this.DialogResult == DialogResult.OK )
			{
				if( impostaDatiDaForm( ) == 0 )
				{
					e.Cancel = true;
					return;
				}
			}
		}

		/// <summary>
		/// Returns 1 after writing every field to CDP, or 0 after showing a message. The name check
		/// depends on mode: "12a" is rejected in continuous mode but accepted in single mode.
		/// </summary>
		private int impostaDatiDaForm( )
		{
			#region controlli di tipo inserimento dati
			if( !isInserimentoSingolo )
			{
				int result = 0;
				if( !int.TryParse( tb_nome.Text, out result ) )
				{
					MessageBox.Show( _diz.TrMsg( "E' richiesto un nome numerico per l'inserimento continuo!" ), _diz.TrMsg( "Attenzione!" ) );
					return 0;
				}
			}

			// Only reachable with an empty name in single mode, because an empty string already
			// fails the numeric parse in continuous mode.
			if( tb_nome.Text == "" )
			{
				MessageBox.Show( _diz.TrMsg( "Inserire un nome per il punto" ), _diz.TrMsg( "Attenzione!" ) );
				return 0;
			}
			if( this.tb_nome.Text.Contains( "-" ) )
			{
				MessageBox.Show( _diz.TrMsg( "Il carattere \"-\" non è consentito per il nome del piano quotato!" ), _diz.TrMsg( "Attenzione!" ) );
				return 0;
			}
			if( this.tb_prefisso.Text.Contains( "-" ) )
			{
				MessageBox.Show( _diz.TrMsg( "Il carattere \"-\" non è consentito per il prefisso del piano quotato!" ), _diz.TrMsg( "Attenzione!" ) );
				return 0;
			}
			if( this.tb_suffisso.Text.Contains( "-" ) )
			{
				MessageBox.Show( _diz.TrMsg( "Il carattere \"-\" non è consentito per il suffisso del piano quotato!" ), _diz.TrMsg( "Attenzione!" ) );
				return 0;
			}
			#endregion
			#region imposta dati
			// Written before the plane check, so a failure below leaves CDP.Nome already updated.
			DrawUtils.CDP.Nome = tb_nome.Text;
			// A plane is required except in edit mode, where the combo is hidden and
			// CDP.NomePianoQuotato is left untouched.
			if( cb_piani.SelectedItem != null && !edit )
			{
				if( cb_piani.SelectedItem.ToString( ) != "" )
				{
					DrawUtils.CDP.NomePianoQuotato = cb_piani.SelectedItem.ToString( );
				}
				else
				{
					MessageBox.Show( _diz.TrMsg( "Scegliere o digitare un nome per il piano quotato!" ), _diz.TrMsg( "Attenzione!" ) );
					return 0;
				}

			}
			else if( cb_piani.SelectedItem == null && !edit )
			{
				MessageBox.Show( _diz.TrMsg( "Scegliere o digitare un nome per il piano quotato!" ), _diz.TrMsg( "Attenzione!" ) );
				return 0;
			}
			double result1 = 0;
			// Text that cannot be parsed becomes 0. The value is written even when ck_quota is
			// checked; in that case the disabled box still holds the rounded drawing elevation.
			if( double.TryParse( this.tb_quota.Text, out result1 ) )
			{
				DrawUtils.CDP.Pnt.z = result1;
			}
			else
			{
				DrawUtils.CDP.Pnt.z = 0;
			}
			DrawUtils.CDP.Codice = tb_codice.Text;
			DrawUtils.CDP.Simbolo = tb_simbolo.Text;
			DrawUtils.CDP.Descrizione = tb_descrizione.Text;
			DrawUtils.CDP.Prefisso = this.tb_prefisso.Text;
			DrawUtils.CDP.Suffiso = this.tb_suffisso.Text;
			#endregion
			return 1;
		}
		/// <summary>
		/// Appends to the combo and to both drawUtils lists together, keeping their indexes
		/// aligned; a new plane starts with last point 0.
		/// </summary>
		private void b_nuovo_Click( object sender, System.EventArgs e )
		{
			FormNuovoPiano form = new FormNuovoPiano( );
			if( form.ShowDialog( ) == DialogResult.OK )
			{
				cb_piani.Items.Add( form.NomePianoQuotato );
				cb_piani.SelectedItem = form.NomePianoQuotato;
				drawUtils.ElencoPianiQuotati.Add( form.NomePianoQuotato );
				drawUtils.LastPointPianiQuotati.Add( 0 );
			}
		}

		/// <summary>
		/// Looks up the selected plane's index and proposes the next name, for example a last point
		/// of 7 gives "8". Planes missing from ElencoPianiQuotati leave the name unchanged.
		/// </summary>
		private void cb_piani_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			string p = cb_piani.SelectedItem.ToString( );
			for( int i = 0; i < drawUtils.ElencoPianiQuotati.Count; i++ )
			{
				if( p == ( string )drawUtils.ElencoPianiQuotati[ i ] )
				{
					tb_nome.Text = ( ( int )drawUtils.LastPointPianiQuotati[ i ] + 1 ).ToString( );
				}
			}
		}

		/// <summary>
		/// Validates before setting DialogResult, so on failure the dialog simply stays open; on
		/// success the close also passes through FormClosing.
		/// </summary>
		private void b_OKcontinuo_Click( object sender, System.EventArgs e )
		{
			isInserimentoSingolo = false;
			if( impostaDatiDaForm( ) == 0 )
			{
				return;
			}
			DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close( );
		}

		/// <summary>
		/// The mode is set before DialogResult.OK starts the close, so FormClosing validates in
		/// single mode (Mono closes as soon as a button's own DialogResult is set, before Click).
		/// </summary>
		private void b_OKsingolo_Click( object sender, System.EventArgs e )
		{
			isInserimentoSingolo = true;
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Enables or disables input to the window captured in _CADWindowHandle.
		/// </summary>
		private void _EnableMainWindow( bool enable )
		{
			EnableWindow( _CADWindowHandle, enable );
		}

		private void _SetActiveMainWindow( )
		{
			SetActiveWindow( _CADWindowHandle );
		}

		private void _SetFocusMainWindow( )
		{
			SetFocus( _CADWindowHandle );
		}

		private void FormInspnt_Load( object sender, System.EventArgs e )
		{
			// Process.MainWindowHandle is IntPtr.Zero when the process has no main window.
			_CADWindowHandle = Process.GetCurrentProcess( ).MainWindowHandle;
		}

		/// <summary>
		/// Unchecked lets the user type the elevation; checked disables the box and marks the
		/// elevation as coming from the drawing.
		/// </summary>
		private void ck_quota_CheckedChanged( object sender, System.EventArgs e )
		{
			if( ck_quota.Checked )
			{
				labelQuota.Enabled = false;
				tb_quota.Enabled = false;
				Z_daDisegno = true;
			}
			else
			{
				labelQuota.Enabled = true;
				tb_quota.Enabled = true;
				Z_daDisegno = false;
			}
		}
		private void b_help_Click( object sender, System.EventArgs e )
		{
			// Plain concatenation adds no separator, so GetCDPath must return a path ending in
			// one. The topic name goes through the translator, so each language can map to its own
			// page.
			string helpFileName = CDProjectManager.Utils( ).GetCDPath( ) + "Help\\CDHelp.chm";
			Help.ShowHelp( this, helpFileName, _diz.TrMsg( @"Comando_Inserisci_Punto_i_Inspnt2_.htm" ) );
		}
		#endregion
		#endregion

		#region Dispose e InitializeComponent
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose( );

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent( )
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormInspnt ) );
			this.b_OKsingolo = new Button( );
			this.b_annulla = new Button( );
			this.b_help = new Button( );
			this.cb_piani = new ComboBox( );
			this.labelPianoQuotato = new Label( );
			this.gb_punto = new GroupBox( );
			this.ck_quota = new CheckBox( );
			this.b_simbolo = new Button( );
			this.tb_quota = new TextBox( );
			this.tb_descrizione = new TextBox( );
			this.tb_codice = new TextBox( );
			this.tb_simbolo = new TextBox( );
			this.tb_suffisso = new TextBox( );
			this.tb_prefisso = new TextBox( );
			this.tb_nome = new TextBox( );
			this.labelQuota = new Label( );
			this.labelDescrizione = new Label( );
			this.labelCodice = new Label( );
			this.labelSimbolo = new Label( );
			this.labelPrefisso = new Label( );
			this.labelSuffisso = new Label( );
			this.labelNome = new Label( );
			this.b_nuovo = new Button( );
			this.b_OKcontinuo = new Button( );
			this.gb_punto.SuspendLayout( );
			this.SuspendLayout( );
			// 
			// b_OKsingolo
			// 
			this.b_OKsingolo.Anchor = AnchorStyles.Bottom;
			this.b_OKsingolo.Location = new System.Drawing.Point( 11, 274 );
			this.b_OKsingolo.Name = "b_OKsingolo";
			this.b_OKsingolo.Size = new System.Drawing.Size( 116, 23 );
			this.b_OKsingolo.TabIndex = 2;
			this.b_OKsingolo.Text = "Inserimento Singolo";
			this.b_OKsingolo.UseVisualStyleBackColor = true;
			this.b_OKsingolo.Click += new System.EventHandler( this.b_OKsingolo_Click );
			// 
			// b_annulla
			// 
			this.b_annulla.Anchor = AnchorStyles.Bottom;
			this.b_annulla.DialogResult = DialogResult.Cancel;
			this.b_annulla.Location = new System.Drawing.Point( 263, 274 );
			this.b_annulla.Name = "b_annulla";
			this.b_annulla.Size = new System.Drawing.Size( 59, 23 );
			this.b_annulla.TabIndex = 4;
			this.b_annulla.Text = "Annulla";
			this.b_annulla.UseVisualStyleBackColor = true;
			// 
			// b_help
			// 
			this.b_help.Anchor = AnchorStyles.Bottom;
			this.b_help.Location = new System.Drawing.Point( 328, 274 );
			this.b_help.Name = "b_help";
			this.b_help.Size = new System.Drawing.Size( 44, 23 );
			this.b_help.TabIndex = 5;
			this.b_help.Text = "?";
			this.b_help.UseVisualStyleBackColor = true;
			this.b_help.Click += new System.EventHandler( this.b_help_Click );
			// 
			// cb_piani
			// 
			this.cb_piani.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cb_piani.FormattingEnabled = true;
			this.cb_piani.Location = new System.Drawing.Point( 160, 12 );
			this.cb_piani.Name = "cb_piani";
			this.cb_piani.Size = new System.Drawing.Size( 212, 21 );
			this.cb_piani.TabIndex = 1;
			this.cb_piani.SelectedIndexChanged += new System.EventHandler( this.cb_piani_SelectedIndexChanged );
			// 
			// labelPianoQuotato
			// 
			this.labelPianoQuotato.AutoSize = true;
			this.labelPianoQuotato.Location = new System.Drawing.Point( 9, 15 );
			this.labelPianoQuotato.Name = "labelPianoQuotato";
			this.labelPianoQuotato.Size = new System.Drawing.Size( 73, 13 );
			this.labelPianoQuotato.TabIndex = 5;
			this.labelPianoQuotato.Text = "Piano quotato";
			// 
			// gb_punto
			// 
			this.gb_punto.Controls.Add( this.ck_quota );
			this.gb_punto.Controls.Add( this.b_simbolo );
			this.gb_punto.Controls.Add( this.tb_quota );
			this.gb_punto.Controls.Add( this.tb_descrizione );
			this.gb_punto.Controls.Add( this.tb_codice );
			this.gb_punto.Controls.Add( this.tb_simbolo );
			this.gb_punto.Controls.Add( this.tb_suffisso );
			this.gb_punto.Controls.Add( this.tb_prefisso );
			this.gb_punto.Controls.Add( this.tb_nome );
			this.gb_punto.Controls.Add( this.labelQuota );
			this.gb_punto.Controls.Add( this.labelDescrizione );
			this.gb_punto.Controls.Add( this.labelCodice );
			this.gb_punto.Controls.Add( this.labelSimbolo );
			this.gb_punto.Controls.Add( this.labelPrefisso );
			this.gb_punto.Controls.Add( this.labelSuffisso );
			this.gb_punto.Controls.Add( this.labelNome );
			this.gb_punto.Location = new System.Drawing.Point( 7, 44 );
			this.gb_punto.Name = "gb_punto";
			this.gb_punto.Size = new System.Drawing.Size( 372, 221 );
			this.gb_punto.TabIndex = 6;
			this.gb_punto.TabStop = false;
			this.gb_punto.Text = "Dati del Punto";
			// 
			// ck_quota
			// 
			this.ck_quota.AutoSize = true;
			this.ck_quota.Location = new System.Drawing.Point( 88, 197 );
			this.ck_quota.Name = "ck_quota";
			this.ck_quota.Size = new System.Drawing.Size( 78, 17 );
			this.ck_quota.TabIndex = 3;
			this.ck_quota.Text = "da disegno";
			this.ck_quota.UseVisualStyleBackColor = true;
			this.ck_quota.CheckedChanged += new System.EventHandler( this.ck_quota_CheckedChanged );
			// 
			// b_simbolo
			// 
			this.b_simbolo.Location = new System.Drawing.Point( 197, 91 );
			this.b_simbolo.Name = "b_simbolo";
			this.b_simbolo.Size = new System.Drawing.Size( 34, 34 );
			this.b_simbolo.TabIndex = 3;
			this.b_simbolo.UseVisualStyleBackColor = true;
			this.b_simbolo.Click += new System.EventHandler( this.b_simbolo_Click );
			// 
			// tb_quota
			// 
			this.tb_quota.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Left ) ) );
			this.tb_quota.Location = new System.Drawing.Point( 197, 195 );
			this.tb_quota.Name = "tb_quota";
			this.tb_quota.Size = new System.Drawing.Size( 168, 20 );
			this.tb_quota.TabIndex = 6;
			this.tb_quota.TextAlign = HorizontalAlignment.Right;
			// 
			// tb_descrizione
			// 
			this.tb_descrizione.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Left ) ) );
			this.tb_descrizione.Location = new System.Drawing.Point( 197, 165 );
			this.tb_descrizione.Name = "tb_descrizione";
			this.tb_descrizione.Size = new System.Drawing.Size( 168, 20 );
			this.tb_descrizione.TabIndex = 5;
			this.tb_descrizione.TextAlign = HorizontalAlignment.Right;
			// 
			// tb_codice
			// 
			this.tb_codice.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Left ) ) );
			this.tb_codice.Location = new System.Drawing.Point( 197, 135 );
			this.tb_codice.Name = "tb_codice";
			this.tb_codice.Size = new System.Drawing.Size( 168, 20 );
			this.tb_codice.TabIndex = 4;
			this.tb_codice.TextAlign = HorizontalAlignment.Right;
			// 
			// tb_simbolo
			// 
			this.tb_simbolo.Enabled = false;
			this.tb_simbolo.Location = new System.Drawing.Point( 244, 99 );
			this.tb_simbolo.Name = "tb_simbolo";
			this.tb_simbolo.Size = new System.Drawing.Size( 121, 20 );
			this.tb_simbolo.TabIndex = 1;
			this.tb_simbolo.TextAlign = HorizontalAlignment.Right;
			// 
			// tb_suffisso
			// 
			this.tb_suffisso.Location = new System.Drawing.Point( 197, 66 );
			this.tb_suffisso.Name = "tb_suffisso";
			this.tb_suffisso.Size = new System.Drawing.Size( 168, 20 );
			this.tb_suffisso.TabIndex = 2;
			this.tb_suffisso.TextAlign = HorizontalAlignment.Right;
			// 
			// tb_prefisso
			// 
			this.tb_prefisso.Location = new System.Drawing.Point( 197, 15 );
			this.tb_prefisso.Name = "tb_prefisso";
			this.tb_prefisso.Size = new System.Drawing.Size( 168, 20 );
			this.tb_prefisso.TabIndex = 0;
			this.tb_prefisso.TextAlign = HorizontalAlignment.Right;
			// 
			// tb_nome
			// 
			this.tb_nome.Location = new System.Drawing.Point( 197, 41 );
			this.tb_nome.Name = "tb_nome";
			this.tb_nome.Size = new System.Drawing.Size( 168, 20 );
			this.tb_nome.TabIndex = 1;
			this.tb_nome.TextAlign = HorizontalAlignment.Right;
			// 
			// labelQuota
			// 
			this.labelQuota.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Left ) ) );
			this.labelQuota.AutoSize = true;
			this.labelQuota.Location = new System.Drawing.Point( 10, 198 );
			this.labelQuota.Name = "labelQuota";
			this.labelQuota.Size = new System.Drawing.Size( 36, 13 );
			this.labelQuota.TabIndex = 0;
			this.labelQuota.Text = "Quota";
			// 
			// labelDescrizione
			// 
			this.labelDescrizione.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Left ) ) );
			this.labelDescrizione.AutoSize = true;
			this.labelDescrizione.Location = new System.Drawing.Point( 10, 166 );
			this.labelDescrizione.Name = "labelDescrizione";
			this.labelDescrizione.Size = new System.Drawing.Size( 62, 13 );
			this.labelDescrizione.TabIndex = 0;
			this.labelDescrizione.Text = "Descrizione";
			// 
			// labelCodice
			// 
			this.labelCodice.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Left ) ) );
			this.labelCodice.AutoSize = true;
			this.labelCodice.Location = new System.Drawing.Point( 10, 134 );
			this.labelCodice.Name = "labelCodice";
			this.labelCodice.Size = new System.Drawing.Size( 40, 13 );
			this.labelCodice.TabIndex = 0;
			this.labelCodice.Text = "Codice";
			// 
			// labelSimbolo
			// 
			this.labelSimbolo.AutoSize = true;
			this.labelSimbolo.Location = new System.Drawing.Point( 10, 102 );
			this.labelSimbolo.Name = "labelSimbolo";
			this.labelSimbolo.Size = new System.Drawing.Size( 44, 13 );
			this.labelSimbolo.TabIndex = 0;
			this.labelSimbolo.Text = "Simbolo";
			// 
			// labelPrefisso
			// 
			this.labelPrefisso.AutoSize = true;
			this.labelPrefisso.Location = new System.Drawing.Point( 10, 18 );
			this.labelPrefisso.Name = "labelPrefisso";
			this.labelPrefisso.Size = new System.Drawing.Size( 44, 13 );
			this.labelPrefisso.TabIndex = 0;
			this.labelPrefisso.Text = "Prefisso";
			// 
			// labelSuffisso
			// 
			this.labelSuffisso.AutoSize = true;
			this.labelSuffisso.Location = new System.Drawing.Point( 10, 70 );
			this.labelSuffisso.Name = "labelSuffisso";
			this.labelSuffisso.Size = new System.Drawing.Size( 44, 13 );
			this.labelSuffisso.TabIndex = 0;
			this.labelSuffisso.Text = "Suffisso";
			// 
			// labelNome
			// 
			this.labelNome.AutoSize = true;
			this.labelNome.Location = new System.Drawing.Point( 10, 44 );
			this.labelNome.Name = "labelNome";
			this.labelNome.Size = new System.Drawing.Size( 35, 13 );
			this.labelNome.TabIndex = 0;
			this.labelNome.Text = "Nome";
			// 
			// b_nuovo
			// 
			this.b_nuovo.Location = new System.Drawing.Point( 94, 10 );
			this.b_nuovo.Name = "b_nuovo";
			this.b_nuovo.Size = new System.Drawing.Size( 60, 23 );
			this.b_nuovo.TabIndex = 0;
			this.b_nuovo.Text = "Nuovo...";
			this.b_nuovo.UseVisualStyleBackColor = true;
			this.b_nuovo.Click += new System.EventHandler( this.b_nuovo_Click );
			// 
			// b_OKcontinuo
			// 
			this.b_OKcontinuo.Anchor = AnchorStyles.Bottom;
			this.b_OKcontinuo.Location = new System.Drawing.Point( 133, 274 );
			this.b_OKcontinuo.Name = "b_OKcontinuo";
			this.b_OKcontinuo.Size = new System.Drawing.Size( 121, 23 );
			this.b_OKcontinuo.TabIndex = 3;
			this.b_OKcontinuo.Text = "Inserimento Continuo";
			this.b_OKcontinuo.UseVisualStyleBackColor = true;
			this.b_OKcontinuo.Click += new System.EventHandler( this.b_OKcontinuo_Click );
			// 
			// FormInspnt
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size( 384, 305 );
			this.Controls.Add( this.b_nuovo );
			this.Controls.Add( this.gb_punto );
			this.Controls.Add( this.labelPianoQuotato );
			this.Controls.Add( this.cb_piani );
			this.Controls.Add( this.b_help );
			this.Controls.Add( this.b_annulla );
			this.Controls.Add( this.b_OKcontinuo );
			this.Controls.Add( this.b_OKsingolo );
			this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 0 ) ) );
			this.Icon = ( (Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size( 400, 344 );
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size( 388, 344 );
			this.Name = "FormInspnt";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Inserisci punto/i";
			this.FormClosing += new FormClosingEventHandler( this.FormInspnt_FormClosing );
			this.Load += new System.EventHandler( this.FormInspnt_Load );
			this.gb_punto.ResumeLayout( false );
			this.gb_punto.PerformLayout( );
			this.ResumeLayout( false );
			this.PerformLayout( );

		}
		#endregion
		#endregion
	}
}
