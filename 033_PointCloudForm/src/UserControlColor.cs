/*
 * Edits a table of distance ranges, each paired with a colour, and stores it as a ColorData list
 * in a file beside the executing assembly. InitData fills the grid from _colors, optionally after
 * DeserializeData reloads them from that file. SerializeData reads the grid back into _colors
 * through GetColorsFromUI and writes it out. The button column opens a colour dialog and paints
 * the chosen colour into the colour cell's style, which is where the colour is later read from.
 * Label and header texts pass through _diz.TrMsg in both constructors.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace PointCloudForm
{
    [ToolboxBitmap(typeof(UserControlColor))]
    public class UserControlColor : UserControl
    {
        private Quatania.CDTranslatorMgd.IDizionarioMgd _diz;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.DataGridViewTextBoxColumn from;
        private System.Windows.Forms.DataGridViewTextBoxColumn To;
        private System.Windows.Forms.DataGridViewTextBoxColumn color;
        private System.Windows.Forms.DataGridViewButtonColumn colorsel;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// File name appended to the assembly folder. The default constructor sets it after
        /// translating, the other constructor takes it as an argument, and SetSerializeFileName
        /// replaces it before the next save or load.
        /// </summary>
        private string _cdzfcleini = "";
  
        private System.Collections.Generic.List<ColorData> _colors = new System.Collections.Generic.List<ColorData>(); 
 
        public System.Collections.Generic.List<ColorData> Colors
        {
            get
            {
                return _colors;
            }
            set
            {
                _colors = value;
            }

        }
    
        //serialization classes
        private Serializer _serializer = new Serializer();
        /// <summary>
        /// Replaced by each DeserializeData that finds the file.
        /// </summary>
        private ObjectToSerialize _objectToSerialize = new ObjectToSerialize();

        public UserControlColor()
        {
            InitializeComponent();

            _diz = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            translate();

            _cdzfcleini = @"cdzfcle.txt";
        }
  
        public void SetSerializeFileName(string serialize_file)
        {
            _cdzfcleini = serialize_file;
        }

        public UserControlColor(string serialize_file)
        {
            // The name is stored before InitializeComponent, so it is in place before any grid
            // setup runs.
            _cdzfcleini = serialize_file;
            
            InitializeComponent();

            _diz = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            translate();
        }

        /// <summary>
        /// Each text is replaced by TrMsg of its current designer text.
        /// </summary>
        private void translate()
        {
            label1.Text    = _diz.TrMsg(label1.Text);
            label2.Text    = _diz.TrMsg(label2.Text);

            color.HeaderText = _diz.TrMsg(color.HeaderText);
            colorsel.HeaderText = _diz.TrMsg(colorsel.HeaderText);

            from.HeaderText = _diz.TrMsg(from.HeaderText);
            To.HeaderText = _diz.TrMsg(To.HeaderText); 
        }

        public void translate1(string label1_txt)
        {
            label1.Text = _diz.TrMsg(label1_txt);
        }


        /// <summary>
        /// Rebuilds _colors from the grid and returns how many entries it added. A row counts only
        /// when it is not the new-row placeholder and its From and To cells both hold non-empty
        /// values. Text that fails to parse becomes 0, because TryParse sets its out value to 0 on
        /// failure. The colour comes from the cell's BackColor style, not its Value, and the entry
        /// is added only on reaching column 2.
        /// </summary>
        private int GetColorsFromUI()
        {
            if (_colors.Count > 0)                          
                _colors.Clear();                        

            int num = 0;
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if ( (!r.IsNewRow) && (r.Cells[0]!=null) && (r.Cells[0].Value != null) && (!r.Cells[0].Value.Equals("")) &&
                                        (r.Cells[1] != null) && (r.Cells[1].Value != null) && (!r.Cells[1].Value.Equals(""))   )
                {
                    ColorData cd = new ColorData();

                    foreach (DataGridViewCell c in r.Cells)
                    {
                        double val = 0.0;
                        if (c.ColumnIndex == 0)
                        {
                            double.TryParse(c.Value.ToString(), out val);
                            cd._from = val;
                        }
                        else if (c.ColumnIndex == 1)
                        {
                            double.TryParse(c.Value.ToString(), out val);
                            cd._to = val;
                        }
                        else if (c.ColumnIndex == 2)
                        {
                            cd._col = c.Style.BackColor;
                            _colors.Add(cd);
                            num++;
                        }
                    }
                }

            }
            return num;
        }
           
        public void SerializeData()
        {
            GetColorsFromUI();

            // The folder is the assembly path cut after its last backslash; for example,
            // \app\bin\x.dll gives \app\bin\, and the file name is then appended.
            string  codebasefolder = System.Reflection.Assembly.GetExecutingAssembly().Location;
            int pos = codebasefolder.LastIndexOf(@"\");
            codebasefolder = codebasefolder.Remove(pos + 1);
            
            ObjectToSerialize ots = new ObjectToSerialize();
              // The object holds the same list reference as _colors, so what gets written is
              // exactly what GetColorsFromUI just built.
              ots.Colors = _colors;

              Serializer ser = new Serializer();
              ser.SerializeObject(codebasefolder + _cdzfcleini, ots);
        }

        public void DeserializeData()
        {
            string codebasefolder = System.Reflection.Assembly.GetExecutingAssembly().Location;
            int pos = codebasefolder.LastIndexOf(@"\");
            codebasefolder = codebasefolder.Remove(pos + 1);
            codebasefolder = codebasefolder + _cdzfcleini;
            
            // When the file is missing, _colors is left as it was.
            if (System.IO.File.Exists(codebasefolder.ToString()) == true)
            {
                // The old list is cleared first, so any reference taken earlier from Colors ends
                // up empty, while _colors now points to the list read from the file.
                _colors.Clear();
                _objectToSerialize = _serializer.DeSerializeObject(codebasefolder);
                _colors = _objectToSerialize.Colors;
            }
        }

        public void InitData(bool deserialize)
        {
            // Clearing first keeps grid rows aligned by index with _colors, which RowsAdded relies
            // on.
            this.dataGridView1.Rows.Clear();

            if (deserialize)
                DeserializeData();
                                 
            int num = 1;
            foreach (ColorData cd in _colors)
            {
                System.Drawing.Color c = new System.Drawing.Color();

                // FromArgb rebuilds the colour from its four channels only, so the cell's Value
                // holds a plain ARGB colour.
                c = System.Drawing.Color.FromArgb(cd._col.A, cd._col.R, cd._col.G, cd._col.B);
                // Adding the row raises RowsAdded, which copies the colour at the same index into
                // the cell's BackColor, where GetColorsFromUI reads it.
                dataGridView1.Rows.Add(new object[]{cd._from,
                                                     cd._to,
                                                      c});
               num++;
            }
        }




       //Setting of gridview

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 3 is the button column. Fore and back colour are set to the same value, so
            // the colour name written as Value cannot be read in the cell.
            if (e.ColumnIndex == 3)
            {
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    System.Drawing.Color c = this.colorDialog1.Color;

                    dataGridView1.Rows[e.RowIndex].Cells[2].Style.BackColor = c;
                    dataGridView1.Rows[e.RowIndex].Cells[2].Style.ForeColor = c;
                    
                    dataGridView1.Rows[e.RowIndex].Cells[2].Value = c.Name;
                }
            }
        }

        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (!dataGridView1.Rows[e.RowIndex].IsNewRow)
            {
                // Rows are matched to _colors by index, which lines up with InitData's order of
                // adding.
                if ( (_colors.Count > 0) && ( _colors.Count >= e.RowIndex) )
                    this.dataGridView1.Rows[e.RowIndex].Cells[2].Style.BackColor = this._colors[e.RowIndex]._col;
               
            }
        }

        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle fromCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle toCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle colorselCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.from = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.To = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colorsel = new System.Windows.Forms.DataGridViewButtonColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.from,
            this.To,
            this.color,
            this.colorsel});
            this.dataGridView1.Location = new System.Drawing.Point(18, 70);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(407, 266);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // from
            // 
            fromCellStyle.Format = "N4";
            fromCellStyle.NullValue = "0";
            this.from.DefaultCellStyle = fromCellStyle;
            this.from.HeaderText = "Da [m]";
            this.from.Name = "from";
            this.from.Width = 90;
            // 
            // To
            // 
            toCellStyle.Format = "N4";
            toCellStyle.NullValue = "0";
            this.To.DefaultCellStyle = toCellStyle;
            this.To.HeaderText = "A [m]";
            this.To.Name = "To";
            this.To.Width = 90;
            // 
            // color
            // 
            this.color.HeaderText = "Colore";
            this.color.Name = "color";
            this.color.Width = 110;
            // 
            // colorsel
            // 
            colorselCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            colorselCellStyle.NullValue = null;
            this.colorsel.DefaultCellStyle = colorselCellStyle;
            this.colorsel.HeaderText = "Seleziona";
            this.colorsel.Name = "colorsel";
            this.colorsel.ReadOnly = true;
            this.colorsel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colorsel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colorsel.Width = 60;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(412, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Imposta intervalli di distanze da esterno (-[m]) verso interno (+[m]) della sezione teorica:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Imposta i colori";
            // 
            // UserControlColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Name = "UserControlColor";
            this.Size = new System.Drawing.Size(473, 363);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
  
    }
}
