// Stand-in for the LevDan.Exif library (CodeProject, not served by any registry).
// Reads a file's EXIF tags through System.Drawing (Image.PropertyItems). Only what the callers use:
// the tags by id or as a sequence, each with Id, FieldName and Value. Orientation (0x0112) gives the
// EXIF description text the bus switches on; ASCII tags (e.g. DateTimeOriginal 0x9003) their text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;

namespace LevDan.Exif
{
    public class ExifTag
    {
        public int Id { get; private set; }
        public string FieldName { get; private set; }
        public string Value { get; private set; }

        internal ExifTag(PropertyItem item)
        {
            Id = item.Id;
            string name;
            FieldName = Names.TryGetValue(item.Id, out name) ? name : "0x" + item.Id.ToString("X4");
            Value = Read(item);
        }

        static readonly Dictionary<int, string> Names = new Dictionary<int, string>
        {
            { 0x0112, "Orientation" }, { 0x0132, "DateTime" }, { 0x9003, "DateTimeOriginal" }, { 0x9004, "DateTimeDigitized" }
        };

        static readonly string[] Orientations =
        {
            "The 0th row is at the visual top of the image, and the 0th column is the visual left-hand side.",
            "The 0th row is at the visual top of the image, and the 0th column is the visual right-hand side.",
            "The 0th row is at the visual bottom of the image, and the 0th column is the visual right-hand side.",
            "The 0th row is at the visual bottom of the image, and the 0th column is the visual left-hand side.",
            "The 0th row is the visual left-hand side of the image, and the 0th column is the visual top.",
            "The 0th row is the visual right-hand side of the image, and the 0th column is the visual top.",
            "The 0th row is the visual right-hand side of the image, and the 0th column is the visual bottom.",
            "The 0th row is the visual left-hand side of the image, and the 0th column is the visual bottom."
        };

        static string Read(PropertyItem item)
        {
            byte[] v = item.Value ?? new byte[0];
            switch (item.Type)
            {
                case 2: // ASCII, NUL terminated
                    return Encoding.ASCII.GetString(v).TrimEnd('\0');
                case 3: // SHORT
                    if (v.Length < 2) return "";
                    int s = BitConverter.ToUInt16(v, 0);
                    if (item.Id == 0x0112)
                        return s >= 1 && s <= 8 ? Orientations[s - 1] : "Reserved";
                    return s.ToString();
                case 4: // LONG
                    return v.Length < 4 ? "" : BitConverter.ToUInt32(v, 0).ToString();
                default:
                    return BitConverter.ToString(v);
            }
        }
    }

    public class ExifTagCollection : IEnumerable<ExifTag>
    {
        readonly Dictionary<int, ExifTag> _tags = new Dictionary<int, ExifTag>();

        public ExifTagCollection(string fileName)
        {
            using (var image = Image.FromFile(fileName))
                foreach (var item in image.PropertyItems)
                    _tags[item.Id] = new ExifTag(item);
        }

        /// <summary>Throws KeyNotFoundException when the file has no such tag.</summary>
        public ExifTag this[int id]
        {
            get { return _tags[id]; }
        }

        public IEnumerator<ExifTag> GetEnumerator() { return _tags.Values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
