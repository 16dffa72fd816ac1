using System;

namespace RaldaDor.WebHubExchangeData.Dtos
{
    /// <summary>
    /// Reply to an activation: the key and the period it covers.
    /// </summary>
    public class ActivationDto
    {
        public string Key { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
