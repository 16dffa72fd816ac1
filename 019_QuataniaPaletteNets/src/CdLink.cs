/*
 * Models a network link (a pipe or a carrier) drawn as a polyline between two junctions, with its
 * data in xdata under CdNetManager.APP_NETWORKS. It can be loaded from an existing polyline, which
 * reads the xdata, the linetype and the vertices, or created from NetSettings defaults. Draw
 * creates the polyline from the vertices. It then records the names and handles of the two
 * CdJunction ends and writes xdata with CreateXDATA, in the same order the polyline constructor
 * reads. Lung2D, Lung3D, Area and Perimetro derive geometry from the vertices, the junction levels
 * and the section sizes.
 */
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using System;
using System.Collections.Generic;

namespace Quatania.PaletteNets
{
    /// <summary>
    /// Classe Link
    /// </summary>
    public class CdLink
    {
        public enum LINK_TYPE
        {
            PIPE,
            CARRIER
        }
        /// <summary>
        /// Vertices in drawing order, which Draw and the length methods use.
        /// </summary>
        private List<Point3DMgd> vertici = new List<Point3DMgd>();
        public List<Point3DMgd> Vertici
        {
            get { return vertici; }
            set { vertici = value; }
        }
        private string nome = "";
        public string Nome
        {
            get
            {
                // The name is rebuilt from the two junction names on every read, so a value loaded
                // from xdata is replaced; for example, J1 and J2 give "J1 - J2".
                nome = j_in + " - " + j_out;
                return nome;
            }
        }
        private string tipoLinea = "";
        private string handle = "";
        public string TipoLinea
        {
            get { return tipoLinea; }
            set { tipoLinea = value; }
        }
        private string j_in = "";
        private string j_out = "";
        /// <summary>
        /// Handles of the junction blocks at each end, set by Draw from the junctions' block ids
        /// and stored in xdata as 1005 entries.
        /// </summary>
        private string j_in_hdl = "";
        private string j_out_hdl = "";
        public string J_in
        {
            get { return j_in; }
            set { j_in = value; }
        }
        public string J_out
        {
            get { return j_out; }
            set { j_out = value; }
        }
        public string J_in_hdl
        {
            get { return j_in_hdl; }
            set { j_in_hdl = value; }
        }


        public string J_out_hdl
        {
            get { return j_out_hdl; }
            set { j_out_hdl = value; }
        }
        private IPolylineIDMgd polyId;
        public IPolylineIDMgd PolyId
        {
            get { return polyId; }
            set { polyId = value; }
        }
        /// <summary>
        /// Vertical offsets added to each junction's Qf in Lung3D, to give the pipe's level at that
        /// end.
        /// </summary>
        private double offsetIN = 0;

        public double OffsetIN
        {
            get { return offsetIN; }
            set { offsetIN = value; }
        }
        private double offsetOUT = 0;
        public double OffsetOUT
        {
            get { return offsetOUT; }
            set { offsetOUT = value; }
        }
        private int numParallelPipes = 1;
        public int NumParallelPipes
        {
            get { return numParallelPipes; }
            set { numParallelPipes = value; }
        }

        private string equipment = "";
        public string Equipment
        {
            get { return equipment; }
            set { equipment = value; }
        }
        private double diameter = 0.5;
        private double thickness = 0.02;

        private LINK_TYPE linkType;

        public LINK_TYPE LinkType
        {
            get { return linkType; }
            set { linkType = value; }
        }
        private string material = "";
        public string Material
        {
            get { return material; }
            set { material = value; }
        }
        public double Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }
        public double Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }
        /// <summary>
        /// A value of 0 selects the circular formulas in Area and Perimetro; any other value
        /// selects the rectangular ones, with diameter used as the width.
        /// </summary>
        private double altezza;

        public double Altezza
        {
            get { return altezza; }
            set { altezza = value; }
        }

        /// <summary>
        /// Expected in the form "file|description", as DescrizioneSezUtente splits it.
        /// </summary>
        private string sezioneUtente = "";
        public string SezioneUtente
        {
            get { return sezioneUtente; }
            set { sezioneUtente = value; }
        }

        /// <summary>
        /// COSTRUTTORE
        /// </summary>
        public CdLink()
        {

        }
        public CdLink(IPolylineIDMgd id)
        {
            polyId = id;
            CADDatoArrayMgd datiXdata = new CADDatoArrayMgd();
            polyId.GetXData(CdNetManager.APP_NETWORKS, datiXdata);
            // Sixteen entries (indexes 0–15) are needed for a full read. Index 16, the user
            // section, is optional, so a polyline with 16 entries still loads.
            if (datiXdata.GetCount() >= 16)
            {
                nome = datiXdata[1].GetStringa();
                handle = datiXdata[2].GetStringa();
                j_in = datiXdata[3].GetStringa();
                j_out = datiXdata[4].GetStringa();
                j_in_hdl = datiXdata[5].GetStringa();
                j_out_hdl = datiXdata[6].GetStringa();
                OffsetIN = datiXdata[7].GetDouble();
                OffsetOUT = datiXdata[8].GetDouble();
                linkType = (LINK_TYPE)datiXdata[9].GetIntero();
                material = datiXdata[10].GetStringa();
                diameter = datiXdata[11].GetDouble();
                altezza = datiXdata[12].GetDouble();
                numParallelPipes = datiXdata[13].GetIntero();
                equipment = datiXdata[14].GetStringa();
                thickness = datiXdata[15].GetDouble();
                if (datiXdata.GetCount() > 16)
                    sezioneUtente = datiXdata[16].GetStringa();
            }
            CADDatoArrayMgd datiLtypeName = new CADDatoArrayMgd();
            // Group code 6 asks for the polyline's linetype name.
            datiLtypeName.Add(6);
            polyId.GetDato(datiLtypeName);
            tipoLinea = datiLtypeName[0].GetStringa();

            CADDatoArrayMgd datiVxs = new CADDatoArrayMgd();
            datiVxs.Add(10);
            // Vertices come back as an array nested in the first entry, and only a return of 1
            // with at least one entry is read.
            if (polyId.GetVertexes(datiVxs) == 1 && datiVxs.GetCount() > 0)
            {
                CADDatoArrayMgd datiVertici = datiVxs[0].GetArray();

                for (int i = 0; i < datiVertici.GetCount(); i++)
                {
                    vertici.Add(datiVertici[i].GetPunto());
                }
            }
        }
        /// <summary>
        /// COSTRUTTORE DA CONFIGURAZIONE
        /// </summary>
        public CdLink(NetSettings ns)
        {
            // Copies the default link properties from the settings; height and offsets keep their
            // field defaults.
            equipment = ns.DPL_Equipment;
            diameter = ns.DPL_Diameter;
            linkType = ns.DPL_LinkType;
            material = ns.DPL_Material;
            numParallelPipes = ns.DPL_ParallelPipes;
            tipoLinea = ns.DefaultTipoLinea;
            thickness = ns.DPL_Thickness;
            sezioneUtente = ns.DPL_UserSection;
        }
        /// <summary>
        /// Copies only section, material, type and equipment data. Endpoints, offsets, height,
        /// linetype and vertices are left as they are.
        /// </summary>
        public void CopyProperties(CdLink from)
        {
            this.diameter = from.diameter;
            this.equipment = from.equipment;
            this.linkType = from.linkType;
            this.material = from.material;
            this.numParallelPipes = from.numParallelPipes;
            this.thickness = from.thickness;
        }

        public int Draw(string layer, int color, CdJunction IN, CdJunction OUT)
        {
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            IPolylineIDMgd id = null;
            CADDatoArrayMgd datiVx = new CADDatoArrayMgd();
            CADDatoArrayMgd datiPoly = new CADDatoArrayMgd();
            int i = 0;
            // Each vertex is keyed by its running index, 0, 1, 2 and so on, inside the nested
            // vertex array.
            vertici.ForEach(delegate (Point3DMgd p)
            {
                datiVx.Add(i++, p);
            }
            );

            datiPoly.Add(10, datiVx);
            datiPoly.Add(8, layer);
            datiPoly.Add(6, tipoLinea);
            // The ARGB colour is split into R, G and B; for example, Color.White.ToArgb() gives
            // 255, 255 and 255.
            datiPoly.Add(10201, (int)System.Drawing.Color.FromArgb(color).R);
            datiPoly.Add(10202, (int)System.Drawing.Color.FromArgb(color).G);
            datiPoly.Add(10203, (int)System.Drawing.Color.FromArgb(color).B);
            int fc = eu.DrawPolyline(out id, 10022, datiPoly);
            // Junction data and xdata are written only when the polyline was created (fc == 1).
            // Both junctions must already have a block id here.
            if (fc == 1)
            {
                string j_in_hdl = "";
                string j_out_hdl = "";
                IN.BlkID.GetAsciiHandle(ref j_in_hdl);
                OUT.BlkID.GetAsciiHandle(ref j_out_hdl);
                this.polyId = id;
                this.J_in = IN.Nome;
                this.J_out = OUT.Nome;
                this.J_in_hdl = j_in_hdl;
                this.J_out_hdl = j_out_hdl;
                // CreateXDATA reads polyId, so polyId must be assigned before this call.
                CADDatoArrayMgd datiXdata = CreateXDATA();
                id.SetXData(datiXdata);
            }
            // The CAD call's result is returned unchanged, so 1 means drawn.
            return fc;
        }

        public CADDatoArrayMgd CreateXDATA()
        {
            CADDatoArrayMgd datiXData = new CADDatoArrayMgd();
            // The polyline's handle is refreshed into the field before it is written, so polyId
            // must be set.
            polyId.GetAsciiHandle(ref handle);
            // This order defines the indexes read by the polyline constructor, with 17 entries
            // from 0 to 16. Changes must be matched there.
            datiXData.Add(1001, CdNetManager.APP_NETWORKS);
            datiXData.Add(1000, Nome);
            datiXData.Add(1005, handle);
            datiXData.Add(1000, j_in);
            datiXData.Add(1000, j_out);
            datiXData.Add(1005, j_in_hdl);
            datiXData.Add(1005, j_out_hdl);
            datiXData.Add(1040, offsetIN);
            datiXData.Add(1040, offsetOUT);
            datiXData.Add(1070, (int)linkType);
            datiXData.Add(1000, material);
            datiXData.Add(1040, diameter);
            datiXData.Add(1040, altezza);
            datiXData.Add(1070, numParallelPipes);
            datiXData.Add(1000, equipment);
            datiXData.Add(1040, thickness);
            datiXData.Add(1000, sezioneUtente);
            return datiXData;
        }
        public string GetHandle()
        {
            return handle;
        }
        public void Zoom()
        {
            if (polyId == null)
                return;
            IGeneralUtilsMgd gu = CADFactory.GetGeneralUtils();
            Point3DMgd p1;
            Point3DMgd p2;
            polyId.GetGeomExtents(out p1, out p2);
            // As in CdJunction.Zoom, the window corners are formatted with the invariant culture.
            string cmdStr = "_zoom\n_w\n";
            cmdStr += p1.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + p1.y.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\n";
            cmdStr += p2.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + p2.y.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\n";
            gu.SendToExecute(cmdStr);
        }
        public int Erase()
        {
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            int fc = eu.EraseEntity(polyId);
            // The id is cleared whatever EraseEntity returned.
            polyId = null;
            return fc;
        }
        /// <summary>
        /// Plan length is the sum of XY segment lengths, ignoring z, and fewer than two vertices
        /// give 0. For example, (0,0), (3,4), (3,10) give 5 + 6 = 11.
        /// </summary>
        public double Lung2D()
        {
            if (vertici.Count < 2)
                return 0;
            double p2p = 0;

            for (int i = 1; i < vertici.Count; i++)
            {
                Point3DMgd pPt = vertici[i - 1];
                Point3DMgd cPt = vertici[i];
                p2p += Math.Sqrt(Math.Pow(cPt.x - pPt.x, 2) + Math.Pow(cPt.y - pPt.y, 2));
            }


            return p2p;
        }
        /// <summary>
        /// lungh nodo-nodo in 3D
        /// </summary>
        public double Lung3D(CdJunction IN, CdJunction OUT, out double dh, out double slope)
        {
            // A zero plan length returns 0 with dh and slope at 0, which avoids dividing by zero
            // below.
            double p2p = Lung2D();
            dh = 0;
            slope = 0;
            if (p2p == 0)
                return 0;
            double qInPP = IN.Qf + offsetIN;
            double qOutPP = OUT.Qf + OffsetOUT;
            // dh is the outlet level minus the inlet level, each being Qf plus its offset, so a
            // falling pipe gives a negative value.
            dh = (qOutPP - qInPP);
            double p3d = Math.Sqrt(Math.Pow(p2p, 2) + Math.Pow(dh, 2));
            //slope
            slope = Math.Atan(dh / p2p);
            return p3d;
        }
        public double Area()
        {
            // The outer size adds the wall thickness on both sides. With diameter 0.5 and
            // thickness 0.02, the outer diameter is 0.54 and the area is about 0.229.
            if (altezza == 0)//circolare
                return Math.Pow(diameter + 2 * thickness, 2) * Math.PI / 4;
            else//rettangolare
                return (diameter + 2 * thickness) * (altezza + 2 * thickness);
        }
        public double Perimetro()
        {
            // The circle's perimeter is π × outer diameter, about 1.696 with the defaults. The
            // rectangle's perimeter is 2 × (outer width + outer height), which is 2 × (D + H +
            // 4t).
            if (altezza == 0)//circolare
                return Math.PI * (diameter + 2 * thickness);
            else//rettangolare
                return 2 * (diameter + altezza + 4 * thickness);
        }
        /// <summary>
        /// DescrizioneSezUtente return file|Descrizione sezione
        /// </summary>
        /// <returns></returns>
        public string DescrizioneSezUtente()
        {
            string desc = "";
            string[] split = new string[] { "|" };
            // For example, "C:\sec\Box.xml|200x100" gives "Box - 200x100". A value without a "|"
            // gives an empty string.
            string[] dataSplit = sezioneUtente.Split(split, StringSplitOptions.None);
            if (dataSplit.Length >= 2)
            {
                desc = System.IO.Path.GetFileNameWithoutExtension(dataSplit[0]) + " - " + dataSplit[1];
            }
            return desc;
        }
    }
}
