/*
 * Simulates a baggage-transfer station on a Windows Forms form and exchanges its signals with a
 * PLC through the main form's OPC UA link. Drawing builds and wires every control and resets the
 * simulated inputs. User clicks and the four Move methods change the shared Work6InValue array,
 * and FormationInput sends chosen entries of it through MainForm.SaveData while repainting their
 * sensor icons. SwitchDataPLC handles the other direction: it copies PLC outputs into
 * Work6OutValue, which the Move methods read as valve commands. The upper piston's Y and the
 * pushing piston's X hold the model's state, changing one pixel per Move call, and crossing fixed
 * coordinates flips limit-switch inputs. Drawing must run before any other member, because it
 * creates the controls they use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Opc.Ua;
namespace SimObjectOPC
{
    /// <summary>
    /// Holds the controls, geometry constants and overtravel counters; process signals live in
    /// MainForm's Work6 arrays, where input i matches label I0.i (index 8 is I1.0) and outputs 2 to
    /// 6 match labels Q0.2 to Q0.6.
    /// </summary>
    class Work6
    {
        #region ELEMENTS
        public Label lName;

        // Upper cylinder limit switch
        public PictureBox LSRetractCylUp_Up;
        public Label lAdrLSRetractCylUp_Up;
        public PictureBox LSExtendCylUp_Up;
        public Label lAdrLSExtendCylUp_Up;
        public PictureBox CylUp;
        /// <summary>
        /// The top edge Y of this piston is the upper cylinder's state: 278 is fully retracted and
        /// 178 fully extended, and a smaller Y is higher on screen.
        /// </summary>
        public PictureBox PorshenUp;
        public PictureBox RaspredelitelUp;

        // Pushing cylinder limit switch
        public PictureBox LSRetractCylPush_Up;
        public Label lAdrLSRetractCylPush_Up;
        public PictureBox LSExtendCylPush_Up;
        public Label lAdrLSExtendCylPush_Up;

        public PictureBox CylPush;
        /// <summary>
        /// The left edge X of this piston is the pushing cylinder's state: 210 is retracted and 101
        /// extended, so it extends by moving left.
        /// </summary>
        public PictureBox PorshenPush;
        public PictureBox RaspredelitelPush;
        public Label lAdrRaspredelitelPush;

        // Baggage sensors
        public PictureBox LSBaggageDn;
        public Label lAdrBaggageDn;
        public PictureBox LSBaggageEnd;
        public Label lAdrBaggageEnd;

        public Button ButtonStart;
        public Button ButtonStop;
        public PictureBox LmpBaggageDn;
        public Label lAdrLmpBaggageDn;
        public PictureBox LmpBaggageEnd;
        public Label lAdrLmpBaggageEnd;
        public Button SetDetal;
        public Button ResetDetal;
        /// <summary>
        /// The red square is the baggage. Visible says whether baggage is present, and Location is
        /// its position, which either piston changes when touching it.
        /// </summary>
        public Button Detal;
        public PictureBox SwitchMan;
        public PictureBox SwitchAuto;
        public Label l1Switch;
        public Label l2Switch;
        public Button buttonSet;
        public Bitmap bModelBroke;
        /// <summary>
        /// Picture shown by the Move methods when they detect a collision.
        /// </summary>
        public PictureBox ModelBroke;
        public Button btSpeedPlus;
        public Button btSpeedMinus;

        // Limit switch for upper cylinder piston
        public const int LSPorshenUpRetMinus = 278;
        /// <summary>
        /// Retracted and extended Y of the upper piston; the 100-pixel stroke takes 100 Move calls.
        /// </summary>
        public const int LSPorshenUpExtPlus = 178;

        // Limit switch for pushing cylinder piston
        public const int LSPorshenPushRetMinus = 210;
        /// <summary>
        /// Retracted and extended X of the pushing piston, a 109-pixel stroke.
        /// </summary>
        public const int LSPorshenPushExtPlus = 101;

        /// <summary>
        /// Example: the upper retract switch I0.0 drops once the piston rises to Y 268 (278 - 10),
        /// and the extend switch I0.1 drops on the way back at Y 188 (178 + 10).
        /// </summary>
        public const int HystLSPorshen = 10; // The movement of the cylinders from the original position at which the limit switch is triggered

        /// <summary>
        /// Both count Move calls spent pressing against an end position; from 18 on, the piston
        /// overtravels and breaks. Each is zeroed when the piston moves normally in the opposite
        /// direction.
        /// </summary>
        public int CounterDelayBrokenPorshenUpUp; // counter for breakage upwards
        public int CounterDelayBrokenPorshenUpDn; // counter for breakage downwards
        #endregion

        #region INITIALIZATION
        /// <summary>
        /// Owner of the shared Work6 arrays, address lists, movement timer and online methods that
        /// this class reads and writes.
        /// </summary>
        private Form1 MainForm;

        /// <summary>
        /// Stores the form only; no controls exist until Drawing runs.
        /// </summary>
        public Work6(Form1 Form)
        {
            MainForm = Form;
        }

        /// <summary>
        /// Rebuilds the whole screen for this work: stops online exchange, sizes the form, creates
        /// and positions every control and hooks the handlers. It ends with the controls disabled
        /// and the inputs reset to their resting values without sending them.
        /// </summary>
        public void Drawing()
        {
            MainForm.StopOnline();
            MainForm.NumberCurrentWork = 6;

            // Overtravel counters from a previous session are cleared so that no breakage is
            // pending when the new session starts.
            CounterDelayBrokenPorshenUpUp = CounterDelayBrokenPorshenUpDn = 0;
            MainForm.Size = new Size(720, 569);

            // determining whether all necessary variables are defined
            bool isInAddressFilled = false, isOutAddressFilled = false;
            // Each loop sets its flag only when it reaches the last element without meeting an
            // empty address; one empty entry, or an empty array, leaves the flag false.
            for (int i = 0; i < MainForm.Work6InAddress.Length; i++)
            {
                if (MainForm.Work6InAddress[i].Length == 0) break;
                if (i == MainForm.Work6InAddress.Length - 1) isInAddressFilled = true;
            }
            for (int i = 0; i < MainForm.Work6OutAddress.Length; i++)
            {
                if (MainForm.Work6OutAddress[i].Length == 0) break;
                if (i == MainForm.Work6OutAddress.Length - 1) isOutAddressFilled = true;
            }

            // Title
            lName = new Label { Text = "Работа №6. Перекладка багажа.", Location = new Point(190, 46), Font = new Font("Times New Roman", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 204), TextAlign = ContentAlignment.MiddleCenter, AutoSize = true };
            // The title colour shows the configuration state: dark green only if both the input
            // and output address lists are fully filled, dark red otherwise.
            if (isInAddressFilled && isOutAddressFilled) lName.ForeColor = Color.DarkGreen; else lName.ForeColor = Color.DarkRed;

            // Upper cylinder
            CylUp = new PictureBox { Image = SimObjectOPC.Properties.Resources.Cylindr_gorizont, Location = new Point(180, 300), Size = new Size(34, 120), SizeMode = PictureBoxSizeMode.StretchImage }; // upper cylinder
            // Starts at Y 278, the retracted position that InitLW reports as I0.0 true.
            PorshenUp = new PictureBox { Image = SimObjectOPC.Properties.Resources.Porshen4, Location = new Point(186, LSPorshenUpRetMinus), Size = new Size(24, 128), SizeMode = PictureBoxSizeMode.StretchImage }; // piston of the upper cylinder

            // Upper cylinder sensor
            LSRetractCylUp_Up = new PictureBox { Image = SimObjectOPC.Properties.Resources.green, Location = new Point(218, 396), Size = new Size(22, 22), SizeMode = PictureBoxSizeMode.StretchImage };
            lAdrLSRetractCylUp_Up = new Label { Text = "Задвинут - I 0.0", Location = new Point(241, 400), Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204), AutoSize = true };
            LSExtendCylUp_Up = new PictureBox { Image = SimObjectOPC.Properties.Resources.beiyong, Location = new Point(218, 300), Size = new Size(22, 22), SizeMode = PictureBoxSizeMode.StretchImage };
            lAdrLSExtendCylUp_Up = new Label { Text = "Выдвинут - I 0.1", Location = new Point(241, 304), Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204), AutoSize = true };

            // Valves for the upper cylinder
            RaspredelitelUp = new PictureBox { Image = SimObjectOPC.Properties.Resources.RaspredelitelOff1, Location = new Point(12, 316), Size = new Size(170, 146), SizeMode = PictureBoxSizeMode.StretchImage };

            // Pushing cylinder
            CylPush = new PictureBox { Image = SimObjectOPC.Properties.Resources.Cylindr, Location = new Point(233, 149), Size = new Size(120, 34), SizeMode = PictureBoxSizeMode.StretchImage }; // толкающий цилиндр
            // Starts at X 210, retracted, matching I0.2 true in InitLW.
            PorshenPush = new PictureBox { Image = SimObjectOPC.Properties.Resources.Porshen2, Location = new Point(LSPorshenPushRetMinus, 154), Size = new Size(136, 24), SizeMode = PictureBoxSizeMode.StretchImage };

            // Sensors for the pushing cylinder
            LSRetractCylPush_Up = new PictureBox { Image = SimObjectOPC.Properties.Resources.green, Location = new Point(332, 122), Size = new Size(22, 22), SizeMode = PictureBoxSizeMode.StretchImage };
            lAdrLSRetractCylPush_Up = new Label { Text = "Задвинут\r\nI 0.2", Location = new Point(314, 90), Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204), AutoSize = true, TextAlign = ContentAlignment.MiddleCenter };
            LSExtendCylPush_Up = new PictureBox { Image = SimObjectOPC.Properties.Resources.beiyong, Location = new Point(234, 122), Size = new Size(22, 22), SizeMode = PictureBoxSizeMode.StretchImage };
            lAdrLSExtendCylPush_Up = new Label { Text = "Выдвинут\r\nI 0.3", Location = new Point(224, 90), Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204), AutoSize = true, TextAlign = ContentAlignment.MiddleCenter };

            // Valve for the pushing cylinder
            RaspredelitelPush = new PictureBox { Image = SimObjectOPC.Properties.Resources.RaspredelitelOff, Location = new Point(229, 180), Size = new Size(150, 60), SizeMode = PictureBoxSizeMode.StretchImage };
            lAdrRaspredelitelPush = new Label { Text = "Q 0.2", Location = new Point(232, 237), Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204), AutoSize = true };

            // Baggage sensors: lower and upper positions
            LSBaggageDn = new PictureBox { Image = SimObjectOPC.Properties.Resources.beiyong, Location = new Point(160, 252), Size = new Size(22, 22), SizeMode = PictureBoxSizeMode.StretchImage };
            lAdrBaggageDn = new Label { Text = "I 0.4 - Багаж внизу", Location = new Point(44, 254), Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204), AutoSize = true };
            LSBaggageEnd = new PictureBox { Image = SimObjectOPC.Properties.Resources.beiyong, Location = new Point(190, 122), Size = new Size(22, 22), SizeMode = PictureBoxSizeMode.StretchImage };
            lAdrBaggageEnd = new Label { Text = "Багаж\r\nподнят\r\nI 0.5", Location = new Point(176, 78), Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204), AutoSize = true, TextAlign = ContentAlignment.MiddleCenter };

            // Control panel
            ButtonStart = new Button { Location = new Point(430, 100), Text = "Старт\r\nI0.6, Q0.3", Size = new Size(84, 46), Enabled = false, BackColor = Color.White };
            ButtonStop = new Button { Location = new Point(540, 100), Text = "Стоп\r\nI0.7, Q0.4", Size = new Size(84, 46), Enabled = false, BackColor = Color.White };
            // Created enabled, but DisableButton at the end of Drawing disables them along with
            // the panel controls.
            SetDetal = new Button { Location = new Point(430, 300), Text = "Установить\r\nбагаж", Size = new Size(84, 46), Enabled = true };
            ResetDetal = new Button { Location = new Point(430, 360), Text = "Удалить\r\nбагаж", Size = new Size(84, 46), Enabled = true };

            // Indicator lights
            LmpBaggageDn = new PictureBox { Image = SimObjectOPC.Properties.Resources.beiyong, Location = new Point(452, 200), Size = new Size(40, 40), SizeMode = PictureBoxSizeMode.StretchImage };
            lAdrLmpBaggageDn = new Label { Text = "Багаж внизу\r\nQ 0.5", Location = new Point(432, 168), Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204), AutoSize = true, TextAlign = ContentAlignment.MiddleCenter };
            LmpBaggageEnd = new PictureBox { Image = SimObjectOPC.Properties.Resources.beiyong, Location = new Point(562, 200), Size = new Size(40, 40), SizeMode = PictureBoxSizeMode.StretchImage };
            lAdrLmpBaggageEnd = new Label { Text = "Багаж поднят\r\nQ 0.6", Location = new Point(542, 168), Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204), AutoSize = true, TextAlign = ContentAlignment.MiddleCenter };

            // Mode Switch
            SwitchMan = new PictureBox { Image = SimObjectOPC.Properties.Resources.Switch2, Location = new Point(540, 290), Size = new Size(100, 100), SizeMode = PictureBoxSizeMode.Zoom, Enabled = false, Visible = true };
            SwitchAuto = new PictureBox { Image = SimObjectOPC.Properties.Resources.Switch1, Location = new Point(540, 332), Size = new Size(100, 100), SizeMode = PictureBoxSizeMode.Zoom, Enabled = false, Visible = false };
            l1Switch = new Label { Text = "Режим ручной", Location = new Point(538, 268), Font = new Font("Times New Roman", 10.75f, FontStyle.Bold, GraphicsUnit.Point, 204), AutoSize = true };
            l2Switch = new Label { Text = "Режим автоматический (I1.0)", Location = new Point(480, 430), Font = new Font("Times New Roman", 10.75f, FontStyle.Bold, GraphicsUnit.Point, 204), AutoSize = true };

            // Baggage element
            Detal = new Button { Location = new Point(186, 254), Size = new Size(24, 24), BackColor = Color.Red, Visible = false };

            // Breakage simulation elements
            buttonSet = new Button { Location = new Point(HystLSPorshen, 177), Size = new Size(177, 18), Enabled = false, BackColor = Color.DeepSkyBlue };
            bModelBroke = SimObjectOPC.Properties.Resources.клякса;
            // White pixels of the bitmap become transparent so the picture blends over the scheme.
            bModelBroke.MakeTransparent(Color.White);
            ModelBroke = new PictureBox { Image = bModelBroke, Location = new Point(30, 50), Size = new Size(100, 100), SizeMode = PictureBoxSizeMode.StretchImage, Visible = false, BackColor = Color.Transparent };

            // Buttons for controlling the speed
            btSpeedPlus = new Button { Location = new Point(530, 44), Text = "увеличить скорость", Size = new Size(74, 40), Enabled = true, BackColor = Color.White };
            btSpeedMinus = new Button { Location = new Point(610, 44), Text = "уменьшить скорость", Size = new Size(74, 40), Enabled = true, BackColor = Color.White };

            // we place all created elements on the form
            MainForm.Controls.Add(lName);
            MainForm.Controls.Add(CylUp);
            MainForm.Controls.Add(PorshenUp);
            MainForm.Controls.Add(LSRetractCylUp_Up);
            MainForm.Controls.Add(lAdrLSRetractCylUp_Up);
            MainForm.Controls.Add(LSExtendCylUp_Up);
            MainForm.Controls.Add(lAdrLSExtendCylUp_Up);
            MainForm.Controls.Add(RaspredelitelUp);
            MainForm.Controls.Add(LSBaggageDn);
            MainForm.Controls.Add(lAdrBaggageDn);
            MainForm.Controls.Add(CylPush);
            MainForm.Controls.Add(PorshenPush);
            MainForm.Controls.Add(LSRetractCylPush_Up);
            MainForm.Controls.Add(lAdrLSRetractCylPush_Up);
            MainForm.Controls.Add(LSExtendCylPush_Up);
            MainForm.Controls.Add(lAdrLSExtendCylPush_Up);
            MainForm.Controls.Add(LSBaggageEnd);
            MainForm.Controls.Add(lAdrBaggageEnd);
            MainForm.Controls.Add(ButtonStart);
            MainForm.Controls.Add(ButtonStop);
            MainForm.Controls.Add(LmpBaggageDn);
            MainForm.Controls.Add(lAdrLmpBaggageDn);
            MainForm.Controls.Add(LmpBaggageEnd);
            MainForm.Controls.Add(lAdrLmpBaggageEnd);
            MainForm.Controls.Add(SetDetal);
            MainForm.Controls.Add(ResetDetal);
            MainForm.Controls.Add(RaspredelitelPush);
            MainForm.Controls.Add(lAdrRaspredelitelPush);
            MainForm.Controls.Add(SwitchMan);
            MainForm.Controls.Add(SwitchAuto);
            MainForm.Controls.Add(l1Switch);
            MainForm.Controls.Add(l2Switch);
            MainForm.Controls.Add(Detal);
            MainForm.Controls.Add(buttonSet);
            MainForm.Controls.Add(ModelBroke);
            MainForm.Controls.Add(btSpeedPlus);
            MainForm.Controls.Add(btSpeedMinus);

            // описываем события для интерфейсных элементов управления
            ButtonStart.MouseDown += new MouseEventHandler(ButtonStart_MouseDown);
            ButtonStart.MouseUp += new MouseEventHandler(ButtonStart_MouseUp);

            // Stop is inverted: pressing clears input 7 and releasing sets it, like a normally
            // closed contact.
            ButtonStop.MouseDown += new MouseEventHandler(ButtonStop_MouseDown);
            ButtonStop.MouseUp += new MouseEventHandler(ButtonStop_MouseUp);

            // выполняем нажатие на кнопку бросить багаж
            SetDetal.MouseClick += new MouseEventHandler(SetDetal_MouseClick);

            // выполняем нажатие на кнопку убрать багаж
            ResetDetal.MouseClick += new MouseEventHandler(ResetDetal_MouseClick);

            // событие нажатия на переключатель
            SwitchMan.MouseClick += new MouseEventHandler(SwitchClick);
            SwitchAuto.MouseClick += new MouseEventHandler(SwitchClick);

            // событие нажатия на кнопку ускорения работы
            btSpeedPlus.MouseClick += new MouseEventHandler(btSpeedPlus_MouseClick);

            // событие нажатия на кнопку замедления работы
            btSpeedMinus.MouseClick += new MouseEventHandler(btSpeedMinus_MouseClick);

            // при подведении курсора мыши к кнопке - меняем курсор
            ButtonStart.MouseEnter += new EventHandler(ButtonStartMouseEnter);
            ButtonStop.MouseEnter += new EventHandler(ButtonStopMouseEnter);
            SwitchMan.MouseEnter += new EventHandler(SwitchManMouseEnter);
            SwitchAuto.MouseEnter += new EventHandler(SwitchAutoMouseEnter);
            SetDetal.MouseEnter += new EventHandler(SetDetalMouseEnter);
            ResetDetal.MouseEnter += new EventHandler(ResetDetalMouseEnter);
            btSpeedPlus.MouseEnter += new EventHandler(btSpeedPlusMouseEnter);
            btSpeedMinus.MouseEnter += new EventHandler(btSpeedMinusMouseEnter);

            MainForm.KeyPreview = false;

            // Panel and baggage buttons are locked until EnableButton is called.
            DisableButton();
            // With false, only the input array is reset; nothing is sent to the PLC here.
            InitLW(false);
        }
        #endregion

        #region EVENT MAIN FORM
        #region MOUSE EVENTS

        /// <summary>
        /// These handlers only switch the pointer to a hand over each clickable control; none of
        /// them changes process state.
        /// </summary>
        private void ButtonStartMouseEnter(Object sender, EventArgs e)
        {
            ButtonStart.Cursor = Cursors.Hand;
        }

        private void ButtonStopMouseEnter(Object sender, EventArgs e)
        {
            ButtonStop.Cursor = Cursors.Hand;
        }

        private void SwitchManMouseEnter(Object sender, EventArgs e)
        {
            SwitchMan.Cursor = Cursors.Hand;
        }

        private void SwitchAutoMouseEnter(Object sender, EventArgs e)
        {
            SwitchAuto.Cursor = Cursors.Hand;
        }

        private void SetDetalMouseEnter(Object sender, EventArgs e)
        {
            SetDetal.Cursor = Cursors.Hand;
        }

        private void ResetDetalMouseEnter(Object sender, EventArgs e)
        {
            ResetDetal.Cursor = Cursors.Hand;
        }

        private void btSpeedPlusMouseEnter(Object sender, EventArgs e)
        {
            btSpeedPlus.Cursor = Cursors.Hand;
        }

        private void btSpeedMinusMouseEnter(Object sender, EventArgs e)
        {
            btSpeedMinus.Cursor = Cursors.Hand;
        }

        #endregion

        #region EVENTS ELEMENT OF CONTROL
        /// <summary>
        /// Each handler updates its input in Work6InValue first and then sends only that input, so
        /// FormationInput reads the new value.
        /// </summary>
        private void ButtonStart_MouseDown(object sender, MouseEventArgs e)
        {
            MainForm.Work6InValue[6] = true;
            FormationInput(false, false, false, false, false, false, true, false, false);
        }

        private void ButtonStart_MouseUp(object sender, MouseEventArgs e)
        {
            MainForm.Work6InValue[6] = false;
            FormationInput(false, false, false, false, false, false, true, false, false);
        }

        /// <summary>
        /// Inverted logic of a normally closed stop button; InitLW starts input 7 as true.
        /// </summary>
        private void ButtonStop_MouseDown(object sender, MouseEventArgs e)
        {
            MainForm.Work6InValue[7] = false;
            FormationInput(false, false, false, false, false, false, false, true, false);
        }

        private void ButtonStop_MouseUp(object sender, MouseEventArgs e)
        {
            MainForm.Work6InValue[7] = true;
            FormationInput(false, false, false, false, false, false, false, true, false);
        }

        /// <summary>
        /// Toggles the mode input I1.0 between manual (false) and automatic (true); FormationInput
        /// then swaps the visible switch picture.
        /// </summary>
        private void SwitchClick(object sender, EventArgs e)
        {
            MainForm.Work6InValue[8] = !(bool)MainForm.Work6InValue[8];
            FormationInput(false, false, false, false, false, false, false, false, true);
        }

        /// <summary>
        /// Shortens the timer interval by 50, which makes movement faster, and copies the result
        /// into IntervalMoveMehan. Values below 70 are refused: 120 goes to 70 and then to 20,
        /// while 100 goes to 50 and then stops.
        /// </summary>
        private void btSpeedPlus_MouseClick(object sender, MouseEventArgs e)
        {
            if (MainForm.timerMoveMechanism.Interval >= 70)
                MainForm.IntervalMoveMehan = MainForm.timerMoveMechanism.Interval -= 50;
        }

        /// <summary>
        /// Lengthens the interval by 50 while it is below 1000, so it can end above 1000; for
        /// example, 980 gives 1030 and then stops.
        /// </summary>
        private void btSpeedMinus_MouseClick(object sender, MouseEventArgs e)
        {
            if (MainForm.timerMoveMechanism.Interval < 1000)
                MainForm.IntervalMoveMehan = MainForm.timerMoveMechanism.Interval += 50;
        }

        // throw baggage
        private void SetDetal_MouseClick(object sender, EventArgs e)
        {
            // Baggage can be placed only when the upper piston is fully down (Y at least 278);
            // otherwise the click is ignored.
            if (LSPorshenUpRetMinus <= PorshenUp.Location.Y)
            {
                Detal.Visible = true;
                // Placing baggage sets baggage-down I0.4 on and baggage-raised I0.5 off, whatever
                // they were before.
                MainForm.Work6InValue[4] = true;
                MainForm.Work6InValue[5] = false;
                // Returns the baggage to its spot on the retracted piston, even if it had been
                // pushed away or lifted earlier.
                Detal.Location = new Point(186, 254);
                // Raised above the cylinder and piston pictures, which were added to the form
                // earlier and would otherwise cover it.
                Detal.BringToFront();
                // Sends inputs 4 and 5 together in one SaveData call and repaints both baggage
                // sensor icons.
                FormationInput(false, false, false, false, true, true, false, false, false);
            }
        }

        // remove baggage
        private void ResetDetal_MouseClick(object sender, EventArgs e)
        {
            // Removing baggage hides it and clears both baggage sensors wherever it was, then
            // sends them.
            Detal.Visible = false;
            MainForm.Work6InValue[4] = false;
            MainForm.Work6InValue[5] = false;
            FormationInput(false, false, false, false, true, true, false, false, false);
        }
        #endregion
        #endregion

        #region ACTION

        /// <summary>
        /// Moves the upper piston up one pixel per call while output 0 is on and output 1 off,
        /// carrying baggage that rests on it and updating inputs 0, 1, 4 and 5. Sensor tests use
        /// the Y read before this call's move. It returns false without moving when a collision is
        /// detected.
        /// </summary>
        public bool MoveExtPorshenUp() // opening of the upper cylinder
        {
            bool TagMove = false;

            int PorshenUpX = PorshenUp.Location.X;
            int PorshenUpY = PorshenUp.Location.Y;
            int DetalX = Detal.Location.X;
            int DetalY = Detal.Location.Y;

            int PorshenPushY;
            // Bottom edge of the pushing piston, extended by the baggage height whenever baggage
            // is visible: 154 + 24 = 178 without baggage and 202 with it.
            if (Detal.Visible) PorshenPushY = PorshenPush.Location.Y + PorshenPush.Size.Height + Detal.Size.Height;
            else PorshenPushY = PorshenPush.Location.Y + PorshenPush.Size.Height;

            // Collision occurs when lifting while the pushing piston is out to X 200 or less and
            // the piston top is above that edge. Example with baggage: the piston moves from 202
            // to 201, and on the next call 201 < 202 shows the breakage picture and blocks further
            // upward steps.
            if ((bool)MainForm.Work6OutValue[0] && !(bool)MainForm.Work6OutValue[1] && PorshenPush.Location.X <= 200 && PorshenUpY < PorshenPushY)
            {
                ModelBroke.Visible = true;
                return false;
            }

            // Normal stroke: move up while below the extended limit of 178.
            if (PorshenUpY > LSPorshenUpExtPlus && (bool)MainForm.Work6OutValue[0] && !(bool)MainForm.Work6OutValue[1])
            {
                PorshenUp.Location = new Point(PorshenUpX, PorshenUpY - 1);
                // Leaving the bottom end cancels any pending downward overtravel count.
                CounterDelayBrokenPorshenUpDn = 0;

                // Restores the normal picture once the piston is above 278, which also clears a
                // broken picture left from downward overtravel.
                if (PorshenUpY < LSPorshenUpRetMinus) PorshenUp.Image = SimObjectOPC.Properties.Resources.Porshen4;

                // Baggage moves only if it sits exactly on top: same X, and its bottom edge
                // (DetalY + 24) equal to the piston's top. Both then shift one pixel, so contact
                // is kept.
                if (Detal.Visible && PorshenUpX == DetalX && PorshenUpY == DetalY + Detal.Size.Height)
                    Detal.Location = new Point(DetalX, DetalY - 1);
            }
            else
            {
                // At or above the limit with the extend command still on, calls are counted, and
                // from the eighteenth on the piston overtravels one pixel per call up to Y 168.
                if (PorshenUpY <= LSPorshenUpExtPlus && (bool)MainForm.Work6OutValue[0] && !(bool)MainForm.Work6OutValue[1])
                {
                    CounterDelayBrokenPorshenUpUp++;
                    // Example: the eighteenth held call moves Y from 178 to 177, the piston
                    // reaches 168 nine calls later, and it then stays at 168.
                    if (CounterDelayBrokenPorshenUpUp >= 18 && PorshenUpY > 168)
                    {
                        PorshenUp.Location = new Point(PorshenUpX, PorshenUpY - 1);

                        if (Detal.Visible && PorshenUpX == DetalX && PorshenUpY == DetalY + Detal.Size.Height)
                            Detal.Location = new Point(DetalX, DetalY - 1);

                        // The broken picture is set on the step from 169 to 168, the last possible
                        // overtravel step.
                        if (PorshenUpY <= 169) PorshenUp.Image = SimObjectOPC.Properties.Resources.Porshen4Broken;
                    }
                }
            }

            // turn off limit switch retract - I00
            if (PorshenUpY <= LSPorshenUpRetMinus - HystLSPorshen && (bool)MainForm.Work6OutValue[0] && !(bool)MainForm.Work6OutValue[1] && (bool)MainForm.Work6InValue[0])
            {
                // I0.0 drops once the piston has risen by the hysteresis, at pre-move Y 268; the
                // last condition makes it change only once.
                MainForm.Work6InValue[0] = false; TagMove = true;
            }

            // включ/выкл концевой выкл задвижки с багажом - I04
            if (PorshenUpY <= LSPorshenUpRetMinus - HystLSPorshen && (bool)MainForm.Work6OutValue[0] && !(bool)MainForm.Work6OutValue[1] && Detal.Visible && PorshenUpY == DetalY + Detal.Size.Height && (bool)MainForm.Work6InValue[4])
            {
                // I0.4 drops at the same height, but only when the baggage rides on the piston.
                MainForm.Work6InValue[4] = false; TagMove = true;
            }

            // turn on limit switch extend - I01
            if (PorshenUpY <= LSPorshenUpExtPlus && (bool)MainForm.Work6OutValue[0] && !(bool)MainForm.Work6OutValue[1] && !(bool)MainForm.Work6InValue[1])
            {
                // I0.1 rises when the piston reaches 178, the same point where the normal stroke
                // stops.
                MainForm.Work6InValue[1] = true; TagMove = true;
            }

            // turn on baggage limit switch extend - I05
            if (PorshenUpY <= LSPorshenUpExtPlus && (bool)MainForm.Work6OutValue[0] && !(bool)MainForm.Work6OutValue[1] && Detal.Visible && PorshenUpY == DetalY + Detal.Size.Height && !(bool)MainForm.Work6InValue[5])
            {
                // I0.5 rises at 178 when baggage rides on the piston; the baggage top is then at
                // 154, level with the pushing piston.
                MainForm.Work6InValue[5] = true; TagMove = true;
            }

            // True means at least one input in Work6InValue changed in this call; this method
            // itself sends nothing.
            return TagMove;
        }

        /// <summary>
        /// Mirrors the upward move for the downward stroke, under output 1 on and output 0 off. It
        /// moves one pixel down per call, lowers resting baggage, overtravels after 18 held calls
        /// and updates inputs 0, 1, 4 and 5. It has no collision check.
        /// </summary>
        public bool MoveRetPorshenUp() // closing the upper cylinder
        {
            bool TagMove = false;

            int PorshenUpX = PorshenUp.Location.X;
            int PorshenUpY = PorshenUp.Location.Y;
            int DetalX = Detal.Location.X;
            int DetalY = Detal.Location.Y;

            // Normal stroke down to the retracted Y of 278.
            if (PorshenUpY < LSPorshenUpRetMinus && (bool)MainForm.Work6OutValue[1] && !(bool)MainForm.Work6OutValue[0])
            {
                PorshenUp.Location = new Point(PorshenUpX, PorshenUpY + 1);
                // Moving down cancels any upward overtravel count.
                CounterDelayBrokenPorshenUpUp = 0;

                // The normal picture returns once the piston is below 178, clearing a broken
                // picture from upward overtravel.
                if (PorshenUpY > LSPorshenUpExtPlus) PorshenUp.Image = SimObjectOPC.Properties.Resources.Porshen4;

                // Same contact rule as on the way up; the baggage keeps its bottom edge on the
                // piston top while both shift by one pixel.
                if (Detal.Visible && PorshenUpX == DetalX && PorshenUpY == DetalY + Detal.Size.Height)
                    Detal.Location = new Point(DetalX, DetalY + 1);
            }
            else
            {
                // Held at the bottom with the retract command on, the piston starts sinking one
                // pixel per call on the eighteenth call, down to Y 338.
                if (PorshenUpY >= LSPorshenUpRetMinus && (bool)MainForm.Work6OutValue[1] && !(bool)MainForm.Work6OutValue[0])
                {
                    CounterDelayBrokenPorshenUpDn++;
                    if (CounterDelayBrokenPorshenUpDn >= 18 && PorshenUpY < 338)
                    {
                        PorshenUp.Location = new Point(PorshenUpX, PorshenUpY + 1);

                        if (Detal.Visible && PorshenUpX == DetalX && PorshenUpY == DetalY + Detal.Size.Height)
                            Detal.Location = new Point(DetalX, DetalY + 1);

                        // The broken picture appears on the last step, from 337 to 338, 60 pixels
                        // below the retracted position.
                        if (PorshenUpY >= 337) PorshenUp.Image = SimObjectOPC.Properties.Resources.Porshen4Broken;
                    }
                }
            }

            // disable limit switch extend - I01
            if (PorshenUpY >= LSPorshenUpExtPlus + HystLSPorshen && (bool)MainForm.Work6OutValue[1] && !(bool)MainForm.Work6OutValue[0] && (bool)MainForm.Work6InValue[1])
            {
                // I0.1 drops after 10 pixels of downward travel, at pre-move Y 188.
                MainForm.Work6InValue[1] = false; TagMove = true;
            }

            // disable LS extend baggage - I05
            if (PorshenUpY >= LSPorshenUpExtPlus + HystLSPorshen && (bool)MainForm.Work6OutValue[1] && !(bool)MainForm.Work6OutValue[0] && Detal.Visible && PorshenUpY == DetalY + Detal.Size.Height && (bool)MainForm.Work6InValue[5])
            {
                // I0.5 drops at the same height, but only while the baggage rests on the piston.
                MainForm.Work6InValue[5] = false; TagMove = true;
            }

            // turn on limit switch retract - I00
            if (PorshenUpY >= LSPorshenUpRetMinus && (bool)MainForm.Work6OutValue[1] && !(bool)MainForm.Work6OutValue[0] && !(bool)MainForm.Work6InValue[0])
            {
                // I0.0 rises when the piston is back at 278; the test is for at least 278, so the
                // input is also set during overtravel.
                MainForm.Work6InValue[0] = true; TagMove = true;
            }

            // turn on limit switch retract with baggage - I04
            if (PorshenUpY >= LSPorshenUpRetMinus && (bool)MainForm.Work6OutValue[1] && !(bool)MainForm.Work6OutValue[0] && Detal.Visible && PorshenUpY == DetalY + Detal.Size.Height && !(bool)MainForm.Work6InValue[4])
            {
                // I0.4 rises with it only if the baggage came down riding on the piston.
                MainForm.Work6InValue[4] = true; TagMove = true;
            }

            return TagMove;
        }

        /// <summary>
        /// Moves the pushing piston left one pixel per call while output 2 is on, dragging baggage
        /// whose right edge touches it, and updates inputs 2, 3 and 5. Two collision checks can
        /// stop it: the upper piston above the pushing piston's bottom edge, and baggage only
        /// partly lifted into its path. There is no overtravel past X 101.
        /// </summary>
        public bool MoveExtPorshenPush() // opening the pushing cylinder
        {
            bool TagMove = false;

            int PorshenPushX = PorshenPush.Location.X;
            int PorshenPushY = PorshenPush.Location.Y;
            int DetalX = Detal.Location.X;
            int DetalY = Detal.Location.Y;

            // An upper piston top above Y 178 can only come from overtravel; at exactly 178, the
            // normal extended position, pushing is allowed.
            if ((bool)MainForm.Work6OutValue[2] && PorshenUp.Location.Y < PorshenPush.Location.Y + PorshenPush.Size.Height)
            {
                ModelBroke.Visible = true;
                return false;
            }

            if (PorshenPushX > LSPorshenPushExtPlus && (bool)MainForm.Work6OutValue[2])
            {
                // Baggage whose top lies between 155 and 177 overlaps the pushing piston and
                // triggers the breakage picture. Fully lifted baggage at 154, or resting baggage
                // at 254, passes.
                if (Detal.Visible && (Detal.Location.Y - PorshenPush.Location.Y < PorshenPush.Size.Height && Detal.Location.Y > PorshenPush.Location.Y))
                {
                    ModelBroke.Visible = true;
                    return false;
                }

                // The piston stops at 101; further calls leave it in place.
                PorshenPush.Location = new Point(PorshenPushX - 1, PorshenPushY);
                // Baggage is pushed only when level with the piston (Y 154) and touching it. Its
                // start X of 186 plus its 24-pixel width meets the retracted piston at 210, so the
                // two move together and the baggage ends at 77 when the piston reaches 101.
                if (Detal.Visible && PorshenPushX == DetalX + Detal.Size.Width && PorshenPushY == DetalY) Detal.Location = new Point(DetalX - 1, DetalY);
            }

            // disable limit switch retract - I02
            if (PorshenPushX <= LSPorshenPushRetMinus - HystLSPorshen && (bool)MainForm.Work6OutValue[2] && (bool)MainForm.Work6InValue[2])
            {
                // I0.2 drops after 10 pixels of travel, at pre-move X 200.
                MainForm.Work6InValue[2] = false; TagMove = true;
            }

            // disable LS extend baggage - I05
            if (PorshenPushX <= LSPorshenPushRetMinus - HystLSPorshen && (bool)MainForm.Work6OutValue[2] && Detal.Visible && PorshenPushX == DetalX + Detal.Size.Width && (bool)MainForm.Work6InValue[5])
            {
                // Baggage being pushed off the lift clears I0.5 at the same point.
                MainForm.Work6InValue[5] = false; TagMove = true;
            }

            // включ концевой выкл выдвинуто - I03
            if (PorshenPushX <= LSPorshenPushExtPlus && (bool)MainForm.Work6OutValue[2] && !(bool)MainForm.Work6InValue[3])
            {
                // I0.3 rises when the piston reaches 101.
                MainForm.Work6InValue[3] = true; TagMove = true;
            }

            return TagMove;
        }

        /// <summary>
        /// Returns the pushing piston right one pixel per call while output 2 is off, up to X 210.
        /// The baggage is not pulled back and no collision is checked. Updates inputs 2 and 3 and
        /// returns true when either changed.
        /// </summary>
        public bool MoveRetPorshenPush() // closing the pushing cylinder
        {
            bool TagMove = false;

            int PorshenPushX = PorshenPush.Location.X;
            int PorshenPushY = PorshenPush.Location.Y;

            if (PorshenPushX < LSPorshenPushRetMinus && !(bool)MainForm.Work6OutValue[2]) PorshenPush.Location = new Point(PorshenPushX + 1, PorshenPushY);

            // отключ концевой выкл выдвинуто - I03
            if (PorshenPushX >= LSPorshenPushExtPlus + HystLSPorshen && !(bool)MainForm.Work6OutValue[2] && (bool)MainForm.Work6InValue[3])
            {
                // I0.3 drops at pre-move X 111, ten pixels into the return stroke.
                MainForm.Work6InValue[3] = false; TagMove = true;
            }

            // включ концевой выкл задвинуто - I02
            if (PorshenPushX >= LSPorshenPushRetMinus && !(bool)MainForm.Work6OutValue[2] && !(bool)MainForm.Work6InValue[2])
            {
                // I0.2 rises once the piston is back at 210.
                MainForm.Work6InValue[2] = true; TagMove = true;
            }

            return TagMove;
        }
        #endregion

        #region SERVICE METHODS

        /// <summary>
        /// Sends a chosen subset of the nine inputs. Each true flag TagN adds address N-1 and its
        /// current value to two parallel lists, in flag order, and repaints that input's icon.
        /// Flags 7 and 8 (Start and Stop) have no icon, and flag 9 swaps the switch pictures.
        /// Callers must update Work6InValue before calling, because the values are read here.
        /// </summary>
        public void FormationInput(bool Tag1, bool Tag2, bool Tag3, bool Tag4, bool Tag5, bool Tag6, bool Tag7, bool Tag8, bool Tag9)
        {
            List<string> Address = new List<string>();
            List<object> Values = new List<object>();

            if (Tag1)
            {
                Address.Add(MainForm.Work6InAddress[0]);
                Values.Add(MainForm.Work6InValue[0]);
                // Green icon for a true sensor and the neutral icon for false; the same pattern
                // repeats for inputs 1 to 5.
                if ((bool)MainForm.Work6InValue[0]) LSRetractCylUp_Up.Image = SimObjectOPC.Properties.Resources.green; else LSRetractCylUp_Up.Image = SimObjectOPC.Properties.Resources.beiyong;
            }

            if (Tag2)
            {
                Address.Add(MainForm.Work6InAddress[1]);
                Values.Add(MainForm.Work6InValue[1]);
                if ((bool)MainForm.Work6InValue[1]) LSExtendCylUp_Up.Image = SimObjectOPC.Properties.Resources.green; else LSExtendCylUp_Up.Image = SimObjectOPC.Properties.Resources.beiyong;
            }

            if (Tag3)
            {
                Address.Add(MainForm.Work6InAddress[2]);
                Values.Add(MainForm.Work6InValue[2]);
                if ((bool)MainForm.Work6InValue[2]) LSRetractCylPush_Up.Image = SimObjectOPC.Properties.Resources.green; else LSRetractCylPush_Up.Image = SimObjectOPC.Properties.Resources.beiyong;
            }

            if (Tag4)
            {
                Address.Add(MainForm.Work6InAddress[3]);
                Values.Add(MainForm.Work6InValue[3]);
                if ((bool)MainForm.Work6InValue[3]) LSExtendCylPush_Up.Image = SimObjectOPC.Properties.Resources.green; else LSExtendCylPush_Up.Image = SimObjectOPC.Properties.Resources.beiyong;
            }

            if (Tag5)
            {
                Address.Add(MainForm.Work6InAddress[4]);
                Values.Add(MainForm.Work6InValue[4]);
                if ((bool)MainForm.Work6InValue[4]) LSBaggageDn.Image = SimObjectOPC.Properties.Resources.green; else LSBaggageDn.Image = SimObjectOPC.Properties.Resources.beiyong;
            }

            if (Tag6)
            {
                Address.Add(MainForm.Work6InAddress[5]);
                Values.Add(MainForm.Work6InValue[5]);
                if ((bool)MainForm.Work6InValue[5]) LSBaggageEnd.Image = SimObjectOPC.Properties.Resources.green; else LSBaggageEnd.Image = SimObjectOPC.Properties.Resources.beiyong;
            }

            if (Tag7)
            {
                Address.Add(MainForm.Work6InAddress[6]);
                Values.Add(MainForm.Work6InValue[6]);
            }

            if (Tag8)
            {
                Address.Add(MainForm.Work6InAddress[7]);
                Values.Add(MainForm.Work6InValue[7]);
            }

            if (Tag9)
            {
                Address.Add(MainForm.Work6InAddress[8]);
                Values.Add(MainForm.Work6InValue[8]);

                // True (automatic) shows SwitchAuto, and false shows SwitchMan.
                if ((bool)MainForm.Work6InValue[8])
                {
                    SwitchMan.Visible = false;
                    SwitchAuto.Visible = true;
                }
                else
                {
                    SwitchMan.Visible = true;
                    SwitchAuto.Visible = false;
                }
            }

            // Addresses and values stay index-aligned, and all of them go out in one SaveData
            // call; with every flag false, both arrays are empty.
            MainForm.SaveData(Address.ToArray(), Values.ToArray());
        }

        /// <summary>
        /// Receives PLC outputs in the order of Work6OutType: value i is unboxed to the type named
        /// there and stored in Work6OutValue[i]. Valve pictures, the Start and Stop colours and
        /// both lamps are then redrawn from outputs 0 to 6. Any exception, such as a type mismatch
        /// or more values than configured types, stops online exchange and shows a message.
        /// </summary>
        public void SwitchDataPLC(List<DataValue> dataValues)
        {
            try
            {
                for (int i = 0; i < dataValues.Count; i++)
                {
                    // Unboxing needs the exact boxed type, so a value of any other type throws; a
                    // type name outside these four leaves the stored value unchanged.
                    if (MainForm.Work6OutType[i] == "Boolean") MainForm.Work6OutValue[i] = (bool)dataValues[i].WrappedValue.Value;
                    if (MainForm.Work6OutType[i] == "Int16") MainForm.Work6OutValue[i] = (short)dataValues[i].WrappedValue.Value;
                    if (MainForm.Work6OutType[i] == "Int32") MainForm.Work6OutValue[i] = (int)dataValues[i].WrappedValue.Value;
                    if (MainForm.Work6OutType[i] == "Float") MainForm.Work6OutValue[i] = (float)dataValues[i].WrappedValue.Value;
                }

                // The upper valve picture covers all four combinations of outputs 0 and 1. Both on
                // gets its own picture, and in that case neither Move method moves the piston.
                if ((bool)MainForm.Work6OutValue[0] && !(bool)MainForm.Work6OutValue[1]) RaspredelitelUp.Image = SimObjectOPC.Properties.Resources.RaspredelitelOn1;
                if ((bool)MainForm.Work6OutValue[1] && !(bool)MainForm.Work6OutValue[0]) RaspredelitelUp.Image = SimObjectOPC.Properties.Resources.RaspredelitelOn2;
                if ((bool)MainForm.Work6OutValue[0] && (bool)MainForm.Work6OutValue[1]) RaspredelitelUp.Image = SimObjectOPC.Properties.Resources.RaspredelitelOff1_2Sig;
                if (!(bool)MainForm.Work6OutValue[0] && !(bool)MainForm.Work6OutValue[1]) RaspredelitelUp.Image = SimObjectOPC.Properties.Resources.RaspredelitelOff1;

                // The pushing valve has one output: on extends and off retracts.
                if ((bool)MainForm.Work6OutValue[2]) RaspredelitelPush.Image = SimObjectOPC.Properties.Resources.RaspredelitelOn; else RaspredelitelPush.Image = SimObjectOPC.Properties.Resources.RaspredelitelOff;

                // Outputs 3 and 4 colour the Start and Stop buttons; outputs 5 and 6 below drive
                // the baggage-down and baggage-raised lamps.
                if ((bool)MainForm.Work6OutValue[3]) ButtonStart.BackColor = Color.Green; else ButtonStart.BackColor = Color.White;
                if ((bool)MainForm.Work6OutValue[4]) ButtonStop.BackColor = Color.Red; else ButtonStop.BackColor = Color.White;

                if ((bool)MainForm.Work6OutValue[5]) LmpBaggageDn.Image = SimObjectOPC.Properties.Resources.green; else LmpBaggageDn.Image = SimObjectOPC.Properties.Resources.beiyong;
                if ((bool)MainForm.Work6OutValue[6]) LmpBaggageEnd.Image = SimObjectOPC.Properties.Resources.green; else LmpBaggageEnd.Image = SimObjectOPC.Properties.Resources.beiyong;
            }
            catch (Exception)
            {
                // Values copied before the failing index remain in Work6OutValue, and the pictures
                // are not redrawn.
                MainForm.StopOnline();
                MessageBox.Show("Не смогли считать переменную. Возмажно не определена выходная переменная, возможна потеря связи");
            }
        }

        /// <summary>
        /// Resets the inputs to the resting state of a retracted, empty station. When withSave is
        /// true, it also sends all nine inputs and repaints every icon.
        /// </summary>
        public void InitLW(bool withSave)
        {
            // initial values for work 6
            CounterDelayBrokenPorshenUpUp = CounterDelayBrokenPorshenUpDn = 0;
            // Resting values: I0.0 and I0.2 true (both cylinders retracted), I0.7 true (normally
            // closed Stop released), every other input false. A new array replaces the old one.
            MainForm.Work6InValue = new object[] { true, false, true, false, false, false, false, true, false };

            // With withSave false, only the array changes, and the sensor icons keep their
            // pictures until the next FormationInput.
            if (withSave)
            {
                FormationInput(true, true, true, true, true, true, true, true, true);
            }
        }

        /// <summary>
        /// Enables the panel and baggage controls; the speed buttons are not touched.
        /// </summary>
        public void EnableButton()
        {
            ButtonStart.Enabled = ButtonStop.Enabled = SwitchMan.Enabled = SwitchAuto.Enabled = SetDetal.Enabled = ResetDetal.Enabled = true;
        }

        /// <summary>
        /// Disables the same six controls that EnableButton enables.
        /// </summary>
        public void DisableButton()
        {
            ButtonStart.Enabled = ButtonStop.Enabled = SwitchMan.Enabled = SwitchAuto.Enabled = SetDetal.Enabled = ResetDetal.Enabled = false;
        }
        #endregion
    }
}
