/*
 * Imports GPS points from a delimited text file into the group returned by the global tables'
 * getListaGPS_latlon. The user picks a file, and ReadFile splits its lines into rows (Dati);
 * unless a saved format is selected, it also builds the column list campi from the header or from
 * numbered names. Nine combo boxes map those columns to point fields, and Importa copies the
 * choices into match and runs Populate. A column list with its mapping can be saved as a named
 * format: formats are held in Formati, loaded by Init from a settings file and written back by
 * SaveFormati whenever the form closes. Every column combo list has a blank item at index 0, so
 * SelectedIndex - 1 is the column index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatania.CDFoundationMix.Group;
using Quatania.CDTranslatorMgd;
using Quatania.CDTranslatorMix;
using Quatania.GenericDatoMgd;
using Quatania.ProjectManager;

using CDTOPOGRAFIA_MGD;

namespace Quatania.cdrilievo
{
    public class FormImportAsciiGPS : Form
    {
        /// <summary>
        /// Number of mappable fields; a loaded format needs at least this many SetCampi entries,
        /// because the selection handler reads SetCampi[0] to SetCampi[8].
        /// </summary>
        const Int32 numCampi = 9;
        /// <summary>
        /// Column names offered in the combo boxes, with "" at index 0, so a combo's SelectedIndex
        /// - 1 is the column index in each row of Dati.
        /// </summary>
        List<string> campi = new List<string>();
        /// <summary>
        /// Column index for each field, or a negative value when the field is not mapped; Populate
        /// skips any entry below 0.
        /// </summary>
        Dictionary<GPS_TXT_FIELD, int> match = new Dictionary<GPS_TXT_FIELD, int>();
        /// <summary>
        /// One list of split column strings per data line; a header line is never added.
        /// </summary>
        List<List<string>> Dati = new List<List<string>>();
        string error = "";
        /// <summary>
        /// Path of the formats file, set by Init; every load and save uses it.
        /// </summary>
        string fileFormati = "";
        List<GpsTextFormat> Formati = new List<GpsTextFormat>();

        ITO_TabelleGlobali tg;
		Quatania.CDTranslatorMgd.IDizionarioMgd diz;
		/// <summary>
		/// InitializeComponent must run first, because Init and the handler wiring use the designer
		/// controls. The global tables give the target group, and diz translates the user-visible
		/// strings.
		/// </summary>
		public FormImportAsciiGPS(CDTOPOGRAFIA_MGD.ITO_TabelleGlobali _tabGlobali, Quatania.CDTranslatorMgd.IDizionarioMgd _diz)
		{
			InitializeComponent();
			tg = _tabGlobali;
			diz = _diz;
			Init();
			b_file.Click += B_file_Click;
			b_importa.Click += B_importa_Click;
			cb_formati.SelectedIndexChanged += Cb_formati_SelectedIndexChanged;
			b_save.Click += B_save_Click;
            b_elimina.Click += EliminaFormato_Click;
			FormClosing += FormImportAsciiGPS_FormClosing;
			traduciStringhe();
		}

		/// <summary>
		/// Translates the form title, each top-level control and the direct children of each
		/// GroupBox, such as the field labels in gb_campi; controls nested deeper are not
		/// translated.
		/// </summary>
		void traduciStringhe()
		{
			this.Text = diz.TrMsg(this.Text);
			foreach(Control c in this.Controls)
			{
				c.Text = diz.TrMsg(c.Text);
				if(c is GroupBox)
				{ 
					foreach(Control z in c.Controls)
					{
						z.Text = diz.TrMsg(z.Text);
					}
				}
             }
		}

		#region ---------------------  Event Handling  ------------------------

		    private void EliminaFormato_Click(object sender, EventArgs e)
        { 
                 // Index 0 is the blank "no format" entry and cannot be deleted, and -1 is nothing
                 // chosen. The removal reaches the file only when SaveFormati runs on closing.
                 if (cb_formati.SelectedIndex > 0)
                 { 
                  if (MessageBox.Show(null, diz.TrMsg("Rimuovere il formato selezionato?"), "CIVIL Design", MessageBoxButtons.YesNo) == DialogResult.No)
                                    return;

                    // The format is looked up by its displayed name, since names are kept unique
                    // by B_save_Click.
                    var format = Formati.FirstOrDefault(t => t.Nome == cb_formati.Text);
                    if (format != null)
                        Formati.Remove(format);

                    cb_formati.Items.RemoveAt(cb_formati.SelectedIndex);
                    cb_formati.SelectedIndex = 0;

                    // The column lists are emptied, so the mapping must be rebuilt by reading a
                    // file again; with index 0 selected, B_file_Click takes the columns from that
                    // file.
                    foreach (var c in gb_campi.Controls)
                    {
                        if (c is ComboBox)
                            (c as ComboBox).Items.Clear();
                    }
                }
        }
        /// <summary>
        /// Closing rewrites the formats file from Formati, so saved and deleted formats persist
        /// only through this handler.
        /// </summary>
        private void FormImportAsciiGPS_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveFormati();
          }

        private void Cb_formati_SelectedIndexChanged(object sender, EventArgs e)
        {
            var nome = cb_formati.Text;

            // Selecting a name with no matching format (such as the blank entry) leaves the lists
            // and selections as they are.
            var format = Formati.FirstOrDefault(t => t.Nome == nome);
            if(format!=null)
            {
                // The list is rebuilt with the blank at index 0, so the stored column indices line
                // up with the combo items once 1 is added.
                campi.Clear();
                campi.Add("");
                campi.AddRange(format.Campi);

                foreach (var c in gb_campi.Controls)
                {
                    if(c is ComboBox)
                    {
                        var cb = c as ComboBox;
                        cb.Items.Clear();
                        cb.Items.AddRange(campi.ToArray());
                    }
                }

                // SetCampi is in the order name, code, description, longitude, latitude,
                // elevation, antenna height, GDOP, RMS, which is the order B_save_Click writes.
                // For example, a stored 2 selects item 3, the third column, and a stored -1
                // selects the blank item 0.
                cb_nome.SelectedIndex = format.SetCampi[0]+1;
                cb_codice.SelectedIndex = format.SetCampi[1] + 1;
                cb_descrizione.SelectedIndex = format.SetCampi[2] + 1;
                cb_long.SelectedIndex = format.SetCampi[3] + 1;
                cb_lat.SelectedIndex = format.SetCampi[4] + 1;
                cb_elev.SelectedIndex = format.SetCampi[5] + 1;
                cb_ha.SelectedIndex = format.SetCampi[6] + 1;
                cb_gdop.SelectedIndex = format.SetCampi[7] + 1;
                cb_rms.SelectedIndex = format.SetCampi[8] + 1;

                ck_intestazione.Checked = format.HasIntestazione;
                
            }
        }

        private void B_save_Click(object sender, EventArgs e)
        {
            // l_file shows the prompt text until a file has been read successfully, so nothing can
            // be saved before a readable file has been chosen.
            if (!File.Exists(l_file.Text))
                return;

            singleDatoForm sd = new singleDatoForm();
            
            sd.setTitle(diz.TrMsg("Salva formato"));
            sd.setLabel(diz.TrMsg("Nome nuovo formato"));
            if (sd.ShowDialog()== DialogResult.OK)
            {
                var nome = sd.GetTextBoxDato;

                if(Formati.FirstOrDefault(t=>t.Nome==nome)!=null)
                {
                    MessageBox.Show(null,diz.TrMsg("Nome formato già esistente!"), "CIVIL Design");
                    return;
                }

                GpsTextFormat f = new GpsTextFormat();
                f.Nome = nome;
                campi.ForEach(t => {
                    f.Campi.Add(t);
                    });
                
                // The blank placeholder is dropped, so the saved Campi holds only the column names
                // that the stored indices count into.
                f.Campi.RemoveAt(0);
                // Each field is stored as a zero-based column index or -1. For example,
                // SelectedIndex 3 stores 2, while the blank item (0) or no selection (-1) stores
                // -1.
                f.SetCampi.Add(cb_nome.SelectedIndex > 0 ? cb_nome.SelectedIndex - 1 : -1);
                f.SetCampi.Add(cb_codice.SelectedIndex > 0 ? cb_codice.SelectedIndex - 1 : -1);
                f.SetCampi.Add(cb_descrizione.SelectedIndex > 0 ? cb_descrizione.SelectedIndex - 1 : -1);
                f.SetCampi.Add(cb_long.SelectedIndex > 0 ? cb_long.SelectedIndex - 1 : -1);
                f.SetCampi.Add(cb_lat.SelectedIndex > 0 ? cb_lat.SelectedIndex - 1 : -1);
                f.SetCampi.Add(cb_elev.SelectedIndex > 0 ? cb_elev.SelectedIndex - 1 : -1);
                f.SetCampi.Add(cb_ha.SelectedIndex > 0 ? cb_ha.SelectedIndex - 1 : -1);
                f.SetCampi.Add(cb_gdop.SelectedIndex > 0 ? cb_gdop.SelectedIndex - 1 : -1);
                f.SetCampi.Add(cb_rms.SelectedIndex > 0 ? cb_rms.SelectedIndex - 1 : -1);
                f.HasIntestazione = ck_intestazione.Checked;

                // The new format stays in memory and reaches the file only through SaveFormati
                // when the form closes.
                Formati.Add(f);

                cb_formati.Items.Add(nome);
            }
        }

        private void B_importa_Click(object sender, EventArgs e)
        {
            if (l_file.Text == "")
            {
                MessageBox.Show(null, diz.TrMsg("Selezionare un file!"), "CIVIL Design");
                return;
            }

            // Name, longitude, latitude, elevation and antenna height are mandatory. Index 0 is
            // the blank entry; -1 a list left untouched.
            if (cb_nome.SelectedIndex <= 0 || cb_long.SelectedIndex <=0 || cb_lat.SelectedIndex <= 0 ||cb_elev.SelectedIndex<=0|| cb_ha.SelectedIndex<=0)
            {
                MessageBox.Show(null, diz.TrMsg("Impostare tutti i campi obbligatori!"), "CIVIL Design");
                return;
            }

            // Optional fields left on the blank item get -1, and fields never selected get -2;
            // both are skipped by Populate's >= 0 checks.
            match[GPS_TXT_FIELD.NOME] = cb_nome.SelectedIndex-1;
            match[GPS_TXT_FIELD.COD] = cb_codice.SelectedIndex - 1;
            match[GPS_TXT_FIELD.DESC] = cb_descrizione.SelectedIndex - 1;
            match[GPS_TXT_FIELD.LON] = cb_long.SelectedIndex - 1;
            match[GPS_TXT_FIELD.LAT] = cb_lat.SelectedIndex - 1;
            match[GPS_TXT_FIELD.ELEV] = cb_elev.SelectedIndex - 1;
            match[GPS_TXT_FIELD.HA] = cb_ha.SelectedIndex - 1;
            match[GPS_TXT_FIELD.GDOP] = cb_gdop.SelectedIndex - 1;
            match[GPS_TXT_FIELD.RMS] = cb_rms.SelectedIndex - 1;
            
            Populate();
            // Setting DialogResult closes the modal form, which raises FormClosing and saves the
            // formats.
            DialogResult = DialogResult.OK;
        }

        private void B_file_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.RestoreDirectory = true;
            ofd.Filter = "File testo (*.txt;*.csv)|*.txt;*.csv|Tutti i file (*.*)|*.*";
             
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // With no saved format selected, the columns come from the new file, so the old
                // names and combo items are removed first. With a format selected, its columns and
                // combo lists are kept, and the file is read against them.
                if (cb_formati.SelectedIndex <= 0)
                {
                    campi.Clear();
                    foreach (var c in gb_campi.Controls)
                    {
                        if (c is ComboBox)
                            (c as ComboBox).Items.Clear();
                    }
                }

                // ReadFile returns 0 on failure, after setting error, and 1 on success.
                if (ReadFile(ofd.FileName)!=0)
                {
                    l_file.Text = ofd.FileName;
                    b_importa.Enabled = true;

                    if (cb_formati.SelectedIndex <= 0)
                    {
                        // The combos are filled only after a successful read, from the campi that
                        // ReadFile built with its leading blank.
                        cb_nome.Items.AddRange(campi.ToArray());
                        cb_codice.Items.AddRange(campi.ToArray());
                        cb_descrizione.Items.AddRange(campi.ToArray());
                        cb_long.Items.AddRange(campi.ToArray());
                        cb_lat.Items.AddRange(campi.ToArray());
                        cb_elev.Items.AddRange(campi.ToArray());
                        cb_ha.Items.AddRange(campi.ToArray());
                        cb_gdop.Items.AddRange(campi.ToArray());
                        cb_rms.Items.AddRange(campi.ToArray());
                    }
                }
                else
                {
                    // Partial column names from the failed read are removed, so the next read
                    // starts from an empty list.
                    if (cb_formati.SelectedIndex <= 0)
                        campi.Clear();

                    b_importa.Enabled = false;
                    MessageBox.Show(null, error, "CIVIL Design");
                }
                
            }
        }

        #endregion

        #region --------------------- Private mathods ---------------------------

        void Init()
        {
            b_importa.Enabled = false;
            l_file.Text = diz.TrMsg("Selezionare un file di testo...");

            // Each field starts unmapped; Add would throw on a second call, so Init runs once and
            // B_importa_Click later overwrites the entries through the indexer.
            match.Add(GPS_TXT_FIELD.NOME, -1);
            match.Add(GPS_TXT_FIELD.COD, -1);
            match.Add(GPS_TXT_FIELD.DESC, -1);
            match.Add(GPS_TXT_FIELD.LON, -1);
            match.Add(GPS_TXT_FIELD.LAT, -1);
            match.Add(GPS_TXT_FIELD.ELEV, -1);
            match.Add(GPS_TXT_FIELD.HA, -1);
            match.Add(GPS_TXT_FIELD.GDOP, -1);
            match.Add(GPS_TXT_FIELD.RMS, -1);

            // The file name is appended directly to the string returned by GetCDPath.
            fileFormati = CDProjectManager.Utils().GetCDPath() + "gps_txt_formats.set";
            if (File.Exists(fileFormati))
                LoadFormati();
            else
                cb_formati.Items.Add("");
        }

        void LoadFormati()
        {
            Formati.Clear();

            // Each format takes four lines: its name, the column names joined by ';', the nine
            // column indices joined by ';', and "1" or "0" for the header flag. SaveFormati writes
            // the same layout.
            StreamReader sr = new StreamReader(fileFormati);
            if (sr != null)
            {
                var sep = new string[] { ";" };
                while (!sr.EndOfStream)
                {
                    GpsTextFormat f = new GpsTextFormat();

                    f.Nome = sr.ReadLine();

                    f.Campi = sr.ReadLine().Split(sep, StringSplitOptions.RemoveEmptyEntries).ToList();

                    // An entry that does not parse is stored as 0, because TryParse sets val to 0
                    // when it fails.
                    sr.ReadLine().Split(sep, StringSplitOptions.RemoveEmptyEntries).ToList().ForEach(t => {
                        Int32 val = 0;
                        Int32.TryParse(t, out val);
                        f.SetCampi.Add(val);
                    });

                    // Any line other than "1" gives false.
                    f.HasIntestazione = sr.ReadLine() == "1" ? true : false;

                    // Formats with fewer than nine indices are dropped and never shown in the
                    // list.
                    if(f.SetCampi.Count>=numCampi)
                        Formati.Add(f);
                }

                sr.Close();
            }

            // The blank first entry means "no format" (Init adds it alone when there is no formats
            // file); every SelectedIndex <= 0 test relies on it.
            cb_formati.Items.Add("");

            foreach (var t in Formati)
            {
                cb_formati.Items.Add(t.Nome);
            }

        }

        void SaveFormati()
        {
            // The whole file is rewritten from Formati, so an empty list leaves an empty file.
            StreamWriter sw = new StreamWriter(fileFormati);
            if (sw != null)
            {
                foreach (var t in Formati)
                { 
                    sw.WriteLine(t.Nome);
                     
                    string sLin = "";
                    // Empty column names are not written, matching the RemoveEmptyEntries split
                    // used on load.
                    t.Campi.ForEach(i => {
                        if(i!="")
                            sLin += i + ";";
                        });
                    sw.WriteLine(sLin);

                    
                    string sCampi = "";
                    t.SetCampi.ForEach(i => { 
                        sCampi += i.ToString() + ";";
                        });
                    sw.WriteLine(sCampi);

                    sw.WriteLine(t.HasIntestazione ? "1" : "0");
                }
                sw.Close();
            }
        }

        /// <summary>
        /// Fills Dati and, when no saved format is selected, campi. It returns 1 on success, or 0
        /// after setting error and closing the reader.
        /// </summary>
        Int32 ReadFile(string file)
        {
            StreamReader sr = new StreamReader(file);
            if (sr != null)
            {
                Dati.Clear();

                // The blank placeholder goes first, so the column names follow from index 1.
                if (cb_formati.SelectedIndex <= 0)
                    campi.Add("");
                 
                // Comma, semicolon and tab are all separators, even when mixed on one line;
                // StringSplitOptions.None keeps empty columns, so "a,,b" gives three columns.
                var sep = new string[] { ",",";","\t" };
                bool first = true;
                while (!sr.EndOfStream)
                {
                    var line = sr.ReadLine();
                    if (first)
                    { 
                        var lcampi = line.Split(sep,StringSplitOptions.None).ToList();
                        // The first line must split into at least 5 columns, whether it is a
                        // header or data.
                        if (lcampi.Count < 5)
                        {
                            error = diz.TrMsg("Il numero di campi non puo essere inferiore a 5");
                            sr.Close();
                            return 0;
                        }
                           
                        // With a header, the first line gives the column names and is not kept as
                        // data.
                        if (ck_intestazione.Checked)
                        {
                            if(cb_formati.SelectedIndex <= 0)
                            lcampi.ForEach(t => {
                                campi.Add(t);
                            });
                        }
                        else
                        {
                            // Without a header, the columns are named by position ("Campo 0",
                            // "Campo 1", ...), and the first line is kept as the first data row.
                            for(Int32 i = 0; i < lcampi.Count; i++) { 
                            
                                if (cb_formati.SelectedIndex <= 0)
                                    campi.Add(diz.TrMsg("Campo ") + i.ToString());
                            }
                            Dati.Add(lcampi);
                        }

                        first = false;
                    }
                    else
                    {
                        var lcampi = line.Split(sep, StringSplitOptions.None).ToList();
                        // campi includes the blank, so each later line needs at least campi.Count
                        // - 1 columns. For example, a header "P,E,N,Z,H" gives campi of 6 items,
                        // so each line needs 5 or more columns; extra columns are allowed.
                        if (lcampi.Count < campi.Count -1)
                        {
                            error = diz.TrMsg("Formato file non valido!");
                            sr.Close();
                            return 0;
                        }
                        Dati.Add(lcampi);
                    }
                }
                
                

                sr.Close();
            }

            return 1;
        }

        /// <summary>
        /// Turns each row of Dati into a record allocated by the factory and adds it to the GPS
        /// group. Each mapped field is written under its own tipo code: longitude, latitude,
        /// elevation and antenna height as reals through ConvToDouble, and the other fields as
        /// strings. A row whose allocation returns null is skipped.
        /// </summary>
        void Populate()
        {
            IGroup gGps = tg.getListaGPS_latlon();
            CDRilievoFactory f = new CDRilievoFactory();
            foreach (var r in Dati)
            {
                // The allocated object is cast to ITO_RecordTAF; the null check below covers a
                // failed allocation.
                ITO_RecordTAF o = (ITO_RecordTAF)f.AllocaICDObject(27030);

                if (o != null)
                {

                    DatoMgd d = new DatoMgd();

                    if (match[GPS_TXT_FIELD.NOME] >= 0)
                    {
                        d.tipo = 26133;
                        // Indexing within the row is bounded by ReadFile's column-count check,
                        // because each mapped index is below campi.Count - 1.
                        d.stringa = r[match[GPS_TXT_FIELD.NOME]];
                        o.setDato(d);
                    }


                    if (match[GPS_TXT_FIELD.LON] >= 0)
                    {
                        d.tipo = 26289;
                        d.reale = ConvToDouble(r[match[GPS_TXT_FIELD.LON]]);
                        o.setDato(d);
                    }

                    if (match[GPS_TXT_FIELD.LAT] >= 0)
                    {
                        d.tipo = 26290;
                        d.reale = ConvToDouble(r[match[GPS_TXT_FIELD.LAT]]);
                        o.setDato(d);
                    }


                    if (match[GPS_TXT_FIELD.ELEV] >= 0)
                    {
                        d.tipo = 26291;
                        d.reale = ConvToDouble(r[match[GPS_TXT_FIELD.ELEV]]);
                        o.setDato(d);
                    }


                    if (match[GPS_TXT_FIELD.HA] >= 0)
                    {
                        d.tipo = 26293;
                        d.reale = ConvToDouble(r[match[GPS_TXT_FIELD.HA]]);
                        o.setDato(d);
                    }



                    if (match[GPS_TXT_FIELD.COD] >= 0)
                   {
                       d.tipo = 26294;
                       d.stringa = r[match[GPS_TXT_FIELD.COD]];
                       o.setDato(d);
                   }

                   if (match[GPS_TXT_FIELD.DESC] >= 0)
                   {
                       d.tipo = 26295;
                       d.stringa = r[match[GPS_TXT_FIELD.DESC]];
                       o.setDato(d);
                   }

                   if (match[GPS_TXT_FIELD.GDOP] >= 0)
                   {
                       d.tipo = 26296;
                       d.stringa = r[match[GPS_TXT_FIELD.GDOP]];
                       o.setDato(d);
                   }

                   if (match[GPS_TXT_FIELD.RMS] >= 0)
                   {
                       d.tipo = 26297;
                       d.stringa = r[match[GPS_TXT_FIELD.RMS]];
                       o.setDato(d);
                   }
                    
                   // A record is added only after all its mapped fields have been set.
                   gGps.addNew(o, null);
                }
            }
        }

        Double ConvToDouble(string str)
        {
            // The text is parsed with the invariant culture (decimal dot: a comma already splits the
            // columns); anything that fails to parse becomes 0.
            double val = 0;
            double.TryParse(str, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out val);
            return val;
        }

        #endregion



        #region -------------------  WinForm code -------------------------------- 
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		Label l_file;
		Button b_file;
		/// <summary>
		/// The designer gives this button DialogResult.OK, so it closes the form with the same
		/// result as a successful import, but without filling Dati or the group.
		/// </summary>
		Button b_cancel;
		Button b_importa;
        CheckBox ck_intestazione;
        GroupBox gb_file;
        GroupBox gb_campi;
        ComboBox cb_ha;
        ComboBox cb_elev;
        ComboBox cb_lat;
        ComboBox cb_descrizione;
        ComboBox cb_codice;
        ComboBox cb_nome;
        ComboBox cb_long;
        Label label7;
        Label label4;
        Label label3;
        Label label2;
        Label label6;
        Label label5;
        Label label1;
        ComboBox cb_rms;
        ComboBox cb_gdop;
        Label label9;
        Label label8;
        Button b_save;
        Label label10;
        Label label11;
        ComboBox cb_formati;
        Button b_elimina;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.l_file = new System.Windows.Forms.Label();
            this.b_file = new System.Windows.Forms.Button();
            this.b_cancel = new System.Windows.Forms.Button();
            this.b_importa = new System.Windows.Forms.Button();
            this.ck_intestazione = new System.Windows.Forms.CheckBox();
            this.gb_file = new System.Windows.Forms.GroupBox();
            this.gb_campi = new System.Windows.Forms.GroupBox();
            this.b_save = new System.Windows.Forms.Button();
            this.cb_rms = new System.Windows.Forms.ComboBox();
            this.cb_gdop = new System.Windows.Forms.ComboBox();
            this.cb_ha = new System.Windows.Forms.ComboBox();
            this.cb_elev = new System.Windows.Forms.ComboBox();
            this.cb_lat = new System.Windows.Forms.ComboBox();
            this.cb_descrizione = new System.Windows.Forms.ComboBox();
            this.cb_codice = new System.Windows.Forms.ComboBox();
            this.cb_nome = new System.Windows.Forms.ComboBox();
            this.cb_long = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_formati = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.b_elimina = new System.Windows.Forms.Button();
            this.gb_file.SuspendLayout();
            this.gb_campi.SuspendLayout();
            this.SuspendLayout();
            // 
            // l_file
            // 
            this.l_file.AutoSize = true;
            this.l_file.Location = new System.Drawing.Point(6, 52);
            this.l_file.Name = "l_file";
            this.l_file.Size = new System.Drawing.Size(20, 13);
            this.l_file.TabIndex = 0;
            this.l_file.Text = "file";
            // 
            // b_file
            // 
            this.b_file.Location = new System.Drawing.Point(189, 15);
            this.b_file.Name = "b_file";
            this.b_file.Size = new System.Drawing.Size(126, 23);
            this.b_file.TabIndex = 1;
            this.b_file.Text = "Seleziona file...";
            this.b_file.UseVisualStyleBackColor = true;
            // 
            // b_cancel
            // 
            this.b_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_cancel.Location = new System.Drawing.Point(201, 473);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(131, 23);
            this.b_cancel.TabIndex = 2;
            this.b_cancel.Text = "Continua senza file";
            this.b_cancel.UseVisualStyleBackColor = true;
            // 
            // b_importa
            // 
            this.b_importa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_importa.Location = new System.Drawing.Point(7, 473);
            this.b_importa.Name = "b_importa";
            this.b_importa.Size = new System.Drawing.Size(120, 23);
            this.b_importa.TabIndex = 2;
            this.b_importa.Text = "Importa";
            this.b_importa.UseVisualStyleBackColor = true;
            // 
            // ck_intestazione
            // 
            this.ck_intestazione.AutoSize = true;
            this.ck_intestazione.Location = new System.Drawing.Point(6, 19);
            this.ck_intestazione.Name = "ck_intestazione";
            this.ck_intestazione.Size = new System.Drawing.Size(165, 17);
            this.ck_intestazione.TabIndex = 3;
            this.ck_intestazione.Text = "La prima riga è di intestazione";
            this.ck_intestazione.UseVisualStyleBackColor = true;
            // 
            // gb_file
            // 
            this.gb_file.Controls.Add(this.ck_intestazione);
            this.gb_file.Controls.Add(this.b_file);
            this.gb_file.Controls.Add(this.l_file);
            this.gb_file.Location = new System.Drawing.Point(8, 63);
            this.gb_file.Name = "gb_file";
            this.gb_file.Size = new System.Drawing.Size(325, 79);
            this.gb_file.TabIndex = 4;
            this.gb_file.TabStop = false;
            this.gb_file.Text = "File";
            // 
            // gb_campi
            // 
            this.gb_campi.Controls.Add(this.b_save);
            this.gb_campi.Controls.Add(this.cb_rms);
            this.gb_campi.Controls.Add(this.cb_gdop);
            this.gb_campi.Controls.Add(this.cb_ha);
            this.gb_campi.Controls.Add(this.cb_elev);
            this.gb_campi.Controls.Add(this.cb_lat);
            this.gb_campi.Controls.Add(this.cb_descrizione);
            this.gb_campi.Controls.Add(this.cb_codice);
            this.gb_campi.Controls.Add(this.cb_nome);
            this.gb_campi.Controls.Add(this.cb_long);
            this.gb_campi.Controls.Add(this.label10);
            this.gb_campi.Controls.Add(this.label9);
            this.gb_campi.Controls.Add(this.label8);
            this.gb_campi.Controls.Add(this.label7);
            this.gb_campi.Controls.Add(this.label4);
            this.gb_campi.Controls.Add(this.label3);
            this.gb_campi.Controls.Add(this.label2);
            this.gb_campi.Controls.Add(this.label6);
            this.gb_campi.Controls.Add(this.label5);
            this.gb_campi.Controls.Add(this.label1);
            this.gb_campi.Location = new System.Drawing.Point(7, 152);
            this.gb_campi.Name = "gb_campi";
            this.gb_campi.Size = new System.Drawing.Size(325, 309);
            this.gb_campi.TabIndex = 5;
            this.gb_campi.TabStop = false;
            this.gb_campi.Text = "Corrispondenza campi";
            // 
            // b_save
            // 
            this.b_save.Location = new System.Drawing.Point(165, 269);
            this.b_save.Name = "b_save";
            this.b_save.Size = new System.Drawing.Size(145, 23);
            this.b_save.TabIndex = 2;
            this.b_save.Text = "Salva formato";
            this.b_save.UseVisualStyleBackColor = true;
            // 
            // cb_rms
            // 
            this.cb_rms.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_rms.FormattingEnabled = true;
            this.cb_rms.Location = new System.Drawing.Point(165, 234);
            this.cb_rms.Name = "cb_rms";
            this.cb_rms.Size = new System.Drawing.Size(145, 21);
            this.cb_rms.TabIndex = 1;
            // 
            // cb_gdop
            // 
            this.cb_gdop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_gdop.FormattingEnabled = true;
            this.cb_gdop.Location = new System.Drawing.Point(165, 207);
            this.cb_gdop.Name = "cb_gdop";
            this.cb_gdop.Size = new System.Drawing.Size(145, 21);
            this.cb_gdop.TabIndex = 1;
            // 
            // cb_ha
            // 
            this.cb_ha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ha.FormattingEnabled = true;
            this.cb_ha.Location = new System.Drawing.Point(165, 181);
            this.cb_ha.Name = "cb_ha";
            this.cb_ha.Size = new System.Drawing.Size(145, 21);
            this.cb_ha.TabIndex = 1;
            // 
            // cb_elev
            // 
            this.cb_elev.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_elev.FormattingEnabled = true;
            this.cb_elev.Location = new System.Drawing.Point(165, 155);
            this.cb_elev.Name = "cb_elev";
            this.cb_elev.Size = new System.Drawing.Size(145, 21);
            this.cb_elev.TabIndex = 1;
            // 
            // cb_lat
            // 
            this.cb_lat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_lat.FormattingEnabled = true;
            this.cb_lat.Location = new System.Drawing.Point(165, 129);
            this.cb_lat.Name = "cb_lat";
            this.cb_lat.Size = new System.Drawing.Size(145, 21);
            this.cb_lat.TabIndex = 1;
            // 
            // cb_descrizione
            // 
            this.cb_descrizione.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_descrizione.FormattingEnabled = true;
            this.cb_descrizione.Location = new System.Drawing.Point(165, 76);
            this.cb_descrizione.Name = "cb_descrizione";
            this.cb_descrizione.Size = new System.Drawing.Size(145, 21);
            this.cb_descrizione.TabIndex = 1;
            // 
            // cb_codice
            // 
            this.cb_codice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_codice.FormattingEnabled = true;
            this.cb_codice.Location = new System.Drawing.Point(165, 51);
            this.cb_codice.Name = "cb_codice";
            this.cb_codice.Size = new System.Drawing.Size(145, 21);
            this.cb_codice.TabIndex = 1;
            // 
            // cb_nome
            // 
            this.cb_nome.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_nome.FormattingEnabled = true;
            this.cb_nome.Location = new System.Drawing.Point(165, 25);
            this.cb_nome.Name = "cb_nome";
            this.cb_nome.Size = new System.Drawing.Size(145, 21);
            this.cb_nome.TabIndex = 1;
            // 
            // cb_long
            // 
            this.cb_long.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_long.FormattingEnabled = true;
            this.cb_long.Location = new System.Drawing.Point(165, 103);
            this.cb_long.Name = "cb_long";
            this.cb_long.Size = new System.Drawing.Size(145, 21);
            this.cb_long.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 274);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(109, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "(*) = Campi obbligatori";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 237);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(31, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "RMS";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 210);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "GDOP";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 184);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Altezza antenna [m] (*)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 158);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Elevazione [m] (*)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 132);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Latitudine [°] (*)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 106);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Longitudine [°] (*)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Descrizione";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Codice";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nome (*)";
            // 
            // cb_formati
            // 
            this.cb_formati.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_formati.FormattingEnabled = true;
            this.cb_formati.Location = new System.Drawing.Point(7, 32);
            this.cb_formati.Name = "cb_formati";
            this.cb_formati.Size = new System.Drawing.Size(215, 21);
            this.cb_formati.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(74, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Formati utente";
            // 
            // b_elimina
            // 
            this.b_elimina.Location = new System.Drawing.Point(228, 32);
            this.b_elimina.Name = "b_elimina";
            this.b_elimina.Size = new System.Drawing.Size(104, 23);
            this.b_elimina.TabIndex = 6;
            this.b_elimina.Text = "Elimina formato";
            this.b_elimina.UseVisualStyleBackColor = true;
            // 
            // FormImportAsciiGPS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 503);
            this.Controls.Add(this.b_elimina);
            this.Controls.Add(this.gb_campi);
            this.Controls.Add(this.gb_file);
            this.Controls.Add(this.b_importa);
            this.Controls.Add(this.b_cancel);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.cb_formati);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormImportAsciiGPS";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Importazione GPS da file di testo";
            this.gb_file.ResumeLayout(false);
            this.gb_file.PerformLayout();
            this.gb_campi.ResumeLayout(false);
            this.gb_campi.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
