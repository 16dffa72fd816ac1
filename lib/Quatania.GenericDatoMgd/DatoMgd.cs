namespace Quatania.GenericDatoMgd
{
    /// <summary>
    /// A typed value cell addressed by a numeric data code: getDato/setDato read and write the code
    /// in <see cref="tipo"/>. In a list of codes (getCodici, getCodiciRecord) <see cref="intero"/> holds
    /// the code, <see cref="stringa"/> its caption and <see cref="tipo"/> the kind of value
    /// (<see cref="tipi"/> for dictionaries, <see cref="DatoTipo"/> for grid columns).
    /// </summary>
    public class DatoMgd
    {
        public int tipo;
        public int intero;
        public double reale;
        public string stringa;
        public bool booleano;
        public Point3DMgd punto = new Point3DMgd();
        /// <summary>An object carried with the value (a group, a range, a list, a grid cell).</summary>
        public object cdObj;

        public DatoMgd()
        {
        }

        public DatoMgd(int tipo)
        {
            this.tipo = tipo;
        }

        /// <summary>Result bits of getDato/setDato on a dictionary or a record.</summary>
        public enum RES
        {
            /// <summary>The code is known: getDato found it, setDato accepted the value.</summary>
            VALIDAZIONE_OK = 1,
            SCRIVIBILE = 2,
            READONLY = 4,
            TIPO_RANGE = 8,
            TIPO_SEMAFORO = 16,
            TIPO_COSTO_AUXOUT_BOOL = 32,
            TIPO_COSTO_AUXOUT_COLOR = 64,
            TIPO_COSTO_AUXOUT_LIST = 128,
            TIPO_COSTO_AUXOUT_RANGE = 256,
            TIPO_COSTO_AUXOUT_TEXT = 512,
            COMBO = 1024,
            DDICT = 2048,
            DBG_OBJECTREF = 4096,
            DBG_CONTROLREF = 8192,
            INFOBIT1 = 16384,
        }

        /// <summary>Kind of a dictionary value (tipo of an entry returned by getCodici).</summary>
        public enum tipi
        {
            INTERO = 1,
            REALE = 2,
            STRINGA = 3,
            COSTO_INTERO = 4,
            COSTO_COLORE = 5,
        }

        /// <summary>Kind of a grid column (tipo of an entry returned by getCodiciRecord).</summary>
        public enum DatoTipo
        {
            Integer = 1,
            Double = 2,
            String = 3,
            Boolean = 4,
            Decimal = 5,
            Combo = 6,
            Image = 7,
            Verifica = 8,
            TIPODATOSTAMPA = 9,
        }

        /// <summary>Outcome of a check, held in intero of a Verifica value.</summary>
        public enum TipoVerificaValue
        {
            GREY = 0,
            OK = 1,
            NO = 2,
            LIMITE = 3,
            OKLIMITE = 4,
            NOLIMITE = 5,
        }
    }
}

namespace Quatania.GenericDatoMgd
{
    /// <summary>State of a "traffic light" value (DatoMgd.intero of a RES.TIPO_SEMAFORO entry).</summary>
    public enum TIPO_RISULTATO_SEMAFORO
    {
        SEMAFORO_NESSUNO_STATO = 0,
        SEMAFORO_VALORE_GIUSTO = 1,
        SEMAFORO_VALORE_ERRATO = 2,
        SEMAFORO_VALORE_MONITORATO = 3,
        SEMAFORO_VALORE_NESSUN_DICO = 4,
        SEMAFORO_VALORE_NON_VALIDO = 5,
    }
}
