/*
 * Simulates a boiler on the shared main form: a tank level and a water temperature, each kept as a
 * percentage, driven by the Boolean outputs read from the controller through OPC UA. Drawing
 * builds every control and wires its events, and it must run before any other member, since they
 * all use those controls. SwitchDataPLC fills MainForm.Work4OutValue and shows the valve and
 * heater states. MoveWater then turns those outputs into level and temperature steps and
 * recomputes the switch inputs in MainForm.Work4InValue. FormationInput sends only the changed
 * inputs, with their node addresses, through MainForm.SaveData. InitLW resets the state to 50% and
 * to input values that match it.
 */
using Opc.Ua;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SimObjectOPC
{
    /// <summary>
    /// Holds the boiler scene's controls and its simulated state; it shares its input and output
    /// arrays with the owning form rather than keeping its own copies.
    /// </summary>
    class Work4
    {
        /// <summary>
        /// The owning form, which supplies the address, type and value arrays, SaveData and
        /// StopOnline, and hosts every control this class creates.
        /// </summary>
        private Form1 MainForm;

        /// <summary>
        /// Only stores the form. No control exists until Drawing runs, so the event handlers,
        /// MoveWater and SwitchDataPLC must not be called before it.
        /// </summary>
        public Work4(Form1 Form)
        {
            MainForm = Form;
        }

        #region Формы
        public Label lName; 
        /// <summary>
        /// Tank and TankFilling draw the vessel and its liquid column, which MoveWater resizes. The
        /// Pupe boxes are static pipe segments, stretched to their sizes.
        /// </summary>
        public PictureBox Tank, TankFilling, Pupe1, Pupe2, Pupe3, Pupe4, Pupe5, Pupe6, Pupe8, Pupe9, Pupe10, Pupe11, Pupe12, Pupe13;
        /// <summary>
        /// Valve pictures swap between open and closed images in SwitchDataPLC. The label next to
        /// each shows its output address, Q 0.0 to Q 0.4, which is the index into Work4OutValue.
        /// </summary>
        public PictureBox InValveFast; public Label lAdrInValveFast;
        public PictureBox InValveSlow; public Label lAdrInValveSlow;
        public PictureBox OutValveFast; public Label lAdrOutValveFast;
        public PictureBox OutValveSlow; public Label lAdrOutValveSlow;
        public PictureBox Hand1, Hand2;
        /// <summary>
        /// Level switch lamps for inputs I 0.0 to I 0.3, that is, Work4InValue indices 0 to 3,
        /// recoloured in FormationInput.
        /// </summary>
        public PictureBox LSLLWater; public Label lAdrLSLLWater;
        public PictureBox LSLWater; public Label lAdrLSLWater;
        public PictureBox LSHWater; public Label lAdrLSHWater;
        public PictureBox LSHHWater; public Label lAdrLSHHWater;
        /// <summary>
        /// Push buttons for inputs I 0.6 and I 0.7. They are created disabled, so they get mouse
        /// events only after EnableButton.
        /// </summary>
        public PictureBox ButtonStart; public Label lAdrButtonStart;
        public PictureBox ButtonStop; public Label lAdrButtonStop;
        /// <summary>
        /// External level disturbance; MoveWater reads these two boxes, and their click handlers
        /// keep at most one of them ticked.
        /// </summary>
        public CheckBox chLevalUpWater, chLevalDnWater;
        public PictureBox DisturbanceOn; public Label lNameDisturbanceOn;
        /// <summary>
        /// Shows the level percentage and is overwritten on every MoveWater call.
        /// </summary>
        public TextBox tbProcent;
        public PictureBox Heater; public Label lAdrHeater;
        /// <summary>
        /// Thermometer body and column; TemperFilling is resized from CurrentProcentTemper the same
        /// way TankFilling is resized from the level.
        /// </summary>
        public PictureBox Temper, TemperFilling;
        public PictureBox LSLTemper; public Label lAdrLSLTemper;
        public PictureBox LSHTemper; public Label lAdrLSHTemper;
        public TextBox tbProcentTemper;
        /// <summary>
        /// Each combo box picks a step size from the same six choices, and its handler maps that
        /// choice onto the Delta fields.
        /// </summary>
        public Label lDeltaLeval; public ComboBox cbDeltaLeval;
        public Label lDeltaTemper; public ComboBox cbDeltaTemper;
        public Label lDeltaVosmushen; public ComboBox cbDeltaVosmushen;

        /// <summary>
        /// Level and temperature are kept in the 0 to 100 range. The Delta fields are percentage
        /// points added or removed on each MoveWater call.
        /// </summary>
        public float CurrentProcentLevel, CurrentProcentTemper, DeltaVosmushen, DeltaInValveFast, DeltaInValveSlow,
                     DeltaOutValveFast, DeltaOutValveSlow, DeltaTemperPlus, DeltaTemperMinus;
        #endregion

        /// <summary>
        /// Builds the whole boiler scene on MainForm, sets the starting values, wires the events
        /// and ends by resetting the input array without sending it.
        /// </summary>
        public void Drawing()
        {
            // Stops any running connection before the form is rebuilt for this work.
            MainForm.StopOnline();
            MainForm.NumberCurrentWork = 4;
            // The same starting values are set again by InitLW at the end. They match combo index
            // 2, whose handlers do not fire during setup.
            CurrentProcentTemper = CurrentProcentLevel = 50f;
            DeltaInValveFast = DeltaVosmushen = DeltaOutValveSlow = 0.1f;
            DeltaInValveSlow = DeltaTemperMinus = 0.05f;
            DeltaOutValveFast = 0.2f;
            DeltaTemperPlus = 0.1f;

            #region Form
            MainForm.Size = new Size(720, 569);

            // Each flag becomes true only when every address in its array is non-empty. An empty
            // array leaves it false, and so does an empty entry, because the loop breaks first.
            bool isInAddressFilled = false;
            bool isOutAddressFilled = false;
            for (int i = 0; i < MainForm.Work4InAddress.Length; i++)
            {
                if (MainForm.Work4InAddress[i].Length <= 0)
                {
                    break;
                }
                // Reaching the last index means no earlier entry broke the loop. With 8 addresses
                // and the third empty, the loop stops at i = 2 and the flag stays false.
                if (i == MainForm.Work4InAddress.Length - 1) isInAddressFilled = true;
            }
            for (int i = 0; i < MainForm.Work4OutAddress.Length; i++)
            {
                if (MainForm.Work4OutAddress[i].Length <= 0)
                {
                    break;
                }
                if (i == MainForm.Work4OutAddress.Length - 1) isOutAddressFilled = true;
            }

            lName = new Label()
            {
                Text = "Работа №4. Бойлер.",
                Location = new Point(230, 46),
                Font = new Font("Times New Roman", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                TextAlign = ContentAlignment.MiddleCenter,
                AutoSize = true,
            };
            // The title colour shows whether every input and output address is configured: dark
            // green if so, dark red if not.
            if (isInAddressFilled && isOutAddressFilled)
            {
                lName.ForeColor = Color.DarkGreen;
            }
            else
            {
                lName.ForeColor = Color.DarkRed;
            }

            Tank = new PictureBox()
            {
                Image = Properties.Resources.Tank,
                Location = new Point(170, 80),
                Size = new Size(138, 222),
                SizeMode = PictureBoxSizeMode.Normal,
            };

            // The initial geometry matches 50%: height 216 * 50 / 100 = 108, and top 299 - 108 =
            // 191, the same formula MoveWater uses.
            TankFilling = new PictureBox()
            {
                Image = Properties.Resources.TankFilling,
                Location = new Point(173, 191),
                Size = new Size(132, 108),
                SizeMode = PictureBoxSizeMode.Normal,
            };

            Pupe1 = new PictureBox()
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(112, 113),
                Size = new Size(60, 6),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            Pupe2 = new PictureBox()
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(112, 183),
                Size = new Size(30, 6),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            Pupe3 = new PictureBox()
            {
                Image = Properties.Resources.PupeVer,
                Location = new Point(140, 114),
                Size = new Size(6, 75),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            Pupe4 = new PictureBox()
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(4, 113),
                Size = new Size(56, 6),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            Pupe5 = new PictureBox()
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(30, 183),
                Size = new Size(30, 6),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            Pupe6 = new PictureBox()
            {
                Image = Properties.Resources.PupeVer,
                Location = new Point(30, 116),
                Size = new Size(6, 68),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            // The address labels follow the output order: index 0 fast fill, 1 slow fill, 2 fast
            // drain, 3 heater (Q 0.3 below), 4 slow drain.
            lAdrInValveFast = new Label()
            {
                Text = "Q 0.0(быстро)",
                Location = new Point(30, 70),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            InValveFast = new PictureBox()
            {
                Image = Properties.Resources.ValveClose,
                Location = new Point(60, 90),
                Size = new Size(53, 38),
                SizeMode = PictureBoxSizeMode.Normal,
            };

            lAdrInValveSlow = new Label()
            {
                Text = "Q 0.1(медленно)",
                Location = new Point(30, 200),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            InValveSlow = new PictureBox()
            {
                Image = Properties.Resources.ValveClose,
                Location = new Point(60, 160),
                Size = new Size(53, 38),
                SizeMode = PictureBoxSizeMode.Normal,
            };

            lAdrOutValveFast = new Label()
            {
                Text = "Q 0.2(слив быст.)",
                Location = new Point(16, 247),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            OutValveFast = new PictureBox()
            {
                Image = Properties.Resources.ValveClose,
                Location = new Point(60, 267),
                Size = new Size(53, 38),
                SizeMode = PictureBoxSizeMode.Normal,
            };

            lAdrOutValveSlow = new Label()
            {
                Text = "Q 0.4(слив медл.)",
                Location = new Point(16, 376),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            OutValveSlow = new PictureBox()
            {
                Image = Properties.Resources.ValveClose,
                Location = new Point(60, 336),
                Size = new Size(53, 38),
                SizeMode = PictureBoxSizeMode.Normal,
            };

            Pupe8 = new PictureBox()
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(100, 290),
                Size = new Size(85, 6),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            Pupe9 = new PictureBox()
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(4, 290),
                Size = new Size(60, 6),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            Pupe10 = new PictureBox()
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(112, 359),
                Size = new Size(30, 6),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            Pupe11 = new PictureBox()
            {
                Image = Properties.Resources.PupeVer,
                Location = new Point(140, 290),
                Size = new Size(6, 75),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            Pupe12 = new PictureBox()
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(30, 359),
                Size = new Size(30, 6),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            Pupe13 = new PictureBox()
            {
                Image = Properties.Resources.PupeVer,
                Location = new Point(30, 291),
                Size = new Size(6, 68),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            Hand1 = new PictureBox()
            {
                Image = Properties.Resources.Hand1,
                Location = new Point(15, 100),
                Size = new Size(30, 10),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            Hand2 = new PictureBox()
            {
                Image = Properties.Resources.Hand2,
                Location = new Point(15, 275),
                Size = new Size(30, 10),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            // The two low switches start green and the two high switches start in the other image,
            // in line with a level of 50% and InitLW's input values.
            LSLLWater = new PictureBox()
            {
                Image = Properties.Resources.green,
                Location = new Point(310, 262),
                Size = new Size(26, 26),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };
            lAdrLSLLWater = new Label()
            {
                Text = "I 0.0",
                Location = new Point(340, 266),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };

            LSLWater = new PictureBox()
            {
                Image = Properties.Resources.green,
                Location = new Point(310, 222),
                Size = new Size(26, 26),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };
            lAdrLSLWater = new Label()
            {
                Text = "I 0.1",
                Location = new Point(340, 226),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };

            LSHWater = new PictureBox()
            {
                Image = Properties.Resources.beiyong,
                Location = new Point(310, 136),
                Size = new Size(26, 26),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };
            lAdrLSHWater = new Label()
            {
                Text = "I 0.2",
                Location = new Point(340, 140),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };

            LSHHWater = new PictureBox()
            {
                Image = Properties.Resources.beiyong,
                Location = new Point(310, 94),
                Size = new Size(26, 26),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };
            lAdrLSHHWater = new Label()
            {
                Text = "I 0.3",
                Location = new Point(340, 98),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };

            // The start image is the released one; FormationInput swaps it to the pressed image
            // while input 6 is true.
            ButtonStart = new PictureBox()
            {
                Image = Properties.Resources.btn_g_u_color,
                Location = new Point(436, 124),
                Size = new Size(70, 70),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Enabled = false,
            };
            lAdrButtonStart = new Label()
            {
                Text = "Старт регулирования\r\n(I 0.6)",
                Location = new Point(390, 82),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };

            // The stop button starts with the released image, which FormationInput shows when
            // input 7 is true. Its signal is true at rest and false while pressed.
            ButtonStop = new PictureBox()
            {
                Image = Properties.Resources.btn_r_u,
                Location = new Point(436, 254),
                Size = new Size(70, 70),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Enabled = false,
            };
            lAdrButtonStop = new Label()
            {
                Text = "Стоп регулирования\r\n(I 0.7)",
                Location = new Point(390, 212),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };

            chLevalUpWater = new CheckBox()
            {
                AutoSize = true,
                Location = new Point(320, 378),
                Text = "Возмущение уровня на увеличение",
                Size = new Size(20, 20),
                UseVisualStyleBackColor = true,
                TextAlign = ContentAlignment.MiddleCenter
            };

            chLevalDnWater = new CheckBox()
            {
                AutoSize = true,
                Location = new Point(320, 394),
                Text = "Возмущение уровня на уменьшение",
                Size = new Size(20, 20),
                UseVisualStyleBackColor = true,
                TextAlign = ContentAlignment.MiddleCenter
            };

            // MaxLength limits typing only; MoveWater writes the full float text here regardless.
            tbProcent = new TextBox()
            {
                Location = new Point(310, 182),
                MaxLength = 5,
                Width = 40,
                Text = "50.0"
            };

            DisturbanceOn = new PictureBox()
            {
                Image = Properties.Resources.beiyong,
                Location = new Point(320, 418),
                Size = new Size(20, 20),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            lNameDisturbanceOn = new Label()
            {
                Text = "Идет внешнее возмущение",
                Location = new Point(340, 420),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };

            Heater = new PictureBox()
            {
                Image = Properties.Resources.HeaterOff,
                Location = new Point(200, 302),
                Size = new Size(70, 34),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            lAdrHeater = new Label()
            {
                Text = "Q 0.3",
                Location = new Point(158, 308),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };

            // The thermometer overlaps the tank picture, so it is raised above TankFilling in the
            // z-order section below.
            Temper = new PictureBox()
            {
                Image = Properties.Resources.Thermometer,
                Location = new Point(173, 150),
                Size = new Size(40, 140),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            // Initial geometry matches 50%: height 136 * 50 / 100 = 68 and top 288 - 68 = 220, as
            // MoveWater computes.
            TemperFilling = new PictureBox()
            {
                Image = Properties.Resources.ThermometerFilling,
                Location = new Point(198, 220),
                Size = new Size(13, 68),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };

            // The lamp for input 4 (temperature at or above 30%) starts green and the one for
            // input 5 (at or above 70%) starts off, as at 50%.
            LSLTemper = new PictureBox()
            {
                Image = Properties.Resources.green,
                Location = new Point(213, 240),
                Size = new Size(17, 17),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };
            lAdrLSLTemper = new Label()
            {
                Text = "I 0.4",
                Location = new Point(230, 240),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };

            LSHTemper = new PictureBox()
            {
                Image = Properties.Resources.beiyong,
                Location = new Point(213, 186),
                Size = new Size(17, 17),
                SizeMode = PictureBoxSizeMode.StretchImage,
            };
            lAdrLSHTemper = new Label()
            {
                Text = "I 0.5",
                Location = new Point(230, 186),
                Font = new Font("Times New Roman", 10.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };

            tbProcentTemper = new TextBox()
            {
                Location = new Point(213, 212),
                MaxLength = 5,
                Width = 40,
                Text = "50.0",
            };

            #region Приращения
            lDeltaLeval = new Label()
            {
                Text = "Приращение уровня при \nзаполнении быстрым клапаном\n(для медленного клапана и\nклапана слива выбирается\nавтоматически)",
                Location = new Point(530, 118),
                Font = new Font("Times New Roman", 7.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            // The items are added after the control is placed on the form, below; DropDownList
            // keeps the user to those listed values.
            cbDeltaLeval = new ComboBox()
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                FormattingEnabled = true,
                Location = new Point(590, 190),
                Size = new Size(60, 25),
            };

            lDeltaTemper = new Label()
            {
                Text = "Приращение температуры при \nвключенном нагревателе\n(для убывания температуры\nуставка выбирается\nавтоматически)",
                Location = new Point(530, 250),
                Font = new Font("Times New Roman", 7.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            cbDeltaTemper = new ComboBox()
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                FormattingEnabled = true,
                Location = new Point(590, 322),
                Size = new Size(60, 25),
            };

            lDeltaVosmushen = new Label()
            {
                Text = "Приращение возмущения",
                Location = new Point(546, 380),
                Font = new Font("Times New Roman", 7.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            cbDeltaVosmushen = new ComboBox()
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                FormattingEnabled = true,
                Location = new Point(584, 400),
                Size = new Size(60, 25),
            };
            #endregion
            #endregion
            #region Controls
            // In WinForms, controls added earlier sit in front of later ones, so the adding order
            // sets the initial stacking.
            MainForm.Controls.Add(lName);
            MainForm.Controls.Add(Tank);
            MainForm.Controls.Add(TankFilling);
            MainForm.Controls.Add(Pupe1);
            MainForm.Controls.Add(Pupe2);
            MainForm.Controls.Add(Pupe3);
            MainForm.Controls.Add(Pupe4);
            MainForm.Controls.Add(Pupe5);
            MainForm.Controls.Add(Pupe6);
            MainForm.Controls.Add(InValveFast);
            MainForm.Controls.Add(lAdrInValveFast);
            MainForm.Controls.Add(InValveSlow);
            MainForm.Controls.Add(lAdrInValveSlow);
            MainForm.Controls.Add(OutValveFast);
            MainForm.Controls.Add(lAdrOutValveFast);
            MainForm.Controls.Add(OutValveSlow);
            MainForm.Controls.Add(lAdrOutValveSlow);
            MainForm.Controls.Add(Pupe8);
            MainForm.Controls.Add(Pupe9);
            MainForm.Controls.Add(Pupe10);
            MainForm.Controls.Add(Pupe11);
            MainForm.Controls.Add(Pupe12);
            MainForm.Controls.Add(Pupe13);
            MainForm.Controls.Add(Hand1);
            MainForm.Controls.Add(Hand2);
            MainForm.Controls.Add(LSLLWater);
            MainForm.Controls.Add(lAdrLSLLWater);
            MainForm.Controls.Add(LSLWater);
            MainForm.Controls.Add(lAdrLSLWater);
            MainForm.Controls.Add(LSHWater);
            MainForm.Controls.Add(lAdrLSHWater);
            MainForm.Controls.Add(LSHHWater);
            MainForm.Controls.Add(lAdrLSHHWater);
            MainForm.Controls.Add(ButtonStart);
            MainForm.Controls.Add(lAdrButtonStart);
            MainForm.Controls.Add(ButtonStop);
            MainForm.Controls.Add(lAdrButtonStop);
            MainForm.Controls.Add(chLevalUpWater);
            MainForm.Controls.Add(chLevalDnWater);
            MainForm.Controls.Add(tbProcent);
            MainForm.Controls.Add(DisturbanceOn);
            MainForm.Controls.Add(lNameDisturbanceOn);
            MainForm.Controls.Add(Heater);
            MainForm.Controls.Add(lAdrHeater);
            MainForm.Controls.Add(Temper);
            MainForm.Controls.Add(TemperFilling);
            MainForm.Controls.Add(LSLTemper);
            MainForm.Controls.Add(lAdrLSLTemper);
            MainForm.Controls.Add(LSHTemper);
            MainForm.Controls.Add(lAdrLSHTemper);
            MainForm.Controls.Add(tbProcentTemper);
            MainForm.Controls.Add(lDeltaLeval);
            MainForm.Controls.Add(cbDeltaLeval);
            // Index 2 is 0.1, the default step. Setting it here raises no handler, because the
            // handlers are attached further down.
            cbDeltaLeval.Items.AddRange(new object[] { "0.02", "0.05", "0.1", "0.2", "0.5", "1" });
            cbDeltaLeval.SelectedIndex = 2;
            MainForm.Controls.Add(lDeltaTemper);
            MainForm.Controls.Add(cbDeltaTemper);
            cbDeltaTemper.Items.AddRange(new object[] { "0.02", "0.05", "0.1", "0.2", "0.5", "1" });
            cbDeltaTemper.SelectedIndex = 2;
            MainForm.Controls.Add(lDeltaVosmushen);
            MainForm.Controls.Add(cbDeltaVosmushen);
            cbDeltaVosmushen.Items.AddRange(new object[] { "0.02", "0.05", "0.1", "0.2", "0.5", "1" });
            cbDeltaVosmushen.SelectedIndex = 2;
            #endregion
            #region Поправить порядок отображения
            // Tank was added before TankFilling and so sits in front of it. Each BringToFront
            // moves its control to the very front, so the last call here ends up topmost.
            TankFilling.BringToFront();
            Temper.BringToFront();
            TemperFilling.BringToFront();
            LSLTemper.BringToFront();
            lAdrLSLTemper.BringToFront();
            LSHTemper.BringToFront();
            lAdrLSHTemper.BringToFront();
            tbProcentTemper.BringToFront();
            #endregion
            #region Обработка событий
            // With KeyPreview off, key events go straight to the focused control, not to the form
            // first.
            MainForm.KeyPreview = false;
            chLevalUpWater.Click += new EventHandler(chLevalUpWater_Click);
            chLevalDnWater.Click += new EventHandler(chLevalDnWater_Click);
            // Press and release are handled separately, so the controller sees the button held for
            // as long as the mouse is down.
            ButtonStart.MouseDown += new MouseEventHandler(ButtonStart_MouseDown);
            ButtonStart.MouseUp += new MouseEventHandler(ButtonStart_MouseUp);
            ButtonStop.MouseDown += new MouseEventHandler(ButtonStop_MouseDown);
            ButtonStop.MouseUp += new MouseEventHandler(ButtonStop_MouseUp);
            // Subscribed after SelectedIndex is set, so changing the step only takes effect when
            // the user picks a new value.
            cbDeltaVosmushen.SelectedIndexChanged += new EventHandler(cbDeltaVosmushen_SelectedIndexChanged);
            cbDeltaLeval.SelectedIndexChanged += new EventHandler(cbDeltaLeval_SelectedIndexChanged);
            cbDeltaTemper.SelectedIndexChanged += new EventHandler(cbDeltaTemper_SelectedIndexChanged);
            ButtonStart.MouseEnter += new EventHandler(ButtonStartMouseEnter);
            ButtonStop.MouseEnter += new EventHandler(ButtonStopMouseEnter);
            #endregion

            // Keeps both buttons inert until EnableButton is called.
            DisableButton();
            // Passing false resets the level, temperature, steps and input array without writing
            // anything to the server.
            InitLW(false);
        }

        /// <summary>
        /// Shows a hand cursor over the picture acting as a button.
        /// </summary>
        void ButtonStartMouseEnter(object sender, EventArgs e)
        {
            ButtonStart.Cursor = Cursors.Hand;
        }

        void ButtonStopMouseEnter(object sender, EventArgs e)
        {
            ButtonStop.Cursor = Cursors.Hand;
        }

        #region События
        /// <summary>
        /// Unticks the other disturbance box if both are ticked, so up and down never add and
        /// subtract at the same time.
        /// </summary>
        void chLevalUpWater_Click(object sender, EventArgs e)
        {
            if (chLevalUpWater.Checked && chLevalDnWater.Checked) chLevalDnWater.Checked = false;
        }

        void chLevalDnWater_Click(object sender, EventArgs e)
        {
            if (chLevalDnWater.Checked && chLevalUpWater.Checked) chLevalUpWater.Checked = false;
        }

        /// <summary>
        /// Sets input I 0.6 while the mouse is down and sends only that input; the eighth flag
        /// stays false.
        /// </summary>
        void ButtonStart_MouseDown(object sender, MouseEventArgs e)
        {
            MainForm.Work4InValue[6] = true;
            FormationInput(false,false,false,false,false,false, true, false);
        }

        void ButtonStart_MouseUp(object sender, MouseEventArgs e)
        {
            MainForm.Work4InValue[6] = false;
            FormationInput(false, false, false, false, false, false, true, false);
        }

        /// <summary>
        /// The stop input is inverted: pressing writes false and releasing writes true, matching
        /// the true rest value set in InitLW.
        /// </summary>
        void ButtonStop_MouseDown(object sender, MouseEventArgs e)
        {
            MainForm.Work4InValue[7] = false;
            FormationInput(false, false, false, false, false, false, false, true);
        }

        void ButtonStop_MouseUp(object sender, MouseEventArgs e)
        {
            MainForm.Work4InValue[7] = true;
            FormationInput(false, false, false, false, false, false, false, true);
        }

        /// <summary>
        /// Maps the chosen index onto the disturbance step added or removed per MoveWater call. The
        /// default branch keeps 0.1 when nothing is selected (index -1).
        /// </summary>
        void cbDeltaVosmushen_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbDeltaVosmushen.SelectedIndex)
            {
                case 0:
                    DeltaVosmushen = 0.02f;
                    break;
                case 1:
                    DeltaVosmushen = 0.05f;
                    break;
                case 2:
                    DeltaVosmushen = 0.1f;
                    break;
                case 3:
                    DeltaVosmushen = 0.2f;
                    break;
                case 4:
                    DeltaVosmushen = 0.5f;
                    break;
                case 5:
                    DeltaVosmushen = 1f;
                    break;
                default:
                    DeltaVosmushen = 0.1f;
                    break;
            }
        }

        /// <summary>
        /// Derives all four level steps from the fast-fill choice. The slow fill is half of it, the
        /// fast drain double and the slow drain equal. For index 3: fill 0.2 / 0.1, drain 0.4 / 0.2
        /// per call.
        /// </summary>
        void cbDeltaLeval_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbDeltaLeval.SelectedIndex)
            {
                case 0:
                    DeltaOutValveSlow = DeltaInValveFast = 0.02f;
                    DeltaInValveSlow = 0.01f;
                    DeltaOutValveFast = 0.04f;
                    break;
                case 1:
                    DeltaOutValveSlow = DeltaInValveFast = 0.05f;
                    DeltaInValveSlow = 0.025f;
                    DeltaOutValveFast = 0.1f;
                    break;
                case 2:
                    DeltaOutValveSlow = DeltaInValveFast = 0.1f;
                    DeltaInValveSlow = 0.05f;
                    DeltaOutValveFast = 0.2f;
                    break;
                case 3:
                    DeltaOutValveSlow = DeltaInValveFast = 0.2f;
                    DeltaInValveSlow = 0.1f;
                    DeltaOutValveFast = 0.4f;
                    break;
                case 4:
                    DeltaOutValveSlow = DeltaInValveFast = 0.5f;
                    DeltaInValveSlow = 0.25f;
                    DeltaOutValveFast = 1f;
                    break;
                case 5:
                    DeltaOutValveSlow = DeltaInValveFast = 1f;
                    DeltaInValveSlow = 0.5f;
                    DeltaOutValveFast = 2f;
                    break;
                default:
                    DeltaOutValveSlow = DeltaInValveFast = 0.1f;
                    DeltaInValveSlow = 0.05f;
                    DeltaOutValveFast = 0.2f;
                    break;
            }
        }

        /// <summary>
        /// Sets the heating step and the smaller cooling step. For index 4, the heater adds 0.5 per
        /// call and cooling removes 0.2 when it is off.
        /// </summary>
        void cbDeltaTemper_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbDeltaTemper.SelectedIndex)
            {
                case 0:
                    DeltaTemperPlus = 0.02f;
                    DeltaTemperMinus = 0.01f;
                    break;
                case 1:
                    DeltaTemperPlus = 0.05f;
                    DeltaTemperMinus = 0.02f;
                    break;
                case 2:
                    DeltaTemperPlus = 0.1f;
                    DeltaTemperMinus = 0.05f;
                    break;
                case 3:
                    DeltaTemperPlus = 0.2f;
                    DeltaTemperMinus = 0.1f;
                    break;
                case 4:
                    DeltaTemperPlus = 0.5f;
                    DeltaTemperMinus = 0.2f;
                    break;
                case 5:
                    DeltaTemperPlus = 1f;
                    DeltaTemperMinus = 0.5f;
                    break;
                default:
                    DeltaTemperPlus = 0.1f;
                    DeltaTemperMinus = 0.05f;
                    break;
            }
        }
        #endregion

        #region Изменение параметров
        /// <summary>
        /// Advances the simulation by one step. It sums the level and temperature changes from the
        /// current outputs, clamps them, redraws the columns, recomputes the six switch inputs, and
        /// sends only those whose value flipped.
        /// </summary>
        public void MoveWater()
        {
            float DeltaLevel = 0f, DeltaTemper = 0f;
            // Snapshot of the six switch inputs before this step, used below to detect edges.
            bool Old1 = (bool)MainForm.Work4InValue[0], Old2 = (bool)MainForm.Work4InValue[1],
                 Old3 = (bool)MainForm.Work4InValue[2], Old4 = (bool)MainForm.Work4InValue[3],
                 Old5 = (bool)MainForm.Work4InValue[4], Old6 = (bool)MainForm.Work4InValue[5];

            // The disturbance is added on top of any valve flow, so ticking a box can still move
            // the level while the valves balance each other.
            if (chLevalUpWater.Checked) DeltaLevel += DeltaVosmushen;
            if (chLevalDnWater.Checked) DeltaLevel -= DeltaVosmushen;
            // Outputs 0 and 1 fill and outputs 2 and 4 drain; output 3 is the heater and is not
            // part of the level. Each unboxing cast throws if the slot does not hold a bool. With
            // the default steps, fast fill plus slow drain gives 0.1 - 0.1 = 0, so the level
            // holds.
            if ((bool)MainForm.Work4OutValue[0]) DeltaLevel += DeltaInValveFast;
            if ((bool)MainForm.Work4OutValue[1]) DeltaLevel += DeltaInValveSlow;
            if ((bool)MainForm.Work4OutValue[2]) DeltaLevel -= DeltaOutValveFast;
            if ((bool)MainForm.Work4OutValue[4]) DeltaLevel -= DeltaOutValveSlow;

            // Clamped to 0 to 100 so the column height below stays between 0 and 216 pixels.
            CurrentProcentLevel += DeltaLevel;
            if (CurrentProcentLevel > 100f) CurrentProcentLevel = 100f;
            if (CurrentProcentLevel < 0f) CurrentProcentLevel = 0f;
            ///Установка значения процента в бак///
            tbProcent.Text = CurrentProcentLevel.ToString();
            // The column grows upward: its height is 216 * level / 100, truncated, and its top is
            // 299 minus that height. At 75% the height is 162 and the top is 137; the bottom stays
            // at 299.
            TankFilling.Size = new Size(132, (int)((216 * CurrentProcentLevel) / 100));
            TankFilling.Location = new Point(173, 299 - TankFilling.Size.Height);

            // With the heater off, the temperature always falls by DeltaTemperMinus, until it is
            // clamped at 0.
            if ((bool)MainForm.Work4OutValue[3]) DeltaTemper += DeltaTemperPlus;
            else DeltaTemper -= DeltaTemperMinus;

            CurrentProcentTemper += DeltaTemper;
            if (CurrentProcentTemper > 100f) CurrentProcentTemper = 100f;
            if (CurrentProcentTemper < 0f) CurrentProcentTemper = 0f;
            tbProcentTemper.Text = CurrentProcentTemper.ToString();
            // Same bottom-anchored scaling as the tank, with 136 pixels for 100% and the bottom at
            // 288. At 25% the height is 34 and the top 254.
            TemperFilling.Size = new Size(13, (int)((136 * CurrentProcentTemper) / 100));
            TemperFilling.Location = new Point(198, 288 - TemperFilling.Size.Height);

            // Thresholds for inputs 0 to 3: level at or above 10, 30, 70 and 90%. Inputs 4 and 5
            // use 30 and 70% of temperature. Reaching the threshold exactly counts as on.
            if (CurrentProcentLevel >= 10f) MainForm.Work4InValue[0] = true;
            else MainForm.Work4InValue[0] = false;

            if (CurrentProcentLevel >= 30f) MainForm.Work4InValue[1] = true;
            else MainForm.Work4InValue[1] = false;

            if (CurrentProcentLevel >= 70f) MainForm.Work4InValue[2] = true;
            else MainForm.Work4InValue[2] = false;

            if (CurrentProcentLevel >= 90f) MainForm.Work4InValue[3] = true;
            else MainForm.Work4InValue[3] = false;

            if (CurrentProcentTemper >= 30f) MainForm.Work4InValue[4] = true;
            else MainForm.Work4InValue[4] = false;

            if (CurrentProcentTemper >= 70f) MainForm.Work4InValue[5] = true;
            else MainForm.Work4InValue[5] = false;

            bool NewT1 = false, NewT2 = false, NewT3 = false, NewT4 = false, NewT5 = false, NewT6 = false;

            // XOR marks only the inputs that changed. For example, a level going from 69.95 to
            // 70.05 flips input 2 from false to true, so only NewT3 is set and only that address
            // is written.
            if (Old1 ^ (bool)MainForm.Work4InValue[0]) NewT1 = true;
            if (Old2 ^ (bool)MainForm.Work4InValue[1]) NewT2 = true;
            if (Old3 ^ (bool)MainForm.Work4InValue[2]) NewT3 = true;
            if (Old4 ^ (bool)MainForm.Work4InValue[3]) NewT4 = true;
            if (Old5 ^ (bool)MainForm.Work4InValue[4]) NewT5 = true;
            if (Old6 ^ (bool)MainForm.Work4InValue[5]) NewT6 = true;

            // Skips the write entirely when no switch changed, so SaveData is not called with
            // empty arrays on quiet steps.
            if (NewT1 | NewT2 | NewT3 | NewT4 | NewT5 | NewT6)
                FormationInput(NewT1, NewT2, NewT3, NewT4, NewT5, NewT6, false, false);
        }

        /// <summary>
        /// Sends a subset of the eight inputs. Each true flag adds Work4InAddress[i] and
        /// Work4InValue[i] at the same position in two parallel lists and refreshes the matching
        /// indicator image. Both lists are then passed to SaveData in flag order, so the i-th node
        /// id pairs with the i-th value. With every flag false, both arrays are empty.
        /// </summary>
        public void FormationInput(bool Tag1, bool Tag2, bool Tag3, bool Tag4, bool Tag5, bool Tag6, bool Tag7, bool Tag8)
        {
            List<string> NodeIdsStr = new List<string>();
            List<object> Values = new List<object>();

            // Green means the switch is on; the other image means off. The same pattern repeats
            // for each switch below.
            if (Tag1)
            {
                NodeIdsStr.Add(MainForm.Work4InAddress[0]);
                Values.Add((bool)MainForm.Work4InValue[0]);

                if ((bool)MainForm.Work4InValue[0]) LSLLWater.Image = Properties.Resources.green;
                else LSLLWater.Image = Properties.Resources.beiyong;
            }

            if (Tag2)
            {
                NodeIdsStr.Add(MainForm.Work4InAddress[1]);
                Values.Add((bool)MainForm.Work4InValue[1]);

                if ((bool)MainForm.Work4InValue[1]) LSLWater.Image = Properties.Resources.green;
                else LSLWater.Image = Properties.Resources.beiyong;
            }

            if (Tag3)
            {
                NodeIdsStr.Add(MainForm.Work4InAddress[2]);
                Values.Add((bool)MainForm.Work4InValue[2]);

                if ((bool)MainForm.Work4InValue[2]) LSHWater.Image = Properties.Resources.green;
                else LSHWater.Image = Properties.Resources.beiyong;
            }

            if (Tag4)
            {
                NodeIdsStr.Add(MainForm.Work4InAddress[3]);
                Values.Add((bool)MainForm.Work4InValue[3]);

                if ((bool)MainForm.Work4InValue[3]) LSHHWater.Image = Properties.Resources.green;
                else LSHHWater.Image = Properties.Resources.beiyong;
            }

            if (Tag5)
            {
                NodeIdsStr.Add(MainForm.Work4InAddress[4]);
                Values.Add((bool)MainForm.Work4InValue[4]);

                if ((bool)MainForm.Work4InValue[4]) LSLTemper.Image = Properties.Resources.green;
                else LSLTemper.Image = Properties.Resources.beiyong;
            }

            if (Tag6)
            {
                NodeIdsStr.Add(MainForm.Work4InAddress[5]);
                Values.Add((bool)MainForm.Work4InValue[5]);

                if ((bool)MainForm.Work4InValue[5]) LSHTemper.Image = Properties.Resources.green;
                else LSHTemper.Image = Properties.Resources.beiyong;
            }

            // Input 6 shows the pressed start image while true and the released one while false.
            if (Tag7)
            {
                NodeIdsStr.Add(MainForm.Work4InAddress[6]);
                Values.Add((bool)MainForm.Work4InValue[6]);

                if ((bool)MainForm.Work4InValue[6]) ButtonStart.Image = Properties.Resources.btn_g_d_color;
                else ButtonStart.Image = Properties.Resources.btn_g_u_color;
            }

            if (Tag8)
            {
                NodeIdsStr.Add(MainForm.Work4InAddress[7]);
                Values.Add((bool)MainForm.Work4InValue[7]);

                // For stop, true is the rest state, so true shows the released image and false the
                // pressed one.
                if ((bool)MainForm.Work4InValue[7]) ButtonStop.Image = Properties.Resources.btn_r_u;
                else ButtonStop.Image = Properties.Resources.btn_r_d;
            }

            MainForm.SaveData(NodeIdsStr.ToArray(), Values.ToArray());
        }

        /// <summary>
        /// Stores the values read from the server into Work4OutValue, position by position, then
        /// shows valve and heater states from outputs 0 to 4. Any exception stops the connection
        /// and shows a message. The disturbance lamp is updated afterwards either way.
        /// </summary>
        public void SwitchDataPLC(List<DataValue> dataValues)
        {
            try
            {
                  // The number of values read drives the loop, and each position i is matched with
                  // Work4OutType[i] and Work4OutValue[i].
                  for (int i = 0; i < dataValues.Count; i++)
                  {
                    // Each conversion is an unboxing cast, so a wrapped value whose runtime type
                    // differs from the configured type name throws and lands in the catch. A type
                    // name matching none of the four leaves that slot unchanged.
                    if (MainForm.Work4OutType[i] == "Boolean") MainForm.Work4OutValue[i] = (bool)dataValues[i].WrappedValue.Value;
                    if (MainForm.Work4OutType[i] == "Int16") MainForm.Work4OutValue[i] = (Int16)dataValues[i].WrappedValue.Value;
                    if (MainForm.Work4OutType[i] == "Int32") MainForm.Work4OutValue[i] = (Int32)dataValues[i].WrappedValue.Value;
                    if (MainForm.Work4OutType[i] == "Float") MainForm.Work4OutValue[i] = (float)dataValues[i].WrappedValue.Value;
                  }
                // Outputs 0 to 4 are read as bool here, so all five slots must hold Boolean
                // values. A numeric type configured for one of them makes the cast throw.
                if ((bool)MainForm.Work4OutValue[0]) InValveFast.Image = Properties.Resources.ValveOpen;
                else InValveFast.Image = Properties.Resources.ValveClose;

                if ((bool)MainForm.Work4OutValue[1]) InValveSlow.Image = Properties.Resources.ValveOpen;
                else InValveSlow.Image = Properties.Resources.ValveClose;

                if ((bool)MainForm.Work4OutValue[2]) OutValveFast.Image = Properties.Resources.ValveOpen;
                else OutValveFast.Image = Properties.Resources.ValveClose;

                // Output 3 drives the heater image; MoveWater uses the same output to choose
                // between heating and cooling.
                if ((bool)MainForm.Work4OutValue[3]) Heater.Image = Properties.Resources.HeaterOn;
                else Heater.Image = Properties.Resources.HeaterOff;

                if ((bool)MainForm.Work4OutValue[4]) OutValveSlow.Image = Properties.Resources.ValveOpen;
                else OutValveSlow.Image = Properties.Resources.ValveClose;
            }
            catch (Exception)
            {
                // Reading is stopped before the message box appears, so the failure is reported
                // once rather than on every further read.
                MainForm.StopOnline();
                MessageBox.Show("Не смогли считать переменную. Возмажно не определена выходная переменная, возможна потеря связи");
            }

            // This runs after the try block, so the disturbance lamp is refreshed even when the
            // read failed.
            if (chLevalUpWater.Checked || chLevalDnWater.Checked)
            {
                DisturbanceOn.Image = Properties.Resources.red;
            }
            else
            {
                DisturbanceOn.Image = Properties.Resources.beiyong;
            }
        }

        /// <summary>
        /// Restores level and temperature to 50% and the steps to their index-2 values, and
        /// replaces the whole input array. Passing true also writes all eight inputs to the server.
        /// </summary>
        public void InitLW(bool withSave)
        {
            CurrentProcentTemper = CurrentProcentLevel = 50f;
            DeltaInValveFast = DeltaOutValveSlow = DeltaVosmushen = 0.1f;
            DeltaInValveSlow = DeltaTemperMinus = 0.05f;
            DeltaOutValveFast = 0.2f;
            DeltaTemperPlus = 0.1f;

            // These values are what the switches and buttons show at 50% level and 50%
            // temperature: the two low level switches on, the two high ones off, the low
            // temperature switch on, the high one off, start released (false), and stop at rest
            // (true).
            MainForm.Work4InValue = new object[] { true, true, false, false, true, false, false, true };
            // Drawing passes false because no connection is running there; passing true sends all
            // eight inputs in a single SaveData call.
            if (withSave)
            {
                FormationInput(true, true, true, true, true, true, true, true);
            }
        }
        #endregion

        /// <summary>
        /// Enables both push buttons; until then a disabled PictureBox gets no mouse events, so
        /// inputs 6 and 7 cannot change.
        /// </summary>
        public void EnableButton()
        {
            ButtonStart.Enabled = ButtonStop.Enabled = true;
        }

        /// <summary>
        /// Disables both push buttons, so their mouse handlers no longer run and inputs 6 and 7
        /// stay at their last values.
        /// </summary>
        public void DisableButton()
        {
            ButtonStart.Enabled = ButtonStop.Enabled = false;
        }
    }
}
