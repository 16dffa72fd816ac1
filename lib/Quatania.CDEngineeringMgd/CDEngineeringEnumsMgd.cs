namespace Quatania.CDEngineeringMgd
{
    /// <summary>The suite's engineering enums that callers name (039 draws contour polylines with it).</summary>
    public class CDEngineeringEnumsMgd
    {
        /// <summary>What a drawn line is used for.</summary>
        public enum esritiUsoLinea
        {
            ESRTI_USO_CONTORNO
        }
    }
}
