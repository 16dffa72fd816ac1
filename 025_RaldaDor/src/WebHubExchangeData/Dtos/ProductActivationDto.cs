/*
 * Holds one product activation record as plain settable data, with no logic or validation of its
 * own.
 */
using System;

namespace RaldaDor.WebHubExchangeData.Dtos
{
    public class ProductActivationDto
    {
        public DateTime CreationDate { get; set; }

        public string LicenseKey { get; set; }
        /// <summary>
        /// Start and end dates are nullable, so either may be absent.
        /// </summary>
        public DateTime? StartDate { get; set; }

        

        public DateTime? EndDate { get; set; }

        public string Id { get; set; }
        public string Product { get; set; }
        public string ProductVersion { get; set; }
        public int Duration { get; set; }

        public bool Activated { get; set; }
        public bool Detached { get; set; }
    }
}
