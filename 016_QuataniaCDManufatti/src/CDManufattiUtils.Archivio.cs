using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDGeometryMix;
using Quatania.GenericDatoMgd;

namespace Quatania.CDManufatti
{
	/// <summary>Structures read from the drawing and kept in files: an XML element Manufatto (attribute tipo) with a
	/// Dato element per value (codice, reale, intero, stringa, punto "x y z") and, for a bridge, a Gruppo of piers.</summary>
	public partial class CDManufattiUtils
	{
		// Values kept besides the declared fields: identifier, profile handles and layers, block file and reference.
		private static readonly int[] Nascosti = { CDManufatto.ID, (int)DATO_MANUFATTO.HANDLE_PROGETTO, (int)DATO_MANUFATTO.LAYER_PROGETTO,
			(int)DATO_MANUFATTO.HANDLE_TERRENO, (int)DATO_MANUFATTO.LAYER_TERRENO, (int)CAMPIMANUFATTO.BLOCCO, (int)CAMPIMANUFATTO.BLOCCO_INSERITO };

		/// <summary>The structures drawn in the title block, read from their entities.</summary>
		public static IList<ICDManufatto> getManufatti(IGestioneOggettoMgd cartiglio)
		{
			var l = new List<ICDManufatto>();
			string chiave = Chiave(cartiglio);
			foreach (IEntityIDMgd id in Taggate())
			{
				List<string> x = XDati(id);
				if (x.Count < 3 || x[0] != chiave)
					continue;
				CDManufatto m = Leggi(XElement.Parse(x[2]), false) as CDManufatto;
				if (m == null)
					continue;
				m.setCartiglio(cartiglio);
				m.Caricato(true);
				l.Add(m);
			}
			return l;
		}

		/// <summary>Fills dst with copies of the objects of src.</summary>
		public static void copiaGruppoRiferimenti(IGroup src, IGroup dst)
		{
			foreach (IGroupMember m in src)
				dst.addRiferimento(m.getContenuto().getCopia(), null);
		}

		public static void salvaSuFile(IList<ICDManufatto> manufatti, string path)
		{
			new XDocument(new XElement("Manufatti", manufatti.Select(m => Scrivi(m)))).Save(path);
		}

		/// <summary>The structures of a file, each with a new identifier, to be drawn.</summary>
		public static IList<ICDManufatto> caricaDaFile(string path)
		{
			return XDocument.Load(path).Root.Elements("Manufatto").Select(x => Leggi(x, true)).OfType<ICDManufatto>().ToList();
		}

		internal static XElement Scrivi(ICDObjectMgd o)
		{
			var x = new XElement("Manufatto", new XAttribute("tipo", o.getCDIstanceType()));
			var codici = new ArrayList();
			o.getCodici(codici);
			IEnumerable<int> tutti = codici.Cast<DatoMgd>().Select(c => c.intero).Concat(o is CDManufatto ? Nascosti : new int[0]);
			foreach (int codice in tutti)
			{
				if (codice == (int)GISGenericType.CDGIS_LUNGHEZZA || codice == (int)CAMPIMANUFATTO.GRUPPO_COMPONENTI)
					continue;
				DatoMgd d = new DatoMgd();
				if ((o.getDato(codice, d) & (int)DatoMgd.RES.SCRIVIBILE) == 0)
					continue;
				var e = new XElement("Dato", new XAttribute("codice", codice), new XAttribute("reale", d.reale), new XAttribute("intero", d.intero));
				if (d.stringa != null)
					e.Add(new XAttribute("stringa", d.stringa));
				if (codice == (int)CAMPIMANUFATTO.PUNTO_INSERIMENTO && d.punto != null)
					e.Add(new XAttribute("punto", string.Format(CultureInfo.InvariantCulture, "{0:R} {1:R} {2:R}", d.punto.x, d.punto.y, d.punto.z)));
				x.Add(e);
			}
			IGroup g = (o as CDManufatto)?.Gruppo;
			if (g != null)
				x.Add(new XElement("Gruppo", g.Cast<IGroupMember>().Select(m => Scrivi(m.getContenuto()))));
			return x;
		}

		internal static ICDObjectMgd Leggi(XElement x, bool nuovo)
		{
			ICDObjectMgd o = CDManufattoFactory.allocaICDObject((int)x.Attribute("tipo"));
			foreach (XElement e in x.Elements("Dato"))
			{
				var d = new DatoMgd((int)e.Attribute("codice")) { reale = (double)e.Attribute("reale"), intero = (int)e.Attribute("intero"), stringa = (string)e.Attribute("stringa") };
				if (nuovo && (d.tipo == CDManufatto.ID || d.tipo == (int)CAMPIMANUFATTO.BLOCCO_INSERITO))
					continue;
				if (e.Attribute("punto") != null)
				{
					double[] p = ((string)e.Attribute("punto")).Split(' ').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
					d.punto = new Point3DMgd(p[0], p[1], p[2]);
				}
				o.setDato(d);
			}
			IGroup g = (o as CDManufatto)?.Gruppo;
			foreach (XElement p in x.Elements("Gruppo").Elements("Manufatto"))
				g?.addRiferimento(Leggi(p, nuovo), null);
			return o;
		}

		/// <summary>What ties a structure to its title block: the alignment's internal name and the title block's name.</summary>
		internal static string Chiave(IGestioneOggettoMgd cartiglio)
		{
			DatoMgd d = new DatoMgd();
			cartiglio.getDato(CDManufatto.NOME_TRACCIATO, d);
			return (d.stringa ?? "") + "|" + cartiglio.getNome();
		}

		/// <summary>The entities drawn by structures (the drawing's whole).</summary>
		internal static IEnumerable<IEntityIDMgd> Taggate()
		{
			var sel = new CADDatoArrayMgd();
			var filtro = new CADDatoArrayMgd();
			filtro.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, CDManufatto.APP);
			if (CADFactory.GetEntityUtils().SSGetEntity(sel, "_X", null, null, filtro) <= 0)
				yield break;
			foreach (CADDatoArrayMgd.CADDato d in sel)
				yield return d.GetEntityID();
		}

		/// <summary>The entities drawn by the structure with this identifier.</summary>
		internal static List<IEntityIDMgd> Entita(string idManufatto)
		{
			return Taggate().Where(id => { List<string> x = XDati(id); return x.Count >= 2 && x[1] == idManufatto; }).ToList();
		}

		/// <summary>The strings of the entity's CD-MANUFATTO data: title block, identifier, structure.</summary>
		private static List<string> XDati(IEntityIDMgd id)
		{
			var x = new CADDatoArrayMgd();
			var l = new List<string>();
			if (id.GetXData(CDManufatto.APP, x) > 0)
				for (int i = 0; i < x.GetCount(); i++)
					if (x[i].Tipo == (int)CADDATOTYPE.CADDATO_XDATA_STRING)
						l.Add(x[i].GetStringa());
			return l;
		}

		internal static string Handle(IEntityIDMgd id)
		{
			string h = null;
			return id != null && id.GetAsciiHandle(ref h) > 0 ? h : null;
		}

		/// <summary>The polyline with this handle as an engine object; null when there is none.</summary>
		internal static IPolilinea Polilinea(string handle)
		{
			if (string.IsNullOrEmpty(handle) || CADFactory.GetGeneralUtils().GetCurDb(out IDatabaseMgd db) <= 0 || db.GetEntityID(out IEntityIDMgd id, handle) <= 0)
				return null;
			IPolilinea p = CDEngineeringFactory.allocaICDObject(id, ICDObjectMgd.CdInterfaceTypes.OT_ICPOLILINEA) as IPolilinea;
			return p != null && p.isValido() ? p : null;
		}

		internal static double Reale(ICDObjectMgd o, int codice)
		{
			DatoMgd d = new DatoMgd();
			return o.getDato(codice, d) != 0 ? d.reale : 0;
		}
	}
}
