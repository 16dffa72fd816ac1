/*
 * Wraps an MSAL public client for Azure AD B2C so callers can sign in interactively and then send
 * bearer-authenticated GET, POST and PUT requests whose bodies and responses are JSON handled by
 * Newtonsoft.Json. A constructor fixes the client id, tenant, four policy names and their
 * authority URLs, and builds the one MSAL client that all later calls share. Each authenticated
 * request first tries a silent token for the first cached account under the authority of the last
 * interactive mode, and reruns that mode's interactive flow when MSAL asks for UI. Interactive
 * flows whose error carries the B2C reset-password code switch to the reset-password authority.
 * Failures surface as AuthenticationException or AuthenticationCanceledException, or as
 * ApiRequestException for HTTP and JSON problems.
 */
using RaldaDor.AADB2C.Errors;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace RaldaDor.AADB2C
{
    /// <summary>
    /// The only state that changes after construction is _lastSignMode. It decides both the
    /// silent-call authority and which interactive flow a failed silent call reopens.
    /// </summary>
    public class AuthenticationService
    {
        #region Constants
        /// <summary>
        /// Policies - created in Azure Active Directory External Identities - Azure is very important to set the policies with its exactly name (case sensitive)
        /// </summary>
        private const string k_policy_default_sign_in = "B2C_1_SiV2";
        private const string k_policy_default_sign_up_sign_in = "B2C_1_SuSi";
        private const string k_policy_default_edit_profile = "B2C_1_edit_profile";
        private const string k_policy_default_reset_password = "B2C_1_ResetV2";

        /// <summary>
        /// Content type of the JSON bodies built by PostRequestAsync and PutRequestAsync.
        /// </summary>
        private const string k_media_type_value = "application/json";
        /// <summary>
        /// Authorization scheme put in front of the access token on every API request.
        /// </summary>
        private const string k_token_type = "Bearer";

        /// <summary>
        /// Searched for with Contains in MSAL exception messages; a match turns an interactive
        /// sign-in into the reset-password flow.
        /// </summary>
        private const string k_reset_password_code_error = "AADB2C90118";
        /// <summary>
        /// Compared with an MSAL exception's ErrorCode to raise AuthenticationCanceledException
        /// instead of a generic AuthenticationException.
        /// </summary>
        private const string k_authentication_canceled_error = "authentication_canceled";
        private const string k_user_mismatch = "user_mismatch";
        #endregion
        #region private vars
        /// <summary>
        /// Authentication Parameters
        /// </summary>
        private readonly IPublicClientApplication _authenticationClient;
        private readonly string _clientId;
        private readonly string _tenant;

        /// <summary>
        /// Policies
        /// </summary>
        private readonly string _authoritySignIn;
        /// <summary>
        /// Full authority URLs, built once in the constructor from the matching policy names by
        /// ComposeAuthority.
        /// </summary>
        private readonly string _authoritySignUpSignIn;
        private readonly string _authorityEditProfile;
        private readonly string _authorityResetPassword;
        private readonly string _policySignIn;
        private readonly string _policySignUpSignIn;
        private readonly string _policyEditProfile;
        private readonly string _policyResetPassword;

        /// <summary>
        /// Scopes are the permissions
        /// </summary>
        private readonly string[] _apiScopes;
        #endregion

        /// <summary>
        /// Constructor for basic contructor using default authority policies
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="tenant"></param>
        /// <param name="apiScopes"></param>
        public AuthenticationService(string clientId, string tenant, string[] apiScopes)
        {
            // Only the client id and tenant are checked; the policies come from the
            // k_policy_default_* constants and apiScopes is stored without a check.
            if (string.IsNullOrEmpty(clientId) || string.IsNullOrEmpty(tenant))
            {
                throw new ArgumentException();
            }

            _clientId = clientId;
            _tenant = tenant;
            _policySignIn = k_policy_default_sign_in;
            _policySignUpSignIn = k_policy_default_sign_up_sign_in;
            _policyEditProfile = k_policy_default_edit_profile;
            _policyResetPassword = k_policy_default_reset_password;
            _apiScopes = apiScopes;

            // These calls must follow the assignment of _tenant, because ComposeAuthority reads
            // that field.
            _authoritySignIn = this.ComposeAuthority(_policySignIn);
            _authoritySignUpSignIn = this.ComposeAuthority(_policySignUpSignIn);
            _authorityEditProfile = this.ComposeAuthority(_policyEditProfile);
            _authorityResetPassword = this.ComposeAuthority(_policyResetPassword);

            // Every acquisition below passes its own WithB2CAuthority, so this default authority
            // applies only to calls that pass none.
            _authenticationClient = PublicClientApplicationBuilder.Create(_clientId)
                .WithB2CAuthority(_authoritySignUpSignIn)
                .Build();
        }

        /// <summary>
        /// Constructor for advanced constructor (personalized authority policies)
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="tenant"></param>
        /// <param name="policySignIn"></param>
        /// <param name="policySignUpSignIn"></param>
        /// <param name="policyEditProfile"></param>
        /// <param name="apiScopes"></param>
        public AuthenticationService(string clientId,
            string tenant,
            string policySignIn,
            string policySignUpSignIn,
            string policyEditProfile,
            string policyResetPassword,
            string[] apiScopes)
        {
            // All six strings must be non-empty; any null or empty one raises an ArgumentException
            // without a message.
            if (string.IsNullOrEmpty(clientId) ||
                string.IsNullOrEmpty(tenant) ||
                string.IsNullOrEmpty(policySignIn) ||
                string.IsNullOrEmpty(policySignUpSignIn) ||
                string.IsNullOrEmpty(policyEditProfile) ||
                string.IsNullOrEmpty(policyResetPassword))
            {
                throw new ArgumentException();
            }

            _clientId = clientId;
            _tenant = tenant;
            _policySignIn = policySignIn;
            _policySignUpSignIn = policySignUpSignIn;
            _policyEditProfile = policyEditProfile;
            _policyResetPassword = policyResetPassword;
            _apiScopes = apiScopes;

            _authoritySignIn = ComposeAuthority(_policySignIn);
            _authoritySignUpSignIn = ComposeAuthority(_policySignUpSignIn);
            _authorityEditProfile = ComposeAuthority(_policyEditProfile);
            _authorityResetPassword = this.ComposeAuthority(_policyResetPassword);

            // Unlike the basic constructor, this one defaults to the sign-in authority with
            // validation turned on. It also enables MSAL's shared in-memory token cache through
            // CacheOptions(true).
            _authenticationClient = PublicClientApplicationBuilder.Create(_clientId)
                .WithAuthority(_authoritySignIn, true)
                .WithCacheOptions(new CacheOptions(true))
                .Build();
        }

        #region helpers

        /// <summary>
        /// Function that determines if an account exists with the current policy
        /// </summary>
        /// <param name="users"></param>
        /// <param name="policy"></param>
        /// <returns></returns>
        private IAccount GetUserByPolicy(IEnumerable<IAccount> users, string policy)
        {
            foreach (var user in users)
            {
                return user;
            }

            return null;
        }

        private string Base64UrlDecode(string text)
        {
            //fix text format
            text = text.Replace('-', '+').Replace('_', '/');
            text = text.PadRight(text.Length + (4 - text.Length % 4) % 4, '=');

            //get text
            var buffer = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(buffer, 0, buffer.Count());
        }

        /// <summary>
        /// Function that composes a previous authority by applying the current policy
        /// </summary>
        /// <param name="policy"></param>
        /// <returns></returns>
        private string ComposeAuthority(string policy)
        {
            // For tenant "mytenant" and policy "B2C_1_SiV2" the two markers are replaced, giving a
            // URL with the path /tfp/mytenant/B2C_1_SiV2/oauth2/v2.0/authorize.
            string authority = Definitions.AzureIdentifiers.BaseAuthority;
            //replace macros
            authority = authority.Replace("{tenant}", this._tenant);
            authority = authority.Replace("{policy}", policy);

            return authority;
        }

        /// <summary>
        /// Runs an interactive acquisition against the reset-password authority with the account
        /// picker. The sign-in methods return its access token in place of the failed sign-in's. A
        /// service error with the cancel code becomes AuthenticationCanceledException, and every
        /// other failure becomes AuthenticationException.
        /// </summary>
        private async Task<AuthenticationResult> ResetPasswordAsync(string policy)
        {
            try
            {
                var authenticationResult = await _authenticationClient.AcquireTokenInteractive(_apiScopes)
                    .WithB2CAuthority(_authorityResetPassword)
                    .WithPrompt(Prompt.SelectAccount)
                    .ExecuteAsync();

                return authenticationResult;
            }
            catch (MsalServiceException ex)
            {
                if (ex.ErrorCode == k_authentication_canceled_error) throw new AuthenticationCanceledException();
                throw new AuthenticationException(ex);
            }
            catch (Exception ex)
            {
                throw new AuthenticationException(ex);
            }
        }

        /// <summary>
        /// Tries a silent token for the first cached account, which is null when the cache is
        /// empty, under the authority of the last sign mode. MSAL raises MsalUiRequiredException
        /// when it needs user interaction, and that falls back to the interactive flow for the same
        /// mode, so an API call can open sign-in UI. Any other failure becomes
        /// AuthenticationException.
        /// </summary>
        private async Task<string> GetAccessTokenAsync()
        {
            try
            {
                var accounts = await this._authenticationClient.GetAccountsAsync();

                var authenticationResult = await _authenticationClient
                    .AcquireTokenSilent(this._apiScopes, accounts.FirstOrDefault<IAccount>())
                    .WithB2CAuthority(this.GetAuthorityFromCurrentMode())
                    .ExecuteAsync();

                return authenticationResult.AccessToken;
            }
            catch (MsalUiRequiredException)
            {
                //silent authentication error so we retry acquisition
                if (this._lastSignMode == SignMode.SignUpSignInMode)
                {
                    // Only SignUpSignInMode takes this branch; SignInMode and the initial Nothing
                    // both reopen sign-in. Exceptions from either interactive call leave this
                    // catch block as thrown and are not wrapped again by the clause below.
                    return await this.InternalSignUpSignInAsync();
                }
                else
                {
                    // After a password reset this returns the reset result's token.
                    return await this.InternalSignInAsync();
                }
            }
            catch (Exception e)
            {
                throw new AuthenticationException(e);
            }
        }

        private string GetPolicyFromCurrentSignMode()
        {
            return this._lastSignMode == SignMode.SignUpSignInMode ? this._policySignUpSignIn : this._policySignIn;
        }

        private string GetAuthorityFromCurrentMode()
        {
            // Nothing and SignInMode both map to the sign-in authority, so a request made before
            // any interactive call uses the sign-in policy.
            return this._lastSignMode == SignMode.SignUpSignInMode ? this._authoritySignUpSignIn : this._authoritySignIn;
        }


        /// <summary>
        /// Sends a GET carrying the bearer token, turns a non-success status into an exception
        /// through EnsureSuccessStatusCode, and deserializes the body into T. Every failure except
        /// AuthenticationException is rethrown wrapped in ApiRequestException, including
        /// HttpRequestException and JSON errors.
        /// </summary>
        private async Task<T> GetRequestAsync<T>(string url, string accessToken)
        {
            T value = default(T);
            try
            {
                var httpClient = new HttpClient();
                var requestMessage = new HttpRequestMessage(HttpMethod.Get, url);
                requestMessage.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(k_token_type, accessToken);

                var response = await httpClient.SendAsync(requestMessage);

                response.EnsureSuccessStatusCode();
                value = JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ApiRequestException(ex);
            }

            return value;
        }

        /// <summary>
        /// Same flow as GetRequestAsync, plus a body made by serializing content to JSON and
        /// sending it as UTF-8 with the application/json type.
        /// </summary>
        private async Task<T> PostRequestAsync<T, U>(string url, U content, string accessToken)
        {
            T value = default(T);
            try
            {
                var requestBody = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, k_media_type_value);
                var httpClient = new HttpClient();
                var requestMessage = new HttpRequestMessage(HttpMethod.Post, url);
                requestMessage.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(k_token_type, accessToken);
                requestMessage.Content = requestBody;

                var response = await httpClient.SendAsync(requestMessage);

                response.EnsureSuccessStatusCode(); //throw an exception if we have an error
                value = JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ApiRequestException(ex);
            }

            return value;
        }

        /// <summary>
        /// Identical to PostRequestAsync apart from the PUT method.
        /// </summary>
        private async Task<T> PutRequestAsync<T, U>(string url, U content, string accessToken)
        {
            T value = default(T);
            try
            {
                var requestBody = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, k_media_type_value);
                var httpClient = new HttpClient();
                var requestMessage = new HttpRequestMessage(HttpMethod.Put, url);
                requestMessage.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(k_token_type, accessToken);
                requestMessage.Content = requestBody;

                var response = await httpClient.SendAsync(requestMessage);

                response.EnsureSuccessStatusCode();
                value = JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ApiRequestException(ex);
            }

            return value;
        }

        /// <summary>
        /// Starts as Nothing, the enum's default, and is written only by the two interactive
        /// sign-in methods.
        /// </summary>
        private SignMode _lastSignMode;

        private enum SignMode
        {
            Nothing,
            SignUpSignInMode,
            SignInMode,
        }

        /// <summary>
        /// Opens the sign-in authority with the account picker and returns the access token.
        /// MsalUiRequiredException derives from MsalServiceException, so its clause must stay first
        /// to be reachable. Both of those clauses look for the reset code in the message, and
        /// cancellation is recognised in service and client errors alike.
        /// </summary>
        private async Task<string> InternalSignInAsync()
        {
            try
            {
                // Set before the UI opens, so a later silent failure retries this mode even if
                // this attempt throws or is canceled.
                this._lastSignMode = SignMode.SignInMode;
                var authenticationResult = await this._authenticationClient
                    .AcquireTokenInteractive(this._apiScopes)
                    .WithB2CAuthority(this._authoritySignIn)
                    .WithPrompt(Prompt.SelectAccount)
                    .ExecuteAsync();

                return authenticationResult.AccessToken;
            }
            catch (MsalUiRequiredException ex)
            {
                // The password-reset code arrives in the message; after a reset the method returns
                // the reset result's token.
                if (ex.Message.Contains(k_reset_password_code_error))
                    return (await ResetPasswordAsync(_policySignIn)).AccessToken;
                else
                    throw new AuthenticationException(ex);
            }
            catch (MsalServiceException ex)
            {
                if (ex.ErrorCode == k_authentication_canceled_error) throw new AuthenticationCanceledException();
                if (ex.Message.Contains(k_reset_password_code_error))
                    return (await ResetPasswordAsync(_policySignIn)).AccessToken;
                else
                    throw new AuthenticationException(ex);
            }
            catch (MsalClientException ex)
            {
                if (ex.ErrorCode == k_authentication_canceled_error) throw new AuthenticationCanceledException();
                throw new AuthenticationException(ex);
            }
            catch (Exception ex)
            {
                throw new AuthenticationException(ex);
            }
        }

        /// <summary>
        /// Mirrors InternalSignInAsync for the sign-up/sign-in authority and mode. Here the reset
        /// code is checked before the cancel code. MsalClientException has no clause of its own, so
        /// it ends in the general clause as AuthenticationException, even when it carries the
        /// cancel code.
        /// </summary>
        private async Task<string> InternalSignUpSignInAsync()
        {
            try
            {
                this._lastSignMode = SignMode.SignUpSignInMode;
                var authenticationResult = await this._authenticationClient
                    .AcquireTokenInteractive(this._apiScopes)
                    .WithB2CAuthority(this._authoritySignUpSignIn)
                    .WithPrompt(Prompt.SelectAccount)
                    .ExecuteAsync();

                return authenticationResult.AccessToken;
            }
            catch (MsalServiceException ex)
            {
                if (ex.Message.Contains(k_reset_password_code_error))
                    return (await ResetPasswordAsync(_policySignUpSignIn)).AccessToken;
                else
                {
                    if (ex.ErrorCode == k_authentication_canceled_error) throw new AuthenticationCanceledException();
                    throw new AuthenticationException(ex);
                }
            }
            catch (Exception ex)
            {
                throw new AuthenticationException(ex);
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// The token is dropped here; MSAL keeps it in its cache, where later silent calls in
        /// GetAccessTokenAsync find it.
        /// </summary>
        public async Task SignInAsync()
        {
            await this.InternalSignInAsync();
        }

        /// <summary>
        /// Like SignInAsync, but records SignUpSignInMode so silent-call fallbacks reopen the
        /// sign-up/sign-in flow.
        /// </summary>
        public async Task SignUpSignInAsync()
        {
            await this.InternalSignUpSignInAsync();
        }

        /// <summary>
        /// Removes each cached account, so the next silent call finds no account and falls back to
        /// interactive sign-in. _lastSignMode is left unchanged and picks which flow opens.
        /// </summary>
        public async void SignOut()
        {
            IEnumerable<IAccount> accounts = await _authenticationClient.GetAccountsAsync();
            if (_authenticationClient != null && accounts.Any())
            {
                foreach (var account in accounts)
                {
                    await _authenticationClient.RemoveAsync(account);
                }
            }
        }

        /// <summary>
        /// The token is obtained before the request, possibly through interactive UI. Token
        /// failures leave as the authentication exceptions, and request failures as
        /// ApiRequestException.
        /// </summary>
        public async Task<T> GetAuthRequestAsync<T>(string url)
        {
            var accessToken = await GetAccessTokenAsync();
            return await GetRequestAsync<T>(url, accessToken);
        }

        /// <summary>
        /// Same as GetAuthRequestAsync, with content serialized as the JSON request body.
        /// </summary>
        public async Task<T> PostAuthRequestAsync<T, U>(string url, U content)
        {
            var accessToken = await GetAccessTokenAsync();
            return await PostRequestAsync<T, U>(url, content, accessToken);
        }
        /// <summary>
        /// Same as PostAuthRequestAsync, sent with the PUT method.
        /// </summary>
        public async Task<T> PutAuthRequestAsync<T, U>(string url, U content)
        {
            var accessToken = await GetAccessTokenAsync();
            return await PutRequestAsync<T, U>(url, content, accessToken);
        } 
        #endregion
    }
}
