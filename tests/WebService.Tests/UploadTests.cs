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
        /// (FinalizeCapturedFileChunk), first by staff of another clinic, then by the clinic's staff;
        /// returns the answers, the stored document and whether its file holds the sent bytes.
        /// </summary>
        public static string CapturedFile()
        {
            Site site = AddSite("Clinic");
            User user = AddSiteStaff(site);
            Patient patient = AddPatient(site, "U-" + Guid.NewGuid().ToString("N").Substring(0, 4), user);
            byte[] image = SmallJpeg();
            int half = image.Length / 2;
            string upload = Guid.NewGuid().ToString("N");
            var service = Service(user);
            bool first = service.SaveCapturedFileChunk(new Ws.SaveCapturedFileChunkRequest { UploadId = upload, ChunkIndex = 0, ChunkBase64 = Convert.ToBase64String(image, 0, half) });
            bool second = service.SaveCapturedFileChunk(new Ws.SaveCapturedFileChunkRequest { UploadId = upload, ChunkIndex = 1, ChunkBase64 = Convert.ToBase64String(image, half, image.Length - half) });
            int received = service.GetCapturedFileChunkStatus(upload);
            var finalize = new Ws.FinalizeCapturedFileChunkRequest
            {
                UploadId = upload,
                MimeType = "image/jpeg",
                CreatedDatetTimeMS = 1700000000000,
                PatientId = patient.PatientID,
                CurrentUserId = user.UserID,
                ReferralId = -1
            };
            bool foreign = Service(AddSiteStaff(AddSite("Other clinic"))).FinalizeCapturedFileChunk(finalize);
            bool filed = Service(user).FinalizeCapturedFileChunk(finalize);
            Document doc = Load(db => db.Documents.Single(d => d.Patient.PatientID == patient.PatientID));
            string path = Load(db => SecondOpinionBus.Instance.GetDocumentPathName(db.Documents.Single(d => d.DocumentID == doc.DocumentID), DocumentVersionOptions.Original));
            return first + "|" + second + "|" + received + "|" + foreign + "|" + filed + "|" + doc.Description + "|" + doc.FileName.EndsWith(".jpg")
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
            bool skipped = service.SaveCapturedFileChunk(new Ws.SaveCapturedFileChunkRequest { UploadId = upload, ChunkIndex = 1, ChunkBase64 = chunk });
            bool outside = service.SaveCapturedFileChunk(new Ws.SaveCapturedFileChunkRequest { UploadId = "../" + upload, ChunkIndex = 0, ChunkBase64 = chunk });
            return skipped + "|" + outside + "|" + service.GetCapturedFileChunkStatus(upload);
        }

        /// <summary>
        /// A user's pending upload (made by getUploadPath with the user's own id, as UploadHandler
        /// does) reached by the given method through setAuth, as UploadHandler calls them, first by
        /// another signed-in user passing that user's id, then by the user; returns the other user's answer and the user's pending uploads after
        /// each call.
        /// </summary>
        public static string OtherUsersUpload(string method)
        {
            User owner = AddUser("p" + Tag(), "siteuser");
            User other = AddUser("q" + Tag(), "siteuser");
            Patient patient = AddPatient(AddSite("Clinic"), "P-" + Tag(), owner);
            string name = Tag() + ".txt";
            Service(owner).getUploadPath(name, "", "Patient", patient.PatientID, "", "", name, owner.UserID);
            // UploadHandler first hands the service the user id of its request (setAuth).
            Func<User, Ws> handler = u => { Ws ws = Service(u); ws.setAuth(new Ws.HttpContextInfo { soauth = "", UserId = owner.UserID }); return ws; };
            Func<User, string> call = u => method == "uploadCompleteNew" ? handler(u).uploadCompleteNew("", owner.UserID, name).ToString()
                : method == "UploadCompleteNew2" ? handler(u).UploadCompleteNew2(name, "", "Patient", patient.PatientID, owner.UserID).ToString()
                : handler(u).getUploadPath(Tag() + ".txt", "", "Patient", patient.PatientID, "", "", "more", owner.UserID);
            Func<int> pending = () => Load(db => db.Uploads.Count(x => x.Author.UserID == owner.UserID));
            string answer = call(other);
            int afterOther = pending();
            call(owner);
            return answer + "|" + afterOther + "|" + pending();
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
            Assert.Equal("True|True|2|False|True|image|True|2023-11-14|True", _Site.Run("CapturedFile"));
        }

        [Fact]
        public void OutOfSequenceOrEscapingChunksAreRefused()
        {
            Assert.Equal("False|False|0", _Site.Run("RefusedChunks"));
        }

        [Fact]
        public void OtherUserCannotCompleteAnUploadByItsUserId()
        {
            Assert.Equal("False|1|0", _Site.Run("OtherUsersUpload", "uploadCompleteNew"));
        }

        [Fact]
        public void OtherUserCannotFileAnUploadByItsUserId()
        {
            Assert.Equal("False|1|0", _Site.Run("OtherUsersUpload", "UploadCompleteNew2"));
        }

        [Fact]
        public void OtherUserCannotStartAnUploadAsAnotherUser()
        {
            Assert.Equal("|1|2", _Site.Run("OtherUsersUpload", "getUploadPath"));
        }
    }
}
