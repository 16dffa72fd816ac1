/*
 * Plain data carrier pairing an activation id, a serial key and a product version.
 */
namespace RaldaDor.WebHubExchangeDtos.Dtos
{
    public class ActivateDto
    {
        public string Activationid { get; set; }
        public string SerialKey { get; set; }
        public string ProductVersion { get; set; }
    }
}
