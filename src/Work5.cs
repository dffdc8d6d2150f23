/*
 * Draws and runs a simulation panel with three pneumatic cylinders on the shared main form. Each
 * cylinder has a retract limit switch, an extend limit switch, a piston and a valve, and the panel
 * also has start, stop, mode, step, speed and cycle-count controls. Operator actions write into
 * MainForm.Work5InValue at fixed slots, then call FormationInput with only that slot's flag set;
 * FormationInput sends the address/value pairs through MainForm.SaveData and refreshes the
 * matching picture. SwitchDataPLC copies PLC outputs into Work5OutValue and repaints the valves
 * and cycle counter. MoveExtCyl and MoveRetCyl step a piston one pixel per call and report
 * limit-switch flag changes. Drawing must run before any other member, because every handler and
 * update touches controls it creates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SimObjectOPC
{
    /// <summary>
    /// Keeps a reference to every control it places on MainForm so handlers and later calls can
    /// update them. Addresses, values, types, the movement timer and the data exchange all live on
    /// MainForm. Input slots are 0–5 for the limit switches (retract then extend, cylinders 1 to
    /// 3), 6 start, 7 stop, 8 mode, 9 step and 10 the cycle count.
    /// </summary>
    internal class Work5
    {
        #region описание переменных объекта работа 5
        public Label lName;
        /// <summary>
        /// Retract switch pictures start as LS_On and extend switch pictures as LS_Off, matching
        /// the true/false pairs InitLW stores for slots 0–5. Pistons start at the retracted X of
        /// 152.
        /// </summary>
        public PictureBox LSRetractCylindr1, LSExtendCylindr1, Cylindr1, Porshen1, Raspredelitel1, LSRetractCylindr2, LSExtendCylindr2, Cylindr2, Porshen2, Raspredelitel2, LSRetractCylindr3, LSExtendCylindr3, Cylindr3, Porshen3, Raspredelitel3;
        /// <summary>
        /// Address captions are fixed text drawn next to each switch and valve; they are not read
        /// from Work5InAddress or Work5OutAddress.
        /// </summary>
        public Label lAdrLSRetract1, lAdrLSExtend1, lAdrRaspredelitel1, lAdrLSRetract2, lAdrLSExtend2, lAdrRaspredelitel2, lAdrLSRetract3, lAdrLSExtend3, lAdrRaspredelitel3;
        public PictureBox ButtonStart, ButtonStop, SwitchMan, SwitchAuto;
        public Label lAdrButtonStart, lAdrButtonStop, l1Switch, l2Switch;
        public Button ButtonStep;
        public Label lAdrButtonStep;
        public Button btSpeedPlus, btSpeedMinus;
        public ComboBox cbTaskCycle;

        public Label lTaskCycle, lCurrentCycle;
        public Label CurrentCycle;

        /// <summary>
        /// Piston X runs from 51 (fully extended) to 152 (fully retracted), so extending moves the
        /// piston left. With the 16-pixel dead band, the retract switch releases once X reaches 136
        /// while extending, and the extend switch releases once X reaches 67 while retracting.
        /// </summary>
        public const int LSPorshenRetMinus = 152;    // координата датчика конечного положения поршня, когда поршень находится в положении "втянут"
        public const int LSPorshenExtPlus = 51;      // координата датчика конечного положения поршня, когда поршень находится в положении "выдвинут"
        public const int HystLSPorshen = 16;         // кол-во пикселей "нечувствительности" датчиков поршня
        #endregion

        /// <summary>
        /// Shared main form supplying the Work5 address, value and type arrays, the movement timer,
        /// SaveData and StopOnline.
        /// </summary>
        Form1 MainForm;
        public Work5(Form1 Form)
        {
            MainForm = Form;
        }
        /// <summary>
        /// Rebuilds the whole panel. It checks the configured addresses, creates and positions
        /// every control, adds them to the form, subscribes handlers, disables the operator
        /// controls and resets the input values in memory without sending them.
        /// </summary>
        public void Drawing()
        {
            // Online exchange is stopped and the work number set before any control is created or
            // the form resized.
            MainForm.StopOnline();
            MainForm.NumberCurrentWork = 5;
            MainForm.Size = new Size(720, 569);

            // Both flags stay false if an array is empty, because the loop that would set them
            // never runs.
            bool isInAddressFilled = false;
            bool isOutAddressFilled = false;

            // isInAddressFilled becomes true only if every input address is non-empty. The first
            // empty entry breaks out before the last index is reached. With an array of 11 entries,
            // the flag is set only when index 10 is checked and is non-empty.
            for (int i = 0; i < MainForm.Work5InAddress.Length; i++)
            {
                if (!(MainForm.Work5InAddress[i].Length > 0)) break;
                if (i == MainForm.Work5InAddress.Length - 1) isInAddressFilled = true;
            }
            for (int i = 0; i < MainForm.Work5OutAddress.Length; i++)
            {
                if (!(MainForm.Work5OutAddress[i].Length > 0)) break;
                if (i == MainForm.Work5OutAddress.Length - 1) isOutAddressFilled = true;
            }

            #region рисуем
            lName = new Label()
            {
                Text = "Работа №5. Три цилиндра.",
                Location = new Point(220, 46),
                Font = new Font("Times New Roman", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                TextAlign = ContentAlignment.MiddleCenter,
                AutoSize = true
            };
            // The title is green only when both address sets are complete and dark red otherwise;
            // both operands are already computed bools, so the non-short-circuit & gives the same
            // result as &&.
            if (isInAddressFilled & isOutAddressFilled)
            {
                lName.ForeColor = Color.DarkGreen;
            }
            else
            {
                lName.ForeColor = Color.DarkRed;
            }
            // Each cylinder row repeats the same layout shifted down by 126 pixels: switches at Y
            // 86/212/338, cylinders at 118/244/370, pistons at 124/250/376 and valves at
            // 145/271/397.
            LSRetractCylindr1 = new PictureBox()
            {
                Image = Properties.Resources.LS_On,
                Location = new Point(150, 86),
                Size = new Size(20, 32),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrLSRetract1 = new Label()
            {
                Text = "I 0.0",
                Location = new Point(145, 70),
                Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            LSExtendCylindr1 = new PictureBox()
            {
                Image = Properties.Resources.LS_Off,
                Location = new Point(50, 86),
                Size = new Size(20, 32),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrLSExtend1 = new Label()
            {
                Text = "I 0.1",
                Location = new Point(47, 70),
                Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            Cylindr1 = new PictureBox()
            {
                Image = Properties.Resources.Cylindr,
                Location = new Point(174, 118),
                Size = new Size(120, 34),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            // The piston starts at LSPorshenRetMinus, the same X that MoveRetCyl stops at. The
            // retracted switch image above and InitLW's slot 0 value of true therefore agree from
            // the start.
            Porshen1 = new PictureBox()
            {
                Image = Properties.Resources.Porshen2,
                Location = new Point(LSPorshenRetMinus, 124),
                Size = new Size(128, 24),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            // Valve pictures start in the off image; SwitchDataPLC later swaps them according to
            // output slots 0, 1 and 2.
            Raspredelitel1 = new PictureBox()
            {
                Image = Properties.Resources.RaspredelitelOff,
                Location = new Point(176, 145),
                Size = new Size(140, 60),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrRaspredelitel1 = new Label()
            {
                Text = "Q 0.0",
                Location = new Point(322, 167),
                Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            LSRetractCylindr2 = new PictureBox()
            {
                Image = Properties.Resources.LS_On,
                Location = new Point(150, 212),
                Size = new Size(20, 32),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrLSRetract2 = new Label()
            {
                Text = "I 0.2",
                Location = new Point(145, 196),
                Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            LSExtendCylindr2 = new PictureBox
            {
                Image = Properties.Resources.LS_Off,
                Location = new Point(50, 212),
                Size = new Size(20, 32),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrLSExtend2 = new Label
            {
                Text = "I 0.3",
                Location = new Point(47, 196),
                Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            Cylindr2 = new PictureBox()
            {
                Image = Properties.Resources.Cylindr,
                Location = new Point(174, 244),
                Size = new Size(120, 34),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            Porshen2 = new PictureBox()
            {
                Image = Properties.Resources.Porshen2,
                Location = new Point(LSPorshenRetMinus, 250),
                Size = new Size(128, 24),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            Raspredelitel2 = new PictureBox()
            {
                Image = Properties.Resources.RaspredelitelOff,
                Location = new Point(176, 271),
                Size = new Size(140, 60),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrRaspredelitel2 = new Label()
            {
                Text = "Q 0.1",
                Location = new Point(322, 293),
                Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            LSRetractCylindr3 = new PictureBox()
            {
                Image = Properties.Resources.LS_On,
                Location = new Point(150, 338),
                Size = new Size(20, 32),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrLSRetract3 = new Label()
            {
                Text = "I 0.4",
                Location = new Point(145, 322),
                Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            LSExtendCylindr3 = new PictureBox()
            {
                Image = Properties.Resources.LS_Off,
                Location = new Point(50, 338),
                Size = new Size(20, 32),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrLSExtend3 = new Label()
            {
                Text = "I 0.5",
                Location = new Point(47, 322),
                Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            Cylindr3 = new PictureBox()
            {
                Image = Properties.Resources.Cylindr,
                Location = new Point(174, 370),
                Size = new Size(120, 34),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            Porshen3 = new PictureBox()
            {
                Image = Properties.Resources.Porshen2,
                Location = new Point(LSPorshenRetMinus, 376),
                Size = new Size(128, 24),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            Raspredelitel3 = new PictureBox()
            {
                Image = Properties.Resources.RaspredelitelOff,
                Location = new Point(176, 397),
                Size = new Size(140, 60),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrRaspredelitel3 = new Label()
            {
                Text = "Q 0.2",
                Location = new Point(322, 419),
                Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };

            // Start, stop, mode and step controls are created disabled, and DisableButton disables
            // them again below. EnableButton is the only member here that turns them on.
            ButtonStart = new PictureBox()
            {
                Image = Properties.Resources.btn_g_u_color,
                Location = new Point(430, 124),
                Size = new Size(70, 70),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Enabled = false
            };
            lAdrButtonStart = new Label()
            {
                Text = "Старт (I 0.6)",
                Location = new Point(417, 100),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            // The stop button is drawn in its released image, btn_r_u. FormationInput shows that
            // image when slot 7 is true, which is the value InitLW gives it.
            ButtonStop = new PictureBox()
            {
                Image = Properties.Resources.btn_r_u,
                Location = new Point(560, 124),
                Size = new Size(70, 70),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Enabled = false
            };
            lAdrButtonStop = new Label()
            {
                Text = "Стоп (I 0.7)",
                Location = new Point(550, 100),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };

            // The two switch pictures sit at different positions and only one is visible at a
            // time. FormationInput shows SwitchAuto when slot 8 is true and SwitchMan when it is
            // false, so the initial manual state matches slot 8 being false.
            SwitchMan = new PictureBox()
            {
                Image = Properties.Resources.Switch2,
                Location = new Point(416, 260),
                Size = new Size(100, 100),
                SizeMode = PictureBoxSizeMode.Zoom,
                Enabled = false,
                Visible = true
            };
            SwitchAuto = new PictureBox()
            {
                Image = Properties.Resources.Switch1,
                Location = new Point(416, 302),
                Size = new Size(100, 100),
                SizeMode = PictureBoxSizeMode.Zoom,
                Enabled = false,
                Visible = false
            };
            l1Switch = new Label()
            {
                Text = "Режим ручной",
                Location = new Point(414, 240),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)(204)),
                AutoSize = true
            };
            l2Switch = new Label()
            {
                Text = "Режим автоматический (I1.0)",
                Location = new Point(366, 400),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)(204)),
                AutoSize = true
            };

            // The step button gives feedback through its back colour, green while slot 9 is true,
            // rather than through an image.
            ButtonStep = new Button()
            {
                Location = new Point(566, 286),
                Text = "Следующий\r\nшаг",
                Size = new Size(84, 46),
                Enabled = false
            };
            lAdrButtonStep = new Label()
            {
                Text = "I 1.1",
                Location = new Point(588, 266),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)(204)),
                AutoSize = true
            };

            // The speed buttons are created enabled and are not in the EnableButton/DisableButton
            // lists. They stay usable whether or not the operator controls are active.
            btSpeedPlus = new Button()
            {
                Location = new Point(600, 364),
                Text = "увеличить скорость",
                Size = new Size(74, 40),
                Enabled = true,
                BackColor = Color.White
            };
            btSpeedMinus = new Button()
            {
                Location = new Point(600, 408),
                Text = "уменьшить скорость",
                Size = new Size(74, 40),
                Enabled = true,
                BackColor = Color.White
            };

            // Items are the strings "0" to "10" in order, so SelectedIndex equals the displayed
            // number and is sent as the cycle count.
            cbTaskCycle = new ComboBox()
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                FormattingEnabled = true,
                Text = "0",
                Location = new Point(522, 460),
                Size = new Size(80, 25),
            };
            cbTaskCycle.Items.AddRange(new object[] {
                "0",
                "1",
                "2",
                "3",
                "4",
                "5",
                "6",
                "7",
                "8",
                "9",
                "10"
            });
            // This selection is made before SelectedIndexChanged is subscribed further down, so it
            // does not send anything. Index 1 matches the (short)1 that InitLW stores in slot 10.
            cbTaskCycle.SelectedIndex = 1; // 1 - значение, которое выбрано при отрисовке
            lTaskCycle = new Label()
            {
                Text = "Задание циклов в автомате:",
                Location = new Point(340, 462),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };

            // Shows output slot 3 as text; SwitchDataPLC overwrites it on each update.
            CurrentCycle = new Label()
            {
                Text = "0",
                Location = new Point(522, 490),
                Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                Width = 80,
                Height = 20,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                BackColor = System.Drawing.Color.White,
                BorderStyle = BorderStyle.Fixed3D
            };
            lCurrentCycle = new Label()
            {
                Text = "Текущее количество циклов в автомате:",
                Location = new Point(262, 492),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };

            // WinForms puts controls added earlier higher in the z-order. Each cylinder picture is
            // therefore drawn over the overlapping part of its piston, and each piston over its
            // valve; reordering these lines changes which overlapping image is visible.
            MainForm.Controls.Add(lName);
            MainForm.Controls.Add(LSRetractCylindr1);
            MainForm.Controls.Add(lAdrLSRetract1);
            MainForm.Controls.Add(LSExtendCylindr1);
            MainForm.Controls.Add(lAdrLSExtend1);
            MainForm.Controls.Add(Cylindr1);
            MainForm.Controls.Add(Porshen1);
            MainForm.Controls.Add(Raspredelitel1);
            MainForm.Controls.Add(lAdrRaspredelitel1);
            MainForm.Controls.Add(LSRetractCylindr2);
            MainForm.Controls.Add(lAdrLSRetract2);
            MainForm.Controls.Add(LSExtendCylindr2);
            MainForm.Controls.Add(lAdrLSExtend2);
            MainForm.Controls.Add(Cylindr2);
            MainForm.Controls.Add(Porshen2);
            MainForm.Controls.Add(Raspredelitel2);
            MainForm.Controls.Add(lAdrRaspredelitel2);
            MainForm.Controls.Add(LSRetractCylindr3);
            MainForm.Controls.Add(lAdrLSRetract3);
            MainForm.Controls.Add(LSExtendCylindr3);
            MainForm.Controls.Add(lAdrLSExtend3);
            MainForm.Controls.Add(Cylindr3);
            MainForm.Controls.Add(Porshen3);
            MainForm.Controls.Add(Raspredelitel3);
            MainForm.Controls.Add(lAdrRaspredelitel3);
            MainForm.Controls.Add(ButtonStart);
            MainForm.Controls.Add(lAdrButtonStart);
            MainForm.Controls.Add(ButtonStop);
            MainForm.Controls.Add(lAdrButtonStop);
            MainForm.Controls.Add(SwitchMan);
            MainForm.Controls.Add(SwitchAuto);
            MainForm.Controls.Add(l1Switch);
            MainForm.Controls.Add(l2Switch);
            MainForm.Controls.Add(ButtonStep);
            MainForm.Controls.Add(lAdrButtonStep);
            MainForm.Controls.Add(btSpeedPlus);
            MainForm.Controls.Add(btSpeedMinus);
            MainForm.Controls.Add(cbTaskCycle);
            MainForm.Controls.Add(lTaskCycle);
            MainForm.Controls.Add(CurrentCycle);
            MainForm.Controls.Add(lCurrentCycle);

            // The form does not see key events before its child controls while this work is shown.
            MainForm.KeyPreview = false;
            #endregion

            #region задание событий для работы 5
            // Start, stop and step use separate down and up handlers, so each behaves as a
            // momentary input for as long as the mouse is held.
            ButtonStart.MouseDown += ButtonStart_MouseDown;
            ButtonStart.MouseUp += ButtonStart_MouseUp;
            ButtonStop.MouseDown += ButtonStop_MouseDown;
            ButtonStop.MouseUp += ButtonStop_MouseUp;
            ButtonStep.MouseDown += ButtonStep_MouseDown;
            ButtonStep.MouseUp += ButtonStep_MouseUp;
            SwitchMan.MouseClick += SwitchClick;
            SwitchAuto.MouseClick += SwitchClick;
            btSpeedPlus.MouseClick += btSpeedPlus_MouseClick;
            btSpeedMinus.MouseClick += btSpeedMinus_MouseClick;
            ButtonStart.MouseEnter += ButtonStartMouseEnter;
            ButtonStop.MouseEnter += ButtonStopMouseEnter;
            SwitchMan.MouseEnter += SwitchManMouseEnter;
            SwitchAuto.MouseEnter += SwitchAutoMouseEnter;
            ButtonStep.MouseEnter += ButtonStepMouseEnter;
            btSpeedPlus.MouseEnter += btSpeedPlusMouseEnter;
            btSpeedMinus.MouseEnter += btSpeedMinusMouseEnter;
            cbTaskCycle.SelectedIndexChanged += cbTaskCycle_SelectedIndexChanged;
            // InitLW(false) only resets Work5InValue in memory; nothing is sent and no picture is
            // refreshed. The pictures already match because their initial images were chosen to
            // agree with those values.
            DisableButton();
            InitLW(false);


            #endregion
        }

        #region события работа 5
        private void ButtonStartMouseEnter(object sender, EventArgs e)
        {
            ButtonStart.Cursor = Cursors.Hand;
        }
        private void ButtonStopMouseEnter(object sender, EventArgs e)
        {
            ButtonStop.Cursor = Cursors.Hand;
        }
        private void SwitchManMouseEnter(object sender, EventArgs e)
        {
            SwitchMan.Cursor = Cursors.Hand;
        }
        private void SwitchAutoMouseEnter(object sender, EventArgs e)
        {
            SwitchAuto.Cursor = Cursors.Hand;
        }
        private void ButtonStepMouseEnter(object sender, EventArgs e)
        {
            ButtonStep.Cursor = Cursors.Hand;
        }
        private void btSpeedPlusMouseEnter(object sender, EventArgs e)
        {
            btSpeedPlus.Cursor = Cursors.Hand;
        }
        private void btSpeedMinusMouseEnter(object sender, EventArgs e)
        {
            btSpeedMinus.Cursor = Cursors.Hand;
        }
        /// <summary>
        /// Start is active-high: slot 6 is true only while the mouse is held down. Both press and
        /// release send only slot 6.
        /// </summary>
        private void ButtonStart_MouseDown(object sender, MouseEventArgs e)
        {
            MainForm.Work5InValue[6] = true;
            FormationInput(false, false, false, false, false, false, true, false, false, false, false);
        }
        private void ButtonStart_MouseUp(object sender, MouseEventArgs e)
        {
            MainForm.Work5InValue[6] = false;
            FormationInput(false, false, false, false, false, false, true, false, false, false, false);
        }
        /// <summary>
        /// Stop is inverted: slot 7 is false while pressed and true when released, which matches
        /// the released value of true set by InitLW.
        /// </summary>
        private void ButtonStop_MouseDown(object sender, MouseEventArgs e)
        {
            MainForm.Work5InValue[7] = false;
            FormationInput(false, false, false, false, false, false, false, true, false, false, false);
        }
        private void ButtonStop_MouseUp(object sender, MouseEventArgs e)
        {
            MainForm.Work5InValue[7] = true;
            FormationInput(false, false, false, false, false, false, false, true, false, false, false);
        }
        /// <summary>
        /// Step is active-high on slot 9, sent on press and again on release.
        /// </summary>
        private void ButtonStep_MouseDown(object sender, MouseEventArgs e)
        {
            MainForm.Work5InValue[9] = true;
            FormationInput(false, false, false, false, false, false, false, false, false, true, false);
        }
        private void ButtonStep_MouseUp(object sender, MouseEventArgs e)
        {
            MainForm.Work5InValue[9] = false;
            FormationInput(false, false, false, false, false, false, false, false, false, true, false);
        }
        /// <summary>
        /// Both switch pictures share this handler and only the visible one can be clicked, so each
        /// click flips slot 8 once and sends it. The unboxing cast needs slot 8 to hold a bool.
        /// </summary>
        private void SwitchClick(object sender, MouseEventArgs e)
        {
            MainForm.Work5InValue[8] = !(bool)MainForm.Work5InValue[8];
            FormationInput(false, false, false, false, false, false, false, false, true, false, false);
        }
        private void btSpeedPlus_MouseClick(object sender, MouseEventArgs e)
        {
            // Shortens the movement timer interval by 50 only while it is at least 70, and copies
            // the new value into IntervalMoveMehan. For example, 120 becomes 70, then 20, then
            // stays, because 20 is below 70.
            if (!(MainForm.timerMoveMechanism.Interval < 70)) MainForm.IntervalMoveMehan = MainForm.timerMoveMechanism.Interval -= 50;
        }
        private void btSpeedMinus_MouseClick(object sender, MouseEventArgs e)
        {
            // Lengthens the interval by 50 while it is below 1000 and mirrors it into
            // IntervalMoveMehan. For example, 950 becomes 1000, and 1000 is then left unchanged.
            if (MainForm.timerMoveMechanism.Interval < 1000) MainForm.IntervalMoveMehan = MainForm.timerMoveMechanism.Interval += 50;
        }
        private void cbTaskCycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is boxed as a short because FormationInput unboxes slot 10 as Int16, and
            // unboxing a boxed int as short would throw.
            MainForm.Work5InValue[10] = (short)cbTaskCycle.SelectedIndex;
            FormationInput(false, false, false, false, false, false, false, false, false, false, true);
        }
        #endregion
        /// <summary>
        /// One extend step runs while Q is true; when Q is false nothing changes and false is
        /// returned. The switch checks use the X read before the move, so they lag one call.
        /// Starting from 152, the 17th call sees X=136 and clears LSRet, and the 102nd call sees
        /// X=51 and sets LSExt. Returns true only on a call that changed a flag; both flags are
        /// passed by ref so the caller's variables are updated.
        /// </summary>
        public bool MoveExtCyl(PictureBox Porshen, bool Q, ref bool LSRet, ref bool LSExt)
        {
            bool FlagChanged = false;
            int X = Porshen.Location.X;
            int Y = Porshen.Location.Y;
            // Movement stops once X reaches 51, so repeated calls hold the piston at the extended
            // end.
            if ((X > LSPorshenExtPlus) & Q) Porshen.Location = new Point(X - 1, Y);
            if ((X <= LSPorshenRetMinus - HystLSPorshen) & Q & LSRet)
            {
                LSRet = false;
                FlagChanged = true;
            }
            // The !LSExt term makes this fire only once per stroke, so the method does not report
            // a change on every later call at the end position.
            if ((X <= LSPorshenExtPlus) & Q & (!LSExt))
            {
                LSExt = true;
                FlagChanged = true;
            }
            return FlagChanged;
        }
        /// <summary>
        /// Mirror of MoveExtCyl for Q false, moving right by one pixel per call up to 152. Starting
        /// from 51, the 17th call sees X=67 and clears LSExt, and the 102nd call sees X=152 and
        /// sets LSRet. Returns true only when a flag changed.
        /// </summary>
        public bool MoveRetCyl(PictureBox Porshen, bool Q, ref bool LSRet, ref bool LSExt)
        {
            bool FlagChanged = false;
            int X = Porshen.Location.X;
            int Y = Porshen.Location.Y;
            if ((X < LSPorshenRetMinus) & (!Q)) Porshen.Location = new Point(X + 1, Y);
            // This runs on every call while X is above 51, whatever Q is, so the piston image is
            // reset to Porshen2 even when the piston is not moving.
            if (X > LSPorshenExtPlus) Porshen.Image = Properties.Resources.Porshen2;
            if ((X >= LSPorshenExtPlus + HystLSPorshen) & (!Q) & LSExt)
            {
                LSExt = false;
                FlagChanged = true;
            }
            if ((X >= LSPorshenRetMinus) & (!Q) & (!LSRet))
            {
                LSRet = true;
                FlagChanged = true;
            }
            return FlagChanged;
        }

        // <summary>
        // Метод заполняет лист входных переменных для передачи на ПЛК. Каждый вход задается своей булевой переменной.
        // </summary>
        // <param name="Tag1">Концевой выключатель втягивания цилиндра 1</param>
        // <param name="Tag2">Концевой выключатель выдвижения цилиндра 1</param>
        // <param name="Tag3">Концевой выключатель втягивания цилиндра 2</param>
        // <param name="Tag4">Концевой выключатель выдвижения цилиндра 2</param>
        // <param name="Tag5">Концевой выключатель втягивания цилиндра 3</param>
        // <param name="Tag6">Концевой выключатель выдвижения цилиндра 3</param>
        // <param name="Tag7">Кнопка "Старт"</param>
        // <param name="Tag8">Кнопка "Стоп"</param>
        // <param name="Tag9">Переключатель режима ручной/автоматический</param>
        // <param name="Tag10">Кнопка "Шаг"</param>
        // <param name="Tag11">Заданное количество циклов в автомате</param>
        public void FormationInput(bool Tag1, bool Tag2, bool Tag3, bool Tag4, bool Tag5, bool Tag6, bool Tag7, bool Tag8, bool Tag9, bool Tag10, bool Tag11)
        {
            // The two lists are filled in the same order, so InAdr[k] and InVal[k] always describe
            // the same input. Only flagged slots are added; with every flag false, SaveData
            // receives two empty arrays.
            List<string> InAdr = new List<string>();
            List<object> InVal = new List<object>();

            if (Tag1)
            {
                InAdr.Add(MainForm.Work5InAddress[0]);
                // The (bool) unboxing here and in the other boolean slots throws if Work5InValue
                // holds any other type at that index.
                InVal.Add((bool)MainForm.Work5InValue[0]);
                if ((bool)MainForm.Work5InValue[0]) LSRetractCylindr1.Image = Properties.Resources.LS_On;
                else LSRetractCylindr1.Image = Properties.Resources.LS_Off;
            }
            if (Tag2)
            {
                InAdr.Add(MainForm.Work5InAddress[1]);
                InVal.Add((bool)MainForm.Work5InValue[1]);
                if ((bool)MainForm.Work5InValue[1]) LSExtendCylindr1.Image = Properties.Resources.LS_On;
                else LSExtendCylindr1.Image = Properties.Resources.LS_Off;
            }
            if (Tag3)
            {
                InAdr.Add(MainForm.Work5InAddress[2]);
                InVal.Add((bool)MainForm.Work5InValue[2]);
                if ((bool)MainForm.Work5InValue[2]) LSRetractCylindr2.Image = Properties.Resources.LS_On;
                else LSRetractCylindr2.Image = Properties.Resources.LS_Off;
            }
            if (Tag4)
            {
                InAdr.Add(MainForm.Work5InAddress[3]);
                InVal.Add((bool)MainForm.Work5InValue[3]);
                if ((bool)MainForm.Work5InValue[3]) LSExtendCylindr2.Image = Properties.Resources.LS_On;
                else LSExtendCylindr2.Image = Properties.Resources.LS_Off;
            }
            if (Tag5)
            {
                InAdr.Add(MainForm.Work5InAddress[4]);
                InVal.Add((bool)MainForm.Work5InValue[4]);
                if ((bool)MainForm.Work5InValue[4]) LSRetractCylindr3.Image = Properties.Resources.LS_On;
                else LSRetractCylindr3.Image = Properties.Resources.LS_Off;
            }
            if (Tag6)
            {
                InAdr.Add(MainForm.Work5InAddress[5]);
                InVal.Add((bool)MainForm.Work5InValue[5]);
                if ((bool)MainForm.Work5InValue[5]) LSExtendCylindr3.Image = Properties.Resources.LS_On;
                else LSExtendCylindr3.Image = Properties.Resources.LS_Off;
            }
            if (Tag7)
            {
                InAdr.Add(MainForm.Work5InAddress[6]);
                InVal.Add((bool)MainForm.Work5InValue[6]);
                if ((bool)MainForm.Work5InValue[6]) ButtonStart.Image = Properties.Resources.btn_g_d_color;
                else ButtonStart.Image = Properties.Resources.btn_g_u_color;
            }
            if (Tag8)
            {
                InAdr.Add(MainForm.Work5InAddress[7]);
                InVal.Add((bool)MainForm.Work5InValue[7]);
                // Stop's images are the reverse of start's: true shows the released button and
                // false the pressed one, because the stop input is inverted.
                if ((bool)MainForm.Work5InValue[7]) ButtonStop.Image = Properties.Resources.btn_r_u;
                else ButtonStop.Image = Properties.Resources.btn_r_d;
            }
            if (Tag9)
            {
                InAdr.Add(MainForm.Work5InAddress[8]);
                InVal.Add((bool)MainForm.Work5InValue[8]);
                if ((bool)MainForm.Work5InValue[8])
                {
                    SwitchMan.Visible = false; SwitchAuto.Visible = true;
                }
                else
                {
                    SwitchMan.Visible = true; SwitchAuto.Visible = false;
                }
            }
            if (Tag10)
            {
                InAdr.Add(MainForm.Work5InAddress[9]);
                InVal.Add((bool)MainForm.Work5InValue[9]);
                if ((bool)MainForm.Work5InValue[9]) ButtonStep.BackColor = Color.Green;
                else ButtonStep.BackColor = SystemColors.Control;
            }
            if (Tag11)
            {
                InAdr.Add(MainForm.Work5InAddress[10]);
                // Slot 10 has no picture to refresh; the combo box already shows the chosen value.
                InVal.Add((Int16)MainForm.Work5InValue[10]);
            }

            // Addresses and values are passed as parallel arrays; only the slots flagged in this
            // call are passed.
            MainForm.SaveData(InAdr.ToArray(), InVal.ToArray());
        }

        // <summary>
        // Метод вызывает прорисовку работы системы на основании выходных данных ПЛК.
        // </summary>
        // <param name="dataValues">Выходные диагностические данные</param>
        public void SwitchDataPLC(List<Opc.Ua.DataValue> dataValues)
        {
            // Any exception in the copy or the repaint, including an unboxing cast that does not
            // match the PLC value's real type, stops online exchange and shows a message instead
            // of propagating.
            try
            {
                // dataValues is matched to Work5OutType and Work5OutValue by position, so its
                // order must follow the configured output order. A type string other than the four
                // listed leaves that slot unchanged.
                for (int i = 0; i < dataValues.Count; i++)
                {
                    if (MainForm.Work5OutType[i] == "Boolean") MainForm.Work5OutValue[i] = (Boolean)dataValues[i].WrappedValue.Value;
                    if (MainForm.Work5OutType[i] == "Int16") MainForm.Work5OutValue[i] = (Int16)dataValues[i].WrappedValue.Value;
                    if (MainForm.Work5OutType[i] == "Int32") MainForm.Work5OutValue[i] = (Int32)dataValues[i].WrappedValue.Value;
                    if (MainForm.Work5OutType[i] == "Float") MainForm.Work5OutValue[i] = (float)dataValues[i].WrappedValue.Value;
                }
                // Output slots 0–2 drive the valves of cylinders 1–3 and must hold bools by this
                // point. Slot 3 is shown as the current cycle count.
                if ((bool)MainForm.Work5OutValue[0]) Raspredelitel1.Image = Properties.Resources.RaspredelitelOn;
                else Raspredelitel1.Image = Properties.Resources.RaspredelitelOff;
                if ((bool)MainForm.Work5OutValue[1]) Raspredelitel2.Image = Properties.Resources.RaspredelitelOn;
                else Raspredelitel2.Image = Properties.Resources.RaspredelitelOff;
                if ((bool)MainForm.Work5OutValue[2]) Raspredelitel3.Image = Properties.Resources.RaspredelitelOn;
                else Raspredelitel3.Image = Properties.Resources.RaspredelitelOff;
                CurrentCycle.Text = MainForm.Work5OutValue[3].ToString();
            }
            catch (Exception)
            {
                // Online exchange is stopped before the message box is shown.
                MainForm.StopOnline();
                MessageBox.Show("Не смогли считать переменную. Возмажно не определена выходная переменная, возможна потеря связи");
            }
        }

        // <summary>
        // Метод задает стартовое положение всех цилиндров, чтобы работа при загрузке работы была в корректном состоянии. Также задается
        // стартовое положение компонентов
        // </summary>
        public void InitLW(bool withSave)
        {
            // Replaces the whole array rather than editing it in place. Retract switches are true
            // and extend switches false, start is false and stop true (released), and mode is
            // false (manual). Step is false, and the cycle count is a short 1 matching the combo
            // box's initial index.
            MainForm.Work5InValue = new Object[] { true, false, true, false, true, false, false, true, false, false, (short)1 }; // значения в коде
            if (withSave)
            {
                // With withSave set, all eleven slots are sent in one SaveData call and every
                // picture is refreshed to match; Drawing passes false, so this path is taken only
                // by other callers.
                FormationInput(true, true, true, true, true, true, true, true, true, true, true); // передача значения в OPC
            }
        }
        // <summary>
        // Метод разрешает активность кнопок
        // </summary>
        public void EnableButton()
        {
            // Enables only the operator inputs; the speed buttons are always enabled and are not
            // touched here.
            ButtonStart.Enabled = ButtonStop.Enabled = SwitchMan.Enabled = SwitchAuto.Enabled =
                ButtonStep.Enabled = cbTaskCycle.Enabled = true;
        }
        // <summary>
        // Метод запрещает активность кнопок
        // </summary>
        public void DisableButton()
        {
            // Disables the same six controls that EnableButton enables.
            ButtonStart.Enabled = ButtonStop.Enabled = SwitchMan.Enabled = SwitchAuto.Enabled =
                ButtonStep.Enabled = cbTaskCycle.Enabled = false;
        }
    }
}
