namespace WindowsFormsApplication47
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class Form9 : Form
    {
        private IContainer components = null;

        List<string> hexByteStrings = new List<string>();
        private TextBox textBox1;

        public Form9()
        {
            this.InitializeComponent();
        }

        public static string ConvertByteToHex(byte[] byteData)
        {
            // {0x0A, 0xFF} gives "0AFF", with no separators.
            return BitConverter.ToString(byteData).Replace("-", "");
            
        }

        public static byte[] ConvertHexToByteArray(string hexString)
        {
            // The length is halved with integer division, so the last character of an odd-length
            // string is ignored. A non-hex pair makes byte.Parse throw.
            byte[] byteArray = new byte[hexString.Length / 2];
            for (int i = 0; i < byteArray.Length; i++)
            {
                string byteValue = hexString.Substring(i * 2, 2);
                byteArray[i] = byte.Parse(byteValue, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
            }

            return byteArray;
        }

        private void DoOutput(string fileLocation)
        {
            // The list is reused for every dropped file, so it is cleared first to keep the
            // previous file's bytes out of this listing.
            hexByteStrings.Clear();
            
            // FileMode.Open throws if the file does not exist.
            using (var stream = new System.IO.FileStream(fileLocation, System.IO.FileMode.Open))
            {
                int counter = 0;
                int currentByte = 0;
                while ((currentByte = stream.ReadByte()) != -1)
                {
                    hexByteStrings.Add(string.Format("{0:X2}", currentByte));
                    counter++;
                }


                string tempAdd = fileLocation + Environment.NewLine + "{" + Environment.NewLine;

                for (int i = 0; i < hexByteStrings.Count; i++)
                {
                    // Sixteen bytes go on each line, and every line is wrapped in single quotes.
                    // With 18 bytes, line one holds bytes 00 to 0F and is closed, and line two
                    // holds "'10 11" and is closed by the check below.
                    switch (i % 16)
                    {
                        case 0: //first per line
                            tempAdd += "'" + hexByteStrings[i];
                            break;
                        case 15: //last per line
                            tempAdd += " " + hexByteStrings[i] + "'" + Environment.NewLine;
                            break;
                        default: //middle
                            tempAdd += " " + hexByteStrings[i];
                            break;
                    }
                }

                // A full last line was already closed in case 15, so a closing quote is added only
                // for a partial line. An empty file produces braces with no quoted lines.
                if (hexByteStrings.Count % 16 != 0)
                {
                    tempAdd += "'";
                }

                tempAdd += Environment.NewLine + "}" + Environment.NewLine;

                // The text box collects the listings of all dropped files, but the clipboard ends
                // up holding only the last file's listing.
                textBox1.Text += tempAdd;

                Clipboard.SetText(tempAdd);


            }
        }

        private void Form9_Load(object sender, EventArgs e)
        {
            try
            {
                this.DoOutput(@"C:\Users\exampleuser\Desktop\temp\office8bit192Index.bmp");
            }
            catch (System.IO.IOException)
            {
            }
        }

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.AllowDrop = true;
            this.textBox1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(660, 320);
            this.textBox1.TabIndex = 0;
            this.textBox1.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBox1_DragEnter);
            this.textBox1.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBox1_DragDrop);
            // 
            // Form9
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 344);
            this.Controls.Add(this.textBox1);
            this.Name = "Form9";
            this.Text = "Form9";
            this.Load += new System.EventHandler(this.Form9_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected void textBox1_DragDrop(object sender, DragEventArgs e)
        {
            // Clearing the box first means it shows only the files from this drop.
            textBox1.Text = "";
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            // DragEnter accepts a drop if any file ends in .bmp, so files with other extensions in
            // the same drop are listed too.
            foreach (var file in files)
            {
                this.DoOutput(file);
            }
        }

        protected void textBox1_DragEnter(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            // The extension is compared in lower case, so ".BMP" is also accepted.
            if (files != null && files.Any(x => x.ToLower().EndsWith(".bmp")))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }

        }
    }
}
