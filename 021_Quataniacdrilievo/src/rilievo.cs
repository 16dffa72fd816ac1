/*
 * Holds a font-and-colour record and a container for one survey's data. The record keeps bold,
 * italic and underline as the flag values 1, 2 and 4, so they can be added into one style number
 * without overlapping. It also keeps the fore and back colours as separate 0 to 255 channel
 * integers. Rilievo wraps a survey object made by a factory, plus its settings objects, data
 * tables and current stations. It can report whether a status value read from the general settings
 * equals "OK".
 */
using System;
using System.Drawing;
using Quatania.CDFoundationMix.Group;

namespace Quatania.cdrilievo
{
	[Serializable()]
	public class XmlFontAndColor
	{
		private string _fontName = "";
		public string FontName
		{
			get { return _fontName; }
			set { _fontName = value; }
		}

		private float _fontSize = 10;
		public float FontSize
		{
			get { return _fontSize; }
			set { _fontSize = value; }
		}

		private int _bold = 0;
		public int Bold
		{
			get { return _bold; }
			set { _bold = value; }
		}
		/// <summary>
		/// Writes only 1 or 0, while the Bold property accepts any integer; for example, bold plus
		/// italic plus underline gives 1 + 2 + 4 = 7.
		/// </summary>
		public void SetBold(bool val)
		{
			if (val)
				_bold = 1;
			else
				_bold = 0;
		}

		private int _italic = 0;
		public int Italic
		{
			get { return _italic; }
			set { _italic = value; }
		}
		/// <summary>
		/// Writes only 2 or 0, the italic flag value.
		/// </summary>
		public void SetItalic(bool val)
		{
			if (val)
				_italic = 2;
			else
				_italic = 0;
		}

		private int _underline = 0;
		public int Underline
		{
			get { return _underline; }
			set { _underline = value; }
		}
		/// <summary>
		/// Writes only 4 or 0, the underline flag value.
		/// </summary>
		public void SetUnderline(bool val)
		{
			if (val)
				_underline = 4;
			else
				_underline = 0;
		}

		/// <summary>
		/// All six colour channels start at 255, so fore and back colours both default to white.
		/// </summary>
		private int foreColor_R = 255;
		public int ForeColor_R
		{
			get { return foreColor_R; }
			set { foreColor_R = value; }
		}

		private int foreColor_G = 255;
		public int ForeColor_G
		{
			get { return foreColor_G; }
			set { foreColor_G = value; }
		}

		private int foreColor_B = 255;
		public int ForeColor_B
		{
			get { return foreColor_B; }
			set { foreColor_B = value; }
		}

		private int backColor_R = 255;
		public int BackColor_R
		{
			get { return backColor_R; }
			set { backColor_R = value; }
		}

		private int backColor_G = 255;
		public int BackColor_G
		{
			get { return backColor_G; }
			set { backColor_G = value; }
		}

		private int backColor_B = 255;
		public int BackColor_B
		{
			get { return backColor_B; }
			set { backColor_B = value; }
		}
	}

	public class Rilievo
	{
		//nome del file in cui viene salvato
		public string fileName;

		//dati dei rilievi dei punti
		public CDTOPOGRAFIA_MGD.ITO_Rilievo rilievo;

		//dati ambientali e geodetici
		public CDTOPOGRAFIA_MGD.ITO_Dati_Ambientali_Geodetici datiAmbGeo;

		//impostazioni di disegno
		public CDTOPOGRAFIA_MGD.ITO_Impostazioni_Disegno datiDisegno;

		//dati generali per PREGEO
		public CDTOPOGRAFIA_MGD.ITO_Dati_Generali_Pregeo datiPregeo;

		//impostazioni generali
		public CDTOPOGRAFIA_MGD.ITO_Impostazioni_Generali impGen;

		//parametri di calcolo
		public CDTOPOGRAFIA_MGD.ITO_Parametri_Calcolo parCalc;

		//liste dei dati del rilievo
		public IGroup tableStazioni;
		public IGroup tableStazioniGPS;
		public IGroup tableLetture;
		public IGroup tableLettureGPS;
		public IGroup tableAllineamenti;
		public IGroup tableSquadri;
		public IGroup tablePuntiNoti;
		public IGroup tablePunti;
		public IGroup tableLivellazioni;
		public IGroup tableStrumenti;
		public IGroup tableLinee;
		public IGroup tablePoligonali;
		public IGroup tableContorni;
		public IGroup tableLineeDT;
		public IGroup tablePoligonaliDT;
		public IGroup tableContorniDT;

		//stazione GPS corrente
		public CDTOPOGRAFIA_MGD.ITO_StazioneGps stazioneGPSCorrente;

		//stazione topografica corrente
		public CDTOPOGRAFIA_MGD.ITO_Stazione stazioneCorrente;

		public Color treeColor;

		/// <summary>
		/// Only rilievo is created here, by allocating object code 27016 from the factory and
		/// casting it; all other reference fields stay null.
		/// </summary>
		public Rilievo(CDTOPOGRAFIA_MGD.CDRilievoFactory rilievoFactory)
		{
			rilievo = (CDTOPOGRAFIA_MGD.ITO_Rilievo)rilievoFactory.AllocaICDObject(27016);
			fileName = "";
		}
		/// <summary>
		/// Leaves rilievo null, so rilievo must be assigned before isElaborato is called.
		/// </summary>
		public Rilievo()
		{
			fileName = "";
		}

		/// <summary>
		/// Reads setting 25118 from the general settings into a new DatoMgd and returns true only
		/// when its string equals "OK" exactly, with case counting.
		/// </summary>
		public bool isElaborato()
		{
			Quatania.GenericDatoMgd.DatoMgd stato = new Quatania.GenericDatoMgd.DatoMgd();
			rilievo.getImpostazioni_Generali().getDato(25118, stato);
			if (stato.stringa == "OK")
				return true;
			else
				return false;
		}
	}
}
