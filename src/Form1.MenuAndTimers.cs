/*
 * Menu handlers and timer ticks of the main form cover four jobs: resetting and animating the
 * simulated works, start-up checks, help windows and online updates. timerMoveMechanism_Tick
 * advances the work selected by NumberCurrentWork. For each mechanism it copies flag pairs out of
 * the WorkN in-value arrays, passes them by reference to the move methods, and writes them back
 * with FormationInput only when a move returns true. Three timers check the NameSubKey registry
 * subkey for the installed version and licence key, and compare a build stamp with today; each
 * timer switches itself off once its check passes. Each failing check either exits at once or
 * first stops all three timers and shows a message, and every such exit uses code 5. The update
 * path tests reachability, reads a version from the first line of a remote README, compares it
 * part by part with ProductVersion, and then either saves an installer or starts a downloaded
 * updater elevated and kills this process.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Diagnostics;
using Microsoft.Win32;
using SimObjectOPC.Properties;

namespace SimObjectOPC
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each call inverts TopMost on Task, so the same handler both pins the window above others
        /// and releases it.
        /// </summary>
        private void ButtonEnable_bFix(object sender, EventArgs e)
        {
            if (Task.TopMost)
                Task.TopMost = false;
            else
                Task.TopMost = true;
        }

        /// <summary>
        /// Builds the about dialog in code on every call; nothing is kept in fields, so the whole
        /// layout lives in the coordinates and sizes set below.
        /// </summary>
        private void ms61Author_Click(object sender, EventArgs e)
        {
            //Окно помощь - о программе
            Form HelpOld = new Form();
            HelpOld.Text = "О программе";
            HelpOld.Height = 370;
            HelpOld.Width = 320;
            HelpOld.MinimizeBox = false;
            HelpOld.MaximizeBox = false;
            HelpOld.FormBorderStyle = FormBorderStyle.Fixed3D;

            Label lab1 = new Label() { Text = "г. Магнитогорск.\nпреподаватель Петров П.П.", Location = new Point(10, 20), Font = new Font("Times New Roman", 16f, FontStyle.Bold, GraphicsUnit.Point, (byte)204), AutoSize = true, TextAlign = ContentAlignment.MiddleCenter };
            Label lab2 = new Label() { Text = "по вопросам программного обеспечения обращайтесь -- support@mail.example", Location = new Point(10, 195), Font = new Font("Times New Roman", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte)204), Size = new Size(280, 32), TextAlign = ContentAlignment.MiddleCenter };
            // LinkArea(10, 7) underlines only the seven characters from index 10, where the
            // channel name starts after a six-letter word, a space, a two-letter word and a space;
            // the RuTube and Dzen labels use the same start with lengths 6 and 4.
            LinkLabel lab3 = new LinkLabel() { Text = "ссылка на YouTube канал", Location = new Point(10, 226), Font = new Font("Times New Roman", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte)204), Size = new Size(280, 30), TextAlign = ContentAlignment.MiddleCenter, LinkArea = new LinkArea(10, 7) };
            LinkLabel lab4 = new LinkLabel() { Text = "ссылка на RuTube канал", Location = new Point(10, 248), Font = new Font("Times New Roman", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte)204), Size = new Size(280, 30), TextAlign = ContentAlignment.MiddleCenter, LinkArea = new LinkArea(10, 6) };
            LinkLabel lab5 = new LinkLabel() { Text = "ссылка на Дзен канал", Location = new Point(10, 270), Font = new Font("Times New Roman", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte)204), Size = new Size(280, 30), TextAlign = ContentAlignment.MiddleCenter, LinkArea = new LinkArea(10, 4) };
            string temp = "ссылка для скачивания акт.версии";
            // temp is kept in a variable so that the link area can span the whole text, whatever
            // its length.
            LinkLabel lab6 = new LinkLabel() { Text = temp, Location = new Point(10, 292), Font = new Font("Times New Roman", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte)204), Size = new Size(280, 30), TextAlign = ContentAlignment.MiddleCenter, LinkArea = new LinkArea(0, temp.Length) };

            Label lab7 = new Label() { Text = "   Программа предназначена для изучения основ программирования промышленных контроллеров, которые используют протокол связи OPC UA.\r\n2024 год", Location = new Point(2, 76), Font = new Font("Times New Roman", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte)204), Size = new Size(280, 120), TextAlign = ContentAlignment.MiddleCenter };
            HelpOld.Controls.Add(lab1);
            HelpOld.Controls.Add(lab7);
            HelpOld.Controls.Add(lab2);
            HelpOld.Controls.Add(lab3);
            HelpOld.Controls.Add(lab4);
            HelpOld.Controls.Add(lab5);
            HelpOld.Controls.Add(lab6);
            // The handlers hang on MouseClick rather than LinkClicked, so a click anywhere on the
            // label, not only on the underlined part, opens the page.
            lab3.MouseClick += new MouseEventHandler(LinkYouTube_MouseClick);
            lab4.MouseClick += new MouseEventHandler(linkRuTube_MouseClick);
            lab5.MouseClick += new MouseEventHandler(linkDzen_MouseClick);
            lab6.MouseClick += new MouseEventHandler(linkGitHub_MouseClick);
            // ShowDialog blocks until the user closes the window; only then does Dispose release
            // the form and its child labels.
            HelpOld.ShowDialog();
            HelpOld.Dispose();
        }

        /// <summary>
        /// Each link handler passes a fixed address straight to Process.Start, with no reachability
        /// test first, unlike ms63Video_Click.
        /// </summary>
        private void LinkYouTube_MouseClick(object sender, MouseEventArgs e)
        {
            Process.Start("https://www.youtube.com/@example-channel");
        }

        private void linkRuTube_MouseClick(object sender, MouseEventArgs e)
        {
            Process.Start("https://rutube.ru/channel/00000000/");
        }

        private void linkDzen_MouseClick(object sender, MouseEventArgs e)
        {
            Process.Start("https://dzen.ru/id/example-channel/");
        }

        private void linkGitHub_MouseClick(object sender, MouseEventArgs e)
        {
            Process.Start("https://github.com/example-author/SimulationObjectForProgPLC_WithOpcUA");
        }

        /// <summary>
        /// Resets the running simulation by replaying the menu handler that first set up the
        /// current work, which refills its inputs from the start. Works 8 and above have no setup
        /// to replay, and 0, 15 or any unlisted number do nothing.
        /// </summary>
        private void ms6Reset_Click(object sender, EventArgs e)
        {
            if (NumberCurrentWork > 0)
            {
                // Заполнение входных значений Panel Name = 'Входы в программу' (end)
                switch (NumberCurrentWork)
                {
                    case 1: ms41_Click(sender, e); break; // Работа1
                    case 2: ms42_Click(sender, e); break; // Работа2
                    case 3: ms43_Click(sender, e); break; // Работа3
                    case 4: ms44_Click(sender, e); break; // Работа4
                    case 5: ms45_Click(sender, e); break; // Работа5
                    case 6: ms46_Click(sender, e); break; // Работа6
                    case 7: ms47_Click(sender, e); break; // Работа7
                    case 8: break; // Работа8
                    case 9: break; // Работа9
                    case 10: break; // Работа10
                    case 11: break; // Работа11
                    case 12: break; // Работа12
                    case 13: break; // Работа13
                    case 14: break;//Работа14
                    case 16: break;//Работа16(Красный)
                    case 17: break;//Работа17(RGB)
                }
            }
        }

        /// <summary>
        /// Runs on every tick of the motion timer; the switch on NumberCurrentWork picks which
        /// work's mechanisms advance one step, and works without a case body here stay still.
        /// </summary>
        private void timerMoveMechanism_Tick(object sender, EventArgs e)
        {
            switch (NumberCurrentWork)
            {
                // Works 2 and 3 call the extend step and then the retract step on every tick.
                case 2: Work2.MoveExtPorshen(); Work2.MoveRetPorshen(); break;
                case 3: Work3.MoveExtPorshen(); Work3.MoveRetPorshen(); break;
                case 4: Work4.MoveWater(); break;
                case 5:
                    // Each of the three cylinders owns two in-value slots and one out-value slot:
                    // cylinder 1 uses slots 0 and 1 with output 0, cylinder 2 uses 2 and 3 with
                    // output 1, and cylinder 3 uses 4 and 5 with output 2. The pair is unboxed
                    // into locals because a ref bool can't point into an object array.
                    bool bfTemp = (bool)Work5InValue[0];
                    bool bfInterval = (bool)Work5InValue[1];
                    // The slots are written back, and FormationInput is called, only when the move
                    // returns true; the retract call below still receives the locals as the extend
                    // call left them.
                    if (Work5.MoveExtCyl(Work5.Porshen1, (bool)Work5OutValue[0], ref bfTemp, ref bfInterval))
                    {
                        Work5InValue[0] = bfTemp;
                        Work5InValue[1] = bfInterval;
                        // Only positions 1 and 2 are true in this pattern, matching this
                        // cylinder's slot pair; cylinders 2 and 3 use positions 3–4 and 5–6 in the
                        // same way.
                        Work5.FormationInput(true, true, false, false, false, false, false, false, false, false, false);
                    }
                    if (Work5.MoveRetCyl(Work5.Porshen1, (bool)Work5OutValue[0], ref bfTemp, ref bfInterval))
                    {
                        Work5InValue[0] = bfTemp;
                        Work5InValue[1] = bfInterval;
                        Work5.FormationInput(true, true, false, false, false, false, false, false, false, false, false);
                    }

                    // The locals are reloaded from cylinder 2's slots, so its state does not
                    // inherit cylinder 1's values.
                    bfTemp = (bool)Work5InValue[2];
                    bfInterval = (bool)Work5InValue[3];
                    if (Work5.MoveExtCyl(Work5.Porshen2, (bool)Work5OutValue[1], ref bfTemp, ref bfInterval))
                    {
                        Work5InValue[2] = bfTemp;
                        Work5InValue[3] = bfInterval;
                        Work5.FormationInput(false, false, true, true, false, false, false, false, false, false, false);
                    }
                    if (Work5.MoveRetCyl(Work5.Porshen2, (bool)Work5OutValue[1], ref bfTemp, ref bfInterval))
                    {
                        Work5InValue[2] = bfTemp;
                        Work5InValue[3] = bfInterval;
                        Work5.FormationInput(false, false, true, true, false, false, false, false, false, false, false);
                    }

                    bfTemp = (bool)Work5InValue[4];
                    bfInterval = (bool)Work5InValue[5];
                    if (Work5.MoveExtCyl(Work5.Porshen3, (bool)Work5OutValue[2], ref bfTemp, ref bfInterval))
                    {
                        Work5InValue[4] = bfTemp;
                        Work5InValue[5] = bfInterval;
                        Work5.FormationInput(false, false, false, false, true, true, false, false, false, false, false);
                    }
                    if (Work5.MoveRetCyl(Work5.Porshen3, (bool)Work5OutValue[2], ref bfTemp, ref bfInterval))
                    {
                        Work5InValue[4] = bfTemp;
                        Work5InValue[5] = bfInterval;
                        Work5.FormationInput(false, false, false, false, true, true, false, false, false, false, false);
                    }
                    break;
                case 6: //Работа6(перемещение поршня и перемещение штока)
                    // Each of the four Push and Up steps that returns true rebuilds the inputs
                    // with its own flag pattern. The Push extend and retract patterns differ only
                    // in the sixth flag, while the two Up patterns are identical.
                    if (Work6.MoveExtPorshenPush())
                        Work6.FormationInput(false, false, true, true, false, true, false, false, false);
                    if (Work6.MoveRetPorshenPush())
                        Work6.FormationInput(false, false, true, true, false, false, false, false, false);
                    if (Work6.MoveExtPorshenUp())
                        Work6.FormationInput(true, true, false, false, true, true, false, false, false);
                    if (Work6.MoveRetPorshenUp())
                        Work6.FormationInput(true, true, false, false, true, true, false, false, false);
                    break; // Работа6
                case 7: //Работа7(вытал.порщень и перекладыватели)
                    // The first three Work7 steps run unconditionally on every tick; only the
                    // MoveExtMotOts and MoveRetMotOts calls below go through the copy-in and
                    // write-back of flags.
                    Work7.MoveExtPorshen1();
                    Work7.MoveRetPorshen1();
                    Work7.MovePorshen2();
                    // TolkSkat1 uses in-value slots 5 and 6 and out-value slots 3 and 4; TolkSkat2
                    // further down uses in-value slots 7 and 8 and out-value slots 5 and 6,
                    // reusing these same locals.
                    bool bfIntervalWork7 = (bool)Work7InValue[5];
                    bool bfOtsek1Ext = (bool)Work7InValue[6];
                    // The extend call passes the Ext counter before the Rtr counter, plus the
                    // detail flag and three Move positions. The retract call below passes the same
                    // two counters in the opposite order, so keep that swap when reordering
                    // arguments.
                    if (Work7.MoveExtMotOts(Work7.TolkSkat1, (bool)Work7OutValue[3], (bool)Work7OutValue[4],
                        ref bfIntervalWork7, ref bfOtsek1Ext, ref Work7.CounterDelayBrokenMotOtsek1Ext, ref Work7.CounterDelayBrokenMotOtsek1Rtr,
                        ref Work7.Tolk1MoveDetal, Work7.Move2Down, Work7.Move2Right, Work7.Move2Stop))
                    {
                        Work7InValue[5] = bfIntervalWork7;
                        Work7InValue[6] = bfOtsek1Ext;
                        Work7.FormationInput(false, false, false, false, false, true, true, false, false, false, false, false, false);
                    }                       
                    if (Work7.MoveRetMotOts(Work7.TolkSkat1, (bool)Work7OutValue[3], (bool)Work7OutValue[4],
                        ref bfIntervalWork7, ref bfOtsek1Ext, ref Work7.CounterDelayBrokenMotOtsek1Rtr, ref Work7.CounterDelayBrokenMotOtsek1Ext))
                    {
                        Work7InValue[5] = bfIntervalWork7;
                        Work7InValue[6] = bfOtsek1Ext;
                        Work7.FormationInput(false, false, false, false, false, true, true, false, false, false, false, false, false);
                    }                      

                    bfIntervalWork7 = (bool)Work7InValue[7];
                    bfOtsek1Ext = (bool)Work7InValue[8];
                    if (Work7.MoveExtMotOts(Work7.TolkSkat2, (bool)Work7OutValue[5], (bool)Work7OutValue[6],
                        ref bfIntervalWork7, ref bfOtsek1Ext, ref Work7.CounterDelayBrokenMotOtsek2Ext, ref Work7.CounterDelayBrokenMotOtsek2Rtr,
                        ref Work7.Tolk2MoveDetal, Work7.Move3Down, Work7.Move3Right, Work7.Move3Stop))
                    {
                        Work7InValue[7] = bfIntervalWork7;
                        Work7InValue[8] = bfOtsek1Ext;
                        Work7.FormationInput(false, false, false, false, false, false, false, true, true, false, false, false, false);
                    }                       
                    if (Work7.MoveRetMotOts(Work7.TolkSkat2, (bool)Work7OutValue[5], (bool)Work7OutValue[6],
                        ref bfIntervalWork7, ref bfOtsek1Ext, ref Work7.CounterDelayBrokenMotOtsek2Rtr, ref Work7.CounterDelayBrokenMotOtsek2Ext))
                    {
                        Work7InValue[7] = bfIntervalWork7;
                        Work7InValue[8] = bfOtsek1Ext;
                        Work7.FormationInput(false, false, false, false, false, false, false, true, true, false, false, false, false);
                    }

                    // Called after every movement step of this tick has run.
                    Work7.AnalisAllDetal(Work7.Detal); // Отображение деталей 
                    break; // Работа7
                // The remaining works have no moving mechanism here; 9 and 14 are not listed at
                // all, and any unlisted number leaves the switch without effect.
                case 8: /* Работа8 */break;
                case 10: /* Работа10 */break;
                case 11: /* Работа11 */break;
                case 12: /* Работа12 */break;
                case 13: /* Работа13 */break;
                case 15: /* Работа15 */break;
                case 16://Работа16(Красный)
                    break;
                case 17://Работа17(RGB)
                    break;
            }            
        }

        /// <summary>
        /// Runs once: whether the check passes or fails, the timer ends up switched off.
        /// </summary>
        void timerTimeOneYear_Tick(object sender, EventArgs e)
        {
            // Today and the build stamp are each turned into one number, year times 365 plus month
            // times 12 plus day. One more year at the same month and day adds exactly 365, which
            // is not over the limit; one day beyond that gives 366 and ends the program.
            long dataToday = (long)DateTime.Today.Year * 365 + (long)DateTime.Today.Month * 12 + (long)DateTime.Today.Day;
            // Resources.time is split on dots, and its first three parts are read as year, month
            // and day in that order; a stamp with fewer parts or a non-numeric part throws here.
            string[] timeRes = Resources.time.Split('.');
            long dataRes = Convert.ToInt64(timeRes[0]) * 365 + Convert.ToInt64(timeRes[1]) * 12 + Convert.ToInt64(timeRes[2]);
            if ((dataToday - dataRes) > 365)
            {
                // All three start-up timers are stopped before the message box, because the box
                // keeps pumping messages and another tick could otherwise fire while it is open.
                timerCheckVer.Enabled = false;
                timerLicenceKey.Enabled = false;
                timerTimeOneYear.Enabled = false;
                MessageBox.Show("Выход из программы без запуска в связи с тем, что программа выпущена больше года назад");
                Environment.Exit(5);
            }
            else
                timerTimeOneYear.Enabled = false;
        }

        /// <summary>
        /// Builds the licence dialog at run time and keeps the form and text box in fields, because
        /// ButtonEnable_OK reads the text and closes the form from another handler.
        /// </summary>
        private void ms64LicenseKey_Click(object sender, EventArgs e)
        {
            InputLicenceKey = new Form();
            InputLicenceKey.Text = "Ввод лицензионного ключа";
            InputLicenceKey.Size = new Size(300, 114);
            InputLicenceKey.MinimizeBox = false;
            InputLicenceKey.MaximizeBox = false;
            InputLicenceKey.FormBorderStyle = FormBorderStyle.Fixed3D;
            tbLicenceKey = new TextBox() { Location = new Point(46, 6), Size = new Size(200, 40), TextAlign = HorizontalAlignment.Center, Font = new Font("Times New Roman", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)204), AutoSize = true };
            InputLicenceKey.Controls.Add(tbLicenceKey);
            Button bEnable = new Button() { Location = new Point(54, 38), Size = new Size(182, 30), Font = new Font("Times New Roman", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)204), Text = "Ввести" };
            InputLicenceKey.Controls.Add(bEnable);
            bEnable.MouseClick += new MouseEventHandler(ButtonEnable_OK);
            // Pressing Enter in the text box goes to the same handler as the button, so either
            // action stores the key.
            tbLicenceKey.KeyDown += new KeyEventHandler(tbLicenceKey_KeyDown);
            InputLicenceKey.KeyPreview = true;
            InputLicenceKey.ShowDialog();
        }
        private void tbLicenceKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                ButtonEnable_OK(sender, e);
        }
        /// <summary>
        /// Stores the typed key only when the install subkey already exists; without it, the timers
        /// are stopped and the program quits with code 5.
        /// </summary>
        private void ButtonEnable_OK(object sender, EventArgs e)
        {
            RegistryKey regkey = Registry.CurrentUser;
            if (regkey.OpenSubKey(NameSubKey) == null)
            {
                timerLicenceKey.Enabled = false;
                timerCheckVer.Enabled = false;
                timerTimeOneYear.Enabled = false;
                MessageBox.Show("Выход из программы без запуска в связи с тем, что программа не инсталлировалась");
                Environment.Exit(5);
            }
            else
            {
                // CreateSubKey opens the existing key with write access, which a plain OpenSubKey
                // call would not give.
                RegistryKey regtemp = regkey.CreateSubKey(NameSubKey);
                regtemp.SetValue("KeyLicence", tbLicenceKey.Text);
                regtemp.Close();
                // No comparison is made here; the stored text is checked against
                // Resources.LicenceKey in timerLicenceKey_Tick. Closing the form ends ShowDialog
                // in ms64LicenseKey_Click.
                InputLicenceKey.Close();
            }
        }

        /// <summary>
        /// Checks once that the stored KeyLicence value equals Resources.LicenceKey, and switches
        /// itself off on a match. A missing value and a wrong value end the same way: a message,
        /// then exit with code 5.
        /// </summary>
        private void timerLicenceKey_Tick(object sender, EventArgs e)
        {
            RegistryKey regkey = Registry.CurrentUser.OpenSubKey(NameSubKey);
            // This local string shadows the tbLicenceKey text box field, so the check never
            // touches the dialog.
            string tbLicenceKey = "???";
            if (regkey.GetValue("KeyLicence") == null)
            {
                // ErrClose is set the first time a check fails; any later failing entry exits at
                // once, without stopping the timers or showing another message.
                if (ErrClose)
                    Environment.Exit(5);
                ErrClose = true;
                timerLicenceKey.Enabled = false;
                timerCheckVer.Enabled = false;
                timerTimeOneYear.Enabled = false;
                MessageBox.Show("Не подтверждена лицензия (не ввели ключ)");
                Environment.Exit(5);
            }
            else
            {
                tbLicenceKey = regkey.GetValue("KeyLicence").ToString();
                if (tbLicenceKey != Resources.LicenceKey)
                {
                    if (ErrClose)
                        Environment.Exit(5);
                    ErrClose = true;
                    timerLicenceKey.Enabled = false;
                    timerCheckVer.Enabled = false;
                    timerTimeOneYear.Enabled = false;
                    MessageBox.Show("Не подтверждена лицензия (не ввели ключ или введен неверный)");
                    Environment.Exit(5);
                }
                else
                    timerLicenceKey.Enabled = false;
            }
        }

        /// <summary>
        /// Runs once at start. A missing subkey, a missing Ver value or a version mismatch each
        /// stop all three timers and exit with code 5; a match only turns this timer off.
        /// </summary>
        private void timerCheckVer_Tick(object sender, EventArgs e)
        {
            RegistryKey regkey = Registry.CurrentUser;
            if (regkey.OpenSubKey(NameSubKey) == null)
            {
                timerCheckVer.Enabled = false;
                timerLicenceKey.Enabled = false;
                timerTimeOneYear.Enabled = false;
                MessageBox.Show("Выход из программы без запуска в связи с тем, что программа не инсталлировалась");
                Environment.Exit(5);
            }
            else
            {
                // The subkey is opened here for reading values, since regkey has so far pointed at
                // the hive root.
                regkey = Registry.CurrentUser.OpenSubKey(NameSubKey);
                if (regkey.GetValue("Ver") == null)
                {
                    timerCheckVer.Enabled = false;
                    timerLicenceKey.Enabled = false;
                    timerTimeOneYear.Enabled = false;
                    MessageBox.Show("Выход из программы без запуска в связи с тем, что программа не инсталлировалась");
                    Environment.Exit(5);
                }
                else
                {
                    // Both halves of the condition reduce to one rule: the registry Ver,
                    // Application.ProductVersion and Resources.Ver must all be the same string.
                    // For example, 1.2 in all three passes, while a registry value of 1.1 with the
                    // other two at 1.2 fails.
                    if ((regkey.GetValue("Ver").ToString() == Resources.Ver && Application.ProductVersion == Resources.Ver) || (regkey.GetValue("Ver").ToString() == Application.ProductVersion && Application.ProductVersion == Resources.Ver))
                        timerCheckVer.Enabled = false;
                    else
                    {
                        timerCheckVer.Enabled = false;
                        timerLicenceKey.Enabled = false;
                        timerTimeOneYear.Enabled = false;
                        MessageBox.Show("Выход из программы без запуска в связи с тем, что версия не соответствует");
                        Environment.Exit(5);
                    }
                }
            }
        }

        /// <summary>
        /// The manual is looked up in Environment.CurrentDirectory, the process working directory,
        /// which can differ from the executable's folder when the program is started from
        /// elsewhere.
        /// </summary>
        private void ms62Instruction_Click(object sender, EventArgs e)
        {
            if (File.Exists(Environment.CurrentDirectory + "\\Практические работы по программированию контроллеров SIEMENS в среде TIA PORTAL или Simatic Manager с использованием симулятора объектов.pdf"))
            {
                Process.Start(Environment.CurrentDirectory + "\\Практические работы по программированию контроллеров SIEMENS в среде TIA PORTAL или Simatic Manager с использованием симулятора объектов.pdf");
                return;
            }
            else
            {
                MessageBox.Show("Файл инструкции отсутствует");
                return;
            }
        }

        /// <summary>
        /// Opens the video page only when CheckInternet reports the site reachable; UseShellExecute
        /// hands the address to the shell to open.
        /// </summary>
        private void ms63Video_Click(object sender, EventArgs e)
        {
            if (CheckInternet("www.youtube.com", "https://www.youtube.com"))
            {
                Process p = new Process();
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.FileName = "https://www.youtube.com/@example-channel";
                p.Start();
            }
            else
                MessageBox.Show("Видео инструкцию посмотреть не возможно, т.к. либо отсутствует соединение с Internet, либо заблокирован youtube");
        }

        /// <summary>
        /// Tests reachability in two tries. First it pings hostTcpClient with a 1000 ms timeout; if
        /// the reply is anything but Success, it sends an HTTP request to hostWebRequest, also
        /// limited to 1000 ms. True means the ping succeeded or the status description was exactly
        /// OK; any exception in either step yields false.
        /// </summary>
        private bool CheckInternet(string hostTcpClient, string hostWebRequest)
        {
            Ping ping = new Ping();
            try
            {
                PingReply pingReply = ping.Send(hostTcpClient, 1000);
                if (pingReply.Status == IPStatus.Success)
                    return true;
                else
                {
                    WebRequest request = WebRequest.Create(hostWebRequest);
                    request.Timeout = 1000;
                    try
                    {
                        // GetResponse throws a WebException for HTTP error statuses, so those end
                        // in the catch and return false instead of reaching the comparison.
                        System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                        if (response.StatusDescription == "OK")
                            return true;
                        else
                            return false;
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Compares the remote version with this build and then offers a download or reports the
        /// result. An unreachable site gets its own message; any exception while reading, parsing
        /// or downloading shows one generic message.
        /// </summary>
        private void ms65CheckUpdate_Click(object sender, EventArgs e)
        {
            if (CheckInternet("github.com", "https://github.com/example-author"))
            {
                string readmeUrl = "https://raw.githubusercontent.com/example-author/SimulationObjectForProgPLC_WithOpcUA/main/README.md";
                // These ServicePointManager settings apply to every later web request in the
                // process, not only this one; SecurityProtocol is limited to TLS 1.2.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.DefaultConnectionLimit = 9999;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                try
                {
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(readmeUrl);
                    req.Credentials = CredentialCache.DefaultCredentials;
                    WebResponse resp = req.GetResponse();
                    Stream Stream = resp.GetResponseStream();
                    var charList = new List<byte>();
                    bool startSaving = false;
                    // Reads only the first line, byte by byte. It stops at end of stream (-1) or
                    // at an ASCII line feed (10), drops spaces (32), and keeps bytes only after
                    // the first '=' (61), which itself is not kept. A first line such as Version =
                    // 1.2.3 therefore yields 1.2.3.
                    while (true)
                    {
                        int symbol = Stream.ReadByte();
                        if (symbol == -1 || symbol == 10)
                        {
                            break;
                        }
                        if (startSaving && symbol != 32)
                            charList.Add((byte)symbol);
                        if (symbol == 61)
                            startSaving = true;
                    }
                    byte[] bytes = charList.ToArray();
                    string buf_strReadme = System.Text.Encoding.ASCII.GetString(bytes);
                    VersionGetHubReadmeFile = buf_strReadme;
                    string[] testS = buf_strReadme.Split('.');
                    // Every dotted part must be an integer, or int.Parse throws and the catch
                    // reports the exception.
                    int[] testSint = Array.ConvertAll(testS, s => int.Parse(s));
                    string bufProd = this.ProductVersion;
                    string[] testWprd = bufProd.Split('.');
                    int[] testWprdint = Array.ConvertAll(testWprd, s => int.Parse(s));
                    // Parts are compared from left to right, and the first differing part decides.
                    // With GitHub at 1.3.0 and the product at 1.2.9, the second part has 3 greater
                    // than 2, so the update is offered. The loop runs over the GitHub parts and
                    // indexes the product parts with the same i; the up-to-date message appears
                    // only when all parts match, and only if EnManualCheckUpdate is set.
                    for (int i = 0; i < testSint.Length; i++)
                    {
                        // если версия на GitHub старше чем версия в программе, то предлагаем обновиться
                        if (testSint[i] > testWprdint[i])
                        {
                            DialogResult dlgR = MessageBox.Show("Найдена новая версия программы v" + buf_strReadme + ", хотите скачать её", "SimulationObjectPLC-OpcUA v" + bufProd, MessageBoxButtons.YesNo);
                            if (dlgR == DialogResult.Yes)
                            {
                                WebClient client = new WebClient();
                                if (UpdateOnTheFly) // При проверке обновления скачать все необходимое и запустить файл обновления
                                {
                                    // Both files go to the same %APPDATA% folder whose paths
                                    // download_Completed builds, so the two places must stay in
                                    // step.
                                    client.DownloadFile("https://raw.githubusercontent.com/example-author/SimulationObjectForProgPLC_WithOpcUA/main/ForAutoUpdate/SimulationObjectPLC-OpcUA.exe", Environment.ExpandEnvironmentVariables("%APPDATA%\\SimulationObjectPLC-OpcUA\\SimulationObjectPLC-OpcUA.exe"));
                                    client.DownloadFile("https://raw.githubusercontent.com/example-author/SimulationObjectForProgPLC_WithOpcUA/main/ForAutoUpdate/UpdateOnFly_OPC_UA.exe", Environment.ExpandEnvironmentVariables("%APPDATA%\\SimulationObjectPLC-OpcUA\\UpdateOnFly_OPC_UA.exe"));
                                    download_Completed(buf_strReadme);
                                }
                                else // Файл инсталляции скачать и показать сообщение о завершении загрузки файла
                                {
                                    // Запрашивать каталог для необходимо                                    
                                    FolderBrowserDialog fb = new FolderBrowserDialog();
                                    // Cancelling the folder dialog skips the download without any
                                    // message.
                                    if (fb.ShowDialog() == DialogResult.OK)
                                    {
                                        string path = fb.SelectedPath + "\\InstallSimulationObjectPLC-OpcUA.exe";
                                        client.DownloadFile("https://raw.githubusercontent.com/example-author/SimulationObjectForProgPLC_WithOpcUA/main/InstallSimulationObjectPLC-OpcUA.exe", path);
                                        MessageBox.Show("Загрузка файла инсталляции закончена");
                                    }
                                }
                            }
                            // The loop stops here whatever the answer, because the first differing
                            // part has already decided the result.
                            break;
                        }
                        if (testSint[i] < testWprdint[i])
                        {
                            MessageBox.Show("Вы пользуетесь версией программы, которая новее чем на GitHub - Вы НАВЕРНОЕ АВТАР или ХАХЕР -)))");
                            break;
                        }
                        if (i == testSint.Length - 1)
                        {
                            if (EnManualCheckUpdate)
                                MessageBox.Show("Вы пользуетесь последней версией программы");
                        }
                    }
                    Stream.Close();
                    resp.Close();
                }
                catch (System.Exception)
                {
                    MessageBox.Show("При проверке обновление возникло исключение");
                }
            }
            else
                MessageBox.Show("Скачивание обновления не возможно, т.к. либо отсутствует соединение с Internet, либо заблокирован github.com");
        }

        /// <summary>
        /// Hands over to the updater: it builds a space-separated argument list, asks for elevation
        /// with the runas verb, and then kills this process. Kill runs only after Process.Start has
        /// returned. If starting throws, for example when the elevation prompt is declined, the
        /// catch shows a message and the program keeps running.
        /// </summary>
        void download_Completed(string strReadme)
        {
            try
            {
                // The two paths are wrapped in quotes so that spaces inside them stay within one
                // argument; the other parts must contain no spaces, because a space is the only
                // separator.
                string Para = "SimulationObjectPLC-OpcUA " + "\"" + Application.StartupPath + "\"" + " ";// Путь для запуска основной программы после обновления
                Para += "\"" + Environment.ExpandEnvironmentVariables("%APPDATA%\\SimulationObjectPLC-OpcUA\\SimulationObjectPLC-OpcUA.exe") + "\"" + " ";// Путь, где располагается основной exe
                // Занесение в реестр новой версии данных версии и ссылка для удаления
                Para += strReadme + " ";// Версия, котора будет занесена в реестр (если установка выполнится успешно)
                Para += "Software\\SimulationObjectPLC-OpcUA ";// Путь к папке в реестре Windows
                Para += "SOFTWARE\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\SimulationObjectPLC-OpcUA ";// Путь для записи ключа установки
                Para += this.ProductVersion + " ";// Настоящая версия
                // On the path from ms65CheckUpdate_Click, VersionGetHubReadmeFile was set from the
                // same README line as strReadme, so both arguments carry the same version.
                Para += VersionGetHubReadmeFile + " ";// Версия обновления
                Para += "SimulationObjectPLC-OpcUA ";// Название основного приложения для устранения ошибок (в случае SimulationObjectPLC-OpcUA не обязателен)
                ProcessStartInfo proc = new ProcessStartInfo(Environment.ExpandEnvironmentVariables("%APPDATA%\\SimulationObjectPLC-OpcUA\\UpdateOnFly_OPC_UA.exe"));
                proc.Arguments = Para;
                proc.Verb = "runas";
                Process.Start(proc);
                // Kill ends the process immediately, so no form-closing events or normal shutdown
                // steps run.
                Process.GetCurrentProcess().Kill();
            }
            catch (System.Exception)
            {
                MessageBox.Show("При запуске файла UpdateOnFly_OPC_UA.exe возникло исключение");
            }
        }

        /// <summary>
        /// Releases the designer components container, if one exists, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
