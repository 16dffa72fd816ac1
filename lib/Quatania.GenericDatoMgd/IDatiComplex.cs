namespace Quatania.GenericDatoMgd
{
    /// <summary>
    /// An object whose values are read and written by data code. getDato and setDato return the
    /// bits of DatoMgd.RES (1 = found / accepted).
    /// </summary>
    public interface IDatiComplex
    {
        int getDato(int tipo_dato, DatoMgd datoMgd);
        int setDato(DatoMgd dato);
        string getDescrizioneDato(int tipo_dato, int tipo_descrizione);
    }

    /// <summary>A value range (slider): its bounds and step are read and written by these codes.</summary>
    public interface IRange : IDatiComplex
    {
        public static class RangeProp
        {
            public const int P_MIN = 1;
            public const int P_MAX = 2;
            public const int P_STEP = 3;
        }
    }
}
