/*
 * Panel of seven command buttons, laid out in a two-column table under three section labels, each
 * of which queues a command string on the AutoCAD document's command line. The constructor builds
 * the layout, sets translated tooltips, translates the control texts, wires every button to one
 * shared click handler and then recolors the buttons and labels. On a click, the handler moves the
 * mouse pointer and sends the command that matches the button that fired.
 */
using Autodesk.AutoCAD.ApplicationServices;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Quatania.PaletteHyd
{
  public class UC_CalcSewer : System.Windows.Forms.UserControl
  {
    ToolTip tt = new ToolTip();
    /// <summary>
    /// Both are kept from the constructor; dwg may be null, which SendCommandLine checks.
    /// </summary>
    private TranslationManager diz;
    private Document dwg;
    public UC_CalcSewer( TranslationManager _diz, Document _dwg )
    {
      InitializeComponent();
      diz = _diz;
      dwg = _dwg;
      tt.InitialDelay = 500;
      tt.IsBalloon = false;
      // Must run after diz is assigned above, since SetTooltip calls diz.TrMsg.
      SetTooltip();
      // TRADUCO il Form  
      TranslateForm.Translate( this.Controls, diz );
      // All buttons share one handler, so a new button needs both a subscription here and its own
      // branch in LaunchCommand_Click.
      b_cdcs.Click += LaunchCommand_Click;
      b_cdcs2.Click += LaunchCommand_Click;
      b_cdbiancasew.Click += LaunchCommand_Click;
      b_cdviewversew.Click += LaunchCommand_Click;
      b_cdnerasew.Click += LaunchCommand_Click;
      b_cdvsmu.Click += LaunchCommand_Click;
      b_cdlamina.Click += LaunchCommand_Click;
      // inizializzo i COLORI        
      tlp.BackColor = CDPaletteCommand.BgColor3;
      // Overrides the LightBlue set by the designer code.
      Color bt_color = CDPaletteCommand.BgButtonColor;
      Color lbl_color = Color.Blue;
      label1.ForeColor = lbl_color;
      label2.ForeColor = lbl_color;
      label3.ForeColor = lbl_color;
      b_cdcs.BackColor = bt_color;
      b_cdcs2.BackColor = bt_color;
      b_cdbiancasew.BackColor = bt_color;
      b_cdviewversew.BackColor = bt_color;
      b_cdnerasew.BackColor = bt_color;
      b_cdvsmu.BackColor = bt_color;
      b_cdlamina.BackColor = bt_color;
    }
    private void LaunchCommand_Click( Object sender, EventArgs e )
    {
      // Pushes the pointer right by the panel width in screen pixels, so a pointer at x=100 on a
      // 318-wide panel lands at x=418.
      var pp = System.Windows.Forms.Cursor.Position;
      System.Windows.Forms.Cursor.Position = new System.Drawing.Point( pp.X + Width, pp.Y );
      // ACQUE METEORICHE
      if ( sender == b_cdcs ) SendCommandLine("cdcs\n");
      else if ( sender == b_cdcs2 ) SendCommandLine("cdcs2\n");
      else if ( sender == b_cdbiancasew ) SendCommandLine("cdbiancasew\n");
      else if ( sender == b_cdviewversew ) SendCommandLine("cdviewversew\n");
      // ACQUE NERE
      else if ( sender == b_cdnerasew ) SendCommandLine("cdnerasew\n");
      // UTILITA'
      else if ( sender == b_cdvsmu ) SendCommandLine("cdvsmu\n");
      else if ( sender == b_cdlamina ) SendCommandLine("cdlamina\n");
    }
    private void SendCommandLine( string msg )
    {
      // The trailing newline in msg acts as Enter; the flags activate the document, leave inactive
      // documents alone and do not echo the command. With no document the click only moves the
      // pointer.
      if ( dwg != null ) dwg.SendStringToExecute( msg, true, false, false );
    }
    private void SetTooltip()
    {
      // The Italian text is the lookup key passed to TrMsg.
      tt.SetToolTip( b_cdcs, diz.TrMsg( "Assegna una superficie ad una condotta" ) );
      tt.SetToolTip( b_cdcs2, diz.TrMsg( "Distribuisce una superficie su più condotte" ) );
      tt.SetToolTip( b_cdbiancasew, diz.TrMsg( "Esegue la verifica con il metodo cinematico" ) );
      tt.SetToolTip( b_cdviewversew, diz.TrMsg( "Visualizza la tabella delle verifiche di calcolo" ) );
      tt.SetToolTip( b_cdnerasew, diz.TrMsg( "Esegue la verifica delle acque nere a moto uniforme" ) );
      tt.SetToolTip( b_cdvsmu, diz.TrMsg( "Verifica a moto uniforme di una sezione idraulica" ) );
      tt.SetToolTip( b_cdlamina, diz.TrMsg( "Calcolo degli invasi di laminazione" ) );
    }

    #region Codice generato da Progettazione Windows Form

    /// <summary> 
    /// Variabile di progettazione necessaria.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Pulire le risorse in uso.
    /// </summary>
    /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary> 
    /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
    /// il contenuto del metodo con l'editor di codice.
    /// </summary>
    private void InitializeComponent()
    {
      this.tlp = new System.Windows.Forms.TableLayoutPanel();
      this.b_cdviewversew = new System.Windows.Forms.Button();
      this.b_cdlamina = new System.Windows.Forms.Button();
      this.b_cdvsmu = new System.Windows.Forms.Button();
      this.b_cdnerasew = new System.Windows.Forms.Button();
      this.b_cdbiancasew = new System.Windows.Forms.Button();
      this.b_cdcs2 = new System.Windows.Forms.Button();
      this.b_cdcs = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.tlp.SuspendLayout();
      this.SuspendLayout();
      // tlp
      this.tlp.ColumnCount = 2;
      this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlp.Controls.Add(this.b_cdviewversew, 1, 2);
      this.tlp.Controls.Add(this.b_cdlamina, 1, 6);
      this.tlp.Controls.Add(this.b_cdvsmu, 0, 6);
      this.tlp.Controls.Add(this.b_cdnerasew, 0, 4);
      this.tlp.Controls.Add(this.b_cdbiancasew, 0, 2);
      this.tlp.Controls.Add(this.b_cdcs2, 1, 1);
      this.tlp.Controls.Add(this.b_cdcs, 0, 1);
      this.tlp.Controls.Add(this.label1, 0, 0);
      this.tlp.Controls.Add(this.label2, 0, 3);
      this.tlp.Controls.Add(this.label3, 0, 5);
      this.tlp.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlp.Location = new System.Drawing.Point(0, 0);
      this.tlp.Name = "tlp";
      this.tlp.RowCount = 8;
      this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
      this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
      this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
      this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.tlp.Size = new System.Drawing.Size(318, 279);
      this.tlp.TabIndex = 0;
      // b_cdviewversew
      this.b_cdviewversew.BackColor = System.Drawing.Color.LightBlue;
      this.b_cdviewversew.Dock = System.Windows.Forms.DockStyle.Fill;
      this.b_cdviewversew.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
      this.b_cdviewversew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.b_cdviewversew.Image = global::Quatania.PaletteHyd.Properties.Resources.cdviewver;
      this.b_cdviewversew.Location = new System.Drawing.Point(162, 73);
      this.b_cdviewversew.Name = "b_cdviewversew";
      this.b_cdviewversew.Size = new System.Drawing.Size(153, 44);
      this.b_cdviewversew.TabIndex = 10;
      this.b_cdviewversew.Text = "Tabella VERIFICHE";
      this.b_cdviewversew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.b_cdviewversew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.b_cdviewversew.UseVisualStyleBackColor = false;
      // b_cdlamina
      this.b_cdlamina.BackColor = System.Drawing.Color.LightBlue;
      this.b_cdlamina.Dock = System.Windows.Forms.DockStyle.Fill;
      this.b_cdlamina.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
      this.b_cdlamina.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.b_cdlamina.Image = global::Quatania.PaletteHyd.Properties.Resources.cdlamina;
      this.b_cdlamina.Location = new System.Drawing.Point(162, 218);
      this.b_cdlamina.Name = "b_cdlamina";
      this.b_cdlamina.Size = new System.Drawing.Size(153, 29);
      this.b_cdlamina.TabIndex = 5;
      this.b_cdlamina.Text = "Invasi di laminazione";
      this.b_cdlamina.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.b_cdlamina.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.b_cdlamina.UseVisualStyleBackColor = false;
      // b_cdvsmu
      this.b_cdvsmu.BackColor = System.Drawing.Color.LightBlue;
      this.b_cdvsmu.Dock = System.Windows.Forms.DockStyle.Fill;
      this.b_cdvsmu.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
      this.b_cdvsmu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.b_cdvsmu.Image = global::Quatania.PaletteHyd.Properties.Resources.cdvsmu;
      this.b_cdvsmu.Location = new System.Drawing.Point(3, 218);
      this.b_cdvsmu.Name = "b_cdvsmu";
      this.b_cdvsmu.Size = new System.Drawing.Size(153, 29);
      this.b_cdvsmu.TabIndex = 4;
      this.b_cdvsmu.Text = "Moto Uniforme";
      this.b_cdvsmu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.b_cdvsmu.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.b_cdvsmu.UseVisualStyleBackColor = false;
      // b_cdnerasew
      this.b_cdnerasew.BackColor = System.Drawing.Color.LightBlue;
      this.tlp.SetColumnSpan(this.b_cdnerasew, 2);
      this.b_cdnerasew.Dock = System.Windows.Forms.DockStyle.Fill;
      this.b_cdnerasew.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
      this.b_cdnerasew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.b_cdnerasew.Image = global::Quatania.PaletteHyd.Properties.Resources.cdnerasew;
      this.b_cdnerasew.Location = new System.Drawing.Point(3, 153);
      this.b_cdnerasew.Name = "b_cdnerasew";
      this.b_cdnerasew.Size = new System.Drawing.Size(312, 29);
      this.b_cdnerasew.TabIndex = 3;
      this.b_cdnerasew.Text = "VERIFICA a Moto Uniforme";
      this.b_cdnerasew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.b_cdnerasew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.b_cdnerasew.UseVisualStyleBackColor = false;
      // b_cdbiancasew
      this.b_cdbiancasew.BackColor = System.Drawing.Color.LightBlue;
      this.b_cdbiancasew.Dock = System.Windows.Forms.DockStyle.Fill;
      this.b_cdbiancasew.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
      this.b_cdbiancasew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.b_cdbiancasew.Image = global::Quatania.PaletteHyd.Properties.Resources.cdbiancasew;
      this.b_cdbiancasew.Location = new System.Drawing.Point(3, 73);
      this.b_cdbiancasew.Name = "b_cdbiancasew";
      this.b_cdbiancasew.Size = new System.Drawing.Size(153, 44);
      this.b_cdbiancasew.TabIndex = 2;
      this.b_cdbiancasew.Text = "CALCOLO Metodo Cinematico";
      this.b_cdbiancasew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.b_cdbiancasew.UseVisualStyleBackColor = false;
      // b_cdcs2
      this.b_cdcs2.BackColor = System.Drawing.Color.LightBlue;
      this.b_cdcs2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.b_cdcs2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
      this.b_cdcs2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.b_cdcs2.Image = global::Quatania.PaletteHyd.Properties.Resources.cdcs2;
      this.b_cdcs2.Location = new System.Drawing.Point(162, 33);
      this.b_cdcs2.Name = "b_cdcs2";
      this.b_cdcs2.Size = new System.Drawing.Size(153, 34);
      this.b_cdcs2.TabIndex = 1;
      this.b_cdcs2.Text = "Distribuisci AREA";
      this.b_cdcs2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.b_cdcs2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.b_cdcs2.UseVisualStyleBackColor = false;
      // b_cdcs
      this.b_cdcs.BackColor = System.Drawing.Color.LightBlue;
      this.b_cdcs.Dock = System.Windows.Forms.DockStyle.Fill;
      this.b_cdcs.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
      this.b_cdcs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.b_cdcs.Image = global::Quatania.PaletteHyd.Properties.Resources.cdcs;
      this.b_cdcs.Location = new System.Drawing.Point(3, 33);
      this.b_cdcs.Name = "b_cdcs";
      this.b_cdcs.Size = new System.Drawing.Size(153, 34);
      this.b_cdcs.TabIndex = 0;
      this.b_cdcs.Text = "Assegna AREA";
      this.b_cdcs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.b_cdcs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.b_cdcs.UseVisualStyleBackColor = false;
      // label1
      this.label1.AutoSize = true;
      this.tlp.SetColumnSpan(this.label1, 2);
      this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label1.Location = new System.Drawing.Point(3, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(312, 30);
      this.label1.TabIndex = 6;
      this.label1.Text = "ACQUE METEORICHE";
      this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // label2
      this.label2.AutoSize = true;
      this.tlp.SetColumnSpan(this.label2, 2);
      this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label2.Location = new System.Drawing.Point(3, 120);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(312, 30);
      this.label2.TabIndex = 7;
      this.label2.Text = "ACQUE NERE";
      this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // label3
      this.label3.AutoSize = true;
      this.tlp.SetColumnSpan(this.label3, 2);
      this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label3.Location = new System.Drawing.Point(3, 185);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(312, 30);
      this.label3.TabIndex = 8;
      this.label3.Text = "UTILITA\'";
      this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // UC_CalcSewer
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.AliceBlue;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Controls.Add(this.tlp);
      this.Name = "UC_CalcSewer";
      this.Size = new System.Drawing.Size(318, 279);
      this.tlp.ResumeLayout(false);
      this.tlp.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    #region VARIABILI
    /// <summary>
    /// tlp has eight rows: labels sit in rows 0, 3 and 5, buttons in rows 1, 2, 4 and 6, and row 7
    /// is a 5-pixel spacer.
    /// </summary>
    private TableLayoutPanel tlp;
    private Button b_cdcs;
    private Button b_cdbiancasew;
    private Button b_cdcs2;
    private Button b_cdlamina;
    private Button b_cdvsmu;
    /// <summary>
    /// Spans both columns of its row.
    /// </summary>
    private Button b_cdnerasew;
    private Label label1;
    private Label label2;
    private Label label3;
    private Button b_cdviewversew;
    #endregion
  }
}
