/*
 * Marks a data transfer direction: import is 0 and export is 1.
 */
namespace Quatania.cdrilievo {
    public enum TypeImportExport {
        IMPORTAZIONE = 0,
        ESPORTAZIONE = 1
    }
}
