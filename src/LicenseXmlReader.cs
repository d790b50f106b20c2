using AutomationMachine.Data.Licensing;
using System;
using System.Xml;

namespace AMLicenseHelpers
{
    public class LicenseXmlReader
    {
        public static LicenseInfo ReadLicenseXml(string path)
        {
            var result = new LicenseInfo();

            // Load Xml File.
            var doc = new XmlDocument();
            // With no resolver, external DTDs and entities in the file are never fetched.
            doc.XmlResolver = null;
            doc.Load(path);

            // If an element is missing, the indexer yields null and reading fails with an
            // exception.
            result.Customer = doc.GetElementsByTagName("CustomerName")[0].InnerText;
            result.CustomerEmail = doc.GetElementsByTagName("CustomerEmail")[0].InnerText;
            result.CreationDate = Convert.ToDateTime(doc.GetElementsByTagName("CreationDate")[0].InnerText);
            result.ExpirationDate = Convert.ToDateTime(doc.GetElementsByTagName("ExpirationDate")[0].InnerText);
            // The Edition is stored as its enum name. Enum.Parse matches it case-sensitively.
            result.Edition = (Edition)Enum.Parse(typeof(Edition), doc.GetElementsByTagName("Edition")[0].InnerText);
            result.LicensedDomains = ParseDomains(doc.GetElementsByTagName("Domains")[0].InnerText);
            result.MaxComputers = Convert.ToInt32(doc.GetElementsByTagName("MaxComputers")[0].InnerText);
            result.MaxUserCount = Convert.ToInt32(doc.GetElementsByTagName("MaxUserCount")[0].InnerText);
            result.IsExpressLicense = Convert.ToBoolean(doc.GetElementsByTagName("ExpressLicense")[0].InnerText);
            return result;
        }

        private static string[] ParseDomains(string domains)
        {
            return domains.Split(';', StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
