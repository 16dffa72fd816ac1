/*
 * Keys 10010 to 10017 for a material's name, description, red, green and blue channels, opacity,
 * refraction and reflectivity.
 */
namespace CADEnumMgd.Material
{
    public enum MaterialData
    {
        MATERIAL_NAME = 10010,
        MATERIAL_DESCRIPTION =10011,
        MATERIAL_COLOR_RED   =10012,
        MATERIAL_COLOR_GRREN =10013,
        MATERIAL_COLOR_BLUE  =10014,
        MATERIAL_OPACITY     =10015,
        MATERIAL_REFRACTION  =10016,
        MATERIAL_REFLECTIVITY =10017
    }
}
