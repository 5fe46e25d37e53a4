/*
 * On load, the form reads JSON lines from a text file and hands each record's raw bytes to a
 * nested parser. The parser reads a flags byte and an SFLOAT glucose concentration, then prints
 * the scaled value. Private helpers read timestamps and readings from fixed byte offsets.
 */
using Newtonsoft.Json;
using SecondOpinion;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsFormsApplication47 {
    public partial class Form16 : Form {
        public Form16() {
            InitializeComponent();
        }

        private void Form16_Load(object sender, EventArgs e) {
            using (UnitOfWorkScope sc = new UnitOfWorkScope()) {
            }
            // Each line must be one complete JSON object; Json.NET fills the byte[] RawData from a
            // base64 string.
            string[] lines = System.IO.File.ReadAllLines(@"C:\Users\jdoe\Desktop\temp\SampleReadings.txt");
            foreach (string text in lines) {
                var property = JsonConvert.DeserializeObject<ObjectAddtnlInformation>(text);
                var val = new RelionPremierBlueGlucoseMeasurement(property.RawData);

            }
        }
        /// <summary>
        /// i is incremented before the test, so logging starts at index 10. Returns bytes 10, 13
        /// and 14 summed, minus one, and needs at least 15 bytes.
        /// </summary>
        private int DecodeReliOnBefore(byte[] data) {
            string test = "";
            int i = 0;
            foreach (byte b in data) {
                i++;
                if (i > 10)
                    test += b + ",";
            }
            Console.WriteLine(test.TrimEnd(','));
            return data[10] + data[13] + data[14] - 1;
        }

        /// <summary>
        /// Bytes 3 and 4 fill the low half of a four-byte buffer, so the year is a 16-bit value.
        /// Bytes 5 to 9 give month through second, and DateTime throws if any is out of range, such
        /// as month 0.
        /// </summary>
        private DateTime DecodeReliOnDateTimeBefore(byte[] data) {
            byte[] yearBytes = new byte[4] { data[3], data[4], 0x00, 0x00 };

            int year, month, day, hour, minute, second;

            year = BitConverter.ToInt32(yearBytes, 0);
            month = data[5];
            day = data[6];

            hour = data[7];
            minute = data[8];
            second = data[9];

            return new DateTime(year, month, day, hour, minute, second);
        }
        /// <summary>
        /// Byte 10 is the low part and byte 11 minus 0xB0 the high part: 120 with 0xB1 gives 120 +
        /// 256 = 376.
        /// </summary>
        private int DecodeTrueMetrixAirBefore(byte[] data) {
            var dt = DecodeTrueMetrixAirDateTimeBefore(data);
            string test = "TrueMetrixAir: ";
            int i = 0;
            foreach (byte b in data) {
                i++;
                test += b + " ";
            }
            Console.WriteLine(test);
            int lowByte = data[10];
            return data[10] + ((data[11] - 0xB0) * 256);
        }

        /// <summary>
        /// Uses the same timestamp layout as the ReliOn decoder, with the year in bytes 3 and 4.
        /// </summary>
        private DateTime DecodeTrueMetrixAirDateTimeBefore(byte[] data) {
            byte[] yearBytes = new byte[4] { data[3], data[4], 0x00, 0x00 };

            int year, month, day, hour, minute, second;

            year = BitConverter.ToInt32(yearBytes, 0);
            month = data[5];
            day = data[6];

            hour = data[7];
            minute = data[8];
            second = data[9];

            return new DateTime(year, month, day, hour, minute, second);
        }
        public class RelionPremierBlueGlucoseMeasurement {
            private const double SFLOAT_NAN = 9999d;
            private const int NOT_USED = 2046;

            private int glucoseValue;

            public int GlucoseValue { get => glucoseValue; set => glucoseValue = value; }

            /// <summary>
            /// Byte 0 holds the flags. The concentration sits at index 10, or 12 with a time
            /// offset, and GlucoseValue stays 0 without the concentration flag.
            /// </summary>
            public RelionPremierBlueGlucoseMeasurement(byte[] rawData) {
                int i = 10;
                List<GlucoseMeasurementFlag> flags = EnumSetFromBitmask(rawData[0]);
                if (flags.Contains(GlucoseMeasurementFlag.TimeOffsetPresent)) {
                    i = 12;
                }
                if (flags.Contains(GlucoseMeasurementFlag.ConcentrationTypeAndSampleLocationPresent)) {
                    double sFloatValue = DoubleFromSFloat(rawData, i);
                    // The 9999 marker is kept; any other value is scaled by 100000 and truncated
                    // by the int cast.
                    GlucoseValue = (int)(sFloatValue == SFLOAT_NAN ? sFloatValue : sFloatValue * 100000);
                    Console.WriteLine(GlucoseValue);
                    i += 3;
                }
            }

            /// <summary>
            /// Each member's numeric value is its bit position, so flags 0x03 yield the first two
            /// members.
            /// </summary>
            private List<GlucoseMeasurementFlag> EnumSetFromBitmask(int i) {
                List<GlucoseMeasurementFlag> arrayList = new List<GlucoseMeasurementFlag>();
                foreach (object obj in Enum.GetValues(typeof(GlucoseMeasurementFlag))) {
                    int num = (int)obj;
                    if ((1 << num & i) != 0) {
                        arrayList.Add((GlucoseMeasurementFlag)obj);
                    }
                }
                return arrayList;
            }

            /// <summary>
            /// The top nibble is a signed exponent and the low 12 bits a signed mantissa. Bytes
            /// 0x64, 0xB0 give 0xB064: exponent -5 and mantissa 100, about 0.001. Raw 2046 returns
            /// the marker; 2047, 2048 and 2050 return zero.
            /// </summary>
            private double DoubleFromSFloat(byte[] bArr, int i) {
                int rawValue = UIntFromByteArray(bArr, i, 2);
                switch (rawValue) {
                    case NOT_USED:
                        return SFLOAT_NAN;
                    case 2047:
                    case 2048:
                    case 2050:
                        return 0.0;
                    default:
                        return Math.Pow(10.0, intWithSignBit(rawValue >> 12, 8)) * intWithSignBit(rawValue & 4095, 2048);
                }
            }

            /// <summary>
            /// Little-endian: the byte at i is least significant.
            /// </summary>
            private int UIntFromByteArray(byte[] bArr, int i, int length) {
                int end = length + i;
                int value = 0;
                int shift = 0;
                while (i < end) {
                    value += unsignedValue(bArr[i]) << shift;
                    shift += 8;
                    i++;
                }
                return value;
            }

            private int unsignedValue(byte b) {
                int i = (int)b;
                return 255 & i;
            }

            /// <summary>
            /// Sign-extends a field whose top bit is signBit: with signBit 8, 15 becomes -(8 - 7) =
            /// -1.
            /// </summary>
            private int intWithSignBit(int i, int signBit) {
                return (i & signBit) != 0 ? -(signBit - (i & signBit - 1)) : i;
            }
            public enum GlucoseMeasurementFlag {
                TimeOffsetPresent,
                ConcentrationTypeAndSampleLocationPresent,
                ConcentrationUnits,
                SensorStatusAnnunciationPresent,
                ContextInformationFollows
            }
        }
        /// <summary>
        /// Holds one JSON line, filled through the public properties.
        /// </summary>
        public class ObjectAddtnlInformation {
            private string serialNumber;
            private byte[] rawData;

            public string SerialNumber { get => serialNumber; set => serialNumber = value; }
            public byte[] RawData { get => rawData; set => rawData = value; }
        }
    }
}
