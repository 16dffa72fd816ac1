/*
 * Models a network junction (a manhole or a fitting) stored as an AutoCAD block reference, with
 * its properties kept in the block's extended data under CdNetManager.APP_NETWORKS. The
 * constructor that takes a block id reads that xdata by position, then reads the insertion point
 * and the block name from the entity. CreateXDATA writes the same fields in the same order. Draw
 * inserts the block when none is attached and stamps that xdata on it. Erase removes the block and
 * detaches it, so Draw can insert it again. Only the template-like properties (type, dimensions,
 * material, description, fitting) take part in XML serialization; the placement and level fields
 * are marked XmlIgnore.
 */
using System;
using System.Xml.Serialization;
using System.Globalization;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using System.IO;
using Quatania.ProjectManager;

namespace Quatania.PaletteNets
{
    /// <summary>
    /// Classe Raccordo
    /// </summary>
    [Serializable]
    public class CdJunction
    {
        public enum JUNCTION_TYPE
        {
            MANHOLE,
            FITTING
        }
        public enum JUNCTION_SHAPE
        {
            RECTANGULAR,
            CIRCULAR
        }
        /// <summary>
        /// A null block id means the junction is not in the drawing. Draw skips its work only when
        /// this is non-null, and Erase clears it.
        /// </summary>
        private IBlockRefIDMgd blkID = null;
        [XmlIgnore]
        public IBlockRefIDMgd BlkID
        {
            get { return blkID; }
            set { blkID = value; }
        }
        private Point3DMgd ins = new Point3DMgd();
        [XmlIgnore]
        public Point3DMgd Ins
        {
            get { return ins; }
            set { ins = value; }
        }
        private string nome = "";
        [XmlIgnore]
        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }
        private string descrizione = "";
        /// <summary>
        /// qf is kept alongside qt and h, but the Qf property does not read it.
        /// </summary>
        private double qt = 100;
        private double qf = 99;
        private double h = 1;
        private string blocco = "";
        private string handle = "";
        private double dimX = 0.5;
        private double dimY = 0.5;
        private double wallThick = 0.1;
        private double baseThick = 0.15;
        [XmlIgnore]
        public string Blocco
        {
            get { return blocco; }
            set { blocco = value; }
        }
        [XmlIgnore]
        public double Qt
        {
            get { return qt; }
            set { qt = value; }
        }
        [XmlIgnore]
        public double Qf
        {
            // Qf is computed as Qt minus H on every read; with the defaults, 100 − 1 gives 99.
            get { return qt - h; }
        }
        [XmlIgnore]
        public double H
        {
            get { return h; }
            set { h = value; }
        }
        private JUNCTION_TYPE tipo;
        public JUNCTION_TYPE Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }
        private JUNCTION_SHAPE shape;
        [XmlIgnore]
        public JUNCTION_SHAPE Shape
        {
            get { return shape; }
            set { shape = value; }
        }
        public double DimX
        {
            get { return dimX; }
            set { dimX = value; }
        }
        public double DimY
        {
            get { return dimY; }
            set { dimY = value; }
        }
        public double WallThick
        {
            get { return wallThick; }
            set { wallThick = value; }
        }
        public double BaseThick
        {
            get { return baseThick; }
            set { baseThick = value; }
        }
        private string material = "";
        public string Material
        {
            get { return material; }
            set { material = value; }
        }
        public string Descrizione
        {
            get { return descrizione; }
            set { descrizione = value; }
        }

        private string fittingType = "";
        public string FittingType
        {
            get { return fittingType; }
            set { fittingType = value; }
        }

        /// <summary>
        /// COSTRUTTORE
        /// </summary>
        public CdJunction()
        {

        }
        /// <summary>
        /// COSTRUTTORE
        /// </summary>
        public CdJunction(IBlockRefIDMgd id)
        {
            // The first xdata entry is the application name written by CreateXDATA, so the
            // junction's fields start at index 1.
            blkID = id;
            CADDatoArrayMgd datiXdata = new CADDatoArrayMgd();
            blkID.GetXData(CdNetManager.APP_NETWORKS, datiXdata);
            // Older xdata without type and fitting fields has 12 entries, so indexes 12 and 13 are
            // read only when present; keep these checks in step when fields are added.
            if (datiXdata.GetCount() >= 12)
            {
                nome = datiXdata[1].GetStringa();
                handle = datiXdata[2].GetStringa();
                qt = datiXdata[3].GetDouble();
                h = datiXdata[4].GetDouble();
                qf = qt - h;
                // Shape and type are stored as integers (xdata code 1070) and cast back to their
                // enums.
                shape = (JUNCTION_SHAPE)datiXdata[5].GetIntero();
                material = datiXdata[6].GetStringa();
                descrizione = datiXdata[7].GetStringa();
                dimX = datiXdata[8].GetDouble();
                dimY = datiXdata[9].GetDouble();
                wallThick = datiXdata[10].GetDouble();
                baseThick = datiXdata[11].GetDouble();
                if (datiXdata.GetCount() > 12)
                    tipo = (JUNCTION_TYPE)datiXdata[12].GetIntero();
                if (datiXdata.GetCount() > 13)
                    fittingType = datiXdata[13].GetStringa();
            }

            // Double.Equals, unlike ==, returns true for NaN, so a NaN depth read from xdata
            // becomes 0.
            if (dimY.Equals(Double.NaN))
                dimY = 0;

            #region Fix fitting image
            // A fitting image path that no longer exists is rebased onto the current CD path from
            // its "GenericNets" segment. For example, "X:\old\GenericNets\a.png" becomes cdPath +
            // "GenericNets\a.png", but only when that file exists; otherwise the old value stays.
            // If the segment is missing, or is at index 0, the path is cleared.
            if (!File.Exists(fittingType))
            {
                string cdPath = CDProjectManager.Utils().GetCDPath();
                int index = fittingType.IndexOf("GenericNets");
                if (index > 0)
                {
                    string newPath = cdPath + fittingType.Substring(index);
                    if (File.Exists(newPath))
                        fittingType = newPath;
                }
                else
                    fittingType = "";
            }
            #endregion

            // Group code 10 asks for the block reference's insertion point.
            CADDatoArrayMgd datiIns = new CADDatoArrayMgd();
            datiIns.Add(10);
            blkID.GetDato(datiIns);
            ins = datiIns[0].GetPunto();
            IBlockIDMgd idb = null;
            // The block name (group 2) is read from the block definition, not from the reference.
            blkID.GetBlockID(out idb);
            CADDatoArrayMgd datiBLKName = new CADDatoArrayMgd();
            datiBLKName.Add(2);
            idb.GetDato(datiBLKName);
            blocco = datiBLKName[0].GetStringa();
        }
        /// <summary>
        /// Copies the section, material, description and fitting image. The name, type, levels,
        /// block name and placement stay as they are.
        /// </summary>
        public void CopyProperties(CdJunction from)
        {
            this.baseThick = from.baseThick;
            this.descrizione = from.descrizione;
            this.dimX = from.dimX;
            this.dimY = from.dimY;
            this.shape = from.shape;
            this.material = from.material;
            this.wallThick = from.wallThick;
            this.fittingType = from.fittingType;
        }


        public string GetHandle()
        {
            return handle;
        }

        public int Draw(string blockPath, string layer)
        {
            // An already attached block counts as success, and nothing is drawn again.
            if (blkID != null)
                return 1;
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            Point3DMgd ppt = ins;
            // The block is placed with z forced to 0, so its elevation is carried only in the
            // xdata levels.
            ppt.z = 0;
            CADDatoArrayMgd datiBlk = new CADDatoArrayMgd();
            datiBlk.Add(10, ppt);
            datiBlk.Add(8, layer);

            // The file name is blockPath + blocco + ".dwg", so blockPath needs a trailing
            // separator; for example, "C:\blk\" and "MH" give "C:\blk\MH.dwg".
            int fc = eu.DrawBlockRef(out blkID, blockPath + blocco + ".dwg", datiBlk);
            // A result of 0 means the insertion failed. In that case no xdata is written and the 0
            // is returned.
            if (fc == 0)
                return fc;
            CADDatoArrayMgd datiXdata = CreateXDATA();
            blkID.SetXData(datiXdata);
            return 1;

        }
        public int Erase()
        {
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            int fc = eu.EraseEntity(blkID);
            // The id is cleared whatever EraseEntity returned.
            blkID = null;
            return fc;
        }
        public CADDatoArrayMgd CreateXDATA()
        {
            // The handle field is refreshed from the block before it is written, so this needs a
            // non-null blkID.
            blkID.GetAsciiHandle(ref handle);
            CADDatoArrayMgd datiXData = new CADDatoArrayMgd();
            // This order defines the indexes the block-id constructor reads, with 14 entries from
            // 0 to 13. Adding or reordering entries must be matched there.
            datiXData.Add(1001, CdNetManager.APP_NETWORKS);
            datiXData.Add(1000, nome);
            datiXData.Add(1005, handle);
            datiXData.Add(1040, Qt);
            datiXData.Add(1040, H);
            datiXData.Add(1070, (int)shape);
            datiXData.Add(1000, material);
            datiXData.Add(1000, descrizione);
            datiXData.Add(1040, dimX);
            datiXData.Add(1040, dimY);
            datiXData.Add(1040, wallThick);
            datiXData.Add(1040, baseThick);
            datiXData.Add(1070, (int)tipo);
            datiXData.Add(1000, fittingType);
            return datiXData;
        }
        public void Zoom()
        {
            if (BlkID == null)
                return;
            // Zooms to a window from the block's geometric extents by sending a command string
            // that AutoCAD executes.
            IGeneralUtilsMgd gu = CADFactory.GetGeneralUtils();
            Point3DMgd p1;
            Point3DMgd p2;
            BlkID.GetGeomExtents(out p1, out p2);
            // The window corners are written with the invariant culture, so the decimal separator
            // never clashes with the comma between x and y.
            string cmdStr = "_zoom\n_w\n";
            cmdStr += p1.x.ToString(CultureInfo.InvariantCulture) + "," + p1.y.ToString(CultureInfo.InvariantCulture) + "\n";
            cmdStr += p2.x.ToString(CultureInfo.InvariantCulture) + "," + p2.y.ToString(CultureInfo.InvariantCulture) + "\n";

            gu.SendToExecute(cmdStr);
        }
        public double GetRotation()
        {
            // This returns 0 when no block is attached; otherwise it returns the reference's group
            // 50 rotation.
            double rot = 0;
            if (blkID != null)
            {
                CADDatoArrayMgd datiRot = new CADDatoArrayMgd();
                datiRot.Add(50);
                BlkID.GetDato(datiRot);
                rot = datiRot[0].GetDouble();
            }
            return rot;
        }

    }
}
