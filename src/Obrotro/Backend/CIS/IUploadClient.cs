using System;

namespace Obrotro.Backend.CIS
{
    /// <summary>
    /// Uploads the log file at LogPath; Message and FinishedFlag tell how it went.
    /// </summary>
    public interface IUploadClient
    {
        string UploadSite { get; }

        string LogPath { get; set; }

        string Message { get; set; }

        int FinishedFlag { get; set; }

        Int64 FinshedBytes { get; set; }

        Int64 TotalBytes { get; set; }

        bool Run();
    }
}
