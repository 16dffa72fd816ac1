/*
 * Shows a grid of buttons in an AutoCAD palette, and each button sends one command string to the
 * drawing given to the constructor. The constructor first builds the controls, then stores the
 * caller's lists and translation manager, sets tooltips, routes every button's Click to one
 * handler and applies the palette colors. The click handler picks the command by comparing the
 * sender with each button field. The gage, time-series and curve buttons also empty lists the
 * caller still holds, so the caller sees them cleared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using SwmmEngine;

namespace Quatania.PaletteHyd
{
    public class UC_AddSewer : UserControl
    {
        //Private
	private TableLayoutPanel tlp;
        private Button b_cdcf;
        private Button b_curve;
        private Button b_tserie;
        private Button b_subc;
        private Button b_gage;
        private Label l_nodi;
        private Label l_rami;
        private Button b_cond;
        private Button b_junc;
        private Button b_stor;
        private Button b_pump;
        private Button b_weir;
        private Label l_idrologia;
        private Label l_serie;
        private Button b_tratta;
        private Button b_div;
        private Button b_orif;
        private Button b_outl;
        /// <summary>
        /// Translation manager used for the tooltip texts and for translating the control captions.
        /// </summary>
        private TranslationManager diz;
        /// <summary>
        /// When this stays null, SendCommandLine does nothing, so the buttons only move the cursor.
        /// </summary>
        private Document dwg = null;
        private ToolTip tt = new ToolTip();
        /// <summary>
        /// These four lists are the caller's own instances, not copies, so Clear calls in
        /// LaunchCommand_Click empty them for the caller too.
        /// </summary>
        private List<Curve> curves;
        private List<TimeSerie> timSeries;
        private List<string> gages;
        private List<CurveTransects> transects;

        public UC_AddSewer(
            TranslationManager _diz,
            Document _dwg,
            List<Curve> cur,
            List<CurveTransects> tr,
            List<TimeSerie> ts,
	    List<string> _gages
        )
        {
            // Must run before anything else: every button and label field is null until it creates
            // them, and the Click subscriptions below would throw.
            InitializeComponent();
            diz = _diz;
            dwg = _dwg;
            curves = cur;
            transects = tr;
            timSeries = ts;
            gages = _gages;
            //----------------------
            //      Tooltips
            //----------------------
            //set the initial time (0,25 sec) before the tooltip appears.
            this.tt.InitialDelay = 250; 
              //balloon proprierties
            this.tt.IsBalloon = false;
            // Each tooltip text passes through diz.TrMsg, so what is shown depends on the
            // translation manager.
            this.SetTooltip();
            TranslateForm.Translate(this.Controls, diz);

            // Every paint of the control goes through Element_Paint, which reapplies the palette
            // background.
            this.Paint += new PaintEventHandler(this.Element_Paint);
            // All fourteen buttons share one handler, which tells them apart by comparing the
            // sender with each button field.
            b_junc.Click += new EventHandler(this.LaunchCommand_Click);
            b_cond.Click += new EventHandler(this.LaunchCommand_Click);
            b_cdcf.Click += new EventHandler(this.LaunchCommand_Click);
            b_div.Click += new EventHandler(this.LaunchCommand_Click);
            b_orif.Click += new EventHandler(this.LaunchCommand_Click);
            b_outl.Click += new EventHandler(this.LaunchCommand_Click);
            b_pump.Click += new EventHandler(this.LaunchCommand_Click);
            b_stor.Click += new EventHandler(this.LaunchCommand_Click);
            b_weir.Click += new EventHandler(this.LaunchCommand_Click);
            b_gage.Click += new EventHandler(this.LaunchCommand_Click);
            b_subc.Click += new EventHandler(this.LaunchCommand_Click);
            b_tserie.Click += new EventHandler(this.LaunchCommand_Click);
            b_curve.Click += new EventHandler(this.LaunchCommand_Click);
            b_tratta.Click += new EventHandler(this.LaunchCommand_Click);

            //-----------------
            // Layout
            //------------------
            tlp.BackColor = CDPaletteCommand.BgColor3;
            // Replaces the LightBlue set in InitializeComponent with the palette's button color.
            Color m_bbtn = CDPaletteCommand.BgButtonColor;
            // Blue text for the four section headings.
            Color color = Color.Blue;
            this.l_idrologia.ForeColor = color;
            this.l_nodi.ForeColor = color;
            this.l_rami.ForeColor = color;
            this.l_serie.ForeColor = color;
            this.b_junc.BackColor = m_bbtn;
            this.b_cond.BackColor = m_bbtn;
            this.b_cdcf.BackColor = m_bbtn;
            this.b_div.BackColor = m_bbtn;
            this.b_orif.BackColor = m_bbtn;
            this.b_outl.BackColor = m_bbtn;
            this.b_pump.BackColor = m_bbtn;
            this.b_stor.BackColor = m_bbtn;
            this.b_weir.BackColor = m_bbtn;
            this.b_gage.BackColor = m_bbtn;
            this.b_subc.BackColor = m_bbtn;
            this.b_tserie.BackColor = m_bbtn;
            this.b_tratta.BackColor = m_bbtn;
            this.b_curve.BackColor = m_bbtn;
        }

        /// <summary>
        /// Draws black cell borders for cells in rows 1, 3, 4, 6 and 8, in column 2 or later. Row 3
        /// gets no bottom line and row 4 no top line, so the two rows read as one box. For example,
        /// the cell at column 2, row 3 gets a top line and a left line but no bottom line.
        /// </summary>
        private void Tlp_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            if (e.Column >= 2 && e.Column != 6 && (e.Row == 1 || e.Row == 6 || e.Row == 8 || e.Row == 3 || e.Row == 4))
            {
                Point topLeft = e.CellBounds.Location;
                Point topRight = new Point(e.CellBounds.Right, e.CellBounds.Top);
                if (e.Row != 4)
                    e.Graphics.DrawLine(Pens.Black, topLeft, topRight);
                Point bottomLeft = new Point(e.CellBounds.Left, e.CellBounds.Bottom);
                Point bottomRight = new Point(e.CellBounds.Right, e.CellBounds.Bottom);
                if (e.Row != 3)
                    e.Graphics.DrawLine(Pens.Black, bottomLeft, bottomRight);
                if (e.Column == 2)
                    e.Graphics.DrawLine(Pens.Black, topLeft, bottomLeft);
                if (e.Column == 5)
                    e.Graphics.DrawLine(Pens.Black, topRight, bottomRight);
            }
        }

        /// <summary>
        /// A UserControl sender gets the palette background. A ToolStripItem sender gets a
        /// one-pixel black border, drawn with width and height minus one so the right and bottom
        /// edges stay inside the item.
        /// </summary>
        private void Element_Paint(object sender, PaintEventArgs e)
        {
            if (sender is UserControl)
            {
                (sender as UserControl).BackColor = CDPaletteCommand.BgColor;
            }
            else if (sender is ToolStripItem)
            {
                ToolStripItem b = sender as ToolStripItem;
                ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, 0, b.Width - 1, b.Height - 1), Color.Black, ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// The cursor moves right by this control's width, so it leaves the palette before the
        /// command starts. Only the first button matching the sender sends a command; every branch
        /// but the last returns.
        /// </summary>
        private void LaunchCommand_Click(Object sender, EventArgs e)
        {
            //Get out of main panel margine for Module action
            Cursor.Position = new Point(Cursor.Position.X + this.Width, Cursor.Position.Y);
            if (sender == this.b_junc)
            {
                // The trailing newline acts as Enter and ends the command string.
                this.SendCommandLine("cdsjunc\n");
                return;
            }
            if (sender == this.b_stor)
            {
                this.SendCommandLine("cdsstor\n");
                return;
            }
            if (sender == this.b_div)
            {
                this.SendCommandLine("cdsdiv\n");
                return;
            }
            if (sender == this.b_cond)
            {
                this.SendCommandLine("cdscond\n");
                return;
            }
            if (sender == this.b_pump)
            {
                this.SendCommandLine("cdspump\n");
                return;
            }
            if (sender == this.b_weir)
            {
                this.SendCommandLine("cdsweir\n");
                return;
            }
            if (sender == this.b_orif)
            {
                this.SendCommandLine("cdsorif\n");
                return;
            }
            if (sender == this.b_outl)
            {
                this.SendCommandLine("cdsoutl\n");
                return;
            }
            if (sender == this.b_gage)
            {
                this.SendCommandLine("cdsgage\n");
                // The gage list is emptied right after the command string is sent.
                gages.Clear();
                return;
            }
            if (sender == this.b_subc)
            {
                this.SendCommandLine("cdssubc\n");
                return;
            }
            if (sender == this.b_cdcf)
            {
                this.SendCommandLine("cdcf\n");
                return;
            }
            if (sender == this.b_tratta)
            {
                this.SendCommandLine("cdtrattasew\n");
                return;
            }
            if (sender == this.b_tserie)
            {
                this.SendCommandLine("cdtserie\n");
                // The time-series list is emptied right after its command string is sent.
                timSeries.Clear();
                return;
            }
            if (sender == this.b_curve)
            {
                // The curve button empties both the curve list and the transect list.
                this.SendCommandLine("cdcurve\n");
                curves.Clear();
                transects.Clear();
            }
        }

        /// <summary>
        /// Sends the string only when a document is held. The arguments ask AutoCAD to activate the
        /// document, not to wrap up an inactive document, and not to echo the command.
        /// </summary>
        private void SendCommandLine(string msg)
        {
            if (dwg != null)
            {
                dwg.SendStringToExecute(msg, true, false, false);
            }
        }

        /// <summary>
        /// Binds one tooltip to each of the fourteen buttons, using the shared ToolTip with a 250
        /// ms delay.
        /// </summary>
        private void SetTooltip()
        {
            //Set tooltips
            this.tt.SetToolTip(this.b_junc, diz.TrMsg("Aggiungi nodo (junction)"));
            this.tt.SetToolTip(this.b_stor, diz.TrMsg("Aggiungi vasca (storage)"));
            this.tt.SetToolTip(this.b_div, diz.TrMsg("Aggiungi ripartitore (divider)"));
            this.tt.SetToolTip(this.b_cond, diz.TrMsg("Aggiungi condotta (conduit)"));
            this.tt.SetToolTip(this.b_pump, diz.TrMsg("Aggiungi pompa (pump)"));
            this.tt.SetToolTip(this.b_weir, diz.TrMsg("Aggiugi sfioratore (weir)"));
            this.tt.SetToolTip(this.b_orif, diz.TrMsg("Aggiungi scarico di fondo (orifice)"));
            this.tt.SetToolTip(this.b_outl, diz.TrMsg("Aggiungi scarico generico (outlet)"));
            this.tt.SetToolTip(this.b_gage, diz.TrMsg("Aggiungi pluviometro (gage)"));
            this.tt.SetToolTip(this.b_subc, diz.TrMsg("Aggiungi sottobacino (subcatchement)"));
            this.tt.SetToolTip(this.b_tserie, diz.TrMsg("Gestione serie temporali"));
            this.tt.SetToolTip(this.b_curve, diz.TrMsg("Gestione curve"));
            this.tt.SetToolTip(this.b_cdcf, diz.TrMsg("Crea condotta da polilinea 3D"));
            this.tt.SetToolTip(this.b_tratta, diz.TrMsg("Crea tratta a partire da un nodo e una polilinea 3D"));
        }

        //----------------------------
        //   Component Designer code
        //----------------------------
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean di risorse.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only for an explicit dispose, then lets the base
            // class release the control's own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a table with four 25% columns and ten fixed-height rows: 20 px for heading rows,
        /// 30 px for button rows and 2 px for the last row. The heights add up to 232 px, inside
        /// the 240 px control. Headings span all four columns and wide buttons span two. In row 3,
        /// for example, b_cond covers columns 0–1, b_cdcf column 2 and b_tratta column 3. Layout is
        /// suspended while controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_AddSewer));
            this.tlp = new System.Windows.Forms.TableLayoutPanel();
            this.b_cond = new Button();
            this.b_tratta = new Button();
            this.b_cdcf = new Button();
            this.b_curve = new Button();
            this.b_tserie = new Button();
            this.b_subc = new Button();
            this.b_gage = new Button();
            this.l_nodi = new System.Windows.Forms.Label();
            this.l_rami = new System.Windows.Forms.Label();
            this.b_junc = new Button();
            this.b_stor = new Button();
            this.b_div = new Button();
            this.b_pump = new Button();
            this.b_weir = new Button();
            this.b_orif = new Button();
            this.b_outl = new Button();
            this.l_idrologia = new System.Windows.Forms.Label();
            this.l_serie = new System.Windows.Forms.Label();
            this.tlp.SuspendLayout();
            this.SuspendLayout();
            //---------
            //   tlp
            //---------
            this.tlp.AutoSize = true;
            this.tlp.BackColor = System.Drawing.Color.White;
            this.tlp.ColumnCount = 4;
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlp.Controls.Add(this.b_cond, 0, 3);
            this.tlp.Controls.Add(this.b_tratta, 3, 3);
            this.tlp.Controls.Add(this.b_cdcf, 2, 3);
            this.tlp.Controls.Add(this.b_curve, 2, 8);
            this.tlp.Controls.Add(this.b_tserie, 0, 8);
            this.tlp.Controls.Add(this.b_subc, 2, 6);
            this.tlp.Controls.Add(this.b_gage, 0, 6);
            this.tlp.Controls.Add(this.l_nodi, 0, 0);
            this.tlp.Controls.Add(this.l_rami, 0, 2);
            this.tlp.Controls.Add(this.b_junc, 0, 1);
            this.tlp.Controls.Add(this.b_stor, 2, 1);
            this.tlp.Controls.Add(this.b_div, 3, 1);
            this.tlp.Controls.Add(this.b_pump, 0, 4);
            this.tlp.Controls.Add(this.b_weir, 1, 4);
            this.tlp.Controls.Add(this.b_orif, 2, 4);
            this.tlp.Controls.Add(this.b_outl, 3, 4);
            this.tlp.Controls.Add(this.l_idrologia, 0, 5);
            this.tlp.Controls.Add(this.l_serie, 0, 7);
            this.tlp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp.Location = new System.Drawing.Point(0, 0);
            this.tlp.Name = "tlp";
            this.tlp.RowCount = 10;
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tlp.Size = new System.Drawing.Size(320, 240);
            this.tlp.TabIndex = 0;
            //-------------
            //   b_cond
            //-------------
            this.b_cond.BackColor = System.Drawing.Color.LightBlue;
            this.tlp.SetColumnSpan(this.b_cond, 2);
            this.b_cond.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cond.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.b_cond.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cond.Image = global::Quatania.PaletteHyd.Properties.Resources.cdscond;
            this.b_cond.Location = new System.Drawing.Point(3, 73);
            this.b_cond.Name = "b_cond";
            this.b_cond.Size = new System.Drawing.Size(154, 24);
            this.b_cond.TabIndex = 15;
            this.b_cond.Text = "Condotta";
            this.b_cond.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_cond.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_cond.UseVisualStyleBackColor = false;
            //-------------
            //   b_tratta
            //-------------
            this.b_tratta.BackColor = System.Drawing.Color.LightBlue;
            this.b_tratta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_tratta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.b_tratta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_tratta.Image = global::Quatania.PaletteHyd.Properties.Resources.cdtrattasew;
            this.b_tratta.Location = new System.Drawing.Point(243, 73);
            this.b_tratta.Name = "b_tratta";
            this.b_tratta.Size = new System.Drawing.Size(74, 24);
            this.b_tratta.TabIndex = 12;
            this.b_tratta.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_tratta.UseVisualStyleBackColor = false;
            //----------
            //  b_cdcf
            //----------
            this.b_cdcf.BackColor = System.Drawing.Color.LightBlue;
            this.b_cdcf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdcf.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.b_cdcf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdcf.Image = global::Quatania.PaletteHyd.Properties.Resources.cdcf;
            this.b_cdcf.Location = new System.Drawing.Point(163, 73);
            this.b_cdcf.Name = "b_cdcf";
            this.b_cdcf.Size = new System.Drawing.Size(74, 24);
            this.b_cdcf.TabIndex = 11;
            this.b_cdcf.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cdcf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdcf.UseVisualStyleBackColor = false;
            //-----------
            //  b_curve
            //-----------
            this.b_curve.BackColor = System.Drawing.Color.LightBlue;
            this.tlp.SetColumnSpan(this.b_curve, 2);
            this.b_curve.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_curve.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.b_curve.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_curve.Image = ((System.Drawing.Image)(resources.GetObject("b_curve.Image")));
            this.b_curve.Location = new System.Drawing.Point(163, 203);
            this.b_curve.Name = "b_curve";
            this.b_curve.Size = new System.Drawing.Size(154, 24);
            this.b_curve.TabIndex = 10;
            this.b_curve.Text = "Curve";
            this.b_curve.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_curve.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_curve.UseVisualStyleBackColor = false;
            //-------------
            //  b_tserie
            //-------------
            this.b_tserie.BackColor = System.Drawing.Color.LightBlue;
            this.tlp.SetColumnSpan(this.b_tserie, 2);
            this.b_tserie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_tserie.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.b_tserie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_tserie.Image = ((System.Drawing.Image)(resources.GetObject("b_tserie.Image")));
            this.b_tserie.Location = new System.Drawing.Point(3, 203);
            this.b_tserie.Name = "b_tserie";
            this.b_tserie.Size = new System.Drawing.Size(154, 24);
            this.b_tserie.TabIndex = 9;
            this.b_tserie.Text = "Serie temporali";
            this.b_tserie.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_tserie.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_tserie.UseVisualStyleBackColor = false;
            //-----------
            //  b_subc
            //-----------
            this.b_subc.BackColor = System.Drawing.Color.LightBlue;
            this.tlp.SetColumnSpan(this.b_subc, 2);
            this.b_subc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_subc.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.b_subc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_subc.Image = global::Quatania.PaletteHyd.Properties.Resources.cdssubc;
            this.b_subc.Location = new System.Drawing.Point(163, 153);
            this.b_subc.Name = "b_subc";
            this.b_subc.Size = new System.Drawing.Size(154, 24);
            this.b_subc.TabIndex = 8;
            this.b_subc.Text = "Bacino";
            this.b_subc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_subc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_subc.UseVisualStyleBackColor = false;
            //-----------
            //  b_gage
            //-----------
            this.b_gage.BackColor = System.Drawing.Color.LightBlue;
            this.tlp.SetColumnSpan(this.b_gage, 2);
            this.b_gage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_gage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.b_gage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_gage.Image = global::Quatania.PaletteHyd.Properties.Resources.cdsgage;
            this.b_gage.Location = new System.Drawing.Point(3, 153);
            this.b_gage.Name = "b_gage";
            this.b_gage.Size = new System.Drawing.Size(154, 24);
            this.b_gage.TabIndex = 7;
            this.b_gage.Text = "Pluviometro";
            this.b_gage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_gage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_gage.UseVisualStyleBackColor = false;
            //----------
            //  l_nodi
            //----------
            this.l_nodi.AutoSize = true;
            this.tlp.SetColumnSpan(this.l_nodi, 4);
            this.l_nodi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_nodi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_nodi.Location = new System.Drawing.Point(3, 0);
            this.l_nodi.Name = "l_nodi";
            this.l_nodi.Size = new System.Drawing.Size(314, 20);
            this.l_nodi.TabIndex = 13;
            this.l_nodi.Text = "NODI";
            this.l_nodi.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            //---------
            //  l_rami
            //---------
            this.l_rami.AutoSize = true;
            this.tlp.SetColumnSpan(this.l_rami, 4);
            this.l_rami.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_rami.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_rami.Location = new System.Drawing.Point(3, 50);
            this.l_rami.Name = "l_rami";
            this.l_rami.Size = new System.Drawing.Size(314, 20);
            this.l_rami.TabIndex = 14;
            this.l_rami.Text = "RAMI";
            this.l_rami.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            //---------
            // b_junc
            //---------
            this.b_junc.BackColor = System.Drawing.Color.LightBlue;
            this.tlp.SetColumnSpan(this.b_junc, 2);
            this.b_junc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_junc.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.b_junc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_junc.Image = global::Quatania.PaletteHyd.Properties.Resources.cdsjunc;
            this.b_junc.Location = new System.Drawing.Point(3, 23);
            this.b_junc.Name = "b_junc";
            this.b_junc.Size = new System.Drawing.Size(154, 24);
            this.b_junc.TabIndex = 16;
            this.b_junc.Text = "Nodo";
            this.b_junc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_junc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_junc.UseVisualStyleBackColor = false;
            //---------
            // b_stor
            //---------
            this.b_stor.BackColor = System.Drawing.Color.LightBlue;
            this.b_stor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_stor.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.b_stor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_stor.Image = global::Quatania.PaletteHyd.Properties.Resources.cdsstor;
            this.b_stor.Location = new System.Drawing.Point(163, 23);
            this.b_stor.Name = "b_stor";
            this.b_stor.Size = new System.Drawing.Size(74, 24);
            this.b_stor.TabIndex = 17;
            this.b_stor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_stor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_stor.UseVisualStyleBackColor = false;
            //---------
            // b_div
            //---------
            this.b_div.BackColor = System.Drawing.Color.LightBlue;
            this.b_div.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_div.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.b_div.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_div.Image = global::Quatania.PaletteHyd.Properties.Resources.cdsdiv;
            this.b_div.Location = new System.Drawing.Point(243, 23);
            this.b_div.Name = "b_div";
            this.b_div.Size = new System.Drawing.Size(74, 24);
            this.b_div.TabIndex = 18;
            this.b_div.UseVisualStyleBackColor = false;
            //---------
            // b_pump
            //---------
            this.b_pump.BackColor = System.Drawing.Color.LightBlue;
            this.b_pump.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_pump.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.b_pump.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_pump.Image = global::Quatania.PaletteHyd.Properties.Resources.cdspump;
            this.b_pump.Location = new System.Drawing.Point(3, 103);
            this.b_pump.Name = "b_pump";
            this.b_pump.Size = new System.Drawing.Size(74, 24);
            this.b_pump.TabIndex = 19;
            this.b_pump.UseVisualStyleBackColor = false;
            //---------
            // b_weir
            //---------
            this.b_weir.BackColor = System.Drawing.Color.LightBlue;
            this.b_weir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_weir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.b_weir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_weir.Image = global::Quatania.PaletteHyd.Properties.Resources.cdsweir;
            this.b_weir.Location = new System.Drawing.Point(83, 103);
            this.b_weir.Name = "b_weir";
            this.b_weir.Size = new System.Drawing.Size(74, 24);
            this.b_weir.TabIndex = 20;
            this.b_weir.UseVisualStyleBackColor = false;
            //---------
            // b_orif
            //---------
            this.b_orif.BackColor = System.Drawing.Color.LightBlue;
            this.b_orif.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_orif.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.b_orif.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_orif.Image = global::Quatania.PaletteHyd.Properties.Resources.cdsorif;
            this.b_orif.Location = new System.Drawing.Point(163, 103);
            this.b_orif.Name = "b_orif";
            this.b_orif.Size = new System.Drawing.Size(74, 24);
            this.b_orif.TabIndex = 21;
            this.b_orif.UseVisualStyleBackColor = false;
            //---------
            // b_outl
            //---------
            this.b_outl.BackColor = System.Drawing.Color.LightBlue;
            this.b_outl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_outl.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.b_outl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_outl.Image = global::Quatania.PaletteHyd.Properties.Resources.cdsoutl;
            this.b_outl.Location = new System.Drawing.Point(243, 103);
            this.b_outl.Name = "b_outl";
            this.b_outl.Size = new System.Drawing.Size(74, 24);
            this.b_outl.TabIndex = 22;
            this.b_outl.UseVisualStyleBackColor = false;
            //--------------
            //  l_IDROLOGIA
            //--------------
            this.l_idrologia.AutoSize = true;
            this.tlp.SetColumnSpan(this.l_idrologia, 4);
            this.l_idrologia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_idrologia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_idrologia.Location = new System.Drawing.Point(3, 130);
            this.l_idrologia.Name = "l_idrologia";
            this.l_idrologia.Size = new System.Drawing.Size(314, 20);
            this.l_idrologia.TabIndex = 23;
            this.l_idrologia.Text = "IDROLOGIA";
            this.l_idrologia.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            //--------------
            //  l_serie
            //--------------
            this.l_serie.AutoSize = true;
            this.tlp.SetColumnSpan(this.l_serie, 4);
            this.l_serie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_serie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_serie.Location = new System.Drawing.Point(3, 180);
            this.l_serie.Name = "l_serie";
            this.l_serie.Size = new System.Drawing.Size(314, 20);
            this.l_serie.TabIndex = 24;
            this.l_serie.Text = "SERIE e CURVE";
            this.l_serie.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            //-------------------
            //   UC_AddSewer
            //-------------------
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.tlp);
            this.Name = "UC_AddSewer";
            this.Size = new System.Drawing.Size(320, 240);
            this.tlp.ResumeLayout(false);
            this.tlp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout(); 
        }
    }
}
