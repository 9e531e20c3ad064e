using System;
using System.Windows.Forms;
using System.IO;



namespace MarioTextEdit
{
    public partial class Form1 : Form
    {
        //0x0A-0x23 - A-Z
        //0x24 Space
        //0x2B !
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the two raw views and listBox2 from the file at filePath. Each decoded line is as
        /// long as the listBox1 entry at the same index. This way the edit dialog's length check
        /// compares against the byte count actually stored.
        /// </summary>
        private void PopulateLists()
        {
            textBox1.Text = "";
            textBox2.Text = "";

            FileStream fs;
            // 3431 is 0xD67, and 1893 below is 0x765, the offsets named in the raw-view labels.
            int offset = 3431;
            fs = File.Open(filePath, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);

            string template;
            string dialogread;
            
            br.BaseStream.Seek(offset, SeekOrigin.Begin);

            // i < 172 reads 172 bytes, 3431 through 3602.
            for (int i = 0; i < 172; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                textBox1.Text += new_s;
            }

            offset = 1893;
            br.BaseStream.Seek(offset, SeekOrigin.Begin);

            // i < 157 reads 157 bytes, 1893 through 2049. That ends on the last byte of the
            // 5-character line at 2045.
            for (int i = 0; i < 157; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                textBox2.Text += new_s;
            }

            
            //MainStart
            offset = 3431;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            // Only the length of this listBox1 text is used. It sets how many bytes are read at
            // this offset, and so how long an edit may be. Changing an entry in the designer list
            // changes the span read and saved here.
            template = listBox1.Items[0].ToString();


            for (int i2 = 0; i2 < template.Length; i2++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[0] = dialogread;


            //MainStart2
            offset = 3451;
            dialogread = ""; //Wipe out variable.
            // No line overlaps the next. The 16-character line at 3431 ends at 3446, before 3451.
            // The same holds for every later offset pair while the listBox1 lengths stay as they
            // are.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[1].ToString();


            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[1] = dialogread;

            //MainStart3 (btown)
            offset = 3471;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[2].ToString();

            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[2] = dialogread;

            //MainStart4 (anothercastle)
            offset = 3496;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[3].ToString();

            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[3] = dialogread;

            //MainStart5 (youarenotfinished)
            offset = 3515;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[4].ToString();

            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[4] = dialogread;

            //MainStart6 (wpresentyouanewquest)
            offset = 3538;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[5].ToString();

            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[5] = dialogread;

            //MainStart7 (pushbuttonb)
            offset = 3569;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[6].ToString();

            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[6] = dialogread;

            //MainStart8 (toselectaworld)
            offset = 3586;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[7].ToString();

            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[7] = dialogread;


            //HudText
            offset = 1893;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            // Index 8 is the separator row and is skipped. The listBox1 and listBox2 indices must
            // stay paired with the offsets here and in button2_Click.
            template = listBox1.Items[9].ToString();


            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[9] = dialogread;


            //HudText2
            offset = 1901;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[10].ToString();


            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[10] = dialogread;

            //HudText3
            offset = 1942;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[11].ToString();


            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }
            listBox2.Items[11] = dialogread;

            //HudText4
            offset = 1963;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[12].ToString();


            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[12] = dialogread;

            //HudText5
            offset = 1971;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[13].ToString();


            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[13] = dialogread;

            //HudText6
            offset = 1982;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[14].ToString();


            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[14] = dialogread;

            //HudText7
            offset = 1990;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[15].ToString();


            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[15] = dialogread;

            //HudText8
            offset = 2003;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[16].ToString();


            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[16] = dialogread;

            //HudText9
            offset = 2045;
            dialogread = ""; //Wipe out variable.
            br.BaseStream.Seek(offset, SeekOrigin.Begin);
            template = listBox1.Items[17].ToString();


            for (int i = 0; i < template.Length; i++)
            {
                MarioTable(br.ReadByte().ToString("X2"));
                dialogread += new_s;
            }

            listBox2.Items[17] = dialogread;



            // Closing the reader also closes the underlying stream, which releases the file for
            // the next open.
            br.Close();
        }


        private int new_i;
        private string new_s = "";
        /// <summary>
        /// Empty means no image has been chosen. The edit, save and reload handlers all check this
        /// before touching the file or the rows.
        /// </summary>
        private string filePath = "";

        /// <summary>
        /// Decodes one byte, given as its two-digit uppercase hex text from ToString("X2"), into
        /// new_s. The case labels must use that same uppercase form. The result lives in a field,
        /// so each caller must read new_s before the next call overwrites it.
        /// </summary>
        private void MarioTable(string s)
        {
           switch (s)
           {
               case "0A":
                   new_s = "A";
                   break;

               case "0B":
                   new_s = "B";
                   break;

               case "0C":
                   new_s = "C";
                   break;

               case "0D":
                   new_s = "D";
                   break;

               case "0E":
                   new_s = "E";
                   break;

               case "0F":
                   new_s = "F";
                   break;

               case "10":
                   new_s = "G";
                   break;

               case "11":
                   new_s = "H";
                   break;

               case "12":
                   new_s = "I";
                   break;

               case "13":
                   new_s = "J";
                   break;

               case "14":
                   new_s = "K";
                   break;

               case "15":
                   new_s = "L";
                   break;

               case "16":
                   new_s = "M";
                   break;

               case "17":
                   new_s = "N";
                   break;

               case "18":
                   new_s = "O";
                   break;

               case "19":
                   new_s = "P";
                   break;

               case "1A":
                   new_s = "Q";
                   break;

               case "1B":
                   new_s = "R";
                   break;

               case "1C":
                   new_s = "S";
                   break;

               case "1D":
                   new_s = "T";
                   break;

               case "1E":
                   new_s = "U";
                   break;

               case "1F":
                   new_s = "V";
                   break;

               case "20":
                   new_s = "W";
                   break;

               case "21":
                   new_s = "X";
                   break;

               case "22":
                   new_s = "Y";
                   break;

               case "23":
                   new_s = "Z";
                   break;

               case "24":
                   new_s = " ";
                   break;

               case "2B":
                   new_s = "!";
                   break;

               case "AF":
                   new_s = ".";
                   break;



               default:
                   // Bytes outside the table show as "$". ReverseTable has no '$' case, so saving
                   // writes such a byte back as 0x24, and only bytes in the table survive a load
                   // and save unchanged.
                   new_s = "$";
                   break;
           }
        }

        /// <summary>
        /// Inverse of MarioTable, leaving the code in new_i. Every value fits in a byte (the
        /// largest is 0xAF), so the (byte) cast at the call sites loses nothing.
        /// </summary>
        private void ReverseTable(char s)
        {
            switch (s)
            {
                case 'A':
                    new_i = 0x0A;
                    break;

                case 'B':
                    new_i = 0x0B;
                    break;

                case 'C':
                    new_i = 0x0C;
                    break;

                case 'D':
                    new_i = 0x0D;
                    break;

                case 'E':
                    new_i = 0x0E;
                    break;

                case 'F':
                    new_i = 0x0F;
                    break;

                case 'G':
                    new_i = 0x10;
                    break;

                case 'H':
                    new_i = 0x11;
                    break;

                case 'I':
                    new_i = 0x12;
                    break;

                case 'J':
                    new_i = 0x13;
                    break;

                case 'K':
                    new_i = 0x14;
                    break;

                case 'L':
                    new_i = 0x15;
                    break;

                case 'M':
                    new_i = 0x16;
                    break;

                case 'N':
                    new_i = 0x17;
                    break;

                case 'O':
                    new_i = 0x18;
                    break;

                case 'P':
                    new_i = 0x19;
                    break;

                case 'Q':
                    new_i = 0x1A;
                    break;

                case 'R':
                    new_i = 0x1B;
                    break;

                case 'S':
                    new_i = 0x1C;
                    break;

                case 'T':
                    new_i = 0x1D;
                    break;

                case 'U':
                    new_i = 0x1E;
                    break;

                case 'V':
                    new_i = 0x1F;
                    break;

                case 'W':
                    new_i = 0x20;
                    break;

                case 'X':
                    new_i = 0x21;
                    break;

                case 'Y':
                    new_i = 0x22;
                    break;

                case 'Z':
                    new_i = 0x23;
                    break;

                case ' ':
                    new_i = 0x24;
                    break;

                case '!':
                    new_i = 0x2B;
                    break;

                case '.':
                    new_i = 0xAF;
                    break;

                // Any character without a case, including the "$" placeholder, is written as 0x24,
                // the space code.
                default:
                    new_i = 0x24;
                    break;
            }
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Without a loaded image the rows hold placeholders, not text read from a file, so
            // there is nothing to edit against.
            if (filePath == "")
            {
                MessageBox.Show("Load a ROM first.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int index = listBox1.SelectedIndex;
            String original_text = listBox2.Items[index].ToString();
            bool end = false;

            string new_text;

            // This must match the separator row at index 8 of listBox2 exactly. That row has no
            // bytes behind it, so it is never edited, read or saved.
            if (original_text == "-----------------------------------")
            { 
                new_text = original_text;
                end = true;
            }
            else
            {
                new_text = Microsoft.VisualBasic.Interaction.InputBox("Original Text: " + original_text + "\nNote that the text HAS to be exactly the same size.\nUse spaces if it does not fit.", "Edit Text", original_text, 256, 256);
            }
            // Repeats until the text has exactly the stored length or comes back empty. Each pass
            // checks the latest answer once and may show one correction prompt.
            while (!end)
            {
                //If Cancel or window closed.
                if (new_text.Length == 0)
                { 
                    // Restoring the original ends the loop with the line unchanged.
                    new_text = original_text;
                    end = true;
                }
                // The length must equal the stored one because the save writes one byte per
                // character from a fixed offset. A longer line would overwrite the bytes after it.
                else if (new_text.Length > original_text.Length)
                {
                    // The count is how many characters to remove to reach the stored length. For
                    // example, 18 typed against 16 stored gives "delete 2".
                    MessageBox.Show("The text is too long! Please delete " + (new_text.Length - original_text.Length) + " characters.");
                    new_text = Microsoft.VisualBasic.Interaction.InputBox("Original Text: " + original_text + "\nNote that the text HAS to be exactly the same size.\nUse spaces if it does not fit.", "Edit Text", new_text, 256, 256);
                }
                else if (new_text.Length < original_text.Length)
                { 
                    // The unary minus turns the negative difference into the number of characters
                    // to add.
                    MessageBox.Show("The text is too short! Please add " + -(new_text.Length - original_text.Length) + " characters.");
                    new_text = Microsoft.VisualBasic.Interaction.InputBox("Original Text: " + original_text + "\nNote that the text HAS to be exactly the same size.\nUse spaces if it does not fit.", "Edit Text", new_text, 256, 256);
                }
                else if (new_text.Length == original_text.Length)
                {
                    end = true;
                }
            }

            // Upper-casing lets ReverseTable match letters, since it only has capital cases.
            // Lowercase input would otherwise be saved as spaces.
            listBox2.Items[index] = new_text.ToUpper();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // With nothing loaded there is no file to write, and the rows hold placeholders.
            if (filePath == "")
            {
                return;
            }

            FileStream fs;
            int offset = 3431;
            // FileMode.Open edits the file in place. Bytes outside the listed spans are left as
            // they are, and the file must already exist.
            fs = File.Open(filePath, FileMode.Open, FileAccess.Write);
            BinaryWriter bw = new BinaryWriter(fs);

            string dialogread;

            //Dialog
            offset = 3431;
            bw.Seek(offset, SeekOrigin.Begin);
            // Writes as many bytes as this listBox2 text has characters. The edit dialog keeps
            // that equal to the listBox1 length, and text loaded by PopulateLists has that length
            // by construction.
            dialogread = listBox2.Items[0].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //Dialog
            offset = 3451;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[1].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //Dialog
            offset = 3471;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[2].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //Dialog
            offset = 3496;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[3].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //Dialog
            offset = 3515;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[4].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //Dialog
            offset = 3538;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[5].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //Dialog
            offset = 3569;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[6].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //Dialog
            offset = 3586;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[7].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }


            //HudText
            offset = 1893;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[9].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //HudText
            offset = 1901;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[10].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //HudText
            offset = 1942;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[11].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //HudText
            offset = 1963;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[12].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //HudText
            offset = 1971;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[13].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //HudText
            offset = 1982;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[14].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //HudText
            offset = 1990;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[15].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //HudText
            offset = 2003;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[16].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }

            //HudText
            offset = 2045;
            bw.Seek(offset, SeekOrigin.Begin);
            dialogread = listBox2.Items[17].ToString();

            for (int i = 0; i < dialogread.Length; i++)
            {
                ReverseTable(dialogread[i]);
                bw.Write((byte)new_i);
            }


            // The writer must be closed before PopulateLists. File.Open without a FileShare
            // argument opens the file unshared, so the reread could not open it while this writer
            // still held it. Closing also flushes the bytes written above, so the reread sees
            // them.
            bw.Close();
            //Now clean up and repopulate the lists.
            PopulateLists();
        }

        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            MessageBox.Show("Please use the box on the left to edit this line.");
        }


        private void button5_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Made by Dev.\ndev@mail.example\n\nThanks to:\nTester One\nTester Two");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = "Select an SMB ROM.";
            openFileDialog1.Filter = "NES ROMs|*.nes";
            openFileDialog1.InitialDirectory = @"C:\";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            { 
                string previousPath = filePath;
                filePath = openFileDialog1.FileName;
                FileStream fs;
                // 12800 is 0x3200.
                int offset = 12800;
                fs = File.Open(filePath, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);

                //Get the value at the spot in offset
                br.BaseStream.Seek(offset, SeekOrigin.Begin);

                // ToString here gives the decimal form, so the signature byte is compared against
                // the text "214", not hex.
                string signature = br.ReadByte().ToString();
                if (signature == "214")
                {
                    // Closed before PopulateLists, which opens the same file again and cannot
                    // while this reader holds it unshared.
                    br.Close();
                    PopulateLists();
                }
                else
                     if (MessageBox.Show("File doesn't look like an SMB ROM. Load anyway?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        br.Close();
                        PopulateLists();
                    }
                    else
                    {
                        // No keeps the file loaded before the click, or none.
                        br.Close();
                        filePath = previousPath;
                    }
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            if (filePath != "")
            {
                PopulateLists();
            }
        }

    }
}
