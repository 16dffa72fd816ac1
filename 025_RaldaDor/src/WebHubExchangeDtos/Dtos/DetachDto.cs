/*
 * Plain data carrier holding only a serial key, with no other members.
 */
namespace RaldaDor.WebHubExchangeDtos.Dtos
{
    public class DetachDto
    {
        public string SerialKey { get; set; }
        
    }
}
