namespace CYTERIAWeb.RESTGateway
{
    using System;

    /// <summary>
    /// This is a custom exception class
    /// we are using this custom exception to bubble up the download file name while downloading
    /// we need to get the file name who's download has failed from the caller, to show the appropriate
    /// message in the web page
    /// </summary>
    [Serializable]
    public class DownloadException : Exception
    {
        /// <summary>
        /// Default constructor for this class
        /// </summary>
        public DownloadException()
        {
        }

        /// <summary>
        /// Parametrized constructor for the exception; user need to specify the file name and the message to be generated 
        /// who's download failed
        /// </summary>
        /// <param name="fileName">file name, who's download has failed</param>
        /// <param name="message">message for the exception</param>
        public DownloadException(string fileName, string message)
                : base(message)
        {
            // FileName travels with the exception so the caller can tell which file failed to
            // download; the parameterless constructor leaves it null, so handlers must allow for
            // that.
            this.FileName = fileName;
        }

        /// <summary>
        /// Gets or sets file name which is non downloadable
        /// </summary>
        public string FileName { get; set; }
    }
}
