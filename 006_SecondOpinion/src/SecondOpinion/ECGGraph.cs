/*
 * Renders one ECG session, stored as XML, into a 1001-pixel-wide bitmap that looks like chart
 * paper: a white header band with patient and vital-sign text, a pink and red grid below it, and
 * black traces for the leads. A caller sets EcgFile, plus PatienName, Analysis, Speed and Style as
 * wanted, and calls Update. Update reads the CableType element, picks a paper height and one of
 * three drawers, and runs DrawGrid first so the shared Graphics, pens, font and brush exist before
 * any trace is drawn. Each drawer decodes the base64 ECG element into 3-byte records, a lead code
 * plus a signed 16-bit sample, and joins the kept samples of each lead with one-pixel line
 * segments. Every stage swallows its exceptions, so bad input leaves a partly drawn or unchanged
 * image instead of an error.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;
using System.Xml;

namespace SecondOpinion
{
    /// <summary>
    /// Holds the drawing surface, the shared GDI+ resources and the header text between calls, so
    /// one instance can redraw several files. Values read from one file can stay visible on the
    /// next drawing when the next file lacks them.
    /// </summary>
    public class ECGGraph
    {
        #region ECG Image
        /// <summary>
        /// With a width of 1001 the grid lines at x = 0 and x = 1000 both fall inside the bitmap.
        /// That gives 200 minor cells of 5 px and 40 major cells of 25 px. It also leaves room for
        /// the four 250-px summary columns, which span x = 0 to 999.
        /// </summary>
        public const int paperWidth = 1001;
        /// <summary>
        /// CreateGR builds this bitmap only while it is null, so its height is whatever paperHeight
        /// held at that moment. DestroyGR leaves it in place. Callers read the finished picture
        /// from here once Update returns.
        /// </summary>
        public Image imgECG;
        /// <summary>
        /// Graphics bound to imgECG. Every drawer draws through it without creating it. That is why
        /// updateECGCableType calls DrawGrid, which calls CreateGR, before choosing a drawer.
        /// </summary>
        private Graphics GR;
        /// <summary>
        /// Per lead, this is the number of samples skipped after each plotted one. With 3, one
        /// sample in four becomes a pixel column; with 1, one in two, so the trace spreads twice as
        /// wide. With 0, every sample is plotted. The drawers print a speed caption only for 1 and
        /// 3.
        /// </summary>
        public short Speed = 3; // 1-Fast, 3-Slow
        /// <summary>
        /// Read only when the cable type is 10LeadCable. The value 2 selects the twelve-row layout
        /// on 1250-px paper. Any other value selects the four-column summary on 800-px paper.
        /// </summary>
        public short Style = 1; // 2- Standard, otherwise Summary.

        /// <summary>
        /// Drawing resources shared by all methods. CreateGR creates them and DestroyGR releases
        /// them. PenBlack draws the header border and every trace; drawFont and drawBrush write
        /// every label.
        /// </summary>
        Pen PenBlack;
        Pen PenGreen;
        Pen PenRed;
        Pen PenYellow;
        Pen PenLightGreen;
        Font drawFont;
        SolidBrush drawBrush;

        /// <summary>
        /// Never assigned in this class. The caller must set it before Update, and it is printed
        /// after "Name: " at the top of the header.
        /// </summary>
        public string PatienName;
        /// <summary>
        /// BP, SPO2, HR and AcquisitionTime are overwritten by each drawer from the same-named XML
        /// elements, DT for the time. They are joined on the second header line.
        /// </summary>
        public string BP;
        public string SPO2;
        public string HR;
        /// <summary>
        /// NF, MG and BL are assigned only when their XML elements exist, so a file without them
        /// keeps the values left by the previous file. They are printed space-separated on the
        /// third header line.
        /// </summary>
        public string NF;
        public string MG;
        public string BL;
        public string AcquisitionTime;
        /// <summary>
        /// Never assigned in this class. The caller sets it before Update, and each drawer prints
        /// it on the fourth header line at y = 85.
        /// </summary>
        public string Analysis;
        /// <summary>
        /// Copied from the CableType element by updateECGCableType. It keeps its earlier value when
        /// the element is absent.
        /// </summary>
        public string CableType;
        /// <summary>
        /// Set to 800 or 1250 by updateECGCableType just before DrawGrid. It only sizes the bitmap
        /// when CreateGR has to create a new one.
        /// </summary>
        public int paperHeight;
        /// <summary>
        /// Height of the white header band. The grid, every trace baseline, every lead label and
        /// the speed caption are shifted down by this amount, while the header text sits at y = 10
        /// to 85 above it.
        /// </summary>
        int yOffset = 150;

        /// <summary>
        /// Path of the XML session file. Update does nothing while it is null or empty. Each Update
        /// loads the file twice: once to read the cable type and once in the chosen drawer.
        /// </summary>
        public string EcgFile = "";
        /// <summary>
        /// Column width of the summary layout. Four columns of 250 span x = 0 to 999. Column start
        /// positions, the per-column stop limits, the separator ticks and the lead labels are all
        /// multiples of this value, so changing it moves them together. Four times the value must
        /// still fit in a short.
        /// </summary>
        public short sectionWidth = 250;
        /// <summary>
        /// Assigned before the file is loaded, so it names the last file a drawer tried, even when
        /// loading or parsing then failed.
        /// </summary>
        public string LastFilename;

        /// <summary>
        /// Clears the bitmap and paints the chart paper. It must run before any drawer because it
        /// is where CreateGR gets called. Rose lines are drawn every 5 px and red lines every 25
        /// px, both starting at the header's lower edge. Any exception is swallowed, leaving
        /// whatever was drawn so far.
        /// </summary>
        public void DrawGrid()
        {

            short i = 0;
            short j = 0;
            Brush bkgBrush = new SolidBrush(Color.OldLace);
            Pen penRose = new Pen(Color.LightCoral);
            Pen penRed = new Pen(Color.Red);

            try
            {
                // Creates the pens, font, brush, bitmap and Graphics on the first call and reuses
                // them afterwards, so imgECG's size below is the size fixed at creation.
                CreateGR();

                //inside colour
                GR.FillRectangle(new SolidBrush(Color.White), 0, 0, imgECG.Width, imgECG.Height);
                // The paper colour starts at y = 150. Its height of Height - 5 runs past the
                // bottom edge, and GDI+ clips the overflow, so the whole area below the header is
                // tinted while the header stays white.
                GR.FillRectangle(bkgBrush, 0, yOffset, imgECG.Width, imgECG.Height - 5);
                // Borders the header band from y = 0 to 149 with a literal 150. If yOffset
                // changes, this rectangle does not follow it.
                GR.DrawRectangle(PenBlack, 0, 0, imgECG.Width - 1, 150 - 1);

                // ROSE Vertical
                i = 0;
                // Minor verticals at x = 0, 5, ..., 1000, which is 201 lines, drawn only from the
                // header edge down.
                while (i <= imgECG.Width)
                {
                    GR.DrawLine(penRose, i, yOffset, i, imgECG.Height);
                    i = (short)(i + 5);
                }
                // ROSE Horizontal
                j = (short)yOffset;
                // Minor horizontals start at the header edge. On 800-px paper they fall at y =
                // 150, 155, ..., 800, which is 131 lines; the last one lies just outside the
                // bitmap.
                while (j <= imgECG.Height)
                {
                    GR.DrawLine(penRose, 0, j, imgECG.Width, j);
                    j = (short)(j + 5);
                }

                // RED Vertical
                i = 0;
                // The major lines are drawn after the minor ones, so at every multiple of 25 the
                // red line covers the rose one. Verticals fall at x = 0, 25, ..., 1000.
                while (i <= imgECG.Width)
                {
                    GR.DrawLine(penRed, i, yOffset, i, imgECG.Height);
                    i = (short)(i + 25);
                }
                // RED Horizontal
                j = (short)yOffset;
                // Major horizontals at y = 150, 175, 200, ... down to the paper height, so every
                // trace baseline used by the drawers lies on or between these 25-px steps.
                while (j <= imgECG.Height)
                {
                    GR.DrawLine(penRed, 0, j, imgECG.Width, j);
                    j = (short)(j + 25);
                }

                // Releases the brush and the rose pen that this call created. The shared pens stay
                // alive for the drawers.
                bkgBrush.Dispose();
                penRose.Dispose();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Picks the paper height and the drawer from the file's CableType element, then paints the
        /// grid and the traces in that order. A missing CableType falls back to the 5-lead layout.
        /// An unrecognised value draws nothing at all.
        /// </summary>
        private void updateECGCableType()
        {
            XmlDocument xDoc = new XmlDocument();
            XmlNode xNode = null;
            XmlNode xManag = null;

            try
            {
                // A missing or malformed file throws here, before DrawGrid runs, and the catch
                // below leaves the previous image untouched.
                xDoc.Load(EcgFile);
                // The root element must be named ECGSESION. Otherwise xNode is null, the next
                // indexer throws, and nothing is drawn.
                xNode = xDoc["ECGSESION"];
                xManag = xNode["CableType"];
                // When the element is absent, the else branch draws the 5-lead layout on 800-px
                // paper.
                if (xManag != null)
                {
                    CableType = xManag.InnerText;
                    // Exact, case-sensitive string match. Any other text reaches default: no grid
                    // is painted and no trace is drawn.
                    switch (CableType)
                    {
                        case "5LeadCable":
                            {
                                // The height is set before DrawGrid so that CreateGR, if it still
                                // has to build the bitmap, gives it 800 px. The 5-lead layout ends
                                // with its speed caption at y = 735.
                                this.paperHeight = 800;
                                this.DrawGrid();

                                Draw5LeadGraph(this.EcgFile);

                                break;
                            }
                        case "10LeadCable":
                            {
                                // Style 2 needs 1250 px, because the twelfth trace sits at y =
                                // 1125 and the caption at y = 1185.
                                if (Style == 2) // Standard 10 lead
                                {
                                    this.paperHeight = 1250;
                                    this.DrawGrid();

                                    Draw10LeadGraph(this.EcgFile); // Draw 10 Lead ECG.
                                }
                                else
                                {
                                    // The summary grid fits on 800 px: its lowest trace, the
                                    // rhythm strip, sits at y = 675 and its caption at y = 735.
                                    this.paperHeight = 800;
                                    this.DrawGrid();

                                    DrawSummary10LeadGraph(this.EcgFile);
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }
                else
                {
                    // Fallback for files without a CableType element. It uses the same layout as
                    // "5LeadCable".
                    this.paperHeight = 800;
                    this.DrawGrid();

                    this.Draw5LeadGraph(this.EcgFile);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Public entry point. It redraws imgECG from EcgFile and returns without doing anything
        /// when no file is set.
        /// </summary>
        public void Update()
        {
            if (!string.IsNullOrEmpty(this.EcgFile))
            {
                this.updateECGCableType();
            }
        }

        /// <summary>
        /// Lazily creates every shared resource. Each field is created only when it is null, so the
        /// method can run before every drawing without leaking or replacing anything that already
        /// exists.
        /// </summary>
        public void CreateGR()
        {
            try
            {
                if (PenBlack == null)
                    PenBlack = new Pen(Color.Black, 1);

                if (PenGreen == null)
                    PenGreen = new Pen(Color.Green, 1);

                if (PenRed == null)
                    PenRed = new Pen(Color.Red, 1);

                if (PenYellow == null)
                    PenYellow = new Pen(Color.Yellow, 1);

                if (PenLightGreen == null)
                    PenLightGreen = new Pen(Color.GreenYellow, 1);

                // The bitmap is built from paperWidth and the current paperHeight only here. A
                // bitmap that already exists keeps its old height even if paperHeight has changed
                // since.
                if (imgECG == null)
                {
                    imgECG = new Bitmap(paperWidth, paperHeight);
                }

                // Bound to whatever imgECG holds now. After DestroyGR, a later call makes a new
                // Graphics on the same retained bitmap.
                if (GR == null)
                {
                    GR = Graphics.FromImage(imgECG);
                }

                if (drawBrush == null)
                    drawBrush = new SolidBrush(Color.Black);

                // The same 12-point Arial is used for every label, header line and caption.
                if (drawFont == null)
                    drawFont = new Font("Arial", 12);

            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Disposes and clears the Graphics and every shared pen, font and brush. It dereferences
        /// each one without a null check, so it may only follow a CreateGR call that succeeded, and
        /// it cannot be called twice in a row. imgECG is kept so the caller can still use the
        /// picture.
        /// </summary>
        public void DestroyGR()
        {
            GR.Dispose();
            GR = null;

            PenBlack.Dispose();
            PenBlack = null;

            PenGreen.Dispose();
            PenGreen = null;

            PenRed.Dispose();
            PenRed = null;

            PenYellow.Dispose();
            PenYellow = null;

            PenLightGreen.Dispose();
            PenLightGreen = null;

            drawFont.Dispose();
            drawFont = null;

            drawBrush.Dispose();
            drawBrush = null;
        }
        #endregion

        /// <summary>
        /// Draws seven leads, one row each, from sample records whose lead codes are 10 to 16. It
        /// also reads the vital signs from the file and writes the lead labels, the header text and
        /// the speed caption. Every lead has its own x position (h), previous y (xA) and skip
        /// counter (cnt), so records of different leads may be interleaved in any order.
        /// </summary>
        private void Draw5LeadGraph(string FName)
        {
            #region 5 Lead ECG Graph
            MemoryStream lMS = new MemoryStream();
            Byte[] buffer = new Byte[4];
            int i = 0;
            int j = 0;
            // -1000 marks "no previous point yet". The first kept sample replaces it, so that
            // sample is drawn as a flat one-pixel stub instead of a line from an arbitrary height.
            int xA1 = -1000;
            int xA2 = -1000;
            int xA3 = -1000;
            int xA4 = -1000;
            int xA5 = -1000;
            int xA6 = -1000;
            int xA7 = -1000;
            int xA8 = -1000;
            // 10 lead ecg add
            int xA9 = -1000;
            int xA10 = -1000;
            int xA11 = -1000;
            int xA12 = -1000;


            // Traces start at x = 50, which leaves the left margin for the lead labels written at
            // x = 10.
            short h1 = 50;
            short h2 = 50;
            short h3 = 50;
            short h4 = 50;
            short h5 = 50;
            short h6 = 50;
            short h7 = 50;
            short h8 = 50;
            short h9 = 50;
            short h10 = 50;
            short h11 = 50;
            short h12 = 50;

            short Section = 0;

            bool bFirst = false;

            // Skip counters start at 0, so the first sample of each lead is always plotted.
            short cnt1 = 0;
            short cnt2 = 0;
            short cnt3 = 0;
            short cnt4 = 0;
            short cnt5 = 0;
            short cnt6 = 0;
            short cnt7 = 0;
            short cnt8 = 0;
            short cnt9 = 0;
            short cnt10 = 0;
            short cnt11 = 0;
            short cnt12 = 0;


            XmlDocument xDoc = new XmlDocument();
            XmlNode xNode = null;
            XmlNode xManag = null;
            Byte[] bData = null;

            try
            {
                this.LastFilename = FName; // for ECGImage via ajax.

                // Loads the same file again, independently of the cable-type check. A failure here
                // leaves the grid that was just painted and nothing else.
                xDoc.Load(FName);

                xNode = xDoc["ECGSESION"];
                xManag = xNode["ECG"];
                // The ECG element must exist and hold valid base64. Otherwise an exception skips
                // the rest of the method, including the labels and the header text.
                bData = Convert.FromBase64String(xManag.InnerText);

                // SPO2, HR, BP and DT are required. If one is missing, the null xManag throws and
                // the drawing stops with only the grid on the bitmap.
                xManag = xNode["SPO2"];
                SPO2 = xManag.InnerText;

                xManag = xNode["HR"];
                HR = xManag.InnerText;

                xManag = xNode["BP"];
                BP = xManag.InnerText;

                xManag = xNode["DT"];
                AcquisitionTime = xManag.InnerText;

                // NF, MG and BL are optional. A missing element leaves the field's earlier value
                // in place.
                xManag = xNode["NF"];
                if (xManag != null)
                {
                    NF = xManag.InnerText;
                }

                xManag = xNode["MG"];
                if (xManag != null)
                {
                    MG = xManag.InnerText;
                }

                xManag = xNode["BL"];
                if (xManag != null)
                {
                    BL = xManag.InnerText;
                }

                // Copies the decoded bytes into a stream so the loop can read them sequentially, 3
                // bytes at a time, from position 0.
                lMS.Write(bData, 0, bData.Length);

                lMS.Seek(0, SeekOrigin.Begin);

                while (lMS.Position < lMS.Length)
                {
                    // One record is 3 bytes: byte 0 selects the lead, and bytes 1 and 2 hold the
                    // sample. The 4-byte buffer's last byte is never used.
                    lMS.Read(buffer, 0, 3);

                    Section = buffer[0];
                    // Little-endian: byte 1 is the low byte and byte 2 the high byte, giving 0 to
                    // 65535.
                    i = buffer[2] * 256 + buffer[1];

                    // Converts the unsigned value to a signed 16-bit value. For example, bytes
                    // 0x38, 0xFF give 65336, which becomes -200.
                    if (i > 32767)
                    {
                        i = i - 65536;
                    }

                    // Flips the sign so positive samples rise on the screen, and shrinks them by 5
                    // before truncating toward zero. For example, -200 becomes 40 px below the
                    // baseline, and 7 becomes -1.4, which truncates to -1.
                    i = (int)(i * -0.2);


                    // Lead codes outside 10 to 16 fall to default and are ignored. They are still
                    // read, so they do not upset the 3-byte framing.
                    switch (Section)
                    {
                        case 10:
                            #region Section 1 Line
                            if (bFirst == false)
                            {
                                // With Speed 3 the counter goes 3, 2, 1, 0 across the next
                                // samples, so only every fourth record of this lead is drawn.
                                if (cnt1 == 0)
                                {
                                    // The baseline of lead code 10 is 50 + 150 = 200. A sample of
                                    // -200 raw, scaled to 40, lands at y = 240.
                                    j = (i + 50 + yOffset);

                                    if (xA1 == -1000)
                                        xA1 = j;

                                    // Joins the previous point at x - 1 to the new one at x, so
                                    // each kept sample adds one pixel column to the trace.
                                    GR.DrawLine(PenBlack, h1 - 1, xA1, h1, j);

                                    xA1 = j;
                                    // One pixel per kept sample. On 1001-px paper the trace
                                    // reaches the right edge after 951 kept samples, which is 3804
                                    // records at Speed 3; later points fall outside the bitmap and
                                    // are clipped.
                                    h1++;

                                    // Reloads the counter, so the next Speed records of this lead
                                    // are skipped.
                                    cnt1 = this.Speed;
                                }
                                else
                                {
                                    cnt1--;
                                }
                            }
                            #endregion
                            break;
                        case 11:
                            #region Section 2 Line
                            if (bFirst == false)
                            {
                                if (cnt2 == 0)
                                {
                                    // Lead code 11 has its baseline at y = 300. The baseline
                                    // spacing differs between rows: 100 px here, 75 or 50 px
                                    // further down.
                                    j = (int)(i + 150 + yOffset);

                                    if (xA2 == -1000)
                                        xA2 = j;

                                    GR.DrawLine(PenBlack, h2 - 1, xA2, h2, j);

                                    xA2 = j;
                                    h2++;


                                    cnt2 = this.Speed;
                                }
                                else
                                {
                                    cnt2--;
                                }
                            }
                            #endregion
                            break;
                        case 12:
                            #region Section 3 Line
                            if (bFirst == false)
                            {
                                if (cnt3 == 0)
                                {
                                    // Lead code 12 has its baseline at y = 375, only 50 px above
                                    // the next one, so large swings can overlap the neighbouring
                                    // trace.
                                    j = (i + 225 + yOffset);

                                    if (xA3 == -1000)
                                        xA3 = j;

                                    GR.DrawLine(PenBlack, h3 - 1, xA3, h3, j);

                                    xA3 = j;
                                    h3++;

                                    cnt3 = this.Speed;
                                }
                                else
                                {
                                    cnt3--;
                                }
                            }
                            #endregion
                            break;
                        case 13:
                            #region Section 4 Line
                            if (bFirst == false)
                            {
                                if (cnt4 == 0)
                                {
                                    // Lead code 13 has its baseline at y = 425.
                                    j = (i + 275 + yOffset);

                                    if (xA4 == -1000)
                                        xA4 = j;

                                    GR.DrawLine(PenBlack, h4 - 1, xA4, h4, j);

                                    xA4 = j;
                                    h4++;




                                    cnt4 = this.Speed;
                                }
                                else
                                {
                                    cnt4--;
                                }
                            }
                            #endregion
                            break;
                        case 14:
                            #region Section 5 Line
                            if (bFirst == false)
                            {
                                if (cnt5 == 0)
                                {
                                    // Lead code 14 has its baseline at y = 500.
                                    j = (i + 350 + yOffset);

                                    if (xA5 == -1000)
                                        xA5 = j;

                                    GR.DrawLine(PenBlack, h5 - 1, xA5, h5, j);

                                    xA5 = j;
                                    h5++;



                                    cnt5 = this.Speed;
                                }
                                else
                                {
                                    cnt5--;
                                }
                            }
                            #endregion
                            break;
                        case 15:
                            #region Section 6 Line
                            if (bFirst == false)
                            {
                                if (cnt6 == 0)
                                {
                                    // Lead code 15 has its baseline at y = 575.
                                    j = (i + 425 + yOffset);

                                    if (xA6 == -1000)
                                        xA6 = j;

                                    GR.DrawLine(PenBlack, h6 - 1, xA6, h6, j);

                                    xA6 = j;
                                    h6++;

                                    cnt6 = this.Speed;

                                }
                                else
                                {
                                    cnt6--;
                                }
                            }
                            #endregion
                            break;
                        case 16:
                            #region Section 7 Line
                            if (bFirst == false)
                            {
                                if (cnt7 == 0)
                                {
                                    // Lead code 16, the last row, has its baseline at y = 675,
                                    // which leaves space for the speed caption at y = 735.
                                    j = (i + 525 + yOffset);


                                    if (xA7 == -1000)
                                        xA7 = j;

                                    GR.DrawLine(PenBlack, h7 - 1, xA7, h7, j);

                                    xA7 = j;
                                    h7++;

                                    cnt7 = this.Speed;
                                }
                                else
                                {
                                    cnt7--;
                                }
                            }
                            #endregion
                            break;
                        default:
                            break;
                    }

                }

                // Each label sits 15 px above its lead's baseline. For example, "I" is at y = 185
                // for a baseline of 200. In order, the labels match lead codes 10 to 16.
                GR.DrawString("I", drawFont, drawBrush, new PointF(10.0F, 35.0F + yOffset));
                GR.DrawString("II", drawFont, drawBrush, new PointF(10.0F, 135.0F + yOffset));
                GR.DrawString("III", drawFont, drawBrush, new PointF(10.0F, 210.0F + yOffset));
                GR.DrawString("aVL", drawFont, drawBrush, new PointF(10.0F, 260.0F + yOffset));
                GR.DrawString("aVF", drawFont, drawBrush, new PointF(10.0F, 335.0F + yOffset));
                GR.DrawString("aVR", drawFont, drawBrush, new PointF(10.0F, 410.0F + yOffset));
                GR.DrawString("V1", drawFont, drawBrush, new PointF(10.0F, 510.0F + yOffset));

                //internal information.


                GR.DrawString("Name: " + this.PatienName, drawFont, drawBrush, new PointF(10.0F, 10.0F));

                // Second header line. It sits inside the white band because its y is not offset by
                // yOffset.
                GR.DrawString("BP: " + BP + " %SPO2: " + SPO2 + " ECG HR: " + HR + " Acquisition Time: " + AcquisitionTime, drawFont, drawBrush, new PointF(10.0F, 35.0F));

                // A field that was never set is null, and concatenation treats it as empty, so the
                // line can be just spaces.
                GR.DrawString(this.NF + " " + this.MG + " " + this.BL, drawFont, drawBrush, new PointF(10.0F, 60.0F));

                // Only the two Speed values the class knows get a caption. Any other value is
                // plotted but left unlabelled.
                switch (this.Speed)
                {
                    case 3: //Slow 25mm/sec
                        GR.DrawString("Speed 25 mm/sec", drawFont, drawBrush, new PointF(50.0F, (585 + yOffset)));
                        break;
                    case 1: //Fast 50mm/sec
                        GR.DrawString("Speed 50 mm/sec", drawFont, drawBrush, new PointF(50.0F, (585 + yOffset)));
                        break;
                    default:
                        break;
                }


                // Fourth header line, written after the traces. Its position is fixed, so drawing
                // order does not matter here.
                GR.DrawString("Analysis: " + Analysis, drawFont, drawBrush, new PointF(10.0F, 85.0F));

                // Reached only when the whole method ran without an exception.
                lMS.Close();

            }
            catch (Exception)
            { }

            #endregion
        }

        /// <summary>
        /// Standard twelve-row layout for 10-lead files on 1250-px paper. It handles lead codes 10
        /// to 16 exactly as the 5-lead drawer does, adds codes 17 to 21 below them, and then labels
        /// all twelve rows. The local counter names do not follow the codes in order: code 17 uses
        /// the 9th set, and code 21 uses the 8th.
        /// </summary>
        private void Draw10LeadGraph(string FName)
        {
            #region 10 Lead ECG Graph
            MemoryStream lMS = new MemoryStream();
            Byte[] buffer = new Byte[4];
            int i = 0;
            int j = 0;
            int xA1 = -1000;
            int xA2 = -1000;
            int xA3 = -1000;
            int xA4 = -1000;
            int xA5 = -1000;
            int xA6 = -1000;
            int xA7 = -1000;
            int xA8 = -1000;
            // 10 lead ecg add
            int xA9 = -1000;
            int xA10 = -1000;
            int xA11 = -1000;
            int xA12 = -1000;


            short h1 = 50;
            short h2 = 50;
            short h3 = 50;
            short h4 = 50;
            short h5 = 50;
            short h6 = 50;
            short h7 = 50;
            short h8 = 50;
            short h9 = 50;
            short h10 = 50;
            short h11 = 50;
            short h12 = 50;

            short Section = 0;

            bool bFirst = false;

            short cnt1 = 0;
            short cnt2 = 0;
            short cnt3 = 0;
            short cnt4 = 0;
            short cnt5 = 0;
            short cnt6 = 0;
            short cnt7 = 0;
            short cnt8 = 0;
            short cnt9 = 0;
            short cnt10 = 0;
            short cnt11 = 0;
            short cnt12 = 0;


            XmlDocument xDoc = new XmlDocument();
            XmlNode xNode = null;
            XmlNode xManag = null;
            Byte[] bData = null;

            try
            {
                this.LastFilename = FName; // for ECGImage via ajax.

                xDoc.Load(FName);

                xNode = xDoc["ECGSESION"];
                xManag = xNode["ECG"];
                bData = Convert.FromBase64String(xManag.InnerText);

                xManag = xNode["SPO2"];
                SPO2 = xManag.InnerText;

                xManag = xNode["HR"];
                HR = xManag.InnerText;
                xManag = xNode["BP"];
                BP = xManag.InnerText;
                xManag = xNode["DT"];
                AcquisitionTime = xManag.InnerText;

                xManag = xNode["NF"];
                if (xManag != null)
                {
                    NF = xManag.InnerText;
                }

                xManag = xNode["MG"];
                if (xManag != null)
                {
                    MG = xManag.InnerText;
                }

                xManag = xNode["BL"];
                if (xManag != null)
                {
                    BL = xManag.InnerText;
                }

                lMS.Write(bData, 0, bData.Length);

                lMS.Seek(0, SeekOrigin.Begin);

                while (lMS.Position < lMS.Length)
                {
                    lMS.Read(buffer, 0, 3);

                    Section = buffer[0];
                    i = buffer[2] * 256 + buffer[1];

                    if (i > 32767)
                    {
                        i = i - 65536;
                    }

                    // Same decoding as in the 5-lead drawer: the record is little-endian and
                    // signed, then negated and divided by 5. A raw value of 100 is drawn 20 px
                    // above its baseline.
                    i = (int)(i * -0.2);


                    switch (Section)
                    {
                        // Codes 10 to 16 use the same baselines as the 5-lead layout, so both
                        // layouts place the first seven rows identically.
                        case 10:
                            #region Section 1 Line
                            if (bFirst == false)
                            {
                                if (cnt1 == 0)
                                {
                                    j = (i + 50 + yOffset);

                                    if (xA1 == -1000)
                                        xA1 = j;

                                    GR.DrawLine(PenBlack, h1 - 1, xA1, h1, j);

                                    xA1 = j;
                                    h1++;

                                    cnt1 = Speed;
                                }
                                else
                                {
                                    cnt1--;
                                }
                            }
                            #endregion
                            break;
                        case 11:
                            #region Section 2 Line
                            if (bFirst == false)
                            {
                                if (cnt2 == 0)
                                {
                                    j = (int)(i + 150 + yOffset);

                                    if (xA2 == -1000)
                                        xA2 = j;

                                    GR.DrawLine(PenBlack, h2 - 1, xA2, h2, j);

                                    xA2 = j;
                                    h2++;


                                    cnt2 = this.Speed;
                                }
                                else
                                {
                                    cnt2--;
                                }
                            }
                            #endregion
                            break;
                        case 12:
                            #region Section 3 Line
                            if (bFirst == false)
                            {
                                if (cnt3 == 0)
                                {
                                    j = (i + 225 + yOffset);

                                    if (xA3 == -1000)
                                        xA3 = j;

                                    GR.DrawLine(PenBlack, h3 - 1, xA3, h3, j);

                                    xA3 = j;
                                    h3++;

                                    cnt3 = this.Speed;
                                }
                                else
                                {
                                    cnt3--;
                                }
                            }
                            #endregion
                            break;
                        case 13:
                            #region Section 4 Line
                            if (bFirst == false)
                            {
                                if (cnt4 == 0)
                                {
                                    j = (i + 275 + yOffset);

                                    if (xA4 == -1000)
                                        xA4 = j;

                                    GR.DrawLine(PenBlack, h4 - 1, xA4, h4, j);

                                    xA4 = j;
                                    h4++;




                                    cnt4 = this.Speed;
                                }
                                else
                                {
                                    cnt4--;
                                }
                            }
                            #endregion
                            break;
                        case 14:
                            #region Section 5 Line
                            if (bFirst == false)
                            {
                                if (cnt5 == 0)
                                {
                                    j = (i + 350 + yOffset);

                                    if (xA5 == -1000)
                                        xA5 = j;

                                    GR.DrawLine(PenBlack, h5 - 1, xA5, h5, j);

                                    xA5 = j;
                                    h5++;



                                    cnt5 = this.Speed;
                                }
                                else
                                {
                                    cnt5--;
                                }
                            }
                            #endregion
                            break;
                        case 15:
                            #region Section 6 Line
                            if (bFirst == false)
                            {
                                if (cnt6 == 0)
                                {
                                    j = (i + 425 + yOffset);

                                    if (xA6 == -1000)
                                        xA6 = j;

                                    GR.DrawLine(PenBlack, h6 - 1, xA6, h6, j);

                                    xA6 = j;
                                    h6++;

                                    cnt6 = this.Speed;

                                }
                                else
                                {
                                    cnt6--;
                                }
                            }
                            #endregion
                            break;
                        case 16:
                            #region Section 7 Line
                            if (bFirst == false)
                            {
                                if (cnt7 == 0)
                                {
                                    j = (i + 525 + yOffset);


                                    if (xA7 == -1000)
                                        xA7 = j;

                                    GR.DrawLine(PenBlack, h7 - 1, xA7, h7, j);

                                    xA7 = j;
                                    h7++;

                                    cnt7 = this.Speed;
                                }
                                else
                                {
                                    cnt7--;
                                }
                            }
                            #endregion
                            break;
                        // Lead code 17 has its baseline at y = 750 and is labelled V2.
                        case 17:
                            #region Section 9 Line
                            if (bFirst == false)
                            {
                                if (cnt9 == 0)
                                {
                                    j = (i + 600 + yOffset);

                                    if (xA9 == -1000)
                                        xA9 = j;

                                    GR.DrawLine(PenBlack, h9 - 1, xA9, h9, j);

                                    xA9 = j;
                                    h9++;

                                    cnt9 = this.Speed;
                                }
                                else
                                {
                                    cnt9--;
                                }
                            }
                            #endregion
                            break;
                        // Lead code 18 has its baseline at y = 825 and is labelled V3.
                        case 18:
                            #region Section 10 Line
                            if (bFirst == false)
                            {
                                if (cnt10 == 0)
                                {
                                    j = (i + 675 + yOffset);

                                    if (xA10 == -1000)
                                        xA10 = j;

                                    GR.DrawLine(PenBlack, h10 - 1, xA10, h10, j);

                                    xA10 = j;
                                    h10++;

                                    cnt10 = this.Speed;
                                }
                                else
                                {
                                    cnt10--;
                                }
                            }
                            #endregion
                            break;
                        // Lead code 19 has its baseline at y = 900 and is labelled V4.
                        case 19:
                            #region Section 11 Line
                            if (bFirst == false)
                            {
                                if (cnt11 == 0)
                                {
                                    j = (i + 750 + yOffset);

                                    if (xA11 == -1000)
                                        xA11 = j;

                                    GR.DrawLine(PenBlack, h11 - 1, xA11, h11, j);

                                    xA11 = j;
                                    h11++;

                                    cnt11 = this.Speed;
                                }
                                else
                                {
                                    cnt11--;
                                }
                            }
                            #endregion
                            break;
                        // Lead code 20 has its baseline at y = 1000 and is labelled V5. The gap to
                        // the row above grows to 100 px.
                        case 20:
                            #region Section 12 Line
                            if (bFirst == false)
                            {
                                if (cnt12 == 0)
                                {
                                    j = (i + 850 + yOffset);

                                    if (xA12 == -1000)
                                        xA12 = j;

                                    GR.DrawLine(PenBlack, h12 - 1, xA12, h12, j);

                                    xA12 = j;
                                    h12++;

                                    cnt12 = this.Speed;
                                }
                                else
                                {
                                    cnt12--;
                                }
                            }
                            #endregion
                            break;
                        // Lead code 21 has its baseline at y = 1125. That is 125 px below code 20,
                        // and this is why the paper height is 1250.
                        case 21:
                            #region Section 8 Line
                            if (bFirst == false)
                            {
                                if (cnt8 == 0)
                                {
                                    j = (i + 975 + yOffset);


                                    if (xA8 == -1000)
                                        xA8 = j;

                                    GR.DrawLine(PenBlack, h8 - 1, xA8, h8, j);

                                    xA8 = j;
                                    h8++;

                                    cnt8 = this.Speed;
                                }
                                else
                                {
                                    cnt8--;
                                }
                            }
                            #endregion
                            break;
                        // Lead codes above 21 or below 10 are read and ignored.
                        default:
                            break;
                    }

                }

                // As in the 5-lead layout, every label is 15 px above its baseline. The added
                // labels V2 to V6 line up with codes 17 to 21 in order.
                GR.DrawString("I", drawFont, drawBrush, new PointF(10.0F, 35.0F + yOffset));
                GR.DrawString("II", drawFont, drawBrush, new PointF(10.0F, 135.0F + yOffset));
                GR.DrawString("III", drawFont, drawBrush, new PointF(10.0F, 210.0F + yOffset));
                GR.DrawString("aVL", drawFont, drawBrush, new PointF(10.0F, 260.0F + yOffset));
                GR.DrawString("aVF", drawFont, drawBrush, new PointF(10.0F, 335.0F + yOffset));
                GR.DrawString("aVR", drawFont, drawBrush, new PointF(10.0F, 410.0F + yOffset));
                GR.DrawString("V1", drawFont, drawBrush, new PointF(10.0F, 510.0F + yOffset));
                GR.DrawString("V2", drawFont, drawBrush, new PointF(10.0F, 585.0F + yOffset));
                GR.DrawString("V3", drawFont, drawBrush, new PointF(10.0F, 660.0F + yOffset));
                GR.DrawString("V4", drawFont, drawBrush, new PointF(10.0F, 735.0F + yOffset));
                GR.DrawString("V5", drawFont, drawBrush, new PointF(10.0F, 835.0F + yOffset));
                GR.DrawString("V6", drawFont, drawBrush, new PointF(10.0F, 960.0F + yOffset));

                //internal information.


                GR.DrawString("Name: " + this.PatienName, drawFont, drawBrush, new PointF(10.0F, 10.0F));

                GR.DrawString("BP: " + BP + " %SPO2: " + SPO2 + " ECG HR: " + HR + " Acquisition Time: " + AcquisitionTime, drawFont, drawBrush, new PointF(10.0F, 35.0F));

                GR.DrawString(this.NF + " " + this.MG + " " + this.BL, drawFont, drawBrush, new PointF(10.0F, 60.0F));

                // The caption moves to y = 1185, near the bottom of the 1250-px paper and 60 px
                // below the last baseline.
                switch (this.Speed)
                {
                    case 3: //Slow 25mm/sec
                        GR.DrawString("Speed 25 mm/sec", drawFont, drawBrush, new PointF(50.0F, (1035 + yOffset)));
                        break;
                    case 1: //Fast 50mm/sec
                        GR.DrawString("Speed 50 mm/sec", drawFont, drawBrush, new PointF(50.0F, (1035 + yOffset)));
                        break;
                    default:
                        break;
                }


                GR.DrawString("Analysis: " + Analysis, drawFont, drawBrush, new PointF(10.0F, 85.0F));

                lMS.Close();

            }
            catch (Exception)
            { }

            #endregion
        }

        /// <summary>
        /// Summary layout for 10-lead files: a grid of three rows by four columns, one lead per
        /// cell, each cell cropped to sectionWidth pixels, plus a full-width strip that keeps
        /// drawing lead code 11. Each cell has its own start x (h), and a trace stops once it
        /// reaches the next column's start. The cell counters are named by column and row, but each
        /// case uses the counters named for its lead, so the names do not match the cases.
        /// </summary>
        private void DrawSummary10LeadGraph(string FName)
        {
            #region Summary 10lead ECG Graph

            MemoryStream lMS = new MemoryStream();
            Byte[] buffer = new Byte[4];
            int i = 0;
            int j = 0;
            // Holds the y of the current full-width strip point for lead code 11.
            int iA = 0;
            int xA = 50;
            int xA1 = -1000;
            int xA2 = -1000;
            int xA3 = -1000;
            int xA4 = -1000;
            int xA5 = -1000;
            int xA6 = -1000;
            int xA7 = -1000;
            int xA8 = -1000;
            // 10 lead ecg add
            int xA9 = -1000;
            int xA10 = -1000;
            int xA11 = -1000;
            int xA12 = -1000;
            // Previous y of the full-width strip, kept apart from xA2 so the strip and the cropped
            // cell of the same lead do not join each other's points.
            int xA13 = -1000;


            // Column start x for each cell. h1, h5 and h9 start at 0, the others at 250, 500 and
            // 750, so the three rows share the same four column positions.
            short h1 = 0;
            short h2 = this.sectionWidth;
            short h3 = (short)(this.sectionWidth * 2);
            short h4 = (short)(this.sectionWidth * 3);
            short h5 = 0;
            short h6 = this.sectionWidth;
            short h7 = (short)(this.sectionWidth * 2);
            short h8 = (short)(this.sectionWidth * 3);
            short h9 = 0;
            short h10 = this.sectionWidth;
            short h11 = (short)(this.sectionWidth * 2);
            short h12 = (short)(this.sectionWidth * 3);
            short Section = 0;

            bool bFirst = false;

            short cnt1 = 0;
            short cnt2 = 0;
            short cnt3 = 0;
            short cnt4 = 0;
            short cnt5 = 0;
            short cnt6 = 0;
            short cnt7 = 0;
            short cnt8 = 0;
            short cnt9 = 0;
            short cnt10 = 0;
            short cnt11 = 0;
            short cnt12 = 0;


            XmlDocument xDoc = new XmlDocument();
            XmlNode xNode = null;
            XmlNode xManag = null;
            Byte[] bData = null;

            try
            {
                this.LastFilename = FName; // for ECGImage via ajax.

                xDoc.Load(FName);

                xNode = xDoc["ECGSESION"];
                xManag = xNode["ECG"];
                bData = Convert.FromBase64String(xManag.InnerText);

                xManag = xNode["SPO2"];
                SPO2 = xManag.InnerText;

                xManag = xNode["HR"];
                HR = xManag.InnerText;
                xManag = xNode["BP"];
                BP = xManag.InnerText;
                xManag = xNode["DT"];
                AcquisitionTime = xManag.InnerText;

                xManag = xNode["NF"];
                if (xManag != null)
                {
                    NF = xManag.InnerText;
                }

                xManag = xNode["MG"];
                if (xManag != null)
                {
                    MG = xManag.InnerText;
                }

                xManag = xNode["BL"];
                if (xManag != null)
                {
                    BL = xManag.InnerText;
                }

                lMS.Write(bData, 0, bData.Length);

                lMS.Seek(0, SeekOrigin.Begin);

                while (lMS.Position < lMS.Length)
                {
                    lMS.Read(buffer, 0, 3);

                    Section = buffer[0];
                    i = buffer[2] * 256 + buffer[1];

                    if (i > 32767)
                    {
                        i = i - 65536;
                    }

                    i = (int)(i * -0.2);


                    switch (Section)
                    {
                        case 10:
                            #region Section 1 Line
                            if (bFirst == false)
                            {
                                // A column admits x = 0 to 249. Kept samples beyond that are
                                // dropped, but the counter is still not updated for them.
                                if (h1 < this.sectionWidth)
                                {

                                    if (cnt1 == 0)
                                    {
                                        // The first row's baseline is 25 + 150 + 50 = 225, shared
                                        // by all four cells in that row.
                                        j = (i + 25 + yOffset + 50);

                                        if (xA1 == -1000)
                                            xA1 = j;

                                        // h1 starts at 0, so the first segment spans x = -1 to 0.
                                        // The stub at x = -1 is clipped by the bitmap.
                                        GR.DrawLine(PenBlack, h1 - 1, xA1, h1, j);

                                        xA1 = j;
                                        h1++;

                                        cnt1 = this.Speed;
                                    }
                                    else
                                    {
                                        cnt1--;
                                    }
                                }
                            }
                            #endregion
                            break;
                        // Lead code 15 fills row 1, column 2, which is x = 250 to 499. Its first
                        // stub starts at x = 249 at the same height as its first point.
                        case 15:
                            #region Section 6 Line
                            if (bFirst == false)
                            {
                                if (h2 < this.sectionWidth * 2)
                                {


                                    if (cnt6 == 0)
                                    {
                                        j = (i + 25 + yOffset + 50);

                                        if (xA6 == -1000)
                                            xA6 = j;

                                        GR.DrawLine(PenBlack, h2 - 1, xA6, h2, j);

                                        xA6 = j;
                                        h2++;

                                        cnt6 = this.Speed;

                                    }
                                    else
                                    {
                                        cnt6--;
                                    }
                                }
                            }
                            #endregion
                            break;
                        // Lead code 16 fills row 1, column 3, which is x = 500 to 749.
                        case 16:
                            #region Section 7 Line
                            if (bFirst == false)
                            {
                                if (h3 < this.sectionWidth * 3)
                                {
                                    if (cnt7 == 0)
                                    {
                                        j = (i + 25 + yOffset + 50);


                                        if (xA7 == -1000)
                                            xA7 = j;

                                        GR.DrawLine(PenBlack, h3 - 1, xA7, h3, j);

                                        xA7 = j;
                                        h3++;

                                        cnt7 = this.Speed;
                                    }
                                    else
                                    {
                                        cnt7--;
                                    }
                                }
                            }
                            #endregion
                            break;
                        // Lead code 19 fills row 1, column 4, which is x = 750 to 999.
                        case 19:
                            #region Section 10 Line
                            if (bFirst == false)
                            {
                                if (h4 < this.sectionWidth * 4)
                                {
                                    if (cnt10 == 0)
                                    {
                                        j = (i + 25 + yOffset + 50);

                                        if (xA10 == -1000)
                                            xA10 = j;

                                        GR.DrawLine(PenBlack, h4 - 1, xA10, h4, j);

                                        xA10 = j;
                                        h4++;

                                        cnt10 = this.Speed;
                                    }
                                    else
                                    {
                                        cnt10--;
                                    }
                                }
                            }
                            #endregion
                            break;
                        // Lead code 11 feeds two traces from one counter and one x position: the
                        // row 2, column 1 cell at baseline 375, and the full-width strip at
                        // baseline 675. Both advance together, so they have the same horizontal
                        // scale.
                        case 11:
                            #region Section 2 Line
                            if (bFirst == false)
                            {
                                if (h5 < this.sectionWidth)
                                {
                                    if (cnt2 == 0)
                                    {
                                        j = (int)(i + 175 + yOffset + 50);
                                        // The strip baseline is 475 + 200 = 675, which is 175 px
                                        // below the third row.
                                        iA = (int)(i + 475 + yOffset + 50);

                                        if (xA2 == -1000)
                                            xA2 = j;

                                        if (xA13 == -1000)
                                            xA13 = iA;

                                        GR.DrawLine(PenBlack, h5 - 1, xA2, h5, j);
                                        // The same x pair as the cell trace above, drawn at the
                                        // strip's own previous and current heights.
                                        GR.DrawLine(PenBlack, h5 - 1, xA13, h5, iA);

                                        xA2 = j;
                                        xA13 = iA;

                                        h5++;

                                        cnt2 = this.Speed;
                                    }
                                    else
                                    {
                                        cnt2--;
                                    }
                                }
                                else
                                {
                                    // Once h5 reaches 250 the cell is full and only the strip
                                    // continues. h5 has no upper limit, so the strip runs across
                                    // the whole page, and points past x = 1000 are clipped.
                                    if (cnt2 == 0)
                                    {
                                        iA = (int)(i + 475 + yOffset + 50);

                                        if (xA13 == -1000)
                                            xA13 = iA;

                                        GR.DrawLine(PenBlack, h5 - 1, xA13, h5, iA);

                                        xA13 = iA;

                                        h5++;

                                        cnt2 = this.Speed;
                                    }
                                    else
                                    {
                                        cnt2--;
                                    }
                                }
                            }
                            #endregion
                            break;
                        // Lead code 13 fills row 2, column 2, at baseline 375.
                        case 13:
                            #region Section 4 Line
                            if (bFirst == false)
                            {
                                if (h6 < this.sectionWidth * 2)
                                {
                                    if (cnt4 == 0)
                                    {
                                        j = (i + 175 + yOffset + 50);

                                        if (xA4 == -1000)
                                            xA4 = j;

                                        GR.DrawLine(PenBlack, h6 - 1, xA4, h6, j);

                                        xA4 = j;
                                        h6++;

                                        cnt4 = this.Speed;
                                    }
                                    else
                                    {
                                        cnt4--;
                                    }
                                }
                            }
                            #endregion
                            break;
                        // Lead code 17 fills row 2, column 3, at baseline 375.
                        case 17:
                            #region Section 8 Line
                            if (bFirst == false)
                            {
                                if (h7 < this.sectionWidth * 3)
                                {
                                    if (cnt8 == 0)
                                    {
                                        j = (i + 175 + yOffset + 50);

                                        if (xA8 == -1000)
                                            xA8 = j;

                                        GR.DrawLine(PenBlack, h7 - 1, xA8, h7, j);

                                        xA8 = j;
                                        h7++;

                                        cnt8 = this.Speed;
                                    }
                                    else
                                    {
                                        cnt8--;
                                    }
                                }
                            }
                            #endregion
                            break;
                        // Lead code 20 fills row 2, column 4, at baseline 375.
                        case 20:
                            #region Section 11 Line
                            if (bFirst == false)
                            {
                                if (h8 < this.sectionWidth * 4)
                                {
                                    if (cnt11 == 0)
                                    {
                                        j = (i + 175 + yOffset + 50);

                                        if (xA11 == -1000)
                                            xA11 = j;

                                        GR.DrawLine(PenBlack, h8 - 1, xA11, h8, j);

                                        xA11 = j;
                                        h8++;

                                        cnt11 = this.Speed;
                                    }
                                    else
                                    {
                                        cnt11--;
                                    }
                                }
                            }
                            #endregion
                            break;
                        // Lead code 12 fills row 3, column 1. The third row's baseline is 300 +
                        // 200 = 500.
                        case 12:
                            #region Section 3 Line
                            if (bFirst == false)
                            {
                                if (h9 < this.sectionWidth)
                                {
                                    if (cnt3 == 0)
                                    {
                                        j = (i + 300 + yOffset + 50);

                                        if (xA3 == -1000)
                                            xA3 = j;

                                        GR.DrawLine(PenBlack, h9 - 1, xA3, h9, j);

                                        xA3 = j;
                                        h9++;

                                        cnt3 = this.Speed;
                                    }
                                    else
                                    {
                                        cnt3--;
                                    }
                                }
                            }
                            #endregion
                            break;
                        // Lead code 14 fills row 3, column 2, at baseline 500.
                        case 14:
                            #region Section 5 Line
                            if (bFirst == false)
                            {
                                if (h10 < this.sectionWidth * 2)
                                {
                                    if (cnt5 == 0)
                                    {
                                        j = (i + 300 + yOffset + 50);

                                        if (xA5 == -1000)
                                            xA5 = j;

                                        GR.DrawLine(PenBlack, h10 - 1, xA5, h10, j);

                                        xA5 = j;
                                        h10++;

                                        cnt5 = this.Speed;
                                    }
                                    else
                                    {
                                        cnt5--;
                                    }
                                }
                            }
                            #endregion
                            break;
                        // Lead code 18 fills row 3, column 3, at baseline 500.
                        case 18:
                            #region Section 9 Line
                            if (bFirst == false)
                            {
                                if (h11 < this.sectionWidth * 3)
                                {
                                    if (cnt9 == 0)
                                    {
                                        j = (i + 300 + yOffset + 50);

                                        if (xA9 == -1000)
                                            xA9 = j;

                                        GR.DrawLine(PenBlack, h11 - 1, xA9, h11, j);

                                        xA9 = j;
                                        h11++;

                                        cnt9 = this.Speed;
                                    }
                                    else
                                    {
                                        cnt9--;
                                    }
                                }
                            }
                            #endregion
                            break;
                        // Lead code 21 fills row 3, column 4, at baseline 500.
                        case 21:
                            #region Section 12 Line
                            if (bFirst == false)
                            {
                                if (h12 < this.sectionWidth * 4)
                                {
                                    if (cnt12 == 0)
                                    {
                                        j = (i + 300 + yOffset + 50);

                                        if (xA12 == -1000)
                                            xA12 = j;

                                        GR.DrawLine(PenBlack, h12 - 1, xA12, h12, j);

                                        xA12 = j;
                                        h12++;

                                        cnt12 = this.Speed;
                                    }
                                    else
                                    {
                                        cnt12--;
                                    }
                                }
                            }
                            #endregion
                            break;
                        default:
                            break;
                    }

                }

                // Row labels sit 40 px above their baseline. "I" is at y = 185, above the first
                // row's 225. Column labels start at the column's x, so they overlap the start of
                // the trace area.
                GR.DrawString("I", drawFont, drawBrush, new PointF(1.0F, (10 + yOffset + 50 - 25)));

                // Column boundaries are marked by pairs of 1-px vertical ticks at x = 249 and 250.
                // In row 1 they span y = 195 to 215 and 235 to 255, leaving a 20-px gap centred on
                // the baseline at 225 where the traces pass.
                GR.DrawLine(Pens.Black, this.sectionWidth - 1, 20 + yOffset + 50 - 25, this.sectionWidth - 1, 40 + yOffset + 50 - 25);
                GR.DrawLine(Pens.Black, (int)this.sectionWidth, 20 + yOffset + 50 - 25, (int)this.sectionWidth, 40 + yOffset + 50 - 25);

                GR.DrawLine(Pens.Black, this.sectionWidth - 1, 60 + yOffset + 50 - 25, this.sectionWidth - 1, 80 + yOffset + 50 - 25);
                GR.DrawLine(Pens.Black, (int)this.sectionWidth, 60 + yOffset + 50 - 25, (int)this.sectionWidth, 80 + yOffset + 50 - 25);


                // Row 1, column 2 label, matching lead code 15, whose trace starts at the same x.
                GR.DrawString("aVR", drawFont, drawBrush, new PointF((float)this.sectionWidth, (float)(10 + yOffset + 50 - 25)));

                // The same tick pair at the boundary between columns 2 and 3, x = 499 and 500.
                GR.DrawLine(Pens.Black, this.sectionWidth * 2 - 1, 20 + yOffset + 50 - 25, this.sectionWidth * 2 - 1, 40 + yOffset + 50 - 25);
                GR.DrawLine(Pens.Black, this.sectionWidth * 2, 20 + yOffset + 50 - 25, this.sectionWidth * 2, 40 + yOffset + 50 - 25);

                GR.DrawLine(Pens.Black, this.sectionWidth * 2 - 1, 60 + yOffset + 50 - 25, this.sectionWidth * 2 - 1, 80 + yOffset + 50 - 25);
                GR.DrawLine(Pens.Black, this.sectionWidth * 2, 60 + yOffset + 50 - 25, this.sectionWidth * 2, 80 + yOffset + 50 - 25);

                GR.DrawString("V1", drawFont, drawBrush, new PointF((float)(this.sectionWidth * 2), (float)(10 + yOffset + 50 - 25)));

                // Boundary between columns 3 and 4, x = 749 and 750. No ticks are drawn at the
                // left or right page edges.
                GR.DrawLine(Pens.Black, this.sectionWidth * 3 - 1, 20 + yOffset + 50 - 25, this.sectionWidth * 3 - 1, 40 + yOffset + 50 - 25);
                GR.DrawLine(Pens.Black, this.sectionWidth * 3, 20 + yOffset + 50 - 25, this.sectionWidth * 3, 40 + yOffset + 50 - 25);

                GR.DrawLine(Pens.Black, this.sectionWidth * 3 - 1, 60 + yOffset + 50 - 25, this.sectionWidth * 3 - 1, 80 + yOffset + 50 - 25);
                GR.DrawLine(Pens.Black, this.sectionWidth * 3, 60 + yOffset + 50 - 25, this.sectionWidth * 3, 80 + yOffset + 50 - 25);

                GR.DrawString("V4", drawFont, drawBrush, new PointF((float)(this.sectionWidth * 3), (float)(10 + yOffset + 50 - 25)));

                // Row 2 label at y = 335, 40 px above its baseline of 375.
                GR.DrawString("II", drawFont, drawBrush, new PointF((float)(1.0F), (float)(135 + yOffset + 50)));

                // Row 2 ticks span y = 345 to 365 and 385 to 405, leaving the gap around the 375
                // baseline.
                GR.DrawLine(Pens.Black, this.sectionWidth - 1, 145 + yOffset + 50, this.sectionWidth - 1, 165 + yOffset + 50);
                GR.DrawLine(Pens.Black, (int)this.sectionWidth, 145 + yOffset + 50, (int)this.sectionWidth, 165 + yOffset + 50);

                GR.DrawLine(Pens.Black, this.sectionWidth - 1, 185 + yOffset + 50, this.sectionWidth - 1, 205 + yOffset + 50);
                GR.DrawLine(Pens.Black, (int)this.sectionWidth, 185 + yOffset + 50, (int)this.sectionWidth, 205 + yOffset + 50);


                // Labels the cell drawn from lead code 13, starting at x = 250.
                GR.DrawString("aVL", drawFont, drawBrush, new PointF((float)this.sectionWidth, (float)(135 + yOffset + 50)));


                GR.DrawLine(Pens.Black, this.sectionWidth * 2 - 1, 145 + yOffset + 50, this.sectionWidth * 2 - 1, 165 + yOffset + 50);
                GR.DrawLine(Pens.Black, this.sectionWidth * 2, 145 + yOffset + 50, this.sectionWidth * 2, 165 + yOffset + 50);

                GR.DrawLine(Pens.Black, this.sectionWidth * 2 - 1, 185 + yOffset + 50, this.sectionWidth * 2 - 1, 205 + yOffset + 50);
                GR.DrawLine(Pens.Black, this.sectionWidth * 2, 185 + yOffset + 50, this.sectionWidth * 2, 205 + yOffset + 50);

                // Labels the cell drawn from lead code 17, starting at x = 500.
                GR.DrawString("V2", drawFont, drawBrush, new PointF((float)(this.sectionWidth * 2), (float)(135 + yOffset + 50)));

                GR.DrawLine(Pens.Black, this.sectionWidth * 3 - 1, 145 + yOffset + 50, this.sectionWidth * 3 - 1, 165 + yOffset + 50);
                GR.DrawLine(Pens.Black, this.sectionWidth * 3, 145 + yOffset + 50, this.sectionWidth * 3, 165 + yOffset + 50);

                GR.DrawLine(Pens.Black, this.sectionWidth * 3 - 1, 185 + yOffset + 50, this.sectionWidth * 3 - 1, 205 + yOffset + 50);
                GR.DrawLine(Pens.Black, this.sectionWidth * 3, 185 + yOffset + 50, this.sectionWidth * 3, 205 + yOffset + 50);

                // Labels the cell drawn from lead code 20, starting at x = 750.
                GR.DrawString("V5", drawFont, drawBrush, new PointF((float)(this.sectionWidth * 3), (float)(135 + yOffset + 50)));

                // Row 3 label at y = 460, 40 px above its baseline of 500.
                GR.DrawString("III", drawFont, drawBrush, new PointF((float)(1.0F), (float)(260 + yOffset + 50)));

                // Row 3 ticks span y = 470 to 490 and 510 to 530, centred on the baseline of 500.
                GR.DrawLine(Pens.Black, this.sectionWidth - 1, 270 + yOffset + 50, this.sectionWidth - 1, 290 + yOffset + 50);
                GR.DrawLine(Pens.Black, (int)this.sectionWidth, 270 + yOffset + 50, (int)this.sectionWidth, 290 + yOffset + 50);

                GR.DrawLine(Pens.Black, this.sectionWidth - 1, 310 + yOffset + 50, this.sectionWidth - 1, 330 + yOffset + 50);
                GR.DrawLine(Pens.Black, (int)this.sectionWidth, 310 + yOffset + 50, (int)this.sectionWidth, 330 + yOffset + 50);

                GR.DrawString("aVF", drawFont, drawBrush, new PointF((float)this.sectionWidth, (float)(260 + yOffset + 50)));

                GR.DrawLine(Pens.Black, this.sectionWidth * 2 - 1, 270 + yOffset + 50, this.sectionWidth * 2 - 1, 290 + yOffset + 50);
                GR.DrawLine(Pens.Black, this.sectionWidth * 2, 270 + yOffset + 50, this.sectionWidth * 2, 290 + yOffset + 50);

                GR.DrawLine(Pens.Black, this.sectionWidth * 2 - 1, 310 + yOffset + 50, this.sectionWidth * 2 - 1, 330 + yOffset + 50);
                GR.DrawLine(Pens.Black, this.sectionWidth * 2, 310 + yOffset + 50, this.sectionWidth * 2, 330 + yOffset + 50);

                // Labels the cell drawn from lead code 18, starting at x = 500.
                GR.DrawString("V3", drawFont, drawBrush, new PointF((float)(this.sectionWidth * 2), (float)(260 + yOffset + 50)));

                GR.DrawLine(Pens.Black, this.sectionWidth * 3 - 1, 270 + yOffset + 50, this.sectionWidth * 3 - 1, 290 + yOffset + 50);
                GR.DrawLine(Pens.Black, this.sectionWidth * 3, 270 + yOffset + 50, this.sectionWidth * 3, 290 + yOffset + 50);

                GR.DrawLine(Pens.Black, this.sectionWidth * 3 - 1, 310 + yOffset + 50, this.sectionWidth * 3 - 1, 330 + yOffset + 50);
                GR.DrawLine(Pens.Black, this.sectionWidth * 3, 310 + yOffset + 50, this.sectionWidth * 3, 330 + yOffset + 50);

                // Labels the cell drawn from lead code 21, starting at x = 750.
                GR.DrawString("V6", drawFont, drawBrush, new PointF((float)(this.sectionWidth * 3), (float)(260 + yOffset + 50)));

                // The full-width strip repeats lead code 11 and gets the same "II" label, at y =
                // 635, 40 px above its baseline of 675.
                GR.DrawString("II", drawFont, drawBrush, new PointF((float)(1.0F), (float)(435 + yOffset + 50)));


                //internal information.
                GR.DrawString("Name: " + this.PatienName, drawFont, drawBrush, new PointF(10.0F, 10.0F));

                GR.DrawString("BP: " + BP + " %SPO2: " + SPO2 + " ECG HR: " + HR + " Acquisition Time: " + AcquisitionTime, drawFont, drawBrush, new PointF(10.0F, 35.0F));

                GR.DrawString(this.NF + " " + this.MG + " " + this.BL, drawFont, drawBrush, new PointF(10.0F, 60.0F));

                switch (Speed)
                {
                    case 3: //Slow 25mm/sec
                        // Same caption position as the 5-lead layout, y = 735. It falls below the
                        // strip's baseline of 675 and inside the 800-px paper.
                        GR.DrawString("Speed 25 mm/sec", drawFont, drawBrush, new PointF(50.0F, (585 + yOffset)));
                        break;
                    case 1: //Fast 50mm/sec
                        GR.DrawString("Speed 50 mm/sec", drawFont, drawBrush, new PointF(50.0F, (585 + yOffset)));
                        break;
                    default:
                        break;
                }


                GR.DrawString("Analysis: " + Analysis, drawFont, drawBrush, new PointF(10.0F, 85.0F));


                // Reached only after every label and header line above was drawn without an
                // exception.
                lMS.Close();
            }
            catch (Exception)
            { }

            #endregion
        }
    }
}
