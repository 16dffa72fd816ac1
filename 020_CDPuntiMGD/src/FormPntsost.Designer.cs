namespace CDPuntiMGD {
	partial class FormPntsost {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPntsost));
			this.rb_pnt = new System.Windows.Forms.RadioButton();
			this.rb_blk = new System.Windows.Forms.RadioButton();
			this.gb_blk = new System.Windows.Forms.GroupBox();
			this.tbb_suff = new System.Windows.Forms.TextBox();
			this.tbb_pref = new System.Windows.Forms.TextBox();
			this.tbb_numini = new System.Windows.Forms.TextBox();
			this.cbb_descrizione = new System.Windows.Forms.ComboBox();
			this.cbb_codice = new System.Windows.Forms.ComboBox();
			this.cbb_quota = new System.Windows.Forms.ComboBox();
			this.bb_simbolo = new System.Windows.Forms.Button();
			this.cbb_nome = new System.Windows.Forms.ComboBox();
			this.lb_suff = new System.Windows.Forms.Label();
			this.lb_pref = new System.Windows.Forms.Label();
			this.lb_numini = new System.Windows.Forms.Label();
			this.lb_desc = new System.Windows.Forms.Label();
			this.lb_codice = new System.Windows.Forms.Label();
			this.lb_quota = new System.Windows.Forms.Label();
			this.lb_nome = new System.Windows.Forms.Label();
			this.bp_simbolo = new System.Windows.Forms.Button();
			this.b_blkselect = new System.Windows.Forms.Button();
			this.gb_pnt = new System.Windows.Forms.GroupBox();
			this.tbp_suff = new System.Windows.Forms.TextBox();
			this.tbp_pref = new System.Windows.Forms.TextBox();
			this.tbp_descrizione = new System.Windows.Forms.TextBox();
			this.tbp_codice = new System.Windows.Forms.TextBox();
			this.tbp_numini = new System.Windows.Forms.TextBox();
			this.lp_numini = new System.Windows.Forms.Label();
			this.lp_codice = new System.Windows.Forms.Label();
			this.lp_desc = new System.Windows.Forms.Label();
			this.lp_pref = new System.Windows.Forms.Label();
			this.lp_suff = new System.Windows.Forms.Label();
			this.labelPianoQuotato = new System.Windows.Forms.Label();
			this.cb_piani = new System.Windows.Forms.ComboBox();
			this.b_OK = new System.Windows.Forms.Button();
			this.c_cancel = new System.Windows.Forms.Button();
			this.b_help = new System.Windows.Forms.Button();
			this.tb_nomepiano = new System.Windows.Forms.TextBox();
			this.gb_blk.SuspendLayout();
			this.gb_pnt.SuspendLayout();
			this.SuspendLayout();
			// 
			// rb_pnt
			// 
			this.rb_pnt.AutoSize = true;
			this.rb_pnt.Location = new System.Drawing.Point(224, 12);
			this.rb_pnt.Name = "rb_pnt";
			this.rb_pnt.Size = new System.Drawing.Size(224, 17);
			this.rb_pnt.TabIndex = 0;
			this.rb_pnt.TabStop = true;
			this.rb_pnt.Text = "Sostituzione Punti o Blocchi senza attributi";
			this.rb_pnt.UseVisualStyleBackColor = true;
			this.rb_pnt.CheckedChanged += new System.EventHandler(this.rb_pnt_CheckedChanged);
			// 
			// rb_blk
			// 
			this.rb_blk.AutoSize = true;
			this.rb_blk.Location = new System.Drawing.Point(15, 12);
			this.rb_blk.Name = "rb_blk";
			this.rb_blk.Size = new System.Drawing.Size(180, 17);
			this.rb_blk.TabIndex = 0;
			this.rb_blk.TabStop = true;
			this.rb_blk.Text = "Sostituizione Blocchi con attributi";
			this.rb_blk.UseVisualStyleBackColor = true;
			this.rb_blk.CheckedChanged += new System.EventHandler(this.rb_blk_CheckedChanged);
			// 
			// gb_blk
			// 
			this.gb_blk.Controls.Add(this.tbb_suff);
			this.gb_blk.Controls.Add(this.tbb_pref);
			this.gb_blk.Controls.Add(this.tbb_numini);
			this.gb_blk.Controls.Add(this.cbb_descrizione);
			this.gb_blk.Controls.Add(this.cbb_codice);
			this.gb_blk.Controls.Add(this.cbb_quota);
			this.gb_blk.Controls.Add(this.bb_simbolo);
			this.gb_blk.Controls.Add(this.cbb_nome);
			this.gb_blk.Controls.Add(this.lb_suff);
			this.gb_blk.Controls.Add(this.lb_pref);
			this.gb_blk.Controls.Add(this.lb_numini);
			this.gb_blk.Controls.Add(this.lb_desc);
			this.gb_blk.Controls.Add(this.lb_codice);
			this.gb_blk.Controls.Add(this.lb_quota);
			this.gb_blk.Controls.Add(this.lb_nome);
			this.gb_blk.Location = new System.Drawing.Point(15, 44);
			this.gb_blk.Name = "gb_blk";
			this.gb_blk.Size = new System.Drawing.Size(373, 181);
			this.gb_blk.TabIndex = 1;
			this.gb_blk.TabStop = false;
			this.gb_blk.Text = "Corrispondenza degli attributi";
			// 
			// tbb_suff
			// 
			this.tbb_suff.Location = new System.Drawing.Point(304, 58);
			this.tbb_suff.Name = "tbb_suff";
			this.tbb_suff.Size = new System.Drawing.Size(63, 20);
			this.tbb_suff.TabIndex = 4;
			// 
			// tbb_pref
			// 
			this.tbb_pref.Location = new System.Drawing.Point(189, 58);
			this.tbb_pref.Name = "tbb_pref";
			this.tbb_pref.Size = new System.Drawing.Size(60, 20);
			this.tbb_pref.TabIndex = 3;
			// 
			// tbb_numini
			// 
			this.tbb_numini.Location = new System.Drawing.Point(95, 57);
			this.tbb_numini.Name = "tbb_numini";
			this.tbb_numini.Size = new System.Drawing.Size(53, 20);
			this.tbb_numini.TabIndex = 2;
			// 
			// cbb_descrizione
			// 
			this.cbb_descrizione.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbb_descrizione.FormattingEnabled = true;
			this.cbb_descrizione.Location = new System.Drawing.Point(157, 153);
			this.cbb_descrizione.Name = "cbb_descrizione";
			this.cbb_descrizione.Size = new System.Drawing.Size(210, 21);
			this.cbb_descrizione.TabIndex = 7;
			// 
			// cbb_codice
			// 
			this.cbb_codice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbb_codice.FormattingEnabled = true;
			this.cbb_codice.Location = new System.Drawing.Point(157, 122);
			this.cbb_codice.Name = "cbb_codice";
			this.cbb_codice.Size = new System.Drawing.Size(210, 21);
			this.cbb_codice.TabIndex = 6;
			// 
			// cbb_quota
			// 
			this.cbb_quota.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbb_quota.FormattingEnabled = true;
			this.cbb_quota.Location = new System.Drawing.Point(157, 91);
			this.cbb_quota.Name = "cbb_quota";
			this.cbb_quota.Size = new System.Drawing.Size(210, 21);
			this.cbb_quota.TabIndex = 5;
			// 
			// bb_simbolo
			// 
			this.bb_simbolo.Location = new System.Drawing.Point(95, 18);
			this.bb_simbolo.Name = "bb_simbolo";
			this.bb_simbolo.Size = new System.Drawing.Size(34, 34);
			this.bb_simbolo.TabIndex = 0;
			this.bb_simbolo.UseVisualStyleBackColor = true;
			this.bb_simbolo.Click += new System.EventHandler(this.bb_simbolo_Click);
			// 
			// cbb_nome
			// 
			this.cbb_nome.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbb_nome.FormattingEnabled = true;
			this.cbb_nome.Location = new System.Drawing.Point(157, 26);
			this.cbb_nome.Name = "cbb_nome";
			this.cbb_nome.Size = new System.Drawing.Size(210, 21);
			this.cbb_nome.TabIndex = 1;
			this.cbb_nome.SelectedIndexChanged += new System.EventHandler(this.cbb_nome_SelectedIndexChanged);
			// 
			// lb_suff
			// 
			this.lb_suff.AutoSize = true;
			this.lb_suff.Location = new System.Drawing.Point(261, 60);
			this.lb_suff.Name = "lb_suff";
			this.lb_suff.Size = new System.Drawing.Size(29, 13);
			this.lb_suff.TabIndex = 0;
			this.lb_suff.Text = "Suff.";
			// 
			// lb_pref
			// 
			this.lb_pref.AutoSize = true;
			this.lb_pref.Location = new System.Drawing.Point(154, 60);
			this.lb_pref.Name = "lb_pref";
			this.lb_pref.Size = new System.Drawing.Size(29, 13);
			this.lb_pref.TabIndex = 0;
			this.lb_pref.Text = "Pref.";
			// 
			// lb_numini
			// 
			this.lb_numini.AutoSize = true;
			this.lb_numini.Location = new System.Drawing.Point(18, 61);
			this.lb_numini.Name = "lb_numini";
			this.lb_numini.Size = new System.Drawing.Size(53, 13);
			this.lb_numini.TabIndex = 0;
			this.lb_numini.Text = "N° iniziale";
			// 
			// lb_desc
			// 
			this.lb_desc.AutoSize = true;
			this.lb_desc.Location = new System.Drawing.Point(18, 156);
			this.lb_desc.Name = "lb_desc";
			this.lb_desc.Size = new System.Drawing.Size(62, 13);
			this.lb_desc.TabIndex = 0;
			this.lb_desc.Text = "Descrizione";
			// 
			// lb_codice
			// 
			this.lb_codice.AutoSize = true;
			this.lb_codice.Location = new System.Drawing.Point(18, 125);
			this.lb_codice.Name = "lb_codice";
			this.lb_codice.Size = new System.Drawing.Size(40, 13);
			this.lb_codice.TabIndex = 0;
			this.lb_codice.Text = "Codice";
			// 
			// lb_quota
			// 
			this.lb_quota.AutoSize = true;
			this.lb_quota.Location = new System.Drawing.Point(18, 94);
			this.lb_quota.Name = "lb_quota";
			this.lb_quota.Size = new System.Drawing.Size(36, 13);
			this.lb_quota.TabIndex = 0;
			this.lb_quota.Text = "Quota";
			// 
			// lb_nome
			// 
			this.lb_nome.AutoSize = true;
			this.lb_nome.Location = new System.Drawing.Point(18, 29);
			this.lb_nome.Name = "lb_nome";
			this.lb_nome.Size = new System.Drawing.Size(35, 13);
			this.lb_nome.TabIndex = 0;
			this.lb_nome.Text = "Nome";
			// 
			// bp_simbolo
			// 
			this.bp_simbolo.Location = new System.Drawing.Point(208, 18);
			this.bp_simbolo.Name = "bp_simbolo";
			this.bp_simbolo.Size = new System.Drawing.Size(34, 34);
			this.bp_simbolo.TabIndex = 4;
			this.bp_simbolo.UseVisualStyleBackColor = true;
			this.bp_simbolo.Click += new System.EventHandler(this.bp_simbolo_Click);
			// 
			// b_blkselect
			// 
			this.b_blkselect.Location = new System.Drawing.Point(492, 9);
			this.b_blkselect.Name = "b_blkselect";
			this.b_blkselect.Size = new System.Drawing.Size(172, 23);
			this.b_blkselect.TabIndex = 0;
			this.b_blkselect.Text = "Seleziona blocco da sostituire...\r\n";
			this.b_blkselect.UseVisualStyleBackColor = true;
			this.b_blkselect.Click += new System.EventHandler(this.b_blkselect_Click);
			// 
			// gb_pnt
			// 
			this.gb_pnt.Controls.Add(this.tbp_suff);
			this.gb_pnt.Controls.Add(this.tbp_pref);
			this.gb_pnt.Controls.Add(this.tbp_descrizione);
			this.gb_pnt.Controls.Add(this.tbp_codice);
			this.gb_pnt.Controls.Add(this.tbp_numini);
			this.gb_pnt.Controls.Add(this.lp_numini);
			this.gb_pnt.Controls.Add(this.bp_simbolo);
			this.gb_pnt.Controls.Add(this.lp_codice);
			this.gb_pnt.Controls.Add(this.lp_desc);
			this.gb_pnt.Controls.Add(this.lp_pref);
			this.gb_pnt.Controls.Add(this.lp_suff);
			this.gb_pnt.Location = new System.Drawing.Point(394, 44);
			this.gb_pnt.Name = "gb_pnt";
			this.gb_pnt.Size = new System.Drawing.Size(270, 181);
			this.gb_pnt.TabIndex = 3;
			this.gb_pnt.TabStop = false;
			this.gb_pnt.Text = "Definizione degli attirbuti";
			// 
			// tbp_suff
			// 
			this.tbp_suff.Location = new System.Drawing.Point(86, 91);
			this.tbp_suff.Name = "tbp_suff";
			this.tbp_suff.Size = new System.Drawing.Size(156, 20);
			this.tbp_suff.TabIndex = 2;
			// 
			// tbp_pref
			// 
			this.tbp_pref.Location = new System.Drawing.Point(86, 58);
			this.tbp_pref.Name = "tbp_pref";
			this.tbp_pref.Size = new System.Drawing.Size(156, 20);
			this.tbp_pref.TabIndex = 1;
			// 
			// tbp_descrizione
			// 
			this.tbp_descrizione.Location = new System.Drawing.Point(86, 153);
			this.tbp_descrizione.Name = "tbp_descrizione";
			this.tbp_descrizione.Size = new System.Drawing.Size(156, 20);
			this.tbp_descrizione.TabIndex = 4;
			// 
			// tbp_codice
			// 
			this.tbp_codice.Location = new System.Drawing.Point(86, 122);
			this.tbp_codice.Name = "tbp_codice";
			this.tbp_codice.Size = new System.Drawing.Size(156, 20);
			this.tbp_codice.TabIndex = 3;
			// 
			// tbp_numini
			// 
			this.tbp_numini.Location = new System.Drawing.Point(86, 26);
			this.tbp_numini.Name = "tbp_numini";
			this.tbp_numini.Size = new System.Drawing.Size(116, 20);
			this.tbp_numini.TabIndex = 0;
			// 
			// lp_numini
			// 
			this.lp_numini.AutoSize = true;
			this.lp_numini.Location = new System.Drawing.Point(8, 29);
			this.lp_numini.Name = "lp_numini";
			this.lp_numini.Size = new System.Drawing.Size(53, 13);
			this.lp_numini.TabIndex = 0;
			this.lp_numini.Text = "N° iniziale";
			// 
			// lp_codice
			// 
			this.lp_codice.AutoSize = true;
			this.lp_codice.Location = new System.Drawing.Point(8, 125);
			this.lp_codice.Name = "lp_codice";
			this.lp_codice.Size = new System.Drawing.Size(40, 13);
			this.lp_codice.TabIndex = 0;
			this.lp_codice.Text = "Codice";
			// 
			// lp_desc
			// 
			this.lp_desc.AutoSize = true;
			this.lp_desc.Location = new System.Drawing.Point(8, 156);
			this.lp_desc.Name = "lp_desc";
			this.lp_desc.Size = new System.Drawing.Size(62, 13);
			this.lp_desc.TabIndex = 0;
			this.lp_desc.Text = "Descrizione";
			// 
			// lp_pref
			// 
			this.lp_pref.AutoSize = true;
			this.lp_pref.Location = new System.Drawing.Point(8, 61);
			this.lp_pref.Name = "lp_pref";
			this.lp_pref.Size = new System.Drawing.Size(29, 13);
			this.lp_pref.TabIndex = 0;
			this.lp_pref.Text = "Pref.";
			// 
			// lp_suff
			// 
			this.lp_suff.AutoSize = true;
			this.lp_suff.Location = new System.Drawing.Point(8, 94);
			this.lp_suff.Name = "lp_suff";
			this.lp_suff.Size = new System.Drawing.Size(29, 13);
			this.lp_suff.TabIndex = 0;
			this.lp_suff.Text = "Suff.";
			// 
			// labelPianoQuotato
			// 
			this.labelPianoQuotato.AutoSize = true;
			this.labelPianoQuotato.Location = new System.Drawing.Point(12, 241);
			this.labelPianoQuotato.Name = "labelPianoQuotato";
			this.labelPianoQuotato.Size = new System.Drawing.Size(121, 13);
			this.labelPianoQuotato.TabIndex = 8;
			this.labelPianoQuotato.Text = "Nome del Piano quotato";
			// 
			// cb_piani
			// 
			this.cb_piani.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_piani.FormattingEnabled = true;
			this.cb_piani.Location = new System.Drawing.Point(172, 238);
			this.cb_piani.Name = "cb_piani";
			this.cb_piani.Size = new System.Drawing.Size(210, 21);
			this.cb_piani.TabIndex = 1;
			this.cb_piani.SelectedIndexChanged += new System.EventHandler(this.cb_piani_SelectedIndexChanged);
			// 
			// b_OK
			// 
			this.b_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.b_OK.Location = new System.Drawing.Point(201, 273);
			this.b_OK.Name = "b_OK";
			this.b_OK.Size = new System.Drawing.Size(75, 23);
			this.b_OK.TabIndex = 3;
			this.b_OK.Text = "OK";
			this.b_OK.UseVisualStyleBackColor = true;
			// 
			// c_cancel
			// 
			this.c_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.c_cancel.Location = new System.Drawing.Point(300, 273);
			this.c_cancel.Name = "c_cancel";
			this.c_cancel.Size = new System.Drawing.Size(75, 23);
			this.c_cancel.TabIndex = 4;
			this.c_cancel.Text = "Annulla";
			this.c_cancel.UseVisualStyleBackColor = true;
			// 
			// b_help
			// 
			this.b_help.Location = new System.Drawing.Point(399, 273);
			this.b_help.Name = "b_help";
			this.b_help.Size = new System.Drawing.Size(75, 23);
			this.b_help.TabIndex = 5;
			this.b_help.Text = "?";
			this.b_help.UseVisualStyleBackColor = true;
			this.b_help.Click += new System.EventHandler(this.b_help_Click);
			// 
			// tb_nomepiano
			// 
			this.tb_nomepiano.Location = new System.Drawing.Point(394, 238);
			this.tb_nomepiano.Name = "tb_nomepiano";
			this.tb_nomepiano.Size = new System.Drawing.Size(268, 20);
			this.tb_nomepiano.TabIndex = 2;
			// 
			// FormPntsost
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(674, 306);
			this.Controls.Add(this.tb_nomepiano);
			this.Controls.Add(this.b_help);
			this.Controls.Add(this.c_cancel);
			this.Controls.Add(this.b_OK);
			this.Controls.Add(this.labelPianoQuotato);
			this.Controls.Add(this.cb_piani);
			this.Controls.Add(this.gb_pnt);
			this.Controls.Add(this.b_blkselect);
			this.Controls.Add(this.gb_blk);
			this.Controls.Add(this.rb_blk);
			this.Controls.Add(this.rb_pnt);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(690, 345);
			this.MinimumSize = new System.Drawing.Size(690, 345);
			this.Name = "FormPntsost";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sostituisci Punti";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPntsost_FormClosing);
			this.Load += new System.EventHandler(this.FormPntsost_Load);
			this.gb_blk.ResumeLayout(false);
			this.gb_blk.PerformLayout();
			this.gb_pnt.ResumeLayout(false);
			this.gb_pnt.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.RadioButton rb_pnt;
		private System.Windows.Forms.RadioButton rb_blk;
		private System.Windows.Forms.GroupBox gb_blk;
		private System.Windows.Forms.Button b_blkselect;
		private System.Windows.Forms.Label lb_codice;
		private System.Windows.Forms.Label lb_quota;
		private System.Windows.Forms.Label lb_nome;
		private System.Windows.Forms.GroupBox gb_pnt;
		private System.Windows.Forms.Label lb_desc;
		private System.Windows.Forms.Label labelPianoQuotato;
		private System.Windows.Forms.ComboBox cb_piani;
		private System.Windows.Forms.ComboBox cbb_descrizione;
		private System.Windows.Forms.ComboBox cbb_codice;
		private System.Windows.Forms.ComboBox cbb_quota;
		private System.Windows.Forms.ComboBox cbb_nome;
		private System.Windows.Forms.Button bp_simbolo;
		private System.Windows.Forms.TextBox tbb_numini;
		private System.Windows.Forms.Label lb_numini;
		private System.Windows.Forms.TextBox tbb_suff;
		private System.Windows.Forms.TextBox tbb_pref;
		private System.Windows.Forms.Label lb_suff;
		private System.Windows.Forms.Label lb_pref;
		private System.Windows.Forms.TextBox tbp_numini;
		private System.Windows.Forms.Label lp_numini;
		private System.Windows.Forms.Label lp_codice;
		private System.Windows.Forms.Label lp_desc;
		private System.Windows.Forms.TextBox tbp_suff;
		private System.Windows.Forms.TextBox tbp_pref;
		private System.Windows.Forms.TextBox tbp_descrizione;
		private System.Windows.Forms.TextBox tbp_codice;
		private System.Windows.Forms.Label lp_pref;
		private System.Windows.Forms.Label lp_suff;
		private System.Windows.Forms.Button b_OK;
		private System.Windows.Forms.Button c_cancel;
		private System.Windows.Forms.Button b_help;
		private System.Windows.Forms.Button bb_simbolo;
		private System.Windows.Forms.TextBox tb_nomepiano;
	}
}
