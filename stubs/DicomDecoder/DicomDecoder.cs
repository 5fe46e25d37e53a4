// Stand-in for the DicomDecoder library (not served by any registry), as 006
// Uploadmanager/DicomHelper.cs calls it: setting DicomFileName reads the file's header, and
// dicomInfo lists its top-level elements as "GGGGEEEE//Name:value" lines. It reads Part 10 files
// ("DICM" at offset 128) and bare data sets, explicit or implicit VR little endian; sequences
// are stepped over, and reading stops at the pixel data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class DicomDecoder
{
    const string ImplicitLittle = "1.2.840.10008.1.2", ExplicitBig = "1.2.840.10008.1.2.2";

    static readonly Dictionary<uint, string> Names = new Dictionary<uint, string>
    {
        { 0x00020010, "Transfer Syntax UID" },
        { 0x00080020, "Study Date" },
        { 0x00080030, "Study Time" },
        { 0x00080060, "Modality" },
        { 0x00100010, "Patient's Name" },
        { 0x00100020, "Patient ID" },
        { 0x00100030, "Patient's Birth Date" },
        { 0x00100040, "Patient's Sex" },
        { 0x0020000D, "Study Instance UID" },
        { 0x0020000E, "Series Instance UID" },
    };

    // VRs whose length takes 4 bytes after 2 reserved ones in explicit VR.
    static readonly HashSet<string> LongVRs = new HashSet<string> { "OB", "OD", "OF", "OL", "OV", "OW", "SQ", "SV", "UC", "UN", "UR", "UT", "UV" };
    static readonly HashSet<string> TextVRs = new HashSet<string> { "AE", "AS", "CS", "DA", "DS", "DT", "IS", "LO", "LT", "PN", "SH", "ST", "TM", "UC", "UI", "UR", "UT" };

    string _fileName;

    public List<string> dicomInfo { get; private set; }

    public DicomDecoder() { dicomInfo = new List<string>(); }

    public string DicomFileName
    {
        get { return _fileName; }
        set
        {
            _fileName = value;
            dicomInfo = new List<string>();
            Read(File.ReadAllBytes(value));
        }
    }

    void Read(byte[] data)
    {
        int pos = data.Length >= 132 && Encoding.ASCII.GetString(data, 128, 4) == "DICM" ? 132 : 0;
        // The file meta group (0002) is always explicit VR little endian; the transfer syntax
        // it names applies to the rest.
        bool explicitVR = pos == 132, inMeta = pos == 132;
        string transferSyntax = null;
        int depth = 0;
        while (pos + 8 <= data.Length)
        {
            ushort group = BitConverter.ToUInt16(data, pos), element = BitConverter.ToUInt16(data, pos + 2);
            if (inMeta && group != 0x0002)
            {
                inMeta = false;
                if (transferSyntax == ExplicitBig) return;
                explicitVR = transferSyntax != ImplicitLittle;
            }
            uint tag = ((uint)group << 16) | element;
            string vr = null;
            uint length;
            if (group == 0xFFFE)
            {   // item and delimiters: tag and 4-byte length, no VR
                length = BitConverter.ToUInt32(data, pos + 4);
                pos += 8;
                if (element == 0xE000)
                {
                    if (length == 0xFFFFFFFF) depth++; else pos += (int)length;
                }
                else depth = Math.Max(0, depth - 1);
                continue;
            }
            if (explicitVR)
            {
                vr = Encoding.ASCII.GetString(data, pos + 4, 2);
                if (LongVRs.Contains(vr))
                {
                    if (pos + 12 > data.Length) return;
                    length = BitConverter.ToUInt32(data, pos + 8);
                    pos += 12;
                }
                else
                {
                    length = BitConverter.ToUInt16(data, pos + 6);
                    pos += 8;
                }
            }
            else
            {
                length = BitConverter.ToUInt32(data, pos + 4);
                pos += 8;
            }
            if (tag == 0x7FE00010) return;
            if (length == 0xFFFFFFFF)
            {   // a sequence of undefined length: its items follow
                depth++;
                continue;
            }
            if (pos + length > data.Length) return;
            string value = Value(data, pos, (int)length, vr);
            if (tag == 0x00020010) transferSyntax = value.Trim(' ', '\0');
            if (depth == 0)
            {
                string name;
                Names.TryGetValue(tag, out name);
                dicomInfo.Add(tag.ToString("X8") + "//" + (name ?? "") + ":" + value);
            }
            pos += (int)length;
        }
    }

    static string Value(byte[] data, int pos, int length, string vr)
    {
        if (vr == "US" && length == 2) return BitConverter.ToUInt16(data, pos).ToString();
        if (vr == "UL" && length == 4) return BitConverter.ToUInt32(data, pos).ToString();
        bool text = vr != null ? TextVRs.Contains(vr) : IsText(data, pos, length);
        return text ? Encoding.GetEncoding("ISO-8859-1").GetString(data, pos, length) : "(" + length + " bytes)";
    }

    static bool IsText(byte[] data, int pos, int length)
    {
        for (int i = pos; i < pos + length; i++)
            if ((data[i] < 0x20 || data[i] > 0x7E) && data[i] != 0) return false;
        return true;
    }
}
