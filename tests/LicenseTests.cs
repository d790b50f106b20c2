using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using AutomationMachine.Data.Licensing;
using AutomationMachine.Serialization;
using Xunit;

namespace AMLicenseHelpers.Tests
{
    public class LicenseTests
    {
        private static LicenseInfo Sample(params string[] domains)
        {
            return new LicenseInfo
            {
                Customer = "Contoso", CustomerEmail = "it@contoso.test",
                CreationDate = new DateTime(2026, 1, 2), ExpirationDate = new DateTime(2027, 3, 4, 5, 6, 7),
                Edition = Edition.Enterprise, LicensedDomains = domains,
                MaxComputers = 50, MaxUserCount = 200, IsExpressLicense = true
            };
        }

        private static LicenseInfo RoundTrip(LicenseInfo license, Action<XDocument> edit = null)
        {
            var path = Path.GetTempFileName();
            license.GenerateLicenseXml(path);
            var doc = XDocument.Load(path);
            edit?.Invoke(doc);
            doc.Save(path);
            return LicenseXmlReader.ReadLicenseXml(path);
        }

        [Fact]
        public void WrittenLicenseReadsBackWithEveryField()
        {
            var license = Sample("contoso.com", "corp.contoso.com");
            Assert.Equivalent(license, RoundTrip(license), strict: true);
            Assert.Empty(RoundTrip(Sample()).LicensedDomains);
        }

        [Fact]
        public void ReadingRefusesMissingElementAndWrongCaseEdition()
        {
            Assert.Throws<NullReferenceException>(() => RoundTrip(Sample(), d => d.Root.Element("MaxUserCount").Remove()));
            Assert.Throws<ArgumentException>(() => RoundTrip(Sample(), d => d.Root.Element("Edition").Value = "enterprise"));
        }

        [Fact]
        public void EncryptedLicenseDecryptsAndVerifies()
        {
            using var rsa = RSA.Create(2048);
            using var aes = Aes.Create();
            var text = EncryptedSerializer.CreateWithKeys(rsa.ToXmlString(true), Convert.ToBase64String(aes.Key))
                .SerializeAndEcrypt(Sample("contoso.com", "corp.contoso.com"));
            var bytes = Convert.FromBase64String(text);
            var plain = aes.DecryptCbc(bytes.Skip(16).ToArray(), bytes.Take(16).ToArray());
            var data = plain.SkipLast(256).ToArray();
            Assert.True(rsa.VerifyData(data, plain.Skip(data.Length).ToArray(), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            Assert.Contains("<Customer>Contoso</Customer>", Encoding.UTF8.GetString(data));
            Assert.Contains("<string>corp.contoso.com</string>", Encoding.UTF8.GetString(data));
            Assert.Throws<CryptographicException>(() => Sample().Serialize());
        }
    }
}
