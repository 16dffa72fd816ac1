/*
 * Implements IParametri with fixed answers and no state: the codici lookups return 0 and set the
 * ref parameter to null, the description methods return an empty string, and every other method
 * returns 0. Only isAllowed branches on its input, so callers can use an instance wherever an
 * IParametri is expected, with no setup or call order.
 */
using Quatania.GenericDatoMgd;
namespace Quatania.VerificheTracciato
{
    public class DataTableParametri : IParametri
    {
        public int getAllCodici(System.Collections.ArrayList arrayCodiciMgd, ref IParametri parametri)
        {
            // Callers get no IParametri back, so they must check for null before using the ref
            // value.
            parametri = null;
            return 0;
        }
        /// <summary>
        /// Like getAllCodici, this leaves arrayCodici unchanged and nulls the ref value.
        /// </summary>
        public int getCodici(System.Collections.ArrayList arrayCodici, ref IParametri parametri)
        {
            parametri = null;
            return 0;
        }
        /// <summary>
        /// datoMgd is not filled in, so the caller's object keeps whatever it already held.
        /// </summary>
        public int getDato(int tipo_dato, Quatania.GenericDatoMgd.DatoMgd datoMgd)
        {
            return 0;
        }
        public string getDescrizioneDato(int tipo_dato)
        {
            return "";
        }
        public string getDescrizioneDato(int tipo_dato, int tipo_descrizione)
        {
            return "";
        }
        public string getDescrizioneDato(int tipo_dato, int tipo_descrizione, int decimali)
        {
            return "";
        }
        public string getDescrizioneTipo()
        {
            return "";
        }
        public int getElencoCodici(int tipo_CDatoRES, System.Collections.ArrayList arrayCodici)
        {
            return 0;
        }
        public int getTipo()
        {
            return 0;
        }
        public int isA(int tipo)
        {
            return 0;
        }
        public int isAllowed(int enumallowed)
        {
            // Gives 0 for AutoSave, NotOfficiallyDefinedYet, PersistentSave and ReadOnly, and 1
            // for any other int, including values outside the enum.
            if ((int)EnumGestioneParametri.AutoSave == enumallowed || (int)EnumGestioneParametri.NotOfficiallyDefinedYet == enumallowed || (int)EnumGestioneParametri.PersistentSave == enumallowed || (int)EnumGestioneParametri.ReadOnly == enumallowed)
            {
                return 0;
            }
            return 1;
        }
        public int isValido()
        {
            return 0;
        }
        public void liberaPtr()
        {
        }
        /// <summary>
        /// Both setDato overloads and setDatoAt return 0 without storing anything, so a later
        /// getDato shows no change.
        /// </summary>
        public int setDato(DatoMgd dato)
        {
            return 0;
        }
        public int setDato(DatoMgd dato, int ricalcola_tutto)
        {
            return 0;
        }
        public int setDatoAt(int index, DatoMgd datoMgd)
        {
            return 0;
        }
    }
}
