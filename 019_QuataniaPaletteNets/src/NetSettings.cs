/*
 * Holds XML-serializable settings for the networks module. GeneralSettings keeps the number of
 * decimals, the level type, quick edit and the arc division count. NetSettings keeps the node
 * naming prefix, the default linetype and block, and the link and text colours. It also keeps the
 * defaults that CdLink's settings constructor copies into a new link, plus the text layout and 3D
 * options. Colours are stored as ARGB integers rather than Color values, so they serialize as
 * plain numbers.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace Quatania.PaletteNets
{
    [Serializable]
    public class GeneralSettings
    {
        public enum TIPO_QUOTA { TESTA, FONDO };

        public int NumDec { get; set; } = 3;

        /// <summary>
        /// Stored as an int; the default 0 equals (int)TIPO_QUOTA.TESTA, and 1 equals FONDO.
        /// </summary>
        public int TipoQuota { get; set; } = 0;

        public int QuickEdit { get; set; } = 0;

        public int NumDivArchi { get; set; } = 20;

        /// <summary>
        /// COSTRUTTORE
        /// </summary>
        public GeneralSettings()
        {
        }
    }
    /// <summary>
    /// Classe NetSettings
    /// </summary>
    [Serializable]
    public class NetSettings
    {
        public enum TEXT_POSITION
        {
            UP,
            DOWN
        };
        /// <summary>
        /// Prefix text for junction names.
        /// </summary>
        private string nodePrefix = "J";

        public string NodePrefix
        {
            get { return nodePrefix; }
            set { nodePrefix = value; }
        }
        private string defaultTipoLinea = "ByLayer";

        public string DefaultTipoLinea
        {
            get { return defaultTipoLinea; }
            set { defaultTipoLinea = value; }
        }
        private string defaultBlocco = "";
        public string DefaultBlocco
        {
            get { return defaultBlocco; }
            set { defaultBlocco = value; }
        }
        /// <summary>
        /// Color.White.ToArgb() is −1 (0xFFFFFFFF as a signed int), and CdLink.Draw splits it back
        /// into R, G and B.
        /// </summary>
        private int linkColor = Color.White.ToArgb();

        public int LinkColor
        {
            get { return linkColor; }
            set { linkColor = value; }
        }
        private int idType = 1;
        /// <summary>
        /// This property is backed by the field idType, with a default of 1.
        /// </summary>
        public int TextAutoUpdate
        {
            get { return idType; }
            set { idType = value; }
        }
        /// <summary>
        /// The DPL_ values are copied into a new CdLink by its settings constructor, except
        /// DPL_Height.
        /// </summary>
        private int dplParallelPipes = 1;
        public int DPL_ParallelPipes
        {
            get { return dplParallelPipes; }
            set { dplParallelPipes = value; }
        }
        private string dplEquipment = "";
        public string DPL_Equipment
        {
            get { return dplEquipment; }
            set { dplEquipment = value; }
        }

        private string dplUserSection = "";
        public string DPL_UserSection
        {
            get { return dplUserSection; }
            set { dplUserSection = value; }
        }

        private double dplDiameter = 0.5;
        public double DPL_Diameter
        {
            get { return dplDiameter; }
            set { dplDiameter = value; }
        }
        private CdLink.LINK_TYPE dplLinkType;
        public CdLink.LINK_TYPE DPL_LinkType
        {
            get { return dplLinkType; }
            set { dplLinkType = value; }
        }
        private string dplMaterial = "";
        public string DPL_Material
        {
            get { return dplMaterial; }
            set { dplMaterial = value; }
        }
        /// <summary>
        /// A height of 0 means circular in CdLink's Area and Perimetro. This value is not copied by
        /// the CdLink settings constructor, though.
        /// </summary>
        private double dplHeight = 0;
        public double DPL_Height
        {
            get { return dplHeight; }
            set { dplHeight = value; }
        }
        private double dplThickness = 0.02;
        public double DPL_Thickness
        {
            get { return dplThickness; }
            set { dplThickness = value; }
        }
        private double txtHText = 1;
        public double TXT_HText
        {
            get { return txtHText; }
            set { txtHText = value; }
        }
        private TEXT_POSITION txtPosition = TEXT_POSITION.UP;

        public TEXT_POSITION TXT_position
        {
            get { return txtPosition; }
            set { txtPosition = value; }
        }
        /// <summary>
        /// Stored as an ARGB integer, like LinkColor, with white as the default.
        /// </summary>
        private int txtColor = Color.White.ToArgb();
        public int TXT_Color
        {
            get { return txtColor; }
            set { txtColor = value; }
        }
        private double txtOffset = 0.1;
        public double TXT_Offset
        {
            get { return txtOffset; }
            set { txtOffset = value; }
        }
        private bool txtCoordinates = false;
        public bool TXT_DrawCoordinates
        {
            get { return txtCoordinates; }
            set { txtCoordinates = value; }
        }

        private bool net3D_ExtendLink = false;
        public bool NET3D_ExtendLink
        {
            get { return net3D_ExtendLink; }
            set { net3D_ExtendLink = value; }
        }

        private double net3D_CutDistOnFitting = 0.1;
        public double NET3D_CutDistOnFitting
        {
            get { return net3D_CutDistOnFitting; }
            set { net3D_CutDistOnFitting = value; }
        }

        /// <summary>
        /// COSTRUTTORE
        /// </summary>
        public NetSettings()
        {
        }
       
    }
}
