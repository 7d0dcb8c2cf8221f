/*
 * Uploads a local file to a remote service in fixed-size chunks, using a two-step exchange. Run
 * resets FinishedFlag, calls UploadPackage on LogPath, and turns its 0/1 result into a status
 * Message and a flag of 1 or -1. UploadPackage first asks the service for an upload id for a file
 * of that size. DoUpload then walks the file in 1 MiB slices and hands each to UploadOneChunk,
 * which tries a slice up to three times through the injected IUploadOperation2. Progress is held
 * in FinshedBytes, TotalBytes and Message, which DoUpload updates before each chunk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Net;
using System.Web.Script.Serialization;
using System.Xml.Serialization;

namespace Obrotro.Backend.CIS
{
    public class UploadClient2 : IDisposable, IUploadClient
    {
        #region private fields
        /// <summary>
        /// Slice size in bytes, set once in the constructor; each chunk request carries at most
        /// this many bytes.
        /// </summary>
        private readonly int CHUNKSIZE;
        private readonly string siteBaseUrl;
        private readonly IUploadDataFormatter uploadDataFormatter;
        private readonly IUploadOperation2 uploadOperation2;
        #endregion

        #region Constructor
        /// <summary>
        /// Supplies the HTTP upload operation and raw data formatter as the defaults.
        /// </summary>
        public UploadClient2(string uploadSite)
            : this(uploadSite, new HttpUploadOperation2(), new RawUploadDataFormatter())
        {
        }

        public UploadClient2(string uploadSite, IUploadOperation2 uploadOperation, IUploadDataFormatter uploadDataFormatter)
        {
            this.siteBaseUrl = string.Format(CultureInfo.InvariantCulture, @"https://{0}/feeds/api", uploadSite);
            this.uploadOperation2 = uploadOperation;
            this.uploadDataFormatter = uploadDataFormatter;
            // 1 * 1024 * 1024 = 1,048,576 bytes per chunk.
            this.CHUNKSIZE = 1 * 1024 * 1024;
        }
        #endregion

        #region Public Properties
        public string UploadSite
        {
            get
            {
                // Returns the full base URL, not just the host passed to the constructor.
                return this.siteBaseUrl;
            }
        }

        private string IdentityToken
        {
            get;
            set;
        }

        private string UploadGrantToken
        {
            get;
            set;
        }

        private string UploadToken
        {
            get;
            set;
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public string Message
        {
            get;
            set;
        }

        public string LogPath
        {
            get;
            set;
        }

        public int FinishedFlag
        {
            get;
            set;
        }

        public Int64 FinshedBytes
        {
            get;
            set;
        }

        public Int64 TotalBytes
        {
            get;
            set;
        }
        #endregion

        #region Public Methods
        public bool Run()
        {
            // Changes the connection limit for the whole process, not just for this client.
            ServicePointManager.DefaultConnectionLimit = 200;
            // 0 while running, 1 after success, -1 after failure.
            this.FinishedFlag = 0;
            // LogPath must be set before Run, since it names the file that is uploaded.
            int ret = UploadPackage(this.LogPath);
            if (ret == 0)
            {
                Message = String.Format("Totally sent ({0}/{1}) bytes.Upload log data success", this.FinshedBytes, this.TotalBytes);
                this.FinishedFlag = 1;
                return true;
            }
            else
            {
                Message = String.Format("Totally sent ({0}/{1}) bytes.Upload log data failure", this.FinshedBytes, this.TotalBytes);
                this.FinishedFlag = -1;
                return false;
            }
        }

        public string GetProductKey()
        {
            return "<PRODUCT_KEY>";
        }


        public string InitiateUpload(string filePath)
        {
            var requestHeaders = new Dictionary<string, object>();
            var fileInfo = new FileInfo(filePath);
            var totalSizeInBytes = fileInfo.Length;

            // The file size goes in the query string, and the header dictionary is sent empty.
            Dictionary<string, object> response = uploadOperation2.SendAndReceive(siteBaseUrl + "/bundle/?size=" + totalSizeInBytes, GetProductKey(), requestHeaders);

            // A response without an "id" key yields an empty string, which UploadPackage treats as
            // failure.
            if (response.ContainsKey("id"))
            {
                return (string)response["id"];
            }
            else
            {
                System.Console.WriteLine("Initiate failed");
                return "";
            }
        }

        public int DoUpload(string filePath, string uploadId)
        {
            FileInfo fileinfo = new FileInfo(filePath);
            Int64 totalSizeInBytes = fileinfo.Length;
            TotalBytes = totalSizeInBytes;
            System.Console.WriteLine("CIS upload ticket is : " + uploadId);
            System.Console.WriteLine("backend update TotalBytes:" + TotalBytes);
            // The offset advances only after a chunk succeeds, so a failed chunk returns 1 instead
            // of skipping data. For example, a 2,621,440-byte file sends chunks at offsets 0,
            // 1048576 and 2097152, and the last chunk is 524288 bytes.
            for (Int64 offset = 0; offset < totalSizeInBytes;)
            {
                // Counts only bytes confirmed before the current chunk, not the chunk about to be
                // sent.
                FinshedBytes = offset;
                Message = String.Format("Already sent ({0}/{1}) bytes", FinshedBytes, TotalBytes);
                System.Console.WriteLine("backend update FinishedBytes:" + FinshedBytes);
                Int64 remaining = totalSizeInBytes - offset;
                Int64 thisChunkSize = remaining > CHUNKSIZE ? CHUNKSIZE : remaining;

                if (this.UploadOneChunk(filePath, uploadId, offset, thisChunkSize) == 0)
                {
                    offset += thisChunkSize;
                }
                else
                {
                    return 1;
                }
            }
            // Reached after the last chunk. For an empty file the loop never runs, and both counts
            // stay 0.
            FinshedBytes = TotalBytes;
            return 0;
        }

        /// <summary>
        /// Returns 0 when SendData reports 0 within three attempts, otherwise 1. A WebException is
        /// ignored and an IOException is printed; either one counts as a failed attempt.
        /// </summary>
        private int UploadOneChunk(string filePath, string uploadId, Int64 offset, Int64 thisChunkSize)
        {
            FileInfo fileinfo = new FileInfo(filePath);
            Int64 totalSizeInBytes = fileinfo.Length;

            StringBuilder sendurl = new StringBuilder(siteBaseUrl);
            Int64 retries = 0;

            // The same URL, carrying the id and the byte offset, is reused on every retry.
            sendurl.Append(String.Format("/upload_raw_chunk/?id={0}", uploadId));
            sendurl.Append(String.Format("&offset={0}", offset));

            const int MAX_RETRIES = 3;
            for (retries = 0; retries < MAX_RETRIES; ++retries)
            {
                // Set before each attempt so that an exception leaves the attempt marked as
                // failed.
                int res = 1;
                try
                {
                    res = uploadOperation2.SendData(sendurl.ToString(), filePath,
                        offset, thisChunkSize, this.GetProductKey());
                }
                catch (System.Net.WebException)
                {
                }
                catch (IOException e)
                {
                    System.Console.WriteLine(e.Message);
                }

                if (res == 0)
                {
                    // the chunk is sent successfully
                    break;
                }
                else
                {
                    if (retries < (MAX_RETRIES - 1))
                    {
                        System.Console.WriteLine(
                            "failed to send chunk at offset {0}, retry again.", offset);
                    }
                    else
                    {
                        System.Console.WriteLine(
                            "failed to send chunk at offset {0}, abort upload", offset);
                    }
                }
            }
            // retries reaches MAX_RETRIES only when no attempt broke out of the loop.
            if (retries == MAX_RETRIES)
            {
                return 1;
            }

            return 0;

        }

        /// <summary>
        /// Returns 0 on full success. It returns 1 when initiation yields no id or any chunk fails.
        /// It also returns 1 when an exception escapes; the exception is logged through LogHelper
        /// and not rethrown.
        /// </summary>
        public int UploadPackage(string filePath)
        {
            try
            {
                int retCode = 0;
                string uploadId = InitiateUpload(filePath);

                if (!String.IsNullOrEmpty(uploadId))
                {
                    System.Console.WriteLine("upload ID: {0}", uploadId);
                    retCode = DoUpload(filePath, uploadId);
                }
                else
                {
                    retCode = 1;
                }
                return retCode;
            }
            catch (Exception e)
            {
                Obrotro.RedirectionManager.LogHelper.TraceMessage(e.Message);
                return 1;
            }
        }
        #endregion
        #region IDispose Pattern

        /// <summary>
        /// Releases nothing here; a derived class can override it to add cleanup.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {

        }
        #endregion

        #region Support Classes

        /// <summary>
        /// Pairs an upload token with an upload id.
        /// </summary>
        internal class UploadTaskParameter
        {
            public String UploadToken { get; set; }

            public String UploadId { get; set; }
        }
        #endregion
    }
}
