/*
 * Indexes a folder tree of sign drawings and answers lookups on it. The constructor derives one
 * subfolder path per sign family from the root, which must end with a backslash because paths are
 * joined by plain concatenation. Load must run before any lookup: it scans horizontal symbols,
 * reads inscriptions from iscr.txt, collects pole supports, and fills one VerticalSigns table per
 * vertical family from its .dwg files and its 3D.info. The getters turn a 2D sign name into its 3D
 * key by trimming a suffix or swapping a token, then read height, text flag, text colour or text
 * height share from those tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TALVIVIO
{
	public class SignResources
	{
		public enum RES_EXT
		{
			DWG,
			BMP
		}
		public enum RES_TYPE
		{
			NONE,
			SIMBOLI_H,
			PERICOLO_V,
			PRECEDENZA_V,
			DIVIETO_V,
			OBBLIGO_V,
			ALBERGHIERO_V,
			UTILI_V,
			USOCORSIE_V,
			VARCORSIE_V,
			TEMP_V,
			COMP_V,
			DIREZIONE_V,
			IDENT_DIR_V,	//ident_direz
			IDENT_V,		//identificazione
			INTEG_V,		//integrativi
			PREAV_V,
			PREAV_FRECCE_V	//preavviso frecce
		}

		public static double Scale_N_P = 0.666667;

		private string signFolder = "";
		private readonly string simboliFolder = "";
		private readonly string supporti3dFolder = "";
		private readonly string precedenzaFolder = "";
		private readonly string pericoloFolder = "";
		private readonly string divietoFolder = "";
		private readonly string obbligoFolder = "";
		private readonly string albergFolder = "";
		private readonly string utiliFolder = "";
		private readonly string usoCorsieFolder = "";
		private readonly string varCorsieFolder = "";
		private readonly string tempFolder = "";
		private readonly string compFolder = "";
		private readonly string direzioneFolder = "";
		private readonly string indicazioneFolder = "";
		private readonly string integFolder = "";
		private readonly string frecceFolder = "";

		/// <summary>
		/// Maps the lowercased file name, without extension, to the full path of each horizontal
		/// symbol drawing.
		/// </summary>
		private Dictionary<string, string> SimboliH = new Dictionary<string, string>();

		/// <summary>
		/// Holds one entry per family registered in Load. NONE, SIMBOLI_H and PREAV_V get no entry,
		/// so looking them up through the indexer throws KeyNotFoundException.
		/// </summary>
		private Dictionary<RES_TYPE, VerticalSigns> verticalSigns = new Dictionary<RES_TYPE, VerticalSigns>();

		public string Supporti3DFolder { get { return supporti3dFolder; } }

		public List<string> Iscrizioni { get; set; } = new List<string>();
		public List<SignSupport> Supporti { get; set; } = new List<SignSupport>();

		public SignResources(string _signFolder)
		{
			signFolder = _signFolder;
			simboliFolder = signFolder + @"Simboli\";
			supporti3dFolder = signFolder + @"Supporti3D\";
			precedenzaFolder = signFolder + @"Preced\";
			pericoloFolder = signFolder + @"Pericolo\";
			divietoFolder = signFolder + @"Divieto\";
			obbligoFolder = signFolder + @"Obbligo\";
			albergFolder = signFolder + @"Alberghiera\";
			utiliFolder = signFolder + @"Utili\";
			usoCorsieFolder = signFolder + @"UsoCorsie\";
			varCorsieFolder = signFolder + @"VariazioneCorsie\";
			tempFolder = signFolder + @"Tempor\";
			compFolder = signFolder + @"Complementari\";
			direzioneFolder = signFolder + @"Indicaz\";
			// DIREZIONE_V, IDENT_V and IDENT_DIR_V all use this Indicaz folder; Load tells them
			// apart only by name prefixes.
			indicazioneFolder = signFolder + @"Indicaz\";
			integFolder = signFolder + @"Panint\";
			frecceFolder = signFolder + @"Preavviso\Frecce\";
		}

		/// <summary>
		/// Returns 1 when every folder was found. At the first missing folder it returns 0, keeping
		/// whatever was loaded up to that point.
		/// </summary>
		public int Load()
		{
			SimboliH.Clear();
			Iscrizioni.Clear();

			StreamReader sr = null;

			if (!Directory.Exists(simboliFolder))
				return 0;

			//aggiorna simboli orizzontali
			string[] dirs;
			string[] paths = Directory.GetFiles(simboliFolder, "*.dwg");
			foreach (string path in paths)
			{
				string prefix = Path.GetFileNameWithoutExtension(path);
				SimboliH.Add(prefix.ToLower(), path);
			}

			//aggiorna iscrizioni orizzontali
			sr = new StreamReader(signFolder + "iscr.txt");
			if (sr != null)
			{
				string line = "";
				bool start = false;
				// Lines starting with *** toggle a read region, and only lines between an opening
				// and a closing marker count. Of those, only lines with a '|' after position 0 are
				// kept, as the lowercased text before it: 'abc|x' adds 'abc', while '|x' is
				// skipped.
				while (!sr.EndOfStream)
				{
					line = sr.ReadLine();
					if (line.StartsWith("***"))
					{
						if (!start)
							start = true;
						else start = false;
					}
					else
					{
						if (start)
						{
							int pos = line.IndexOf("|");
							if (pos > 0)
								Iscrizioni.Add(line.Substring(0, pos).ToLower());
						}
					}
				}
				sr.Close();
			}

			//aggiorna supporti 3d
			if (!Directory.Exists(supporti3dFolder))
				return 0;

			dirs = Directory.GetFiles(supporti3dFolder, "*.dwg");
			foreach (string path in dirs)
			{
				string nome = Path.GetFileNameWithoutExtension(path).ToUpper();
				// Support files are named type_diameter_height with an optional fourth field. For
				// example, P1_60_3.dwg gives type P1, diameter 60 / 1000 = 0.06, height 3 and
				// spacing 0. Both number fields must parse in the current culture or the file is
				// skipped; a spacing that fails to parse stays 0.
				if (nome.StartsWith("P1") || nome.StartsWith("P2"))
				{
					var coord = nome.Split('_');
					if (coord.Length >= 3)
					{
						double h = 0.0;
						double d = 0.0;
						double i = 0.0;
						var readD = double.TryParse(coord[1], out d);
						var readH = double.TryParse(coord[2], out h);
						if (coord.Length == 4)
							double.TryParse(coord[3], out i);
						if (readD && readH)
						{
							SignSupport s = new SignSupport(coord[0], h, d / 1000.0, i, path);
							// The bracket drawing is matched by the diameter text: P1_60_3 looks
							// for a file ending in Z_60.DWG in the same folder. If there is none,
							// PathZanca stays empty.
							string zanca = "Z_" + coord[1] + ".DWG";
							string pathzanca = dirs.FirstOrDefault(t => t.ToUpper().EndsWith(zanca));
							if (pathzanca != null)
								s.PathZanca = pathzanca;
							Supporti.Add(s);
						}
					}
				}
			}

			verticalSigns.Clear();
			verticalSigns.Add(RES_TYPE.PERICOLO_V, new VerticalSigns(pericoloFolder));
			verticalSigns.Add(RES_TYPE.PRECEDENZA_V, new VerticalSigns(precedenzaFolder));
			verticalSigns.Add(RES_TYPE.DIVIETO_V, new VerticalSigns(divietoFolder));
			verticalSigns.Add(RES_TYPE.OBBLIGO_V, new VerticalSigns(obbligoFolder));
			verticalSigns.Add(RES_TYPE.ALBERGHIERO_V, new VerticalSigns(albergFolder));
			verticalSigns.Add(RES_TYPE.UTILI_V, new VerticalSigns(utiliFolder));
			verticalSigns.Add(RES_TYPE.USOCORSIE_V, new VerticalSigns(usoCorsieFolder));
			verticalSigns.Add(RES_TYPE.VARCORSIE_V, new VerticalSigns(varCorsieFolder));
			verticalSigns.Add(RES_TYPE.TEMP_V, new VerticalSigns(tempFolder));
			verticalSigns.Add(RES_TYPE.COMP_V, new VerticalSigns(compFolder));
			verticalSigns.Add(RES_TYPE.DIREZIONE_V, new VerticalSigns(indicazioneFolder));
			verticalSigns.Add(RES_TYPE.IDENT_V, new VerticalSigns(indicazioneFolder));
			verticalSigns.Add(RES_TYPE.IDENT_DIR_V, new VerticalSigns(indicazioneFolder));
			verticalSigns.Add(RES_TYPE.INTEG_V, new VerticalSigns(integFolder));
			verticalSigns.Add(RES_TYPE.PREAV_FRECCE_V, new VerticalSigns(frecceFolder));

			foreach (RES_TYPE res in verticalSigns.Keys)
			{
				VerticalSigns vs = verticalSigns[res];

				if (!Directory.Exists(vs.Folder))
					return 0;

				foreach (string path in Directory.GetFiles(vs.Folder, "*.dwg").ToList())
				{
					string prefix = Path.GetFileNameWithoutExtension(path).ToLower();

					// 3D drawings share the folder with the 2D ones and are kept out of Names2D by
					// a '_3d' suffix or a '-3d-' token.
					if (prefix.EndsWith("_3d") || prefix.Contains("-3d-"))//file 3d verticali
						continue;
					// Indicaz holds three families. DIREZIONE_V keeps only names beginning 'ex' or
					// 'ur', and IDENT_V only those beginning 'ii'. IDENT_DIR_V reaches the else
					// branch and keeps all of them.
					if (res == RES_TYPE.DIREZIONE_V)
					{
						if (prefix.StartsWith("ex") || prefix.StartsWith("ur"))
							vs.Names2D.Add(prefix);
					}
					else if (res == RES_TYPE.IDENT_V)
					{
						if (prefix.StartsWith("ii"))
							vs.Names2D.Add(prefix);
					}
					else
						vs.Names2D.Add(prefix);
				}

				// Each family reads the 3D.info in its own folder, so families sharing Indicaz
				// read the same file into separate tables.
				Read3DVerticalFile(vs.Folder + @"3D.info", vs);
			}

			return 1;
		}

		/// <summary>
		/// Case-insensitive membership test. For vertical types only 2D names count, and resType
		/// needs an entry in verticalSigns.
		/// </summary>
		public bool Find(string name, RES_TYPE resType)
		{
			if (resType == RES_TYPE.SIMBOLI_H)
			{
				if (SimboliH.ContainsKey(name.ToLower()))
					return true;
			}
			else if (verticalSigns[resType].Names2D.Contains(name.ToLower()))
				return true;
			return false;
		}

		/// <summary>
		/// A name from Indicaz can sit in more than one list, since IDENT_DIR_V holds all of them.
		/// The result is whichever matching family the dictionary enumerates first, or NONE when no
		/// list has the name. Horizontal symbols are not searched.
		/// </summary>
		public RES_TYPE GetResType(string name)
		{
			foreach (RES_TYPE t in verticalSigns.Keys)
			{
				if (verticalSigns[t].Names2D.Contains(name.ToLower()))
					return t;
			}
			return RES_TYPE.NONE;
		}

		/// <summary>
		/// For vertical DWG lookups, the 3D path is built from the 2D name by cutting trailing
		/// characters and appending _3D.dwg. It is returned only if that file exists; otherwise the
		/// result is an empty string.
		/// </summary>
		public string GetResourcePath(string name, RES_TYPE resType, RES_EXT ext = RES_EXT.DWG)
		{
			if (resType == RES_TYPE.SIMBOLI_H)
			{
				if (SimboliH.ContainsKey(name.ToLower()))
					return SimboliH[name.ToLower()];
				return "";
			}
			else
			{
				if (ext == RES_EXT.DWG)
				{
					VerticalSigns vs = verticalSigns[resType];
					if (vs.Names2D.Contains(name.ToLower()))
					{
						// The trim width is 2 by default, 1 for integrative panels whose name
						// contains _T or _C, and 0 for arrow pre-warnings. For example, DIVIETO_V
						// name 'abc01' gives Folder + 'abc_3D.dwg', and INTEG_V 'xx_t1' gives
						// Folder + 'xx_t_3D.dwg'.
						int trunc = 2;
						if (resType == RES_TYPE.INTEG_V)
						{
							if (name.ToUpper().Contains("_T") || name.ToUpper().Contains("_C"))
							{
								trunc = 1;
							}
						}
						else if (resType == RES_TYPE.PREAV_FRECCE_V)
						{
							trunc = 0;
						}
						string path = vs.Folder + name.Substring(0, name.Length - trunc) + "_3D.dwg";
						if (File.Exists(path))
							return path;
						else if (resType == RES_TYPE.DIREZIONE_V)
						{
							path = vs.Folder + name.ToLower().Replace("-n-", "-3d-") + ".dwg";
							if (File.Exists(path))
								return path;
						}
					}
				}
				if (ext == RES_EXT.BMP)
				{
					// For IDENT_DIR_V with BMP, the name itself is rewritten from '.bmp' to
					// '_3D.dwg', with no folder prefix and no existence check. Any other type with
					// BMP returns an empty string.
					if (resType == RES_TYPE.IDENT_DIR_V)
						return name.ToLower().Replace(".bmp", "_3D.dwg");
				}
			}
			return "";
		}

		public double GetSignHeight(string name, RES_TYPE resType)//H totale senza zanca supporto
		{
			double height = 0.0;
			if (verticalSigns[resType].Names2D.Contains(name.ToLower()))
			{
				int trunc = 2;
				if (resType == RES_TYPE.INTEG_V)
				{
					if (name.ToUpper().Contains("_T") || name.ToUpper().Contains("_C"))
					{
						trunc = 1;
					}
				}
				// The trim rule is the one in GetResourcePath, except that arrow pre-warnings also
				// cut 2. Direction signs instead swap '-p-', '-g-' or '-n-' for '-3D-' in the
				// lowercased name, so 'ex-g-2' is looked up as 'ex-3d-2'. Keys are lowercased for
				// the lookup, so 'abc01' looks up 'abc_3d'. A key absent from 3D.info gives 0.
				string key3d = name.Substring(0, name.Length - trunc) + "_3D";

				if (resType == RES_TYPE.DIREZIONE_V)
				{
					key3d = name.ToLower().Replace("-p-", "-3D-");
					key3d = key3d.Replace("-g-", "-3D-");
					key3d = key3d.Replace("-n-", "-3D-");
				}

				height = verticalSigns[resType].Altezze.ContainsKey(key3d.ToLower()) ?
										verticalSigns[resType].Altezze[key3d.ToLower()] : 0.0;
			}
			return height;
		}

		public bool GetSignHasText(string name, RES_TYPE resType)
		{
			bool res = false;
			if (verticalSigns[resType].Names2D.Contains(name.ToLower()))
			{
				int trunc = 2;
				if (resType == RES_TYPE.INTEG_V)
				{
					if (name.ToUpper().Contains("_T") || name.ToUpper().Contains("_C"))
					{
						trunc = 1;
					}
				}
				// Uses the same key derivation as GetSignHeight; a key absent from 3D.info gives
				// false.
				string key3d = name.Substring(0, name.Length - trunc) + "_3D";

				if (resType == RES_TYPE.DIREZIONE_V)
				{
					key3d = name.ToLower().Replace("-p-", "-3D-");
					key3d = key3d.Replace("-g-", "-3D-");
					key3d = key3d.Replace("-n-", "-3D-");
				}

				res = verticalSigns[resType].HaveText.ContainsKey(key3d.ToLower()) ?
										verticalSigns[resType].HaveText[key3d.ToLower()] : false;
			}
			return res;
		}

		public int GetSignTextColor(string name, RES_TYPE resType)
		{
			int res = 0;
			if (verticalSigns[resType].Names2D.Contains(name.ToLower()))
			{
				int trunc = 2;
				if (resType == RES_TYPE.INTEG_V)
				{
					if (name.ToUpper().Contains("_T") || name.ToUpper().Contains("_C"))
					{
						trunc = 1;
					}
				}
				// Uses the same key derivation as GetSignHeight; a key absent from 3D.info gives
				// 0.
				string key3d = name.Substring(0, name.Length - trunc) + "_3D";

				if (resType == RES_TYPE.DIREZIONE_V)
				{
					key3d = name.ToLower().Replace("-p-", "-3D-");
					key3d = key3d.Replace("-g-", "-3D-");
					key3d = key3d.Replace("-n-", "-3D-");
				}

				res = verticalSigns[resType].TextColors.ContainsKey(key3d.ToLower()) ?
										verticalSigns[resType].TextColors[key3d.ToLower()] : 0;
			}
			return res;
		}

		public double GetSignHzPct(string name, RES_TYPE resType)
		{
			double res = 0.0;
			if (verticalSigns[resType].Names2D.Contains(name.ToLower()))
			{
				int trunc = 2;
				if (resType == RES_TYPE.INTEG_V)
				{
					if (name.ToUpper().Contains("_T") || name.ToUpper().Contains("_C"))
					{
						trunc = 1;
					}
				}
				// Uses the same key derivation as GetSignHeight; a key absent from 3D.info gives
				// 0.
				string key3d = name.Substring(0, name.Length - trunc) + "_3D";

				if (resType == RES_TYPE.DIREZIONE_V)
				{
					key3d = name.ToLower().Replace("-p-", "-3D-");
					key3d = key3d.Replace("-g-", "-3D-");
					key3d = key3d.Replace("-n-", "-3D-");
				}

				res = verticalSigns[resType].HzPct.ContainsKey(key3d.ToLower()) ?
										verticalSigns[resType].HzPct[key3d.ToLower()] : 0.0;
			}
			return res;
		}

		/// <summary>
		/// Reads lines of the form key;height;hasText;colour;textHeightShare, e.g.
		/// 'abc_3d;1.2;1;7;0.3'. Lines starting with '*' and lines with fewer than five fields are
		/// skipped. Numbers parse in the current culture, a field that fails to parse becomes 0
		/// (false for the flag), and any nonzero flag means true.
		/// </summary>
		private void Read3DVerticalFile(string path, VerticalSigns vs)
		{
			if (!File.Exists(path))
				return;

			StreamReader sr = new StreamReader(path);
			if (sr != null)
			{
				// The four tables are emptied first, so a reload replaces earlier values rather
				// than merging with them.
				vs.Altezze.Clear();
				vs.HaveText.Clear();
				vs.TextColors.Clear();
				vs.HzPct.Clear();

				var separators = new string[] { ";" };
				while (!sr.EndOfStream)
				{
					string line = sr.ReadLine();
					if (line.StartsWith("*"))
						continue;
					var pieces = line.Split(separators, StringSplitOptions.None);
					if (pieces.Length >= 5)
					{
						var signStr = pieces[0].ToLower();
						double signHeight;
						double.TryParse(pieces[1], out signHeight);
						int hasTextInt;
						int.TryParse(pieces[2], out hasTextInt);
						bool hasText = hasTextInt != 0;
						int textColor;
						int.TryParse(pieces[3], out textColor);
						double textPercHeight;
						double.TryParse(pieces[4], out textPercHeight);

						// For a repeated key only the first line is kept.
						if (!vs.Altezze.ContainsKey(signStr))
							vs.Altezze.Add(signStr, signHeight);
						if (!vs.HaveText.ContainsKey(signStr))
							vs.HaveText.Add(signStr, hasText);
						if (!vs.TextColors.ContainsKey(signStr))
							vs.TextColors.Add(signStr, textColor);
						if (!vs.HzPct.ContainsKey(signStr))
							vs.HzPct.Add(signStr, textPercHeight);
					}
				}
				sr.Close();
			}
		}

		/// <summary>
		/// Maps a layer name to a colour number, case-sensitively. BIANCO_TRASP and any unlisted
		/// name give 7.
		/// </summary>
		public int GetVerticalColorFromLayer(string layer)
		{
			int color = 7;

			switch (layer)
			{
				case "BIANCO":
					color = 250;
					break;
				case "BIANCO_TRASP":
					color = 7;
					break;
				case "GIALLO":
					color = 2;
					break;
				case "VERDE":
					color = 3;
					break;
				case "BLU":
					color = 5;
					break;
				case "MARRONE":
					color = 42;
					break;
			}
			return color;
		}

		/// <summary>
		/// Gives an Italian display label per family. NONE, SIMBOLI_H, IDENT_DIR_V and
		/// PREAV_FRECCE_V get an empty string.
		/// </summary>
		public static string GetResTypeDescription(SignResources.RES_TYPE res)
		{
			switch (res)
			{
				case SignResources.RES_TYPE.ALBERGHIERO_V:
					return "Alberghiero";
				case SignResources.RES_TYPE.COMP_V:
					return "Complementare";
				case SignResources.RES_TYPE.DIREZIONE_V:
					return "Direzione";
				case SignResources.RES_TYPE.DIVIETO_V:
					return "Divieto";
				case SignResources.RES_TYPE.IDENT_V:
					return "Identificazione strada";
				case SignResources.RES_TYPE.INTEG_V:
					return "Pannello integrativo";
				case SignResources.RES_TYPE.OBBLIGO_V:
					return "Obbligo";
				case SignResources.RES_TYPE.PERICOLO_V:
					return "Pericolo";
				case SignResources.RES_TYPE.PREAV_V:
					return "Preavviso";
				case SignResources.RES_TYPE.PRECEDENZA_V:
					return "Precedenza";
				case SignResources.RES_TYPE.TEMP_V:
					return "Temporaneo";
				case SignResources.RES_TYPE.USOCORSIE_V:
					return "Uso corsie";
				case SignResources.RES_TYPE.UTILI_V:
					return "Utile";
				case SignResources.RES_TYPE.VARCORSIE_V:
					return "Variazione corsie";
				default:
					return "";
			}
		}
	}

	/// <summary>
	/// Per-family index filled by Load. Names2D holds lowercased 2D drawing names, and the four
	/// tables, keyed by lowercased 3D key, hold the 3D.info columns.
	/// </summary>
	public class VerticalSigns
	{
		public string Folder { get; set; } = "";
		public List<string> Names2D { get; } = new List<string>();
		public Dictionary<string, double> Altezze { get; } = new Dictionary<string, double>();
		public Dictionary<string, bool> HaveText { get; } = new Dictionary<string, bool>();
		public Dictionary<string, int> TextColors { get; } = new Dictionary<string, int>();
		public Dictionary<string, double> HzPct { get; } = new Dictionary<string, double>();

		public VerticalSigns(string folder)
		{
			Folder = folder;
		}
	}

	/// <summary>
	/// Pole support parsed from a Supporti3D file name. Diameter holds the file's number divided by
	/// 1000, and Heigth holds the file's number as given.
	/// </summary>
	public class SignSupport
	{
		public string Tipo { get; set; } = "";
		public double Heigth { get; set; } = 3.0;
		public double Diameter { get; set; } = 0.060;
		public double Interasse { get; set; }
		public string PathPalo { get; set; } = "";
		public string PathZanca { get; set; } = "";

		public SignSupport(string tipo, double h, double d, double i, string pathP)
		{
			Tipo = tipo.ToUpper();
			Heigth = h;
			Diameter = d;
			Interasse = i;
			PathPalo = pathP;
		}

		public string NamePalo()
		{
			return Path.GetFileNameWithoutExtension(PathPalo);
		}

		public string NameZanca()
		{
			return Path.GetFileNameWithoutExtension(PathZanca);
		}

		/// <summary>
		/// P1 with height 3, diameter 0.06 and spacing 0 gives '1 palo - H = 3 - D = 0.06'. A
		/// nonzero spacing appends ' - I = ' and its value, unknown types get no prefix, and
		/// numbers use the current culture.
		/// </summary>
		public string GetDescSupport()
		{
			string desc = "";
			if (Tipo == "P1")
				desc += "1 palo - ";
			else if (Tipo == "P2")
				desc += "2 pali - ";
			else if (Tipo == "P2C")
				desc += "2 pali (con controvento) - ";
			desc += "H = " + this.Heigth.ToString() + " - ";
			desc += "D = " + this.Diameter.ToString();
			if (Interasse != 0.0)
				desc += " - I = " + this.Interasse.ToString();
			return desc;
		}
	}

	/// <summary>
	/// Holds a 2D pole handle, a sign count and a free height; the string constructor sets only the
	/// handle.
	/// </summary>
	public class SupportStory
	{
		public string HandlePalo2d { get; set; } = "";
		public int SignNumber { get; set; }
		public double FreeHeigth { get; set; }
		public SupportStory() { }
		public SupportStory(string hdl) { HandlePalo2d = hdl; }
	}
}
