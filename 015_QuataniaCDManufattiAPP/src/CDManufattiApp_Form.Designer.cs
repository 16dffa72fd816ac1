namespace Quatania.CDManufattiAPP {
    partial class CDManufattiApp_Form {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDManufattiApp_Form));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonOrdina = new System.Windows.Forms.Button();
            this.checkBox_ORDINAMENTO = new System.Windows.Forms.CheckBox();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonCarica = new System.Windows.Forms.Button();
            this.buttonSalva = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_validaTUTTI = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.button_ValidaCorrente = new System.Windows.Forms.Button();
            this.buttonCanc = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.datiManufatto = new Quatania.GenericForms.CDDictionaryControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonVerifica = new System.Windows.Forms.Button();
            this.checkBox_RidisegnaTutto = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogCaricaManufatto = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOrdina
            // 
            this.buttonOrdina.Enabled = false;
            this.buttonOrdina.Location = new System.Drawing.Point(6, 39);
            this.buttonOrdina.Name = "buttonOrdina";
            this.buttonOrdina.Size = new System.Drawing.Size(75, 23);
            this.buttonOrdina.TabIndex = 2;
            this.buttonOrdina.Text = "Ordina";
            this.toolTip1.SetToolTip(this.buttonOrdina, "Ordina per progressiva iniziale");
            this.buttonOrdina.UseVisualStyleBackColor = true;
            this.buttonOrdina.Visible = false;
            this.buttonOrdina.Click += new System.EventHandler(this.buttonOrdina_Click);
            // 
            // checkBox_ORDINAMENTO
            // 
            this.checkBox_ORDINAMENTO.AutoSize = true;
            this.checkBox_ORDINAMENTO.Checked = true;
            this.checkBox_ORDINAMENTO.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ORDINAMENTO.Enabled = false;
            this.checkBox_ORDINAMENTO.Location = new System.Drawing.Point(87, 43);
            this.checkBox_ORDINAMENTO.Name = "checkBox_ORDINAMENTO";
            this.checkBox_ORDINAMENTO.Size = new System.Drawing.Size(74, 17);
            this.checkBox_ORDINAMENTO.TabIndex = 3;
            this.checkBox_ORDINAMENTO.Text = "Crescente";
            this.toolTip1.SetToolTip(this.checkBox_ORDINAMENTO, "Ordine crescente/decrescente");
            this.checkBox_ORDINAMENTO.UseVisualStyleBackColor = true;
            this.checkBox_ORDINAMENTO.Visible = false;
            this.checkBox_ORDINAMENTO.CheckedChanged += new System.EventHandler(this.checkBox_ORDINAMENTO_CheckedChanged);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(6, 10);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(75, 23);
            this.buttonNew.TabIndex = 0;
            this.buttonNew.Text = "Nuovo...";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.listaManufatti_CDGridControlCustomizedAdd);
            // 
            // buttonCarica
            // 
            this.buttonCarica.Location = new System.Drawing.Point(87, 0);
            this.buttonCarica.Name = "buttonCarica";
            this.buttonCarica.Size = new System.Drawing.Size(75, 23);
            this.buttonCarica.TabIndex = 12;
            this.buttonCarica.Text = "Carica";
            this.buttonCarica.UseVisualStyleBackColor = true;
            this.buttonCarica.Click += new System.EventHandler(this.buttonCarica_Click);
            // 
            // buttonSalva
            // 
            this.buttonSalva.Location = new System.Drawing.Point(6, 0);
            this.buttonSalva.Name = "buttonSalva";
            this.buttonSalva.Size = new System.Drawing.Size(75, 23);
            this.buttonSalva.TabIndex = 4;
            this.buttonSalva.Text = "Salva";
            this.buttonSalva.UseVisualStyleBackColor = true;
            this.buttonSalva.Click += new System.EventHandler(this.buttonSalva_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(832, 469);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonCarica);
            this.panel1.Controls.Add(this.buttonSalva);
            this.panel1.Controls.Add(this.button_validaTUTTI);
            this.panel1.Controls.Add(this.buttonHelp);
            this.panel1.Controls.Add(this.button_ValidaCorrente);
            this.panel1.Controls.Add(this.buttonCanc);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 443);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(826, 23);
            this.panel1.TabIndex = 3;
            // 
            // button_validaTUTTI
            // 
            this.button_validaTUTTI.Enabled = false;
            this.button_validaTUTTI.Location = new System.Drawing.Point(460, 2);
            this.button_validaTUTTI.Name = "button_validaTUTTI";
            this.button_validaTUTTI.Size = new System.Drawing.Size(83, 19);
            this.button_validaTUTTI.TabIndex = 10;
            this.button_validaTUTTI.Text = "test:valida tutti";
            this.button_validaTUTTI.UseVisualStyleBackColor = true;
            this.button_validaTUTTI.Visible = false;
            this.button_validaTUTTI.Click += new System.EventHandler(this.button_validaTUTTI_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(748, 0);
            this.buttonHelp.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 2;
            this.buttonHelp.Text = "?";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // button_ValidaCorrente
            // 
            this.button_ValidaCorrente.Enabled = false;
            this.button_ValidaCorrente.Location = new System.Drawing.Point(391, 2);
            this.button_ValidaCorrente.Name = "button_ValidaCorrente";
            this.button_ValidaCorrente.Size = new System.Drawing.Size(63, 19);
            this.button_ValidaCorrente.TabIndex = 11;
            this.button_ValidaCorrente.Text = "test:valida corrente";
            this.button_ValidaCorrente.UseVisualStyleBackColor = true;
            this.button_ValidaCorrente.Visible = false;
            this.button_ValidaCorrente.Click += new System.EventHandler(this.button_ValidaCorrente_Click);
            // 
            // buttonCanc
            // 
            this.buttonCanc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCanc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCanc.Location = new System.Drawing.Point(667, 1);
            this.buttonCanc.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.buttonCanc.Name = "buttonCanc";
            this.buttonCanc.Size = new System.Drawing.Size(75, 23);
            this.buttonCanc.TabIndex = 1;
            this.buttonCanc.Text = "Annulla";
            this.buttonCanc.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(587, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 8);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.datiManufatto);
            this.splitContainer2.Size = new System.Drawing.Size(826, 355);
            this.splitContainer2.SplitterDistance = 386;
            this.splitContainer2.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(386, 355);
            this.panel2.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Info;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(77, 161);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(208, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Nessun manufatto presente";
            // 
            // datiManufatto
            // 
            this.datiManufatto.BackColor = System.Drawing.SystemColors.Control;
            this.datiManufatto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datiManufatto.Location = new System.Drawing.Point(0, 0);
            this.datiManufatto.Margin = new System.Windows.Forms.Padding(1, 3, 3, 0);
            this.datiManufatto.Name = "datiManufatto";
            this.datiManufatto.RowsHeight = 22;
            this.datiManufatto.Size = new System.Drawing.Size(436, 355);
            this.datiManufatto.TabIndex = 11;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46.98067F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 53.01933F));
            this.tableLayoutPanel2.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.textBox1, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 369);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(826, 68);
            this.tableLayoutPanel2.TabIndex = 11;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.buttonVerifica);
            this.groupBox1.Controls.Add(this.checkBox_RidisegnaTutto);
            this.groupBox1.Controls.Add(this.checkBox_ORDINAMENTO);
            this.groupBox1.Controls.Add(this.buttonNew);
            this.groupBox1.Controls.Add(this.buttonOrdina);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(386, 68);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // buttonVerifica
            // 
            this.buttonVerifica.Enabled = false;
            this.buttonVerifica.Location = new System.Drawing.Point(287, 39);
            this.buttonVerifica.Name = "buttonVerifica";
            this.buttonVerifica.Size = new System.Drawing.Size(75, 23);
            this.buttonVerifica.TabIndex = 13;
            this.buttonVerifica.Text = "Verifica";
            this.buttonVerifica.UseVisualStyleBackColor = true;
            this.buttonVerifica.Visible = false;
            this.buttonVerifica.Click += new System.EventHandler(this.buttonVerifica_Click);
            // 
            // checkBox_RidisegnaTutto
            // 
            this.checkBox_RidisegnaTutto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_RidisegnaTutto.AutoSize = true;
            this.checkBox_RidisegnaTutto.Enabled = false;
            this.checkBox_RidisegnaTutto.Location = new System.Drawing.Point(287, 14);
            this.checkBox_RidisegnaTutto.Name = "checkBox_RidisegnaTutto";
            this.checkBox_RidisegnaTutto.Size = new System.Drawing.Size(97, 17);
            this.checkBox_RidisegnaTutto.TabIndex = 1;
            this.checkBox_RidisegnaTutto.Text = "Ridisegna tutto";
            this.checkBox_RidisegnaTutto.UseVisualStyleBackColor = true;
            this.checkBox_RidisegnaTutto.CheckedChanged += new System.EventHandler(this.checkBox_RidisegnaTutto_CheckedChanged);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BackColor = System.Drawing.SystemColors.Control;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.ForeColor = System.Drawing.Color.Red;
            this.textBox1.Location = new System.Drawing.Point(391, 6);
            this.textBox1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 1);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(432, 61);
            this.textBox1.TabIndex = 1;
            this.textBox1.WordWrap = false;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "File XML|*.xml|Tutti i file|*.*";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Disegno|*.dwg|Tutti i file|*.*";
            // 
            // openFileDialogCaricaManufatto
            // 
            this.openFileDialogCaricaManufatto.Filter = "File XML|*.xml|Tutti i file|*.*";
            // 
            // CDManufattiApp_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(832, 479);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(550, 350);
            this.Name = "CDManufattiApp_Form";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Inserisci manufatti su profilo";
            this.Load += new System.EventHandler(this.CDManufattiApp_Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CDManufattiApp_Form_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
