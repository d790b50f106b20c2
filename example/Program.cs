using System;
using AMLicenseHelpers;

var license = LicenseXmlReader.ReadLicenseXml(args[0]);
Console.WriteLine($"Customer: {license.Customer}");
Console.WriteLine($"Edition: {license.Edition}");
Console.WriteLine($"Expires: {license.ExpirationDate:yyyy-MM-dd}");
Console.WriteLine($"Domains: {string.Join(", ", license.LicensedDomains)}");
license.GenerateLicenseXml(args[1]);
license.Serialize(args[2]);
