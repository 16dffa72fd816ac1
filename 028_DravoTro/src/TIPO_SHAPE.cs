/*
 * Defines an enumeration of three shape kinds.
 */
using DotSpatial.Data;
using DotSpatial.Projections;
using System.Data.OleDb;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace DravoTro
{
    /// <summary>
    /// Members get implicit values 0, 1 and 2 in declaration order.
    /// </summary>
    public enum TIPO_SHAPE { PUNTO, LINEA, POLIGONO };
}
