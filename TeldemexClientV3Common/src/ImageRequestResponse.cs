/*
 * Records the result of an image download: the saved file's name, its size read once from disk
 * when the object is built, and the HTTP response headers, which are turned into display strings
 * only when asked for.
 */
namespace TeldemexClientV3Common
{
    using System.IO;
    using System.Net;

    // Hold data about the response so it can easily be displayed:
    public class ImageRequestResponse
    {
        private readonly string mstrFilename;
        private readonly WebHeaderCollection responseHeaders;
        private readonly long fileSize;

        public long FileSize
        {
            get
            {
                return fileSize;
            }
        }

        public string[] ResponseHeaders
        {
            get
            {
                // Each header becomes name:value with no space, e.g. Content-Length with 1024
                // gives "Content-Length:1024"; a new array is built on every read.
                string[] headers = new string[responseHeaders.Count];

                for (int i = 0; i < responseHeaders.Count; i++)
                {
                    headers[i] = responseHeaders.Keys[i] + ":" + responseHeaders[i];
                }

                return headers;
            }
        }

        public string Filename
        {
            get
            {
                return mstrFilename;
            }
        }

        public ImageRequestResponse(string filename, WebHeaderCollection responseHeaders)
        {
            mstrFilename = filename;
            this.responseHeaders = responseHeaders;
            // Size is taken once here, so later writes to the file are not reflected; a missing
            // file gives 0 rather than an exception.
            FileInfo fileInfo = new FileInfo(filename);
            // set the filesize
            if (fileInfo.Exists)
            {
                fileSize = fileInfo.Length;
            }
            else
            {
                fileSize = 0;
            }
        }
    }
}
