using System;

namespace AutomationMachine.Data.Licensing
{
    public class LicenseInfo
    {
        public string Customer { get; set; }
        public string CustomerEmail { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public Edition Edition { get; set; }
        public string[] LicensedDomains { get; set; }
        public int MaxComputers { get; set; }
        public int MaxUserCount { get; set; }
        public bool IsExpressLicense { get; set; }
    }
}
