/*
 * Pairs a server WmsFormat with a short label used for selection and a file extension used in tile
 * file names. Name passes through the server's original format string for the GetMap request.
 */
using RaldaDor.WmsServiceClient.WmsEntities;

namespace galriDor
{
    public class WmsCustomFormat
    {
        private WmsFormat format;
        private string displayType = "";
        private string fileExtension = "";

        /// <summary>
        /// A dot is added to the extension, so "jpg" becomes ".jpg"; the name becomes DisplayType.
        /// </summary>
        public WmsCustomFormat(string _ext, string _name, WmsFormat _format)
        {
            displayType = _name;
            Format = _format;
            this.FileExtension = "." + _ext;

        }

        public string DisplayType
        {
            get
            {
                return displayType;
            }

            set
            {
                displayType = value;
            }
        }

        public WmsFormat Format
        {
            get
            {
                return format;
            }

            set
            {
                format = value;
            }
        }

        /// <summary>
        /// Reads from the wrapped format, so it throws if Format is null.
        /// </summary>
        public string Name
        {
            get
            {
                return format.Name;
            }
        }

        public string FileExtension
        {
            get
            {
                return fileExtension;
            }

            set
            {
                fileExtension = value;
            }
        }
    }
}
