/*
 * Keeps the settings of one culvert placed on an alignment and moves them between this object and
 * a CAD drawing. The settings cover shape, material, configuration, inlet, elevations, break
 * points, tailwater channel and roadway. The GetStrings_ and Get* label methods turn the integer
 * codes in forma, materiale, type and the channel and roadway fields into translated text through
 * the dictionary given to SetDizionario, which has to be set before them. DisegnaBloccoCulvert
 * erases the previous block and arrow, computes inlet, outlet and break points from the insertion
 * point and azimuth, stores them with the other values as xdata on a culvert block, and draws an
 * arrow block whose xdata carries the culvert's handle. LoadFromDrawing and LoadFromXdata read
 * that record back, UpdateXdata rewrites a copied record for a new alignment and position, and
 * GetCopyUSunits returns a feet and cfs copy.
 */
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace QuavaLio
{
    public class CulvertHY8
    {
        /// <summary>
        /// Xdata application name on the culvert block; LoadFromDrawing reads only entities
        /// carrying it, and EraseFromDrawing checks for it before erasing the block it finds by
        /// handle.
        /// </summary>
        public static string APP_NAME = "CD-C_CULVERTHY8";
        /// <summary>
        /// Xdata application name on the direction arrow block; the entry after the name holds the
        /// culvert block's handle, which EraseFromDrawing matches against NomeInterno to find the
        /// arrow.
        /// </summary>
        public static string APP_NAME_DIR = "CD-C_CULVERTHY8_DIR";
        /// <summary>
        /// Extension the FileHY8 getter appends to the culvert name.
        /// </summary>
        public static string HY8_EXT = ".hy8";
        /// <summary>
        /// Metres to feet; GetCopyUSunits multiplies every length and elevation by it, so a 50 m
        /// barrel becomes 164.042 ft.
        /// </summary>
        public static double mTOft = 3.28084;
        /// <summary>
        /// Cubic metres per second to cubic feet per second, applied to Portata in GetCopyUSunits:
        /// the default 3 m³/s becomes 105.9441 cfs.
        /// </summary>
        public static double mcsTOcfs = 35.3147;
        /// <summary>
        /// Reverse factors, feet to metres and cfs to m³/s.
        /// </summary>
        public static double ftTOm = 0.3047999902464003;
        public static double cfsTOmcs = 0.028316819907857067;

        /// <summary>
        /// Fixed en-US culture, so the chainages in getStringaDatiTracciato always print with a
        /// point decimal and comma grouping whatever the machine's culture. The attribute chainage
        /// and GetProgressivaKM format with the current culture instead.
        /// </summary>
        CultureInfo ci = new CultureInfo("en-US");

        /// <summary>
        /// Shape codes start at 1 and are stored as int in forma. The label lists built in the same
        /// order are zero-based, so list position i stands for code i + 1.
        /// GetStrings_CULVERT_SHAPES offers only the first two codes.
        /// </summary>
        public enum CULVERT_SHAPE
        {
            CIRCULAR = 1,
            CONCRETE_BOX, 
            ELLIPTICAL, 
            PIPE_ARCH,
            USER_DEF,
            OPEN_BOTTOM_ARCH,
            LOW_PROF_ARCH,
            HIGH_PROF_ARCH,
            METAL_BOX,
            CONCRETE_OPEN_BUTTON_ARCH,
            SOUTH_DAKOTA_CONCRETE_BOX
        };

        /// <summary>
        /// Tailwater channel codes held in _TWsectionType; GetStrings_TAILW_SHAPES offers labels
        /// for the first four only, while GetChannelType names all six.
        /// </summary>
        public enum CHANNEL_TYPE
        {
            RECT = 1,
            TRAP,
            TRIANG,
            IRREG,
            RATING_CURV,
            CONSTANT_TW
        };

        public enum ROADWAY_PROFILE
        {
            CONSTANT = 1,
            IRREG
        };

        public enum ROADWAY_SURFACE
        {
            PAVED = 1,
            GRAVEL,
            CUSTOM
        };

        /// <summary>
        /// Material codes for a circular barrel. The same materiale field holds a code from a
        /// different enum when forma is another shape, so its meaning always depends on forma.
        /// </summary>
        public enum MATERIALS_CIRCULAR
        {
            CONCRETE = 1,
            CORR_STEEL,
            CORR_ALL,
            PVC,
            HDPE,
            PE
        }

        /// <summary>
        /// Circular configurations. STRAIGHT, SINGLE_BB and DOUBLE_BB (1, 5, 6) decide which inlet
        /// list GetStrings_CULVERT_INLET_TYPE offers, and the last two make DisegnaBloccoCulvert
        /// compute break points.
        /// </summary>
        public enum CULVERT_TYPE_CIRCULAR
        {
            STRAIGHT = 1,
            SIDE_TAPER_CIRC,
            SIDE_TAPER_RECT,
            SLOPE_TAPER,
            SINGLE_BB,
            DOUBLE_BB
        }

        public enum CULVERT_INLET_TYPE_CIRCULAR_STRAIGHT
        {
            S_EDGE_HEADWALL =1,
            GROOVED_P ,
            GROOVED_H,
            BEVELED_1_1,
            BEVELED_1_5_1,
            MITERED
        }

        public enum MATERIALS_CONCRETE_BOX
        {
            CONCRETE = 1
        }


        /// <summary>
        /// Box configurations share the type field with the circular ones but are numbered
        /// differently: single broken-back is 4 here and 5 for circular, so type must always be
        /// read together with forma.
        /// </summary>
        public enum CULVERT_TYPE_CONCRETE_BOX
        {
            STRAIGHT = 1,
            SIDE_TAPER,
            SLOPE_TAPER,
            SINGLE_BB,
            DOUBLE_BB
        };

        public enum CULVERT_INLET_TYPE_CONCRETE_BOX_STRAIGHT
        {
            S_EDGE_HEADWALL = 1,
            BEVELED_1_5_1_H,
            BEVELED_1_1_H,
            S_EDGE_WINGWALL_30_75,
            S_EDGE_WINGWALL_90_15,
            S_EDGE_WINGWALL_0,
            BEVELED_1_5_1_W,
            BEVELED_1_1_W
        }

        public enum MATERIALS_ELLIPTICAL
        {
            STEEL_ALL = 1,
            CONCRETE
        }

        public enum MATERIALS_OPEN_BOTTOM_ARCH_to_METALBOX
        {
            CORR_STEEL = 1,
            CORR_ALL
        }

        public enum MATERIALS_PIPE_ARCH
        {
            STEEL_ALL = 1,
            STEEL_PLATE, 
            ALL_PLATE, 
            CONCRETE
        }

        public enum MATERIALS_USER_DEF
        {
            CORR_METAL = 1,
            CONCRETE
        }

        public enum CULVERT_TYPE_USER_DEF
        {
            STRAIGHT = 1
        }

        public enum CULVERT_INLET_TYPE_USER_DEF_STRAIGHT
        {
            PROJECTING = 1,
            MITERED ,
            S_EDGE_HEADWALL,
            BEVELED
        }

        public enum MATERIALS_CONCRETE_OPEN_BUTTON_ARCH_SOUTH_DAKOTA
        {
            CONCRETE = 1
        }

        /// <summary>
        /// Codes matching the four inlet labels offered for the tapered configurations of circular
        /// concrete and box barrels.
        /// </summary>
        public enum CULVERT_INLET_TYPE_NO_STRAIGHT
        {
            S_EDGE_WINGWALL = 1,
            BEVELED_W_15_26,
            BEVELED_W_26_45,
            BEVELED_W_45_90
        }

        // The names HY8_IO reads and writes the file codes under; each value is the 1-based position of the matching
        // enum above (shape, circular material, circular configuration, inlet; box inlets 6-8 are the orifice and
        // bullnosed entries of the box tables).
        public enum CIVIL_CROSS_SECTION { HORIZONTAL_ELLIPSE = CULVERT_SHAPE.CIRCULAR, BOX = CULVERT_SHAPE.CONCRETE_BOX }

        public enum CIVIL_CULVERT_MATERIAL_NEW { CONCRETE2 = 1, CORRUGATED_STEEL, ALUMINIUM, PVC, CORRUGATED_HDPE, POLYETHYLENE }

        public enum CIVIL_CULVERT_TYPE { Unsubmerged = 1, Inlet_control, Outlet_control_HW, Outlet_control_TW, Mild_slope, Steep_slope }

        public enum CIVIL_CULVERT_INLET_TYPE
        {
            SCREWED_OR_WALL = 1, PROJECTING, MITERED, THIN_EDGE, INWARD_PROJECTING, BEVELED_OR_GRADUAL,
            ORIFICE_T1 = 6, ORIFICE_T2, BULLNOSED_OR_TAPERED
        }

        public enum CIVIL_TW_SECTION_TYPE_NEW { CIVIL_IRREGULAR = CHANNEL_TYPE.IRREG }

        /// <summary>
        /// Translation dictionary that every label goes through via TrMsg. It stays null until
        /// SetDizionario runs, so a label method that reaches a TrMsg call before then throws
        /// NullReferenceException.
        /// </summary>
        IDizionarioMgd diz;

        /// <summary>
        /// Must run before the GetStrings_ and Get* label methods and before isSingleBB or
        /// isDoubleBB.
        /// </summary>
        internal void SetDizionario(IDizionarioMgd _diz)
        {
            diz = _diz;
        }

        /// <summary>
        /// List exposed through ExistingCulverts; GetCopyUSunits' copy shares this same list
        /// instance, since MemberwiseClone copies the reference.
        /// </summary>
        private List<string> existingCulverts = new List<string>();

        private string nome = "";
        /// <summary>
        /// Handle of the culvert block reference in the drawing, set by LoadFromXdata.
        /// EraseFromDrawing uses it both to find the block and to match the arrow whose xdata names
        /// it.
        /// </summary>
        private string nomeInterno = "";

        private double progressiva = 0;
        /// <summary>
        /// Angle of the barrel in degrees. DisegnaBloccoCulvert converts it to radians and adds it
        /// to the azimuth it is given, so the default 90 turns the barrel a quarter turn from that
        /// azimuth.
        /// </summary>
        private double angolo = 90;
        /// <summary>
        /// The FileHY8 getter rebuilds the path from folderHY8 and nome; fileHY8 only keeps the
        /// last value assigned to the property.
        /// </summary>
        private string folderHY8 = "";
        private string fileHY8 = "";
        /// <summary>
        /// Flow in cubic metres per second, converted to cfs by GetCopyUSunits.
        /// </summary>
        private double portata = 3;
        /// <summary>
        /// forma is a CULVERT_SHAPE code. materiale, type and inletType hold codes from whichever
        /// enum matches forma, and for inlets also the configuration.
        /// </summary>
        private int forma = (int)CULVERT_SHAPE.CIRCULAR;
        private int materiale = (int)MATERIALS_CIRCULAR.CONCRETE;
        /// <summary>
        /// Barrel size across: DisegnaBloccoCulvert stretches the block by d_H for circular barrels
        /// and by _W for every other shape.
        /// </summary>
        private double d_H = 1;
        private double _W = 1;
        /// <summary>
        /// Both roughness values go into the xdata. GetMateriale can overwrite manning with a
        /// per-material default, while manningLower changes only through its property.
        /// </summary>
        private double manning = 0.012;
        private double manningLower = 0.012;
        private int type = (int)CULVERT_TYPE_CIRCULAR.STRAIGHT;
        private int inletType = (int)CULVERT_INLET_TYPE_CIRCULAR_STRAIGHT.S_EDGE_HEADWALL;
        /// <summary>
        /// Inlet and outlet invert elevations. Pendenza divides their difference by lunghezza, so
        /// the defaults give (11 - 10) / 50 = 0.02.
        /// </summary>
        private double quota_in = 11;
        private double quota_out = 10;
        /// <summary>
        /// Broken-back data: each break has an elevation and a length measured from the inlet along
        /// the barrel. DisegnaBloccoCulvert reads the SBB pair for single and both DBB pairs for
        /// double broken-back barrels, with the second break at lunghezza_1_DBB + lunghezza_2_DBB
        /// from the inlet.
        /// </summary>
        private double quota_in_1_SBB = 0;
        private double lunghezza = 50;
        private double lunghezza_1_SBB = 0;
        private double quota_in_1_DBB = 0;
        private double quota_in_2_DBB = 0;
        private double lunghezza_1_DBB = 0;
        private double lunghezza_2_DBB = 0;
        private int barrels = 1;

        /// <summary>
        /// Tailwater channel values. GetCopyUSunits converts _TW_W and _TW_invert_elev to feet and
        /// leaves _TW_m, _TW_slope and _TW_Manning as they are.
        /// </summary>
        private int _TWsectionType = (int)CHANNEL_TYPE.RECT;
        private double _TW_W = 2;
        private double _TW_m = 1.5;
        private double _TW_slope = 0.01;
        private double _TW_Manning = 0.033;
        private double _TW_invert_elev = 10;

        /// <summary>
        /// Roadway values. GetCopyUSunits converts _RW_quota, _RW_W and _RW_L to feet; the profile
        /// and surface codes are read by GetRoadProfile and GetRoadSurface.
        /// </summary>
        private int _RW_profilo = (int)ROADWAY_PROFILE.CONSTANT;
        private double _RW_quota = 20;
        private double _RW_W = 30;
        private double _RW_L = 100;
        private int _RW_Surface = (int)ROADWAY_SURFACE.PAVED;

        private bool isHY8Custom = false;

        /// <summary>
        /// Alignment identity, written into xdata positions 2 and 3 by DisegnaBloccoCulvert and
        /// UpdateXdata and compared against them by LoadFromXdata.
        /// </summary>
        private string nomeTrac = "";
        private string nomeInternoTrac = "";
        private bool isBeenRed = false;
        /// <summary>
        /// Chainage range of the alignment; IsValidProg accepts progressiva only inside it, both
        /// ends included.
        /// </summary>
        private double progI = 0;
        private double progF = 100;

        /// <summary>
        /// Written as the last xdata entry and read back only from a 22-entry record.
        /// </summary>
        private double sp = 0.1;


        /// <summary>
        /// Labels in CHANNEL_TYPE order from RECT to IRREG, so position i stands for code i + 1.
        /// </summary>
        public string[] GetStrings_TAILW_SHAPES()
        {
            string[] vett = new[] { diz.TrMsg("Rettangolare"), diz.TrMsg("Trapezia"), diz.TrMsg("Triangolare"), diz.TrMsg("Irregolare") };
            return vett;
        }

        /// <summary>
        /// Labels for the first two CULVERT_SHAPE codes only.
        /// </summary>
        public string[] GetStrings_CULVERT_SHAPES()
        {
            string[] vett = new[] { diz.TrMsg("Circolare"), diz.TrMsg("Scatolare in cls") };
            return vett;
        }

        /// <summary>
        /// Material labels for the given shape, each list in the order of that shape's material
        /// enum (circular matches MATERIALS_CIRCULAR one to one). A value outside CULVERT_SHAPE
        /// gets null.
        /// </summary>
        public string[] GetStrings_CULVERT_MATERIALS(CULVERT_SHAPE shape)
        {
            switch(shape)
            {
                case CULVERT_SHAPE.CIRCULAR:
                    {
                        string[] vett = new[] { diz.TrMsg("Calcestruzzo"), diz.TrMsg("Acciaio corrugato"), diz.TrMsg("Alluminio corrugato"), diz.TrMsg("PVC"), diz.TrMsg("HDPE liscio"), diz.TrMsg("PE corrugato") };
                        return vett;
                    }

                case CULVERT_SHAPE.CONCRETE_BOX:
                    {
                        string[] vett = new[] { diz.TrMsg("Calcestruzzo") };
                        return vett;
                    }

                case CULVERT_SHAPE.ELLIPTICAL:
                    {
                        string[] vett = new[] { diz.TrMsg("Acciaio o Alluminio"), diz.TrMsg("Calcestruzzo") };
                        return vett;
                    }

                case CULVERT_SHAPE.PIPE_ARCH:
                    {
                        string[] vett = new[] { diz.TrMsg("Acciaio o Alluminio"), diz.TrMsg("Piastra in acciaio"), diz.TrMsg("Piastra in alluminio"), diz.TrMsg("Calcestruzzo") };
                        return vett;
                    }

                case CULVERT_SHAPE.USER_DEF:
                    {
                        string[] vett = new[] { diz.TrMsg("Metallo corrugato"), diz.TrMsg("Calcestruzzo") };
                        return vett;
                    }

                case CULVERT_SHAPE.OPEN_BOTTOM_ARCH:
                case CULVERT_SHAPE.LOW_PROF_ARCH:
                case CULVERT_SHAPE.HIGH_PROF_ARCH:
                case CULVERT_SHAPE.METAL_BOX:
                    {
                        string[] vett = new[] { diz.TrMsg("Acciaio corrugato"), diz.TrMsg("Alluminio corrugato") };
                        return vett;
                    }

                case CULVERT_SHAPE.CONCRETE_OPEN_BUTTON_ARCH:
                    {
                        string[] vett = new[] { diz.TrMsg("Calcestruzzo") };
                        return vett;
                    }

                case CULVERT_SHAPE.SOUTH_DAKOTA_CONCRETE_BOX:
                    {
                        string[] vett = new[] { diz.TrMsg("Calcestruzzo") };
                        return vett;
                    }

                default:
                    return null;
            }
        }

        /// <summary>
        /// The shape comes from the argument, but the choice within circular and box shapes comes
        /// from the fields materiale and type. Materiale and Type must therefore already hold codes
        /// for that shape. Straight and broken-back barrels get the full inlet list, tapered ones
        /// the four labels following CULVERT_INLET_TYPE_NO_STRAIGHT, and a circular material code
        /// without a case gives null.
        /// </summary>
        public string[] GetStrings_CULVERT_INLET_TYPE(CULVERT_SHAPE shape)
        {
            switch (shape)
            {
                case CULVERT_SHAPE.CIRCULAR:
                    {
                        switch(materiale)
                        {
                            case (int)MATERIALS_CIRCULAR.CONCRETE:
                                {
                                    // Circular codes 1, 5 and 6; type 2 (circular side taper), for
                                    // example, falls to the four-entry tapered list.
                                    if (type == (int)CULVERT_TYPE_CIRCULAR.STRAIGHT || type == (int)CULVERT_TYPE_CIRCULAR.SINGLE_BB || type == (int)CULVERT_TYPE_CIRCULAR.DOUBLE_BB)
                                    {
                                        string[] vett = new[] { diz.TrMsg("Bordi squadrati e muro di testa"), diz.TrMsg("Bordi scanalati e sporgente"), diz.TrMsg("Bordi scanalati e muro di testa"),
                                                                diz.TrMsg("Bordi smussati (1:1)"),diz.TrMsg("Bordi smussati (1.5:1)"),diz.TrMsg("Raccordato al rilevato") };
                                        return vett;
                                    }
                                    else
                                    {
                                        string[] vett = new[] { diz.TrMsg("Bordo alto squadrato e muri d'ala (26°-90°)"),diz.TrMsg("Bordo alto smussato e muri d'ala (15°-26°)"),
                                                                diz.TrMsg("Bordo alto smussato e muri d'ala (26°-45°)"),diz.TrMsg("Bordi alto e laterali smussati e muri d'ala (45°-90°)") };
                                        return vett;
                                    }
                                }

                            // Corrugated steel and aluminium share one list whose order differs
                            // from CULVERT_INLET_TYPE_CIRCULAR_STRAIGHT, so a position here is not
                            // that enum's code minus one.
                            case (int)MATERIALS_CIRCULAR.CORR_STEEL:
                            case (int)MATERIALS_CIRCULAR.CORR_ALL:
                                {
                                    if (type == (int)CULVERT_TYPE_CIRCULAR.STRAIGHT || type == (int)CULVERT_TYPE_CIRCULAR.SINGLE_BB || type == (int)CULVERT_TYPE_CIRCULAR.DOUBLE_BB)
                                    {
                                        string[] vett = new[] { diz.TrMsg("Sporgente"), diz.TrMsg("Raccordato al rilevato"), diz.TrMsg("Bordi squadrati e muro di testa"),
                                                                diz.TrMsg("Bordi smussati (1:1)"),diz.TrMsg("Bordi smussati (1.5:1)") };
                                        return vett;
                                    }
                                    else
                                    {
                                        string[] vett = new[] { diz.TrMsg("Bordo alto squadrato e muri d'ala (26°-90°)"),diz.TrMsg("Bordo alto smussato e muri d'ala (15°-26°)"),
                                                                diz.TrMsg("Bordo alto smussato e muri d'ala (26°-45°)"),diz.TrMsg("Bordi alto e laterali smussati e muri d'ala (45°-90°)") };
                                        return vett;
                                    }
                                }

                            // The PVC, HDPE and PE lists don't depend on type;
                            // GetStrings_CULVERT_TYPE offers only straight and broken-back
                            // configurations for these materials.
                            case (int)MATERIALS_CIRCULAR.PVC:
                                {
                                    string[] vett = new[] { diz.TrMsg("Bordi squadrati e muro di testa"), diz.TrMsg("Bordi smussati (1:1)"),
                                                            diz.TrMsg("Bordi smussati (1.5:1)"), diz.TrMsg("Raccordato al rilevato") };
                                    return vett;
                                }

                            case (int)MATERIALS_CIRCULAR.HDPE:
                            case (int)MATERIALS_CIRCULAR.PE:
                                {
                                    string[] vett = new[] { diz.TrMsg("Bordi squadrati e muro di testa"), diz.TrMsg("Bordi smussati (1:1)"), diz.TrMsg("Bordi smussati (1.5:1)"),
                                                            diz.TrMsg("Sporgente"), diz.TrMsg("Raccordato al rilevato")};
                                    return vett;
                                }

                            default:
                                return null;
                        }
                    }

                case CULVERT_SHAPE.CONCRETE_BOX:
                    {
                        // Box codes 1, 4 and 5; the eight-entry list follows
                        // CULVERT_INLET_TYPE_CONCRETE_BOX_STRAIGHT.
                        if (type == (int)CULVERT_TYPE_CONCRETE_BOX.STRAIGHT || type == (int)CULVERT_TYPE_CONCRETE_BOX.SINGLE_BB || type == (int)CULVERT_TYPE_CONCRETE_BOX.DOUBLE_BB)
                        {
                            string[] vett = new[] { diz.TrMsg("Bordi squadrati e muro di testa"), diz.TrMsg("Bordi smussati (1.5:1) e muro di testa"), diz.TrMsg("Bordi smussati (1:1) e muro di testa"),
                                                    diz.TrMsg("Bordi squadrati e muri d'ala (30°-75°)"),diz.TrMsg("Bordi squadrati e muri d'ala (90° e 15°)"),diz.TrMsg("Bordi squadrati e muri d'ala (0°)"),
                                                    diz.TrMsg("Bordi smussati (1.5:1) e muri d'ala (18-°34°)"),diz.TrMsg("Bordi smussati (1:1) e muri d'ala (45°)") };
                            return vett;
                        }
                        else
                        {
                            string[] vett = new[] { diz.TrMsg("Bordo alto squadrato e muri d'ala (26°-90°"), diz.TrMsg("Bordo alto smussato e muri d'ala (15°-26°"),
                                                    diz.TrMsg("Bordo alto smussato e muri d'ala (26°-45°"),diz.TrMsg("Bordi alto e laterali smussati e muri d'ala (45°-90°") };
                            return vett;
                        }
                    }

                case CULVERT_SHAPE.ELLIPTICAL:
                    {
                        string[] vett = new[] { diz.TrMsg("Muro di testa"), diz.TrMsg("Raccordato al rilevato"), diz.TrMsg("Smussato"),
                                                diz.TrMsg("Sporgente") };
                        return vett;
                    }
                
                case CULVERT_SHAPE.PIPE_ARCH:
                    {
                        string[] vett = new[] { diz.TrMsg("Sporgente"), diz.TrMsg("Raccordato al rilevato"), diz.TrMsg("Muro di testa")};
                        return vett;
                    }

                case CULVERT_SHAPE.USER_DEF:
                case CULVERT_SHAPE.OPEN_BOTTOM_ARCH:
                case CULVERT_SHAPE.LOW_PROF_ARCH:
                case CULVERT_SHAPE.HIGH_PROF_ARCH:
                case CULVERT_SHAPE.METAL_BOX:
                    {
                        string[] vett = new[] { diz.TrMsg("Sporgente"), diz.TrMsg("Raccordato al rilevato"), diz.TrMsg("Bordi squadrati e muro di testa"),
                                                diz.TrMsg("Bordi Smussati") };
                        return vett;
                    }

                case CULVERT_SHAPE.CONCRETE_OPEN_BUTTON_ARCH:
                    {
                        string[] vett = new[] { diz.TrMsg("Raccordato al rilevato"), diz.TrMsg("Bordi squadrati e muro di testa"), diz.TrMsg("Muri d'ala (45°)") };
                        return vett;
                    }

                case CULVERT_SHAPE.SOUTH_DAKOTA_CONCRETE_BOX:
                    {
                        // The South Dakota box offers five numbered configurations whatever type
                        // holds.
                        string[] vett = new[] {  diz.TrMsg("Config.1"), diz.TrMsg("Config.2"), diz.TrMsg("Config.3"), diz.TrMsg("Config.4"), diz.TrMsg("Config.5") };
                        return vett;
                    }

                default:
                    return null;
            }
        }

        /// <summary>
        /// Configuration labels for the shape; for circular barrels the list length depends on the
        /// materiale field.
        /// </summary>
        public string[] GetStrings_CULVERT_TYPE(CULVERT_SHAPE shape)
        {
            switch (shape)
            {
                case CULVERT_SHAPE.CIRCULAR:
                    {
                        // Concrete and the corrugated metals get all six configurations in
                        // CULVERT_TYPE_CIRCULAR order.
                        if (materiale == (int)MATERIALS_CIRCULAR.CONCRETE || materiale == (int)MATERIALS_CIRCULAR.CORR_ALL || materiale == (int)MATERIALS_CIRCULAR.CORR_STEEL)
                        {
                            string[] vett = new[] { diz.TrMsg("Diritto"), diz.TrMsg("Ingresso a lati rastremati (circolare)"), diz.TrMsg("Ingresso a lati rastremati (rettangolare)"),
                                                    diz.TrMsg("Ingresso a fondo rastremato"), diz.TrMsg("Broken-Back singolo"), diz.TrMsg("Broken-Back doppio") };
                            return vett;
                        }
                        else
                        {
                            // These three entries are STRAIGHT, SINGLE_BB and DOUBLE_BB (codes 1,
                            // 5, 6), so position i no longer equals code i + 1: position 1 stands
                            // for code 5.
                            string[] vett = new[] { diz.TrMsg("Diritto"),  diz.TrMsg("Broken-Back singolo"), diz.TrMsg("Broken-Back doppio") };
                            return vett;
                        }
                    }
                
                case CULVERT_SHAPE.CONCRETE_BOX:
                    {
                        string[] vett = new[] { diz.TrMsg("Diritto"), diz.TrMsg("Ingresso a lati rastremati"), diz.TrMsg("Ingresso a fondo rastremato"),
                                                diz.TrMsg("Broken-Back singolo"), diz.TrMsg("Broken-Back doppio") };
                        return vett;
                    }

                case CULVERT_SHAPE.ELLIPTICAL:
                case CULVERT_SHAPE.PIPE_ARCH:
                case CULVERT_SHAPE.USER_DEF:
                case CULVERT_SHAPE.OPEN_BOTTOM_ARCH:
                case CULVERT_SHAPE.LOW_PROF_ARCH:
                case CULVERT_SHAPE.HIGH_PROF_ARCH:
                case CULVERT_SHAPE.METAL_BOX:
                case CULVERT_SHAPE.CONCRETE_OPEN_BUTTON_ARCH:
                    {
                        // Each shape grouped here has the straight configuration only.
                        string[] vett = new[] { diz.TrMsg("Diritto") };
                        return vett;
                    }

                case CULVERT_SHAPE.SOUTH_DAKOTA_CONCRETE_BOX:
                    {
                        string[] vett = new[] { diz.TrMsg("Diritto (muri d'ala a 0°)"), diz.TrMsg("Diritto (muri d'ala a 30°)"), diz.TrMsg("Broken-Back singolo"), diz.TrMsg("Broken-Back doppio") };
                        return vett;
                    }

                default:
                    return null;
            }
        }

        public string[] GetStrings_ROAD_SURFACE()
        {
            string[] vett = new[] 
            { diz.TrMsg("Pavimentata"), diz.TrMsg("Sterrata"), diz.TrMsg("Custom") };
            return vett;
        }

        /// <summary>
        /// Translates _RW_profilo; an unknown code returns null without reaching the dictionary.
        /// </summary>
        internal string GetRoadProfile()
        {
            switch (_RW_profilo)
            {
                case (int)ROADWAY_PROFILE.CONSTANT:
                    return diz.TrMsg("Costante");

                case (int)ROADWAY_PROFILE.IRREG:
                    return diz.TrMsg("Irregolare");

                default:
                    return null;
            }
        }

        /// <summary>
        /// Translates _RW_Surface with the same labels GetStrings_ROAD_SURFACE lists, in code
        /// order.
        /// </summary>
        internal string GetRoadSurface()
        {
            switch (_RW_Surface)
            {
                case (int)ROADWAY_SURFACE.PAVED:
                    return diz.TrMsg("Pavimentata");

                case (int)ROADWAY_SURFACE.GRAVEL:
                    return diz.TrMsg("Sterrata");

                case (int)ROADWAY_SURFACE.CUSTOM:
                    return diz.TrMsg("Custom");

                default:
                    return null;
            }
        }

        /// <summary>
        /// Translates _TWsectionType, including the rating curve and constant tailwater codes that
        /// GetStrings_TAILW_SHAPES doesn't list.
        /// </summary>
        internal string GetChannelType()
        {
            switch (_TWsectionType)
            {
                case (int)CHANNEL_TYPE.RECT:
                    return diz.TrMsg("Rettangolare");

                case (int)CHANNEL_TYPE.TRAP:
                    return diz.TrMsg("Trapezia");

                case (int)CHANNEL_TYPE.TRIANG:
                    return diz.TrMsg("Triangolare");

                case (int)CHANNEL_TYPE.IRREG:
                    return diz.TrMsg("Irregolare");

                case (int)CHANNEL_TYPE.RATING_CURV:
                    return diz.TrMsg("Scala delle portate");

                case (int)CHANNEL_TYPE.CONSTANT_TW:
                    return diz.TrMsg("Livello costante");

                default:
                    return null;
            }
        }

        /// <summary>
        /// Label of the current configuration, reading type under the enum that matches forma. Only
        /// circular, concrete box and user-defined shapes are named; every other shape, and any
        /// type code outside its enum, gives null.
        /// </summary>
        internal string GetCulvertType()
        {
            switch (forma)
            {
                case (int)CULVERT_SHAPE.CIRCULAR:
                    {
                        switch(type)
                        {
                            case (int)CULVERT_TYPE_CIRCULAR.STRAIGHT:
                                return diz.TrMsg("Diritto");

                            case (int)CULVERT_TYPE_CIRCULAR.SIDE_TAPER_CIRC:
                                return diz.TrMsg("Ingresso a lati rastremati (circolare)");

                            case (int)CULVERT_TYPE_CIRCULAR.SIDE_TAPER_RECT:
                                return diz.TrMsg("Ingresso a lati rastremati (rettangolare)");

                            case (int)CULVERT_TYPE_CIRCULAR.SLOPE_TAPER:
                                return diz.TrMsg("Ingresso a fondo rastremato");

                            case (int)CULVERT_TYPE_CIRCULAR.SINGLE_BB:
                                return diz.TrMsg("Broken-Back singolo");

                            case (int)CULVERT_TYPE_CIRCULAR.DOUBLE_BB:
                                return diz.TrMsg("Broken-Back doppio");

                            default:
                                return null;
                        }
                    }

                case (int)CULVERT_SHAPE.CONCRETE_BOX:
                    {
                        switch (type)
                        {
                            case (int)CULVERT_TYPE_CONCRETE_BOX.STRAIGHT:
                                return diz.TrMsg("Diritto");

                            case (int)CULVERT_TYPE_CONCRETE_BOX.SIDE_TAPER:
                                return diz.TrMsg("Ingresso a lati rastremati");

                            case (int)CULVERT_TYPE_CONCRETE_BOX.SLOPE_TAPER:
                                return diz.TrMsg("Ingresso a fondo rastremato");

                            case (int)CULVERT_TYPE_CONCRETE_BOX.SINGLE_BB:
                                return diz.TrMsg("Broken-Back singolo");

                            case (int)CULVERT_TYPE_CONCRETE_BOX.DOUBLE_BB:
                                return diz.TrMsg("Broken-Back doppio");

                            default:
                                return null;
                        }
                    }

                case (int)CULVERT_SHAPE.ELLIPTICAL:
                    return null;

                case (int)CULVERT_SHAPE.PIPE_ARCH:
                    return null;

                case (int)CULVERT_SHAPE.USER_DEF:
                    {
                        switch (type)
                        {
                            case (int)CULVERT_TYPE_USER_DEF.STRAIGHT:
                                return diz.TrMsg("Diritto");

                            default:
                                return null;
                        }
                    }

                case (int)CULVERT_SHAPE.OPEN_BOTTOM_ARCH:
                    return null;

                case (int)CULVERT_SHAPE.LOW_PROF_ARCH:
                    return null;

                case (int)CULVERT_SHAPE.HIGH_PROF_ARCH:
                    return null;

                case (int)CULVERT_SHAPE.METAL_BOX:
                    return null;

                case (int)CULVERT_SHAPE.CONCRETE_OPEN_BUTTON_ARCH:
                    return null;

                case (int)CULVERT_SHAPE.SOUTH_DAKOTA_CONCRETE_BOX:
                    return null;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Compares translated labels, so the result follows GetCulvertType. It is true only for
        /// circular code 6 or box code 5, and false for any shape GetCulvertType returns null for.
        /// </summary>
        internal bool isDoubleBB()
        {
            if (GetCulvertType() == diz.TrMsg("Broken-Back doppio"))
                return true;

            return false;
        }

        /// <summary>
        /// Likewise true only for circular code 5 or box code 4.
        /// </summary>
        internal bool isSingleBB()
        {
            if (GetCulvertType() == diz.TrMsg("Broken-Back singolo"))
                return true;

            return false;
        }

        /// <summary>
        /// Returns the material label for forma and materiale. With isToEditManning true it also
        /// overwrites manning with that material's default roughness; corrugated aluminium, for
        /// example, sets 0.031. Cases returning null leave manning unchanged.
        /// </summary>
        internal string GetMateriale(bool isToEditManning)
        {
            switch (forma)
            {
                case (int)CULVERT_SHAPE.CIRCULAR:
                    {
                        switch (materiale)
                        {
                            case (int)MATERIALS_CIRCULAR.CONCRETE:
                                {
                                    if (isToEditManning)
                                        manning = 0.0143;
                                    return diz.TrMsg("Calcestruzzo");
                                }
                            case (int)MATERIALS_CIRCULAR.CORR_STEEL:
                                {
                                    if (isToEditManning)
                                        manning = 0.024;
                                    return diz.TrMsg("Acciaio corrugato");
                                }
                            case (int)MATERIALS_CIRCULAR.CORR_ALL:
                                {
                                    if (isToEditManning)
                                        manning = 0.031;
                                    return diz.TrMsg("Alluminio corrugato");
                                }
                            case (int)MATERIALS_CIRCULAR.PVC:
                                {
                                    if (isToEditManning)
                                        manning = 0.011;
                                    return diz.TrMsg("PVC");
                                }
                            case (int)MATERIALS_CIRCULAR.HDPE:
                                {
                                    if (isToEditManning)
                                        manning = 0.012;
                                    return diz.TrMsg("HDPE liscio");
                                }
                            case (int)MATERIALS_CIRCULAR.PE:
                                {
                                    if (isToEditManning)
                                        manning = 0.024;
                                    return diz.TrMsg("PE corrugato");
                                }

                            default:
                                return null;
                        }
                    }

                case (int)CULVERT_SHAPE.CONCRETE_BOX:
                    {
                        switch (materiale)
                        {
                            case (int)MATERIALS_CONCRETE_BOX.CONCRETE:
                                {
                                    if (isToEditManning)
                                        manning = 0.0143;
                                    return diz.TrMsg("Calcestruzzo");
                                }

                            default:
                                return null;
                        }
                    }

                case (int)CULVERT_SHAPE.ELLIPTICAL:
                    return null;

                case (int)CULVERT_SHAPE.PIPE_ARCH:
                    return null;

                case (int)CULVERT_SHAPE.USER_DEF:
                    {
                        switch (materiale)
                        {
                            case (int)MATERIALS_USER_DEF.CORR_METAL:
                                {
                                    if (isToEditManning)
                                        manning = 0.035;
                                    return diz.TrMsg("Metallo corrugato");
                                }
                            case (int)MATERIALS_USER_DEF.CONCRETE:
                                {
                                    if (isToEditManning)
                                        manning = 0.0143;
                                    return diz.TrMsg("Calcestruzzo");
                                }

                            default:
                                return null;
                        }
                    }

                case (int)CULVERT_SHAPE.OPEN_BOTTOM_ARCH:
                    return null;

                case (int)CULVERT_SHAPE.LOW_PROF_ARCH:
                    return null;

                case (int)CULVERT_SHAPE.HIGH_PROF_ARCH:
                    return null;

                case (int)CULVERT_SHAPE.METAL_BOX:
                    return null;

                case (int)CULVERT_SHAPE.CONCRETE_OPEN_BUTTON_ARCH:
                    return null;

                case (int)CULVERT_SHAPE.SOUTH_DAKOTA_CONCRETE_BOX:
                    return null;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Shape label for forma; unlike the configuration and material getters it names every
        /// CULVERT_SHAPE code.
        /// </summary>
        internal string GetForma()
        {
            switch (forma)
            {
                case (int)CULVERT_SHAPE.CIRCULAR:
                    return diz.TrMsg("Circolare");

                case (int)CULVERT_SHAPE.CONCRETE_BOX:
                    return diz.TrMsg("Scatolare in cls");

                case (int)CULVERT_SHAPE.ELLIPTICAL:
                    return diz.TrMsg("Ellittica");

                case (int)CULVERT_SHAPE.PIPE_ARCH:
                    return diz.TrMsg("Arco");

                case (int)CULVERT_SHAPE.USER_DEF:
                    return diz.TrMsg("Custom");

                case(int)CULVERT_SHAPE.OPEN_BOTTOM_ARCH:
                    return diz.TrMsg("Arco aperto");

                case(int)CULVERT_SHAPE.LOW_PROF_ARCH:
                    return diz.TrMsg("Arco a profilo basso");

                case(int)CULVERT_SHAPE.HIGH_PROF_ARCH:
                    return diz.TrMsg("Arco a profilo alto");

                case (int)CULVERT_SHAPE.METAL_BOX:
                    return diz.TrMsg("Scatolare in metallo");

                case (int)CULVERT_SHAPE.CONCRETE_OPEN_BUTTON_ARCH:
                    return diz.TrMsg("Arco aperto in cls");

                case (int)CULVERT_SHAPE.SOUTH_DAKOTA_CONCRETE_BOX:
                    return diz.TrMsg("Scatolare South Dakota");

                default:
                    return null;
            }
        }

        public string Nome
        {
            get
            {
                return this.nome;
            }
            set
            {
                nome = value;
            }
        }

        public double Progressiva
        {
            get
            {
                return this.progressiva;
            }
            set
            {
                progressiva = value;
            }
        }

        public double Angolo
        {
            get
            {
                return this.angolo;
            }
            set
            {
                angolo = value;
            }
        }

        /// <summary>
        /// The getter builds the path from FolderHY8 and Nome rather than returning the stored
        /// fileHY8: folder proj and name C1 give proj\C1.hy8. If either part is empty it returns an
        /// empty string.
        /// </summary>
        public string FileHY8
        {
            get
            {
                if (nome != "" && folderHY8 != "")
                    return FolderHY8 + "\\" + nome + HY8_EXT;
                else
                    return "";
            }
            // A non-empty path is split into nome and folderHY8, so proj\C1.hy8 sets the name C1
            // and the folder proj. Null or empty is only stored in fileHY8.
            set
            {
                fileHY8 = value;
                if (string.IsNullOrEmpty(fileHY8))
                    return;
                nome = Path.GetFileNameWithoutExtension(fileHY8);
                folderHY8 = Path.GetDirectoryName(fileHY8);
            }
        }

        /// <summary>
        /// Handle of the drawn culvert block reference, as set by LoadFromXdata.
        /// </summary>
        public string NomeInterno
        {
            get
            {
                return nomeInterno;
            }
            set
            {
                nomeInterno = value;
            }
        }

        public string NomeTrac
        {
            get
            {
                return this.nomeTrac;
            }
            set
            {
                nomeTrac = value;
            }
        }

        public string NomeInternoTrac
        {
            get
            {
                return this.nomeInternoTrac;
            }
            set
            {
                nomeInternoTrac = value;
            }
        }

        public double ProgI
        {
            get
            {
                return progI;
            }
            set
            {
                progI = value;
            }
        }

        public double ProgF
        {
            get
            {
                return progF;
            }
            set
            {
                progF = value;
            }
        }

        public string FolderHY8
        {
            get
            {
                return this.folderHY8;
            }
            set
            {
                folderHY8 = value;
            }
        }

        public double Portata
        {
            get
            {
                return this.portata;
            }
            set
            {
                portata = value;
            }
        }

        public int Forma
        {
            get
            {
                return this.forma;
            }
            set
            {
                forma = value;
            }
        }

        public int Materiale
        {
            get
            {
                return this.materiale;
            }
            set
            {
                materiale = value;
            }
        }

        public double D_H
        {
            get
            {
                return this.d_H;
            }
            set
            {
                d_H = value;
            }
        }

        public double W
        {
            get
            {
                return this._W;
            }
            set
            {
                _W = value;
            }
        }

        public double Manning
        {
            get
            {
                return this.manning;
            }
            set
            {
                manning = value;
            }
        }

        public int Type
        {
            get
            {
                return this.type;
            }
            set
            {
                type = value;
            }
        }

        public int InletType
        {
            get
            {
                return this.inletType;
            }
            set
            {
                inletType = value;
            }
        }

        public double Quota_in
        {
            get
            {
                return this.quota_in;
            }
            set
            {
                quota_in = value;
            }
        }

        public double Quota_out
        {
            get
            {
                return this.quota_out;
            }
            set
            {
                quota_out = value;
            }
        }

        public double Lunghezza
        {
            get
            {
                return this.lunghezza;
            }
            set
            {
                lunghezza = value;
            }
        }

        public int Barrels
        {
            get
            {
                return this.barrels;
            }
            set
            {
                barrels = value;
            }
        }

        public int TWsectionType
        {
            get
            {
                return this._TWsectionType;
            }
            set
            {
                _TWsectionType = value;
            }
        }

        public double TW_W
        {
            get
            {
                return this._TW_W;
            }
            set
            {
                _TW_W = value;
            }
        }

        public double TW_m
        {
            get
            {
                return this._TW_m;
            }
            set
            {
                _TW_m = value;
            }
        }

        public double TW_slope
        {
            get
            {
                return this._TW_slope;
            }
            set
            {
                _TW_slope = value;
            }
        }

        public double TW_Manning
        {
            get
            {
                return this._TW_Manning;
            }
            set
            {
                _TW_Manning = value;
            }
        }

        public double TW_invert_elev
        {
            get
            {
                return this._TW_invert_elev;
            }
            set
            {
                _TW_invert_elev = value;
            }
        }

        public int RW_profilo
        {
            get
            {
                return this._RW_profilo;
            }
            set
            {
                _RW_profilo = value;
            }
        }

        public double RW_quota
        {
            get
            {
                return this._RW_quota;
            }
            set
            {
                _RW_quota = value;
            }
        }

        public double RW_W
        {
            get
            {
                return this._RW_W;
            }
            set
            {
                _RW_W = value;
            }
        }

        public int RW_Surface
        {
            get
            {
                return this._RW_Surface;
            }
            set
            {
                _RW_Surface = value;
            }
        }

        /// <summary>
        /// Inlet minus outlet elevation over length, positive when the inlet is higher; a zero
        /// length gives NaN instead of an infinite value.
        /// </summary>
        public double Pendenza
        {
            get
            {
                if (lunghezza != 0)
                    return (quota_in - quota_out) / lunghezza;
                else
                    return double.NaN;
            }
        }

        public double RW_L
        {
            get
            {
                return this._RW_L;
            }
            set
            {
                _RW_L = value;
            }
        }

        public double Quota_in_1_SBB
        {
            get
            {
                return this.quota_in_1_SBB;
            }
            set
            {
                quota_in_1_SBB = value;
            }
        }

        public double Lunghezza_1_SBB
        {
            get
            {
                return this.lunghezza_1_SBB;
            }
            set
            {
                lunghezza_1_SBB = value;
            }
        }

        public double Quota_in_1_DBB
        {
            get
            {
                return this.quota_in_1_DBB;
            }
            set
            {
                quota_in_1_DBB = value;
            }
        }

        public double Quota_in_2_DBB
        {
            get
            {
                return this.quota_in_2_DBB;
            }
            set
            {
                quota_in_2_DBB = value;
            }
        }

        public double Lunghezza_1_DBB
        {
            get
            {
                return this.lunghezza_1_DBB;
            }
            set
            {
                lunghezza_1_DBB = value;
            }
        }

        public double Lunghezza_2_DBB
        {
            get
            {
                return this.lunghezza_2_DBB;
            }
            set
            {
                lunghezza_2_DBB = value;
            }
        }

        public double ManningLower
        {
            get
            {
                return manningLower;
            }
            set
            {
                manningLower = value;
            }
        }

        public List<string> ExistingCulverts
        {
            get
            {
                return existingCulverts;
            }
            set
            {
                existingCulverts = value;
            }
        }

        public bool IsHY8Custom
        {
            get
            {
                return isHY8Custom;
            }
            set
            {
                isHY8Custom = value;
            }
        }


        public bool IsBeenRed
        {
            get
            {
                return isBeenRed;
            }
            set
            {
                isBeenRed = value;
            }
        }

        public double Sp
        {
            get
            {
                return sp;
            }
            set
            {
                sp = value;
            }
        }

        /// <summary>
        /// Removes this culvert's drawn block and its direction arrow from the current drawing,
        /// both found through NomeInterno. DisegnaBloccoCulvert calls it first, so a redraw
        /// replaces the previous pair.
        /// </summary>
        internal void EraseFromDrawing()
        {
            IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();
            ITableUtilsMgd tableUtils = CADFactory.GetTableUtils();
            IGeneralUtilsMgd gUtils = CADFactory.GetGeneralUtils();

            // With no handle known, the direct erase is skipped and only the arrow search runs.
            if (NomeInterno != "")
            {
                IDatabaseMgd db = null;
                gUtils.GetCurDb(out db);
                IEntityIDMgd enBlockRefTracc = null;
                // GetEntityID returns nonzero when the handle resolves. The entity is erased only
                // if it also carries culvert xdata, so a handle now pointing at some other entity
                // leaves that entity alone.
                if (db.GetEntityID(out enBlockRefTracc, NomeInterno) != 0)
                {
                    CADDatoArrayMgd arrFilter = new CADDatoArrayMgd();
                    if (enBlockRefTracc.GetXData(APP_NAME, arrFilter) != 0 && arrFilter.GetCount() != 0)
                    {
                        entUtils.EraseEntity(enBlockRefTracc);
                    }
                }
            }

            // Filter for the arrow search: block references carrying APP_NAME_DIR xdata.
            CADDatoArrayMgd arr = new CADDatoArrayMgd();
            arr.Add(1001, CulvertHY8.APP_NAME_DIR);
            arr.Add(5020, "INSERT");
            CADDatoArrayMgd arrSS = new CADDatoArrayMgd();

            //cerca tutte le entità aventi le caratteristiche richieste
            if (entUtils.SSGetEntity(arrSS, "_X", null, null, arr, 10002) > 0)
            {
                // Each match is an arrow; its xdata entry at index 1 is the culvert handle that
                // DisegnaBloccoCulvert wrote after the application name.
                foreach (CADDatoArrayMgd.CADDato dato in arrSS)
                {
                    IBlockRefIDMgd br = dato.GetEntityID() as IBlockRefIDMgd;

                    CADDatoArrayMgd arrXDATA = new CADDatoArrayMgd();

                    if (br.GetXData(APP_NAME_DIR, arrXDATA) != 0)
                    {
                        if (arrXDATA[1].GetStringa() == NomeInterno)
                        {
                            entUtils.EraseEntity(br);
                            // Only the first matching arrow is erased.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One-line description of the alignment and its chainage range; ProgI 0 and ProgF 1250
        /// print as (Prog. in. = 0.00 - Prog. fin. = 1,250.00).
        /// </summary>
        internal string getStringaDatiTracciato()
        {
            return "Tracciato: " + NomeTrac + " (Prog. in. = " + ProgI.ToString("N2", ci) + " - Prog. fin. = " + ProgF.ToString("N2", ci) + ")";
        }

        /// <summary>
        /// Builds the 22-entry culvert xdata in a fixed order that LoadFromXdata and UpdateXdata
        /// read by position. The order is: application name (0), the integer 11 (1), alignment
        /// handle (2), alignment name (3), culvert name (4), chainage (5), angle (6), .hy8 path
        /// (7), opening brace (8), shape (9), material (10), length (11), D_H (12), W (13), inlet,
        /// outlet and two break points (14-17), both Manning values (18-19), closing brace (20), Sp
        /// (21). Inserting or moving an entry shifts every later index those readers use.
        /// </summary>
        internal void CreaCadDatoArrayXDATA(ref CADDatoArrayMgd arr, string nomeInternoTracciato, string nomeTrac, Point3DMgd ptIN, Point3DMgd ptOUT, Point3DMgd pt1BB, Point3DMgd pt2BB)
        {
            //App
            arr.Add(1001, APP_NAME);

            //Lunghezza new stringa
            arr.Add(1070, 11);

            //Nome interno trac nuovo
            arr.Add(1000, nomeInternoTracciato);

            //Nome trac
            arr.Add(1000, nomeTrac);

            //Nome culvert
            arr.Add(1000, Nome);

            //Progressiva
            arr.Add(1040, Progressiva);
            
            //angolo
            arr.Add(1040, Angolo);
            
            // hy8 file
            arr.Add(1000, FileHY8);

            //Inizio liste annidate
            arr.Add(1002, "{");

            //Forma - LISTE ANNIDATE
            arr.Add(1070, Forma);

            //Materiale - LIST ANNIDATE
            arr.Add(1070, Materiale);


            //Lunghezza - LISTE ANNIDATE
            arr.Add(1040, Lunghezza);

            //D_H - LISTE ANNIDATE
            arr.Add(1040, D_H);

            //W - LISTE ANNIDATE
            arr.Add(1040, W);

            //Pt in - LISTE ANNIDATE
            arr.Add(1010, ptIN);

            //Pt out - LISTE ANNIDATE
            arr.Add(1010, ptOUT);

            //Pt 1 BK - LISTE ANNIDATE
            arr.Add(1010, pt1BB);

            //Pt 2 BK - LISTE ANNIDATE
            arr.Add(1010, pt2BB);

            //manning - LISTE ANNIDATE
            arr.Add(1040, Manning);

            //manning lower - LISTE ANNIDATE
            arr.Add(1040, ManningLower);

            //Fine liste annidate
            arr.Add(1002, "}");

            // Sp sits after the closing brace as the last entry, which is where LoadFromXdata
            // looks for it.
            arr.Add(1040, Sp);
        }

        /// <summary>
        /// Copies a culvert xdata array into arrnew and retargets it. The alignment handle and name
        /// come from this object, the chainage becomes prognew, and each stored point is shifted by
        /// the offset from pntold to pntnew. Copying goes by type code, so an entry of any type not
        /// handled here would be dropped and push later entries off the fixed positions.
        /// </summary>
        internal void UpdateXdata(ref CADDatoArrayMgd arrnew, CADDatoArrayMgd arr, double prognew, Point3DMgd pntold, Point3DMgd pntnew)
        {
            // Offset applied to the stored points; moving from (0,0,0) to (25,0,0) gives dx 25, dy
            // 0, dz 0.
            double dx = pntnew.x - pntold.x;
            double dy = pntnew.y - pntold.y;
            double dz = pntnew.z - pntold.z;

            // First pass: a plain copy of each entry under its own type code.
            foreach (CADDatoArrayMgd.CADDato dato in arr)
            {
                switch (dato.Tipo)
                {
                    case 1000: // STRINGA
                        {
                            arrnew.Add(dato.Tipo, dato.GetStringa());
                            break;
                        }
                    case 1001: // STRINGA
                        {
                            arrnew.Add(dato.Tipo, dato.GetStringa());
                            break;
                        }
                    case 1002: // STRINGA
                        {
                            arrnew.Add(dato.Tipo, dato.GetStringa());
                            break;
                        }

                    case 1040: // double
                        {
                            arrnew.Add(dato.Tipo, dato.GetDouble());
                            break;
                        }

                    case 1010: // PUNTO
                        {
                            arrnew.Add(dato.Tipo, dato.GetPunto());
                            break;
                        }

                    case 1070: // INTERO
                        {
                            arrnew.Add(dato.Tipo, dato.GetIntero());
                            break;
                        }
                }
            }

            // Second pass overwrites by position in the CreaCadDatoArrayXDATA layout: 2 alignment
            // handle, 3 alignment name, 5 chainage, 14-17 the points.
            for (int i = 0; i < arrnew.GetCount(); i++)
            {
                if (i == 2)
                {
                    //aggiorno nome interno tracciato
                    arrnew[i].Set(NomeInternoTrac);
                }
                else if (i == 3)
                {
                    //aggiorno nome tracciato
                    arrnew[i].Set(nomeTrac);
                }
                else if (i == 5)
                {
                    //aggiorno progressiva
                    arrnew[i].Set(prognew);
                }
                else if (i == 14 || i == 15 || i == 16 || i == 17)
                {
                    // Points are read from the source array and written shifted into the copy.
                    Point3DMgd pt = arr[i].GetPunto();
                    // Only points whose x and y are both nonzero move, so the (0,0,0) break points
                    // left for barrels without broken backs stay at zero.
                    if (pt.x != 0 && pt.y != 0)
                    {
                        Point3DMgd ptmod = new Point3DMgd();
                        ptmod.x = pt.x + dx;
                        ptmod.y = pt.y + dy;
                        ptmod.z = pt.z + dz;

                        arrnew[i].Set(ptmod);
                    }
                }
            }
        }
        /// <summary>
        /// Stores handle as NomeInterno and fills the name, chainage, angle, .hy8 path and Sp from
        /// a culvert xdata array. Returns false when the record belongs to another alignment.
        /// Shape, material, dimensions, points and roughness in the nested list are not read here.
        /// </summary>
        internal bool LoadFromXdata(string handle, CADDatoArrayMgd arr, double progDaTrac)
        {
            NomeInterno = handle;
            // Position of the culvert name in the CreaCadDatoArrayXDATA layout. The alignment
            // check below rejects a record only when both its handle (index 2) and name (index 3)
            // differ from this object's, and it is skipped for arrays of three or fewer entries.
            int index = 4;

            // SE è stato copiato e ripulito questo if è inutile
            // SE non è stato copiato questo if serve perchè non dovrebbe essere casi di dover inserire un culvert non appartenente a questo tracciato
            if (arr.GetCount() > 3 && arr[2].GetStringa() != NomeInternoTrac && arr[3].GetStringa() != NomeTrac)
                return false;

            Nome = arr[index].GetStringa();
            index++;
            // Chainage stored in the record; the test below replaces it with progDaTrac when they
            // differ by more than 0.001. A NaN progDaTrac makes the difference NaN and the > test
            // false, so the stored chainage is kept.
            Progressiva = arr[index].GetDouble();

            // SE NON E' STATO COPIATO SERVE QUESTO IF PERCHE' 
            // Succede che si modifichi il file DWG con il nastro in un certo punto aggiungendo quattro punti
            // es: File originale, nastro su asse a progressiva 0
            // insert tra 0,0 e 25,0
            // file2 --> cut and paste in posizione diversa nella prog. 25
            // file2 --> add point del nastro tra 0,0 e 25,0 a 25,0 e 50,0
            // Quindi questo problema si risolve in parte, 4 punti due si trovano nella prog corretta 2 continua ad essere disallineati
            if (progDaTrac != double.NaN && Math.Abs(Progressiva - progDaTrac) > 0.001)
                Progressiva = progDaTrac;

            index++;
            Angolo = arr[index].GetDouble();
            index++;

            // Setting FileHY8 to a non-empty path also overwrites Nome and FolderHY8 from the path,
            // so the name read at index 4 is replaced by the file name without extension.
            FileHY8 = arr[index].GetStringa();
            // Sp is read only from a record of exactly 22 entries; a record of any other length
            // keeps the current Sp.
            if (arr.GetCount() == 22)
            {
                Sp = arr[arr.GetCount() - 1].GetDouble();
            }

            return true;
        }

        /// <summary>
        /// Inclusive test against ProgI and ProgF: with the defaults 0 and 100, chainage 100 passes
        /// and 100.01 fails.
        /// </summary>
        internal bool IsValidProg()
        {
            if (progressiva > progF || progressiva < progI)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Loads this object from a drawn culvert block: reads its APP_NAME xdata and handle, asks
        /// the alignment for the chainage at the block's insertion point, and passes both to
        /// LoadFromXdata. Returns false for a null id, an entity without the xdata, or a record
        /// from another alignment.
        /// </summary>
        internal bool LoadFromDrawing(IEntityIDMgd id, ITracciato trac)
        {
            if (id == null)
                return false;

            CADDatoArrayMgd arr = new CADDatoArrayMgd();

            if (id.GetXData(APP_NAME, arr) != 0)
            {
                // The handle becomes NomeInterno, which ties later erases and redraws to this
                // block.
                IBlockRefIDMgd br = id as IBlockRefIDMgd;
                string handle = "";
                br.GetAsciiHandle(ref handle);

                CADDatoArrayMgd arrdati = new CADDatoArrayMgd();
                // Requests group 10, the point DisegnaBloccoCulvert wrote as insertion point; if
                // it can't be read, progressiva_trac stays NaN and the stored chainage is kept.
                arrdati.Add(10);
                Point3DMgd pt = new Point3DMgd();
                double progressiva_trac = double.NaN;

                if (br.GetDato(arrdati) != 0)
                {
                    pt = arrdati[0].GetPunto();
                    // getDatiSuPunto fills progressiva_trac with the alignment's chainage at that
                    // point, which LoadFromXdata takes over the stored value when they differ.
                    trac.getDatiSuPunto(pt, ref progressiva_trac);
                }

                if (LoadFromXdata(handle, arr, progressiva_trac)) //loading dati da drawing to classe
                {
                    return true;
                }
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Returns a copy with lengths and elevations in feet and flow in cfs, leaving this object
        /// in metres. Angles, chainage, Manning values, slopes, _TW_m and Sp are copied unchanged.
        /// Both elevations and the length scale by the same factor, so Pendenza stays the same.
        /// </summary>
        internal CulvertHY8 GetCopyUSunits()
        {
            CulvertHY8 retv = new CulvertHY8();

            // MemberwiseClone copies field values shallowly, so the copy shares diz and the
            // ExistingCulverts list with this object.
            retv = (CulvertHY8)MemberwiseClone();

            retv.D_H = D_H * mTOft;
            retv.Lunghezza = Lunghezza * mTOft;
            retv.Lunghezza_1_DBB = Lunghezza_1_DBB * mTOft;
            retv.Lunghezza_1_SBB = Lunghezza_1_SBB * mTOft;
            retv.Lunghezza_2_DBB = Lunghezza_2_DBB * mTOft;
            retv.Portata = Portata * mcsTOcfs;
            retv.Quota_in = Quota_in * mTOft;
            retv.Quota_in_1_DBB = Quota_in_1_DBB * mTOft;
            retv.Quota_in_1_SBB = Quota_in_1_SBB * mTOft;
            retv.Quota_in_2_DBB = Quota_in_2_DBB * mTOft;
            retv.Quota_out = Quota_out * mTOft;
            retv.RW_L = RW_L * mTOft;
            retv.RW_quota = RW_quota * mTOft;
            retv.RW_W = RW_W * mTOft;
            retv.TW_invert_elev = TW_invert_elev * mTOft;
            retv.TW_W = TW_W * mTOft;
            retv.W = W * mTOft;

            return retv;
        }

        /// <summary>
        /// Draws this culvert at pnt with azimuth az in radians. It erases the previous block and
        /// arrow, then makes sure both block definitions exist. It places the culvert block rotated
        /// by az plus Angolo and stretched to the barrel's length and size, with the xdata record
        /// attached. Finally it draws the arrow and fills the name and chainage attributes. Returns
        /// false, without drawing, only when quavalio.dwg is missing from mainfolder.
        /// </summary>
        internal bool DisegnaBloccoCulvert(string mainfolder, Settings settings, Point3DMgd pnt, double az)
        {
            string fileDwg = mainfolder + "\\quavalio.dwg";
            string fileDwg_dir = mainfolder + "\\cdculvert_dir.dwg";
            // A missing quavalio.dwg returns before anything is erased.
            if (!File.Exists(fileDwg))
                return false;

            // The erase relies on NomeInterno still naming the old block.
            EraseFromDrawing();

            IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();
            ITableUtilsMgd tableUtils = CADFactory.GetTableUtils();
            IGeneralUtilsMgd gUtils = CADFactory.GetGeneralUtils();

            IBlockIDMgd blockculv = null;
            IBlockIDMgd blockdir = null;
            ITableRecordIDMgd recordBlockIDC;
            // A block definition already in the drawing is reused; otherwise it is read from the
            // .dwg file in mainfolder and inserted under the same name. If the file read yields no
            // database, the block id stays null.
            int res = tableUtils.FindTableRecord(out recordBlockIDC, 10053, "quavalio", null);
            if (recordBlockIDC == null)
            {
                IDatabaseMgd db = null;
                gUtils.ReadDbFromFile(out db, fileDwg);
                if (db != null)
                    res = tableUtils.Insert(out blockculv, "quavalio", db, null, false);
            }
            else
                blockculv = recordBlockIDC as IBlockIDMgd;

            res = tableUtils.FindTableRecord(out recordBlockIDC, 10053, "cdculvert_dir", null);
            if (recordBlockIDC == null)
            {
                IDatabaseMgd db = null;
                gUtils.ReadDbFromFile(out db, fileDwg_dir);
                if (db != null)
                    res = tableUtils.Insert(out blockdir, "cdculvert_dir", db, null, false);
            }
            else
                blockdir = recordBlockIDC as IBlockIDMgd;

            // Block stretch across the barrel: D_H for circular, W for every other shape.
            double dim_y = 0;
            if (forma == (int)CULVERT_SHAPE.CIRCULAR)
                dim_y = D_H;
            else
                dim_y = W;

            double AngoloRad = Angolo * Math.PI / 180;

            Point3DMgd ptIn = new Point3DMgd(0, 0, 0), ptOut = new Point3DMgd(0, 0, 0);
            Point3DMgd pt1BB = new Point3DMgd(0, 0, 0), pt2BB = new Point3DMgd(0, 0, 0);

            // Inlet and outlet lie half a length on either side of pnt along az plus the angle,
            // the inlet on the opposite side, with z set to the invert elevations. With az 0,
            // Angolo 90 and length 50, the outlet is 25 units toward +y from pnt and the inlet 25
            // toward -y.
            ptIn.x = pnt.x + lunghezza / 2 * Math.Cos(az + AngoloRad + Math.PI);
            ptIn.y = pnt.y + lunghezza / 2 * Math.Sin(az + AngoloRad + Math.PI);
            ptIn.z = quota_in;

            ptOut.x = pnt.x + lunghezza / 2 * Math.Cos(az + AngoloRad);
            ptOut.y = pnt.y + lunghezza / 2 * Math.Sin(az + AngoloRad);
            ptOut.z = quota_out;

            // Break points are interpolated on the straight inlet-to-outlet line by their length
            // from the inlet over the whole length. Their z is the break elevation, not an
            // interpolated one. Lunghezza_1_SBB 20 of 50, for example, puts the break 0.4 of the
            // way, 5 units short of pnt in the example above. Other configurations leave both
            // points at (0,0,0).
            if ((forma == (int)CULVERT_SHAPE.CIRCULAR && type == (int)CULVERT_TYPE_CIRCULAR.SINGLE_BB) ||
                (forma == (int)CULVERT_SHAPE.CONCRETE_BOX && type == (int)CULVERT_TYPE_CONCRETE_BOX.SINGLE_BB))
            {
                pt1BB.x = ptIn.x + (ptOut.x - ptIn.x) * lunghezza_1_SBB / lunghezza;
                pt1BB.y = ptIn.y + (ptOut.y - ptIn.y) * lunghezza_1_SBB / lunghezza;
                pt1BB.z = quota_in_1_SBB;
            }
            else if ((forma == (int)CULVERT_SHAPE.CIRCULAR && type == (int)CULVERT_TYPE_CIRCULAR.DOUBLE_BB) ||
                (forma == (int)CULVERT_SHAPE.CONCRETE_BOX && type == (int)CULVERT_TYPE_CONCRETE_BOX.DOUBLE_BB))
            {
                // The second break sits at the sum of both lengths from the inlet.
                pt1BB.x = ptIn.x + (ptOut.x - ptIn.x) * lunghezza_1_DBB / lunghezza;
                pt1BB.y = ptIn.y + (ptOut.y - ptIn.y) * lunghezza_1_DBB / lunghezza;
                pt1BB.z = quota_in_1_DBB;

                pt2BB.x = ptIn.x + (ptOut.x - ptIn.x) * (lunghezza_1_DBB + lunghezza_2_DBB) / lunghezza;
                pt2BB.y = ptIn.y + (ptOut.y - ptIn.y) * (lunghezza_1_DBB + lunghezza_2_DBB) / lunghezza;
                pt2BB.z = quota_in_2_DBB;
            }

            CADDatoArrayMgd arr = new CADDatoArrayMgd();
            CreaCadDatoArrayXDATA(ref arr, nomeInternoTrac, nomeTrac, ptIn, ptOut, pt1BB, pt2BB);

            // Entity data for the culvert block: layer CD-C-CULVERT, insertion at pnt, rotation az
            // plus Angolo in radians, the scale point (lunghezza, dim_y, 1) and the xdata record
            // under -3.
            CADDatoArrayMgd data = new CADDatoArrayMgd();
            data.Add(8, "CD-C-CULVERT");
            data.Add(10, pnt);
            data.Add(50, (az) + (Angolo * Math.PI / 180));
            data.Add(41, new Point3DMgd(lunghezza, dim_y, 1));
            data.Add(-3, arr);

            IBlockRefIDMgd br = null;

            // The culvert block is drawn with its xdata attached in the same call.
            entUtils.DrawBlockRef(out br, blockculv, data, null);

            //Disegno freccia
            string handle = "";
            // The new block's handle goes into the arrow's xdata, so EraseFromDrawing can later
            // find the arrow from the culvert.
            br.GetAsciiHandle(ref handle);

            CADDatoArrayMgd arrDir = new CADDatoArrayMgd();
            arrDir.Add(1001, CulvertHY8.APP_NAME_DIR);
            arrDir.Add(1000, handle);

            data = new CADDatoArrayMgd();
            data.Add(8, "CD-C-CULVERT-F");
            data.Add(10, pnt);
            data.Add(50, (az) + (Angolo * Math.PI / 180));
            // The arrow is scaled uniformly by settings.Scale_dir, independent of the barrel size.
            data.Add(41, new Point3DMgd(settings.Scale_dir, settings.Scale_dir, settings.Scale_dir));
            data.Add(-3, arrDir);

            IBlockRefIDMgd bdir = null;

            entUtils.DrawBlockRef(out bdir, blockdir, data, null);

            //Popolamento attributi
            CADDatoArrayMgd arrAtt = new CADDatoArrayMgd();
            // Among the requested codes are tag (2), value (1), height (40), ratio (41) and
            // position (10). GetArray then splits them into arrays indexed alike, so entry i of
            // each refers to the same attribute.
            arrAtt.Add(2);
            arrAtt.Add(1);
            arrAtt.Add(40);
            arrAtt.Add(41);
            arrAtt.Add(10);
            arrAtt.Add(11);
            arrAtt.Add(72);
            arrAtt.Add(73);
            br.GetAttributes(arrAtt);
            CADDatoArrayMgd arrNomi = arrAtt.GetArray(2);
            CADDatoArrayMgd arrValori = arrAtt.GetArray(1);
            CADDatoArrayMgd arrScale = arrAtt.GetArray(40);
            CADDatoArrayMgd arrRatio = arrAtt.GetArray(41);
            CADDatoArrayMgd arrPosition = arrAtt.GetArray(10);

            double htxt = settings.Htxt;

            // An attribute tagged NAME gets the culvert name; every other attribute gets the
            // chainage. The chainage is plain N3 when settings.Tipo_prog is 0 and km form
            // otherwise; under en-US, 1234.5 prints as 1,234.500.
            for (int i = 0; i < arrNomi.GetCount(); i++)
            {
                if (arrNomi[i].GetStringa() == "NAME")
                {
                    arrValori[i].Set(Nome);
                }
                else
                {
                    if (settings.Tipo_prog == 0)
                        arrValori[i].Set(Progressiva.ToString("N3"));
                    else
                        arrValori[i].Set(GetProgressivaKM());
                }

                // Every attribute gets height settings.Htxt and ratio 1.
                arrScale[i].Set(htxt);
                arrRatio[i].Set(1.0);

                // The name goes beyond the inlet end, half the length plus 0.5 plus one text
                // height per character out from pnt. The chainage goes beyond the outlet end, half
                // the length plus 0.5 out. Both are offset half a text height to the right of the
                // barrel direction (angle minus a quarter turn). A 4-character name with Htxt 1
                // and length 50 sits 25 + 0.5 + 4 = 29.5 units from pnt.
                if (arrNomi[i].GetStringa() == "NAME")
                {
                    //disegno Name
                    double xn = pnt.x + (lunghezza / 2 + 0.5 + Nome.Length*htxt) * Math.Cos(az + AngoloRad + Math.PI) + htxt / 2 * Math.Cos((az) + AngoloRad - Math.PI / 2);
                    double yn = pnt.y + (lunghezza / 2 + 0.5 + Nome.Length * htxt) * Math.Sin(az + AngoloRad + Math.PI) + htxt / 2 * Math.Sin((az) + AngoloRad - Math.PI / 2);
                    Point3DMgd ptn = new Point3DMgd(xn, yn, 0);
                    arrPosition[i].Set(ptn);
                }
                else
                {
                    //disegno Progressiva
                    double xp = pnt.x + (lunghezza / 2 + 0.5) * Math.Cos(az + AngoloRad) + htxt / 2 * Math.Cos((az) + AngoloRad - Math.PI / 2);
                    double yp = pnt.y + (lunghezza / 2 + 0.5) * Math.Sin(az + AngoloRad) + htxt / 2 * Math.Sin((az) + AngoloRad - Math.PI / 2);
                    Point3DMgd ptp = new Point3DMgd(xp, yp, 0);
                    arrPosition[i].Set(ptp);
                }
            }

            // Writes the edited values, heights, ratios and positions back to the block's
            // attributes.
            br.SetAttributes(arrAtt);
            return true;
        }

        /// <summary>
        /// Formats progressiva as kilometres plus metres, the metres padded to three digits with
        /// one decimal, in the current culture: 8500 gives Km 8+500.0 and 1007.4 gives Km 1+007.4.
        /// </summary>
        internal string GetProgressivaKM()
        {
            string str = "";

            //es. Km 8+500
            int int_part = (int)Math.Floor(progressiva / 1000);

            // Metres past the whole kilometre. Floor makes a negative chainage count from the
            // kilometre below, so -250 gives int_part -1 and dec 750, printed as Km -1+750.0.
            double dec = Math.Abs(progressiva - (int_part * 1000));

            // Padding is added by hand, since N1 sets no width: values under 10 get two leading
            // zeros, values under 100 one.
            if (dec < 10)
                str = "{0}{1}+00{2:N1}";
            else if (dec >= 10 && dec < 100)
                str = "{0}{1}+0{2:N1}";
            else
                str = "{0}{1}+{2:N1}";

            return string.Format(str, "Km ", int_part, dec);
        }
    }
}
