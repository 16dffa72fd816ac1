/*
 * A WinForms user control for building a traverse station by station. The left grid lists the
 * stations that can still be added and the right grid lists those already in the traverse.
 * setPoligonale binds both grids to the current survey and must run before either button is used,
 * because the handlers rely on the fields it sets. Inserting copies the selected vertex's code
 * into a new record of the inserted group. Deleting drops the last inserted record. After each
 * change the insertable list is reloaded from the survey and bound again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.cdrilievo
{
    public class PoligonaliLetture : UserControl
    {
        /// <summary>
        /// Traverse name passed to the survey when reloading the insertable stations, and shown in
        /// the heading label.
        /// </summary>
        String nomePoligonale = "";
        
        Quatania.GenericForms.CDGridControl gridControlStazioniInserite;
        Quatania.GenericForms.CDGridControl gridControlStazioniInseribili;
        CDTOPOGRAFIA_MGD.ITO_Rilievo rilievo_corrente;
        
        Quatania.CDFoundationMix.Group.IGroup groupStazioniInserite;
        Quatania.CDFoundationMix.Group.IGroup groupStazioniInseribili;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelStazioniInserite;
        private System.Windows.Forms.Panel panelStazioniInseribili;
        private System.Windows.Forms.Button buttonInserisci;
        private System.Windows.Forms.Button buttonCancella;
        private System.Windows.Forms.Label labelPoligonale;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// Dictionary used by TrMsg to translate every user-visible string of this control.
        /// </summary>
        Quatania.CDTranslatorMgd.IDizionarioMgd _diz1 = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll");
        public PoligonaliLetture()
        {
            // traduciStringhe must run after InitializeComponent, since the buttons and labels it
            // sets are created there.
            InitializeComponent();
            traduciStringhe();
            // The grids are only configured here, as read-only with no user add or delete;
            // setPoligonale later places them into their panels.
            gridControlStazioniInserite = new Quatania.GenericForms.CDGridControl();
            gridControlStazioniInserite.DataGridView1.ReadOnly = true;
            gridControlStazioniInserite.DataGridView1.AllowUserToAddRows = false;
            gridControlStazioniInserite.DataGridView1.AllowUserToDeleteRows = false;
            gridControlStazioniInserite.Dock = System.Windows.Forms.DockStyle.Fill;

            gridControlStazioniInseribili = new Quatania.GenericForms.CDGridControl();
            gridControlStazioniInseribili.DataGridView1.ReadOnly = true;
            gridControlStazioniInseribili.DataGridView1.AllowUserToAddRows = false;
            gridControlStazioniInseribili.DataGridView1.AllowUserToDeleteRows = false;
            gridControlStazioniInseribili.Dock = System.Windows.Forms.DockStyle.Fill;
        }
        private void traduciStringhe()
        {
            // These translated texts replace the literal ones assigned in InitializeComponent.
            this.buttonCancella.Text = _diz1.TrMsg("<< Cancella ultimo vertice da poligonale");
            this.buttonInserisci.Text = _diz1.TrMsg("Inserisci in poligonale >>");
            this.label2.Text = _diz1.TrMsg("Stazioni inserite");
            this.label3.Text = _diz1.TrMsg("Stazioni inseribili");
        }
        public void setPoligonale(CDTOPOGRAFIA_MGD.ITO_Rilievo _rilievo_corrente, Quatania.CDFoundationMix.Group.IGroup _groupStazioniInserite,
            System.String _nomePoligonale)
        {
            nomePoligonale = _nomePoligonale;
            rilievo_corrente = _rilievo_corrente;
            groupStazioniInserite = _groupStazioniInserite;
            // The heading is the translated prefix followed by the traverse name, replacing the
            // designer's placeholder text.
            this.labelPoligonale.Text = _diz1.TrMsg("Poliginale ") + nomePoligonale;
            gridControlStazioniInserite.setDatiTable(groupStazioniInserite, 27013);
            // The panel is looked up by the Name given in InitializeComponent, so that Name and
            // this key must stay equal.
            this.Controls["panelStazioniInserite"].Controls.Add(gridControlStazioniInserite);
            // In every method the station list is loaded for the traverse name before
            // getElencoPunti_PLC is read.
            rilievo_corrente.PLC_LoadElencoStazioni(nomePoligonale);
            groupStazioniInseribili = rilievo_corrente.getElencoPunti_PLC();
            gridControlStazioniInseribili.setDatiTable(groupStazioniInseribili, 26098);
            this.Controls["panelStazioniInseribili"].Controls.Add(gridControlStazioniInseribili);
            
        }

        /// <summary>
        /// Removes the last station of the traverse, then refreshes both grids.
        /// </summary>
        private void buttonCancella_Click(object sender, EventArgs e)
        {
            Quatania.GenericForms.IDatiRecord rec = ultimaStazioneInserita();
            if (rec != null)
            {
                groupStazioniInserite.Remove(rec);
            } 
            // The inserted grid is refreshed even when the group was empty and nothing was
            // removed.
            gridControlStazioniInserite.aggiornaRighe(true, 999);
            rilievo_corrente.PLC_LoadElencoStazioni(nomePoligonale);
            groupStazioniInseribili = rilievo_corrente.getElencoPunti_PLC();
            // A freshly fetched group is bound with setDatiTable rather than just refreshed.
            gridControlStazioniInseribili.setDatiTable(groupStazioniInseribili, 26098);

            
        }

        private void buttonInserisci_Click(object sender, EventArgs e)
        {
            Quatania.GenericDatoMgd.DatoMgd c1 = new Quatania.GenericDatoMgd.DatoMgd();
            // With no row selected in the insertable grid, nothing is changed.
            if (gridControlStazioniInseribili.CurrentRecord == null)
            {
                return;
            }
            // The current row is cast to a group member and its content to a vertex identifier;
            // any other type throws InvalidCastException.
            CDTOPOGRAFIA_MGD.ITO_Identificativo_Vertice record_selezionato = (CDTOPOGRAFIA_MGD.ITO_Identificativo_Vertice)((Quatania.CDFoundationMix.Group.IGroupMember)gridControlStazioniInseribili.CurrentRecord).getContenuto();
            record_selezionato.getDato(26099, c1);
            // Only the code string is carried over, stored under type 25091, which is the type
            // codiceUltimaStazioneInserita reads back.
            Quatania.GenericDatoMgd.DatoMgd c1_nuovo = new Quatania.GenericDatoMgd.DatoMgd();
            c1_nuovo.stringa = c1.stringa;
            c1_nuovo.tipo = 25091;
            // The new record is created through the inserted grid's table, so it lands in the
            // group bound to that grid.
            Quatania.GenericDatoMgd.IDatiComplex record_nuovo = (Quatania.GenericDatoMgd.IDatiComplex) gridControlStazioniInserite.DataTable.addNew(null);
            record_nuovo.setDato(c1_nuovo);
            gridControlStazioniInserite.aggiorna();
            rilievo_corrente.PLC_LoadElencoStazioni(nomePoligonale);
            groupStazioniInseribili = rilievo_corrente.getElencoPunti_PLC();
            gridControlStazioniInseribili.setDatiTable(groupStazioniInseribili, 26098);
        }
        /// <summary>
        /// Walks the whole group and keeps the code of the last member, so it returns "" for an
        /// empty group.
        /// </summary>
        String codiceUltimaStazioneInserita()
        {            
            String codice = "";
            foreach (Quatania.CDFoundationMix.Group.IGroupMember record in groupStazioniInserite)
            {
                Quatania.GenericDatoMgd.DatoMgd d = new Quatania.GenericDatoMgd.DatoMgd();
                record.getDato(25091, d);
                codice = d.stringa;
            }
            return codice;
        }
        /// <summary>
        /// Returns the last member in enumeration order, or null when the group is empty.
        /// </summary>
        Quatania.GenericForms.IDatiRecord ultimaStazioneInserita()
        {
            Quatania.GenericForms.IDatiRecord record_last = null;
            foreach (Quatania.CDFoundationMix.Group.IGroupMember record in groupStazioniInserite)
            {
                record_last = record; 
            }
            return record_last;
        }

        private void panelStazioniInserite_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base class release the
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the control at 406 by 267: insertable panel on the left, buttons in the middle,
        /// inserted panel on the right.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelStazioniInserite = new System.Windows.Forms.Panel();
            this.panelStazioniInseribili = new System.Windows.Forms.Panel();
            this.buttonInserisci = new System.Windows.Forms.Button();
            this.buttonCancella = new System.Windows.Forms.Button();
            this.labelPoligonale = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // panelStazioniInserite
            // 
            this.panelStazioniInserite.Location = new System.Drawing.Point(271, 49);
            this.panelStazioniInserite.Name = "panelStazioniInserite";
            this.panelStazioniInserite.Size = new System.Drawing.Size(118, 215);
            this.panelStazioniInserite.TabIndex = 0;
            this.panelStazioniInserite.Paint += new System.Windows.Forms.PaintEventHandler(this.panelStazioniInserite_Paint);
            // 
            // panelStazioniInseribili
            // 
            this.panelStazioniInseribili.Location = new System.Drawing.Point(1, 49);
            this.panelStazioniInseribili.Name = "panelStazioniInseribili";
            this.panelStazioniInseribili.Size = new System.Drawing.Size(118, 215);
            this.panelStazioniInseribili.TabIndex = 1;
            // 
            // buttonInserisci
            // 
            this.buttonInserisci.Location = new System.Drawing.Point(124, 49);
            this.buttonInserisci.Name = "buttonInserisci";
            this.buttonInserisci.Size = new System.Drawing.Size(145, 46);
            this.buttonInserisci.TabIndex = 2;
            this.buttonInserisci.Text = "Inserisci in poligonale >>";
            this.buttonInserisci.UseVisualStyleBackColor = true;
            this.buttonInserisci.Click += new System.EventHandler(this.buttonInserisci_Click);
            // 
            // buttonCancella
            // 
            this.buttonCancella.Location = new System.Drawing.Point(124, 101);
            this.buttonCancella.Name = "buttonCancella";
            this.buttonCancella.Size = new System.Drawing.Size(145, 46);
            this.buttonCancella.TabIndex = 3;
            this.buttonCancella.Text = "<< Cancella ultimo vertice da poligonale";
            this.buttonCancella.UseVisualStyleBackColor = true;
            this.buttonCancella.Click += new System.EventHandler(this.buttonCancella_Click);
            // 
            // labelPoligonale
            // 
            this.labelPoligonale.AutoSize = true;
            this.labelPoligonale.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPoligonale.Location = new System.Drawing.Point(0, 0);
            this.labelPoligonale.Name = "labelPoligonale";
            this.labelPoligonale.Size = new System.Drawing.Size(51, 20);
            this.labelPoligonale.TabIndex = 4;
            this.labelPoligonale.Text = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(268, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Stazioni inserite";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(-3, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Stazioni inseribili";
            // 
            // PoligonaliLetture
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelPoligonale);
            this.Controls.Add(this.buttonCancella);
            this.Controls.Add(this.buttonInserisci);
            this.Controls.Add(this.panelStazioniInseribili);
            this.Controls.Add(this.panelStazioniInserite);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "PoligonaliLetture";
            this.Size = new System.Drawing.Size(406, 267);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
