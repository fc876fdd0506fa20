/*
 * Drives the upload and template endpoints over HTTP and checks both the JSON answers and the
 * files left on disk. Uploads go through Form and Upload, which post a multipart body with one
 * part named file and parse the reply; the Path in the reply is joined to Site.Folder to read the
 * stored bytes back. The compress test builds a small image in memory and checks format, size and
 * colours of what was saved, and the last test checks the book list the template endpoint returns.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Calratec.Tests
{
    public class FileJobsTests
    {
        private static MultipartFormDataContent Form(byte[] bytes, string fileName)
        {
            // The part is named file; a body whose only part has another name is answered with
            // code 500.
            return new MultipartFormDataContent { { new ByteArrayContent(bytes), "file", fileName } };
        }

        private static JObject Upload(string action, byte[] bytes, string fileName, string token)
        {
            var r = Site.Send(HttpMethod.Post, "/api/Upload/" + action, Form(bytes, fileName), token);
            // The HTTP status is 200 even for refused uploads; success or failure travels in the
            // JSON code, which callers check.
            Assert.Equal(200, r.Status);
            return JObject.Parse(r.Body);
        }

        [Fact]
        public void UploadsAreSavedUnderTheDayFolderAsSent()
        {
            // Sixteen GUID bytes plus 0, 1, 2 and 255, so a byte-for-byte comparison catches any
            // text re-encoding of the upload.
            var bytes = Guid.NewGuid().ToByteArray().Concat(new byte[] { 0, 1, 2, 255 }).ToArray();
            // The staff action gets the staff token and the mini action none; both must store the
            // file the same way.
            foreach (var (action, token) in new[] { ("PostUpload", Site.StaffToken), ("PostUploadmini", (string)null) })
            {
                var answer = Upload(action, bytes, "note.TXT", token);
                Assert.Equal(200, (int)answer["code"]);
                var path = (string)answer["data"]["Path"];
                var name = (string)answer["data"]["name"];
                // Eight digits for the day folder, a 36-character GUID name, and the extension
                // lower-cased from .TXT to .txt.
                Assert.Matches(@"^/File/\d{8}/[0-9a-f-]{36}\.txt$", path);
                Assert.EndsWith("/" + name, path);
                // Path starts with /File, so appending it to Site.Folder gives the file on disk.
                Assert.Equal(bytes, File.ReadAllBytes(Site.Folder + path));
            }
            // a file with no extension is saved as .png
            Assert.EndsWith(".png", (string)Upload("PostUploadmini", bytes, "noext", null)["data"]["name"]);
            // a page the site would run is not saved
            Assert.Equal(500, (int)Upload("PostUploadmini", bytes, "page.aspx", null)["code"]);
        }

        [Fact]
        public void UploadWithoutAFileAnswersCode500()
        {
            var answer = Site.Post("/api/Upload/PostUploadmini", new MultipartFormDataContent { { new StringContent("x"), "field" } });
            Assert.Equal(500, (int)answer["code"]);
            Assert.Equal("", (string)answer["data"]);
        }

        [Fact]
        public void UploadCompressReencodesTheImageAsJpeg()
        {
            // A 40×30 PNG, red with a blue 20×15 block at the top-left, so colours at known points
            // can be checked after re-encoding.
            byte[] png;
            using (var bitmap = new Bitmap(40, 30))
            using (var g = Graphics.FromImage(bitmap))
            using (var ms = new MemoryStream())
            {
                g.Clear(Color.Red);
                g.FillRectangle(Brushes.Blue, 0, 0, 20, 15);
                bitmap.Save(ms, ImageFormat.Png);
                png = ms.ToArray();
            }
            var answer = Upload("PostUploadCompress", png, "pic.png", Site.StaffToken);
            Assert.Equal(200, (int)answer["code"]);
            Assert.True((bool)answer["data"]["result"]);
            var path = (string)answer["data"]["Path"];
            // The saved name keeps .png even though the content is JPEG.
            Assert.Matches(@"^/File/\d{8}/[0-9a-f-]{36}\.png$", path);
            using (var saved = Image.FromFile(Site.Folder + path))
            {
                Assert.Equal(ImageFormat.Jpeg, saved.RawFormat);
                Assert.Equal(new Size(40, 30), saved.Size);
                // Point (30,25) lies in the red area and (5,5) in the blue block; thresholds above
                // 200 leave room for JPEG loss.
                Assert.True(((Bitmap)saved).GetPixel(30, 25).R > 200);
                Assert.True(((Bitmap)saved).GetPixel(5, 5).B > 200);
            }
        }

        [Fact]
        public void BookListIsProxiedFromTheOutsideService()
        {
            var r = Site.Send(HttpMethod.Get, "/api/Template/gets");
            Assert.Equal(200, r.Status);
            var body = JObject.Parse(r.Body);
            Assert.Equal(200, (int)body["code"]);
            var books = (JArray)body["data"];
            // Fifty entries, each with booktype 132 and ids running 1 to 50 in order.
            Assert.Equal(50, books.Count);
            Assert.All(books, b => Assert.Equal("132", (string)b["booktype"]));
            Assert.Equal(Enumerable.Range(1, 50), books.Select(b => (int)b["id"]));
        }
    }
}
