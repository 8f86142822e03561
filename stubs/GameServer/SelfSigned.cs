// Stand-in helper of the game server stand-in: the self-signed certificate made at each start for
// its HTTPS side (subject CN=127.0.0.1, names 127.0.0.1 and localhost, valid for a day).
using System;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace LoopbackServer
{
    internal static class SelfSigned
    {
        internal static X509Certificate2 Make()
        {
            using (RSA rsa = RSA.Create(2048))
            {
                CertificateRequest req = new CertificateRequest("CN=127.0.0.1", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                SubjectAlternativeNameBuilder san = new SubjectAlternativeNameBuilder();
                san.AddIpAddress(IPAddress.Loopback);
                san.AddDnsName("localhost");
                req.CertificateExtensions.Add(san.Build());
                req.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
                req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(
                    new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                DateTimeOffset now = DateTimeOffset.UtcNow;
                using (X509Certificate2 c = req.CreateSelfSigned(now.AddMinutes(-5), now.AddDays(1)))
                {
                    // through PKCS#12 so that the private key is a usable one for SslStream
                    return X509CertificateLoader.LoadPkcs12(c.Export(X509ContentType.Pkcs12), null);
                }
            }
        }
    }
}
