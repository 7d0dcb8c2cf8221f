using System.Collections.Generic;

namespace Obrotro.Backend.CIS
{
    /// <summary>
    /// The requests of an upload: a JSON exchange, and one chunk of a file sent as it is.
    /// </summary>
    public interface IUploadOperation2
    {
        Dictionary<string, object> SendAndReceive(string address, string pk, Dictionary<string, object> parameters);

        int SendData(string address, string filePath, long offset, long thisChunkSize, string pk);
    }
}
