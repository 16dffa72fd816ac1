/*
 * Table kind codes and the data keys for symbol-table records such as layers, linetypes, text
 * styles and blocks.
 */
namespace CADEnumMgd.Table
{
    /// <summary>
    /// Implicit numbering gives LAYER 10051 and so on up to DIMSTYLE 10056, after TABLE at 10050.
    /// </summary>
    public enum TableType
    {
        TABLE = 10050,
        LAYER,
        LINETYPE,
        BLOCK,
        TEXTSTYLE,
        REGAPP,
        DIMSTYLE
    }
    
    public enum SymTableData
    {
        NAME = 2
    }

    /// <summary>
    /// The color, linetype and transparency keys reuse the EntityData numbers 62, 10201 to 10203, 6
    /// and 47, while 10207 to 10209 are the layer's lock, freeze and off flags.
    /// </summary>
    public enum LayerData
    {
        LAYER_COLOR         = 62   ,
        LAYER_COLOR_RGB_RED = 10201,
        LAYER_COLOR_RGB_GREEN= 10202,
        LAYER_COLOR_RGB_BLUE = 10203,
                                   
        LAYER_IS_LOCKED     = 10207,
        LAYER_IS_FROZEN     = 10208,
        LAYER_IS_OFF        = 10209,

        LAYER_LINETYPE      =  6   ,
        TRANSPARENCY        = 47
    }

    public enum LinetypeData
    {
        LTYPE_DESCRIPTION    = 3,
        LTYPE_NUM_DASH       = 73,
        LTYPE_PATTERN_LENGHT = 40,
        LTYPE_IS_SCALE_TO_FIT = 10205,
        LTYPE_DASH_LENGHT     = 49,
        LTYPE_DASH_IS_UCS_ORIENTED = 10206
    }
    
    public enum TextStyleData
    {
        TEXTSTYLE_TEXTSIZE = 40,
        TEXTSTYLE_XSCALE  = 41
    }

    public enum BlockData
    {        
        BLOCK_ORIGIN = 10
    }
    

}
