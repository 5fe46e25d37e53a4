using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using SecondOpinion;
using Xunit;
using Ws = SecondOpinion.ws.utility;

namespace WebService.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// An 8x8 JPEG built in memory stands in for a camera capture.
        /// </summary>
        static byte[] SmallJpeg()
        {
            using (var bitmap = new Bitmap(8, 8))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Jpeg);
                // A camera image states its resolution, which the thumbnail copies (Util.ResizeImage);
                // Mono's encoder leaves it out, so the JFIF header gets 96 dpi.
                byte[] jpeg = stream.ToArray();
                jpeg[13] = 1; jpeg[15] = 96; jpeg[17] = 96;
                return jpeg;
            }
        }

        /// <summary>
        /// A camera capture sent in two chunks (SaveCapturedFileChunk) and filed on the patient
        /// (FinalizeCapturedFileChunk); returns the answers, the stored document and whether its
        /// file holds the sent bytes.
        /// </summary>
        public static string CapturedFile()
        {
            User user = AddUser("u" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            Patient patient = AddPatient(AddSite("Clinic"), "U-" + Guid.NewGuid().ToString("N").Substring(0, 4), user);
            byte[] image = SmallJpeg();
            // For an odd length, the second chunk takes the extra byte; for example, 7 bytes split
            // into 3 and 4.
            int half = image.Length / 2;
            string upload = Guid.NewGuid().ToString("N");
            var service = Service(user);
            bool first = service.SaveCapturedFileChunk(new Ws.SaveCapturedFileChunkRequest { UploadId = upload, ChunkIndex = 0, ChunkBase64 = Convert.ToBase64String(image, 0, half) });
            bool second = service.SaveCapturedFileChunk(new Ws.SaveCapturedFileChunkRequest { UploadId = upload, ChunkIndex = 1, ChunkBase64 = Convert.ToBase64String(image, half, image.Length - half) });
            // Both chunks were accepted, so 2 chunks are expected as received.
            int received = service.GetCapturedFileChunkStatus(upload);
            bool filed = service.FinalizeCapturedFileChunk(new Ws.FinalizeCapturedFileChunkRequest
            {
                UploadId = upload,
                MimeType = "image/jpeg",
                CreatedDatetTimeMS = 1700000000000,
                PatientId = patient.PatientID,
                CurrentUserId = user.UserID,
                ReferralId = -1
            });
            Document doc = Load(db => db.Documents.Single(d => d.Patient.PatientID == patient.PatientID));
            // The Original version's file is compared byte for byte with the bytes sent.
            string path = Load(db => SecondOpinionBus.Instance.GetDocumentPathName(db.Documents.Single(d => d.DocumentID == doc.DocumentID), DocumentVersionOptions.Original));
            return first + "|" + second + "|" + received + "|" + filed + "|" + doc.Description + "|" + doc.FileName.EndsWith(".jpg")
                + "|" + doc.CreatedDt.ToString("yyyy-MM-dd") + "|" + File.ReadAllBytes(path).SequenceEqual(image);
        }

        /// <summary>
        /// A chunk out of sequence and an upload id reaching outside the upload folder are refused.
        /// </summary>
        public static string RefusedChunks()
        {
            User user = AddUser("x" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            var service = Service(user);
            string upload = Guid.NewGuid().ToString("N");
            string chunk = Convert.ToBase64String(new byte[] { 1, 2, 3 });
            // Chunk 1 is sent before chunk 0, so it must be refused.
            bool skipped = service.SaveCapturedFileChunk(new Ws.SaveCapturedFileChunkRequest { UploadId = upload, ChunkIndex = 1, ChunkBase64 = chunk });
            bool outside = service.SaveCapturedFileChunk(new Ws.SaveCapturedFileChunkRequest { UploadId = "../" + upload, ChunkIndex = 0, ChunkBase64 = chunk });
            // Neither chunk was stored under this upload id, so its status stays 0.
            return skipped + "|" + outside + "|" + service.GetCapturedFileChunkStatus(upload);
        }
    }

    public class UploadHost : WsHost { public UploadHost() : base("so_test_ws_uploads") { } }

    public class UploadTests : IClassFixture<UploadHost>
    {
        readonly UploadHost _Site;
        public UploadTests(UploadHost site) { _Site = site; }

        [Fact]
        public void ChunkedCaptureIsFiledOnThePatient()
        {
            Assert.Equal("True|True|2|True|image|True|2023-11-14|True", _Site.Run("CapturedFile"));
        }

        [Fact]
        public void OutOfSequenceOrEscapingChunksAreRefused()
        {
            Assert.Equal("False|False|0", _Site.Run("RefusedChunks"));
        }
    }
}
