/*
 * Tests Form16's decoding of meter readings stored as JSON lines, and the band-pass response of
 * Form_naudio's SOFilters chain, measured on pure sine tones.
 */
using System;
using System.IO;
using System.Linq;
using NAudio.Wave.SampleProviders;
using Newtonsoft.Json;
using WindowsFormsApplication47;
using Xunit;

namespace WinForms.Tests
{
    public class Form16Tests
    {
        static readonly byte[] BaseTime = { 0xE8, 0x07, 12, 13, 10, 30, 0 }; // 2024-12-13 10:30:00

        /// <summary>
        /// Lays out each record as the flags byte, two more bytes, the seven time bytes, then the
        /// given tail, serialized to one JSON line.
        /// </summary>
        static string Reading(byte flags, params byte[] rest) => JsonConvert.SerializeObject(new Form16.ObjectAddtnlInformation
        {
            SerialNumber = "RPB-1",
            RawData = new byte[] { flags, 1, 0 }.Concat(BaseTime).Concat(rest).ToArray()
        });

        [Fact]
        public void LoadDecodesEachMeterReadingInTheFile()
        {
            string output = null;
            Files.InFolder(() =>
            {
                File.WriteAllLines(Files.Local(@"C:\Users\jdoe\Desktop\temp\SampleReadings.txt"), new[] {
                    Reading(0x02, 0x5F, 0xB0, 0x11),             // 95 mg/dL (95 x 10^-5 kg/L)
                    Reading(0x03, 0x00, 0x00, 0x78, 0xB0, 0x11), // a time offset first, then 120
                    Reading(0x02, 0xFE, 0x07, 0x11),             // SFLOAT "not a number"
                    Reading(0x00) });                            // no concentration: nothing
                output = Forms.Console(() => Forms.Raise(Forms.Bare<Form16>(), "Form16_Load"));
            });
            // Four readings give three lines: the record without a concentration writes nothing,
            // and the "not a number" one prints 9999.
            Assert.Equal(new[] { "95", "120", "9999" }, output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }

    public class FormNaudioTests
    {
        /// <summary>
        /// At 4000 Hz, 8000 samples are two seconds. The first second is skipped so that filter
        /// start-up transients settle, and the RMS of the rest is returned.
        /// </summary>
        static double OutputLevel(float frequency)
        {
            var tone = new SignalGenerator(4000, 1) { Frequency = frequency, Gain = 0.1, Type = SignalGeneratorType.Sin };
            var filters = new Form_naudio.SOFilters(tone);
            var buffer = new float[8000];
            filters.Read(buffer, 0, buffer.Length);
            return Math.Sqrt(buffer.Skip(4000).Average(x => x * x));
        }

        [Fact]
        public void FiltersPassHeartSoundsAndCutTheRest()
        {
            // A sine of amplitude 0.1 has RMS 0.1/√2 ≈ 0.0707, so each ratio compares the output
            // RMS to the input RMS.
            double input = 0.1 / Math.Sqrt(2);
            Assert.True(OutputLevel(180) / input > 4);   // in the 100-350 Hz band, with the gain of 6
            // Tones at 1500 Hz and 20 Hz, outside the band, must come out at under half their
            // input level.
            Assert.True(OutputLevel(1500) / input < 0.5);
            Assert.True(OutputLevel(20) / input < 0.5);
        }
    }
}
