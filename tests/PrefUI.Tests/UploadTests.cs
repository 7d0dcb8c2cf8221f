/*
 * Tests the log upload client and the raw chunk formatter. WriteLog creates a temporary file of
 * seeded random bytes. The upload test sends a 2.5 MiB log to UPLOAD_SITE and looks for a
 * byte-identical file in UPLOAD_STORE, then repeats against an address with no listener to check
 * the failure flag and message. The formatter test parses single chunks of a 2500-byte log and
 * checks each chunk's index, size, Base64 data and SHA-256 digest.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Obrotro.Backend.CIS;
using Xunit;

namespace PrefUI.Tests
{
    /// <summary>
    /// Runs against the upload stand-in that stubs/upload-service.sh starts (UPLOAD_SITE,
    /// UPLOAD_STORE).
    /// </summary>
    public class UploadTests
    {
        private static string WriteLog(int size)
        {
            var data = new byte[size];
            // Seeding Random with the size makes the content the same on every run for a given
            // size.
            new Random(size).NextBytes(data);
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, data);
            return path;
        }

        [Fact]
        public void Upload_StoresEveryChunkAtItsOffset_AndReportsAFailure()
        {
            string site = Environment.GetEnvironmentVariable("UPLOAD_SITE");
            string store = Environment.GetEnvironmentVariable("UPLOAD_STORE");
            Assert.NotNull(site);
            string log = WriteLog(2621440);

            using (var client = new UploadClient2(site))
            {
                client.LogPath = log;
                Assert.True(client.Run());
                Assert.Equal(1, client.FinishedFlag);
                // On success the message reports bytes sent over total bytes, here 2621440 of
                // 2621440.
                Assert.Equal("Totally sent (2621440/2621440) bytes.Upload log data success", client.Message);
            }
            byte[] sent = File.ReadAllBytes(log);
            // The whole log must arrive as one stored file equal to the source, which holds only
            // if every chunk was written at its offset.
            Assert.Contains(Directory.GetFiles(store), stored => File.ReadAllBytes(stored).SequenceEqual(sent));

            // Nothing listens on port 1.
            using (var client = new UploadClient2("localhost:1"))
            {
                client.LogPath = log;
                Assert.False(client.Run());
                Assert.Equal(-1, client.FinishedFlag);
                // When the connection fails, both counts are 0 and FinishedFlag is -1.
                Assert.Equal("Totally sent (0/0) bytes.Upload log data failure", client.Message);
            }
        }

        [Fact]
        public void RawFormatter_WritesAChunkAsXml_AndRefusesAnOffsetPastTheEnd()
        {
            string log = WriteLog(2500);
            byte[] data = File.ReadAllBytes(log);
            var formatter = new RawUploadDataFormatter();

            foreach (int index in new[] { 1, 2 })
            {
                var chunk = new XmlDocument();
                // The encoding declaration is removed before parsing, so the checks depend only on
                // the chunk's content.
                chunk.LoadXml(Encoding.UTF8.GetString(formatter.GetUploadBuffer(log, index, 1000)).Replace("encoding='utf8'", ""));
                // Chunk indexes start at 0, so index 2 covers bytes 2000 to 2999, and the file
                // holds only 2000 to 2499. ChunkSize still reads 1000 for that 500-byte chunk.
                byte[] part = data.Skip(index * 1000).Take(1000).ToArray();
                Assert.Equal(index.ToString(), chunk.SelectSingleNode("/UploadRequest/UploadChunk/@index").Value);
                Assert.Equal("1000", chunk.SelectSingleNode("/UploadRequest/UploadChunk/ChunkSize").InnerText);
                Assert.Equal(Convert.ToBase64String(part), chunk.SelectSingleNode("/UploadRequest/UploadChunk/data").InnerText);
                using (SHA256 sha256 = SHA256.Create())
                {
                    // The verification field is the lowercase hex SHA-256 of the chunk's raw
                    // bytes, taken before Base64 encoding.
                    Assert.Equal(BitConverter.ToString(sha256.ComputeHash(part)).Replace("-", "").ToLowerInvariant(), chunk.SelectSingleNode("/UploadRequest/UploadChunk/verification").InnerText);
                }
            }
            Assert.Equal(500, data.Skip(2000).Count());
            // Index 3 would start at byte 3000, past the 2500-byte end, so no buffer is returned.
            Assert.Null(formatter.GetUploadBuffer(log, 3, 1000));
        }
    }
}
