/*
 * Simulates a two-hand control exercise in which a cylinder's piston, drawn as a picture box,
 * slides left while output 0 is on and back right while it is off. Drawing builds the screen on
 * the main form and wires keys 1 and 2 to the two button inputs. FormationInput sends changed
 * inputs through MainForm.SaveData, and SwitchDataPLC copies the values read back into
 * Work3OutValue. MoveExtPorshen and MoveRetPorshen step the piston one pixel per call and switch
 * limit inputs 2 and 3 as it passes their positions. All input and output state lives in arrays on
 * the main form, which InitLW resets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Opc.Ua;

namespace SimObjectOPC
{
    class Work3
    {
        public Label lName;
        public PictureBox LSRetractCylindr;
        public Label lAdrLSRetract;
        public PictureBox LSExtendCylindr;
        public Label lAdrLSExtend;
        public PictureBox Cylindr;
        public PictureBox Porshen;
        public PictureBox Raspredelitel;
        public Label lAdrRaspredelitel;
        public Button Button1;
        public Label lAdrButton1;
        public Button Button2;
        public Label lAdrButton2;
        public PictureBox Model;
        public Bitmap bModelBroke;
        public PictureBox ModelBroke;
        /// <summary>
        /// Read only in MoveExtPorshen: while it is unchecked, driving the piston to the end of its
        /// overtravel shows the blot image.
        /// </summary>
        CheckBox cbNotBreaking;
        public Button btSpeedPlus;
        public Button btSpeedMinus;

        /// <summary>
        /// Piston X positions: 172 is fully retracted and 53 is the extended limit. HystLSPorshen
        /// is how far the piston must move back before a limit input switches off again.
        /// </summary>
        public const int LSPorshenRetMinus = 172;
        public const int LSPorshenExtPlus = 53;
        public const int HystLSPorshen = 25;
        /// <summary>
        /// Counts MoveExtPorshen calls made while the piston sits at or past the extended limit
        /// with output 0 on; it is reset when the piston is fully retracted again.
        /// </summary>
        public int CounterDelayBrokenModel = 0;
        /// <summary>
        /// Holds the user's move interval from the moment overtravel starts, so MoveRetPorshen can
        /// restore it; the flag marks that a value is saved.
        /// </summary>
        int intSaveTimerReadDataInMomentBroken; bool boolSaveTimerReadDataInMomentBroken = false;

        Form1 MainForm;
        public Work3(Form1 Form)
        {
            MainForm = Form;
        }

        public void Drawing()
        {
            // The online exchange is stopped before the screen is rebuilt and the inputs are
            // reset.
            MainForm.StopOnline();
            MainForm.NumberCurrentWork = 3;
            CounterDelayBrokenModel = 0;

            MainForm.Size = new Size(720, 569);
            // An empty address array leaves its flag false, because the loop body never runs.
            bool isInAddressFilled = false;
            bool isOutAddressFilled = false;
            // isInAddressFilled ends true only if every input address is non-empty. A blank entry
            // breaks the loop before the last index is reached. isOutAddressFilled does the same
            // for the outputs. The title turns green only when both are true.
            for (int i = 0; i < MainForm.Work3InAddress.Length; i++)
            { if (MainForm.Work3InAddress[i].Length <= 0) break; if (i == MainForm.Work3InAddress.Length - 1) isInAddressFilled = true; }
            for (int i = 0; i < MainForm.Work3OutAddress.Length; i++)
            { if (MainForm.Work3OutAddress[i].Length <= 0) break; if (i == MainForm.Work3OutAddress.Length - 1) isOutAddressFilled = true; }

            lName = new Label() { Text = "Работа №3. Управление процессом с помощью двух рук.", Location = new Point(90, 50), Font = new Font("Times New Roman", 15.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)204), TextAlign = ContentAlignment.MiddleCenter, AutoSize = true };
            { if (isInAddressFilled & isOutAddressFilled)  lName.ForeColor = Color.DarkGreen;
                else lName.ForeColor = Color.DarkRed; }
            // The retract switch starts lit and the piston starts at X 172, matching the state
            // InitLW sets for input 2.
            LSRetractCylindr = new PictureBox() { Image = SimObjectOPC.Properties.Resources.LS_On, Location = new Point(170, 100), Size = new Size(33, 61), SizeMode = PictureBoxSizeMode.Normal };
            lAdrLSRetract = new Label() { Text = "I 0.2", Location = new Point(204, 100), Font = new Font("Times New Roman", 10.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)204), AutoSize = true };
            LSExtendCylindr = new PictureBox() { Image = SimObjectOPC.Properties.Resources.LS_Off, Location = new Point(50, 100), Size = new Size(33, 61), SizeMode = PictureBoxSizeMode.Normal };
            lAdrLSExtend = new Label() { Text = "I 0.3", Location = new Point(85, 100), Font = new Font("Times New Roman", 10.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)204), AutoSize = true };
            Cylindr = new PictureBox() { Image = SimObjectOPC.Properties.Resources.Cylindr, Location = new Point(210, 140), Size = new Size(148, 72), SizeMode = PictureBoxSizeMode.Normal };
            Porshen = new PictureBox() { Image = SimObjectOPC.Properties.Resources.Porshen2, Location = new Point(LSPorshenRetMinus, 166), Size = new Size(168, 20), SizeMode = PictureBoxSizeMode.Normal };
            Raspredelitel = new PictureBox() { Image = SimObjectOPC.Properties.Resources.RaspredelitelOff, Location = new Point(198, 210), Size = new Size(210, 94), SizeMode = PictureBoxSizeMode.Normal };
            lAdrRaspredelitel = new Label() { Text = "Q 0.0", Location = new Point(156, 252), Font = new Font("Times New Roman", 10.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)204), AutoSize = true };

            Model = new PictureBox() { Image = SimObjectOPC.Properties.Resources.Model1, Location = new Point(18, 164), Size = new Size(35, 35), SizeMode = PictureBoxSizeMode.StretchImage };

            // Both buttons start disabled until EnableButton runs. They have no click handler
            // here; their colour follows keys 1 and 2 through FormationInput.
            Button1 = new Button() { Location = new Point(440, 180), Text = "Кнопка\r\n1", Size = new Size(72, 46), Enabled = false, TabIndex = 1, TabStop = true};
            lAdrButton1 = new Label() { Text = "I 0.0", Location = new Point(457, 162), Font = new Font("Times New Roman", 10.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)204), AutoSize = true };
            Button2 = new Button() { Location = new Point(540, 180), Text = "Кнопка\r\n2", Size = new Size(72, 46), Enabled = false, TabIndex = 2, TabStop = true};
            lAdrButton2 = new Label() { Text = "I 0.1", Location = new Point(558, 162), Font = new Font("Times New Roman", 10.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)204), AutoSize = true };

            bModelBroke = SimObjectOPC.Properties.Resources.клякса; bModelBroke.MakeTransparent(Color.White);
            ModelBroke = new PictureBox() { Image = bModelBroke, Location = new Point(50, 90), Size = new Size(380, 380), SizeMode = PictureBoxSizeMode.StretchImage, Visible = false, BackColor = Color.Transparent };
            // Starts checked, so by default the blot stays hidden even when the piston
            // overtravels.
            cbNotBreaking = new CheckBox() { Text = "Запрет движения поршня цилиндра за концевой конечного\nположения (эмитирование поломки цилиндра)", Size = new Size(85, 17), Location = new Point(50, 340), Font = new Font("Times New Roman", 10.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)204), AutoSize = true, Checked = true };

            btSpeedPlus = new Button() { Location = new Point(600, 264), Text = "увеличить скорость", Size = new Size(74, 40), Enabled = true, BackColor = Color.White };
            btSpeedMinus = new Button() { Location = new Point(600, 308), Text = "уменьшить скорость", Size = new Size(74, 40), Enabled = true, BackColor = Color.White };

            MainForm.Controls.Add(lName);
            MainForm.Controls.Add(LSRetractCylindr);
            MainForm.Controls.Add(lAdrLSRetract);
            MainForm.Controls.Add(LSExtendCylindr);
            MainForm.Controls.Add(lAdrLSExtend);
            MainForm.Controls.Add(Cylindr);
            MainForm.Controls.Add(Porshen);
            MainForm.Controls.Add(Raspredelitel);
            MainForm.Controls.Add(lAdrRaspredelitel);
            MainForm.Controls.Add(Button1);
            MainForm.Controls.Add(lAdrButton1);
            MainForm.Controls.Add(Button2);
            MainForm.Controls.Add(lAdrButton2);
            MainForm.Controls.Add(Model);
            MainForm.Controls.Add(ModelBroke);
            MainForm.Controls.Add(cbNotBreaking);
            MainForm.Controls.Add(btSpeedPlus);
            MainForm.Controls.Add(btSpeedMinus);

            // KeyPreview lets the form see keys 1 and 2 even while a child control such as a speed
            // button has focus.
            MainForm.KeyPreview = true;
            MainForm.KeyDown += new KeyEventHandler(Form1_KeyDown);
            MainForm.KeyUp += new KeyEventHandler(Form1_KeyUp);

            btSpeedPlus.MouseClick += new MouseEventHandler(btSpeedPlus_MouseClick);
            btSpeedMinus.MouseClick += new MouseEventHandler(btSpeedMinus_MouseClick);
            btSpeedPlus.MouseEnter += new EventHandler(btSpeedPlusMouseEnter);
            btSpeedMinus.MouseEnter += new EventHandler(btSpeedMinusMouseEnter);

            DisableButton();
            // Inputs are reset here but not written, since withSave is false.
            InitLW(false);
        }

        private void btSpeedPlusMouseEnter(object sender, EventArgs e)
        {
            btSpeedPlus.Cursor = System.Windows.Forms.Cursors.Hand;
        }
        private void btSpeedMinusMouseEnter(object sender, EventArgs e)
        {
            btSpeedMinus.Cursor = System.Windows.Forms.Cursors.Hand;
        }
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown repeats while a key is held. Checking the stored value first means only the
            // first press writes true and sends that single address.
            if ("D1" == e.KeyCode.ToString() || "NumPad1" == e.KeyCode.ToString()) { if (!(bool)MainForm.Work3InValue[0]) { MainForm.Work3InValue[0] = true; FormationInput(true, false, false, false); } }
            if ("D2" == e.KeyCode.ToString() || "NumPad2" == e.KeyCode.ToString()) { if (!(bool)MainForm.Work3InValue[1]) { MainForm.Work3InValue[1] = true; FormationInput(false, true, false, false); } }
        }
        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {
            // Release writes false only if the stored value is still true, so each press sends
            // exactly one true and one false.
            if ("D1" == e.KeyCode.ToString() || "NumPad1" == e.KeyCode.ToString()) { if ((bool)MainForm.Work3InValue[0]) { MainForm.Work3InValue[0] = false; FormationInput(true, false, false, false); } }
            if ("D2" == e.KeyCode.ToString() || "NumPad2" == e.KeyCode.ToString()) { if ((bool)MainForm.Work3InValue[1]) { MainForm.Work3InValue[1] = false; FormationInput(false, true, false, false); } }
        }

        // Every opening attaches its own handlers to the main window. Clearing the screen takes
        // them off, so only the exercise on screen answers keys 1 and 2.
        public void RemoveKeyHandlers()
        {
            MainForm.KeyDown -= new KeyEventHandler(Form1_KeyDown);
            MainForm.KeyUp -= new KeyEventHandler(Form1_KeyUp);
        }

        private void btSpeedPlus_MouseClick(object sender, MouseEventArgs e)
        {
            // A shorter timer interval means faster motion. Starting from 120, clicks give 70 and
            // then 20; at 20 the test fails and no further change is made. IntervalMoveMehan is
            // kept equal to the timer.
            if (!(MainForm.timerMoveMechanism.Interval < 70)) MainForm.IntervalMoveMehan = MainForm.timerMoveMechanism.Interval = MainForm.timerMoveMechanism.Interval - 50;
        }
        private void btSpeedMinus_MouseClick(object sender, MouseEventArgs e)
        {
            // Starting from 950, one click gives 1000, and after that the test blocks further
            // slowing.
            if (MainForm.timerMoveMechanism.Interval < 1000) MainForm.IntervalMoveMehan = MainForm.timerMoveMechanism.Interval = MainForm.timerMoveMechanism.Interval + 50;
        }
        public void MoveExtPorshen()
        {
            // Each call moves the piston at most one pixel, so the timer interval sets the speed.
            int x = Porshen.Location.X; int y = Porshen.Location.Y;

            // Normal extension runs from X 172 down to 53.
            if (x > LSPorshenExtPlus)
                if ((bool)MainForm.Work3OutValue[0]) Porshen.Location = new Point(x - 1, y);
            // Overtravel: the first call at X 53 saves the interval and forces it to 200. After 50
            // such calls the piston moves on from 53 to 42 in 11 steps, and the part shrinks one
            // pixel per step from 35 to 24 wide. The blot appears on the step taken at X 43 if the
            // checkbox is unchecked.
            if (x <= LSPorshenExtPlus)
                if ((bool)MainForm.Work3OutValue[0])
                {
                    CounterDelayBrokenModel++;
                    // Saving only once keeps the user's interval, not the forced 200, for later
                    // restoration.
                    if (!boolSaveTimerReadDataInMomentBroken)
                    {
                        boolSaveTimerReadDataInMomentBroken = true;
                        intSaveTimerReadDataInMomentBroken = MainForm.IntervalMoveMehan;
                        MainForm.IntervalMoveMehan = MainForm.timerMoveMechanism.Interval = 200;
                    }
                    if (CounterDelayBrokenModel >= 50)
                        if (x > 42)
                        {
                            Porshen.Location = new Point(x - 1, y);
                            Model.Width = Model.Width - 1;
                            if (x <= 43)
                                if (!cbNotBreaking.Checked)
                                {
                                    ModelBroke.BringToFront(); ModelBroke.Visible = true;
                                }
                        }
                }

            // The retract switch clears once the piston is at or below X 147 (172 − 25). The
            // stored-value test makes this a single write.
            if (x <= Work3.LSPorshenRetMinus - HystLSPorshen)
                if ((bool)MainForm.Work3OutValue[0])
                    if ((bool)MainForm.Work3InValue[2])
                    { MainForm.Work3InValue[2] = false; FormationInput(false, false, true, false); }
            // The extend switch turns on when the piston reaches X 53 and is written only once.
            if (x <= LSPorshenExtPlus)
                if ((bool)MainForm.Work3OutValue[0])
                    if (!(bool)MainForm.Work3InValue[3])
                    { MainForm.Work3InValue[3] = true; FormationInput(false, false, false, true); }
        }
        public void MoveRetPorshen()
        {
            int x = Porshen.Location.X; int y = Porshen.Location.Y;

            // Retraction moves right until X 172.
            if (x < LSPorshenRetMinus)
                if (!(bool)MainForm.Work3OutValue[0])
                {
                    Porshen.Location = new Point(x + 1, y);
                    // The cleanup runs only once X is back at 53 or more. While the piston is
                    // still in the overtravel zone it only moves, and the part stays shrunk. The
                    // interval is restored only if one was saved.
                    if (!(x < LSPorshenExtPlus))
                    { ModelBroke.Visible = false; Model.Width = 35; if (boolSaveTimerReadDataInMomentBroken) { MainForm.IntervalMoveMehan = MainForm.timerMoveMechanism.Interval = intSaveTimerReadDataInMomentBroken; boolSaveTimerReadDataInMomentBroken = false; } }
                }
            // The extend switch clears at X 78 or more (53 + 25). Together with the retract rule,
            // each switch goes off 25 pixels away from where it comes on.
            if (x >= LSPorshenExtPlus + HystLSPorshen)
                if (!(bool)MainForm.Work3OutValue[0])
                    if ((bool)MainForm.Work3InValue[3])
                    { MainForm.Work3InValue[3] = false; FormationInput(false, false, false, true); }
            // Resetting the counter here makes the next overtravel wait the full 50 calls again.
            if (x >= LSPorshenRetMinus)
                if (!(bool)MainForm.Work3OutValue[0])
                    if (!(bool)MainForm.Work3InValue[2])
                    { CounterDelayBrokenModel = 0; MainForm.Work3InValue[2] = true; FormationInput(false, false, true, false); }
        }

        /// <summary>
        /// Each true flag adds its address and value in order 0 to 3 and refreshes that input's
        /// picture. All pairs go out in one SaveData call. With every flag false, empty arrays are
        /// passed.
        /// </summary>
        public void FormationInput(bool Tag1, bool Tag2, bool Tag3, bool Tag4)
        {
            List<string> listAddress = new List<string>(); List<object> listvalue = new List<object>();

            if (Tag1)
            {
                listAddress.Add(MainForm.Work3InAddress[0]); listvalue.Add((bool)MainForm.Work3InValue[0]);
                if ((bool)MainForm.Work3InValue[0]) Button1.BackColor = Color.Green; else Button1.BackColor = SystemColors.Control;
            }
            if (Tag2)
            {
                listAddress.Add(MainForm.Work3InAddress[1]); listvalue.Add((bool)MainForm.Work3InValue[1]);
                if ((bool)MainForm.Work3InValue[1]) Button2.BackColor = Color.Green; else Button2.BackColor = SystemColors.Control;
            }
            if (Tag3)
            {
                listAddress.Add(MainForm.Work3InAddress[2]); listvalue.Add((bool)MainForm.Work3InValue[2]);
                if ((bool)MainForm.Work3InValue[2]) LSRetractCylindr.Image = SimObjectOPC.Properties.Resources.LS_On; else LSRetractCylindr.Image = SimObjectOPC.Properties.Resources.LS_Off;
            }
            if (Tag4)
            {
                listAddress.Add(MainForm.Work3InAddress[3]); listvalue.Add((bool)MainForm.Work3InValue[3]);
                if ((bool)MainForm.Work3InValue[3]) LSExtendCylindr.Image = SimObjectOPC.Properties.Resources.LS_On; else LSExtendCylindr.Image = SimObjectOPC.Properties.Resources.LS_Off;
            }

            MainForm.SaveData(listAddress.ToArray(), listvalue.ToArray());
        }

        /// <summary>
        /// Position i in dataValues maps to output i, and Work3OutType[i] picks the cast. A type
        /// string that matches none of the four leaves the old value. Any failing cast or index in
        /// the loop or the valve line ends in the catch, which stops online and shows a message.
        /// </summary>
        public void SwitchDataPLC(List<DataValue> dataValues)
        {
            try
            {
                for (int i = 0; i < dataValues.Count; i++)
                {
                    if (MainForm.Work3OutType[i] == "Boolean") { MainForm.Work3OutValue[i] = (bool)dataValues[i].WrappedValue.Value; }
                    if (MainForm.Work3OutType[i] == "Int16") { MainForm.Work3OutValue[i] = (Int16)dataValues[i].WrappedValue.Value; }
                    if (MainForm.Work3OutType[i] == "Int32") { MainForm.Work3OutValue[i] = (Int32)dataValues[i].WrappedValue.Value; }
                    if (MainForm.Work3OutType[i] == "Float") { MainForm.Work3OutValue[i] = (float)dataValues[i].WrappedValue.Value; }
                }

                // Output 0 is cast to bool here, so the valve image follows it; a non-Boolean
                // output 0 lands in the catch.
                if ((bool)MainForm.Work3OutValue[0]) Raspredelitel.Image = SimObjectOPC.Properties.Resources.RaspredelitelOn; else Raspredelitel.Image = SimObjectOPC.Properties.Resources.RaspredelitelOff;
            }
            catch (Exception) { MainForm.StopOnline(); MessageBox.Show("Не смогли считать переменную. Возмажно не определена выходная переменная, возможна потеря связи"); }
        }

        public void InitLW(bool withSave)
        {
            CounterDelayBrokenModel = 0;
            // Both buttons are released, the retract switch is on and the extend switch is off,
            // matching the starting pictures and piston X 172.
            MainForm.Work3InValue = new object[] { false, false, true, false };
            // With withSave, all four inputs go to the controller in one SaveData call.
            if (withSave) { FormationInput(true, true, true, true); }
        }

        /// <summary>
        /// Focusing Button1 moves keyboard focus into the exercise; keys still reach the form
        /// through KeyPreview.
        /// </summary>
        public void EnableButton() { Button1.Enabled = Button2.Enabled = true; Button1.Focus(); }
        public void DisableButton() { Button1.Enabled = Button2.Enabled = false; }
    }
}
