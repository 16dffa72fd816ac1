/*
 * Keeps the data of one hydraulic network model: the network name, a head-loss formula setting,
 * pipe materials read from a text file, and patterns and curves obtained through CadManager.
 * AcqManager fills property-grid collections for a selected node or link. Editable input rows are
 * bound to the element object and read-only result rows to its Results object, with choice lists
 * built from the loaded patterns, curves and materials. LeggiMateriali and LoadPatternsAndCurves
 * therefore need to run before the Get...PropertyCollection methods, or those choice lists come
 * out empty or hold only the blank entry. The other classes are plain data holders for nodes,
 * links, results, patterns and curves.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Quatania.ProjectManager;
using PropertyGridEx;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Quatania.PaletteHyd
{
    /// <summary>
    /// Central state holder: NomeRete selects the drawing layers to search, and the three lists
    /// feed the dropdown choices offered in the property grid.
    /// </summary>
    public class AcqManager
    {
        /// <summary>
        /// Appended to each layer prefix, so with the default empty name the searched layers are
        /// "JUNC-", "PIPE-" and so on.
        /// </summary>
        public string NomeRete { get; set; } = "";
        public EpaSettings Settings { get; set; } = new EpaSettings();
        /// <summary>
        /// LeggiMateriali only appends to this list, so calling it twice lists every material
        /// twice.
        /// </summary>
        public List<AcqMaterial> Materiali { get; set; } = new List<AcqMaterial>();
        public List<EpaPattern> Patterns { get; set; } = new List<EpaPattern>();
        public List<EpaCurve> Curves { get; set; } = new List<EpaCurve>();

        /// <summary>
        /// Reads records of three lines each: a material name, a roughness value, then a line that
        /// is discarded. The value is multiplied by 1000 before being stored, so "0.0015" becomes
        /// 1.5 in Scab_mm. Reading stops at the first empty name line or at end of stream. A
        /// missing file leaves Materiali untouched.
        /// </summary>
        public void LeggiMateriali()
        {
            // The file name is appended straight onto the returned path, with no separator
            // inserted.
            string file = CDProjectManager.Utils().GetCDPath() + "acqmateriali.dat";

            if (File.Exists(file))
            {
                StreamReader sr = new StreamReader(file);
                while (!sr.EndOfStream)
                {
                    AcqMaterial m = new AcqMaterial();
                    m.Nome = sr.ReadLine();
                    // An empty name line ends the whole read, so records after a blank line are
                    // never loaded.
                    if(m.Nome == "")
                        break;

                    double val = 0;
                    // TryParse uses the current culture and leaves val at 0 when the text is not a
                    // number or the line is null at end of file, so such materials get a roughness
                    // of 0.
                    double.TryParse(sr.ReadLine(), out val);
                    m.Scab_mm = val * 1000;
                    Materiali.Add(m);

                    // Skips the third line of the record so the next pass starts on a name line.
                    sr.ReadLine();
                }
                sr.Close();
            }
        }

        /// <summary>
        /// Replaces both lists outright instead of merging them, so choice lists built later
        /// reflect only what CadManager returns now.
        /// </summary>
        public void LoadPatternsAndCurves() 
        {            
            Patterns = CadManager.GetEpaPatterns();
            Curves = CadManager.GetEpaCurves();
        }

        /// <summary>
        /// Looks for the name on the junction, reservoir and tank layers of the current network.
        /// </summary>
        public bool FindNode(string nome)
        {
            string layer_j = "JUNC-" + NomeRete;
            string layer_r = "RESV-" + NomeRete;
            string layer_t = "TANK-" + NomeRete;

            return CadManager.ExistEpanetElement(nome, layer_j, layer_r, layer_t);            
        }

        /// <summary>
        /// Same lookup as FindNode, but on the pipe, valve and pump layers.
        /// </summary>
        public bool FindLink(string nome)
        {
            string layer_p = "PIPE-" + NomeRete;
            string layer_v = "VALV-" + NomeRete;
            string layer_pp = "PUMP-" + NomeRete;

            return CadManager.ExistEpanetElement(nome, layer_p, layer_v, layer_pp);
        }

        /// <summary>
        /// Each Add binds a grid row to a property by its name string through the boxed object, so
        /// these strings must match the property names of the node classes exactly. Input rows use
        /// false as the fourth argument and result rows use true, keeping results read-only. A node
        /// that is none of the three types adds nothing.
        /// </summary>
        public void GetEpanetNodePropertyCollection(CustomPropertyCollection item, EpanetNode node, TranslationManager diz)
        {
            if (node is EpaJunc)
            {
                EpaJunc n = (EpaJunc)node;

                object o1 = (object)n;
                object o2 = (object)n.Results;

                string cat1 = diz.TrMsg("Dati Nodo");
                string cat2 = diz.TrMsg("Risultati");

                item.Add(diz.TrMsg("Nome"), ref o1, "Nome", false, cat1, "", true);
                // Marks the row so code that reads the grid can tell the name row apart from the
                // others.
                item[item.Count - 1].Tag = EpanetNode.PROPERTY_TAG.NOME;

                item.Add(diz.TrMsg("Quota [m]"), ref o1, "Quota", false, cat1, "", true);
                item[item.Count - 1].Tag = EpanetNode.PROPERTY_TAG.QUOTA;

                item.Add(diz.TrMsg("Portata [l/s]"), ref o1, "Demand", false, cat1, "", true);
                item.Add(diz.TrMsg("Coef. Emitter"), ref o1, "Emitter", false, cat1, "", true);
                item.Add(diz.TrMsg("Pattern portata"), ref o1, "Pattern", false, cat1, "", true);
                // The junction pattern list has no leading blank entry, unlike the pump pattern
                // lists further down.
                item[item.Count - 1].Choices = new CustomChoices(Patterns.Select(t => t.Nome).ToArray(), false);

                // Result rows are bound to n.Results and appear only after HasResults has been
                // set.
                if (n.HasResults)
                {
                    item.Add(diz.TrMsg("Portata [l/s]"), ref o2, "Demand", true, cat2, "", true);
                    item.Add(diz.TrMsg("Carico [m]"), ref o2, "Head", true, cat2, "", true);
                    item.Add(diz.TrMsg("Pressione [m]"), ref o2, "Pressure", true, cat2, "", true);
                    item.Add(diz.TrMsg("Qualità [mg/l]"), ref o2, "Quality", true, cat2, "", true);
                    item.Add(diz.TrMsg("Periodo"), ref o2, "TimeStep", true, cat2, "", true);
                }
            }
            else if (node is EpaResv)
            {
                EpaResv n = (EpaResv)node;

                object o1 = (object)n;
                object o2 = (object)n.Results;

                string cat1 = diz.TrMsg("Dati Serbatoio");
                string cat2 = diz.TrMsg("Risultati");

                item.Add(diz.TrMsg("Nome"), ref o1, "Nome", false, cat1, "", true);
                item[item.Count - 1].Tag = EpanetNode.PROPERTY_TAG.NOME;

                // The reservoir shows its total head under a different label but binds the same
                // Quota property and carries the same QUOTA tag as a junction's elevation.
                item.Add(diz.TrMsg("Carico totale [m]"), ref o1, "Quota", false, cat1, "", true);
                item[item.Count - 1].Tag = EpanetNode.PROPERTY_TAG.QUOTA;

                item.Add(diz.TrMsg("Pattern carico"), ref o1, "Pattern", false, cat1, "", true);
                item[item.Count - 1].Choices = new CustomChoices(Patterns.Select(t => t.Nome).ToArray(), false);

                if (n.HasResults)
                {
                    item.Add(diz.TrMsg("Portata [l/s]"), ref o2, "Demand", true, cat2, "", true);
                    item.Add(diz.TrMsg("Carico [m]"), ref o2, "Head", true, cat2, "", true);
                    item.Add(diz.TrMsg("Pressione [m]"), ref o2, "Pressure", true, cat2, "", true);
                    item.Add(diz.TrMsg("Qualità [mg/l]"), ref o2, "Quality", true, cat2, "", true);
                    item.Add(diz.TrMsg("Periodo"), ref o2, "TimeStep", true, cat2, "", true);
                }
            }
            else if (node is EpaTank)
            {
                EpaTank n = (EpaTank)node;

                object o1 = (object)n;
                object o2 = (object)n.Results;

                string cat1 = diz.TrMsg("Dati Tank");
                string cat2 = diz.TrMsg("Risultati");

                item.Add(diz.TrMsg("Nome"), ref o1, "Nome", false, cat1, "", true);
                item[item.Count - 1].Tag = EpanetNode.PROPERTY_TAG.NOME;

                item.Add(diz.TrMsg("Quota [m]"), ref o1, "Quota", false, cat1, "", true);
                item[item.Count - 1].Tag = EpanetNode.PROPERTY_TAG.QUOTA;

                item.Add(diz.TrMsg("Diametro [m]"), ref o1, "Diameter", false, cat1, "", true);
                item.Add(diz.TrMsg("Livello iniziale [m]"), ref o1, "InitLevel", false, cat1, "", true);
                item.Add(diz.TrMsg("Livello minimo [m]"), ref o1, "MinLevel", false, cat1, "", true);
                item.Add(diz.TrMsg("Livello massimo [m]"), ref o1, "MaxLevel", false, cat1, "", true);
                item.Add(diz.TrMsg("Volume minimo [mc]"), ref o1, "MinVol", false, cat1, "", true);
                item.Add(diz.TrMsg("Curva volume"), ref o1, "CurvaVol", false, cat1, "", true);
                // Only curves whose Tipo is exactly "VOLUME" are offered, compared
                // case-sensitively, and no blank choice is included.
                item[item.Count - 1].Choices = new CustomChoices(Curves.Where(t => t.Tipo == "VOLUME").Select(u => u.Nome).ToArray());

                if (n.HasResults)
                {
                    item.Add(diz.TrMsg("Portata [l/s]"), ref o2, "Demand", true, cat2, "", true);
                    item.Add(diz.TrMsg("Carico [m]"), ref o2, "Head", true, cat2, "", true);
                    item.Add(diz.TrMsg("Pressione [m]"), ref o2, "Pressure", true, cat2, "", true);
                    item.Add(diz.TrMsg("Qualità [mg/l]"), ref o2, "Quality", true, cat2, "", true);
                    item.Add(diz.TrMsg("Periodo"), ref o2, "TimeStep", true, cat2, "", true);
                }
            }
        }

        /// <summary>
        /// Builds the input rows for the specific link type, then appends one shared results block.
        /// The results object and category are prepared before the type checks because every branch
        /// uses them. A link of any other type gets only the result rows, and only if it has
        /// results.
        /// </summary>
        public void GetEpanetLinkPropertyCollection(CustomPropertyCollection item, EpanetLink link, TranslationManager diz)
        {
            object o2 = (object)link.Results;
            string cat2 = diz.TrMsg("Risultati");

            if (link is EpaPipe)
            {
                EpaPipe l = (EpaPipe)link;
                object o1 = (object)l;
                string cat1 = diz.TrMsg("Dati condotta");
                // Adds the formula to the roughness label and a mm unit only for "D-W". For
                // example "D-W" gives " (D-W) [mm]" and "H-W" gives " (H-W)". Because the formula
                // text is part of the string passed to TrMsg, the translation key changes with the
                // formula.
                string frm = " (" + Settings.FormulaLoss + ")";
                if (Settings.FormulaLoss == "D-W")
                    frm += " [mm]";

                item.Add(diz.TrMsg("Nome"), ref o1, "Nome", false, cat1, "", true);
                item[item.Count - 1].Tag = EpanetLink.PROPERTY_TAG.NOME;

                // Connected node names are shown read-only and cannot be edited from the grid.
                item.Add(diz.TrMsg("Nodo IN"), ref o1, "NodoIN", true, cat1, "", true);
                item.Add(diz.TrMsg("Nodo OUT"), ref o1, "NodoOUT", true, cat1, "", true);

                item.Add(diz.TrMsg("Stato"), ref o1, "Stato", false, cat1, "", true);
                // The pipe status choices are limited to these two values, which include the
                // default "Open" of EpanetLink.Stato.
                item[item.Count - 1].Choices = new CustomChoices(new string[] { "Open", "Closed" });

                item.Add(diz.TrMsg("Lunghezza [m]"), ref o1, "Lung", false, cat1, "", true);
                item.Add(diz.TrMsg("Diametro [mm]"), ref o1, "Diam", false, cat1, "", true);
                item.Add(diz.TrMsg("Sacbrezza " + frm), ref o1, "Scab", false, cat1, "", true);

                item.Add(diz.TrMsg("Materiale"), ref o1, "Materiale", false, cat1, "", true);
                // The leading empty string lets the user clear the material. The names come from
                // Materiali in file order.
                List<string> mat = new List<string>();
                mat.Add("");
                mat.AddRange(Materiali.Select(t => t.Nome).ToList());
                item[item.Count - 1].Choices = new CustomChoices(mat.ToArray());
                // Tagging the material row lets grid handlers recognise a material change,
                // separately from the name row.
                item[item.Count - 1].Tag = EpanetLink.PROPERTY_TAG.MATERIALE;

                item.Add(diz.TrMsg("Coef. perdita"), ref o1, "PerdConc", false, cat1, "", true);
            }
            else if (link is EpaPump)
            {
                EpaPump n = (EpaPump)link;
                object o1 = (object)n;
                string cat1 = diz.TrMsg("Dati Pompa");

                // A single pattern list with a leading blank serves both the speed pattern row and
                // the price pattern row below.
                List<string> pat = new List<string>();
                pat.Add("");
                pat.AddRange(Patterns.Select(t => t.Nome).ToList());

                item.Add(diz.TrMsg("Nome"), ref o1, "Nome", false, cat1, "", true);
                item[item.Count - 1].Tag = EpanetLink.PROPERTY_TAG.NOME;

                item.Add(diz.TrMsg("Nodo IN"), ref o1, "NodoIN", true, cat1, "", true);
                item.Add(diz.TrMsg("Nodo OUT"), ref o1, "NodoOUT", true, cat1, "", true);

                item.Add(diz.TrMsg("Stato"), ref o1, "Stato", false, cat1, "", true);
                item[item.Count - 1].Choices = new CustomChoices(new string[] { "Open", "Closed" });

                item.Add(diz.TrMsg("Curva"), ref o1, "Curva", false, cat1, "", true);
                List<string> curpum = new List<string>();
                curpum.Add("");
                // Head curves are chosen by Tipo "PUMP" and, further down, efficiency curves by
                // "EFFICIENCY". Both are exact string matches.
                curpum.AddRange(Curves.Where(t => t.Tipo == "PUMP").Select(u => u.Nome).ToList());
                item[item.Count - 1].Choices = new CustomChoices(curpum.ToArray());

                item.Add(diz.TrMsg("Potenza [kw]"), ref o1, "Power", false, cat1, "", true);
                item.Add(diz.TrMsg("Velocità"), ref o1, "Speed", false, cat1, "", true);
                item.Add(diz.TrMsg("Pattern"), ref o1, "PatternVel", false, cat1, "", true);
                item[item.Count - 1].Choices = new CustomChoices(pat.ToArray());

                item.Add(diz.TrMsg("Curva Efficienza"), ref o1, "Eff_Curva", false, cat1, "", true);
                List<string> cureff = new List<string>();
                cureff.Add("");
                cureff.AddRange(Curves.Where(t => t.Tipo == "EFFICIENCY").Select(u => u.Nome).ToList());
                item[item.Count - 1].Choices = new CustomChoices(cureff.ToArray());

                item.Add(diz.TrMsg("Prezzo"), ref o1, "Price", false, cat1, "", true);
                item.Add(diz.TrMsg("Pattern prezzo"), ref o1, "PatternPrice", false, cat1, "", true);
                item[item.Count - 1].Choices = new CustomChoices(pat.ToArray());
            }
            else if (link is EpaValv)
            {
                EpaValv n = (EpaValv)link;
                object o1 = (object)n;
                string cat1 = diz.TrMsg("Dati Valvola");

                item.Add(diz.TrMsg("Nome"), ref o1, "Nome", false, cat1, "", true);
                item[item.Count - 1].Tag = EpanetLink.PROPERTY_TAG.NOME;

                item.Add(diz.TrMsg("Nodo IN"), ref o1, "NodoIN", true, cat1, "", true);
                item.Add(diz.TrMsg("Nodo OUT"), ref o1, "NodoOUT", true, cat1, "", true);

                item.Add(diz.TrMsg("Stato"), ref o1, "Stato", false, cat1, "", true);
                // Valves also accept "None" as a status, which pipes and pumps do not offer.
                item[item.Count - 1].Choices = new CustomChoices(new string[] { "None", "Open", "Closed" });

                item.Add(diz.TrMsg("Diametro [mm]"), ref o1, "Diam", false, cat1, "", true);
                // Valve type and setting are free text with no choice list.
                item.Add(diz.TrMsg("Tipo"), ref o1, "Tipo", false, cat1, "", true);
                item.Add(diz.TrMsg("Setting"), ref o1, "Setting", false, cat1, "", true);
                item.Add(diz.TrMsg("Coef. perdita"), ref o1, "PerdConc", false, cat1, "", true);
            }
            // These rows bind to link.Results and use the Risultati category whatever the link
            // type.
            if (link.HasResults)
            {
                item.Add(diz.TrMsg("Portata [l/s]"), ref o2, "Flow", true, cat2, "", true);
                item.Add(diz.TrMsg("Velocità [m/s]"), ref o2, "Velocity", true, cat2, "", true);
                item.Add(diz.TrMsg("Perdita di carico [m/m]"), ref o2, "Headloss", true, cat2, "", true);
                item.Add(diz.TrMsg("Stato"), ref o2, "Status", true, cat2, "", true);
                item.Add(diz.TrMsg("Periodo"), ref o2, "TimeStep", true, cat2, "", true);
            }
        }
    }

    /// <summary>
    /// FormulaLoss only affects the pipe roughness label, and the only value compared here is
    /// "D-W".
    /// </summary>
    public class EpaSettings 
    {
        public string FormulaLoss { get; set; } = "";        
    }

    public class AcqMaterial
    {
        public string Nome { get; set; }            = "";
        /// <summary>
        /// Holds the value read from the materials file multiplied by 1000.
        /// </summary>
        public double Scab_mm { get; set; }
    }

    public class EpaPattern
    {
        public string Nome { get; set; } = "";
        /// <summary>
        /// Defaults to 24 multipliers, all zero.
        /// </summary>
        public double[] Moltiplicatori { get; set; } = new double[24];
    }

    public class EpaCurve
    {
        public string Nome { get; set; } = "";
        public string Tipo { get; set; } = "";
        /// <summary>
        /// Points of the curve in list order. Tipo picks which grid dropdown lists the curve.
        /// </summary>
        public List<EpaCoord> Curva { get; set; } = new List<EpaCoord>();
    }

    public class EpaCoord
    {
        public double X { get; set; } = 0;
        public double Y { get; set; } = 0;

        public EpaCoord() { }
        public EpaCoord(double _x, double _y)
        {
            X = _x;
            Y = _y;
        }
    }

    /// <summary>
    /// Result values for one node. Quality and TimeStep are kept as text.
    /// </summary>
    public class EpanetNodeResult
    {
        public double Demand { get; set; }
        public double Head { get; set; }
        public double Pressure { get; set; }
        public string Quality { get; set; } = "";
        public string TimeStep { get; set; } = "";
    }

    public class EpanetLinkResult
    {
        public double Flow { get; set; }
        public double Velocity { get; set; }
        public double Headloss { get; set; }
        public string Status { get; set; } = "";
        public string TimeStep { get; set; } = "";
    }

    public class EpanetNode
    {
        /// <summary>
        /// Tags placed on grid rows to identify the name and elevation rows.
        /// </summary>
        public enum PROPERTY_TAG
        {
            NONE = 0,
            NOME = 1,
            QUOTA = 2,
        }
        public string Nome { get; set; } = "";
        public double Quota { get; set; }        
        public bool HasResults { get; set; }
        /// <summary>
        /// Initialised to an empty object so the result rows always have a non-null object to bind
        /// to.
        /// </summary>
        public EpanetNodeResult Results { get; set; } = new EpanetNodeResult();
    }

    public class EpaJunc : EpanetNode
    {
        public double Demand { get; set; }
        public double Emitter { get; set; }
        public string Pattern { get; set; } = "";
    }

    public class EpaResv : EpanetNode
    {
        public string Pattern { get; set; } = "";
    }

    public class EpaTank : EpanetNode
    {
        public double InitLevel { get; set; }
        public double MinLevel { get; set; }
        public double MaxLevel { get; set; }
        public double Diameter { get; set; }
        public double MinVol { get; set; }
        public string CurvaVol { get; set; } = "";

    }

    public class EpanetLink
    {
        public enum PROPERTY_TAG
        {
            NONE = 0,
            NOME = 1,
            MATERIALE = 2,
        }
        public string Nome { get; set; } = "";
        public string NodoIN { get; set; } = "";
        public string NodoOUT { get; set; } = "";
        /// <summary>
        /// Defaults to "Open", a value that appears in every status choice list above.
        /// </summary>
        public string Stato { get; set; } = "Open";
        public bool HasResults { get; set; }
        public EpanetLinkResult Results { get; set; } = new EpanetLinkResult();

    }

    public class EpaPipe : EpanetLink
    {
        public double Lung { get; set; }
        public double Diam { get; set; }
        /// <summary>
        /// Roughness value, whose label unit depends on EpaSettings.FormulaLoss.
        /// </summary>
        public double Scab { get; set; }
        public double PerdConc { get; set; }
        public string Materiale { get; set; } = "";
    }

    public class EpaPump : EpanetLink
    {
        public double Power { get; set; }
        public double Speed { get; set; }
        public double Price { get; set; }
        public string Curva { get; set; } = "";
        /// <summary>
        /// Names of patterns and curves picked from the dropdowns, where an empty string means none
        /// is selected.
        /// </summary>
        public string PatternVel { get; set; } = "";
        public string Eff_Curva { get; set; } = "";
        public string PatternPrice { get; set; } = "";
    }

    public class EpaValv : EpanetLink
    {
        public double Diam { get; set; }
        public double PerdConc { get; set; }
        public string Tipo { get; set; } = "";
        public string Setting { get; set; } = "";
    }
}
