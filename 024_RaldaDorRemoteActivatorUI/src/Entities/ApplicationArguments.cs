/*
 * Holds command-line values; SerialKey comes from the first argument.
 */
namespace RaldaDor.RemoteActivatorUI.Entities
{
    public class ApplicationArguments
    {
        #region - Properties -
        public string SerialKey { get; set; } 
        #endregion
    }
}
