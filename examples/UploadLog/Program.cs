using System;
using Obrotro.Backend.CIS;

// Uploads a log file to an upload site: UploadLog SITE LOGFILE
class Program
{
    static int Main(string[] args)
    {
        using (var client = new UploadClient2(args[0]))
        {
            client.LogPath = args[1];
            client.Run();
            Console.WriteLine(client.Message);
            Console.WriteLine("FinishedFlag: {0}", client.FinishedFlag);
            return client.FinishedFlag == 1 ? 0 : 1;
        }
    }
}
