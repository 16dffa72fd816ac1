/*
 * Builds a catalogue of network types from a folder tree when constructed, and keeps it beside the
 * list of networks recorded in the current drawing. The constructor resolves the GenericNets
 * folder and calls Init, which scans each type subfolder for an icon, junction blocks, fitting
 * categories and a settings file. Init then reads the general settings and the .dim section files,
 * and adds any new section materials to the material table. The networks in the drawing are stored
 * as xdata on one host entity on the CD-NETWORKS layer. SaveNetworksInDrawing writes Reti there
 * and ReadNetworksFromDrawing rebuilds Reti from it, each locking the current document while it
 * works.
 */
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDBIM_Materials;
using Quatania.GenericDatoMgd;
using Quatania.ProjectManager;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Quatania.PaletteNets
{
	public class CdNetManager
	{
		private GeneralSettings settings;
		private string netFolder = "";
		/// <summary>
		/// Filled by ReadNetworksFromDrawing, which clears it first, and written back by
		/// SaveNetworksInDrawing.
		/// </summary>
		private List<CdNet> reti = new List<CdNet>(); // = Realizzazioni presenti nel disegno
		/// <summary>
		/// Key is the type folder name; value is the path of the folder's matching .png, or an
		/// empty string when there is none.
		/// </summary>
		private Dictionary<string, string> netTypes = new();// = Tipi rete
		private Dictionary<string, List<CdJunction>> netJunctions = new(); // = Elenco dei tipi di giunzioni per ogni rete
		private Dictionary<string, List<Fitting>> netFittings = new(); // = Elenco delle tipologie di componenti per ogni rete
		private List<LineType> linetypes = new(); // =Tooks the types of the new line when we're drawing a network
		private Dictionary<string, NetSettings> networksSettings = new(); // Un settings per ogni rete
		private Dictionary<string, LinkSection> linkSections = new();
		/// <summary>
		/// Distinct material names taken from the first data line of each .dim file; Init clears it
		/// before reading them.
		/// </summary>
		private List<string> sectionsMaterials = new();
		// =============================================================
		// CORE

		public static string LAYER_NETWORKS { get; } = "CD-NETWORKS";// Also in CdNet.cs
		/// <summary>
		/// Used both as the xdata application name and as the 1001 filter value that finds the host
		/// entity.
		/// </summary>
		public static string APP_NETWORKS { get; } = "CD-C_NETWORKS";//Also in CdNet.cs


		
		/// <summary>
		/// Prefisso del layer a cui assegnare la rete <nome>
		/// L'effettivo nome del layer è LAYER_NET_PREFIX + <NOME>
		/// </summary>
		public static string LAYER_NET_PREFIX { get; } = "CD-NET-";
		public static string LAYER_NET_TEXT_SUFFIX { get; } = "-TEXT"; // Suffisso per il layer di testo
		public static string LAYER_NET_COORD_SUFFIX { get; } = "-COORD"; // Suffisso per il layer delle quote



		/// <summary>
		/// Init runs disk reads at once, so Directory.GetDirectories throws if the network folder
		/// does not exist.
		/// </summary>
		public CdNetManager()
		{
			// The trailing separator matters, because GetNetworkSettingPath appends the type name
			// directly to netFolder.
			netFolder = CDProjectManager.Utils().GetCDPath() + @"GenericNets\";
			NetTypes.Clear();
			Reti.Clear();
			NetJunctions.Clear();
			Linetypes.Clear();
			settings = null;
			networksSettings.Clear();
			Init();
		}

		#region Properties
		public Dictionary<string, string> NetTypes {
			get {
				return this.netTypes;
			}

			set {
				this.netTypes = value;
			}
		}

		public List<CdNet> Reti {
			get {
				return this.reti;
			}

			set {
				this.reti = value;
			}
		}
		public Dictionary<string, List<CdJunction>> NetJunctions {
			get {
				return this.netJunctions;
			}

			set {
				this.netJunctions = value;
			}
		}

		public List<LineType> Linetypes {
			get {
				return linetypes;
			}

			set {
				linetypes = value;
			}
		}

		public GeneralSettings Settings {
			get {
				return settings;
			}

			set {
				settings = value;
			}
		}
		

		public Dictionary<string, NetSettings> NetworksSettings {
			get {
				return networksSettings;
			}

			set {
				networksSettings = value;
			}
		}

		public Dictionary<string, List<Fitting>> NetFittings {
			get {
				return netFittings;
			}

			set {
				netFittings = value;
			}
		}

		public Dictionary<string, LinkSection> LinkSections {
			get {
				return linkSections;
			}

			set {
				linkSections = value;
			}
		}


		#endregion

		public string GetMainFolder()
		{
			return netFolder;
		}

		#region Readings
		/// <summary>
		/// The type folder's name is the key shared by netTypes, NetJunctions, netFittings and
		/// networksSettings.
		/// </summary>
		private void Init()
		{
			string gspath;
			foreach (string cartellaRete in System.IO.Directory.GetDirectories(netFolder))
			{
				// Takes the last path segment: for "...\GenericNets\GAS", p1 is the last backslash
				// and tiporete becomes "GAS".
				int p1 = cartellaRete.LastIndexOfAny(new[] { '\\', '/' });
				string tiporete = cartellaRete.Substring(p1 + 1, cartellaRete.Length - p1 - 1);
				string icona = "";
				if (System.IO.File.Exists(cartellaRete + "\\" + tiporete + ".png")) {
					icona = cartellaRete + "\\" + tiporete + ".png";
				}
				if (!netTypes.ContainsKey(tiporete)) {
					netTypes.Add(tiporete, icona);
				}
				// Junction symbols for networks
				string junpath = cartellaRete + "\\JUNC";
				if (System.IO.Directory.Exists(junpath)) {
					string[] files = System.IO.Directory.GetFiles(junpath, "*.dwg", System.IO.SearchOption.TopDirectoryOnly);
					// A type that already has junctions keeps its first list; later scans do not
					// merge into it.
					if (!NetJunctions.ContainsKey(tiporete)) {
						List<CdJunction> splist = new List<CdJunction>();
						foreach (string f in files) {
							// The block's file name is stored in lower case, and its side .xml file is
							// looked up under the same lower-cased name.
							string f1 = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(f), System.IO.Path.GetFileName(f).ToLower());
							string f2 = f1.Replace(".dwg", ".xml");
							CdJunction sp = null;
							if (System.IO.File.Exists(f2)) {
								sp = (CdJunction)ObjectSerializer.ReadXML(new CdJunction(), f2);
							}
							else {
								sp = new CdJunction();
							}
							// Blocco is always the lower-cased .dwg path, even when the XML
							// descriptor supplied its own value.
							sp.Blocco = f1;
							splist.Add(sp);
						}
						NetJunctions.Add(tiporete, splist);
					}
				}

				// Elements and components of networks
				string fittpath = cartellaRete + "\\FITTINGS";
				if (System.IO.Directory.Exists(fittpath)) {
					string[] directories = System.IO.Directory.GetDirectories(fittpath);
					List<Fitting> fitlist = new List<Fitting>();
					foreach (string f in directories) {
						string[] files = System.IO.Directory.GetFiles(f, "*.dwg", System.IO.SearchOption.TopDirectoryOnly);
						string[] filesPng = System.IO.Directory.GetFiles(f, "*.png", System.IO.SearchOption.TopDirectoryOnly);
						// Category folders with no .dwg are skipped; the first .png that GetFiles
						// returns becomes the category image.
						if (files.Length > 0) {
							Fitting fit = new Fitting();
							fit.PathCategory = f;
							fit.PathElements = files.ToList();
							if (filesPng.Length > 0) {
								fit.PathImage = filesPng[0];
							}
							fitlist.Add(fit);
						}
					}
					netFittings.Add(tiporete, fitlist);
				}

				// Settings of each network, having the same name of the directory
				string setpath = cartellaRete + "\\" + tiporete + ".set";
				// A type without its .set file still gets default settings, so every scanned type
				// has an entry.
				NetSettings netsetting = new NetSettings();
				if (System.IO.File.Exists(setpath)) {
					netsetting = (NetSettings)ObjectSerializer.ReadXML(new NetSettings(), setpath);
				}
				networksSettings.Add(tiporete, netsetting);
			}

			// Settings generali
			gspath = netFolder + @"\GeneralSettings.set";
			if (System.IO.File.Exists(gspath)) {
				settings = (GeneralSettings)ObjectSerializer.ReadXML(new GeneralSettings(), gspath);
			}
			else {
				settings = new GeneralSettings();
			}

			// Legge i file di input .dim
			string[] generics = System.IO.Directory.GetFiles(netFolder, "*.dim", System.IO.SearchOption.TopDirectoryOnly);
			sectionsMaterials.Clear();
			foreach (string generic in generics) {
				ReadLinkSectionFile(generic);
			}

			// Aggiungo alla tabella materiali i materiali nuovi presenti nelle sezioni che non c'erano
			CDMaterialManager cdmat = new CDMaterialManager(CDPaletteCommand.GetScenarioFolder());
			cdmat.LoadMaterials();
			// Names of the materials that already exist in the networks category, used to spot
			// materials seen only in section files.
			var countMatNets = cdmat.Materials.Where(t => t.Category == cdmat.GetCDRetiTecnologicheCategory()).ToList().Select(t=>t.Name).ToList();
			int icount = 0;
			foreach (string s in sectionsMaterials) {
				if (!countMatNets.Contains(s)) {
					// Missing materials are created white in the networks category, with the final
					// flag true.
					CDMaterial mat = new CDMaterial(s, cdmat.GetCDRetiTecnologicheCategory(), "", Color.White, true);
					cdmat.Materials.Add(mat);
					icount++;
				}
			}
			// The material table is written only when at least one material was added.
			if (icount > 0) {
				cdmat.SaveMaterials();
			}
		}

		#endregion



		public bool ExistNet(string nome)
		{
			// The match is an exact, case-sensitive comparison of Nome.
			CdNet rete = Reti.FirstOrDefault(t => t.Nome == nome);
			if (rete == null) {
				return false;
			}
			else {
				return true;
			}
		}

		public int SaveNetworksInDrawing()
		{
			CADFactory.GetGeneralUtils().LockCurDoc(true);
			int er = 0;
			ITableUtilsMgd tu = CADFactory.GetTableUtils();
			IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
			// Get first Entity in Layer Networks
			CADDatoArrayMgd filter = new CADDatoArrayMgd();
			// Finds the host entity by xdata application, layer and entity type.
			filter.Add(1001, CdNetManager.APP_NETWORKS);
			filter.Add(8, LAYER_NETWORKS); //  layer
			filter.Add(5020, "CIRCLE");

			CADDatoArrayMgd ents = new CADDatoArrayMgd();
			er = eu.SSGetEntity(ents, "_X", null, null, filter, 10000);
			// The xdata is replaced and the per-network layers are created only when exactly one
			// host matches; any other count leads to the creation branch.
			if (ents.GetCount() == 1) {
				CADDatoArrayMgd xd = new CADDatoArrayMgd();
				CreateNetworksXData(ref xd);
				CreateNetworksLayers();
				ents[0].GetEntityID().SetXData(xd);
			}
			else {
				ILayerIDMgd lay = null;
				CADDatoArrayMgd laydata = new CADDatoArrayMgd();
				// The host layer is created off and locked, so the host entity stays out of view
				// and cannot be edited.
				laydata.Add(10209, 1);// OFF
				laydata.Add(10208, 1);// LOCKED
				er = tu.AddLayer(out lay, LAYER_NETWORKS, laydata, null);

				IEntityIDMgd pt = null;
				CADDatoArrayMgd xd = new CADDatoArrayMgd();
				CADDatoArrayMgd ptdata = new CADDatoArrayMgd();
				// The host is drawn with group 10 position (-10,-10,0) and group 40 value 0.01 on
				// the hidden layer.
				ptdata.Add(10, new Point3DMgd(-10, -10, 0));
				ptdata.Add(40, 0.01);
				ptdata.Add(8, LAYER_NETWORKS);
				er = eu.DrawEntity(out pt, 10028, ptdata, null);
				// Xdata is attached only when DrawEntity returns a nonzero code.
				if (er != 0) {
					CreateNetworksXData(ref xd);
					pt.SetXData(xd);
				}
			}
			CADFactory.GetGeneralUtils().LockCurDoc(false);
			// Returns the code of the last CAD call made, not a count of the networks saved.
			return er;
		}
		public int ReadNetworksFromDrawing()
		{
			CADFactory.GetGeneralUtils().LockCurDoc(true);
			// Reti ends up empty when no single host entity is found.
			Reti.Clear();
			int er = 0;
			IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
			// Get first Entity in Layer Networks
			CADDatoArrayMgd filter = new CADDatoArrayMgd();
			filter.Add(1001, APP_NETWORKS);
			filter.Add(8, LAYER_NETWORKS); //  layer
			filter.Add(5020, "CIRCLE");
			CADDatoArrayMgd ents = new CADDatoArrayMgd();
			er = eu.SSGetEntity(ents, "_X", null, null, filter, 10000);
			if (ents.GetCount() == 1) {
				CADDatoArrayMgd pts = new CADDatoArrayMgd();
				ents[0].GetEntityID().GetXData(APP_NETWORKS, pts);
				for (int i = 0; i < pts.GetCount(); i++) {
					// Reads the blocks written by CreateNetworksXData: for [1001 app, 1002 "{",
					// 1000 "A", 1000 "GAS", 1002 "}"], the brace at i=1 gives nome "A" and tipo
					// "GAS".
					if (pts[i].Tipo == 1002 && pts[i].GetStringa() == "{") {
						string nome = pts[i + 1].GetStringa();
						string tipo = pts[i + 2].GetStringa();
						CdNet ret = new CdNet(nome, tipo);
						// Each network loads its own data from the drawing after its name and type
						// are known.
						ret.LoadFromDrawing();
						Reti.Add(ret);
					}
				}
			}
			CADFactory.GetGeneralUtils().LockCurDoc(false);
			return er;
		}

		/// <summary>
		/// Create the Xdata about the networks and their types, to save in the drawing
		/// </summary>
		/// <param name="xd"></param>
		private void CreateNetworksXData(ref CADDatoArrayMgd xd)
		{
			// The application name must come first; the networks follow as brace-delimited pairs
			// of name and type, which ReadNetworksFromDrawing parses back.
			xd.Add(1001, APP_NETWORKS);
			foreach (CdNet re in Reti) {
				xd.Add(1002, "{");
				xd.Add(1000, re.Nome);
				xd.Add(1000, re.Tipo);
				xd.Add(1002, "}");
			}
		}

		/// <summary>
		/// Create the layers of the networks, to save in the drawing
		/// </summary>
		private void CreateNetworksLayers()
		{
			ITableUtilsMgd tu = CADFactory.GetTableUtils();
			foreach (CdNet re in Reti) {
				ILayerIDMgd lay = null;
				// A network named "A" gets the layer "CD-NET-A".
				string nomelayer = LAYER_NET_PREFIX + re.Nome;
				tu.AddLayer(out lay, nomelayer, null, null);
			}
		}

		public string GetNetworkSettingPath(string tiporete)
		{
			// Gives the same path that Init reads, e.g. netFolder + "GAS\GAS.set".
			return netFolder + tiporete + @"\" + tiporete + ".set";
		}

		/// <summary>
		/// Parses a .dim file: lines starting with "*" are skipped, the first remaining line is the
		/// material, and each later line that splits into at least four fields becomes a section
		/// element; the result is stored under the file name.
		/// </summary>
		public void ReadLinkSectionFile(string file)
		{
			if (!System.IO.File.Exists(file))
			{
				return;
			}
			System.IO.StreamReader sr = new System.IO.StreamReader(file);
			if (sr == null) {
				return;
			}
			LinkSection linksec = new LinkSection();
			linksec.Nome= System.IO.Path.GetFileNameWithoutExtension(file);
			linksec.Path = file;
			int irow = 0;
			string[] tokens = new string[] { ";", "\t" };
			while (!sr.EndOfStream) { 
				string row=sr.ReadLine();
				// irow counts only non-comment lines, so the material is the first line that does
				// not start with "*".
				if (row.StartsWith("*")) {
					continue;
				}
				if (irow == 0) {
					linksec.Materiale = row;
					if (!this.sectionsMaterials.Contains(row)) {
						this.sectionsMaterials.Add(row);
					}
				}
				else {
					// Fields are split on ";" or tab: "DN100;110;0;5.3" gives Nome "DN100", D_B
					// 110, H 0, Th 5.3; a field that does not parse in the current culture leaves
					// that value unset.
					string[] parts = row.Split(tokens, StringSplitOptions.None);
					if (parts.Length >=4) {
						LinkSectionElement element = new LinkSectionElement();
						element.Nome= parts[0];
						double number = 0;
						if (double.TryParse(parts[1],out number)) {
							element.D_B= number;
						}
						if (double.TryParse(parts[2], out number)) {
							element.H = number;
						}
						if (double.TryParse(parts[3], out number)) {
							element.Th = number;
						}
						linksec.Sections.Add(element);
					}
				}
				irow++;
			}
			sr.Close();
			string materialLow = linksec.Materiale.ToLower();
			// Concrete materials, matched without regard to case, are measured in centimetres and
			// all others in millimetres.
			if (materialLow == "cemento" || materialLow == "calcestruzzo" || materialLow=="concrete") {
				linksec.Udm = "[cm]";
			}
			else {
				linksec.Udm = "[mm]";
			}
			// Dictionary.Add throws if a section with the same file name was already loaded.
			this.linkSections.Add(linksec.Nome,linksec);
		}
	}
}
