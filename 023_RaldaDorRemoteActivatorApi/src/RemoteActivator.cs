/*
 * Signs a user in and makes authenticated calls to the web hub's activation endpoints through an
 * AuthenticationService. The constructor adds a trailing slash to the base URL if it lacks one and
 * builds the service from a fixed tenant, a client id and one scope derived from that tenant. Each
 * request method joins the base URL with "api/" and a resource path, then hands a GET or PUT to
 * the service. A canceled authentication gives a neutral result: false, an empty sequence or null.
 * Every other exception is rethrown inside RemoteActivatorApiException, so callers need to catch
 * only that type.
 */
using RaldaDor.AADB2C;
using RaldaDor.AADB2C.Errors;
using RaldaDor.RemoteActivatorApi.Errors;
using RaldaDor.RemoteActivatorApi.Extensions;
using RaldaDor.WebHubExchangeData.Dtos;
using RaldaDor.WebHubExchangeDtos.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RaldaDor.RemoteActivatorApi
{
    public class RemoteActivator
    {
        #region Consts
        private const string k_tenant = "market-tenant.example";
        private const string k_client_id = "YOUR_CLIENT_ID";
        private const string k_api = "api";
        private const string k_activations_resource = "Activations";
        private const string k_activate_resource = "Activate";
        #endregion
        private AuthenticationService _authenticationService;
        private string _baseUrl;
        /// <summary>
        /// The scope's host is the same tenant constant that is passed to the service as the
        /// tenant.
        /// </summary>
        private readonly string[] _apiDefaultScopes = 
            new string[] { $"https://{k_tenant}/WebHub/user_impersonation" };

        public RemoteActivator(string url)
        {
            // A null URL is refused here, before AdjustUrl would call EndsWith on it.
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentException();
            }

            _baseUrl = AdjustUrl(url);

            _authenticationService = new AuthenticationService(k_client_id, k_tenant, _apiDefaultScopes);
        }

        private string AdjustUrl(string url) 
        {
            if (!url.EndsWith("/"))
            {
                url = url + "/";
            }

            return url;
        }

        private void AddTenantIfNeed(ref string username)
        {
            if (!username.Contains("@" + k_tenant, StringComparison.OrdinalIgnoreCase))
            {
                int index = username.IndexOf("@");
                if (index != -1)
                {
                    username = username.Remove(index);
                }

                username += "@" + k_tenant;
            }
        }

        /// <summary>
        /// return true if the user signed in
        /// </summary>
        /// <returns></returns>
        public async Task<Boolean> SignInAsync()
        {
            try
            {
                await _authenticationService.SignInAsync();
                return true;
            }
            catch (AuthenticationCanceledException)
            {
                return false;
            }
            catch (AuthenticationException ex)
            {
                throw new RemoteActivatorApiException(ex);
            }
            catch (Exception ex)
            {
                throw new RemoteActivatorApiException(ex);
            }
        }

        public void SignOut()
        {
            _authenticationService.SignOut();
        }

        public async Task<IEnumerable<ProductActivationDto>> ActivationsAuthAsync(string productId)
        {
            string url = _baseUrl + k_api + "/" + productId + "/" + k_activations_resource;

            try
            {
                return await _authenticationService.GetAuthRequestAsync<IEnumerable<ProductActivationDto>>(url);
            }
            catch (AuthenticationCanceledException)
            {
                // An empty sequence lets callers enumerate the result without checking for null.
                return Enumerable.Empty<ProductActivationDto>();
            }
            catch (AuthenticationException ex)
            {
                throw new RemoteActivatorApiException(ex);
            }
            catch (Exception ex)
            {
                throw new RemoteActivatorApiException(ex);
            }
        }

        public async Task<ActivationDto> ActivateAuthAsync(string activationId, string serialKey, string productVersion)
        {
            string url = _baseUrl + k_api + "/" + k_activate_resource;
            ActivateDto ad = new ActivateDto { Activationid = activationId, SerialKey = serialKey, ProductVersion = productVersion };

            try
            {
                return await _authenticationService.PutAuthRequestAsync<ActivationDto, ActivateDto>(url, ad);
            }
            catch (AuthenticationCanceledException)
            {
                // A null result means authentication was canceled, so callers must check for null
                // before using it.
                return null;
            }
            catch (AuthenticationException ex)
            {
                throw new RemoteActivatorApiException(ex);
            }
            catch (Exception ex)
            {
                throw new RemoteActivatorApiException(ex);
            }
        }

    }
}
