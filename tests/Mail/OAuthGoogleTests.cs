using System;
using System.Text;
using PELSANIA.RALSAVEL.EMAIL.OAuthGoogle;
using Xunit;

namespace Tests.Mail
{
    // J23: the tries begin behind Google's sign-in: a token the sign-in gave is refreshed only when it has expired,
    // and its access token becomes the XOAUTH2 string the mail servers take.
    public class OAuthGoogleTests
    {
        [Fact]
        public void UnexpiredTokenIsKeptAndMadeIntoXOAuth2String()
        {
            var signedIn = new OAuthCredential("ya29.access", "1//refresh", DateTime.UtcNow, 3600, Guid.NewGuid().ToString());

            var checkedCredential = Authentication.CheckRefreshToken(signedIn);

            Assert.Equal("ya29.access", checkedCredential.AccessToken);
            Assert.Equal("1//refresh", checkedCredential.RefreshToken);
            Assert.Equal(signedIn.user, checkedCredential.user);
            var response = Authentication.PrepareInitialResponse("jan@example.com", checkedCredential.AccessToken);
            Assert.Equal("user=jan@example.com\u0001auth=Bearer ya29.access\u0001\u0001", Encoding.ASCII.GetString(Convert.FromBase64String(response)));
        }
    }
}
