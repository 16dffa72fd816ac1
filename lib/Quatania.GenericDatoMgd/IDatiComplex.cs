using System.Collections;
using System.Drawing;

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

    /// <summary>A value range (slider), carried in DatoMgd.cdObj: bounds and step by these codes.</summary>
    public interface IRange
    {
        int getDato(int tipo_dato, DatoMgd datoMgd);
        int setDato(DatoMgd dato);

        public static class RangeProp
        {
            public const int P_MIN = 1;
            public const int P_MAX = 2;
            public const int P_STEP = 3;
        }
    }

    /// <summary>A list of allowed values, carried in DatoMgd.cdObj; getDato(0) gives intero 2 when the list is editable.</summary>
    public interface ICombo
    {
        /// <summary>Fills lista with the allowed values (DatoMgd: intero = code, stringa = text).</summary>
        int getLista(ArrayList lista);
        int getDato(int tipo_dato, DatoMgd datoMgd);
    }

    /// <summary>A text cell, carried in DatoMgd.cdObj: getDato(0) (has a button) and getDato(TextProp.TEXTREADONLY) answer 1 when set.</summary>
    public interface IText
    {
        int getDato(int tipo_dato, DatoMgd datoMgd);
        Color BackColor { get; }
        Color ForeColor { get; }
        bool IsBold { get; }
        bool IsItalic { get; }
        bool HasButton { get; }
        bool TextBoxEditingReadOnly { get; }

        public static class TextProp
        {
            public const int TEXTREADONLY = 1;
        }
    }

    /// <summary>An image cell, carried in DatoMgd.cdObj.</summary>
    public interface IImage
    {
        int getDato(int tipo_dato, DatoMgd datoMgd);
    }

    /// <summary>A set of named bits, carried in DatoMgd.cdObj.</summary>
    public interface IBitDato
    {
        /// <summary>Fills lista with one DatoMgd per bit (intero = bit, stringa = label).</summary>
        int getListaBit(ArrayList lista);
    }
}
