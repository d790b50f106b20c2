using System.Xml.Linq;
using AutomationMachine.Data.Licensing;

namespace AMLicenseHelpers
{
    /// <summary>
    ///     Creates an XML document with all license data.
    /// </summary>
    public static class LicenseXmlGenerator
    {
        public static void GenerateLicenseXml(this LicenseInfo licenseInfo, string path)
        {
            var licenseXml = new XDocument(
                new XElement("License",
                    new XElement("CustomerName", licenseInfo.Customer),
                    new XElement("CustomerEmail", licenseInfo.CustomerEmail),
                    new XElement("CreationDate", licenseInfo.CreationDate.ToString()),
                    new XElement("ExpirationDate", licenseInfo.ExpirationDate.ToString()),
                    new XElement("Edition", licenseInfo.Edition),
                    new XElement("Domains", string.Join(";", licenseInfo.LicensedDomains)),
                    new XElement("MaxComputers", licenseInfo.MaxComputers),
                    new XElement("MaxUserCount", licenseInfo.MaxUserCount),
                    new XElement("ExpressLicense", licenseInfo.IsExpressLicense)
                ));

            licenseXml.Save(path);
        }
    }
}
