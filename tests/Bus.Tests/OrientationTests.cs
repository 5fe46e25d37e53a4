/*
 * Checks that the bus rotates a JPEG upright according to its EXIF orientation tag and does
 * nothing on a second pass. MakeTurnedJpeg draws a two-colour image with GDI+ and splices a
 * minimal EXIF segment right after the start marker. The test then checks the new size and colour
 * positions and deletes the temp file.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using SecondOpinion;
using Xunit;

namespace Bus.Tests
{
    public class OrientationTests
    {
        // A 40x20 JPEG, left half red and right half blue, with an EXIF APP1 segment holding only
        // Orientation (0x0112) = 6: the camera was turned, so viewers rotate it 90 degrees clockwise.
        static string MakeTurnedJpeg()
        {
            byte[] jpeg;
            using (var bmp = new Bitmap(40, 20))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.FillRectangle(Brushes.Red, 0, 0, 20, 20);
                    g.FillRectangle(Brushes.Blue, 20, 0, 20, 20);
                }
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Jpeg);
                    jpeg = ms.ToArray();
                }
            }
            byte[] tiff =
            {
                (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0,        // little-endian TIFF header, IFD0 at 8
                1, 0,                                           // one entry
                0x12, 0x01, 3, 0, 1, 0, 0, 0, 6, 0, 0, 0,       // Orientation, SHORT, count 1, value 6
                0, 0, 0, 0                                      // no next IFD
            };
            var app1 = new MemoryStream();
            app1.Write(new byte[] { 0xFF, 0xE1 }, 0, 2);
            // The length field counts itself (2), the "Exif" header with its two zero bytes (6)
            // and the 26 TIFF bytes, which gives 34.
            int len = 2 + 6 + tiff.Length;
            // JPEG segment lengths are big-endian: the high byte comes first.
            app1.Write(new[] { (byte)(len >> 8), (byte)len }, 0, 2);
            app1.Write(new byte[] { (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0 }, 0, 6);
            app1.Write(tiff, 0, tiff.Length);

            // A GUID name keeps parallel or repeated runs from writing the same file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jpg");
            using (var f = File.Create(path))
            {
                // The APP1 segment must follow the start-of-image marker directly, so the first
                // two JPEG bytes are written, then the segment, then the rest.
                f.Write(jpeg, 0, 2);                        // SOI
                app1.WriteTo(f);
                f.Write(jpeg, 2, jpeg.Length - 2);
            }
            return path;
        }

        [Fact]
        public void TurnedPhotoIsRotatedUprightOnceAndTagReset()
        {
            string path = MakeTurnedJpeg();
            try
            {
                var bus = SecondOpinionBus.Instance;
                Assert.True(bus.FileIsProbableImage(path));
                // The method returns true when it rotated the file; the test expects it to rewrite
                // the file at the same path.
                Assert.True(bus.DetermineAndTransformOrientation(path));

                using (var bmp = new Bitmap(path))
                {
                    // A 90-degree turn swaps the sides, so the 40x20 image becomes 20x40.
                    Assert.Equal(20, bmp.Width);
                    Assert.Equal(40, bmp.Height);
                    // Turning it clockwise moves the left half (red) to the top and the right half
                    // (blue) to the bottom; the loose thresholds allow for JPEG compression.
                    Color top = bmp.GetPixel(10, 5), bottom = bmp.GetPixel(10, 35);
                    Assert.True(top.R > 200 && top.B < 80, "top should be red: " + top);
                    Assert.True(bottom.B > 200 && bottom.R < 80, "bottom should be blue: " + bottom);
                }
                // Upright now: a second pass leaves the file as it is.
                Assert.False(bus.DetermineAndTransformOrientation(path));
            }
            finally
            {
                // The temp file is deleted even when an assertion fails.
                File.Delete(path);
            }
        }
    }
}
