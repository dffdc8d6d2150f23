/*
 * Drives the main window through its menus, settings controls and context menus and checks what it
 * shows and stores, reaching private fields, timers and handlers by reflection through the Reach
 * helpers. Tests that open the settings screen do so through SettingsTests.Settings, so their
 * context menus are disposed afterwards, and Reach.Windows closes the windows and message boxes
 * the form opens and returns their texts for the assertions. Two tests change process-wide state,
 * the APPDATA variable and a registry key of the current user, and restore it in a finally block;
 * the assembly runs its tests one at a time, so no other test sees the change.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SimObjectOPC.Tests
{
    public class MainWindowTests : SettingsTests
    {
        /// <summary>
        /// Must be the key that Form1 writes the licence to; otherwise OpenSubKey in the licence
        /// test gives null and reading the stored value fails.
        /// </summary>
        private const string RegistryKeyName = @"Software\SimulationObjectPLC-OpcUA";

        /// <summary>
        /// Returns the list after selecting the given row, so that the context-menu commands that
        /// follow act on that row.
        /// </summary>
        private static ListView Selected(Form1 form, string list, int row)
        {
            ListView view = form.Get<ListView>(list);
            Assert.NotEqual(IntPtr.Zero, view.Handle); // a hidden list selects only with its handle
            view.Items[row].Selected = true;
            return view;
        }

        /// <summary>
        /// A bare constructor is enough: the form registers itself as Program.f1 and builds its
        /// title and main menu, with seven top items and 17 entries under the fourth.
        /// </summary>
        [Fact]
        public void StartShowsTitleAndMenu()
        {
            Form1 form = new Form1();

            Assert.Same(form, Program.f1);
            Assert.Equal("Работы по программированию пром.контроллеров с интерфейсом Opc UA - 20240101 v2.7.1.1", form.Text);
            Assert.Equal(new[] { "Настройка", "OnLine", "OffLine", "Работы", "Задание", "?", "Сброс" },
                form.msMainMenu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(17, ((ToolStripMenuItem)form.msMainMenu.Items[3]).DropDownItems.Count);
        }

        /// <summary>
        /// APPDATA is pointed at a fresh temporary folder holding an empty updater file, so the
        /// test neither touches nor depends on the user's own folder; showing the form runs its
        /// loading, after which the file must be gone and the three timers running.
        /// </summary>
        [Fact]
        public void LoadRemovesUpdaterStartsChecksAndChecksUpdate()
        {
            string appData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string updater = Path.Combine(appData, "SimulationObjectPLC-OpcUA", "UpdateOnFly_OPC_UA.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(updater));
            File.WriteAllText(updater, "");
            string oldAppData = Environment.GetEnvironmentVariable("APPDATA");
            Environment.SetEnvironmentVariable("APPDATA", appData);
            try
            {
                using (Form1 form = Settings())
                {
                    form.chAutomaticUpdateOnBoot.Checked = true;
                    // Single fails unless exactly one window or message box appeared during Show;
                    // with automatic update on boot checked, it must be the update message.
                    string message = Reach.Windows(form.Show).Single();

                    Assert.False(File.Exists(updater));
                    Assert.True(form.Get<Timer>("timerCheckVer").Enabled && form.Get<Timer>("timerTimeOneYear").Enabled && form.Get<Timer>("timerLicenceKey").Enabled);
                    Assert.StartsWith("Скачивание обновления не возможно", message);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("APPDATA", oldAppData);
                Directory.Delete(appData, true);
            }
        }

        /// <summary>
        /// Controls are set as a user would set them, then the form's properties and timers are
        /// read back, so what is checked is the change handlers that copy the values across; index
        /// 4 of the read list gives 750 ms and index 1 of the mechanism list gives 50 ms, on
        /// property and timer alike.
        /// </summary>
        [Fact]
        public void SettingsSetConnectionTimersAndOptions()
        {
            Form1 form = Settings();
            form.Get<TextBox>("tbOpcUAServer").Text = "opc.tcp://localhost:4841";
            form.Get<TextBox>("tbRootNode").Text = "i=85";
            form.Get<ComboBox>("cbTimerReadData").SelectedIndex = 4;
            form.Get<ComboBox>("cbTimerMoveMechanism").SelectedIndex = 1;
            form.Get<CheckBox>("cbAsynReadData").Checked = true;
            form.chAutomaticUpdateOnBoot.Checked = true;
            form.chUpdateOnTheFly.Checked = true;

            Assert.Equal("opc.tcp://localhost:4841", form.ServerUrl);
            Assert.Equal("i=85", form.RootNode);
            Assert.Equal(750, form.IntervalReadDataPlc);
            Assert.Equal(750, form.Get<Timer>("timerReadPLC").Interval);
            Assert.Equal(50, form.IntervalMoveMehan);
            Assert.Equal(50, form.timerMoveMechanism.Interval);
            Assert.True(form.AsynReadData && form.UpdateOnTheFly && form.Get<bool>("AutomaticUpdateOnBoot"));
        }

        /// <summary>
        /// For each of the 13 exercises the number box must fill both lists with that exercise's
        /// name and type arrays in order, with the input header dark red; assigned addresses then
        /// show in the third column and turn the input header dark green.
        /// </summary>
        [Fact]
        public void TagListsShowEachExerciseAndColourTheHeaders()
        {
            Form1 form = Settings();
            NumericUpDown number = form.Get<NumericUpDown>("nmudNumberWork");
            ListView inputs = form.Get<ListView>("lvTagIn"), outputs = form.Get<ListView>("lvTagOut");
            for (int work = 1; work <= 13; work++)
            {
                number.Value = work;
                Assert.Equal(form.Get<string[]>("Work" + work + "InName"), inputs.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(form.Get<string[]>("Work" + work + "InType"), inputs.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                Assert.Equal(form.Get<string[]>("Work" + work + "OutName"), outputs.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(form.Get<string[]>("Work" + work + "OutType"), outputs.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                Assert.Equal(System.Drawing.Color.DarkRed, form.Get<Label>("lTagIn").BackColor);
            }

            // Set while exercise 13 is shown, so moving the number to 2 changes its value and
            // reloads the lists from the new array.
            form.Work2InAddress = new[] { "ns=2;s=I0_0", "ns=2;s=I0_1", "ns=2;s=I0_2" };
            number.Value = 2;
            Assert.Equal("ns=2;s=I0_1", inputs.Items[1].SubItems[2].Text);
            Assert.Equal(System.Drawing.Color.DarkGreen, form.Get<Label>("lTagIn").BackColor);
            Assert.Equal(System.Drawing.Color.DarkRed, form.lTagOut.BackColor);
        }

        /// <summary>
        /// The address array is fetched once and held by reference, so the later assertions on it
        /// see the form's edits only because the form changes that same array in place.
        /// </summary>
        [Fact]
        public void ContextMenusTypeCopyPasteAndClearAddresses()
        {
            Form1 form = Settings();
            foreach (string side in new[] { "In", "Out" })
            {
                string[] addresses = form.Get<string[]>("Work1" + side + "Address");
                ListView view = Selected(form, "lvTag" + side, 0);
                form.Get<ToolStripTextBox>("cmsTag" + side + "_tsiAddressManual").Text = "ns=2;s=" + side;
                Assert.Equal("ns=2;s=" + side, addresses[0]);

                // right-click on the row again, to copy its address: the menu opens with a blank text box
                view.FocusedItem = view.Items[0];
                view.Call("OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, view.Items[0].Bounds.X + 1, view.Items[0].Bounds.Y + 1, 0));
                form.Get<ContextMenuStrip>("cmsTag" + side).Close();
                Assert.Equal("", form.Get<ToolStripTextBox>("cmsTag" + side + "_tsiAddressManual").Text);
                form.Get<ToolStripMenuItem>("cmsTag" + side + "_tsiAddressInBuff").PerformClick();
                Assert.Equal("ns=2;s=" + side, Clipboard.GetText());

                Clipboard.SetText("ns=2;s=Pasted" + side);
                form.Get<ToolStripMenuItem>("cmsTag" + side + "_tsiAddressFromBuff").PerformClick();
                Assert.Equal("ns=2;s=Pasted" + side, addresses[0]);
                Assert.Equal("ns=2;s=Pasted" + side, form.Get<ListView>("lvTag" + side).Items[0].SubItems[2].Text);

                // Deleting leaves an empty string in the slot, not null.
                form.Get<ToolStripMenuItem>("cmsTag" + side + "_tsiAddressDel").PerformClick();
                Assert.Equal("", addresses[0]);
            }
        }

        /// <summary>
        /// Choosing the task twice must still leave a single window named Task; each CRLF line of
        /// its label must be narrower than the window less 30 pixels in the label's font, and each
        /// click of its one button flips TopMost.
        /// </summary>
        [Fact]
        public void TaskShowsTheExercisesTextOnceWrappedWithPin()
        {
            Form1 form = new Form1();
            form.Menu("ms41");
            form.Menu("ms4Task");
            form.Menu("ms4Task");

            Form task = Application.OpenForms.Cast<Form>().Single(f => f.Name == "Task");
            try
            {
                Assert.Equal("Задание для работы №1", task.Text);
                Label text = task.Controls.OfType<Label>().Single();
                string[] lines = text.Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
                Assert.StartsWith("     Постановка задачи", lines[0]);
                Assert.Contains(lines, line => line.StartsWith("2) Режим с запоминанием")); // after a '|'
                Assert.All(lines, line => Assert.True(TextRenderer.MeasureText(line, text.Font).Width < task.Width - 30, line));

                task.Controls.OfType<Button>().Single().Mouse("OnMouseClick");
                Assert.True(task.TopMost);
                task.Controls.OfType<Button>().Single().Mouse("OnMouseClick");
                Assert.False(task.TopMost);
            }
            finally
            {
                task.Dispose();
            }
        }

        /// <summary>
        /// Ten moves with output 0 set take the piston ten pixels left of LSPorshenRetMinus; Reset
        /// must then build a new Work2 with its piston back at that limit and swap the old piston
        /// out of the form's controls.
        /// </summary>
        [Fact]
        public void ResetRedrawsTheExerciseWithStartValues()
        {
            Form1 form = new Form1();
            form.Menu("ms42");
            Work2 before = form.Get<Work2>("Work2");
            form.Work2OutValue[0] = true;
            for (int i = 0; i < 10; i++)
                before.MoveExtPorshen();
            Assert.Equal(Work2.LSPorshenRetMinus - 10, before.Porshen.Location.X);

            form.Menu("ms6Reset");
            Work2 after = form.Get<Work2>("Work2");
            Assert.NotSame(before, after);
            Assert.Equal(Work2.LSPorshenRetMinus, after.Porshen.Location.X);
            Assert.Contains(after.Porshen, form.Controls.Cast<Control>());
            Assert.DoesNotContain(before.Porshen, form.Controls.Cast<Control>());
        }

        /// <summary>
        /// The About window is handed to the callback, which counts its four link labels and closes
        /// it; the other three menu items must each raise one message box, matched by its text.
        /// </summary>
        [Fact]
        public void AboutMenuShowsAuthorAndOfflineMessages()
        {
            Form1 form = new Form1();
            int links = 0;
            Assert.Equal(new[] { "О программе" }, Reach.Windows(() => form.Menu("ms61Author"), about =>
            {
                links = about.Controls.OfType<LinkLabel>().Count();
                about.Close();
            }));
            Assert.Equal(4, links);

            Assert.Equal(new[] { "Файл инструкции отсутствует" }, Reach.Windows(() => form.Menu("ms62Instruction")));
            Assert.StartsWith("Видео инструкцию посмотреть не возможно", Reach.Windows(() => form.Menu("ms63Video")).Single());
            Assert.StartsWith("Скачивание обновления не возможно", Reach.Windows(() => form.Menu("ms65CheckUpdate")).Single());
        }

        /// <summary>
        /// Keeps any current KeyLicence value and makes sure the key exists; the finally block
        /// restores the earlier state, deleting the key if it was absent, the value if only the
        /// value was absent, and otherwise writing the old value back.
        /// </summary>
        [Fact]
        public void LicenceKeyDialogStoresTheKey()
        {
            RegistryKey existing = Registry.CurrentUser.OpenSubKey(RegistryKeyName, true);
            object oldKey = existing?.GetValue("KeyLicence");
            Registry.CurrentUser.CreateSubKey(RegistryKeyName).Dispose();
            try
            {
                Form1 form = new Form1();
                Assert.Equal(new[] { "Ввод лицензионного ключа" }, Reach.Windows(() => form.Menu("ms64LicenseKey"), dialog =>
                {
                    // The key box is a field of Form1, so it is reached through form rather than
                    // through the dialog; pressing Return in it must store the text under
                    // KeyLicence.
                    TextBox key = form.Get<TextBox>("tbLicenceKey");
                    key.Text = "TEST-KEY";
                    key.Call("OnKeyDown", new KeyEventArgs(Keys.Return));
                }));
                using (RegistryKey stored = Registry.CurrentUser.OpenSubKey(RegistryKeyName))
                    Assert.Equal("TEST-KEY", stored.GetValue("KeyLicence"));
            }
            finally
            {
                if (existing == null)
                    Registry.CurrentUser.DeleteSubKeyTree(RegistryKeyName);
                else if (oldKey == null)
                    existing.DeleteValue("KeyLicence");
                else
                    existing.SetValue("KeyLicence", oldKey);
            }
        }
    }
}
