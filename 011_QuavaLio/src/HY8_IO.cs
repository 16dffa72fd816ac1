using System;
using System.Globalization;
using System.IO;

namespace QuavaLio
{
	/// <summary>
	/// Classe che si occupa della scrittura e della lettura del file Input/Output HY8
	/// </summary>
	public class HY8_IO
	{
		enum CULVERT_IO_PARAMETER
		{ 
			BROKENCULVERT,
			INLETTYPE, 
			INLETEDGETYPE,
			INLETEDGETYPE71,
			IMPINLETEDGETYPE

		}

		#region ATTRIBUTI PRIVATI

		/// <summary>
		/// Codici del tipo di tombino scatolare a pendenza debole/forte
		/// </summary>
		private const int BOX_MILD_SLOPE = 4;

		private const int BOX_STEEP_SLOPE = 5;

		/// <summary>
		/// Stringa che rappresenta l'eventuale errore nella Lettura/Scrittura del File
		/// </summary>
		private string _error = "";

		/// <summary>
		/// Stringa rappresentante il Percorso HY8 (che condengo nome, formato e cartella)
		/// </summary>
		private string path_hy8 = "";

		/// <summary>
		/// Stringa rappresentante il Percorso HY8 eseguibile
		/// </summary>
		private string hy8_exe = "";

		private StreamWriter sw;

		private StreamReader sr;

		private CulvertHY8 hy8;

		private CulvertHY8 hy8US;

		private DateTime writeTime;

		private System.Diagnostics.Process hy8Process;

		/// <summary>
		/// Raw codes from the last read file. They are kept between keys and decoded together by
		/// SetCulvertFromIOParameters.
		/// </summary>
		private int hy8_brokenCulvert;

		private int hy8_inlettype;

		private int hy8_inletedgetype;

		private int hy8_inletedgetype71;

		private int hy8_impinletedgetype;

		/// <summary>
		/// Inlet X from INVERTDATA, in metres. The break lines use it to turn stations into
		/// distances from the inlet.
		/// </summary>
		private double tempX_IN;

		#endregion

		#region PROPRIETA'

		/// <summary>
		/// Proprietà (pubblica) stringa rappresentante l'Errore
		/// </summary>
		public string Error
		{
			set { _error = value; }
			get { return _error;  }
		}

		/// <summary>
		/// Proprietà path del file hy8.
		/// </summary>
		public string Path_hy8
		{
			get { return path_hy8; }
			set { path_hy8 = value; }
		}

		/// <summary>
		/// Proprietà WriteTime 
		/// </summary>
		public DateTime WriteTime
		{
			get { return writeTime; }
			set { writeTime = value; }
		}

		#endregion

		/// <summary>
		/// Unico Metodo Costruttore della Classe (2 Parametri): il percorso dell'eseguibile HY8 + il Tombino
		/// </summary>
		/// <param name="_hy8_exe"></param>
		/// <param name="_hy8"></param>
		public HY8_IO(string _hy8_exe, CulvertHY8 _hy8)
		{
			hy8 = _hy8;

			hy8_exe = _hy8_exe;

			// The project file is named after the culvert and placed in its HY8 folder, for
			// example FolderHY8\Nome.hy8.
			Path_hy8 = _hy8.FolderHY8 + "\\" + _hy8.Nome + ".hy8";
		}

		/// <summary>
		/// Returns 1 on launch, and also when the path is empty, in which case nothing is started.
		/// Returns 0 with Error set when the start throws.
		/// </summary>
		public int LaunchHY8()
		{
			if (Path_hy8 != "")
			{
				System.Diagnostics.ProcessStartInfo h8;

				try
				{
					//0: oggetto che avvia l'eseguibile hy8.exe
					h8 = new System.Diagnostics.ProcessStartInfo();

					// 2:  percorso da passare all'eseguibile hy8.exe											  
					h8.FileName = hy8_exe;

					// Quoted so that paths with spaces reach the tool as one argument.
					h8.Arguments = "\"" + Path_hy8 + "\"";

					//1: imposto la cartella di lavoro di HY8 (altrimenti ci sono problemi con moltissimi files .txt di scrittura della sessione precedente)
					h8.WorkingDirectory = hy8.FolderHY8;

					//3: impostazione dell'ambiente di lavoro di Hy8
					h8.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

					//4: molto importante per il Windows 7 (per l'accesso ai file della cartella di installazione)
					h8.Verb = "runas";

					//5: lancio il processo!
					hy8Process = System.Diagnostics.Process.Start(h8);
				}
				catch
				{
					_error = "Impossibile avviare l'applicazione HY-8";

					return 0;
				}
			}

			return 1;
		}

		/// <summary>
		/// Valid only after a successful LaunchHY8; before that, hy8Process is null.
		/// </summary>
		public bool isHY8Exited()
		{
			return hy8Process.HasExited;
		}

		/// <summary>
		/// Returns 1 on success and 0 on failure. Error is set only on I/O failures; an empty path
		/// or null culvert returns 0 without a message.
		/// </summary>
		public int WriteHy8()
		{
			if (Path_hy8 == "")
			{
				return 0;
			}

			if (hy8 == null)
			{
				return 0;
			}

			if (!Directory.Exists(hy8.FolderHY8))
			{
				Directory.CreateDirectory(hy8.FolderHY8);
			}

			//lavoro con la copia Unità Internazionali (US!!!!!!!!)
			hy8US = hy8.GetCopyUSunits();

			//1: se il file NON è mai stato letto (come può essere nuovo oppure caricato e mai stato utilizzato nelle verifiche <=> sw = new StreamWriter(path_hy8))
			if (!hy8.IsBeenRed)
			{
				try
				{
					//riapro il file in scrittura in maniera brutale!!!!
					sw = new StreamWriter(Path_hy8);

					if (sw != null)
					{
						//1: scrittura dati generali
						WriteHeaderData();

						//2: scrittura dati generali Attraversamento
						WriteCrossingData();

						//3: scrittura dati generali PseudoTombino (+Footer)
						WriteCulvertDataAndFooter();

						// WriteTime records when this class last wrote the file, so callers can
						// compare it with the file's own timestamp.
						WriteTime = DateTime.Now;

						//5: chiusura stream
						sw.Close();
					}
					else
					{
						_error = "Impossibile scrivere il file!";

						return 0;
					}
				}
				catch (Exception ex)
				{
					_error = ex.Message;

					return 0;
				}
			}
			else
			{
				try
				{
					//a: variabile che conterrà tutto il file ".hy8"
					string str = "";

					//1: leggo file
					sr = new StreamReader(Path_hy8);

					if (sr != null)
					{
						str = sr.ReadToEnd();

						sr.Close();
					}

					//2: riapro il file in scrittura
					sw = new StreamWriter(Path_hy8);

					//3: se è stata effettuata una Scrittura/ Lettura Mista (i dati che non conosciamo li lasciamo così come sono)
					if (sw != null)
					{
						// Only the known keys are rewritten. Every other line is copied as it
						// stands, so unknown settings are preserved.
						if (WriteHY8FileAfterReading(str) == 0)
						{
							//2: scrittura dati generali
							WriteHeaderData();

							//3: scrittura dati generali Attraversamento
							WriteCrossingData();

							//4: scrittura dati generali PseudoTombino (+Footer)
							WriteCulvertDataAndFooter();

							WriteTime = DateTime.Now;
						}

						//5: chiusura stream
						sw.Close();
					}
					else
					{
						_error = "Impossibile scrivere il file!";

						return 0;
					}
				}
				catch (Exception ex)
				{
					_error = ex.Message;

					return 0;
				}
			}

			return 1;
		}

		/// <summary>
		///	Metodo della classe che permette di Leggere i parametri da un file HY8 già esistente
		/// </summary>
		public int ReadHy8()
		{
			//0.1: CONTROLLI

			if (Path_hy8 == "")
			{
				return 0;
			}

			if (hy8 == null)
			{
				return 0;
			}

			//0.2: imposto lo stato dell'oggetto (è stato letto!)
			hy8.IsHY8Custom = false;

			//2: inizializzo start reading
			try
			{
				sr = new StreamReader(Path_hy8);

				if (sr != null)
				{
					//a: variabile che contiene la stringa della riga attualmente letta
					string str = "";

					//b: separatori utilizzati per SPLITTARE la stringa (funzione Split di String)
					char[] separators = { ' ' };

					//2.1: leggo riga per riga (fino a che non giungo alla fine dell'hy8)
					while (!sr.EndOfStream)
					{
						//leggo la riga
						str = sr.ReadLine();

						//3.1:  se START SUBSTRING DI QUESTA RIGA = "DISCHARGERANGE"; !riga indesiderata!
						if (str.StartsWith("DISCHARGERANGE"))
						{
							//(A) : split della stringa scissa su " "
							string[] sSkrControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//Q: (A1): imposto la portata in cmsd
							hy8.Portata = Convert.ToDouble(sSkrControl[2], CultureInfo.InvariantCulture) * CulvertHY8.cfsTOmcs;
						}
						//3.2: START SUBSTRING DI QUESTA RIGA = "TAILWATERTYPE"; !
						else if (str.StartsWith("TAILWATERTYPE"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//(A1): imposto la il tipo di Sezione di valle
							hy8.TWsectionType = Convert.ToInt32(strControl[1]);

							//controllo della validità di utilizzo del software, cioè il t.w. NON deve avere una geometria custom (oggetto generico)
							if (hy8.TWsectionType > 4)
							{
								hy8.IsHY8Custom = true;
							}
						}
						//3.3: START SUBSTRING DI QUESTA RIGA = "CHANNELGEOMETRY"; !
						else if (str.StartsWith("CHANNELGEOMETRY"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//(A1): imposto la larghezza del T.W.

							hy8.TW_W = Convert.ToDouble(strControl[1], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm;

							//(A2): imposto la pendenza sponda del T.W.
							hy8.TW_m = Convert.ToDouble(strControl[2], CultureInfo.InvariantCulture);

							//(A3): imposto la pendenza longitudinale del T.W.
							hy8.TW_slope = Convert.ToDouble(strControl[3], CultureInfo.InvariantCulture);

							//(A4): imposto scabrezza Manning del T.W.
							hy8.TW_Manning = Convert.ToDouble(strControl[4], CultureInfo.InvariantCulture);

							//(A5): imposto quota imbocco del T.W.
							hy8.TW_invert_elev = Convert.ToDouble(strControl[5], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm;
						}
						//3.4: START SUBSTRING DI QUESTA RIGA = "ROADWAYSHAPE"; !
						else if (str.StartsWith("ROADWAYSHAPE"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//(A1): imposto la profilo di valle
							hy8.RW_profilo = Convert.ToInt32(strControl[1]);

							//controllo della validità di utilizzo del software, cioè il t.w. NON deve avere una geometria custom (oggetto generico)
							if (hy8.RW_profilo != 1)
							{
								hy8.IsHY8Custom = true;
							}
						}
						//3.5: START SUBSTRING DI QUESTA RIGA = "ROADWIDTH"; !
						else if (str.StartsWith("ROADWIDTH"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//(A1): imposto la larghezza del ponte
							hy8.RW_W = Convert.ToDouble(strControl[1], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm;
						}
						//3.6: START SUBSTRING DI QUESTA RIGA = "SURFACE"; !
						else if (str.StartsWith("SURFACE"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//(A1): imposto il tipo di superficie della strada
							hy8.RW_Surface = Convert.ToInt32(strControl[1]);
						}
						//3.7: START SUBSTRING DI QUESTA RIGA = "ROADWAYSECDATA"; !
						else if (str.StartsWith("ROADWAYSECDATA"))
						{
							//(A1): imposto la quota trasversale del ponte
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							hy8.RW_quota = Convert.ToDouble(strControl[2], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm;

							//(A2): imposto la profondità del ponte
							str = sr.ReadLine();

							strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							hy8.RW_L = Convert.ToDouble(strControl[0], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm;
						}
						//3.8: START SUBSTRING DI QUESTA RIGA = "NUMCULVERTS"; !
						else if (str.StartsWith("NUMCULVERTS"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							// Only single-culvert files are loaded. The stream is closed here
							// because this return bypasses the close at the end.
							if (Convert.ToInt32(strControl[1]) != 1)
							{
								_error = "Il file contiene la definizione di più tombini!";

								sr.Close();

								return 0;
							}
						}
						//3.9: START SUBSTRING DI QUESTA RIGA = "CULVERTSHAPE"; !
						else if (str.StartsWith("CULVERTSHAPE"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//imposto forma del  tombino
							hy8.Forma = Convert.ToInt32(strControl[1]);

							// Shapes above 2 are outside the two sections handled by the tables.
							if (hy8.Forma > 2)
							{
								hy8.IsHY8Custom = true;
							}
						}
						//3.10: START SUBSTRING DI QUESTA RIGA = "CULVERTMATERIAL"; !
						else if (str.StartsWith("CULVERTMATERIAL"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//imposto materiale del tombino
							hy8.Materiale = Convert.ToInt32(strControl[1]);
						}
						else if (str.StartsWith("BROKENCULVERT"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//imposto il codice broken back del tombino
							hy8_brokenCulvert = Convert.ToInt32(strControl[1]);
						}
						else if (str.StartsWith("INLETTYPE"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//imposto il tipo di imbocco
							hy8_inlettype = Convert.ToInt32(strControl[1]);
						}
						//3.11: START SUBSTRING DI QUESTA RIGA = "INLETEDGETYPE"; !
						else if (str.StartsWith("INLETEDGETYPE") && !str.Contains("71"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//imposto bordo imbocco
							hy8_inletedgetype = Convert.ToInt32(strControl[1]);
						}
						else if (str.StartsWith("INLETEDGETYPE71"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//imposto tipo di imbocco gen pur
							hy8_inletedgetype71 = Convert.ToInt32(strControl[1]);
						}
						else if (str.StartsWith("IMPINLETEDGETYPE"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//imposto tipo di imbocco gen pur
							hy8_impinletedgetype = Convert.ToInt32(strControl[1]);
						}
						//3.12: START SUBSTRING DI QUESTA RIGA = "BARRELDATA"; !
						else if (str.StartsWith("BARRELDATA"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//imposto larghezza J: i tombini rettangolari hanno una b fissa - a meno che SONO INTERNAMENTE COMPOSTI DA PIU DI DUE BARREL
							hy8.W = Convert.ToDouble(strControl[1], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm;

							//imposto altezza
							hy8.D_H = Convert.ToDouble(strControl[2], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm;

							//imposto scabrezza Manning
							hy8.Manning = Convert.ToDouble(strControl[3], CultureInfo.InvariantCulture);
						}
						//3.13: START SUBSTRING DI QUESTA RIGA = "LOWERCULVERTMANNING"; !
						else if (str.StartsWith("LOWERCULVERTMANNING"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							hy8.ManningLower = Convert.ToDouble(strControl[1], CultureInfo.InvariantCulture);
						}
						//3.14: START SUBSTRING DI QUESTA RIGA = "NUMBEROFBARRELS"; !
						else if (str.StartsWith("NUMBEROFBARRELS"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//imposto il numero di barrel
							hy8.Barrels = Convert.ToInt32(strControl[1]);
						}
						//3.15: START SUBSTRING DI QUESTA RIGA = "EMBANKMENTTYPE"; !
						else if (str.StartsWith("EMBANKMENTTYPE"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//controllo il tipo di rilevato
							if (Convert.ToInt32(strControl[1]) != 2)
							{
								hy8.IsHY8Custom = true;
							}
						}
						//3.16: START SUBSTRING DI QUESTA RIGA = "INVERTDATA"; !
						else if (str.StartsWith("INVERTDATA"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							//x di inizio (quindi di fine calcoliamo la lunghezza)
							tempX_IN = Convert.ToDouble(strControl[1], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm;

							//imposto la lunghezza
							hy8.Lunghezza = (Convert.ToDouble(strControl[3], CultureInfo.InvariantCulture) - Convert.ToDouble(strControl[1], CultureInfo.InvariantCulture)) * CulvertHY8.ftTOm;

							//imposto la quota d'imbocco
							hy8.Quota_in = Convert.ToDouble(strControl[2], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm;

							//imposto la quota d'uscita
							hy8.Quota_out = Convert.ToDouble(strControl[4], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm;
						}
						//3.17: START SUBSTRING DI QUESTA RIGA = "BREAK"; !
						else if (str.StartsWith("BREAK"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							// Break stations are stored relative to the culvert inlet. The inlet X
							// comes from INVERTDATA, so that line must come before BREAK in the
							// file; otherwise tempX_IN holds the value left from an earlier read,
							// or zero. Example: inlet at 10 ft and break at 40 ft give 30 ft ×
							// ftTOm.
							hy8.Lunghezza_1_SBB = Convert.ToDouble(strControl[1], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm - tempX_IN;

							hy8.Quota_in_1_SBB = Convert.ToDouble(strControl[2], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm;
						}
						//3.18: START SUBSTRING DI QUESTA RIGA = "UPPERBREAK"; !
						else if (str.StartsWith("UPPERBREAK"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							// Measured from the INVERTDATA inlet X, the same way as BREAK.
							hy8.Lunghezza_1_DBB = Convert.ToDouble(strControl[1], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm - tempX_IN;

							hy8.Quota_in_1_DBB = Convert.ToDouble(strControl[2], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm;
						}
						//3.19: START SUBSTRING DI QUESTA RIGA = "LOWERBREAK"; !
						else if (str.StartsWith("LOWERBREAK"))
						{
							string[] strControl = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);

							// Measured from the INVERTDATA inlet X, the same way as BREAK.
							hy8.Lunghezza_2_DBB = Convert.ToDouble(strControl[1], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm - tempX_IN;

							hy8.Quota_in_2_DBB = Convert.ToDouble(strControl[2], CultureInfo.InvariantCulture) * CulvertHY8.ftTOm;
						}
					}

					// Runs after the whole file is read, because the type and inlet depend on
					// several keys that may appear in any order.
					SetCulvertFromIOParameters();

					//3: imposto lo stato del tombino
					hy8.IsBeenRed = true;

					sr.Close();
				}
				else
				{
					_error = "Impossibile leggere il file!";

					return 0;
				}
			}
			catch (Exception ex)
			{
				_error = ex.Message;

				return 0;
			}

			return 1;
		}

		#region METODI PRIVATI

		/// <summary>
		/// Metodo della classe che permette di scrivere l'HEADER del file HY8 (il primo dato di cui i parametri non possono conoscerci - i 5 parametri che non ci interessano!
		/// </summary>
		private int WriteHeaderData()
		{
			// All three writers return 0 without writing when no stream is open. The section order
			// header, crossing, culvert/footer must be kept.
			if (sw != null)
			{
				sw.WriteLine("HY8PROJECTFILE73");
				sw.WriteLine("UNITS                1");
				sw.WriteLine("WSPOPTION            2");
				sw.WriteLine("EXITLOSSOPTION       0");
				sw.WriteLine("PROJTITLE            " + hy8US.Nome);
				sw.WriteLine("PROJDESIGNER         Nordvale Engineering");
				sw.WriteLine("STARTPROJNOTES");
				sw.WriteLine("ENDPROJNOTES");
				// The date is written as an OLE Automation day number, formatted with the current
				// culture.
				sw.WriteLine("PROJDATE             " + DateTime.Today.ToOADate().ToString()); //data in formato OLE Automation

				return 1;
	   		}

			return 0;
		}

		/// <summary>
		/// Metodo della classe che permette di scrivere le Informazioni generali del Crossing
		/// </summary>
		private int WriteCrossingData()
		{
			if (sw != null)
			{
				sw.WriteLine("NUMCROSSINGS         1");
				sw.WriteLine("STARTCROSSING        CULVERT_C");
				sw.WriteLine("STARTCROSSNOTES");
				// The range is written as 0, design, twice the design. Example: 100 cfs gives
				// "0.000 100 200". The reader takes the middle value back.
				sw.WriteLine("DISCHARGERANGE       0.000 " + hy8US.Portata.ToString(CultureInfo.InvariantCulture) + " " + (hy8US.Portata * 2).ToString(CultureInfo.InvariantCulture));
				sw.WriteLine("DISCHARGEMETHOD      0");
				sw.WriteLine("TAILWATERTYPE        " + hy8US.TWsectionType.ToString());
				sw.WriteLine("CHANNELGEOMETRY      " + hy8US.TW_W.ToString(CultureInfo.InvariantCulture) + " " + hy8US.TW_m.ToString(CultureInfo.InvariantCulture) + " " + hy8US.TW_slope.ToString(CultureInfo.InvariantCulture) + " " + hy8US.TW_Manning.ToString(CultureInfo.InvariantCulture) + " " + hy8US.TW_invert_elev.ToString(CultureInfo.InvariantCulture));

				if(hy8US.TWsectionType == (int)CulvertHY8.CIVIL_TW_SECTION_TYPE_NEW.CIVIL_IRREGULAR)
				{
					sw.WriteLine("IRREGTWCHANNELPTS        3");
					sw.WriteLine("IRREGTWCOORDS            0.000 0.000 0.000");
					sw.WriteLine("                         0.000 0.000 0.000");
					sw.WriteLine("                         0.000 0.000 0.000");
				}
				
				sw.WriteLine("ROADWAYSHAPE         " + hy8US.RW_profilo.ToString());
				sw.WriteLine("ROADWIDTH            " + hy8US.RW_W.ToString(CultureInfo.InvariantCulture));
				sw.WriteLine("SURFACE              " + hy8US.RW_Surface.ToString());
				sw.WriteLine("NUMSTATIONS          2");
				// Two stations: 0 and RW_L, both at the roadway elevation. The reader takes RW_L
				// from the first token of the next line, so that row must stay directly after this
				// one.
				sw.WriteLine("ROADWAYSECDATA       0.000000   " + hy8US.RW_quota.ToString(CultureInfo.InvariantCulture)); //0.000000 0h
				sw.WriteLine("                     " + hy8US.RW_L.ToString(CultureInfo.InvariantCulture) + "   " + hy8US.RW_quota.ToString(CultureInfo.InvariantCulture)); //40.000 0.000000, addirittura con 3 decimali ma poi di fatto mette 6 decimali!!!!!!!!!!!!!!!!!!!!!1
				// Unused station rows padded with zeros. WriteHY8FileAfterReading skips exactly
				// this many rows when it replaces the block.
				sw.WriteLine("                     0.000000   0.000000");
				sw.WriteLine("                     0.000000   0.000000");
				sw.WriteLine("                     0.000000   0.000000");
				sw.WriteLine("                     0.000000   0.000000");
				sw.WriteLine("                     0.000000   0.000000");
				sw.WriteLine("                     0.000000   0.000000");
				sw.WriteLine("                     0.000000   0.000000");
				sw.WriteLine("                     0.000000   0.000000");
				sw.WriteLine("                     0.000000   0.000000");
				sw.WriteLine("                     0.000000   0.000000");
				sw.WriteLine("                     0.000000   0.000000");
				sw.WriteLine("                     0.000000   0.000000");
				sw.WriteLine("                     0.000000   0.000000");

				return 1;
			}

			return 0;
		}

		/// <summary>
		/// Metodo della classe che permette di scrivere le informazioni del tombino con il Footer
		/// </summary>
		private int WriteCulvertDataAndFooter()
		{
			if (sw != null)
			{
				sw.WriteLine("NUMCULVERTS          1");
				sw.WriteLine("STARTCULVERT         CULVERT_P");
				sw.WriteLine("CULVERTSHAPE         " + hy8US.Forma.ToString());
				sw.WriteLine("CULVERTMATERIAL      " + hy8US.Materiale.ToString());
				sw.WriteLine("LOWERCULVERTMATERIAL 1");

				//3: tipi di culvert ed inlet
				sw.WriteLine("BROKENCULVERT        " + GetCulvertIOParameter(CULVERT_IO_PARAMETER.BROKENCULVERT));
				sw.WriteLine("INLETTYPE            " + GetCulvertIOParameter(CULVERT_IO_PARAMETER.INLETTYPE));
				sw.WriteLine("INLETEDGETYPE        " + GetCulvertIOParameter(CULVERT_IO_PARAMETER.INLETEDGETYPE));
				sw.WriteLine("INLETEDGETYPE71      " + GetCulvertIOParameter(CULVERT_IO_PARAMETER.INLETEDGETYPE71));
				sw.WriteLine("IMPINLETEDGETYPE     " + GetCulvertIOParameter(CULVERT_IO_PARAMETER.IMPINLETEDGETYPE));

				if (hy8US.Forma == 1)
				{
					// A circular section has no separate width, so the diameter is written as both
					// span and rise. The Manning value is written twice.
					sw.WriteLine("BARRELDATA           " + hy8US.D_H.ToString(CultureInfo.InvariantCulture) + " " + hy8US.D_H.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Manning.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Manning.ToString(CultureInfo.InvariantCulture));
				}
				else
				{
					sw.WriteLine("BARRELDATA           " + hy8US.W.ToString(CultureInfo.InvariantCulture) + " " + hy8US.D_H.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Manning.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Manning.ToString(CultureInfo.InvariantCulture));
				}

				// The lower Manning line is written only for broken-back culverts. The reader
				// treats its absence by leaving ManningLower unchanged.
				if (hy8US.isSingleBB() || hy8US.isDoubleBB())
				{
					sw.WriteLine("LOWERCULVERTMANNING  " + hy8US.ManningLower.ToString(CultureInfo.InvariantCulture));
				}

				sw.WriteLine("NUMBEROFBARRELS      " + hy8US.Barrels.ToString());
				sw.WriteLine("EMBANKMENTTYPE       2");
				sw.WriteLine("EMBANKDATA           0.000000   0.000000   0.000000   0.000000   0.000000   0.000000");
				// The inlet is written at station 0, so the outlet X equals the length, and BREAK
				// stations equal distances from the inlet when read back.
				sw.WriteLine("INVERTDATA           0.000 " + hy8US.Quota_in.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Lunghezza.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Quota_out.ToString(CultureInfo.InvariantCulture)); //x di partenza - x/y finale in asse articolo

				//Se è un tombino con singhe comignoli
				if (hy8US.isSingleBB())
				{
					sw.WriteLine("BREAK                " + hy8US.Lunghezza_1_SBB.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Quota_in_1_SBB.ToString(CultureInfo.InvariantCulture));
				}
				//Se è un tombino con doppi comignoli
				else if(hy8US.isDoubleBB())
				{
					sw.WriteLine("UPPERBREAK           " + hy8US.Lunghezza_1_DBB.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Quota_in_1_DBB.ToString(CultureInfo.InvariantCulture));
					sw.WriteLine("LOWERBREAK           " + hy8US.Lunghezza_2_DBB.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Quota_in_2_DBB.ToString(CultureInfo.InvariantCulture));
				}

				// The culvert is placed at mid-length of the roadway crest. Example: RW_L 80 ft
				// gives station 40.
				sw.WriteLine("ROADCULVSTATION      " + (hy8US.RW_L / 2).ToString(CultureInfo.InvariantCulture));
				sw.WriteLine("BARRELSPACING        1.6");

				sw.WriteLine("ENDCULVERT CULVERT_P");
                
				sw.WriteLine("ENDCROSSING CULVERT_C");
				sw.WriteLine("ENDPROJECTFILE");

				return 1;
			}

			return 0;
		}

		/// <summary>
		/// Metodo che riscrive il file HY8 letto, aggiornando i dati noti e lasciando invariati gli altri
		/// </summary>
		/// <param name="hy8_red"></param>
		private int WriteHY8FileAfterReading(string hy8_red)
		{
			//0: ATTRIBUTI DI LAVORO
			string[] strSep = { "\r\n", "\n" };

			//1: suddivido la matrice per tutti le snippet del codice scritte su una riga
			string[] strRead = hy8_red.Split(strSep, StringSplitOptions.RemoveEmptyEntries);

			//3: lavoro per tutta la lunghezza della matrice
			for (int i = 0; i < strRead.Length; i++)
			{
				// a: stringa del codici attuale...
				string str = strRead[i];

				// b: controllo il codice: se è lo start di questo codice....

				//3.4: START SUBSTRING DI QUESTA RIGA = "PROJTITLE"; !
				if (str.StartsWith("PROJTITLE"))
				{
					sw.WriteLine("PROJTITLE            " + hy8US.Nome);
	        	}
				//3.2: START SUBSTRING DI QUESTA RIGA = "PROJDATE"; !
				else if (str.StartsWith("PROJDATE"))
				{
					sw.WriteLine("PROJDATE             " + DateTime.Today.ToOADate().ToString()); //data in formato OLE Automation
				}
				//3.4: START SUBSTRING DI QUESTA RIGA = "DISCHARGERANGE"; !
				else if (str.StartsWith("DISCHARGERANGE"))
				{
					sw.WriteLine("DISCHARGERANGE       0.000 " + hy8US.Portata.ToString(CultureInfo.InvariantCulture) + " " + (hy8US.Portata * 2).ToString(CultureInfo.InvariantCulture));
				}
				//3.5: START SUBSTRING DI QUESTA RIGA = "DISCHARGEMETHOD"; !
				else if (str.StartsWith("DISCHARGEMETHOD"))
				{
					sw.WriteLine("DISCHARGEMETHOD      0");
				}
				//3.6: START SUBSTRING DI QUESTA RIGA = "TAILWATERTYPE"; !
				else if (str.StartsWith("TAILWATERTYPE"))
				{
					sw.WriteLine("TAILWATERTYPE        " + hy8US.TWsectionType.ToString());
				}
				//3.7: START SUBSTRING DI QUESTA RIGA = "CHANNELGEOMETRY"; !
				else if (str.StartsWith("CHANNELGEOMETRY"))
				{
					sw.WriteLine("CHANNELGEOMETRY      " + hy8US.TW_W.ToString(CultureInfo.InvariantCulture) + " " + hy8US.TW_m.ToString(CultureInfo.InvariantCulture) + " " + hy8US.TW_slope.ToString(CultureInfo.InvariantCulture) + " " + hy8US.TW_Manning.ToString(CultureInfo.InvariantCulture) + " " + hy8US.TW_invert_elev.ToString(CultureInfo.InvariantCulture));
				}
				//3.8: START SUBSTRING DI QUESTA RIGA = "ROADWAYSHAPE"; !
				else if (str.StartsWith("ROADWAYSHAPE"))
				{
					sw.WriteLine("ROADWAYSHAPE         " + hy8US.RW_profilo.ToString());
	         	}
				//3.9: START SUBSTRING DI QUESTA RIGA = "ROADWIDTH"; !
				else if (str.StartsWith("ROADWIDTH"))
				{
					sw.WriteLine("ROADWIDTH            " + hy8US.RW_W.ToString(CultureInfo.InvariantCulture));
				}
				//3.10: START SUBSTRING DI QUESTA RIGA = "SURFACE"; !
				else if (str.StartsWith("SURFACE"))
				{
					sw.WriteLine("SURFACE              " + hy8US.RW_Surface.ToString());
				}
				//3.11: START SUBSTRING DI QUESTA RIGA = "NUMSTATIONS"; !
				else if (str.StartsWith("NUMSTATIONS"))
				{
					sw.WriteLine("NUMSTATIONS          2");
				}
				//3.12: START SUBSTRING DI QUESTA RIGA = "ROADWAYSECDATA"; !
				else if (str.StartsWith("ROADWAYSECDATA"))
				{
					sw.WriteLine("ROADWAYSECDATA       0.000000   " + hy8US.RW_quota.ToString(CultureInfo.InvariantCulture)); //0.000000 0h
					sw.WriteLine("                     " + hy8US.RW_L.ToString(CultureInfo.InvariantCulture) + "   " + hy8US.RW_quota.ToString(CultureInfo.InvariantCulture)); //40.000 0.000000, addirittura con 3 decimali ma poi di fatto mette 6 decimali!!!!!!!!!!!!!!!!!!!!!1
					sw.WriteLine("                     0.000000   0.000000");
					sw.WriteLine("                     0.000000   0.000000");
					sw.WriteLine("                     0.000000   0.000000");
					sw.WriteLine("                     0.000000   0.000000");
					sw.WriteLine("                     0.000000   0.000000");
					sw.WriteLine("                     0.000000   0.000000");
					sw.WriteLine("                     0.000000   0.000000");
					sw.WriteLine("                     0.000000   0.000000");
					sw.WriteLine("                     0.000000   0.000000");
					sw.WriteLine("                     0.000000   0.000000");
					sw.WriteLine("                     0.000000   0.000000");
					sw.WriteLine("                     0.000000   0.000000");
					sw.WriteLine("                     0.000000   0.000000");

					// Together with the loop's own increment, this skips the 15 continuation rows
					// that follow ROADWAYSECDATA in the read file. Those rows are replaced by the
					// 15 written above, so the count here must match the number of rows written.
					i += 14;
				}
				//3.8: START SUBSTRING DI QUESTA RIGA = "NUMCULVERTS"; !
				else if (str.StartsWith("NUMCULVERTS"))
				{
					sw.WriteLine("NUMCULVERTS          1");
				}
				//3.9: START SUBSTRING DI QUESTA RIGA = "CULVERTSHAPE"; !
				else if (str.StartsWith("CULVERTSHAPE"))
				{
					sw.WriteLine("CULVERTSHAPE         " + hy8US.Forma.ToString());
				}
				//3.10: START SUBSTRING DI QUESTA RIGA = "CULVERTMATERIAL"; !
				else if (str.StartsWith("CULVERTMATERIAL"))
				{
					sw.WriteLine("CULVERTMATERIAL      " + hy8US.Materiale.ToString());
				}
				else if (str.StartsWith("BROKENCULVERT"))
				{
					sw.WriteLine("BROKENCULVERT        " + GetCulvertIOParameter(CULVERT_IO_PARAMETER.BROKENCULVERT));
				}
				else if (str.StartsWith("INLETTYPE"))
				{
					sw.WriteLine("INLETTYPE            " + GetCulvertIOParameter(CULVERT_IO_PARAMETER.INLETTYPE));
				}
				//3.11: START SUBSTRING DI QUESTA RIGA = "INLETEDGETYPE"; !
				else if (str.StartsWith("INLETEDGETYPE") && !str.Contains("71"))
				{
					sw.WriteLine("INLETEDGETYPE        " + GetCulvertIOParameter(CULVERT_IO_PARAMETER.INLETEDGETYPE));
				}
				else if (str.StartsWith("INLETEDGETYPE71"))
				{
					sw.WriteLine("INLETEDGETYPE71      " + GetCulvertIOParameter(CULVERT_IO_PARAMETER.INLETEDGETYPE71));
				}
				else if (str.StartsWith("IMPINLETEDGETYPE"))
				{
					sw.WriteLine("IMPINLETEDGETYPE     " + GetCulvertIOParameter(CULVERT_IO_PARAMETER.IMPINLETEDGETYPE));
				}
				//3.12: START SUBSTRING DI QUESTA RIGA = "BARRELDATA"; !
				else if (str.StartsWith("BARRELDATA"))
				{
					if (hy8US.Forma == 1)
					{
						sw.WriteLine("BARRELDATA           " + hy8US.D_H.ToString(CultureInfo.InvariantCulture) + " " + hy8US.D_H.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Manning.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Manning.ToString(CultureInfo.InvariantCulture));
					}
					else
					{
						sw.WriteLine("BARRELDATA           " + hy8US.W.ToString(CultureInfo.InvariantCulture) + " " + hy8US.D_H.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Manning.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Manning.ToString(CultureInfo.InvariantCulture));
					}
					if ((hy8US.isSingleBB() || hy8US.isDoubleBB()) && !Array.Exists(strRead, s => s.StartsWith("LOWERCULVERTMANNING")))
					{
						sw.WriteLine("LOWERCULVERTMANNING  " + hy8US.ManningLower.ToString(CultureInfo.InvariantCulture));
					}
				}
				//3.13: START SUBSTRING DI QUESTA RIGA = "LOWERCULVERTMANNING"; !
				else if (str.StartsWith("LOWERCULVERTMANNING"))
				{
					// If the culvert is no longer broken-back, the old line is dropped rather than
					// copied.
					if (hy8US.isSingleBB() || hy8US.isDoubleBB())
					{
						sw.WriteLine("LOWERCULVERTMANNING  " + hy8US.ManningLower.ToString(CultureInfo.InvariantCulture));
					}
				}
				//3.14: START SUBSTRING DI QUESTA RIGA = "NUMBEROFBARRELS;"; !
				else if (str.StartsWith("NUMBEROFBARRELS"))
				{
					sw.WriteLine("NUMBEROFBARRELS      " + hy8US.Barrels.ToString());
				}
				//3.16: START SUBSTRING DI QUESTA RIGA = "INVERTDATA"; !
				else if (str.StartsWith("INVERTDATA"))
				{
					sw.WriteLine("INVERTDATA           0.000 " + hy8US.Quota_in.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Lunghezza.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Quota_out.ToString(CultureInfo.InvariantCulture));
					if (hy8US.isSingleBB() && !Array.Exists(strRead, s => s.StartsWith("BREAK")))
					{
						sw.WriteLine("BREAK                " + hy8US.Lunghezza_1_SBB.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Quota_in_1_SBB.ToString(CultureInfo.InvariantCulture));
					}
					else if (hy8US.isDoubleBB() && !Array.Exists(strRead, s => s.StartsWith("UPPERBREAK") || s.StartsWith("LOWERBREAK")))
					{
						sw.WriteLine("UPPERBREAK           " + hy8US.Lunghezza_1_DBB.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Quota_in_1_DBB.ToString(CultureInfo.InvariantCulture));
						sw.WriteLine("LOWERBREAK           " + hy8US.Lunghezza_2_DBB.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Quota_in_2_DBB.ToString(CultureInfo.InvariantCulture));
					}
				}
				//3.17: START SUBSTRING DI QUESTA RIGA = "BREAK"; !
				else if (str.StartsWith("BREAK"))
				{
					// BREAK, UPPERBREAK and LOWERBREAK are each kept only while the culvert still
					// has the matching broken-back kind.
					if(hy8US.isSingleBB())
					{
						sw.WriteLine("BREAK                " + hy8US.Lunghezza_1_SBB.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Quota_in_1_SBB.ToString(CultureInfo.InvariantCulture));
					}
				}
				//3.18: START SUBSTRING DI QUESTA RIGA = "UPPERBREAK"; !
				else if (str.StartsWith("UPPERBREAK"))
				{
					if (hy8US.isDoubleBB())
					{
						sw.WriteLine("UPPERBREAK           " + hy8US.Lunghezza_1_DBB.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Quota_in_1_DBB.ToString(CultureInfo.InvariantCulture));
					}
				}
				//3.19: START SUBSTRING DI QUESTA RIGA = "LOWERBREAK"; !
				else if (str.StartsWith("LOWERBREAK"))
				{
					if (hy8US.isDoubleBB())
					{
						sw.WriteLine("LOWERBREAK           " + hy8US.Lunghezza_2_DBB.ToString(CultureInfo.InvariantCulture) + " " + hy8US.Quota_in_2_DBB.ToString(CultureInfo.InvariantCulture));
					}
				}
				//3.13: caso in cui una riga non rientra nelle righe che noi possiamo conoscere (che devono rimanere sempre fisse!!!!)
				else
				{
					sw.WriteLine(str);
				}
			}

			return 1;
		}

		/// <summary>
		/// Maps the culvert shape and material to the type-specific table. Every key's value
		/// depends on Forma, Materiale, Type and InletType of the US copy, so hy8US must be set
		/// before calling.
		/// </summary>
		private string GetCulvertIOParameter(CULVERT_IO_PARAMETER par) // hy8US.Type, hy8US.Materiale
		{
			switch (hy8US.Forma)
			{
				//1: HORIZONTAL_ELLIPSE
				case (int)CulvertHY8.CIVIL_CROSS_SECTION.HORIZONTAL_ELLIPSE:

					switch (hy8US.Materiale)
					{
						//1.1: CONCRETE2 
						case (int)CulvertHY8.CIVIL_CULVERT_MATERIAL_NEW.CONCRETE2:

							return GetCulvertIO_CIRCULAR_CONCRETE(par);
							
						//1.2: CORRUGATED_STEEL
						case (int)CulvertHY8.CIVIL_CULVERT_MATERIAL_NEW.ALUMINIUM:
						case (int)CulvertHY8.CIVIL_CULVERT_MATERIAL_NEW.CORRUGATED_STEEL:

                            return GetCulvertIO_CIRCULAR_STEEL_AL(par);
							
                        //1.4: PVC
                        case (int)CulvertHY8.CIVIL_CULVERT_MATERIAL_NEW.PVC:

                            return GetCulvertIO_CIRCULAR_PVC(par);
							
                        //1.5: CORRUGATED HDPE            
                        case (int)CulvertHY8.CIVIL_CULVERT_MATERIAL_NEW.CORRUGATED_HDPE:
                        case (int)CulvertHY8.CIVIL_CULVERT_MATERIAL_NEW.POLYETHYLENE:

                            return GetCulvertIO_CIRCULAR_HDPE_PE(par);
					}

					break;

				//2: BOX
				case (int)CulvertHY8.CIVIL_CROSS_SECTION.BOX:

					return GetCulvertIO_RECT_BOX_CONCRETE(par);
			}

			// For a shape other than horizontal ellipse or box, or an unmatched material, the
			// method returns null, and the key line is written with no value.
			return null;
		}

		private string GetCulvertIO_CIRCULAR_CONCRETE(CULVERT_IO_PARAMETER par)
		{
			//CATEGORIA 1
			if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Unsubmerged ||
				hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Mild_slope ||
				hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Steep_slope)
			{
				if (par == CULVERT_IO_PARAMETER.BROKENCULVERT)
				{
					if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Unsubmerged)
					{
						return "0";
					}
					else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Mild_slope)
					{
						return "1";
					}
					else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Steep_slope)
					{
						return "2";
					}
				}
				else if (par == CULVERT_IO_PARAMETER.INLETTYPE)
				{
					return "1";
				}
				else if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
				{
					return "1";
				}
				else
				{
					switch(hy8US.InletType)
					{
						//1
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.SCREWED_OR_WALL:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "3";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "0";
							}
							break;

						//2
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.PROJECTING:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "4";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "1";
							}
							break;
						//3
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.MITERED:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "5";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "2";
							}
							break;
						//4
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.THIN_EDGE:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "6";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "3";
							}
							break;
						//5
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.INWARD_PROJECTING:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "7";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "4";
							}
							break;
						//6
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.BEVELED_OR_GRADUAL:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "0";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "5";
							}
							break;
					}
				}
			}
			//CATEGORIA 2
			else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_HW ||
					 hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_TW ||
					 hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Inlet_control)
			{
				if (par == CULVERT_IO_PARAMETER.BROKENCULVERT)
				{
					return "0";
				}
				else if (par == CULVERT_IO_PARAMETER.INLETTYPE)
				{
					if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Inlet_control)
					{
						return "2";
					}
					else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_HW)
					{
						return "3";
					}
					else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_TW)
					{
						return "4";
					}
				}
				else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
				{
					return "3";
				}
				else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
				{
					return "0";
				}
				else
				{
					switch (hy8US.InletType)
					{
						//1
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.SCREWED_OR_WALL:

							if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
							{
								return "1";
							}
							break;

						//2
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.PROJECTING:

							if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
							{
								return "2";
							}
							break;
						//3
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.MITERED:

							if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
							{
								return "3";
							}
							break;
						//4
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.THIN_EDGE:

							if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
							{
								return "4";
							}
							break;
					}
				}
			}

			// Combinations not matched above reach this literal text, which is then written into
			// the file as the parameter value.
			return "Errore";
		}

		private string GetCulvertIO_CIRCULAR_STEEL_AL(CULVERT_IO_PARAMETER par)
		{
			//CATEGORIA 1
			if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Unsubmerged ||
				hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Mild_slope ||
				hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Steep_slope)
			{
				if (par == CULVERT_IO_PARAMETER.BROKENCULVERT)
				{
					if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Unsubmerged)
					{
						return "0";
					}
					else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Mild_slope)
					{
						return "1";
					}
					else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Steep_slope)
					{
						return "2";
					}
				}
				else if (par == CULVERT_IO_PARAMETER.INLETTYPE)
				{
					return "1";
				}
				else if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
				{
					return "1";
				}
				else
				{
					switch (hy8US.InletType)
					{
						//1
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.SCREWED_OR_WALL:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "1";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "0";
							}
							break;

						//2
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.PROJECTING:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "2";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "1";
							}
							break;
						//3
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.MITERED:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "3";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "2";
							}
							break;
						//4
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.THIN_EDGE:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "6";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "3";
							}
							break;
						//5
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.INWARD_PROJECTING:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "7";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "4";
							}
							break;
					}
				}
			}
			//CATEGORIA 2
			else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_HW ||
					 hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_TW ||
					 hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Inlet_control)
			{
				if (par == CULVERT_IO_PARAMETER.BROKENCULVERT)
				{
					return "0";
				}
				else if (par == CULVERT_IO_PARAMETER.INLETTYPE)
				{
					if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Inlet_control)
					{
						return "2";
					}
					else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_HW)
					{
						return "3";
					}
					else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_TW)
					{
						return "4";
					}
				}
				else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
				{
					return "0";
				}
				else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
				{
					return "0";
				}
				else
				{
					switch (hy8US.InletType)
					{
						//1
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.SCREWED_OR_WALL:

							if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
							{
								return "1";
							}
							break;

						//2
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.PROJECTING:

							if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
							{
								return "2";
							}
							break;
						//3
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.MITERED:

							if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
							{
								return "3";
							}
							break;
						//4
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.THIN_EDGE:

							if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
							{
								return "4";
							}
							break;
					}
				}
			}

			return "Errore";
		}

		private string GetCulvertIO_CIRCULAR_PVC(CULVERT_IO_PARAMETER par)
		{
			//CATEGORIA 1
			if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Unsubmerged ||
				hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Mild_slope ||
				hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Steep_slope)
			{
				if (par == CULVERT_IO_PARAMETER.BROKENCULVERT)
				{
					if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Unsubmerged)
					{
						return "0";
					}
					else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Mild_slope)
					{
						return "1";
					}
					else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Steep_slope)
					{
						return "2";
					}
				}
				else if (par == CULVERT_IO_PARAMETER.INLETTYPE)
				{
					return "1";
				}
				else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
				{
					return "0";
				}
				else if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
				{
					return "1";
				}
				else
				{
					switch (hy8US.InletType)
					{
						//1
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.SCREWED_OR_WALL:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "0";
							}
							break;

						//2
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.PROJECTING:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "1";
							}
							break;
						//3
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.MITERED:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "2";
							}
							break;
						//4
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.THIN_EDGE:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "3";
							}
							break;
					}
				}
			}

			return "Errore";
		}

		private string GetCulvertIO_CIRCULAR_HDPE_PE(CULVERT_IO_PARAMETER par)
		{
			//CATEGORIA 1
			if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Unsubmerged ||
				hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Mild_slope ||
				hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Steep_slope)
			{
				if (par == CULVERT_IO_PARAMETER.BROKENCULVERT)
				{
					if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Unsubmerged)
					{
						return "0";
					}
					else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Mild_slope)
					{
						return "1";
					}
					else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Steep_slope)
					{
						return "2";
					}
				}
				else if (par == CULVERT_IO_PARAMETER.INLETTYPE)
				{
					return "1";
				}
				else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
				{
					return "0";
				}
				else if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
				{
					return "1";
				}
				else
				{
					switch (hy8US.InletType)
					{
						//1
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.SCREWED_OR_WALL:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "0";
							}
							break;

						//2
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.PROJECTING:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "1";
							}
							break;
						//3
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.MITERED:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "2";
							}
							break;
						//4
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.THIN_EDGE:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "3";
							}
							break;
						//5
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.INWARD_PROJECTING:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "4";
							}
							break;
					}
				}
			}

			return "Errore";
		}

		private string GetCulvertIO_RECT_BOX_CONCRETE(CULVERT_IO_PARAMETER par)
		{
			//CATEGORIA 1
			if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Unsubmerged ||
				hy8US.Type == BOX_MILD_SLOPE ||
				hy8US.Type == BOX_STEEP_SLOPE)
			{
				if (par == CULVERT_IO_PARAMETER.BROKENCULVERT)
				{
					if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Unsubmerged)
					{
						return "0";
					}
					else if (hy8US.Type == BOX_MILD_SLOPE)
					{
						return "1";
					}
					else if (hy8US.Type == BOX_STEEP_SLOPE)
					{
						return "2";
					}
				}
				else if (par == CULVERT_IO_PARAMETER.INLETTYPE)
				{
					return "1";
				}
				else if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
				{
					return "1";
				}
				else
				{
					switch (hy8US.InletType)
					{
						//1
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.SCREWED_OR_WALL:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "1";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "0";
							}
							break;

						//2
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.PROJECTING:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "2";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "1";
							}
							break;
						//3
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.MITERED:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "3";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "2";
							}
							break;
						//4
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.THIN_EDGE:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "4";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "3";
							}
							break;
						//5
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.INWARD_PROJECTING:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "5";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "4";
							}
							break;
						//6
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.ORIFICE_T1:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "6";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "5";
							}
							break;
						//7
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.ORIFICE_T2:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "7";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "6";
							}
							break;
						//8
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.BULLNOSED_OR_TAPERED:

							if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
							{
								return "8";
							}
							else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
							{
								return "7";
							}
							break;
					}
				}
			}
			//CATEGORIA 2
			else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_HW ||
					 hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Inlet_control)
			{
				if (par == CULVERT_IO_PARAMETER.BROKENCULVERT)
				{
					return "0";
				}
				else if (par == CULVERT_IO_PARAMETER.INLETTYPE)
				{
					if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Inlet_control)
					{
						return "2";
					}
					else if (hy8US.Type == (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_HW)
					{
						return "3";
					}
				}
				else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE)
				{
					return "1";
				}
				else if (par == CULVERT_IO_PARAMETER.INLETEDGETYPE71)
				{
					return "0";
				}
				else
				{
					switch (hy8US.InletType)
					{
						//1
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.SCREWED_OR_WALL:

							if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
							{
								return "1";
							}
							break;

						//2
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.PROJECTING:

							if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
							{
								return "2";
							}
							break;
						//3
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.MITERED:

							if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
							{
								return "3";
							}
							break;
						//4
						case (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.THIN_EDGE:

							if (par == CULVERT_IO_PARAMETER.IMPINLETEDGETYPE)
							{
								return "4";
							}
							break;
					}
				}
			}

			return "Errore";
		}

		private void SetCulvertFromIOParameters()
		{
			//CASO 1 CHE ABBIA LETTO UN FILE CUSTOM
			if (hy8.IsHY8Custom)
			{
				return;
			}

			//CASO 2 CHE HA UNA GEOMETRIA O UN MATERIALE ILLEGALE
			if (hy8.Forma == (int)CulvertHY8.CIVIL_CROSS_SECTION.HORIZONTAL_ELLIPSE)
			{
				if (hy8.Materiale == (int)CulvertHY8.CIVIL_CULVERT_MATERIAL_NEW.CONCRETE2)
				{
					// INLETTYPE 1 marks the category-1 types, as the writer's tables emit. Any
					// other value is decoded as a control type.
					if (hy8_inlettype == 1)
					{
						//a: tipo di tombino
						if (hy8_brokenCulvert == 0)
						{
							hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Unsubmerged;
						}
						else if (hy8_brokenCulvert == 1)
						{
							hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Mild_slope;
						}
						else if (hy8_brokenCulvert == 2)
						{
							hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Steep_slope;
						}

						//b: Tipo di imbocco

						if (hy8_inletedgetype == 3)
						{
							hy8.InletType = (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.SCREWED_OR_WALL;
						}
						else if (hy8_inletedgetype == 4)
						{
							hy8.InletType = (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.PROJECTING;
						}
						else if (hy8_inletedgetype == 5)
						{
							hy8.InletType = (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.MITERED;
						}
						else if (hy8_inletedgetype == 6)
						{
							hy8.InletType = (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.THIN_EDGE;
						}
						else if (hy8_inletedgetype == 7)
						{
							hy8.InletType = (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.INWARD_PROJECTING;
						}
						else if (hy8_inletedgetype == 0)
						{
							hy8.InletType = (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.BEVELED_OR_GRADUAL;
						}
					}
					else
					{
						//a: tipo di tombino
						if (hy8_inlettype == 2)
						{
							//Inlet control
							hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Inlet_control;
						}
						else if (hy8_inlettype == 3)
						{
							//Outlet control (HW)
							hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_HW;
						}
						else if (hy8_inlettype == 4)
						{
							//Outlet control (TW)
							hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_TW;
						}

						//b: Tipo di imbocco
						hy8.InletType = hy8_impinletedgetype;
							
					}

					return;
	      		}
				else if (hy8.Materiale == (int)CulvertHY8.CIVIL_CULVERT_MATERIAL_NEW.ALUMINIUM || hy8.Materiale == (int)CulvertHY8.CIVIL_CULVERT_MATERIAL_NEW.CORRUGATED_STEEL)
				{
					if (hy8_inlettype == 1)
					{
						//a: tipo di tombino
						if (hy8_brokenCulvert == 0)
						{
							hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Unsubmerged;
						}
						else if (hy8_brokenCulvert == 1)
						{
							hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Mild_slope;
						}
						else if (hy8_brokenCulvert == 2)
						{
							hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Steep_slope;
						}

						//b: Tipo di imbocco
						if (hy8_inletedgetype == 1)
						{
							hy8.InletType = (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.SCREWED_OR_WALL;
						}
						else if (hy8_inletedgetype == 2)
						{
							hy8.InletType = (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.PROJECTING;
						}
						else if (hy8_inletedgetype == 3)
						{
							hy8.InletType = (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.MITERED;
						}
						else if (hy8_inletedgetype == 6)
						{
							hy8.InletType = (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.THIN_EDGE;
						}
						else if (hy8_inletedgetype == 7)
						{
							hy8.InletType = (int)CulvertHY8.CIVIL_CULVERT_INLET_TYPE.INWARD_PROJECTING;
						}
					}
					else
					{
						//a: tipo di tombino
						if (hy8_inlettype == 2)
						{
							//Inlet control
							hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Inlet_control;
						}
						else if (hy8_inlettype == 3)
						{
							//Outlet control (HW)
							hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_HW;
						}
						else if (hy8_inlettype == 4)
						{
							//Outlet control (TW)
							hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_TW;
						}

						//b: Tipo di imbocco
						hy8.InletType = hy8_impinletedgetype;
					}

					return;
				}
				else if (hy8.Materiale == (int)CulvertHY8.CIVIL_CULVERT_MATERIAL_NEW.PVC ||
						 hy8.Materiale == (int)CulvertHY8.CIVIL_CULVERT_MATERIAL_NEW.CORRUGATED_HDPE ||
						 hy8.Materiale == (int)CulvertHY8.CIVIL_CULVERT_MATERIAL_NEW.POLYETHYLENE)
				{
					if (hy8_brokenCulvert == 0)
					{
						hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Unsubmerged;
					}
					else if (hy8_brokenCulvert == 1)
					{
						hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Mild_slope;
					}
					else if (hy8_brokenCulvert == 2)
					{
						hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Steep_slope;
					}

					// Inverse of the writer's plastic mapping, where SCREWED_OR_WALL is written as
					// 0, PROJECTING as 1, and so on. Example: a file value of 0 gives inlet code
					// 1.
					hy8.InletType = hy8_inletedgetype71 + 1;

					return;
				}
			}
			else if (hy8.Forma == (int)CulvertHY8.CIVIL_CROSS_SECTION.BOX)
			{
				if (hy8_inlettype == 1)
				{
					//a: tipo di tombino
					if (hy8_brokenCulvert == 0)
					{
						hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Unsubmerged;
					}
					else if (hy8_brokenCulvert == 1)
					{
						// Box culverts use the local codes 4 and 5 for mild and steep slope, not
						// the enum members used by circular sections. The writer tests the same
						// constants.
						hy8.Type = BOX_MILD_SLOPE;
					}
					else if (hy8_brokenCulvert == 2)
					{
						hy8.Type = BOX_STEEP_SLOPE;
					}

					//b: Tipo di imbocco
					hy8.InletType = hy8_inletedgetype;					
				}
				else
				{
					//a: tipo di tombino
					if (hy8_inlettype == 2)
					{
						//Inlet control
						hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Inlet_control;
					}
					else if (hy8_inlettype == 3)
					{
						//Outlet control (HW)
						hy8.Type = (int)CulvertHY8.CIVIL_CULVERT_TYPE.Outlet_control_HW;
					}

					//b: Tipo di imbocco
					hy8.InletType = hy8_impinletedgetype;
				}
			}
		}

		#endregion
	}
}
