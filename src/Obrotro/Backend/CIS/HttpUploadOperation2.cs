/*
 * Sends JSON control requests and raw binary file chunks to an HTTP endpoint with a PK token in
 * the Authorization header, and builds XML upload payloads that carry one base64 chunk plus its
 * SHA-256 hex digest. HttpUploadOperation2 shares one JavaScriptSerializer between its two
 * senders. SendAndReceive posts a serialized dictionary and returns the parsed JSON reply.
 * SendData streams a byte range of a file through CopyStream and reports success as 0. Creating an
 * instance also installs ValidateServerCertificate as the certificate check.
 * RawUploadDataFormatter reads a chunk by index and size and fills a fixed XML template with it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Security;
using System.Web;
using System.Web.SessionState;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Net;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web.Script.Serialization;
using Obrotro.RedirectionManager;

namespace Obrotro.Backend.CIS
{
    public class HttpUploadOperation2 : IUploadOperation2
    {
        /// <summary>
        /// A single serializer turns request dictionaries into JSON and parses the JSON replies of
        /// both senders.
        /// </summary>
        private JavaScriptSerializer serializer;

        public HttpUploadOperation2()
        {
            serializer = new JavaScriptSerializer();
            // JavaScriptSerializer rejects long JSON strings by default, so raising the limit to
            // Int32.MaxValue lets large request bodies and replies through.
            serializer.MaxJsonLength = Int32.MaxValue;
            // ServicePointManager is static, so this callback applies to every HttpWebRequest in
            // the process, and each new instance assigns it again.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
        }

        /// <summary>
        ///  activate file upload operation on CIS and obtain the json response
        /// </summary>
        /// <param name="address">url address</param>
        /// <param name="pk">pre_upload token</param>
        /// <param name="parameters">activate file upload request arguement</param>
        /// <returns>the deserialized json response</returns>
        public Dictionary<string, object> SendAndReceive(string address, string pk, Dictionary<string, object> parameters)
        {
            System.GC.Collect();

            Uri url = new Uri(address);

            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);

            // Failures while building or writing the request are only logged, and the method still
            // goes on to read a response.
            try
            {
                String credString = "PK" + "  " + pk;
                request.Headers.Add("Authorization", credString);
                request.Method = "POST";
                request.ContentType = "application/json";
                request.ServicePoint.Expect100Continue = false;
                String jsonArgs = serializer.Serialize(parameters);
                // ContentLength is taken from the UTF-8 byte count rather than the character
                // count, so non-ASCII text in the JSON is measured correctly.
                Byte[] buffer = System.Text.Encoding.UTF8.GetBytes(jsonArgs);
                request.ContentLength = buffer.Length;

                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(buffer, 0, buffer.Length);
                }
            }
            catch (Exception e1)
            {
                LogHelper.TraceMessage("{0}", e1.Message);
            }

            try
            {
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;

                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string result = reader.ReadToEnd();
                    // The cast assumes the reply's top level is a JSON object. An array or scalar
                    // throws InvalidCastException, which is not a WebException and so reaches the
                    // caller.
                    Dictionary<string, object> ret = (Dictionary<string, object>)serializer.DeserializeObject(result);

                    // if 200 OK, exit
                    if (request != null)
                    {
                        request.Abort();
                        request = null;
                    }
                    if (response != null)
                    {
                        response.Close();
                        response = null;
                    }

                    return ret;
                }
            }
            catch (WebException e)
            {
                // ProtocolError means the server answered with a non-success status. Only that
                // code is written to the console before falling through to the empty result.
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    var response = e.Response as HttpWebResponse;
                    if (response != null)
                        Console.WriteLine("HTTP Status Code: " + (int)response.StatusCode);
                }
            }

            // After any WebException the caller receives an empty dictionary, not null.
            return new Dictionary<string, object>();
        }

        /// <summary>
        /// Posts thisChunkSize bytes of the file, starting at byte offset, as the raw octet-stream
        /// body. It returns 0 when the reply status is OK and 1 for any other status that
        /// GetResponse returns without throwing.
        /// </summary>
        public int SendData(string address, string filePath, long offset,
            long thisChunkSize, string pk)
        {
            Uri url = new Uri(address);

            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/octet-stream";
            request.Headers.Add("Authorization", "PK" + " " + pk);

            using (Stream putStream = request.GetRequestStream())
            {
                using (FileStream fs = File.Open(filePath, FileMode.Open))
                {
                    // seek to offset 
                    fs.Position = offset;
                    // Convert.ToInt32 throws OverflowException for chunk sizes above
                    // Int32.MaxValue. If the file ends before the count is reached, fewer bytes
                    // are sent.
                    CopyStream(fs, putStream, Convert.ToInt32(thisChunkSize));
                }
                
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                HttpStatusCode statusCode = response.StatusCode;

                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string result = reader.ReadToEnd();
                    Dictionary<string, object> ret = (Dictionary<string, object>)serializer.DeserializeObject(result);
                    // The dictionary indexer throws KeyNotFoundException if the reply has no
                    // "status" member.
                    Console.WriteLine("{0}", ret["status"]);
                }
                response.Close();

                return (statusCode == HttpStatusCode.OK) ? 0 : 1;
            }
        }

        /// <summary>
        /// Copies at most the given number of bytes in reads of up to 1 MiB and stops early when
        /// the input is exhausted. For example, 2.5 MiB is copied as reads of 1 MiB, 1 MiB and 0.5
        /// MiB.
        /// </summary>
        private static void CopyStream(Stream input, Stream output, int bytes)
        {
            byte[] buffer = new byte[1048576];
            int n;
            while (bytes > 0 && (n = input.Read(buffer, 0,
                Math.Min(buffer.Length, bytes))) > 0)
            {
                output.Write(buffer, 0, n);
                bytes -= n;
            }
        }
        
        /// <summary>
        /// Accepts a server certificate only when the TLS stack reported no policy errors at all.
        /// </summary>
        bool ValidateServerCertificate(
    object sender,
    X509Certificate certificate,
    X509Chain chain,
    SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }

    /// <summary>
    /// Provides raw upload data format: an XML document with the
    /// base64 encoded file data and its sha256 verification.
    /// </summary>
    public class RawUploadDataFormatter : IUploadDataFormatter
    {
        // raw upload request XML template
        private const string XmlReqTemplate = "<?xml version='1.0' encoding='utf8'?>" +
        "<UploadRequest>" +
            "<UploadChunk index='0'>" +
                "<ChunkSize></ChunkSize>" +
                "<data encoding='base64'></data>" +
                "<verification type='sha256'></verification>" +
            "</UploadChunk>" +
    "</UploadRequest>";

        /// <summary>
        /// Gets the upload buffer for the entire file in raw upload data format.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public byte[] GetUploadBuffer(String fileName)
        {
            // Treats the whole file as chunk 0, with a size equal to the file length. An empty
            // file yields null, because offset 0 is not less than length 0.
            return GetUploadBuffer(fileName, 0, (int)new FileInfo(fileName).Length);
        }

        /// <summary>
        ///  Gets the upload buffer for the file chunk in raw upload data format.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="chunkIndex">Index of the chunk</param>
        /// <param name="chunkSize">Chunk size</param>
        /// <returns></returns>
        public byte[] GetUploadBuffer(String fileName, int chunkIndex, int chunkSize)
        {

            byte[] filedata;

            using (Stream srcStream = File.OpenRead(fileName))
            {
                // Seek to the data to upload.
                int offset = chunkIndex * chunkSize;

                // A negative index or size, or a chunk that begins at or past the end of the file,
                // returns null instead of a payload.
                if (chunkIndex < 0 || chunkSize < 0 || offset >= srcStream.Length)
                {
                    return null;
                }

                srcStream.Seek(offset, SeekOrigin.Begin);

                // The last chunk may be short. With a 2500-byte file, chunkIndex 2 and chunkSize
                // 1000, the offset is 2000 and 500 bytes are read.
                int bytesToRead = Math.Min(chunkSize, (int)srcStream.Length - offset);
                int bytesAlreadyRead = 0;

                filedata = new byte[bytesToRead];

                int readBytes;

                //read file bytes to byte array
                while (bytesToRead > 0)
                {
                    // Read may return fewer bytes than requested, so the loop advances the target
                    // position until the whole chunk is filled.
                    readBytes = srcStream.Read(filedata, bytesAlreadyRead, bytesToRead);

                    bytesToRead -= readBytes;
                    bytesAlreadyRead += readBytes;
                }
            }

            // Get the upload xml data

            XmlDocument _chunk = new XmlDocument();

            _chunk.LoadXml(XmlReqTemplate);

            // Get the Xml nodes.
            XmlNode _chunkInfo = _chunk.DocumentElement.SelectSingleNode("/UploadRequest/UploadChunk");
            XmlNode _chunkSize = _chunk.DocumentElement.SelectSingleNode("/UploadRequest/UploadChunk/ChunkSize");
            XmlNode _chunkData = _chunk.DocumentElement.SelectSingleNode("/UploadRequest/UploadChunk/data");
            XmlNode _dataHash = _chunk.DocumentElement.SelectSingleNode("/UploadRequest/UploadChunk/verification");

            // Set the Xml nodes.
            _chunkInfo.Attributes.GetNamedItem("index").Value = chunkIndex.ToString(CultureInfo.InvariantCulture);
            // ChunkSize records the requested size, not the bytes read. In the example above the
            // element says 1000 while the data holds 500 bytes.
            _chunkSize.InnerText = chunkSize.ToString(CultureInfo.InvariantCulture);
            _chunkData.InnerText = Convert.ToBase64String(filedata);

            //  set hash value
            using (SHA256 sha256 = SHA256.Create())
            {
                // The digest covers the raw chunk bytes, not their base64 text.
                byte[] hashBytes = sha256.ComputeHash(filedata);
                _dataHash.InnerText = ConvertBytesToHex(hashBytes);
            }

            return Encoding.UTF8.GetBytes(_chunk.OuterXml);
        }

        #region Private Function

        /// <summary>
        /// Renders each byte as two lowercase hex digits, so a 32-byte SHA-256 hash becomes a
        /// 64-character string.
        /// </summary>
        private static string ConvertBytesToHex(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();

            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("x2", CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }
        #endregion
    }
}
