/*
 * Merges three chains of chainage intervals into one list of consecutive segments, and separately
 * clears temporary files from a folder. Each group is read as a linked chain in which a member's
 * value 0 and its successor's value 0 bound one interval. Every distinct boundary from the three
 * chains is pooled and sorted, and each adjacent pair becomes a segment. A segment takes its
 * attributes from whichever interval of each chain spans it. Segments are kept only when the sc
 * chain supplies a non-empty name, so the emsx and emdx data only decorate segments already
 * covered by sc.
 */
using System.Collections.Generic;
using Quatania.GenericDatoMgd;
using Quatania.CDEngineeringMix.SezAut3D;
using Quatania.CADFactoryMgd;
using System.Linq;
using System.IO;
using Quatania.CDFoundationMix.Group;

namespace CDProject3D
{
    public static class SAU_Manager
    {
        public static List<SAU_Element> OrdinaListaSAU(ISezAut3DMgd cd3dsa, IGroup emsx, IGroup sc, IGroup emdx)
        {
            List<SAU_Element> listaSAU = new List<SAU_Element>();
            List<SAU_Element> listaSAU_SC = new List<SAU_Element>();
            List<SAU_Element> listaSAU_EMSX = new List<SAU_Element>();
            List<SAU_Element> listaSAU_EMDX = new List<SAU_Element>();
            // Holds the distinct boundaries of all three chains; Contains compares doubles
            // exactly, so only identical values merge into one boundary.
            List<double> listaProg = new List<double>();
           
            double pr_i = 0; double pr_f = 0;


            //SC

            foreach (IGroupMember m in sc)
            {
                // The last member only closes the previous interval: its chainage becomes the
                // final end. If the group holds a single member, there is no interval and nothing
                // is added.
                if (m.getNext() == null)
                {
                    if (listaSAU_SC.Count == 0) { break; }
                    SAU_Element el1 = listaSAU_SC.Last();
                    if (!listaProg.Contains(el1.ProgF))
                    {
                        listaProg.Add(el1.ProgF);
                    }
                    break;
                }

                // Every member except the last yields one interval, from its own value 0 to the
                // next member's value 0.
                SAU_Element el = new SAU_Element();
                DatoMgd d = new DatoMgd();
                m.getDato(0, d);
                el.ProgI = d.reale;

                d = new DatoMgd();
                m.getNext().getDato(0, d);
                el.ProgF = d.reale;

                d = new DatoMgd();
                m.getDato(1, d);
                // Concatenating a null or empty string leaves exactly "CD-T", which is reset to
                // empty; downstream, empty therefore means no value.
                el.NomeSC = "CD-T" + d.stringa;
                if (el.NomeSC == "CD-T") { el.NomeSC = ""; }

                d = new DatoMgd();
                m.getDato(2, d);
                el.PathSC = d.stringa;
                // A path is kept only if it contains a colon; any other text is blanked.
                if (!el.PathSC.Contains(":")) { el.PathSC = ""; }

                d = new DatoMgd();
                m.getDato(3, d);
                el.IA_Blocco_SX = "CD-T" + d.stringa;
                if (el.IA_Blocco_SX == "CD-T") 
                { 
                    el.IA_Blocco_SX = ""; 
                }

                d = new DatoMgd();
                m.getDato(4, d);
                el.IA_Blocco_DX = "CD-T" + d.stringa;
                if (el.IA_Blocco_DX == "CD-T")
                {
                    el.IA_Blocco_DX = "";
                }

                d = new DatoMgd();
                m.getDato(5, d);
                // Stored values are scaled down by 1000, so 25 becomes 0.025.
                el.IA_Supelev_SX = d.reale/1000;

                d = new DatoMgd();
                m.getDato(6, d);
                el.IA_Supelev_DX = d.reale/1000;


                if (!listaProg.Contains(el.ProgI))
                {
                    listaProg.Add(el.ProgI);
                }

                listaSAU_SC.Add(el);
            }


            //EM SX

            foreach (IGroupMember m in emsx)
            {
                // Same chain walk as the sc loop, but only name and path are read here.
                if (m.getNext() == null)
                {
                    if (listaSAU_EMSX.Count == 0) { break; }
                    SAU_Element el1 = listaSAU_EMSX.Last();
                    if (!listaProg.Contains(el1.ProgF))
                    {
                        listaProg.Add(el1.ProgF);
                    }
                    break;
                }

                SAU_Element el = new SAU_Element();
                DatoMgd d = new DatoMgd();
                m.getDato(0, d);
                el.ProgI = d.reale;

                d = new DatoMgd();
                m.getNext().getDato(0, d);
                el.ProgF = d.reale;

                d = new DatoMgd();
                m.getDato(1, d);
                el.NomeEM_SX = "CD-T" + d.stringa;
                if (el.NomeEM_SX == "CD-T") { el.NomeEM_SX = ""; }

                d = new DatoMgd();
                m.getDato(2, d);
                el.PathEM_SX = d.stringa;
                if (!el.PathEM_SX.Contains(":")) { el.PathEM_SX = ""; }


                // Only the start is pooled per interval; the final end is pooled by the
                // last-member branch, and inner ends equal the next member's start.
                if (!listaProg.Contains(el.ProgI))
                {
                    listaProg.Add(el.ProgI);
                }

                listaSAU_EMSX.Add(el);
            }

            //EM DX


            foreach (IGroupMember m in emdx)
            {
                if (m.getNext() == null)
                {
                    if (listaSAU_EMDX.Count == 0) { break; }
                    SAU_Element el1 = listaSAU_EMDX.Last();
                    if (!listaProg.Contains(el1.ProgF))
                    {
                        listaProg.Add(el1.ProgF);
                    }
                    break;
                }

                SAU_Element el = new SAU_Element();
                DatoMgd d = new DatoMgd();
                m.getDato(0, d);
                el.ProgI = d.reale;

                d = new DatoMgd();
                m.getNext().getDato(0, d);
                el.ProgF = d.reale;

                d = new DatoMgd();
                m.getDato(1, d);
                el.NomeEM_DX = "CD-T" + d.stringa;
                if (el.NomeEM_DX == "CD-T") { el.NomeEM_DX = ""; }

                d = new DatoMgd();
                m.getDato(2, d);
                el.PathEM_DX = d.stringa;
                if (!el.PathEM_DX.Contains(":")) { el.PathEM_DX = ""; }


                if (!listaProg.Contains(el.ProgI))
                {
                    listaProg.Add(el.ProgI);
                }

                listaSAU_EMDX.Add(el);
            }

            // METTO INSIEME TUTTO

            listaProg.Sort();
            // With n sorted boundaries this yields n-1 candidate segments, and none when fewer
            // than two exist. Example: sc boundaries 0 and 100 with emsx boundaries 0, 50 and 100
            // give boundaries 0, 50, 100 and segments [0,50] and [50,100], both inside the single
            // sc interval.
            for (int i = 0; i < listaProg.Count-1; i++)
            {
                pr_i = listaProg[i];
                pr_f = listaProg[i + 1];

                // The number comes from the loop index, so a dropped segment leaves a gap in the
                // numbering of those kept.
                string name = SAU_Element.SAU_NamePrefix + (i + 1).ToString();

                SAU_Element saue = new SAU_Element(name);

                saue.ProgI = pr_i;
                saue.ProgF = pr_f;

                listaSAU_SC.ForEach(t =>
                {
                    // An interval matches when it fully contains the segment; if several match,
                    // the last one in the list overwrites the earlier ones.
                    if (t.ProgI <= pr_i && t.ProgF >= pr_f)
                    {
                        saue.NomeSC = t.NomeSC;
                        saue.PathSC = t.PathSC;

                        saue.IA_Blocco_SX = t.IA_Blocco_SX;
                        saue.IA_Blocco_DX = t.IA_Blocco_DX;

                        saue.IA_Supelev_SX = t.IA_Supelev_SX;
                        saue.IA_Supelev_DX = t.IA_Supelev_DX;

                    }
                });

                // Decides whether the segment is kept; an sc interval whose name was blanked, or a
                // gap in sc coverage with no name assigned, drops the segment.
                if (saue.NomeSC != "")
                {
                    // The same containment rule picks the emsx interval; if none spans the
                    // segment, its emsx fields are left as the constructor set them.
                    listaSAU_EMSX.ForEach(t =>
                    {
                        if (t.ProgI <= pr_i && t.ProgF >= pr_f)
                        {
                            saue.NomeEM_SX = t.NomeEM_SX;
                            saue.PathEM_SX = t.PathEM_SX;
                        }
                    });

                    listaSAU_EMDX.ForEach(t =>
                    {
                        if (t.ProgI <= pr_i && t.ProgF >= pr_f)
                        {
                            saue.NomeEM_DX = t.NomeEM_DX;
                            saue.PathEM_DX = t.PathEM_DX;
                        }
                    });

                    // Segments are added in ascending chainage order because the boundaries were
                    // sorted first.
                    listaSAU.Add(saue);
                }
            }

            return listaSAU;
        }

        public static int EliminaTempFileSAU()
        {
            // "SAU" is appended directly to the returned base path, with no separator added here.
            string cdPath = CADFactory.GetGeneralUtils().GetCDPath() + "SAU";
            if (!Directory.Exists(cdPath))
            {
                // Returns 0 only when the folder is missing; otherwise 1, even if no file matched.
                return 0;
            }

            // Only files whose names start with the segment name prefix are removed; any failing
            // File.Delete throws and stops the loop partway.
            string[] files = Directory.GetFiles(cdPath, SAU_Element.SAU_NamePrefix + "*.*");
            foreach (string file in files)
            {
                File.Delete(file);
            }
            return 1;
        }
    }
}
