/*
 * Tests the text editor form end to end by writing synthetic image files to the temp folder,
 * loading them through the form's buttons and file dialog, and checking the two lists, the text
 * boxes, the saved bytes and the message texts. A 50 ms timer started in setup watches the open
 * forms and answers each new dialog with the next queued step. Because of this, a test queues its
 * answers with Expect, Load or Edit before the action that opens the dialogs. Texts read from the
 * answered dialogs are collected for the tests to compare, and teardown fails the test if any
 * queued answer went unused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace MarioTextEdit.Tests
{
    /// <summary>
    /// Drives Form1 as a user would: buttons are clicked with PerformClick, rows are picked with
    /// SelectedIndex, and each modal dialog that opens is answered by the next queued step from a
    /// Windows Forms timer.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class Form1Tests
    {
        // Offsets of the listBox1 rows in the order they are listed; -1 is the separator row.
        static readonly int[] Offsets = { 3431, 3451, 3471, 3496, 3515, 3538, 3569, 3586, -1,
            1893, 1901, 1942, 1963, 1971, 1982, 1990, 2003, 2045 };
        /// <summary>
        /// Code maps a letter to 0x0A plus its index in this string, so A is 0x0A and Z is 0x23.
        /// </summary>
        const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        Form1 form;
        ListBox left, right;
        Timer timer;
        /// <summary>
        /// The dialog answered last; Answer skips it so a dialog still visible after its step ran
        /// is not answered again on a later tick.
        /// </summary>
        Form answered;
        /// <summary>
        /// Answers are used in queue order, one for each dialog that opens.
        /// </summary>
        readonly Queue<Action<Form>> steps = new Queue<Action<Form>>();
        /// <summary>
        /// Holds each dialog's msgbox_text value, plus notes for unexpected dialogs and missing
        /// buttons.
        /// </summary>
        readonly List<string> messages = new List<string>();
        /// <summary>
        /// Temp image paths made by MakeRom, deleted in teardown.
        /// </summary>
        readonly List<string> files = new List<string>();

        [SetUp]
        public void Open()
        {
            messages.Clear();
            files.Clear();
            form = new Form1();
            form.Show();
            left = Get<ListBox>("listBox1");
            right = Get<ListBox>("listBox2");
            // A modal dialog runs its own message loop, so ticks still fire while PerformClick or
            // a SelectedIndex change is blocked on it.
            timer = new Timer { Interval = 50 };
            timer.Tick += Answer;
            timer.Start();
        }

        [TearDown]
        public void Close()
        {
            // The timer goes first so Answer cannot run while the form is being torn down.
            timer.Dispose();
            form.Dispose();
            foreach (string file in files)
            {
                File.Delete(file);
            }
            // The count is taken and the queue cleared before asserting, because the assertion
            // throws and the fixture's shared queue must start empty for the next test.
            int missed = steps.Count;
            steps.Clear();
            Assert.AreEqual(0, missed, "dialogs that were expected did not open");
        }

        T Get<T>(string name) where T : Control
        {
            // Find searches nested controls too, and indexing the empty result throws if the name
            // is absent.
            return (T)form.Controls.Find(name, true)[0];
        }

        void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        void Answer(object sender, EventArgs e)
        {
            Form dialog = null;
            // If several forms qualify, the last one listed in OpenForms is taken.
            foreach (Form open in Application.OpenForms)
            {
                if (open != form && open != answered && open.Visible)
                {
                    dialog = open;
                }
            }
            if (dialog == null)
            {
                return;
            }
            answered = dialog;
            // Dialogs without a private msgbox_text field add nothing to messages.
            FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (text != null)
            {
                messages.Add((string)text.GetValue(dialog));
            }
            if (steps.Count > 0)
            {
                steps.Dequeue()(dialog);
            }
            else
            {
                // With no step queued, the dialog is still closed so the test does not hang, and
                // the note makes any message assertion fail.
                messages.Add("unexpected dialog: " + dialog.Text);
                dialog.Close();
            }
        }

        /// <summary>
        /// Walks the tree depth first, yielding each parent before its children.
        /// </summary>
        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                {
                    yield return inner;
                }
            }
        }

        static string FindText(Form dialog)
        {
            foreach (Control control in All(dialog))
            {
                if (control is TextBox)
                {
                    return control.Text;
                }
            }
            return null;
        }

        /// <summary>
        /// The step clicks the first button whose Text matches exactly; if none does, it closes the
        /// dialog and records the missing button.
        /// </summary>
        Action<Form> Press(string text)
        {
            return dialog =>
            {
                foreach (Control control in All(dialog))
                {
                    if (control is Button && control.Text == text)
                    {
                        ((Button)control).PerformClick();
                        return;
                    }
                }
                dialog.Close();
                messages.Add("no button " + text);
            };
        }

        static Action<Form> Type(string text)
        {
            return dialog =>
            {
                foreach (Control control in All(dialog))
                {
                    // Only editable combo boxes are filled, since a DropDownList combo ignores
                    // free text.
                    if (control is TextBox || (control is ComboBox && ((ComboBox)control).DropDownStyle != ComboBoxStyle.DropDownList))
                    {
                        control.Text = text;
                    }
                }
                ((Button)dialog.AcceptButton).PerformClick();
            };
        }

        static readonly Action<Form> Cancel = dialog => ((Button)dialog.CancelButton).PerformClick();

        void Expect(params Action<Form>[] answers)
        {
            // The file dialog shows the same form on every Load, so it is new again here.
            answered = null;
            foreach (Action<Form> answer in answers)
            {
                steps.Enqueue(answer);
            }
        }

        static byte Code(char c)
        {
            // For example, 'C' gives 0x0A + 2 = 0x0C, and a character outside Letters gives
            // IndexOf -1, so 0x09.
            return c == ' ' ? (byte)0x24 : c == '!' ? (byte)0x2B : c == '.' ? (byte)0xAF : (byte)(0x0A + Letters.IndexOf(c));
        }

        /// <summary>
        /// A 40976-byte image of 0xFF bytes with the signature at 0x3200 and each listBox1 line,
        /// reversed when asked, encoded at its offset.
        /// </summary>
        string MakeRom(byte signature, bool reversed)
        {
            byte[] rom = new byte[40976];
            for (int i = 0; i < rom.Length; i++)
            {
                rom[i] = 0xFF;
            }
            rom[0x3200] = signature;
            for (int row = 0; row < Offsets.Length; row++)
            {
                char[] line = left.Items[row].ToString().ToCharArray();
                if (reversed)
                {
                    Array.Reverse(line);
                }
                // The Offsets[row] >= 0 test skips the separator row, which has offset -1.
                for (int i = 0; Offsets[row] >= 0 && i < line.Length; i++)
                {
                    rom[Offsets[row] + i] = Code(line[i]);
                }
            }
            // A fresh GUID name keeps tests apart, and recording the path lets teardown delete it.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".nes");
            File.WriteAllBytes(path, rom);
            files.Add(path);
            return path;
        }

        string Load(string path, params Action<Form>[] answers)
        {
            // The first answer types the path into the file dialog opened by button1 and accepts
            // it; later answers go to the dialogs that follow.
            Expect(Type(path));
            Expect(answers);
            Click("button1");
            return path;
        }

        void Edit(int row, params Action<Form>[] answers)
        {
            Expect(answers);
            // Changing SelectedIndex opens the edit dialog at once, so the answers must be queued
            // first.
            left.SelectedIndex = row;
        }

        static string Reverse(string text)
        {
            char[] line = text.ToCharArray();
            Array.Reverse(line);
            return new string(line);
        }

        [Test]
        public void Start_ShowsListsButtonsAndViews()
        {
            // Eighteen rows, one for each entry in Offsets, including the separator.
            Assert.AreEqual(18, left.Items.Count);
            Assert.AreEqual(18, right.Items.Count);
            Assert.AreEqual("Load", Get<Button>("button1").Text);
            Assert.AreEqual("Save", Get<Button>("button2").Text);
            Assert.AreEqual("Reload", Get<Button>("button3").Text);
            Assert.IsNotNull(Get<Button>("button5").Image);
            Assert.IsTrue(Get<TextBox>("textBox1").Visible && Get<TextBox>("textBox2").Visible);
        }

        [Test]
        public void Load_FillsRightListAndRawViews()
        {
            Load(MakeRom(214, false));

            for (int row = 0; row < 18; row++)
            {
                // The image holds each left line at its offset, so loading must show the same
                // lines on the right.
                Assert.AreEqual(left.Items[row], right.Items[row]);
            }
            string dialog = Get<TextBox>("textBox1").Text, hud = Get<TextBox>("textBox2").Text;
            Assert.AreEqual(172, dialog.Length);
            StringAssert.StartsWith("THANK YOU MARIO!$$$$THANK YOU LUIGI!", dialog);
            StringAssert.EndsWith("TO SELECT A WORLD", dialog);
            Assert.AreEqual(157, hud.Length);
            StringAssert.StartsWith("MARIO", hud);
            StringAssert.EndsWith("LUIGI", hud);
            CollectionAssert.IsEmpty(messages);
        }

        [Test]
        public void LoadAnyway_No_KeepsEarlierRom()
        {
            string good = Load(MakeRom(214, false));
            string other = MakeRom(0, true);
            byte[] before = File.ReadAllBytes(other);
            // The reversed image has signature 0, so the form asks before loading; answering No
            // must leave the first file loaded.
            Load(other, Press("No"));
            Edit(0, Type("THANK YOU TOADS!"));
            Click("button2");

            CollectionAssert.AreEqual(before, File.ReadAllBytes(other));
            // Row 0 starts at 3431, so 3441 is index 10 of "THANK YOU TOADS!", which is 'T'; the
            // edit reached the first file, and the other file stayed unchanged.
            Assert.AreEqual(Code('T'), File.ReadAllBytes(good)[3441]);
            Assert.AreEqual("File doesn't look like an SMB ROM. Load anyway?", messages[0]);
        }

        [Test]
        public void LoadAnyway_Yes_LoadsFile()
        {
            Load(MakeRom(0, true), Press("Yes"));

            // Yes loads the reversed text as is, so the right rows read backwards.
            Assert.AreEqual(Reverse(left.Items[2].ToString()), right.Items[2]);
            Assert.AreEqual(Reverse(left.Items[17].ToString()), right.Items[17]);
        }

        [Test]
        public void WithoutRom_EditAsksForRom_SaveAndReloadDoNothing()
        {
            Edit(0, Press("OK"));
            Click("button2");
            Click("button3");

            // Only the edit attempt shows a message; Save and Reload stay silent without an image.
            CollectionAssert.AreEqual(new[] { "Load a ROM first." }, messages);
            Assert.AreEqual("ROM not loaded.", right.Items[0]);
        }

        [Test]
        public void Edit_WrongLengthsThenAccepted_UpperCases()
        {
            Load(MakeRom(214, false));
            string shown = null;
            // The edit box shows the 15-character line; 17 characters ask to delete 2, and 7 ask
            // to add 8.
            Edit(3, dialog => { shown = FindText(dialog); Type("ANOTHER CASTLE!!!")(dialog); },
                Press("OK"), Type("ANOTHER"), Press("OK"), Type("another castle?"));

            Assert.AreEqual("ANOTHER CASTLE!", shown);
            Assert.AreEqual(new[] { "The text is too long! Please delete 2 characters.",
                "The text is too short! Please add 8 characters." }, messages);
            // The lower-case 15-character text is accepted and shown in upper case.
            Assert.AreEqual("ANOTHER CASTLE?", right.Items[3]);
        }

        [Test]
        public void Edit_Cancel_LeavesLine()
        {
            Load(MakeRom(214, false));
            Edit(2, Cancel);
            // Twenty characters exceed the 19-character line by one; cancelling afterwards keeps
            // the old line.
            Edit(4, Type("YOUR QUEST IS OVER.."), Press("OK"), Cancel);

            Assert.AreEqual("BUT OUR PRINCESS IS IN", right.Items[2]);
            Assert.AreEqual("YOUR QUEST IS OVER.", right.Items[4]);
            Assert.AreEqual(new[] { "The text is too long! Please delete 1 characters." }, messages);
        }

        [Test]
        public void Edit_SeparatorRow_OpensNothing()
        {
            Load(MakeRom(214, false));
            // No answers are queued, so any dialog would add an "unexpected dialog" note and make
            // messages non-empty.
            Edit(8);

            Assert.AreEqual("-----------------------------------", right.Items[8]);
            CollectionAssert.IsEmpty(messages);
        }

        [Test]
        public void Save_WritesOnlyTheEditedLine()
        {
            string path = Load(MakeRom(214, false));
            byte[] before = File.ReadAllBytes(path);
            Edit(13, Type("TIME IS"));
            Click("button2");

            byte[] after = File.ReadAllBytes(path);
            // Row 13 starts at 1971, so index 5 and 6 of "TIME IS" land at 1976 and 1977; every
            // other byte must stay the same.
            for (int i = 0; i < before.Length; i++)
            {
                if (i < 1976 || i > 1977)
                {
                    Assert.AreEqual(before[i], after[i], "byte " + i);
                }
            }
            Assert.AreEqual(new byte[] { Code('I'), Code('S') }, new[] { after[1976], after[1977] });
            Assert.AreEqual("TIME IS", right.Items[13]);
        }

        [Test]
        public void Reload_DropsUnsavedEdits()
        {
            Load(MakeRom(214, false));
            // The edit is not saved, so Reload must bring back the text on file.
            Edit(9, Type("PEACH"));
            Click("button3");

            Assert.AreEqual("MARIO", right.Items[9]);
            CollectionAssert.IsEmpty(messages);
        }

        [Test]
        public void About_ShowsCredits()
        {
            Expect(Press("OK"));
            Click("button5");

            StringAssert.StartsWith("Made by Dev.", messages[0]);
        }

        [Test]
        public void RightList_PointsToLeftList()
        {
            Expect(Press("OK"));
            // Selecting a right-hand row only shows a pointer to the left list.
            right.SelectedIndex = 0;

            Assert.AreEqual(new[] { "Please use the box on the left to edit this line." }, messages);
        }

        [Test]
        public void ByteTable_RoundTripsAndFallsBackToDollar()
        {
            string path = MakeRom(214, false);
            byte[] rom = File.ReadAllBytes(path);
            // Bytes 0x0A to 0x24 cover the 26 letters and then the space code, so row 5 reads as
            // the alphabet plus a space.
            for (int i = 0; i < 27; i++)
            {
                rom[3538 + i] = (byte)(0x0A + i);
            }
            rom[3471] = 0x2B;
            rom[3472] = 0xAF;
            // 0x00 has no character in the table, and the test expects it to show as '$'.
            rom[3473] = 0x00;
            File.WriteAllBytes(path, rom);
            Load(path);
            Assert.AreEqual(Letters + " ", right.Items[5]);
            StringAssert.StartsWith("!.$", right.Items[2].ToString());
            Click("button2");

            byte[] saved = File.ReadAllBytes(path);
            // On save the '$' is written as 0x24, so only that byte differs from the patched
            // image.
            rom[3473] = 0x24;
            CollectionAssert.AreEqual(rom, saved);
        }
    }
}
