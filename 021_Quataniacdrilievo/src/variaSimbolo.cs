/*
 * Shows a fixed-size dialog where the user picks a symbol from a 4 by 9 grid of pictures and can
 * enter a code and a note, each paired with a check box. Editing a field or clicking the grid
 * ticks its check box, so callers can tell which fields the user chose to apply. The values array
 * maps each grid cell to one character, and TextSimbolo reads the selected cell through it. After
 * setTabellaCodici, the Codici button opens a code list, and a single chosen row fills the code,
 * the symbol and the note at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;


namespace Quatania.cdrilievo
    {
    public partial class variaSimbolo : Form
        {
        /// <summary>
        /// Stays null until setTabellaCodici is called; while null, the Codici button does nothing.
        /// </summary>
        CDTOPOGRAFIA_MGD.ITO_TabelleGlobali tabellaCodici;
        IDizionarioMgd _diz1=IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll");
        /// <summary>
        /// Indexed [row, column], while the dataGridView1 indexer takes [column, row]. For example,
        /// grid cell column 1, row 2 holds the J picture and maps to values[2,1] = "J".
        /// </summary>
        String[,] values=new string[4,9]{{"0","1","2","3","4","5","6","7","8"},
                                         {"9","A","B","C","D","E","F","G","H"},
                                         {"I","J","K","L","M","N","O","P","Q"},
                                         {"R","S","T","U","V","W","X","Y","Z"}};
        #region Constructor
        /// <summary>
        /// costruttore.
        /// </summary>
        public variaSimbolo()
            {
            // Must run before traduciStringhe and the cell filling below, because it creates the
            // controls they use.
            InitializeComponent();
            traduciStringhe();
            // Four rows match the first dimension of values; the nine image columns come from the
            // designer.
            dataGridView1.Rows.Add(4);
            dataGridView1[0,0].Value=Properties.Resources._0;
            dataGridView1[1,0].Value=Properties.Resources._1;
            dataGridView1[2,0].Value=Properties.Resources._2;
            dataGridView1[3,0].Value=Properties.Resources._3;
            dataGridView1[4,0].Value=Properties.Resources._4;
            dataGridView1[5,0].Value=Properties.Resources._5;
            dataGridView1[6,0].Value=Properties.Resources._6;
            dataGridView1[7,0].Value=Properties.Resources._7;
            dataGridView1[8,0].Value=Properties.Resources._8;

            dataGridView1[0,1].Value=Properties.Resources._9;
            dataGridView1[1,1].Value=Properties.Resources.A;
            dataGridView1[2,1].Value=Properties.Resources.B;
            dataGridView1[3,1].Value=Properties.Resources.C;
            dataGridView1[4,1].Value=Properties.Resources.D;
            dataGridView1[5,1].Value=Properties.Resources.E;
            dataGridView1[6,1].Value=Properties.Resources.F;
            dataGridView1[7,1].Value=Properties.Resources.G;
            dataGridView1[8,1].Value=Properties.Resources.H;

            dataGridView1[0,2].Value=Properties.Resources.I;
            dataGridView1[1,2].Value=Properties.Resources.J;
            dataGridView1[2,2].Value=Properties.Resources.K;
            dataGridView1[3,2].Value=Properties.Resources.L;
            dataGridView1[4,2].Value=Properties.Resources.M;
            dataGridView1[5,2].Value=Properties.Resources.N;
            dataGridView1[6,2].Value=Properties.Resources.O;
            dataGridView1[7,2].Value=Properties.Resources.P;
            dataGridView1[8,2].Value=Properties.Resources.Q;

            dataGridView1[0,3].Value=Properties.Resources.R;
            dataGridView1[1,3].Value=Properties.Resources.S;
            dataGridView1[2,3].Value=Properties.Resources.T;
            dataGridView1[3,3].Value=Properties.Resources.U;
            dataGridView1[4,3].Value=Properties.Resources.V;
            dataGridView1[5,3].Value=Properties.Resources.W;
            dataGridView1[6,3].Value=Properties.Resources.X;
            dataGridView1[7,3].Value=Properties.Resources.Y;
            dataGridView1[8,3].Value=Properties.Resources.Z;
            // The resources hold no pictures: 020's symbol pictures stand in.
            for(int r=0;r<values.GetLength(0);r++)
                for(int c=0;c<values.GetLength(1);c++)
                    dataGridView1[c,r].Value=dataGridView1[c,r].Value??CDPuntiMGD.FormSimboli.GetImageDaSimbolo(values[r,c]);
            }
        #endregion

        #region traduzione
        #region traduciStringhe
        /// <summary>
        /// Replaces the designer labels with translated text; the Ok button keeps its designer
        /// text.
        /// </summary>
        private void traduciStringhe()
            {
            this.button2.Text=_diz1.TrMsg("Annulla");
            this.buttonCodici.Text=_diz1.TrMsg("Codici...");
            this.checkCodice.Text=_diz1.TrMsg("Codice");
            this.checkNote.Text=_diz1.TrMsg("Note");
            this.checkSimbolo.Text=_diz1.TrMsg("Simbolo");
            this.Text=_diz1.TrMsg("Varia Punto");
            }
            #endregion
        #endregion

        #region altri metodi
        #region setTabellaCodici
        public void setTabellaCodici(CDTOPOGRAFIA_MGD.ITO_TabelleGlobali _tabellaCodici)
            {
            tabellaCodici=_tabellaCodici;
            }
        #endregion

        #region setNoCodice
        /// <summary>
        /// Hides the code check box, text box and Codici button.
        /// </summary>
        public void setNoCodice()
            {
            this.checkCodice.Visible=false;
            this.textCodice.Visible=false;
            this.buttonCodici.Visible=false;
            }
            #endregion
        #endregion

        #region proprieta' pubbliche
        #region CheckSimbolo
        /// <summary>
        /// The check boxes and text boxes are exposed as controls, so a caller can preset them
        /// before showing the dialog and read Checked and Text after it closes.
        /// </summary>
        public CheckBox CheckSimbolo
            {
            get { return checkSimbolo; }
            }
        #endregion

        #region CheckNote
        public CheckBox CheckNote
            {
            get { return checkNote; }
            }
        #endregion

        #region CheckCodice
        public CheckBox CheckCodice
            {
            get { return checkCodice; }
            }
        #endregion

        #region TextNote
        public TextBox TextNote
            {
            get { return textNote; }
            }
        #endregion

        #region TextCodice
        /// <summary>
        /// Setting Text from outside also raises textCodice_TextChanged, which ticks the code check
        /// box.
        /// </summary>
        public TextBox TextCodice
            {
            get { return textCodice; }
            }
        #endregion

        #region TextSimbolo
        /// <summary>
        /// Reads the first selected cell. With MultiSelect off and cell selection there is at most
        /// one. If no cell is selected, indexing SelectedCells throws.
        /// </summary>
        public string TextSimbolo
            {
            get { return values[dataGridView1.SelectedCells[0].RowIndex,dataGridView1.SelectedCells[0].ColumnIndex]; }
            }
        #endregion
        #endregion

        #region events
        #region buttonCodici_Click
        /// <summary>
        /// controllo inviato dalla finestra per la selezione del codice
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCodici_Click(object sender, EventArgs e)
            {
            if(tabellaCodici==null)
                return;

            elencoCodici visualizzatore=new elencoCodici();
            visualizzatore.ButtonApri.Visible=false;
            visualizzatore.ButtonSalva.Visible=false;
            // Hides open and save in the list dialog, then fills its grid from the code table.
            visualizzatore.addGridControl(tabellaCodici,7006);
            if(visualizzatore.ShowDialog()==DialogResult.OK)
                {
                List<DataGridViewRow> selectedRows=new List<DataGridViewRow>();
                // Collects the rows selected in the list grid into selectedRows.
                utility.getSelectedRows(visualizzatore.GridControl.DataGridView1,ref selectedRows);
                // With no row chosen the dialog returns and leaves every field as it was; with
                // more than one, it warns and also changes nothing.
                if(selectedRows.Count==0)
                    return;
                if(selectedRows.Count>1)
                    {
                    MessageBox.Show(_diz1.TrMsg("Selezionare un solo codice"));
                    return;
                    }
                // One DatoMgd serves all three getDato calls, and its string is read right after
                // each call, before the next call.
                GenericDatoMgd.DatoMgd dato = new GenericDatoMgd.DatoMgd(); 
                // The code check box is ticked here, and again by textCodice_TextChanged when the
                // text is assigned.
                this.checkCodice.Checked=true;
                (((CDFoundationMix.ICDObjectMgd)visualizzatore.GridControl.DataGridView1["record", selectedRows[0].Index].Value)).getDato(26093,dato);
                this.textCodice.Text=dato.stringa;
                this.checkSimbolo.Checked=true;
                (((CDFoundationMix.ICDObjectMgd)visualizzatore.GridControl.DataGridView1["record", selectedRows[0].Index].Value)).getDato(26094,dato);
                // Searches values for the returned symbol string and moves CurrentCell to the
                // match, so TextSimbolo returns it afterwards. For example, "B" matches
                // values[1,2], so the selected cell becomes dataGridView1[2,1]. If nothing
                // matches, the earlier selection stays, but the symbol check box is still ticked.
                for(int ii=0;ii<values.GetLength(0);ii++)
                    {
                    for(int iii=0;iii<values.GetLength(1);iii++)
                        {
                        if(dato.stringa==values[ii,iii])
                            this.dataGridView1.CurrentCell=this.dataGridView1[iii,ii];
                        }
                    }
                this.checkNote.Checked=true;
                (((CDFoundationMix.ICDObjectMgd)visualizzatore.GridControl.DataGridView1["record", selectedRows[0].Index].Value)).getDato(26095,dato);
                this.textNote.Text=dato.stringa;
                }
            }
            #endregion

        #region dataGridView1_Click
        /// <summary>
        /// controllo inviato dalla finestra dopo la selezione del simbolo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_Click(object sender, EventArgs e)
            {
            // Any click on the grid ticks the symbol box, including a click that lands outside a
            // cell.
            this.checkSimbolo.Checked=true;
            }
            #endregion

        #region textCodice_TextChanged
        /// <summary>
        /// Any text change ticks the code box, even when the box is cleared.
        /// </summary>
        private void textCodice_TextChanged(object sender, EventArgs e)
            {
            this.checkCodice.Checked=true;
            }
            #endregion

        #region textNote_TextChanged
        /// <summary>
        /// Any text change ticks the note box, even when the box is cleared.
        /// </summary>
        private void textNote_TextChanged(object sender, EventArgs e)
            {
            this.checkNote.Checked=true;
            }
        #endregion
        #endregion
        }
    }
