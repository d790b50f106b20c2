using AutomationMachine.Data.Licensing;
using AutomationMachine.Serialization;

namespace AMLicenseHelpers
{
    public static class LicenseSerializer
    {
        private const string PrivateKey = "RSA_PRIVATE_KEY_XML_PLACEHOLDER";
        private const string AesKey = "AES_KEY_PLACEHOLDER";

        /// <summary>
        /// Writes the signed and encrypted licence to path, using the same key pair as the string
        /// overload.
        /// </summary>
        public static void Serialize(this LicenseInfo licenseInfo, string path)
        {
            EncryptedSerializer.CreateWithKeys(PrivateKey, AesKey)
                .SerializeAndEcrypt(licenseInfo, path);
        }

        /// <summary>
        /// Returns the signed and encrypted licence as text rather than writing a file.
        /// </summary>
        public static string Serialize(this LicenseInfo licenseInfo)
        {
            return EncryptedSerializer.CreateWithKeys(PrivateKey, AesKey).SerializeAndEcrypt(licenseInfo);
        }
    }
}
