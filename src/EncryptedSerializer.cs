using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace AutomationMachine.Serialization
{
    /// <summary>
    ///     Signs an object's XML with an RSA private key, then encrypts XML and signature with an AES key.
    /// </summary>
    public class EncryptedSerializer
    {
        private readonly RSA rsa;
        private readonly byte[] aesKey;

        private EncryptedSerializer(RSA rsa, byte[] aesKey)
        {
            this.rsa = rsa;
            this.aesKey = aesKey;
        }

        public static EncryptedSerializer CreateWithKeys(string privateKeyXml, string aesKey)
        {
            var rsa = RSA.Create();
            rsa.FromXmlString(privateKeyXml);
            return new EncryptedSerializer(rsa, Convert.FromBase64String(aesKey));
        }

        /// <summary>
        ///     Returns Base64 of the IV followed by the AES-CBC cipher text of the XML and its signature.
        /// </summary>
        public string SerializeAndEcrypt(object value)
        {
            var xml = new MemoryStream();
            new XmlSerializer(value.GetType()).Serialize(xml, value);
            var data = xml.ToArray();
            var signature = rsa.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using (var aes = Aes.Create())
            {
                aes.Key = aesKey;
                var cipher = aes.EncryptCbc(data.Concat(signature).ToArray(), aes.IV);
                return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
            }
        }

        public void SerializeAndEcrypt(object value, string path)
        {
            File.WriteAllText(path, SerializeAndEcrypt(value));
        }
    }
}
