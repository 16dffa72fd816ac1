/*
 * Shows a modal dialog where the user picks a category and then a product type, using lists read
 * from ListaManufatti.xml in the given folder, and builds the matching object through a factory.
 * The constructor translates the captions through the dictionary and limits categories to one
 * language. Load validates the XML and reads it into the dataset behind both combo boxes. OK
 * cancels if loading failed, asks for a drawing file for type 28002, or allocates the object,
 * which callers then read through Manufatto.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Quatania.CDManufattiAPP
{
    public class SelezioneManufattoForm : Form
    {
        private XmlDataDocument xmlDoc;
        private String xmlFile;
        private Quatania.CDManufatti.ICDManufatto nuovoManufatto;

        private String cdpath;
        private String blockName;
        private String fullBlockPath;
        /// <summary>
        /// Set when opening or loading the XML throws, so OK then closes the dialog as Cancel.
        /// </summary>
        private Boolean invalidXML;
        private Quatania.CDTranslatorMgd.IDizionarioMgd diz;
        private String language;
        private string prodotto;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel2;
        private Button buttonCanc;
        private GroupBox groupBox1;
        private Panel panel1;
        private Button buttonOK;
        private Document document;
        private ComboBox manufattoComboBox;
        private BindingSource manufattoBindingSource;
        private BindingSource categoriaBindingSource;
        private ComboBox categoriaComboBox;
        private Label label2;
        private Label label1;
        private OpenFileDialog openFileDialog1;

        /// <summary>
        /// Uses each control's current text as the lookup key, so it must run after
        /// InitializeComponent has set the captions.
        /// </summary>
        private void translateLabels()
        {
            // window title
            this.Text = diz.TrMsg(this.Text);
            // GroupBox Insert
            label1.Text = diz.TrMsg(label1.Text);
            label2.Text = diz.TrMsg(label2.Text);
            // buttons
            buttonCanc.Text = diz.TrMsg(buttonCanc.Text);
            buttonOK.Text = diz.TrMsg(buttonOK.Text);
            // file dialog
            openFileDialog1.Filter = diz.TrMsg(openFileDialog1.Filter);
        }
        public SelezioneManufattoForm(String prodotto, String cdPath, String language, Quatania.CDTranslatorMgd.IDizionarioMgd diz)
        {
            InitializeComponent();
            cdpath = cdPath;
            this.language = language;
            this.diz = diz;
            this.prodotto = prodotto;
            translateLabels();
            
            // Doubles single quotes so the language stays one string literal in the filter
            // expression, e.g. "it" gives Lang = 'it'; a null language matches only rows whose
            // Lang is empty.
            categoriaBindingSource.Filter="Lang = '" + (language ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Stays null until OK succeeds in allocating an object.
        /// </summary>
        public Quatania.CDManufatti.ICDManufatto Manufatto
        {
            get {
                return nuovoManufatto; }
        }

        private void SelezioneManufattoForm_Load(object sender, EventArgs e)
        {
            // The path is joined without a separator, so cdpath must already end with one.
            xmlFile = cdpath + @"ListaManufatti.xml";

            XmlReaderSettings xmlSettings = new XmlReaderSettings();
            XmlUrlResolver xur = new XmlUrlResolver();
            xmlSettings.XmlResolver = xur;
            xmlSettings.IgnoreWhitespace = true;
            xmlSettings.ValidationType = ValidationType.Schema;
            // Validation follows the schema location declared inside the file, fetched through the
            // resolver set above.
            xmlSettings.ValidationFlags = System.Xml.Schema.XmlSchemaValidationFlags.ProcessSchemaLocation;

            // Wrapping the dataset means loading the XML fills the tables the binding sources
            // already point at.
            xmlDoc = new XmlDataDocument(document);

            try
            {
                // The outer catch reports failures to open the file; the inner catch reports
                // content that fails to load or validate.
                using (XmlReader reader = XmlReader.Create(xmlFile, xmlSettings))
                {
                    try
                    {
                        xmlDoc.Load(reader);
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(diz.TrMsg("File XML non valido:") + " \n" + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        invalidXML = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, prodotto, MessageBoxButtons.OK, MessageBoxIcon.Error);
                invalidXML = true;
            }

            manufattoComboBox.SelectedValueChanged += manufattoComboBox_SelectedValueChanged;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (invalidXML)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            // With nothing selected, for example an empty list, the dialog stays open.
            if (manufattoComboBox.SelectedValue == null)
            {
                return;
            }
            // This unboxing cast only works if the Tipo column holds int values.
            int tipoManufatto = (int)manufattoComboBox.SelectedValue;
            Boolean okBlock = true;
            // dialog per il blocco
            if (tipoManufatto == 28002)
            {
                // Cancelling the file dialog clears okBlock, so no object is made and the form
                // stays open.
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    fullBlockPath = openFileDialog1.FileName;
                    blockName = System.IO.Path.GetFileName(fullBlockPath);
                }
                else
                {
                    okBlock = false;
                }
            }

            if (okBlock)
            {
                nuovoManufatto = (Quatania.CDManufatti.ICDManufatto)Quatania.CDManufatti.CDManufattoFactory.allocaICDObject(tipoManufatto);
                if (nuovoManufatto == null)
                {
                    MessageBox.Show(diz.TrMsg("ERRORE: tipo di manufatto non trovato"), prodotto, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // None keeps the modal form open after the error.
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                if (tipoManufatto == 28002)
                {
                    // Stores the file name under code 581, then the full path under code 580, on
                    // the new object.
                    Quatania.GenericDatoMgd.DatoMgd dato = new Quatania.GenericDatoMgd.DatoMgd();
                    dato.tipo = 581;
                    dato.stringa = blockName;
                    ((Quatania.CDFoundationMix.ICDObjectMgd)nuovoManufatto).setDato(dato);
                    dato.tipo = 580;
                    dato.stringa = fullBlockPath;
                    ((Quatania.CDFoundationMix.ICDObjectMgd)nuovoManufatto).setDato(dato);
                }
                // Setting DialogResult closes the modal form.
                DialogResult = DialogResult.OK;
            }
        }

        private void manufattoComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The manufatto binding source follows the Categoria_Manufatto relation of the current
        /// category row, so the second list changes with the first; that combo shows Nome and
        /// returns Tipo.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelezioneManufattoForm));
            tableLayoutPanel1 = new TableLayoutPanel();
            panel2 = new Panel();
            buttonCanc = new Button();
            groupBox1 = new GroupBox();
            label2 = new Label();
            label1 = new Label();
            manufattoComboBox = new ComboBox();
            manufattoBindingSource = new BindingSource(components);
            categoriaBindingSource = new BindingSource(components);
            document = new Document();
            categoriaComboBox = new ComboBox();
            panel1 = new Panel();
            buttonOK = new Button();
            openFileDialog1 = new OpenFileDialog();
            tableLayoutPanel1.SuspendLayout();
            panel2.SuspendLayout();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)manufattoBindingSource).BeginInit();
            ((ISupportInitialize)categoriaBindingSource).BeginInit();
            ((ISupportInitialize)document).BeginInit();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // tableLayoutPanel1
            tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(panel2, 1, 1);
            tableLayoutPanel1.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel1.Controls.Add(panel1, 0, 1);
            tableLayoutPanel1.Location = new Point(1, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            tableLayoutPanel1.Size = new Size(376, 147);
            tableLayoutPanel1.TabIndex = 0;
            // panel2
            panel2.Controls.Add(buttonCanc);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(191, 121);
            panel2.Name = "panel2";
            panel2.Size = new Size(182, 23);
            panel2.TabIndex = 4;
            // buttonCanc
            buttonCanc.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonCanc.DialogResult = DialogResult.Cancel;
            buttonCanc.Location = new Point(3, 0);
            buttonCanc.Margin = new Padding(3, 3, 3, 0);
            buttonCanc.Name = "buttonCanc";
            buttonCanc.Size = new Size(75, 23);
            buttonCanc.TabIndex = 2;
            buttonCanc.Text = "Annulla";
            buttonCanc.UseVisualStyleBackColor = true;
            // groupBox1
            tableLayoutPanel1.SetColumnSpan(groupBox1, 2);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(manufattoComboBox);
            groupBox1.Controls.Add(categoriaComboBox);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(370, 112);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(8, 56);
            label2.Name = "label2";
            label2.Size = new Size(55, 13);
            label2.TabIndex = 4;
            label2.Text = "Manufatto";
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(8, 16);
            label1.Name = "label1";
            label1.Size = new Size(52, 13);
            label1.TabIndex = 3;
            label1.Text = "Categoria";
            // manufattoComboBox
            manufattoComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            manufattoComboBox.DataSource = manufattoBindingSource;
            manufattoComboBox.DisplayMember = "Nome";
            manufattoComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            manufattoComboBox.Location = new Point(81, 53);
            manufattoComboBox.Name = "manufattoComboBox";
            manufattoComboBox.Size = new Size(209, 21);
            manufattoComboBox.TabIndex = 2;
            manufattoComboBox.ValueMember = "Tipo";
            // manufattoBindingSource
            // Under Mono a data member set before its data source is dropped.
            manufattoBindingSource.DataSource = categoriaBindingSource;
            manufattoBindingSource.DataMember = "Categoria_Manufatto";
            // categoriaBindingSource
            categoriaBindingSource.AllowNew = false;
            categoriaBindingSource.DataMember = "Categoria";
            categoriaBindingSource.DataSource = document;
            categoriaBindingSource.Filter = "";
            // document
            document.DataSetName = "Document";
            document.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // categoriaComboBox
            categoriaComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            categoriaComboBox.DataSource = categoriaBindingSource;
            categoriaComboBox.DisplayMember = "Cat";
            categoriaComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            categoriaComboBox.Location = new Point(81, 13);
            categoriaComboBox.Name = "categoriaComboBox";
            categoriaComboBox.Size = new Size(208, 21);
            categoriaComboBox.TabIndex = 2;
            categoriaComboBox.ValueMember = "Cat";
            // panel1
            panel1.Controls.Add(buttonOK);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(3, 121);
            panel1.Name = "panel1";
            panel1.Size = new Size(182, 23);
            panel1.TabIndex = 3;
            // buttonOK
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.Location = new Point(104, 0);
            buttonOK.Margin = new Padding(3, 3, 3, 0);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // openFileDialog1
            openFileDialog1.Filter = "Disegno|*.dwg|Tutti i file|*.*";
            // SelezioneManufattoForm
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = buttonCanc;
            this.ClientSize = new Size(379, 153);
            this.Controls.Add(tableLayoutPanel1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MaximumSize = new Size(395, 192);
            this.MinimizeBox = false;
            this.Name = "SelezioneManufattoForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Scegli manufatto";
            this.Load += new EventHandler(SelezioneManufattoForm_Load);
            tableLayoutPanel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)manufattoBindingSource).EndInit();
            ((ISupportInitialize)categoriaBindingSource).EndInit();
            ((ISupportInitialize)document).EndInit();
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Event handler signature that carries GenericDataEventArgs.
    /// </summary>
    internal delegate void GenericDataEventHandler(object sender, GenericDataEventArgs e);
}
