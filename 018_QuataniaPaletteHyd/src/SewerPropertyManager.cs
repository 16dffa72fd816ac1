/*
 * Validates and propagates edits made in a property grid to sewer links and rain gages, returning
 * an integer status to the caller. ManageLink branches on the tag of the edited property. It may
 * recompute dependent values (slope or outlet offset), copy a catalogue section onto the link, or
 * show, hide and refill related grid rows. Some branches call ManageLink again with a different
 * tag, so a single edit can cascade: section category leads to section name, which leads to shape.
 * The result is 1 when the edit is accepted, 0 when a value is unparsable or a needed grid row is
 * missing, and -1 when geomCheck is on and the conduit would not fit inside its end nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PropertyGridEx;
using SwmmEngine;

namespace Quatania.PaletteHyd
{
    public static class SewerPropertyManager
    {

        /// <summary>
        /// Gestisce modifiche parametri di un settore
        /// </summary>
        /// <param name="item">Collezione di items per le CustomProperty</param>
        /// <param name="tag">Tag per gestire</param>
        /// <param name="link">Link che si vuole gestire</param>
        /// <param name="mat">Dizionario di materiali e manning</param>
        /// <param name="ts">Time series proprietà di sewer</param>
        /// <param name="cu">Curve proprietà di sewer</param>
        /// <param name="sez">Dizionario delle sezioni</param>
        /// <param name="geomCheck">Verifica vincoli geometrici</param>
        public static int ManageLink(CustomPropertyCollection item, SwmmLink.PROPERTY_TAGS tag, SwmmLink link, Dictionary<string, double> mat, List<TimeSerie> ts, List<Curve> cu,Dictionary<string, List<SewerSection>> sez,bool geomCheck)
        {
            // Offset or length edits keep the offsets and recompute the slope from them.
            if (tag == SwmmLink.PROPERTY_TAGS.OFF_IN || tag == SwmmLink.PROPERTY_TAGS.OFF_OUT || tag == SwmmLink.PROPERTY_TAGS.LUN)//cambio offset IN o offset Out
            {
                // Any negative offset or length rejects the edit with 0 before the slope is
                // touched.
                if (link.LINK.OffsetIN < 0 || link.LINK.OffsetOUT < 0 || link.LINK.Length < 0)
                {
                    return 0;
                }
                if (geomCheck)
                {
                    // Geometric check: offset plus section height (Geom1) must not exceed the node
                    // depth at each end, otherwise -1.
                    if (link.OffsetIN + Convert.ToDouble(link.XSECTION.Geom1) > link.CDdata.NodeIN_Depth)
                    {
                        return -1;
                    }
                    if (link.OffsetOUT + Convert.ToDouble(link.XSECTION.Geom1) > link.CDdata.NodeOUT_Depth)
                    {
                        return -1;
                    }
                }
                double elev_in = link.CDdata.NodeIN_Elev + link.LINK.OffsetIN;
                double elev_out = link.CDdata.NodeOUT_Elev + link.LINK.OffsetOUT;
                // Slope is the invert drop over the length, rounded to 6 decimals; e.g. inlet node
                // elevation 10 with offset 0.5 and outlet node elevation 9 with offset 0.2 over
                // length 100 gives (10.5 - 9.2) / 100 = 0.013.
                link.Slope =Math.Round( (elev_in - elev_out) / link.LINK.Length,6);
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.SLOPE)//cambio pendenza del collettore
            {
                // A slope edit works the other way: the inlet invert is kept and the outlet offset
                // is solved for; with the numbers above and slope 0.013, 10 + 0.5 - 100 * 0.013 -
                // 9 = 0.2.
                double offOUT = link.CDdata.NodeIN_Elev + link.LINK.OffsetIN - link.LINK.Length * link.Slope - link.CDdata.NodeOUT_Elev;
                // A negative outlet offset would put the invert below the outlet node, so the edit
                // is refused, as -1 under geomCheck and as 0 otherwise, and the offset is left
                // unchanged.
                if (offOUT < 0)
                {
                    if (geomCheck)
                    {
                        return -1;
                    }
                    else
                    {
                       return 0;
                    }
                    
                }
                // Stored rounded to 3 decimals.
                link.LINK.OffsetOUT = Math.Round(offOUT,3);
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.ROUGHNESS)//cambio scabrezza
            {
                // Only link type 0 is treated as a conduit here; for other types, or for a
                // material missing from the table, Manning is left as is and the result is still
                // 1.
                if (link.LinkTypeInt == 0)
                {
                    if (link.CDdata.Material != "" && mat.ContainsKey(link.CDdata.Material))
                    {
                        (link.LINK as Conduit).Manning = mat[link.CDdata.Material];


                    }
                }
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.SHAPE)//cambio forma
            {
                // With no cross-section the grid rows are left untouched and 1 is returned.
                if (link.XSECTION != null)
                {
                    CustomProperty axis1 = null;
                    CustomProperty axis2 = null;
                    CustomProperty bottom = null;
                    CustomProperty top = null;
                    CustomProperty custom = null;
                    // Locates the five geometry-related grid rows by their tag, skipping rows
                    // without a tag or with a tag of another type.
                    for (int k = 0; k < item.Count; k++)
                    {
                        CustomProperty cp = item[k];
                        if (cp.Tag != null)
                        {
                            if (cp.Tag is SwmmLink.PROPERTY_TAGS)
                            {
                                if ((SwmmLink.PROPERTY_TAGS)cp.Tag == SwmmLink.PROPERTY_TAGS.GEOM1)
                                {
                                    axis1 = cp;
                                }
                                else if ((SwmmLink.PROPERTY_TAGS)cp.Tag == SwmmLink.PROPERTY_TAGS.GEOM2)
                                {
                                    axis2 = cp;
                                }
                                else if ((SwmmLink.PROPERTY_TAGS)cp.Tag == SwmmLink.PROPERTY_TAGS.GEOM3)
                                {
                                    bottom = cp;
                                }
                                else if ((SwmmLink.PROPERTY_TAGS)cp.Tag == SwmmLink.PROPERTY_TAGS.GEOM4)
                                {
                                    top = cp;
                                }
                                else if ((SwmmLink.PROPERTY_TAGS)cp.Tag == SwmmLink.PROPERTY_TAGS.CURVEGEOM)
                                {
                                    custom = cp;
                                }
                            }
                        }
                    }
                    // All five rows are needed to set visibility consistently, so 0 is returned if
                    // any is absent.
                    if (axis1 == null || axis2 == null || bottom == null ||  top == null || custom == null)
                    {
                        return 0;
                    }
                    // Irregular sections are defined only by a curve, so every dimension row is
                    // hidden and the curve list offers curves of type "Shape-Irregular".
                    if (link.XSECTION.Shape == "IRREGULAR")
                    {
                      
                        axis1.Visible = false;
                        axis2.Visible = false;
                        bottom.Visible = false;
                        top.Visible = false;
                        custom.Visible = true;

                        custom.Choices = new CustomChoices(cu.Where(t => t.Type == "Shape-Irregular").Select(u => u.Id).ToArray());
                    }
                    else if (link.XSECTION.Shape == "CUSTOM")
                    {
                        axis1.Visible = true;
                        axis2.Visible = false;
                        bottom.Visible = false;
                        top.Visible = false;
                        custom.Visible = true;
                        custom.Choices = new CustomChoices(cu.Where(t => t.Type == "Shape").Select(u => u.Id).ToArray());
                    }
                    else
                    {
                        axis1.Visible = true;
                        // Standard shapes: the second dimension is hidden for the circular shape,
                        // and the bottom and top rows are shown only for the trapezoidal one.
                        if(link.XSECTION.Shape=="CIRCOLARE")
                        {
                            axis2.Visible = false;
                        }
                        else
                        {
                            axis2.Visible = true;
                        }
                        if(link.XSECTION.Shape != "TRAPEZIA")
                        {
                            bottom.Visible = false;
                            top.Visible = false;
                        }
                        else
                        {
                            bottom.Visible=true;
                            top.Visible = true;
                        }
                        custom.Visible = false;
                        // Clearing the choices stops the hidden curve row from offering stale
                        // curve ids.
                        custom.Choices = null;

                    }


                }
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.SEZ_CATEGORY)
            {
                // A category change refills the list of section names in that category; it only
                // needs the SEZ_NAME row, so the loop stops at the first match.
                CustomProperty seznames = null;
                for (int k = 0; k < item.Count; k++)
                {
                    CustomProperty cp = item[k];
                    if (cp.Tag != null)
                    {
                        if (cp.Tag is SwmmLink.PROPERTY_TAGS)
                        {
                            if ((SwmmLink.PROPERTY_TAGS)cp.Tag == SwmmLink.PROPERTY_TAGS.SEZ_NAME)
                            {
                                seznames = cp;
                                break;
                            }
                        }
                    }
                }
                if (seznames == null)
                {
                    return 0;
                }
                string cat = link.CDdata.SezCategory;
                if (sez.ContainsKey(cat))
                {
                    // Fills the name list, shows it, and then applies the selected or first
                    // section through the SEZ_NAME branch. That call's result is not checked, so
                    // this branch still returns 1.
                    seznames.Choices = new CustomChoices(sez[cat].Select(t => t.Name).ToArray());
                    seznames.Visible = true;
                    //aggiorno shape and dimensions
                    ManageLink(item, SwmmLink.PROPERTY_TAGS.SEZ_NAME, link, mat, ts, cu, sez, geomCheck);
                }
                else
                {
                    // An unknown category hides the name list and clears its choices.
                    seznames.Choices = null;
                    seznames.Visible = false;
                }
            }
            else if(tag== SwmmLink.PROPERTY_TAGS.SEZ_NAME)
            {
                string cat = link.CDdata.SezCategory;
                if (sez.ContainsKey(cat))
                {
                    // Looks for the current section name in the category; an unknown name falls
                    // back to the first section listed.
                    SewerSection secs = sez[cat].FirstOrDefault(t => t.Name == link.CDdata.SezName);
                    if (secs == null)
                    {
                        secs=sez[cat][0];
                    }
                    double v = 0;
                    if (secs != null)
                    {
                        if (geomCheck)
                        {
                            if (Double.TryParse(secs.Geom1, out v))
                            {
                                // If the section height plus either offset exceeds its node depth,
                                // the category is cleared and the SEZ_CATEGORY branch is run again
                                // to rebuild the grid. With no entry for the cleared category,
                                // that hides the name list; the link keeps its old geometry and -1
                                // is returned.
                                if (v + link.OffsetIN > link.CDdata.NodeIN_Depth || v + link.OffsetOUT > link.CDdata.NodeOUT_Depth)
                                {
                                    link.CDdata.SezCategory = "";
                                    ManageLink(item, SwmmLink.PROPERTY_TAGS.SEZ_CATEGORY, link, mat, ts, cu, sez, geomCheck);
                                    return -1;

                                }
                            }
                        }
                        // Copies shape, dimensions, barrels, material, curve and name from the
                        // catalogue section onto the link.
                        link.XSECTION.Shape = secs.Forma;
                        link.XSECTION.Geom1 = secs.Geom1;
                        link.XSECTION.Geom2 = secs.Geom2;
                        link.XSECTION.Geom3 = secs.Geom3;
                        link.XSECTION.Geom4 = secs.Geom4;
                        link.XSECTION.Barrels = secs.Barrels;
                        link.CDdata.Material = secs.Materiale;
                        // Thickness and Manning are assigned only when their catalogue text
                        // parses; otherwise the link keeps its previous values.
                        if(double.TryParse(secs.Spessore,out v))
                        {
                            link.CDdata.Sp = v;
                        }
                        link.CDdata.ConduitCurve = secs.Curva;
                        link.CDdata.SezName=secs.Name;
                        if (double.TryParse(secs.Manning, out v))
                        {
                            (link.LINK as Conduit).Manning = v;
                        }
                        // Recomputes grid visibility for the possibly changed shape.
                        ManageLink(item, SwmmLink.PROPERTY_TAGS.SHAPE, link, mat, ts, cu, sez, geomCheck);
                    }
                }
            }
            else if(tag== SwmmLink.PROPERTY_TAGS.OUTLET_DIR || tag== SwmmLink.PROPERTY_TAGS.FLAP_GATE)
            {
                double v;
                // For outlets, both coefficient texts must parse as numbers; links that are not
                // outlets pass with 1.
                Outlet oo = link.LINK as Outlet;
                if (oo != null)
                {
                    if (!Double.TryParse(oo.Acoef, out v))
                    {
                        return 0;
                    }
                    if (!Double.TryParse(oo.Bexponent, out v))
                    {
                        return 0;
                    }
                }
            }
            else if(tag==SwmmLink.PROPERTY_TAGS.GEOM1)
            {
                double v;
                // The section height must be numeric. Under geomCheck it must also fit within both
                // node depths with the current offsets, the same test used for offset edits.
                if(!Double.TryParse(link.XSECTION.Geom1,out v))
                {
                    return 0;
                }
                if(geomCheck)
                {
                    if(v+ link.OffsetIN> link.CDdata.NodeIN_Depth) 
                    {
                        return -1;
                    }
                    if (v + link.OffsetOUT > link.CDdata.NodeOUT_Depth)
                    {
                        return -1;
                    }
                }
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.GEOM2)
            {
                // The remaining dimension and barrel edits are only checked for being parsable (a
                // double, or an integer for barrels); no range is enforced.
                double v;
                if (!Double.TryParse(link.XSECTION.Geom2, out v))
                {
                    return 0;
                }
             
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.GEOM3)
            {
                double v;
                if (!Double.TryParse(link.XSECTION.Geom3, out v))
                {
                    return 0;
                }
             
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.GEOM4)
            {
                double v;
                if (!Double.TryParse(link.XSECTION.Geom4, out v))
                {
                    return 0;
                }
                
            }
            else if (tag == SwmmLink.PROPERTY_TAGS.BARRELS)
            {
                int v;
                if (!Int32.TryParse(link.XSECTION.Barrels, out v))
                {
                    return 0;
                }                  
            }
           
            // Tags not handled above, and every branch that did not return early, report success.
            return 1;
        }

        /// <summary>
        /// Gestisce modifca parametri pluviometro
        /// </summary>
        /// <param name="item">Collezione di items per le CustomProperty</param>
        /// <param name="tag">Tag per gestire</param>
        /// <param name="gage">Elemento che si vuole gestire</param>
        /// <returns>1 se tutto Ok, 0 se intervallo non valido</returns>
        public static int ManageGage(CustomPropertyCollection item, SwmmRaingage.PROPERTY_TAGS tag, SwmmRaingage gage)
        {
            // The interval text must parse as a DateTime; the parsed value is discarded, and every
            // other tag is accepted.
            if (tag == SwmmRaingage.PROPERTY_TAGS.INTERVAL)//interval
            {
                DateTime d;
                if (!DateTime.TryParse(gage.GAGE.Freq, out d))
                {
                    return 0;
                }
            }
            return 1;
        }

    }
}
