/*
 * Simulates a part-sorting station on the main form: parts fall, move left in step with a piston,
 * drop down a column and leave along three rows, two of them gated by pushers. Drawing builds
 * every control, wires the four click handlers and calls InitLW, which empties the ten-slot Detal
 * array and resets the thirteen input values; Drawing has to run before any other member, because
 * every control field is created there. MainForm.Work7InValue and Work7OutValue are the shared
 * state. SwitchDataPLC copies incoming output values into Work7OutValue and redraws the actuator
 * pictures, while AnalisAllDetal, the piston methods and the pusher methods read those outputs,
 * move pictures one pixel per call and flip input values. Every changed input goes through
 * FormationInput, which redraws its indicator and hands address and value to MainForm.SaveData;
 * picture positions are themselves the simulation state, so the literal pixel values in the
 * movement checks depend on the layout built in Drawing.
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
    /// One instance holds the controls and part list of a single drawn scene; the constructor
    /// creates nothing, so any member other than Drawing meets null control fields and a null Detal
    /// array if it runs first.
    /// </summary>
    class Work7
    {
        public Label lName;
        /// <summary>
        /// X limits for the left edge of Porshen2: output 2 pulls it back toward 106, and without
        /// output 2 it returns toward 126, where it is drawn at start. Parts pass the point it
        /// guards only while it is at 106 or less and nothing blocks it.
        /// </summary>
        public const int LSPorshen2Ret = 106;
        public const int LSPorshen2Ext = 126;
        /// <summary>
        /// X limits for the left edge of Porshen1: it is drawn at 274 and extends leftward to 213.
        /// Past either limit a 15-call delay lets it creep on to 198 or 314, where the broken image
        /// is shown.
        /// </summary>
        public const int LSPorshen1Ret = 274;
        public const int LSPorshen1Ext = 213;
        /// <summary>
        /// The positions of these pictures are the simulation state: the movement methods read and
        /// write Location directly instead of keeping separate numbers, so Porshen1.Location.X is
        /// the piston stroke itself.
        /// </summary>
        public PictureBox Cyl1, Porshen1, line1, line2, line3, line4, line5, line6, line7, line8, line9, line10, line11, line12, line13, line14, TolkSkat1, TolkSkat2, Motor1, Motor2, LSRetractCylindr;
        /// <summary>
        /// The lAdr labels only carry the signal names shown beside each picture; indicator
        /// pictures are redrawn by FormationInput and actuator pictures by SwitchDataPLC.
        /// </summary>
        public Label lAdrLSRetract;
        public PictureBox LSExtendCylindr;
        public Label lAdrLSExtend;
        public PictureBox LSAvailability;
        public Label lAdrLSAvailability;
        public PictureBox LSColor;
        public Label lAdrLSColor;
        public PictureBox LSSilver;
        public Label lAdrLSSilver;
        public PictureBox Cyl2, Porshen2, Raspredelitel1;
        public Label lAdrRaspredelitel1;
        public PictureBox Raspredelitel2;
        public Label lAdr1Raspredelitel2, lAdr2Raspredelitel2;
        public PictureBox LSExtndOtsek1;
        public Label lAdrLSExtndOtsek1;
        public PictureBox LSRetrctOtsek1;
        public Label lAdrLSRetrctOtsek1;
        public PictureBox LSExtndOtsek2;
        public Label lAdrLSExtndOtsek2;
        public PictureBox LSRetrctOtsek2;
        public Label lAdrLSRetrctOtsek2;
        public PictureBox LSOtsek1;
        public Label lAdrLSOtsek1;
        public PictureBox LSOtsek2;
        public Label lAdrLSOtsek2;
        public PictureBox LSOtsek3;
        public Label lAdrLSOtsek3;
        /// <summary>
        /// The checked button fixes the Tag of each new part: 100 for rbSwDetalBlack, 101 for
        /// rbSwDetalSilver and 102 otherwise. AnalisOneDetal turns that Tag into sensor inputs 2 to
        /// 4 when the part lands.
        /// </summary>
        public GroupBox gbSwDetal;
        public RadioButton rbSwDetalSilver, rbSwDetalYelloy, rbSwDetalBlack;
        public Button btSwDetal;
        public PictureBox MoveMotorOtsek1Ext, MoveMotorOtsek1Rtr;
        public Label lAdrMoveMotorOtsek1Ext, lAdrMoveMotorOtsek1Rtr;
        public PictureBox MoveMotorOtsek2Ext, MoveMotorOtsek2Rtr;
        public Label lAdrMoveMotorOtsek2Ext, lAdrMoveMotorOtsek2Rtr;
        public PictureBox btAnableWork;
        public Label lAdrAnable;
        /// <summary>
        /// bmModel is reloaded on every add click and given to the new part picture; bmBroke is the
        /// blot that pbBroke shows when a crash check in MovePorshen2 or MoveExtPorshen1 fires.
        /// </summary>
        public Bitmap bmBroke, bmModel;
        public PictureBox pbBroke;
        /// <summary>
        /// Direction markers: MovePorshen2 shows either Move1Down or Move1Stop on each call, and
        /// MoveExtMotOts shows one of the three markers it is given, chosen by pusher position.
        /// </summary>
        public PictureBox Move1Down, Move1Stop, Move2Down, Move2Right, Move2Stop, Move3Down, Move3Right, Move3Stop;
        public Button btSpeedPlus, btSpeedMinus;
        /// <summary>
        /// The NumberCurrentSkat labels show outputs 7 to 10 as text in SwitchDataPLC; the
        /// TextNumber labels are fixed captions.
        /// </summary>
        public Label TextNumberCurrentSkat1, TextNumberCurrentSkat2, TextNumberCurrentSkat3, TextNumberCurrentSkatAll;
        public Label NumberCurrentSkat1, NumberCurrentSkat2, NumberCurrentSkat3, NumberCurrentSkatAll;
        /// <summary>
        /// Overtravel delay counters, counted in movement calls spent at a limit. The two Porshen1
        /// counters are reset only when the piston makes a normal step the other way, so separate
        /// stints at one limit add up: 10 calls at 213, command off, then on again, and the piston
        /// overshoots after 5 more calls.
        /// </summary>
        public int CounterDelayBrokenPorshen1Ext = 0, CounterDelayBrokenPorshen1Ret = 0, CounterDelayBrokenMotOtsek1Ext = 0, CounterDelayBrokenMotOtsek1Rtr = 0, CounterDelayBrokenMotOtsek2Ext = 0, CounterDelayBrokenMotOtsek2Rtr = 0;
        /// <summary>
        /// Distance from a limit at which piston 1 clears the opposite limit input: retracted input
        /// 1 drops at X 264 or less, extended input 0 drops at 223 or more. The same constant is
        /// reused as a plain position and size in Drawing, so changing it also moves controls.
        /// </summary>
        public const int HystLSPorshen1 = 10;
        /// <summary>
        /// Pusher X limits: the retracted flag is true for X 79 to 98 and the extended flag for 125
        /// to 144, and free travel stops at 98 and 125. These constants are also reused as a label
        /// Y and as control sizes in Drawing, so changing them moves and resizes controls.
        /// </summary>
        public const int LSMotorOtsekRet = 78;
        public const int LSMotorOtsekExt = 145;
        public const int HystLSMotorOtsek = 20;
        /// <summary>
        /// Up to ten part pictures, oldest at index 0 and newest at NumberDetal-1; slots from
        /// NumberDetal on are null, so every loop over parts must stop at NumberDetal.
        /// </summary>
        public PictureBox[] Detal;
        /// <summary>
        /// Number of filled slots in Detal, from 0 to 10; at 10 the add handler replaces the oldest
        /// part instead of growing the count.
        /// </summary>
        public int NumberDetal;
        /// <summary>
        /// Pusher states written by MoveExtMotOts: 1 while the pusher is below X 103, letting a
        /// part at the drop column fall past that row; 2 for X 112 to 128, letting a part that
        /// reached the row move right onto it; 0 otherwise, which holds a part at the row level.
        /// </summary>
        public int Tolk1MoveDetal = 0, Tolk2MoveDetal = 0;
        /// <summary>
        /// True while Porshen2 is at 106 or less and not blocked; at X 194 a part falls through Y
        /// 142 to 161 only while it is true, and a part on conveyor 1 at X 194 or less moves on
        /// left only while it is false.
        /// </summary>
        public bool Porshen2MoveDetal = false;
        /// <summary>
        /// Owner of the shared input and output arrays, addresses, types, timer and SaveData used
        /// throughout this class.
        /// </summary>
        private Form1 MainForm;
        public Work7(Form1 Form)
        {
            MainForm = Form;
        }

        public void Drawing() //метод рисования всплывающей элементов
        {
            // StopOnline is called before any control or part state below is created, and the form
            // size is fixed to fit the hard-coded layout that follows.
            MainForm.StopOnline();
            MainForm.NumberCurrentWork = 7; //Включение в окне формы 7 работы
            MainForm.Size = new Size(720, 569); //Размеры формы работы

            // Each flag turns true only when the loop reaches the last index without finding an
            // empty address, and an empty array leaves it false. Example: with 13 inputs and the
            // fifth one empty, the loop breaks at index 4, so the title is drawn dark red.
            bool isInAddressFilled = false, isOutAddressFilled = false; //проверка введены ли адреса в базе данных
            for (int i = 0; i < MainForm.Work7InAddress.Length; i++)
            {
                if (MainForm.Work7InAddress[i].Length <= 0)
                    break;
                if (i == MainForm.Work7InAddress.Length - 1)
                    isInAddressFilled = true;
            }
            for (int i = 0; i < MainForm.Work7OutAddress.Length; i++)
            {
                if (MainForm.Work7OutAddress[i].Length <= 0)
                    break;
                if (i == MainForm.Work7OutAddress.Length - 1)
                    isOutAddressFilled = true;
            }

            lName = new Label //Заголовок формы
            {
                Text = "Работа №7. Сортировка деталей.",
                Location = new Point(190, 35),
                Font = new Font("Times New Roman", 15.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                TextAlign = ContentAlignment.MiddleCenter,
                AutoSize = true
            };
            // The title colour is the only effect of the address check; nothing is disabled when
            // addresses are missing.
            if (isInAddressFilled && isOutAddressFilled)
            {
                lName.ForeColor = Color.DarkGreen;
            }
            else
            {
                lName.ForeColor = Color.DarkRed;
            }


            // Pixel coordinates here are tied to literal values in the movement code (194, 252,
            // 142, 242, 342, 442, 456 and the row sensor window), so moving a control without
            // changing those checks leaves parts travelling along the old paths.
            Cyl1 = new PictureBox  //Объекты формы работы
            {
                Image = Properties.Resources.Cylindr,
                Location = new Point(288, 135),
                Size = new Size(90, 30),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            // Drawn at the retracted limit 274 to match input 1 starting true; AnalisOneDetal lets
            // a part at X 252 finish its fall only while this X is 274 or more and output 0 is
            // off.
            Porshen1 = new PictureBox
            {
                Image = Properties.Resources.Porshen2,
                Location = new Point(LSPorshen1Ret, 142),
                Size = new Size(84, 18),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            line1 = new PictureBox
            {
                Image = Properties.Resources.PupeVer,
                Location = new Point(250, 60),
                Size = new Size(2, 80),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            line2 = new PictureBox
            {
                Image = Properties.Resources.PupeVer,
                Location = new Point(270, 60),
                Size = new Size(2, 100),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            line3 = new PictureBox
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(192, 140),
                Size = new Size(60, 2),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            line4 = new PictureBox
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(212, 160),
                Size = new Size(60, 2),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            line5 = new PictureBox
            {
                Image = Properties.Resources.PupeVer,
                Location = new Point(192, 140),
                Size = new Size(2, 323),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            line6 = new PictureBox
            {
                Image = Properties.Resources.PupeVer,
                Location = new Point(212, 160),
                Size = new Size(2, 80),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            line7 = new PictureBox
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(212, 240),
                Size = new Size(260, 2),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            line8 = new PictureBox
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(212, 260),
                Size = new Size(260, 2),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            line9 = new PictureBox
            {
                Image = Properties.Resources.PupeVer,
                Location = new Point(212, 260),
                Size = new Size(2, 80),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            line10 = new PictureBox
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(212, 340),
                Size = new Size(260, 2),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            line11 = new PictureBox
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(212, 360),
                Size = new Size(260, 2),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            line12 = new PictureBox
            {
                Image = Properties.Resources.PupeVer,
                Location = new Point(212, 360),
                Size = new Size(2, 80),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            line13 = new PictureBox
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(212, 440),
                Size = new Size(260, 2),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            line14 = new PictureBox
            {
                Image = Properties.Resources.PupeGor,
                Location = new Point(192, 460),
                Size = new Size(280, 2),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            // TolkSkat pictures start at X 98, the top of the retracted window 79 to 98 used by
            // the MotOts methods, which matches inputs 5 and 7 starting true in InitLW.
            TolkSkat1 = new PictureBox
            {
                Image = Properties.Resources.Ctalkiv,
                Location = new Point(98, 240 + 11),
                Size = new Size(94, 12),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            TolkSkat2 = new PictureBox
            {
                Image = Properties.Resources.Ctalkiv,
                Location = new Point(98, 340 + 11),
                Size = new Size(94, 12),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            Motor1 = new PictureBox
            {
                Image = Properties.Resources.Motor,
                Location = new Point(96, 230),
                Size = new Size(60, 60),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            Motor2 = new PictureBox
            {
                Image = Properties.Resources.Motor,
                Location = new Point(96, 330),
                Size = new Size(60, 60),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            // Drawn on at start because input 1 starts true; FormationInput redraws each of the
            // two limit switch pictures when its input is sent.
            LSRetractCylindr = new PictureBox
            {
                Image = Properties.Resources.LS_On,
                Location = new Point(364, 108),
                Size = new Size(14, 26),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            LSExtendCylindr = new PictureBox
            {
                Image = Properties.Resources.LS_Off,
                Location = new Point(290, 108),
                Size = new Size(14, 26),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            // Y 78 is LSMotorOtsekRet, so changing the pusher limit also moves this label and
            // lAdrLSExtend.
            lAdrLSRetract = new Label
            {
                Text = "Задвинут I 0.1",
                Location = new Point(342, LSMotorOtsekRet),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                Width = 60, Height = 30,
                TextAlign = ContentAlignment.MiddleCenter
            };
            lAdrLSExtend = new Label
            {
                Text = "Выдвинут I 0.0",
                Location = new Point(270, LSMotorOtsekRet),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                Width = 68, Height = 30,
                TextAlign = ContentAlignment.MiddleCenter
            };
            // The pictures for inputs 2, 4 and 3 are stacked at X 234 beside the column where a
            // falling part stops at Y 142; AnalisOneDetal switches them there according to the
            // part Tag.
            LSAvailability = new PictureBox
            {
                Image = Properties.Resources.LS_Off,
                Location = new Point(220 + 14, 95 + 18),
                Size = new Size(14, 26),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            LSSilver = new PictureBox
            {
                Image = Properties.Resources.LS_Off,
                Location = new Point(220 + 14, 95 - 8),
                Size = new Size(14, 26),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            LSColor = new PictureBox
            {
                Image = Properties.Resources.LS_Off,
                Location = new Point(220 + 14, 95 - 34),
                Size = new Size(14, 26),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrLSAvailability = new Label
            {
                Text = "Емкостный датчик - I 0.2",
                Location = new Point(80, 118),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            lAdrLSSilver = new Label
            {
                Text = "Индуктивный датчик - I 0.4",
                Location = new Point(66, 92),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            lAdrLSColor = new Label
            {
                Text = "Оптический датчик - I 0.3",
                Location = new Point(76, 66),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            Cyl2 = new PictureBox
            {
                Image = Properties.Resources.Cylindr,
                Location = new Point(56, 140),
                Size = new Size(70, 30),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            // Drawn at 126, the extended end, so Porshen2MoveDetal stays false and no part passes
            // until output 2 turns on and MovePorshen2 pulls the piston back to 106.
            Porshen2 = new PictureBox
            {
                Image = Properties.Resources.Porshen5,
                Location = new Point(LSPorshen2Ext, 157),
                Size = new Size(86, 6),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            Raspredelitel1 = new PictureBox
            {
                Image = Properties.Resources.RaspredelitelOff,
                Location = new Point(48, 170),
                Size = new Size(101, 50),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            // X 10 comes from HystLSPorshen1, so editing that hysteresis shifts this label.
            lAdrRaspredelitel1 = new Label
            {
                Text = "Q 0.2",
                Location = new Point(HystLSPorshen1, 190),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            // X 274 is taken from LSPorshen1Ret, so editing the piston limit shifts this picture
            // too.
            Raspredelitel2 = new PictureBox
            {
                Image = Properties.Resources.Raspredelitel2Off,
                Location = new Point(LSPorshen1Ret, 164),
                Size = new Size(118, 52),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdr1Raspredelitel2 = new Label
            {
                Text = "Q 0.1",
                Location = new Point(236, 185),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            lAdr2Raspredelitel2 = new Label
            {
                Text = "Q 0.0",
                Location = new Point(394, 185),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            // Start images match InitLW: retracted pusher indicators use green (inputs 5 and 7
            // true) and extended ones beiyong, the same two images FormationInput switches
            // between.
            LSRetrctOtsek1 = new PictureBox
            {
                Image = Properties.Resources.green,
                Location = new Point(80, 280),
                Size = new Size(22, 22),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrLSRetrctOtsek1 = new Label
            {
                Text = "Задвинут\r\nI 0.5",
                Location = new Point(60, 300),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            LSExtndOtsek1 = new PictureBox
            {
                Image = Properties.Resources.beiyong,
                Location = new Point(150, 280),
                Size = new Size(22, 22),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrLSExtndOtsek1 = new Label
            {
                Text = "Выдвинут\r\nI 0.6",
                Location = new Point(128, 300),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            LSRetrctOtsek2 = new PictureBox
            {
                Image = Properties.Resources.green,
                Location = new Point(80, 380),
                Size = new Size(22, 22),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrLSRetrctOtsek2 = new Label
            {
                Text = "Задвинут\r\nI 0.7",
                Location = new Point(60, 400),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            LSExtndOtsek2 = new PictureBox
            {
                Image = Properties.Resources.beiyong,
                Location = new Point(150, 380),
                Size = new Size(22, 22),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrLSExtndOtsek2 = new Label
            {
                Text = "Выдвинут\r\nI 1.0",
                Location = new Point(128, 400),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            // The three row sensors sit at X 220, over the window X 211 to 223 that AnalisOneDetal
            // uses for inputs 9, 10 and 11.
            LSOtsek1 = new PictureBox
            {
                Image = Properties.Resources.LS_Off,
                Location = new Point(220, 240 - 28),
                Size = new Size(14, 26),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrLSOtsek1 = new Label
            {
                Text = "Емкостный датчик - I 1.1",
                Location = new Point(220 + 14, 240 - 20),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            LSOtsek2 = new PictureBox
            {
                Image = Properties.Resources.LS_Off,
                Location = new Point(220, 340 - 28),
                Size = new Size(14, 26),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrLSOtsek2 = new Label
            {
                Text = "Емкостный датчик - I 1.2",
                Location = new Point(220 + 14, 340 - 20),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            LSOtsek3 = new PictureBox
            {
                Image = Properties.Resources.LS_Off,
                Location = new Point(220, 443 - 31),
                Size = new Size(14, 26),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrLSOtsek3 = new Label
            {
                Text = "Емкостный датчик - I 1.3",
                Location = new Point(220 + 14, 443 - 23),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true
            };
            // The radio buttons and btSwDetal are added to this group, so their Locations are
            // relative to it; rbSwDetalBlack starts checked, which gives Tag 100.
            gbSwDetal = new GroupBox
            {
                Text = "Выбор и установка деталей",
                Location = new Point(440, 60),
                Size = new Size(210, 80)
            };
            rbSwDetalBlack = new RadioButton
            {
                Text = "Деталь черная",
                Location = new Point(HystLSPorshen1, 16),
                Size = new Size(116, HystLSMotorOtsek),
                Checked = true
            };
            rbSwDetalSilver = new RadioButton
            {
                Text = "Деталь железная",
                Location = new Point(HystLSPorshen1, 36),
                Size = new Size(116, HystLSMotorOtsek)
            };
            rbSwDetalYelloy = new RadioButton
            {
                Text = "Деталь желтая",
                Location = new Point(HystLSPorshen1, 56),
                Size = new Size(116, HystLSMotorOtsek)
            };
            // Built enabled, but DisableButton at the end of Drawing turns it off until
            // EnableButton runs.
            btSwDetal = new Button
            {
                Location = new Point(130, 22),
                Text = "Добавить деталичку",
                Size = new Size(70, 40),
                Enabled = true,
                BackColor = Color.White
            };
            // Hand pictures show the motor commands: SwitchDataPLC swaps in the On images while
            // outputs 3 to 6 are true.
            MoveMotorOtsek1Ext = new PictureBox
            {
                Image = Properties.Resources.Hand1,
                Location = new Point(240 - 170, 240),
                Size = new Size(HystLSMotorOtsek, 6),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrMoveMotorOtsek1Ext = new Label
            {
                Text = "Выдвинуть\r\nQ 0.3",
                Location = new Point(0, 230),
                Font = new Font("Times New Roman", 7.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            MoveMotorOtsek1Rtr = new PictureBox
            {
                Image = Properties.Resources.Hand2,
                Location = new Point(240 - 170, 270),
                Size = new Size(HystLSMotorOtsek, 6),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrMoveMotorOtsek1Rtr = new Label
            {
                Text = "Задвинуть\r\nQ 0.4",
                Location = new Point(0, 260),
                Font = new Font("Times New Roman", 7.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            MoveMotorOtsek2Ext = new PictureBox
            {
                Image = Properties.Resources.Hand1,
                Location = new Point(240 - 170, 340),
                Size = new Size(HystLSMotorOtsek, 6),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrMoveMotorOtsek2Ext = new Label
            {
                Text = "Выдвинуть\r\nQ 0.5",
                Location = new Point(0, 330),
                Font = new Font("Times New Roman", 7.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            MoveMotorOtsek2Rtr = new PictureBox
            {
                Image = Properties.Resources.Hand2,
                Location = new Point(240 - 170, 370),
                Size = new Size(HystLSMotorOtsek, 6),
                SizeMode = PictureBoxSizeMode.StretchImage
            };
            lAdrMoveMotorOtsek2Rtr = new Label
            {
                Text = "Задвинуть\r\nQ 0.6",
                Location = new Point(0, 360),
                Font = new Font("Times New Roman", 7.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            // A picture used as a button: it starts disabled, and its image toggles between
            // btn_r_u and btn_r_d as FormationInput sends input 12.
            btAnableWork = new PictureBox
            {
                Image = Properties.Resources.btn_r_u,
                Location = new Point(550, 162),
                Size = new Size(60, 60),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Enabled = false
            };
            lAdrAnable = new Label
            {
                Text = "Разрешение работы - I 1.4",
                Location = new Point(500, 146),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            // White pixels of the blot become transparent so it overlays the scene; pbBroke starts
            // hidden, and only the crash checks in MovePorshen2 and MoveExtPorshen1 make it
            // visible.
            bmBroke = Properties.Resources.клякса;
            bmBroke.MakeTransparent(Color.White);
            pbBroke = new PictureBox
            {
                Image = bmBroke,
                Location = new Point(480, 260),
                Size = new Size(200, 200),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Visible = false,
                BackColor = Color.Transparent
            };
            // Move1Down and Move1Stop share one spot and both start hidden; MovePorshen2 shows
            // exactly one of them on each call.
            Move1Down = new PictureBox
            {
                Image = Properties.Resources.MoveDown,
                Location = new Point(218, 168),
                Size = new Size(5, 17),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Visible = false
            };
            Move1Stop = new PictureBox
            {
                Image = Properties.Resources.MoveStop,
                Location = new Point(218, 168),
                Size = new Size(HystLSPorshen1, HystLSPorshen1),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Visible = false
            };
            // The Move2 and Move3 sets share spots at the two pusher row levels; MoveExtMotOts
            // shows one marker of whichever set it is given.
            Move2Down = new PictureBox
            {
                Image = Properties.Resources.MoveDown,
                Location = new Point(218, 268),
                Size = new Size(5, 17),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Visible = false
            };
            Move2Right = new PictureBox
            {
                Image = Properties.Resources.MoveRight,
                Location = new Point(218, 268),
                Size = new Size(17, 5),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Visible = false
            };
            Move2Stop = new PictureBox
            {
                Image = Properties.Resources.MoveStop,
                Location = new Point(218, 268),
                Size = new Size(HystLSPorshen1, HystLSPorshen1),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Visible = false
            };
            Move3Down = new PictureBox
            {
                Image = Properties.Resources.MoveDown,
                Location = new Point(218, 368),
                Size = new Size(5, 17),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Visible = false
            };
            Move3Right = new PictureBox
            {
                Image = Properties.Resources.MoveRight,
                Location = new Point(218, 368),
                Size = new Size(17, 5),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Visible = false
            };
            Move3Stop = new PictureBox
            {
                Image = Properties.Resources.MoveStop,
                Location = new Point(218, 368),
                Size = new Size(HystLSPorshen1, HystLSPorshen1),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Visible = false
            };
            // These buttons change MainForm.timerMoveMechanism.Interval in steps of 50 within the
            // bounds checked in their handlers.
            btSpeedPlus = new Button
            {
                Location = new Point(600, 364),
                Text = "увеличить скорость",
                Size = new Size(74, 40),
                Enabled = true,
                BackColor = Color.White
            };
            btSpeedMinus = new Button
            {
                Location = new Point(600, 408),
                Text = "уменьшить скорость",
                Size = new Size(74, 40),
                Enabled = true,
                BackColor = Color.White
            };
            TextNumberCurrentSkat1 = new Label
            {
                Text = "(MW0)",
                Location = new Point(552, 241),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            TextNumberCurrentSkat2 = new Label
            {
                Text = "(MW2)",
                Location = new Point(552, 342),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleLeft
            };
            TextNumberCurrentSkat3 = new Label
            {
                Text = "(MW4)",
                Location = new Point(552, 441),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleLeft
            };
            TextNumberCurrentSkatAll = new Label
            {
                Text = "Общее кол-во\nдеталек",
                Location = new Point(596, 279),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleCenter
            };
            // Count boxes start at 0; SwitchDataPLC overwrites them with outputs 7 to 10.
            NumberCurrentSkat1 = new Label
            {
                Text = "0",
                Location = new Point(480, 240),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                Width = 70,
                Height = HystLSMotorOtsek,
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.White,
                BorderStyle = BorderStyle.Fixed3D
            };
            NumberCurrentSkat2 = new Label
            {
                Text = "0",
                Location = new Point(480, 340),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                Width = 70,
                Height = HystLSMotorOtsek,
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.White,
                BorderStyle = BorderStyle.Fixed3D
            };
            NumberCurrentSkat3 = new Label
            {
                Text = "0",
                Location = new Point(480, 440),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                Width = 70,
                Height = HystLSMotorOtsek,
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.White,
                BorderStyle = BorderStyle.Fixed3D
            };
            NumberCurrentSkatAll = new Label
            {
                Text = "0",
                Location = new Point(600, 310),
                Font = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                Width = 70,
                Height = HystLSMotorOtsek,
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.White,
                BorderStyle = BorderStyle.Fixed3D
            };

            // Windows Forms draws controls added earlier on top of those added later, so this
            // order sets the overlap; parts are added after everything here and call BringToFront
            // to stay visible.
            MainForm.Controls.Add(lName); //Добавление всех объектов на форму работы
            MainForm.Controls.Add(Cyl1);
            MainForm.Controls.Add(Porshen1);
            MainForm.Controls.Add(line1);
            MainForm.Controls.Add(line2);
            MainForm.Controls.Add(line3);
            MainForm.Controls.Add(line4);
            MainForm.Controls.Add(line5);
            MainForm.Controls.Add(line6);
            MainForm.Controls.Add(line7);
            MainForm.Controls.Add(line8);
            MainForm.Controls.Add(line9);
            MainForm.Controls.Add(line10);
            MainForm.Controls.Add(line11);
            MainForm.Controls.Add(line12);
            MainForm.Controls.Add(line13);
            MainForm.Controls.Add(line14);
            MainForm.Controls.Add(LSRetrctOtsek1);
            MainForm.Controls.Add(LSExtndOtsek1);
            MainForm.Controls.Add(LSRetrctOtsek2);
            MainForm.Controls.Add(LSExtndOtsek2);
            MainForm.Controls.Add(Motor1);
            MainForm.Controls.Add(Motor2);
            MainForm.Controls.Add(TolkSkat1);
            MainForm.Controls.Add(TolkSkat2);
            MainForm.Controls.Add(LSRetractCylindr);
            MainForm.Controls.Add(LSExtendCylindr);
            MainForm.Controls.Add(lAdrLSRetract);
            MainForm.Controls.Add(lAdrLSExtend);
            MainForm.Controls.Add(LSAvailability);
            MainForm.Controls.Add(LSSilver);
            MainForm.Controls.Add(LSColor);
            MainForm.Controls.Add(lAdrLSAvailability);
            MainForm.Controls.Add(lAdrLSSilver);
            MainForm.Controls.Add(lAdrLSColor);
            MainForm.Controls.Add(Cyl2);
            MainForm.Controls.Add(Porshen2);
            MainForm.Controls.Add(Raspredelitel1);
            MainForm.Controls.Add(lAdrRaspredelitel1);
            MainForm.Controls.Add(Raspredelitel2);
            MainForm.Controls.Add(lAdr1Raspredelitel2);
            MainForm.Controls.Add(lAdr2Raspredelitel2);
            MainForm.Controls.Add(lAdrLSRetrctOtsek1);
            MainForm.Controls.Add(lAdrLSExtndOtsek1);
            MainForm.Controls.Add(lAdrLSRetrctOtsek2);
            MainForm.Controls.Add(lAdrLSExtndOtsek2);
            MainForm.Controls.Add(LSOtsek1);
            MainForm.Controls.Add(lAdrLSOtsek1);
            MainForm.Controls.Add(LSOtsek2);
            MainForm.Controls.Add(lAdrLSOtsek2);
            MainForm.Controls.Add(LSOtsek3);
            MainForm.Controls.Add(lAdrLSOtsek3);
            MainForm.Controls.Add(gbSwDetal);
            gbSwDetal.Controls.Add(rbSwDetalSilver);
            gbSwDetal.Controls.Add(rbSwDetalBlack);
            gbSwDetal.Controls.Add(rbSwDetalYelloy);
            gbSwDetal.Controls.Add(btSwDetal);
            MainForm.Controls.Add(btAnableWork);
            MainForm.Controls.Add(MoveMotorOtsek1Ext);
            MainForm.Controls.Add(lAdrMoveMotorOtsek1Ext);
            MainForm.Controls.Add(MoveMotorOtsek1Rtr);
            MainForm.Controls.Add(lAdrMoveMotorOtsek1Rtr);
            MainForm.Controls.Add(MoveMotorOtsek2Ext);
            MainForm.Controls.Add(lAdrMoveMotorOtsek2Ext);
            MainForm.Controls.Add(MoveMotorOtsek2Rtr);
            MainForm.Controls.Add(lAdrMoveMotorOtsek2Rtr);
            MainForm.Controls.Add(lAdrAnable);
            MainForm.Controls.Add(pbBroke);
            MainForm.Controls.Add(Move1Down);
            MainForm.Controls.Add(Move1Stop);
            MainForm.Controls.Add(Move2Down);
            MainForm.Controls.Add(Move2Right);
            MainForm.Controls.Add(Move2Stop);
            MainForm.Controls.Add(Move3Down);
            MainForm.Controls.Add(Move3Right);
            MainForm.Controls.Add(Move3Stop);
            MainForm.Controls.Add(btSpeedPlus);
            MainForm.Controls.Add(btSpeedMinus);
            MainForm.Controls.Add(TextNumberCurrentSkat1);
            MainForm.Controls.Add(TextNumberCurrentSkat2);
            MainForm.Controls.Add(TextNumberCurrentSkat3);
            MainForm.Controls.Add(TextNumberCurrentSkatAll);
            MainForm.Controls.Add(NumberCurrentSkat1);
            MainForm.Controls.Add(NumberCurrentSkat2);
            MainForm.Controls.Add(NumberCurrentSkat3);
            MainForm.Controls.Add(NumberCurrentSkatAll);
            // Only the four clickable controls get handlers; the MouseEnter handlers just set a
            // hand cursor.
            btAnableWork.MouseClick += btAnableWork_MouseClick; //События обработки нажатия кнопок формы работы
            btSwDetal.MouseClick += btSwDetal_MouseClick;
            btSpeedPlus.MouseClick += btSpeedPlus_MouseClick;
            btSpeedMinus.MouseClick += btSpeedMinus_MouseClick;
            btSwDetal.MouseEnter += new System.EventHandler(btSwDetalMouseEnter);
            btSpeedPlus.MouseEnter += new System.EventHandler(btSpeedPlusMouseEnter);
            btSpeedMinus.MouseEnter += new System.EventHandler(btSpeedMinusMouseEnter);
            btAnableWork.MouseEnter += new System.EventHandler(btAnableWorkMouseEnter);

            // With KeyPreview off, key presses go to the focused control rather than to the form
            // first.
            MainForm.KeyPreview = false;
            // Both buttons end disabled, and InitLW(false) resets the part list and input values
            // without sending anything to SaveData.
            DisableButton();
            InitLW(false);
        }
        /// <summary>
        /// Each MouseEnter handler sets the hand cursor on its own control only.
        /// </summary>
        private void btSwDetalMouseEnter(object sender, System.EventArgs e)
        {
            btSwDetal.Cursor = Cursors.Hand;
        }

        private void btSpeedPlusMouseEnter(object sender, System.EventArgs e)
        {
            btSpeedPlus.Cursor = Cursors.Hand;
        }

        private void btSpeedMinusMouseEnter(object sender, System.EventArgs e)
        {
            btSpeedMinus.Cursor = Cursors.Hand;
        }

        private void btAnableWorkMouseEnter(object sender, System.EventArgs e)
        {
            btAnableWork.Cursor = Cursors.Hand;
        }

        private void btSpeedPlus_MouseClick(object sender, MouseEventArgs e) //Нажатие кнопки "+"
        {
            // The interval drops by 50 only while it is at least 70, so it stops between 20 and
            // 69: 120 becomes 70 and then 20, and 65 stays. The same value is stored in
            // MainForm.IntervalMoveMehan.
            if (MainForm.timerMoveMechanism.Interval >= 70)
            {
                MainForm.IntervalMoveMehan = MainForm.timerMoveMechanism.Interval = MainForm.timerMoveMechanism.Interval - 50;
            }
        }

        private void btSpeedMinus_MouseClick(object sender, MouseEventArgs e) //Нажатие кнопки "-"
        {
            // The interval grows by 50 while below 1000, so it can end between 1000 and 1049: 980
            // becomes 1030 and then stays.
            if (MainForm.timerMoveMechanism.Interval < 1000)
            {
                MainForm.IntervalMoveMehan = MainForm.timerMoveMechanism.Interval = MainForm.timerMoveMechanism.Interval + 50;
            }
        }

        private void btSwDetal_MouseClick(object sender, System.EventArgs e) //Метод установки детали
        {
            // Ignores the click while the newest part is still at Y 80 or above, within 20 pixels
            // of the Y 60 spawn point, so a new part is not laid over it. With no parts
            // NumberDetal is 0 and && skips the array index.
            if (NumberDetal >= 1 && Detal[NumberDetal-1].Location.Y <= 80)
            {
                return;
            }
            // The Tag number is read back in AnalisOneDetal when the part lands at Y 142.
            int rbNumber;
            if (rbSwDetalBlack.Checked)
            {
                bmModel = Properties.Resources.ModelBlackPopa;
                rbNumber = 100;
            }
            else if (rbSwDetalSilver.Checked)
            {
                bmModel = Properties.Resources.ModelSilverPopa;
                rbNumber = 101;
            }
            else
            {
                bmModel = Properties.Resources.ModelYelloPopa;
                rbNumber = 102;
            }
            // White is made transparent so only the part shape shows over the scene.
            bmModel.MakeTransparent(Color.White);

            // Values 0 to 9 fill the next free slot and grow NumberDetal by one; 10 takes the
            // replace path below.
            switch (NumberDetal)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    {
                        // New part at (252, 60), 18 by 18; AnalisOneDetal makes it fall straight
                        // down from here.
                        Detal[NumberDetal] = new PictureBox
                        {
                            Image = bmModel,
                            Location = new Point(240 + 12, 60),
                            Size = new Size(18, 18),
                            SizeMode = PictureBoxSizeMode.StretchImage,
                            BackColor = Color.Transparent,
                            Tag = rbNumber
                        };
                        MainForm.Controls.Add(Detal[NumberDetal]);
                        // Without BringToFront the part would be drawn behind the scene controls
                        // added in Drawing.
                        Detal[NumberDetal].BringToFront();
                        NumberDetal++;
                        break;
                    }
                // The list is full: a new part is accepted only when the oldest one has reached X
                // 456 on row level 242, 342 or 442, where row movement stops; otherwise the click
                // does nothing.
                case 10:
                {
                    if (Detal[0].Location.X == 456 && (Detal[0].Location.Y == 442 || Detal[0].Location.Y == 342 ||
                        Detal[0].Location.Y == 242))
                    {
                        // The oldest picture leaves the form and is disposed, slots 1 to 9 move
                        // down one place and the new part goes into slot 9; NumberDetal stays 10,
                        // which keeps the oldest-first order.
                        MainForm.Controls.Remove(Detal[0]);
                        Detal[0].Dispose();
                        for(int i = 0;i<NumberDetal-1; i++)
                        {
                            Detal[i] = Detal[i + 1];
                        }
                        Detal[NumberDetal-1] = new PictureBox
                        {
                            Image = bmModel,
                            Location = new Point(240 + 12, 60),
                            Size = new Size(18, 18),
                            SizeMode = PictureBoxSizeMode.StretchImage,
                            BackColor = Color.Transparent,
                            Tag = rbNumber
                        };
                        MainForm.Controls.Add(Detal[NumberDetal-1]);
                        Detal[NumberDetal-1].BringToFront();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// The parameter only picks which picture is passed on; the overlap check and
        /// AnalisOneDetal read the Detal field. Parts are handled oldest first, and a part
        /// overlapping the one just before it in Detal does not move on this call.
        /// </summary>
        public void AnalisAllDetal(PictureBox[] Detal) //Обработка логики движения деталей
        {
            for (int i = 1; i <= NumberDetal; i++)
            {
                if (!AnalisDetalOnDetal(i))
                    AnalisOneDetal(Detal[i - 1],i-1);
            }
        }

        /// <summary>
        /// i is 1-based: part i-1 is compared with part i-2, so this check never holds the oldest
        /// part. Example: two 18-high parts at Y 100 and 118 differ by 18, within 19, so if their X
        /// also differs by at most 19 the newer one waits.
        /// </summary>
        private bool AnalisDetalOnDetal(int i) //Метод проверки пересечения детали с другими
        {
            if (NumberDetal >= 2 && i >= 2)
            {
                if (Math.Abs(Detal[i - 1].Location.Y - (Detal[i - 2].Location.Y)) <= Detal[i - 1].Size.Height + 1 &&
                   Math.Abs(Detal[i - 1].Location.X - (Detal[i - 2].Location.X)) <= Detal[i - 1].Size.Width + 1)
                {
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// The branches are tried in order and at most one moves the part by one pixel: row Y 442,
        /// row 342, row 242, the drop column at X 194, conveyor 1 at Y 142, then the fall at X 252.
        /// Order matters: a part at (194, 242) with Tolk1MoveDetal 2 takes the row branch, not the
        /// drop branch.
        /// </summary>
        private void AnalisOneDetal(PictureBox DetalAnaliz,int i) //Метод обработки движения детали
        {
            // number walks the older parts from i-1 down to 0 for the queue check on each row.
            int number = i-1;
            // The row at Y 442 needs no pusher: a part anywhere from X 194 up to 455 moves right
            // and stops at 456.
            if ((DetalAnaliz.Location.Y == 442) && (DetalAnaliz.Location.X >= 220 - 26) && (DetalAnaliz.Location.X < 456)) //Движение по 3 конвееру
            {
                while (number != -1)
                {
                    // Queue check: the part waits while any older part on this row has its left
                    // edge at or before this part's right edge plus one. Example: a mover at 300
                    // with an older part at 319 gives 319 ≥ 319, so it waits; with the older part
                    // at 320 it moves.
                    if ((Detal[number].Location.Y == 442) && (DetalAnaliz.Location.X + DetalAnaliz.Size.Width + 1 >= Detal[number].Location.X))//если детали пересекаются
                        return;
                    number--;
                }
                // The step happens before the sensor checks, so the window test below sees the new
                // X.
                DetalAnaliz.Location = new Point(DetalAnaliz.Location.X + 1, DetalAnaliz.Location.Y);
                // The chute sensor window is X 211 to 223 (past 194+16 and below 194+16+14). The
                // input is sent only when its state changes, so the PLC is not flooded with writes
                // on every tick. Only the part leaving the window (at X 224) clears it, so another
                // part on the chute does not clear it while one is in the window.
                if ((DetalAnaliz.Location.X > 220 - 26 + 16) && (DetalAnaliz.Location.X < 220 - 26 + 16 + 14) && !(bool)MainForm.Work7InValue[11])
                {
                    MainForm.Work7InValue[11] = true;
                    FormationInput(false, false, false, false, false, false, false, false, false, false, false, true, false);
                }
                if ((DetalAnaliz.Location.X == 220 - 26 + 16 + 14) && (bool)MainForm.Work7InValue[11])
                {
                    MainForm.Work7InValue[11] = false;
                    FormationInput(false, false, false, false, false, false, false, false, false, false, false, true, false);
                }
            }
            else
           //Движение по 2 отсеку
            if (DetalAnaliz.Location.Y == 342 && ((DetalAnaliz.Location.X > 220 - 26 + 16 && DetalAnaliz.Location.X < 456)
                || ((DetalAnaliz.Location.X >= 220 - 26) && (DetalAnaliz.Location.X <= 220 - 26 + 16) && Tolk2MoveDetal == 2)))
            {
                // Row at Y 342: past X 210 a part moves by itself, but from 194 to 210 it moves
                // only while Tolk2MoveDetal is 2, so the pusher decides when a dropped part leaves
                // the column.
                while (number != -1)
                {
                    if ((Detal[number].Location.Y == 342) && (DetalAnaliz.Location.X + DetalAnaliz.Size.Width + 1 >= Detal[number].Location.X))
                        return;
                    number--;
                }
                DetalAnaliz.Location = new Point(DetalAnaliz.Location.X + 1, DetalAnaliz.Location.Y);
                // Same window and change-only writes as the Y 442 row, here for input 10.
                if ((DetalAnaliz.Location.X > 220 - 26 + 16) && (DetalAnaliz.Location.X < 220 - 26 + 16 + 14) && !(bool)MainForm.Work7InValue[10])
                {
                    MainForm.Work7InValue[10] = true;
                    FormationInput(false, false, false, false, false, false, false, false, false, false, true, false, false);
                }
                if ((DetalAnaliz.Location.X == 220 - 26 + 16 + 14) && (bool)MainForm.Work7InValue[10])
                {
                    MainForm.Work7InValue[10] = false;
                    FormationInput(false, false, false, false, false, false, false, false, false, false, true, false, false);
                }
            }
            else
           //Движение по 1 отсеку
            if (DetalAnaliz.Location.Y == 242 && ((DetalAnaliz.Location.X > 220 - 26 + 16 && DetalAnaliz.Location.X < 456)
                || ((DetalAnaliz.Location.X >= 220 - 26) && (DetalAnaliz.Location.X <= 220 - 26 + 16) && Tolk1MoveDetal == 2)))
            {
                // The row at Y 242 follows the same rules, with Tolk1MoveDetal and input 9.
                while (number != -1)
                {
                    if ((Detal[number].Location.Y == 242) && (DetalAnaliz.Location.X + DetalAnaliz.Size.Width + 1 >= Detal[number].Location.X))
                        return;
                    number--;
                }
                DetalAnaliz.Location = new Point(DetalAnaliz.Location.X + 1, DetalAnaliz.Location.Y);
                if ((DetalAnaliz.Location.X > 220 - 26 + 16) && (DetalAnaliz.Location.X < 220 - 26 + 16 + 14) && !(bool)MainForm.Work7InValue[9])
                {
                    MainForm.Work7InValue[9] = true;
                    FormationInput(false, false, false, false, false, false, false, false, false, true, false, false, false);
                }
                if ((DetalAnaliz.Location.X == 220 - 26 + 16 + 14) && (bool)MainForm.Work7InValue[9])
                {
                    MainForm.Work7InValue[9] = false;
                    FormationInput(false, false, false, false, false, false, false, false, false, true, false, false, false);
                }
            }
            else
            //Движение по 2 конвееру
            if (DetalAnaliz.Location.X == 220 - 26 && ((DetalAnaliz.Location.Y >= 142 && DetalAnaliz.Location.Y < 162 && Porshen2MoveDetal) ||
                (DetalAnaliz.Location.Y >= 162 && DetalAnaliz.Location.Y + DetalAnaliz.Size.Height <= 247) ||
                (DetalAnaliz.Location.Y + DetalAnaliz.Size.Height > 247 && DetalAnaliz.Location.Y <= 259 && Tolk1MoveDetal == 1) ||
                (DetalAnaliz.Location.Y + DetalAnaliz.Size.Height > 247 && DetalAnaliz.Location.Y < 242 && Tolk1MoveDetal == 2) ||
                (DetalAnaliz.Location.Y > 259 && DetalAnaliz.Location.Y + DetalAnaliz.Size.Height <= 347) ||
                (DetalAnaliz.Location.Y + DetalAnaliz.Size.Height > 347 && DetalAnaliz.Location.Y <= 359 && Tolk2MoveDetal == 1) ||
                (DetalAnaliz.Location.Y + DetalAnaliz.Size.Height > 347 && DetalAnaliz.Location.Y < 342 && Tolk2MoveDetal == 2) ||
                (DetalAnaliz.Location.Y > 359 && DetalAnaliz.Location.Y < 442)))
            {//Опускание детали                
                // At X 194 a part drops one pixel per call. For an 18-high part the free bands are
                // Y 162 to 229, 260 to 329 and 360 to 441, and Y 142 to 161 needs
                // Porshen2MoveDetal. Across each row level the pusher decides: state 1 lets the
                // part drop past the row, state 2 lets it drop only until Y reaches 242 or 342,
                // where the row branch takes over, and state 0 holds it. Example: Y 235 with
                // Tolk1MoveDetal 0 does not move.
                DetalAnaliz.Location = new Point(DetalAnaliz.Location.X, DetalAnaliz.Location.Y + 1);
            }
            else
            //Движение по 1 конвееру
            if (DetalAnaliz.Location.Y == 142 && (bool)MainForm.Work7OutValue[0] && !(bool)MainForm.Work7OutValue[1] &&
                DetalAnaliz.Location.X + DetalAnaliz.Size.Width == Porshen1.Location.X && ((DetalAnaliz.Location.X > 220 - 26) || (DetalAnaliz.Location.X <= 220 - 26 && !Porshen2MoveDetal)))
            {
                // Conveyor 1 at Y 142: the part moves left only while output 0 is on, output 1 is
                // off and its right edge equals Porshen1's X, so it travels with the piston and
                // can get at most one pixel ahead. When the piston rests at 213, a part at 195
                // moves once more to 194 and then waits, since 194 + 18 is no longer 213. At 194
                // the drop branch above runs first if the path is open; if not, the part moves
                // further left only if the piston does.
                DetalAnaliz.Location = new Point(DetalAnaliz.Location.X - 1, DetalAnaliz.Location.Y);

                // Once the part is below X 226 (274 - 18 - 30), inputs 2 to 4 are cleared and
                // sent, but only if at least one of them is still on, so the write happens once
                // per part.
                if (DetalAnaliz.Location.X < (LSPorshen1Ret - DetalAnaliz.Size.Width - 30) && ((!(bool)MainForm.Work7InValue[2] && !(bool)MainForm.Work7InValue[3]) == false || (bool)MainForm.Work7InValue[4]))
                {
                    MainForm.Work7InValue[2] = MainForm.Work7InValue[3] = MainForm.Work7InValue[4] = false;
                    FormationInput(false, false, true, true, true, false, false, false, false, false, false, false, false);
                }
            }
            else
            //Поднятие детали
            if (DetalAnaliz.Location.X == 240 + 12 && (DetalAnaliz.Location.Y < 142 - DetalAnaliz.Size.Height || (DetalAnaliz.Location.Y < 142 && !(bool)MainForm.Work7OutValue[0] && Porshen1.Location.X >= LSPorshen1Ret)))
            {
                // Fall at X 252: a part drops freely until Y 124 (142 - 18), and the last 18
                // pixels only while output 0 is off and Porshen1 is at 274 or more, so it does not
                // come down into the piston's path while the piston is out or being driven.
                DetalAnaliz.Location = new Point(DetalAnaliz.Location.X, DetalAnaliz.Location.Y + 1);
                // Landing at Y 142 sets the material inputs from the Tag: 101 turns on 2, 3 and 4,
                // 102 turns on 2 and 3, 100 turns on 2 only, and any other Tag turns all three
                // off. Each branch writes only when the current values differ from its target, and
                // then sends all three inputs together.
                if (DetalAnaliz.Location.Y == 142)
                {
                    if ((int)DetalAnaliz.Tag == 101)
                    {
                        if (!((bool)MainForm.Work7InValue[2] && (bool)MainForm.Work7InValue[3]) || !(bool)MainForm.Work7InValue[4])
                        {
                            MainForm.Work7InValue[2] = MainForm.Work7InValue[3] = MainForm.Work7InValue[4] = true;
                            FormationInput(false, false, true, true, true, false, false, false, false, false, false, false, false);
                        }
                    }
                    else if ((int)DetalAnaliz.Tag == 102)
                    {
                        if (!((bool)MainForm.Work7InValue[2] && (bool)MainForm.Work7InValue[3]) || (bool)MainForm.Work7InValue[4])
                        {
                            MainForm.Work7InValue[2] = MainForm.Work7InValue[3] = true;
                            MainForm.Work7InValue[4] = false;
                            FormationInput(false, false, true, true, true, false, false, false, false, false, false, false, false);
                        }
                    }
                    else if ((int)DetalAnaliz.Tag == 100)
                    {
                        if (!((bool)MainForm.Work7InValue[2] && !(bool)MainForm.Work7InValue[3]) || (bool)MainForm.Work7InValue[4])
                        {
                            MainForm.Work7InValue[2] = true;
                            MainForm.Work7InValue[3] = MainForm.Work7InValue[4] = false;
                            FormationInput(false, false, true, true, true, false, false, false, false, false, false, false, false);
                        }
                    }
                    else if(!(!(bool)MainForm.Work7InValue[2] && !(bool)MainForm.Work7InValue[3]) || (bool)MainForm.Work7InValue[4])
                    {
                        MainForm.Work7InValue[2] = MainForm.Work7InValue[3] = MainForm.Work7InValue[4] = false;
                        FormationInput(false, false, true, true, true, false, false, false, false, false, false, false, false);
                    }
                }
            }
        }

        private void btAnableWork_MouseClick(object sender, System.EventArgs e) //Метод запуска движения механизмов
        {
            // Each click flips input 12 and sends only that one, so the picture shows btn_r_d
            // while it is true. The picture starts disabled, so clicks count only after
            // EnableButton.
            MainForm.Work7InValue[12] = !(bool)MainForm.Work7InValue[12];
            FormationInput(false, false, false, false, false, false, false, false, false, false, false, false, true);
        }

        /// <summary>
        /// Piston 2 is the bridge between the feed row and the drop. isBlocked is true when a part
        /// is still above Y 160 at X 194, meaning it is sitting on the bridge, so the bridge cannot
        /// close under it. Case k checks Detal[0..k-1]; with 0 parts nothing is blocked.
        /// </summary>
        public void MovePorshen2() //Метод движение поршня 2 (собирает на общий конвеер все детали после распределителя)
        {
            // Opening is never blocked: every case needs output 2 off before any part counts.
            bool isBlocked = false;
            switch (NumberDetal)
            {
                case 1:
                    {
                        // A part counts only at exactly X 194 with Y 159 or less; one that has
                        // dropped to Y 160 no longer holds the piston.
                        if (Detal[0].Location.Y < 160 && Detal[0].Location.X == 194 && !(bool)MainForm.Work7OutValue[2])//Закрытие моста поршнем
                            isBlocked = true;
                        break;
                    }
                case 2:
                    {
                        if (!(bool)MainForm.Work7OutValue[2] && ((Detal[0].Location.Y < 160 && Detal[0].Location.X == 194) || (Detal[1].Location.Y < 160 && Detal[1].Location.X == 194)))
                            isBlocked = true;
                        break;
                    }
                case 3:
                    {
                        if (!(bool)MainForm.Work7OutValue[2] && ((Detal[0].Location.Y < 160 && Detal[0].Location.X == 194) || (Detal[1].Location.Y < 160 && Detal[1].Location.X == 194)
                            || (Detal[2].Location.Y < 160 && Detal[2].Location.X == 194)))
                            isBlocked = true;
                        break;
                    }
                case 4:
                    {
                        if (!(bool)MainForm.Work7OutValue[2] && ((Detal[0].Location.Y < 160 && Detal[0].Location.X == 194) || (Detal[1].Location.Y < 160 && Detal[1].Location.X == 194) || (Detal[2].Location.Y < 160 && Detal[2].Location.X == 194)
                            || (Detal[3].Location.Y < 160 && Detal[3].Location.X == 194)))
                            isBlocked = true;
                        break;
                    }
                case 5:
                    {
                        if (!(bool)MainForm.Work7OutValue[2] && ((Detal[0].Location.Y < 160 && Detal[0].Location.X == 194) || (Detal[1].Location.Y < 160 && Detal[1].Location.X == 194) || (Detal[2].Location.Y < 160 && Detal[2].Location.X == 194) || (Detal[3].Location.Y < 160 && Detal[3].Location.X == 194)
                            || (Detal[4].Location.Y < 160 && Detal[4].Location.X == 194)))
                            isBlocked = true;
                        break;
                    }
                case 6:
                    {
                        if (!(bool)MainForm.Work7OutValue[2] && ((Detal[0].Location.Y < 160 && Detal[0].Location.X == 194) || (Detal[1].Location.Y < 160 && Detal[1].Location.X == 194) || (Detal[2].Location.Y < 160 && Detal[2].Location.X == 194) || (Detal[3].Location.Y < 160 && Detal[3].Location.X == 194) || (Detal[4].Location.Y < 160 && Detal[4].Location.X == 194)
                            || (Detal[5].Location.Y < 160 && Detal[5].Location.X == 194)))
                            isBlocked = true;
                        break;
                    }
                case 7:
                    {
                        if (!(bool)MainForm.Work7OutValue[2] && ((Detal[0].Location.Y < 160 && Detal[0].Location.X == 194) || (Detal[1].Location.Y < 160 && Detal[1].Location.X == 194) || (Detal[2].Location.Y < 160 && Detal[2].Location.X == 194) || (Detal[3].Location.Y < 160 && Detal[3].Location.X == 194) || (Detal[4].Location.Y < 160 && Detal[4].Location.X == 194) || (Detal[5].Location.Y < 160 && Detal[5].Location.X == 194)
                            || (Detal[6].Location.Y < 160 && Detal[6].Location.X == 194)))
                            isBlocked = true;
                        break;
                    }
                case 8:
                    {
                        if (!(bool)MainForm.Work7OutValue[2] && ((Detal[0].Location.Y < 160 && Detal[0].Location.X == 194) || (Detal[1].Location.Y < 160 && Detal[1].Location.X == 194) || (Detal[2].Location.Y < 160 && Detal[2].Location.X == 194) || (Detal[3].Location.Y < 160 && Detal[3].Location.X == 194) || (Detal[4].Location.Y < 160 && Detal[4].Location.X == 194) || (Detal[5].Location.Y < 160 && Detal[5].Location.X == 194) || (Detal[6].Location.Y < 160 && Detal[6].Location.X == 194)
                            || (Detal[7].Location.Y < 160 && Detal[7].Location.X == 194)))
                            isBlocked = true;
                        break;
                    }
                case 9:
                    {
                        if (!(bool)MainForm.Work7OutValue[2] && ((Detal[0].Location.Y < 160 && Detal[0].Location.X == 194) || (Detal[1].Location.Y < 160 && Detal[1].Location.X == 194) || (Detal[2].Location.Y < 160 && Detal[2].Location.X == 194) || (Detal[3].Location.Y < 160 && Detal[3].Location.X == 194) || (Detal[4].Location.Y < 160 && Detal[4].Location.X == 194) || (Detal[5].Location.Y < 160 && Detal[5].Location.X == 194) || (Detal[6].Location.Y < 160 && Detal[6].Location.X == 194) || (Detal[7].Location.Y < 160 && Detal[7].Location.X == 194)
                            || (Detal[8].Location.Y < 160 && Detal[8].Location.X == 194)))
                            isBlocked = true;
                        break;
                    }
                case 10:
                    {
                        if (!(bool)MainForm.Work7OutValue[2] && ((Detal[0].Location.Y < 160 && Detal[0].Location.X == 194) || (Detal[1].Location.Y < 160 && Detal[1].Location.X == 194) || (Detal[2].Location.Y < 160 && Detal[2].Location.X == 194) || (Detal[3].Location.Y < 160 && Detal[3].Location.X == 194) || (Detal[4].Location.Y < 160 && Detal[4].Location.X == 194) || (Detal[5].Location.Y < 160 && Detal[5].Location.X == 194) || (Detal[6].Location.Y < 160 && Detal[6].Location.X == 194) || (Detal[7].Location.Y < 160 && Detal[7].Location.X == 194) || (Detal[8].Location.Y < 160 && Detal[8].Location.X == 194)
                            || (Detal[9].Location.Y < 160 && Detal[9].Location.X == 194)))
                            isBlocked = true;
                        break;
                    }
            }
            // Both moves test X from before this call's move: output 2 pulls toward 106 one pixel
            // per call, and without it the piston returns toward 126 unless a part holds it.
            if ((bool)MainForm.Work7OutValue[2] && Porshen2.Location.X > LSPorshen2Ret) //Движение (открытие и закрытие моста)
                Porshen2.Location = new Point(Porshen2.Location.X - 1, Porshen2.Location.Y);
            if (!(bool)MainForm.Work7OutValue[2] && Porshen2.Location.X < LSPorshen2Ext && !isBlocked)
                Porshen2.Location = new Point(Porshen2.Location.X + 1, Porshen2.Location.Y);
            // This test uses the position after the move, so the step from 107 to 106 opens the
            // path on the same call.
            if (Porshen2.Location.X <= LSPorshen2Ret && !isBlocked)
            {
                Move1Down.Visible = Porshen2MoveDetal = true;
                Move1Stop.Visible = false;
            }
            else
            {
                Move1Down.Visible = Porshen2MoveDetal = false;
                Move1Stop.Visible = true;
            }
            // The blot appears while a part holds the piston short of 126 with output 2 off; at
            // 126 nothing is shown, since the piston is already fully out.
            if (isBlocked && !(bool)MainForm.Work7OutValue[2] && Porshen2.Location.X < LSPorshen2Ext)//авария
                pbBroke.Visible = true;
        }

        /// <summary>
        /// Extends piston 1 leftward from X 274 toward 213. isBlocked is true when a part is in the
        /// band just above the piston face at the drop column, so the piston would cut it.
        /// </summary>
        public void MoveExtPorshen1() //Метод движения выдвижного поршня
        {
            bool isBlocked = false;
            // x and y hold the position from the start of the call, and every test below uses them
            // rather than the moved position. Example: at 265 the piston steps to 264, but input 1
            // is cleared only on the next call, when x reads 264.
            int x = Porshen1.Location.X, y = Porshen1.Location.Y;
            // Blocked when any of the first NumberDetal parts sits at X 252 with Y strictly
            // between the piston Y minus the part height and the piston Y; for Y 142 and 18-high
            // parts that is Y 125 to 141. The empty if bodies mean a match falls through to
            // isBlocked = true, while no match reaches break.
            switch (NumberDetal)
            {
                case 1:
                    {
                        if (Detal[0].Location.X == 240 + 12 && Detal[0].Location.Y > Porshen1.Location.Y - Detal[0].Size.Height && Detal[0].Location.Y < Porshen1.Location.Y)
                            isBlocked = true;
                        break;
                    }
                case 2:
                    {
                        if (Detal[0].Location.X == 240 + 12 && Detal[0].Location.Y > Porshen1.Location.Y - Detal[0].Size.Height && Detal[0].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[1].Location.X == 240 + 12 && Detal[1].Location.Y > Porshen1.Location.Y - Detal[1].Size.Height && Detal[1].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else
                            break;
                        isBlocked = true;
                        break;
                    }
                case 3:
                    {
                        if (Detal[0].Location.X == 240 + 12 && Detal[0].Location.Y > Porshen1.Location.Y - Detal[0].Size.Height && Detal[0].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[1].Location.X == 240 + 12 && Detal[1].Location.Y > Porshen1.Location.Y - Detal[1].Size.Height && Detal[1].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[2].Location.X == 240 + 12 && Detal[2].Location.Y > Porshen1.Location.Y - Detal[2].Size.Height && Detal[2].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else
                            break;
                        isBlocked = true;
                        break;
                    }
                case 4:
                    {
                        if (Detal[0].Location.X == 240 + 12 && Detal[0].Location.Y > Porshen1.Location.Y - Detal[0].Size.Height && Detal[0].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[1].Location.X == 240 + 12 && Detal[1].Location.Y > Porshen1.Location.Y - Detal[1].Size.Height && Detal[1].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[2].Location.X == 240 + 12 && Detal[2].Location.Y > Porshen1.Location.Y - Detal[2].Size.Height && Detal[2].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[3].Location.X == 240 + 12 && Detal[3].Location.Y > Porshen1.Location.Y - Detal[3].Size.Height && Detal[3].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else
                            break;
                        isBlocked = true;
                        break;
                    }
                case 5:
                    {
                        if (Detal[0].Location.X == 240 + 12 && Detal[0].Location.Y > Porshen1.Location.Y - Detal[0].Size.Height && Detal[0].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[1].Location.X == 240 + 12 && Detal[1].Location.Y > Porshen1.Location.Y - Detal[1].Size.Height && Detal[1].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[2].Location.X == 240 + 12 && Detal[2].Location.Y > Porshen1.Location.Y - Detal[2].Size.Height && Detal[2].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[3].Location.X == 240 + 12 && Detal[3].Location.Y > Porshen1.Location.Y - Detal[3].Size.Height && Detal[3].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[4].Location.X == 240 + 12 && Detal[4].Location.Y > Porshen1.Location.Y - Detal[4].Size.Height && Detal[4].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else
                            break;
                        isBlocked = true;
                        break;
                    }
                case 6:
                    {
                        if (Detal[0].Location.X == 240 + 12 && Detal[0].Location.Y > Porshen1.Location.Y - Detal[0].Size.Height && Detal[0].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[1].Location.X == 240 + 12 && Detal[1].Location.Y > Porshen1.Location.Y - Detal[1].Size.Height && Detal[1].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[2].Location.X == 240 + 12 && Detal[2].Location.Y > Porshen1.Location.Y - Detal[2].Size.Height && Detal[2].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[3].Location.X == 240 + 12 && Detal[3].Location.Y > Porshen1.Location.Y - Detal[3].Size.Height && Detal[3].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[4].Location.X == 240 + 12 && Detal[4].Location.Y > Porshen1.Location.Y - Detal[4].Size.Height && Detal[4].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[5].Location.X == 240 + 12 && Detal[5].Location.Y > Porshen1.Location.Y - Detal[5].Size.Height && Detal[5].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else
                            break;
                        isBlocked = true;
                        break;
                    }
                case 7:
                    {
                        if (Detal[0].Location.X == 240 + 12 && Detal[0].Location.Y > Porshen1.Location.Y - Detal[0].Size.Height && Detal[0].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[1].Location.X == 240 + 12 && Detal[1].Location.Y > Porshen1.Location.Y - Detal[1].Size.Height && Detal[1].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[2].Location.X == 240 + 12 && Detal[2].Location.Y > Porshen1.Location.Y - Detal[2].Size.Height && Detal[2].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[3].Location.X == 240 + 12 && Detal[3].Location.Y > Porshen1.Location.Y - Detal[3].Size.Height && Detal[3].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[4].Location.X == 240 + 12 && Detal[4].Location.Y > Porshen1.Location.Y - Detal[4].Size.Height && Detal[4].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[5].Location.X == 240 + 12 && Detal[5].Location.Y > Porshen1.Location.Y - Detal[5].Size.Height && Detal[5].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[6].Location.X == 240 + 12 && Detal[6].Location.Y > Porshen1.Location.Y - Detal[6].Size.Height && Detal[6].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else
                            break;
                        isBlocked = true;
                        break;
                    }
                case 8:
                    {
                        if (Detal[0].Location.X == 240 + 12 && Detal[0].Location.Y > Porshen1.Location.Y - Detal[0].Size.Height && Detal[0].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[1].Location.X == 240 + 12 && Detal[1].Location.Y > Porshen1.Location.Y - Detal[1].Size.Height && Detal[1].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[2].Location.X == 240 + 12 && Detal[2].Location.Y > Porshen1.Location.Y - Detal[2].Size.Height && Detal[2].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[3].Location.X == 240 + 12 && Detal[3].Location.Y > Porshen1.Location.Y - Detal[3].Size.Height && Detal[3].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[4].Location.X == 240 + 12 && Detal[4].Location.Y > Porshen1.Location.Y - Detal[4].Size.Height && Detal[4].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[5].Location.X == 240 + 12 && Detal[5].Location.Y > Porshen1.Location.Y - Detal[5].Size.Height && Detal[5].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[6].Location.X == 240 + 12 && Detal[6].Location.Y > Porshen1.Location.Y - Detal[6].Size.Height && Detal[6].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[7].Location.X == 240 + 12 && Detal[7].Location.Y > Porshen1.Location.Y - Detal[7].Size.Height && Detal[7].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else
                            break;
                        isBlocked = true;
                        break;
                    }
                case 9:
                    {
                        if (Detal[0].Location.X == 240 + 12 && Detal[0].Location.Y > Porshen1.Location.Y - Detal[0].Size.Height && Detal[0].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[1].Location.X == 240 + 12 && Detal[1].Location.Y > Porshen1.Location.Y - Detal[1].Size.Height && Detal[1].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[2].Location.X == 240 + 12 && Detal[2].Location.Y > Porshen1.Location.Y - Detal[2].Size.Height && Detal[2].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[3].Location.X == 240 + 12 && Detal[3].Location.Y > Porshen1.Location.Y - Detal[3].Size.Height && Detal[3].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[4].Location.X == 240 + 12 && Detal[4].Location.Y > Porshen1.Location.Y - Detal[4].Size.Height && Detal[4].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[5].Location.X == 240 + 12 && Detal[5].Location.Y > Porshen1.Location.Y - Detal[5].Size.Height && Detal[5].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[6].Location.X == 240 + 12 && Detal[6].Location.Y > Porshen1.Location.Y - Detal[6].Size.Height && Detal[6].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[7].Location.X == 240 + 12 && Detal[7].Location.Y > Porshen1.Location.Y - Detal[7].Size.Height && Detal[7].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[8].Location.X == 240 + 12 && Detal[8].Location.Y > Porshen1.Location.Y - Detal[8].Size.Height && Detal[8].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else
                            break;
                        isBlocked = true;
                        break;
                    }
                case 10:
                    {
                        if (Detal[0].Location.X == 240 + 12 && Detal[0].Location.Y > Porshen1.Location.Y - Detal[0].Size.Height && Detal[0].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[1].Location.X == 240 + 12 && Detal[1].Location.Y > Porshen1.Location.Y - Detal[1].Size.Height && Detal[1].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[2].Location.X == 240 + 12 && Detal[2].Location.Y > Porshen1.Location.Y - Detal[2].Size.Height && Detal[2].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[3].Location.X == 240 + 12 && Detal[3].Location.Y > Porshen1.Location.Y - Detal[3].Size.Height && Detal[3].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[4].Location.X == 240 + 12 && Detal[4].Location.Y > Porshen1.Location.Y - Detal[4].Size.Height && Detal[4].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[5].Location.X == 240 + 12 && Detal[5].Location.Y > Porshen1.Location.Y - Detal[5].Size.Height && Detal[5].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[6].Location.X == 240 + 12 && Detal[6].Location.Y > Porshen1.Location.Y - Detal[6].Size.Height && Detal[6].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[7].Location.X == 240 + 12 && Detal[7].Location.Y > Porshen1.Location.Y - Detal[7].Size.Height && Detal[7].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[8].Location.X == 240 + 12 && Detal[8].Location.Y > Porshen1.Location.Y - Detal[8].Size.Height && Detal[8].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else if (Detal[9].Location.X == 240 + 12 && Detal[9].Location.Y > Porshen1.Location.Y - Detal[9].Size.Height && Detal[9].Location.Y < Porshen1.Location.Y)
                        {
                        }
                        else
                            break;
                        isBlocked = true;
                        break;
                    }
            }
            // Normal stroke: one pixel left per call while above 213 with output 0 on, output 1
            // off and no part in the way. Each step zeroes the retract overtravel counter, and the
            // normal image comes back once x is below 274.
            if (x > LSPorshen1Ext && (bool)MainForm.Work7OutValue[0] && !(bool)MainForm.Work7OutValue[1] && !isBlocked)
            {
                Porshen1.Location = new Point(x - 1, y);
                CounterDelayBrokenPorshen1Ret = 0;
                if (x < LSPorshen1Ret)
                    Porshen1.Image = Properties.Resources.Porshen2;
            }
            else if (x <= LSPorshen1Ext && (bool)MainForm.Work7OutValue[0] && !(bool)MainForm.Work7OutValue[1])
            {
                // At or past 213 with the extend command still on, the counter grows every call;
                // from the 15th call on the piston creeps one pixel per call down to 198,
                // switching to the broken image on the step from 199 to 198. A part in the way
                // stops the creep as well.
                CounterDelayBrokenPorshen1Ext++;
                if (CounterDelayBrokenPorshen1Ext >= 15 && x > 198 && !isBlocked)
                {
                    Porshen1.Location = new Point(x - 1, y);
                    if (x <= 199)
                        Porshen1.Image = Properties.Resources.Porshen2Broken;
                }
            }
            // Inputs change only on edges: retracted input 1 drops once x is 264 or less, extended
            // input 0 rises at 213 or less, and each is sent only when its value actually changes.
            if (x <= LSPorshen1Ret - HystLSPorshen1 && (bool)MainForm.Work7OutValue[0] && !(bool)MainForm.Work7OutValue[1] && (bool)MainForm.Work7InValue[1])
            {
                MainForm.Work7InValue[1] = false;
                FormationInput(false, true, false, false, false, false, false, false, false, false, false, false, false);
            }
            if (x <= LSPorshen1Ext && (bool)MainForm.Work7OutValue[0] && !(bool)MainForm.Work7OutValue[1] && !(bool)MainForm.Work7InValue[0])
            {
                MainForm.Work7InValue[0] = true;
                FormationInput(true, false, false, false, false, false, false, false, false, false, false, false, false);
            }

            // The blot appears whenever a part blocks the piston while it is being driven left, in
            // either the normal or the creeping stage.
            if (isBlocked && ((x > LSPorshen1Ext && (bool)MainForm.Work7OutValue[0] && !(bool)MainForm.Work7OutValue[1]) || ((x <= LSPorshen1Ext) && (bool)MainForm.Work7OutValue[0] && !(bool)MainForm.Work7OutValue[1] && CounterDelayBrokenPorshen1Ext >= 15 && x > 198)))
                pbBroke.Visible = true;
        }

        public void MoveRetPorshen1() //Метод движения задвижного поршня
        {
            // Retraction has no part check, so nothing can block it and this method raises no
            // crash.
            int x = Porshen1.Location.X, y = Porshen1.Location.Y;

            // Normal return: one pixel right per call below 274 with output 1 on and output 0 off.
            // Each step zeroes the extend overtravel counter, and the normal image is restored
            // once x is past 213, which replaces the broken image left by overtravel.
            if (x < LSPorshen1Ret && (bool)MainForm.Work7OutValue[1] && !(bool)MainForm.Work7OutValue[0])
            {
                Porshen1.Location = new Point(x + 1, y);
                CounterDelayBrokenPorshen1Ext = 0;
                if (x > LSPorshen1Ext)
                    Porshen1.Image = Properties.Resources.Porshen2;
            }
            else
            if (x >= LSPorshen1Ret && (bool)MainForm.Work7OutValue[1] && !(bool)MainForm.Work7OutValue[0])
            {
                // At 274 or beyond with the retract command still on, the counter grows each call,
                // and from the 15th call on the piston creeps right up to 314, showing the broken
                // image on the step from 313 to 314.
                CounterDelayBrokenPorshen1Ret++;
                if (CounterDelayBrokenPorshen1Ret >= 15 && x < 314)
                {
                    Porshen1.Location = new Point(x + 1, y);
                    if (x >= 313)
                        Porshen1.Image = Properties.Resources.Porshen2Broken;
                }
            }
            // Extended input 0 clears at x 223 or more (213 + 10) and retracted input 1 sets at
            // 274 or more, each sent only when its value changes.
            if (x >= LSPorshen1Ext + HystLSPorshen1 && (bool)MainForm.Work7OutValue[1] && !(bool)MainForm.Work7OutValue[0] && (bool)MainForm.Work7InValue[0])
            {
                MainForm.Work7InValue[0] = false;
                FormationInput(true, false, false, false, false, false, false, false, false, false, false, false, false);
            }
            if (x >= LSPorshen1Ret && (bool)MainForm.Work7OutValue[1] && !(bool)MainForm.Work7OutValue[0] && !(bool)MainForm.Work7InValue[1])
            {
                MainForm.Work7InValue[1] = true;
                FormationInput(false, true, false, false, false, false, false, false, false, false, false, false, false);
            }
        }

        /// <summary>
        /// Moves a pusher picture right by one pixel per call while QExt is on and QRet off, writes
        /// its limit flags through LSRet and LSExt, and sets TolkMoveDetal and the three markers
        /// from the new X. CounterDelayHer counts calls spent at this direction's limit, and
        /// CounterDelayAnother, the other direction's counter, is zeroed on each normal step. The
        /// caller gets true when any flag was assigned; this method sends nothing itself.
        /// </summary>
        public bool MoveExtMotOts(PictureBox Tolkatel, bool QExt, bool QRet, ref bool LSRet, ref bool LSExt, ref int CounterDelayHer, ref int CounterDelayAnother, ref int TolkMoveDetal, PictureBox MoveDown, PictureBox MoveRight, PictureBox MoveStop) //Метод движения выдвижного мотора отсека 1 и 2
        {
            bool status = false;
            int x = Tolkatel.Location.X, y = Tolkatel.Location.Y;
            // Free travel below X 125; from 125 to 145 each call raises the counter and from the
            // 15th call on moves a pixel, so the pusher overtravels to 146 and stops there.
            if (x < LSMotorOtsekExt - HystLSMotorOtsek && QExt && !QRet)
            {
                Tolkatel.Location = new Point(x + 1, y);
                CounterDelayAnother = 0;
            }
            else
            if (x <= LSMotorOtsekExt && QExt && !QRet)
            {
                CounterDelayHer++;
                if (CounterDelayHer >= 15)
                    Tolkatel.Location = new Point(x + 1, y);
            }
            // Flags use X from before the move: retracted goes false above 98, extended is true
            // for 125 to 144 and false above 145. status is set whenever a flag is assigned, even
            // to the value it already had, so this returns false only while X is 98 or less.
            if (x > LSMotorOtsekRet + HystLSMotorOtsek)
            {
                LSRet = false; status = true;
            }
            if (x >= LSMotorOtsekExt - HystLSMotorOtsek && x < LSMotorOtsekExt)
            {
                LSExt = true; status = true;
            }
            if (x > LSMotorOtsekExt)
            {
                LSExt = false; status = true;
            }

            // Uses X after the move. Example: 102 gives state 1 (below 103), 105 gives 0, 120
            // gives 2 and 129 gives 0. MoveRetMotOts does not touch these, so state and markers
            // change only when this method runs.
            if (Tolkatel.Location.X < LSMotorOtsekRet + HystLSMotorOtsek + 5)
            {
                TolkMoveDetal = 1;
                MoveDown.Visible = true;
                MoveRight.Visible = MoveStop.Visible = false;
            }
            else
            if (Tolkatel.Location.X < 112 || Tolkatel.Location.X > 128)
            {
                TolkMoveDetal = 0;
                MoveDown.Visible = MoveRight.Visible = false;
                MoveStop.Visible = true;
            }
            else
            {
                TolkMoveDetal = 2;
                MoveRight.Visible = true;
                MoveStop.Visible = MoveDown.Visible = false;
            }
            return status;
        }

        /// <summary>
        /// Mirror of MoveExtMotOts for QRet: the pusher moves left one pixel per call down to 98,
        /// then after 15 counted calls creeps on to 77 and stops. It leaves TolkMoveDetal and the
        /// markers alone.
        /// </summary>
        public bool MoveRetMotOts(PictureBox Tolkatel, bool QExt, bool QRet, ref bool LSRet, ref bool LSExt, ref int CounterDelayHer, ref int CounterDelayAnother) //Метод движения задвижного мотора отсека 1 и 2
        {
            bool status = false;
            int x = Tolkatel.Location.X, y = Tolkatel.Location.Y;
            if (x > LSMotorOtsekRet + HystLSMotorOtsek && !QExt && QRet)
            {
                Tolkatel.Location = new Point(x - 1, y);
                CounterDelayAnother = 0;
            }
            else
            if (x >= LSMotorOtsekRet && !QExt && QRet)
            {
                CounterDelayHer++;
                if (CounterDelayHer >= 15)
                    Tolkatel.Location = new Point(x - 1, y);
            }
            // Flags use X from before the move: extended goes false below 125, retracted is true
            // for 79 to 98 and false below 78, so this returns false only while X is 125 or more.
            if (x < LSMotorOtsekExt - HystLSMotorOtsek)
            {
                LSExt = false; status = true;
            }
            if (x <= LSMotorOtsekRet + HystLSMotorOtsek && x > LSMotorOtsekRet)
            {
                LSRet = true; status = true;
            }
            if (x < LSMotorOtsekRet)
            {
                LSRet = false; status = true;
            }
            return status;
        }

        /// <summary>
        /// Each true flag k appends Work7InAddress[k-1] and the current Work7InValue[k-1] and
        /// redraws that input's picture, so callers set the value before calling. The chosen pairs
        /// go to MainForm.SaveData in one call, in index order, keeping each value at the same
        /// position as its address.
        /// </summary>
        public void FormationInput(bool Tag1, bool Tag2, bool Tag3, bool Tag4, bool Tag5, bool Tag6, bool Tag7, bool Tag8, bool Tag9, bool Tag10, bool Tag11, bool Tag12, bool Tag13)
        {
            // Parallel lists: entry n of one belongs to entry n of the other, and they are turned
            // into matching arrays for SaveData.
            List<string> NewInAddress = new List<string>();
            List<object> NewValueInSignal = new List<object>();
            if (Tag1)
            {
                NewInAddress.Add(MainForm.Work7InAddress[0]);
                NewValueInSignal.Add(MainForm.Work7InValue[0]);
                if ((bool)MainForm.Work7InValue[0])
                    LSExtendCylindr.Image = Properties.Resources.LS_On;
                else
                    LSExtendCylindr.Image = Properties.Resources.LS_Off;
            }
            if (Tag2)
            {
                NewInAddress.Add(MainForm.Work7InAddress[1]);
                NewValueInSignal.Add(MainForm.Work7InValue[1]);
                if ((bool)MainForm.Work7InValue[1])
                    LSRetractCylindr.Image = Properties.Resources.LS_On;
                else
                    LSRetractCylindr.Image = Properties.Resources.LS_Off;
            }
            if (Tag3)
            {
                NewInAddress.Add(MainForm.Work7InAddress[2]);
                NewValueInSignal.Add(MainForm.Work7InValue[2]);
                if ((bool)MainForm.Work7InValue[2])
                    LSAvailability.Image = Properties.Resources.LS_On;
                else
                    LSAvailability.Image = Properties.Resources.LS_Off;
            }
            if (Tag4)
            {
                NewInAddress.Add(MainForm.Work7InAddress[3]);
                NewValueInSignal.Add(MainForm.Work7InValue[3]);
                if ((bool)MainForm.Work7InValue[3])
                    LSColor.Image = Properties.Resources.LS_On;
                else
                    LSColor.Image = Properties.Resources.LS_Off;
            }
            if (Tag5)
            {
                NewInAddress.Add(MainForm.Work7InAddress[4]);
                NewValueInSignal.Add(MainForm.Work7InValue[4]);
                if ((bool)MainForm.Work7InValue[4])
                    LSSilver.Image = Properties.Resources.LS_On;
                else
                    LSSilver.Image = Properties.Resources.LS_Off;
            }
            if (Tag6)
            {
                NewInAddress.Add(MainForm.Work7InAddress[5]);
                NewValueInSignal.Add(MainForm.Work7InValue[5]);
                // Pusher limit inputs 5 to 8 use green for on and beiyong for off, unlike the
                // LS_On and LS_Off images of the other sensors.
                if ((bool)MainForm.Work7InValue[5])
                    LSRetrctOtsek1.Image = Properties.Resources.green;
                else
                    LSRetrctOtsek1.Image = Properties.Resources.beiyong;
            }
            if (Tag7)
            {
                NewInAddress.Add(MainForm.Work7InAddress[6]);
                NewValueInSignal.Add(MainForm.Work7InValue[6]);
                if ((bool)MainForm.Work7InValue[6])
                    LSExtndOtsek1.Image = Properties.Resources.green;
                else
                    LSExtndOtsek1.Image = Properties.Resources.beiyong;
            }
            if (Tag8)
            {
                NewInAddress.Add(MainForm.Work7InAddress[7]);
                NewValueInSignal.Add(MainForm.Work7InValue[7]);
                if ((bool)MainForm.Work7InValue[7])
                    LSRetrctOtsek2.Image = Properties.Resources.green;
                else
                    LSRetrctOtsek2.Image = Properties.Resources.beiyong;
            }
            if (Tag9)
            {
                NewInAddress.Add(MainForm.Work7InAddress[8]);
                NewValueInSignal.Add(MainForm.Work7InValue[8]);
                if ((bool)MainForm.Work7InValue[8])
                    LSExtndOtsek2.Image = Properties.Resources.green;
                else
                    LSExtndOtsek2.Image = Properties.Resources.beiyong;
            }
            if (Tag10)
            {
                NewInAddress.Add(MainForm.Work7InAddress[9]);
                NewValueInSignal.Add(MainForm.Work7InValue[9]);
                if ((bool)MainForm.Work7InValue[9])
                    LSOtsek1.Image = Properties.Resources.LS_On;
                else
                    LSOtsek1.Image = Properties.Resources.LS_Off;
            }
            if (Tag11)
            {
                NewInAddress.Add(MainForm.Work7InAddress[10]);
                NewValueInSignal.Add(MainForm.Work7InValue[10]);
                if ((bool)MainForm.Work7InValue[10])
                    LSOtsek2.Image = Properties.Resources.LS_On;
                else
                    LSOtsek2.Image = Properties.Resources.LS_Off;
            }
            if (Tag12)
            {
                NewInAddress.Add(MainForm.Work7InAddress[11]);
                NewValueInSignal.Add(MainForm.Work7InValue[11]);
                if ((bool)MainForm.Work7InValue[11])
                    LSOtsek3.Image = Properties.Resources.LS_On;
                else
                    LSOtsek3.Image = Properties.Resources.LS_Off;
            }
            if (Tag13)
            {
                NewInAddress.Add(MainForm.Work7InAddress[12]);
                NewValueInSignal.Add(MainForm.Work7InValue[12]);
                // Input 12 shows the pressed picture btn_r_d while true and btn_r_u while false.
                if ((bool)MainForm.Work7InValue[12])
                    btAnableWork.Image = Properties.Resources.btn_r_d;
                else
                    btAnableWork.Image = Properties.Resources.btn_r_u;
            }
            // With no flag set, both arrays are empty and SaveData is still called.
            MainForm.SaveData(NewInAddress.ToArray<string>(), NewValueInSignal.ToArray<object>());
        }

        /// <summary>
        /// Values are matched to outputs by position: entry i goes to Work7OutValue[i] with the
        /// cast named by Work7OutType[i]. An unboxing cast must match the boxed type exactly or it
        /// throws, and a type name other than the four listed leaves the old value in place.
        /// </summary>
        public void SwitchDataPLC(List<DataValue> dataValues)//Метод читания данных из выходов плк
        {
            for (int i = 0; i < dataValues.Count; i++)
            {
                if (MainForm.Work7OutType[i] == "Boolean")
                    MainForm.Work7OutValue[i] = ((bool)dataValues[i].WrappedValue.Value);
                if (MainForm.Work7OutType[i] == "Int16")
                    MainForm.Work7OutValue[i] = ((short)dataValues[i].WrappedValue.Value);
                if (MainForm.Work7OutType[i] == "Int32")
                    MainForm.Work7OutValue[i] = ((int)dataValues[i].WrappedValue.Value);
                if (MainForm.Work7OutType[i] == "Float")
                    MainForm.Work7OutValue[i] = ((float)dataValues[i].WrappedValue.Value);
            }
            // Outputs 0 to 6 are cast to bool below, so those entries have to be Boolean. Outputs
            // 0 and 1 pick one of four valve pictures: extend only, retract only, both (the
            // two-signal picture) or neither.
            if ((bool)MainForm.Work7OutValue[0] && !(bool)MainForm.Work7OutValue[1])
                Raspredelitel2.Image = Properties.Resources.Raspredelitel2On1;
            if (!(bool)MainForm.Work7OutValue[0] && (bool)MainForm.Work7OutValue[1])
                Raspredelitel2.Image = Properties.Resources.Raspredelitel2On2;
            if ((bool)MainForm.Work7OutValue[0] && (bool)MainForm.Work7OutValue[1])
                Raspredelitel2.Image = Properties.Resources.Raspredelitel2Off_2Sig;
            if (!(bool)MainForm.Work7OutValue[0] && !(bool)MainForm.Work7OutValue[1])
                Raspredelitel2.Image = Properties.Resources.Raspredelitel2Off;

            // Output 2 alone decides the Raspredelitel1 picture.
            if ((bool)MainForm.Work7OutValue[2])
                Raspredelitel1.Image = Properties.Resources.RaspredelitelOn;
            else
                Raspredelitel1.Image = Properties.Resources.RaspredelitelOff;

            // Outputs 3 and 4 light the two hand pictures of Motor1 and together pick its picture:
            // opening, closing, MotorCmdAlm when both are on, or idle.
            if ((bool)MainForm.Work7OutValue[3])
                MoveMotorOtsek1Ext.Image = Properties.Resources.Hand1On;
            else
                MoveMotorOtsek1Ext.Image = Properties.Resources.Hand1;
            if ((bool)MainForm.Work7OutValue[4])
                MoveMotorOtsek1Rtr.Image = Properties.Resources.Hand2On;
            else
                MoveMotorOtsek1Rtr.Image = Properties.Resources.Hand2;
            if ((bool)MainForm.Work7OutValue[3] && !(bool)MainForm.Work7OutValue[4])
                Motor1.Image = Properties.Resources.MotorOpening;
            else
            if (!(bool)MainForm.Work7OutValue[3] && (bool)MainForm.Work7OutValue[4])
                Motor1.Image = Properties.Resources.MotorClosing;
            else
            if ((bool)MainForm.Work7OutValue[3] && (bool)MainForm.Work7OutValue[4])
                Motor1.Image = Properties.Resources.MotorCmdAlm;
            else
                Motor1.Image = Properties.Resources.Motor;

            // Outputs 5 and 6 do the same for Motor2.
            if ((bool)MainForm.Work7OutValue[5])
                MoveMotorOtsek2Ext.Image = Properties.Resources.Hand1On;
            else
                MoveMotorOtsek2Ext.Image = Properties.Resources.Hand1;
            if ((bool)MainForm.Work7OutValue[6])
                MoveMotorOtsek2Rtr.Image = Properties.Resources.Hand2On;
            else
                MoveMotorOtsek2Rtr.Image = Properties.Resources.Hand2;
            if ((bool)MainForm.Work7OutValue[5] && !(bool)MainForm.Work7OutValue[6])
                Motor2.Image = Properties.Resources.MotorOpening;
            else
            if (!(bool)MainForm.Work7OutValue[5] && (bool)MainForm.Work7OutValue[6])
                Motor2.Image = Properties.Resources.MotorClosing;
            else
            if ((bool)MainForm.Work7OutValue[5] && (bool)MainForm.Work7OutValue[6])
                Motor2.Image = Properties.Resources.MotorCmdAlm;
            else
                Motor2.Image = Properties.Resources.Motor;

            // Outputs 7 to 10 are shown with ToString, whatever numeric type they were read as.
            NumberCurrentSkat1.Text = MainForm.Work7OutValue[7].ToString();
            NumberCurrentSkat2.Text = MainForm.Work7OutValue[8].ToString();
            NumberCurrentSkat3.Text = MainForm.Work7OutValue[9].ToString();
            NumberCurrentSkatAll.Text = MainForm.Work7OutValue[10].ToString();
        }

        /// <summary>
        /// Creates a fresh ten-slot Detal array and sets NumberDetal to 0, so the add handler
        /// starts again at slot 0.
        /// </summary>
        public void InitLW(bool withSave) //Метод инициализации входных значений
        {
            Detal = new PictureBox[10];
            NumberDetal = 0;

            // Thirteen starting inputs: only 1 (Porshen1 retracted), 5 and 7 (both pusher
            // retracted flags) are true, matching the start positions 274 and 98 drawn in Drawing.
            // The array has to keep thirteen entries, because FormationInput reads indexes 0 to
            // 12.
            MainForm.Work7InValue = new object[] { false, true, false, false, false, true, false, true, false, false, false, false, false };
            // withSave sends all thirteen values at once and redraws every indicator; Drawing
            // passes false, so there only the arrays change.
            if (withSave)
            {
                FormationInput(true, true, true, true, true, true, true, true, true, true, true, true, true);
            }
        }

        /// <summary>
        /// Enables the add button and the enable picture together; Drawing leaves both disabled.
        /// </summary>
        public void EnableButton()
        {
            btAnableWork.Enabled = btSwDetal.Enabled = true;
        }

        public void DisableButton()
        {
            btAnableWork.Enabled = btSwDetal.Enabled = false;
        }
    }
}
