/*
 * Plain data carrier with a username, product id, day count, license key and type, all settable
 * and unvalidated.
 */
namespace RaldaDor.WebHubExchangeDtos.Dtos
{
    public class CreateActivationDto
    {
        public string Username   {         get;        set;    }
        public string ProductId   {         get;        set;    }
        public int Days   {         get;        set;    }
        public string LicenseKey   {         get;        set;    }
        public string Type { get; set; }
    }
}
