using System.Collections;
using Quatania.GenericDatoMgd;

namespace Quatania.GenericForms
{
    /// <summary>A set of values addressed by data code, shown by CDDictionaryControl.</summary>
    public interface IDatiDictionary : IDatiComplex
    {
        /// <summary>Fills arrayCodici with the codes to show for richiedente; 1 when there are any.</summary>
        int getCodici(ArrayList arrayCodici, out IParametri parametri, int richiedente);
    }

    /// <summary>One row of an IDatiTable.</summary>
    public interface IDatiRecord : IDatiComplex
    {
        /// <summary>Moves this record after dest (dest null: to the top).</summary>
        void moveAfter(IDatiRecord dest);

        /// <summary>The tipo_descrizione values of getDescrizioneDato.</summary>
        public static class getDescrizioneDato
        {
            public enum Mode
            {
                /// <summary>The value as text, as a grid cell shows it.</summary>
                DISPLAY = 5,
            }
        }

        /// <summary>Results of setDato on a record.</summary>
        public enum SetDato
        {
            Correct = 1,
        }
    }

    /// <summary>An ordered table of records, walked with foreach, shown by CDGridControl.</summary>
    public interface IDatiTable : IEnumerable
    {
        /// <summary>Adds a new record before beforeThis (null: at the end) and returns it.</summary>
        IDatiRecord addNew(IDatiRecord beforeThis);
        int Remove(IDatiRecord record);
        int getTipo();
        string getDescrizioneTable();
        /// <summary>Fills arrayCodici with the columns to show for richiedente.</summary>
        int getCodiciRecord(ArrayList arrayCodici, out IParametri parametri, int richiedente);
    }

    /// <summary>Event codes handed on to an object's gestisciEvento (same values as NaturaEvento).</summary>
    public static class IEvent
    {
        public const int RecordAdded = 1;
        public const int RecordChanged = 2;
        public const int RecordRemoved = 3;
        public const int InitEditChangeStruct = 4;
        public const int EndEditChangeStruct = 5;
        public const int StrcValuesChanged = 6;
    }

    public delegate void DatiTableEventHandler(object sender, DatiTableEventArgs e);

    public delegate void DatiDictionaryEventHandler(object sender, DatiDictionaryEventArgs e);
}
