/*
 * Plays a sound clip on a loop through two NAudio biquad filters, a high-pass and a low-pass, on a
 * Windows Forms form. When the form loads, InitSOAudio reads the clip's raw bytes into memory and
 * builds a buffered 16-bit mono 4 kHz provider. It wraps that provider as float samples and feeds
 * them through SOFilters. A BackgroundWorker then starts WaveOut on that chain and adds the whole
 * clip back into the buffer whenever the buffer runs dry. Filter settings live on the shared
 * SOFilters instance, and Read applies them to each sample as playback pulls it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using NAudio.Dsp;
using System.Threading;
using System.IO;

namespace WindowsFormsApplication47
{
    public class Form_naudio : Form
    {
        private System.ComponentModel.IContainer components = null;

        private WaveOut waveOut = new WaveOut();

        /// <summary>
        /// 4000 samples per second, 16 bits, one channel; the file's bytes are taken as that format
        /// with no header, so 2 bytes make a sample and 8000 bytes make one second of sound.
        /// </summary>
        private WaveFormat waveFormat = new WaveFormat(4000, 16, 1);
        private BufferedWaveProvider bufferedWaveProvider;

        private ZedGraph.ZedGraphControl graph = new ZedGraph.ZedGraphControl();

        public Form_naudio()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sample provider that runs every float sample from its source through a high-pass and a
        /// low-pass biquad, then scales it. Changing a cutoff or bandwidth raises a private event,
        /// and its handler rebuilds that filter from the source sample rate, so the next sample
        /// read uses the new setting.
        /// </summary>
        public class SOFilters : ISampleProvider
        {
            /// <summary>
            /// Low-pass cutoff in Hz; with a 4000 Hz source the Nyquist limit is 2000 Hz.
            /// </summary>
            private int _CutOffFreqAbove = 350;
            /// <summary>
            /// High-pass cutoff in Hz; with the default 350 Hz low-pass, the chain passes roughly
            /// 100–350 Hz.
            /// </summary>
            private int _CutOffFreqBelow = 100;
            /// <summary>
            /// Subscribed in the constructor, so it already has a handler whenever a setter can
            /// raise it.
            /// </summary>
            event EventHandler LPFChange;
            event EventHandler HPFChange;

            public int CutOffFreqAbove
            {
                get { return _CutOffFreqAbove; }
                set
                {
                    // The event fires only on a real change, so assigning the same cutoff keeps
                    // the current filter and its internal state.
                    if (_CutOffFreqAbove != value)
                    {
                        _CutOffFreqAbove = value;
                        LPFChange.Invoke(this, new EventArgs());
                    }
                }
            }

            public int CutOffFreqBelow
            {
                get { return _CutOffFreqBelow; }
                set
                {
                    if (_CutOffFreqBelow != value)
                    {
                        _CutOffFreqBelow = value;
                        HPFChange.Invoke(this, new EventArgs());
                    }
                }
            }

            /// <summary>
            /// Passed to BiQuadFilter as its q argument.
            /// </summary>
            private float _LPFBandWidth = 1;
            private float _HPFBandWidth = 4;
            public float LPFBandWidth
            {
                get { return _LPFBandWidth; }
                // Unlike the cutoff setters, these raise the event on every assignment, so the
                // filter is rebuilt even when the value is unchanged.
                set
                {
                    _LPFBandWidth = value;
                    LPFChange.Invoke(this, new EventArgs());
                }
            }

            public float HPFBandWidth
            {
                get { return _HPFBandWidth; }
                set
                {
                    _HPFBandWidth = value;
                    HPFChange.Invoke(this, new EventArgs());
                }
            }

            /// <summary>
            /// Applied after filtering; a filtered sample of 0.05 becomes 0.3. Nothing clamps the
            /// result to the -1..1 range.
            /// </summary>
            public float FinalGain = 6;

            public bool OrderHPFFirst = true;

            public bool EnableLPF = true;

            public bool EnableHPF = true;


            /// <summary>
            /// Both filters are built from the default field values before the handlers are
            /// attached; no setter runs during construction, so no event is raised without a
            /// subscriber.
            /// </summary>
            public SOFilters(ISampleProvider sourceProvider)
            {
                lpf = BiQuadFilter.LowPassFilter(sourceProvider.WaveFormat.SampleRate, CutOffFreqAbove, LPFBandWidth);
                hpf = BiQuadFilter.HighPassFilter(sourceProvider.WaveFormat.SampleRate, CutOffFreqBelow, HPFBandWidth);

                LPFChange += new EventHandler(LPFChanged);
                HPFChange += new EventHandler(HPFChanged);

                this.sourceProvider = sourceProvider;
            }

            void HPFChanged(object sender, EventArgs e)
            {
                // A new filter object replaces the old one, so the new filter starts from empty
                // delay state.
                hpf = BiQuadFilter.HighPassFilter(sourceProvider.WaveFormat.SampleRate, CutOffFreqBelow, HPFBandWidth);
            }

            void LPFChanged(object sender, EventArgs e)
            {
                lpf = BiQuadFilter.LowPassFilter(sourceProvider.WaveFormat.SampleRate, CutOffFreqAbove, LPFBandWidth);
            }

            private readonly ISampleProvider sourceProvider;
            private BiQuadFilter lpf;
            private BiQuadFilter hpf;

            public WaveFormat WaveFormat
            {
                get
                {
                    return sourceProvider.WaveFormat;
                }
            }

            /// <summary>
            /// Filters one sample in place at offset + n, where n counts from offset rather than
            /// from the array start; when EnableLPF is false the sample is left unchanged.
            /// </summary>
            void DoLPF(ref float[] buffer, int offset, int n)
            {
                if (EnableLPF)
                    buffer[offset + n] = lpf.Transform(buffer[offset + n]);
            }

            void DoHPF(ref float[] buffer, int offset, int n)
            {
                if (EnableHPF)
                    buffer[offset + n] = hpf.Transform(buffer[offset + n]);
            }

            /// <summary>
            /// Reads from the source into the caller's buffer, then processes only the samples
            /// actually read, so on a short read nothing past that count is touched. Each sample
            /// passes through both filters in the chosen order and then the gain; with both filters
            /// disabled, a source value of 0.1 comes back as 0.6.
            /// </summary>
            public int Read(float[] buffer, int offset, int count)
            {
                var samplesRead = sourceProvider.Read(buffer, offset, count);

                for (int n = 0; n < samplesRead; n++)
                {
                    if (OrderHPFFirst)
                    {
                        DoHPF(ref buffer, offset, n);
                        DoLPF(ref buffer, offset, n);
                    }
                    else
                    {
                        DoLPF(ref buffer, offset, n);
                        DoHPF(ref buffer, offset, n);
                    }
                    buffer[offset + n] = buffer[offset + n] * FinalGain;
                }
                return samplesRead;
            }
        }

        /// <summary>
        /// The whole clip, kept so it can be added to the buffer again each time it empties.
        /// </summary>
        byte[] soundBytes;
        SOFilters filters;
        /// <summary>
        /// Must run before playback starts, because it creates bufferedWaveProvider and filters,
        /// which ContinuousPlay_DoWork uses.
        /// </summary>
        void InitSOAudio()
        {
            waveOut.DeviceNumber = 0;
            bufferedWaveProvider = new BufferedWaveProvider(waveFormat);
            bufferedWaveProvider.DiscardOnBufferOverflow = true;
            bufferedWaveProvider.ReadFully = false;
            bufferedWaveProvider = new BufferedWaveProvider(waveFormat);
            // File.ReadAllBytes throws if the file cannot be read, and this happens before any
            // playback is set up.
            soundBytes = File.ReadAllBytes(@"C:\Users\user\Desktop\temp\heartSounds.bin");
            // Capacity equals the clip size, so exactly one full copy of the clip fits.
            bufferedWaveProvider.BufferLength = soundBytes.Length;
            // ToSampleProvider turns the 16-bit PCM into floats so SOFilters can process them.
            filters = new SOFilters(bufferedWaveProvider.ToSampleProvider());
        }

        private void Form_naudio_Load(object sender, EventArgs e)
        {
            InitSOAudio();

            // Playback runs on a worker thread because its loop never returns.
            BackgroundWorker continuousPlay = new BackgroundWorker();
            continuousPlay.DoWork += new DoWorkEventHandler(ContinuousPlay_DoWork);
            continuousPlay.RunWorkerAsync();
        }

        private void ContinuousPlay_DoWork(object sender, DoWorkEventArgs e)
        {
            // WaveOut pulls its samples through filters, so the filter settings shape what is
            // heard.
            waveOut.Init(filters);

            waveOut.Play();

            while (true)
            {
                // The clip is added again only once the buffer is empty, so copies never overlap;
                // because the check runs every 700 ms, up to that much silence can fall between
                // repeats.
                if (bufferedWaveProvider.BufferedBytes <= 0)
                {
                    bufferedWaveProvider.AddSamples(soundBytes, 0, soundBytes.Length);
                }
                Thread.Sleep(700);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form_naudio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(938, 390);
            this.Name = "Form_naudio";
            this.Text = "Form_naudio";
            this.Load += new System.EventHandler(this.Form_naudio_Load);
            this.ResumeLayout(false);

        }
    }
}
