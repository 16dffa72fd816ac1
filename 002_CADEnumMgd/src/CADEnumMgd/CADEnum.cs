/*
 * Kinds of CAD system, with 0 as undefined, and the Variable enum with NAME 0 and VALUE 1.
 */
namespace CADEnumMgd 
{
    public enum CADType
    {
        Undefined = 0,
        Autocad = 1
    }

    public enum Variable
    {
        NAME  = 0,
        VALUE = 1
    }
}
