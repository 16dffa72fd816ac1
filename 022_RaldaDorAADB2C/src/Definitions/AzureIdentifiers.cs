/*
 * Holds the authority template; doubled braces leave literal {tenant} and {policy} markers for
 * ComposeAuthority.
 */
namespace RaldaDor.AADB2C.Definitions
{
    class AzureIdentifiers
    {
        public AzureIdentifiers()
        {
        }

        public static string BaseAuthority = $"https://identity-login.example/tfp/{{tenant}}/{{policy}}/oauth2/v2.0/authorize";
    }
}
