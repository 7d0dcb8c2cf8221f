using System;

namespace Obrotro.Backend.CIS
{
    /// <summary>
    /// Formats a file, or one chunk of it, as an upload request body.
    /// </summary>
    public interface IUploadDataFormatter
    {
        byte[] GetUploadBuffer(String fileName);

        byte[] GetUploadBuffer(String fileName, int chunkIndex, int chunkSize);
    }
}
