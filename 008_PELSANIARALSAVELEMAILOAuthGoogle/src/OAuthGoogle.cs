/*
 * Obtains Google OAuth 2.0 tokens for mail access and turns them into a mail login string.
 * GetAccessToken runs the interactive browser authorization. CheckRefreshToken rebuilds a
 * credential from a saved OAuthCredential. Both pass through RefreshToken, which contacts Google
 * only when the token is forced or expired. GetEmail asks Google's token-info service which
 * account an access token belongs to, and PrepareInitialResponse packs that address and token into
 * a base64 XOAUTH2 string. OAuthCredential carries the tokens and the user key between calls.
 */
using System;
using System.Net.Mail;
using System.Threading;
using Google;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Oauth2.v2;
using Google.Apis.Oauth2.v2.Data;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using System.Text;
using System.Runtime.InteropServices;


namespace PELSANIA.RALSAVEL.EMAIL.OAuthGoogle
{
    public static class Authentication
    {
        private static string clientId = "YOUR_CLIENT_ID.apps.googleusercontent.com";
        private static string clientSecret = "YOUR_CLIENT_SECRET";
        private static readonly string[] gmailScope = new[] { "https://mail.google.com", "email" };

        public static OAuthCredential GetAccessToken()     
        {
            // Set up OAuth 2.0 credentials
            var secrets = new ClientSecrets { ClientId = clientId, ClientSecret = clientSecret };
            // A new GUID is the user key on each call, so the token store holds no earlier entry
            // under it and the browser flow starts fresh. The same key is saved in the result for
            // later refreshes.
            var user = Guid.NewGuid();
            UserCredential credential = null;
            Exception authError = null;
            // Authorization runs on its own thread so Join can bound the wait. GetResult blocks until
            // the browser flow ends; an error is kept and rethrown on this thread.
            Thread finishTask = new Thread(() => { try { credential = GoogleWebAuthorizationBroker.AuthorizeAsync(secrets, gmailScope, user.ToString(), CancellationToken.None).GetAwaiter().GetResult(); } catch (Exception ex) { authError = ex; } });           
                                               
            finishTask.IsBackground = false;
            finishTask.Start();            
            // Waits at most 90000 ms, that is 90 seconds, for the user to finish in the browser
            // before giving up.
            if (!finishTask.Join(90000))
            {
                finishTask.Abort();
                throw new Exception("Przekroczono czas odpowiedzi api Google.");
            }
            // Capture(...).Throw() rethrows the worker's exception with its original stack trace
            // instead of wrapping it.
            if (authError != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(authError).Throw();

            // With force false this refreshes only a token that has already expired, so a token
            // that was just issued is normally returned as it is.
            RefreshToken(credential, false);
            // ExpiresInSeconds.Value throws if the token carries no lifetime.
            return new OAuthCredential(
                        credential.Token.AccessToken,
                        credential.Token.RefreshToken,
                        credential.Token.IssuedUtc,
                        credential.Token.ExpiresInSeconds.Value,
                        user.ToString()
                        );
        }

        public static OAuthCredential CheckRefreshToken(OAuthCredential oldCredential)
        {
            var secrets = new ClientSecrets { ClientId = clientId, ClientSecret = clientSecret };
            // These scopes are separate from gmailScope and are given only to the flow that
            // performs the refresh.
            var scopes = new[] { "https://www.googleapis.com/auth/userinfo.email", "https://mail.google.com/", "openid" };

            var codeFlow = new GoogleAuthorizationCodeFlow(new GoogleAuthorizationCodeFlow.Initializer
            {
                ClientSecrets = secrets,
                Scopes = scopes,
                DataStore = new FileDataStore("Store")
            });

            // The saved values are copied back so that IsExpired can judge the token from Issued
            // plus ExpiresInSeconds. For example, a token issued at 10:00 with 3600 seconds counts
            // as expired around 11:00, and only then is a new token requested.
            var tokenResponse = new TokenResponse
            {
                AccessToken = oldCredential.AccessToken,
                RefreshToken = oldCredential.RefreshToken,
                ExpiresInSeconds = oldCredential.ExpiresInSeconds,
                IssuedUtc = oldCredential.Issued
            };
            var credential = new UserCredential(codeFlow, oldCredential.user, tokenResponse);
            RefreshToken(credential, false);
            return new OAuthCredential(
                        credential.Token.AccessToken,
                        credential.Token.RefreshToken,
                        credential.Token.IssuedUtc,
                        credential.Token.ExpiresInSeconds.Value,
                        oldCredential.user
                       );
        }

        /// <summary>
        /// Does nothing unless force is set or the token is expired by the system clock. Exceptions
        /// other than GoogleApiException and TokenResponseException are not caught and reach the
        /// caller as they are.
        /// </summary>
        private static void RefreshToken(UserCredential credential, bool force)
        {
            if (force || credential.Token.IsExpired(Google.Apis.Util.SystemClock.Default))
            {
                bool returnValue;
                Exception exc = null;
                try
                {
                    returnValue = credential.RefreshTokenAsync(CancellationToken.None).GetAwaiter().GetResult();
                }
                catch (GoogleApiException ex)
                {
                    returnValue = false;
                    exc = ex;
                }
                catch (TokenResponseException ex)
                {
                    returnValue = false;
                    exc = ex;
                }
                // A false result and a caught API or token error all end here. The API error is
                // passed as the inner exception when there is one.
                if (!returnValue)
                    throw new InvalidOperationException("Błąd odświeżania tokena OAuth 2.0.", exc);
            }
        }

        public static string GetEmail(string accessToken)
        {
            try
            {
                // The service is built without credentials or an API key. The token being checked
                // is sent only as the request's AccessToken.
                Oauth2Service service = new Oauth2Service(new BaseClientService.Initializer());
                Oauth2Service.TokeninfoRequest request = service.Tokeninfo();
                request.AccessToken = accessToken;
                Tokeninfo info = request.Execute();

                return info.Email;
            }

            catch (GoogleApiException e)
            {
                // Only API errors are wrapped; other exception types pass through unwrapped.
                throw new InvalidOperationException("Bład pobrania danych konta gmail.", e);
            }
        }

        public static string PrepareInitialResponse(string email, string accessToken)
        {
            string initialClientResponse =
                string.Format("user={0}{1}auth=Bearer {2}{1}{1}", email, '\x01', accessToken);
            // ASCII encoding turns any non-ASCII character into '?' before the base64 step.
            return Convert.ToBase64String(Encoding.ASCII.GetBytes(initialClientResponse));
        }
    }

    /// <summary>
    /// Plain holder with public fields and no checks. Its user field is the store key from
    /// GetAccessToken, which CheckRefreshToken reuses.
    /// </summary>
    public class OAuthCredential
    {
        public OAuthCredential(string AccessToken, string RefreshToken, DateTime Issued, long ExpiresInSeconds, string user)
        {
            this.AccessToken = AccessToken;
            this.RefreshToken = RefreshToken;
            this.Issued = Issued;
            this.ExpiresInSeconds = ExpiresInSeconds;
            this.user = user;
        }

        public string AccessToken;
        public string RefreshToken;
        public DateTime Issued;
        public long ExpiresInSeconds;
        public string user;
    }
}
