using System;
using System.Web;

namespace SecondOpinion
{
    /// <summary>
    /// The files a MultipleFileUpload1 post carried.
    /// </summary>
    public class FileCollectionEventArgs : EventArgs
    {
        public FileCollectionEventArgs(HttpRequest request)
        {
            PostedFiles = request.Files;
        }

        public HttpFileCollection PostedFiles { get; private set; }
    }
}
