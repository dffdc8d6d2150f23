/*
 * Builds the second lab screen: a cylinder whose piston is driven by output 0 and reports its two
 * end positions through limit-switch inputs, plus a push button and two speed buttons. Drawing
 * stops online exchange, creates the controls on Form1, wires the handlers and resets the inputs
 * without writing them. SwitchDataPLC stores values read back in Work2OutValue and shows the valve
 * from output 0. MoveExtPorshen and MoveRetPorshen step the piston one pixel per call according to
 * that output and flip the switch inputs at fixed positions. The speed buttons change the interval
 * of timerMoveMechanism.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SimObjectOPC.Properties;
using Opc.Ua;


namespace SimObjectOPC
{
    /// <summary>
    /// Input index 0 is the button, 1 the retract limit switch and 2 the extend limit switch;
    /// output index 0 is the valve. The values themselves live in MainForm's Work2 arrays.
    /// </summary>
    internal class Work2 
    {
        public Label lName; // имя работы

        public PictureBox LSRetractCylindr; //Концевик втягивания цилиндра
        public Label lAdrLSRetract;

        public PictureBox LSExtendCylindr; //Концевик выдвижения цилиндра
        public Label lAdrLSExtend;

        public PictureBox Cylindr;
        public PictureBox Porshen;
        public PictureBox Raspredelitel; //распределитель
        public Label lAdrRaspredelitel;//адрес распределителя

        public PictureBox Button; //Кнопка
        public Label lAdrButton;

        public Button btSpeedPlus; //Дял увеличения скорости
        public Button btSpeedMinus; //Для уменьшения скорости

        private Form1 MainForm;

        /// <summary>
        /// These are the piston X limits: 172 is the retracted start position and 57 is fully
        /// extended, so extending moves the piston left. HystLSPorshen is how far the piston must
        /// leave an end before that end's switch opens: 172 - 25 = 147 and 57 + 25 = 82.
        /// </summary>
        public const int LSPorshenRetMinus = 172;
        public const int LSPorshenExtPlus = 57;
        public const int HystLSPorshen = 25;

        public Work2(Form1 Form)
        {
            MainForm = Form;
        }
        public void Drawing()
        {
            MainForm.StopOnline();
            MainForm.NumberCurrentWork = 2;
            MainForm.Size = new Size(720, 569);

            bool isInAddressFilled = false;
            bool isOutAddressFilled = false;

            for (int iCounter = 0; iCounter < MainForm.Work2InAddress.Length; iCounter++) if (MainForm.Work2InAddress[iCounter].Length <= 0) break; else if (iCounter == MainForm.Work2InAddress.Length - 1) isInAddressFilled = true;
            for (int iCounter = 0; iCounter < MainForm.Work2OutAddress.Length; iCounter++) if (MainForm.Work2OutAddress[iCounter].Length <= 0) break; else if (iCounter == MainForm.Work2OutAddress.Length - 1) isOutAddressFilled = true;

            //Имя работы
            lName = new Label() { Text = "Работа №2. Управление цилиндром.", Location = new Point(170, 56), Font = new Font("Times New Roman", 15.75F, (FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(204))), AutoSize = true };

            // The title is green only when every input and output address is non-empty.
            if (isInAddressFilled & isOutAddressFilled)
                lName.ForeColor = Color.DarkGreen;
            else
                lName.ForeColor = Color.DarkRed;

            //Концевик втягивания цилиндра
            LSRetractCylindr = new PictureBox { Image = Resources.LS_On, Location = new Point(170, 120), Size = new Size(33, 61), SizeMode = PictureBoxSizeMode.Normal };
            //Адрес концевика втягивания
            lAdrLSRetract = new Label() { Text = "I 0.1", Location = new Point(170, 100), Font = new Font("Times New Roman", 10.75F, (FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(204))), AutoSize = true };

            //Концевик выдвижения цилиндра
            LSExtendCylindr = new PictureBox { Image = Resources.LS_Off, Location = new Point(50, 120), Size = new Size(33, 61), SizeMode = PictureBoxSizeMode.Normal };
            //Адрес концевика выдвижения
            lAdrLSExtend = new Label() { Text = "I 0.2", Location = new Point(50, 100), Font = new Font("Times New Roman", 10.75F, (FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(204))), AutoSize = true };

            //Цилиндр
            Cylindr = new PictureBox { Image = Resources.Cylindr, Location = new Point(210, 160), Size = new Size(148, 72), SizeMode = PictureBoxSizeMode.Normal };
            //Поршень
            Porshen = new PictureBox { Image = Resources.Porshen2, Location = new Point(LSPorshenRetMinus, 186), Size = new Size(168, 40), SizeMode = PictureBoxSizeMode.Normal };

            //Распределитрель            
            Raspredelitel = new PictureBox { Image = Resources.RaspredelitelOff, Location = new Point(198, 230), Size = new Size(210, 192), SizeMode = PictureBoxSizeMode.Normal };
            //Адрес распределителя
            lAdrRaspredelitel = new Label() { Text = "Q 0.0", Location = new Point(156, 272), Font = new Font("Times New Roman", 10.75F, (FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(204))), AutoSize = true };

            //Кнопка
            Button = new PictureBox { Image = Resources.btn_g_u_color, Location = new Point(460, 180), Size = new Size(100, 100), SizeMode = PictureBoxSizeMode.Zoom, Enabled = false };
            //Адрес кнопки
            lAdrButton = new Label() { Text = "I 0.0", Location = new Point(486, 284), Font = new Font("Times New Roman", 10.75F, (FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(204))), AutoSize = true };

            //Кнопочка для увеличения скорости
            btSpeedPlus = new Button() { Location = new Point(600, 64), Text = "увеличить скорость", Size = new Size(74, 40), Enabled = true, BackColor = Color.White };
            //Кнопочка для уменьшения скорости
            btSpeedMinus = new Button() { Location = new Point(600, 108), Text = "уменьшить скорость", Size = new Size(74, 40), Enabled = true, BackColor = Color.White };

            // Cylindr is added before Porshen, and earlier controls sit higher in the z-order. The
            // cylinder image is therefore drawn over the piston where the two overlap.
            MainForm.Controls.Add(lName);

            MainForm.Controls.Add(LSRetractCylindr);
            MainForm.Controls.Add(lAdrLSRetract);

            MainForm.Controls.Add(LSExtendCylindr);
            MainForm.Controls.Add(lAdrLSExtend);

            MainForm.Controls.Add(Cylindr);
            MainForm.Controls.Add(Porshen);

            MainForm.Controls.Add(Raspredelitel);
            MainForm.Controls.Add(lAdrRaspredelitel);

            MainForm.Controls.Add(Button);
            MainForm.Controls.Add(lAdrButton);

            MainForm.Controls.Add(btSpeedPlus);
            MainForm.Controls.Add(btSpeedMinus);

            // The button is momentary. The speed buttons act on click and stay enabled, because
            // DisableButton touches only Button.
            Button.MouseDown += new MouseEventHandler(ButtonDn);
            Button.MouseUp += new MouseEventHandler(ButtonUp);
            btSpeedPlus.MouseClick += new MouseEventHandler(btSpeedPlus_MouseClick);
            btSpeedMinus.MouseClick += new MouseEventHandler(btSpeedMinus_MouseClick);

            Button.MouseEnter += new EventHandler(ButtonMouseEnter);
            btSpeedPlus.MouseEnter += new EventHandler(btSpeedPlusMouseEnter);
            btSpeedMinus.MouseEnter += new EventHandler(btSpeedMinusMouseEnter);

            //Для кнопки Пробел
            MainForm.KeyPreview = false;

            // InitLW(false) sets the button up, the retract switch closed and the extend switch
            // open. This matches the piston at X 172 and the LS_On/LS_Off images set above, and
            // nothing is written to the addresses.
            DisableButton();
            InitLW(false);
        }

        private void ButtonMouseEnter(object sender, EventArgs e)
        {
            Button.Cursor = Cursors.Hand;
        }

        private void btSpeedPlusMouseEnter(object sender, EventArgs e)
        {
            btSpeedPlus.Cursor = Cursors.Hand;
        }

        private void btSpeedMinusMouseEnter(object sender, EventArgs e)
        {
            btSpeedMinus.Cursor = Cursors.Hand;
        }

        private void ButtonDn(object sender, MouseEventArgs e)
        {
            MainForm.Work2InValue[0] = true;
            FormationInput(true, false, false);
        }

        private void ButtonUp(object sender, MouseEventArgs e)
        {
            MainForm.Work2InValue[0] = false;
            FormationInput(true, false, false);
        }

        /// <summary>
        /// Lowers the interval by 50 only while it is at least 70, so it never drops below 20; for
        /// example 120 → 70 → 20, after which clicks do nothing. IntervalMoveMehan receives the
        /// same value.
        /// </summary>
        private void btSpeedPlus_MouseClick(object sender, MouseEventArgs e)
        {
            if (!(MainForm.timerMoveMechanism.Interval < 70))
            {
                MainForm.IntervalMoveMehan = MainForm.timerMoveMechanism.Interval = MainForm.timerMoveMechanism.Interval - 50;
            }
        }

        /// <summary>
        /// Raises the interval by 50 while it is below 1000; for example 970 → 1020, after which
        /// clicks do nothing.
        /// </summary>
        private void btSpeedMinus_MouseClick(object sender, MouseEventArgs e)
        {
            if (MainForm.timerMoveMechanism.Interval < 1000)
            {
                MainForm.IntervalMoveMehan = MainForm.timerMoveMechanism.Interval = MainForm.timerMoveMechanism.Interval + 50;
            }
        }

        /// <summary>
        /// Each call is one step of extension: while output 0 is true and X is above 57, the piston
        /// moves one pixel left. The checks below use xTmp, the position before this step, so a
        /// switch changes one call after the piston reaches its threshold.
        /// </summary>
        public void MoveExtPorshen()
        {
            // Рассчет текущих координат поршня
            int xTmp = Porshen.Location.X;
            int yTmp = Porshen.Location.Y;

            if ((xTmp > LSPorshenExtPlus) && (bool)MainForm.Work2OutValue[0]) Porshen.Location = new System.Drawing.Point(xTmp - 1, yTmp);

            //Close
            if (xTmp <= (LSPorshenRetMinus - HystLSPorshen) && (bool)MainForm.Work2OutValue[0] && (bool)MainForm.Work2InValue[1])
            {
                // The retract switch opens once X is at or below 147. Testing Work2InValue[1]
                // first means this is sent once per stroke, not on every call.
                MainForm.Work2InValue[1] = false;
                FormationInput(false, true, false);
            }

            if (xTmp <= LSPorshenExtPlus && (bool)MainForm.Work2OutValue[0] && !(bool)MainForm.Work2InValue[2])
            {
                // The extend switch closes at X 57 or less; the same guard sends the change only
                // once.
                MainForm.Work2InValue[2] = true;
                FormationInput(false, false, true);
            }
        }

        /// <summary>
        /// Mirror of MoveExtPorshen for output 0 false. The piston steps one pixel right up to 172,
        /// the extend switch opens at X 82 or more, and the retract switch closes at 172. The state
        /// checks make each change go out once.
        /// </summary>
        public void MoveRetPorshen()
        {
            // Рассчет текущих координат поршня
            int xTmp = Porshen.Location.X;
            int yTmp = Porshen.Location.Y;

            if ((xTmp < LSPorshenRetMinus) && !(bool)MainForm.Work2OutValue[0]) Porshen.Location = new System.Drawing.Point(xTmp + 1, yTmp);

            // Sets the Porshen2 image on every call while X is above 57.
            if (xTmp > LSPorshenExtPlus) Porshen.Image = Resources.Porshen2;

            //Close
            if (xTmp >= (LSPorshenExtPlus + HystLSPorshen) && !(bool)MainForm.Work2OutValue[0] && (bool)MainForm.Work2InValue[2])
            {
                MainForm.Work2InValue[2] = false;
                FormationInput(false, false, true);
            }

            if (xTmp >= LSPorshenRetMinus && !(bool)MainForm.Work2OutValue[0] && !(bool)MainForm.Work2InValue[1])
            {
                MainForm.Work2InValue[1] = true;
                FormationInput(false, true, false);
            }

        }

        /// <summary>
        /// Here tags 2 and 3 are independent switches, so each one changes only its own image.
        /// Pairs are added in index order and sent in one SaveData call; for example,
        /// MoveExtPorshen at X 147 sends just Work2InAddress[1] with false.
        /// </summary>
        public void FormationInput(bool Tag1, bool Tag2, bool Tag3)
        {
            // создаем List с типом string для хранения адреса тегов. В List с типом object будем хранить значения тегов
            List<string> listAdrTag = new List<string>();
            List<object> listWrValue = new List<object>();

            if (Tag1)
            {
                listAdrTag.Add(MainForm.Work2InAddress[0]);
                listWrValue.Add((bool)MainForm.Work2InValue[0]);

                if ((bool)MainForm.Work2InValue[0]) Button.Image = Resources.btn_g_d_color;
                else Button.Image = Resources.btn_g_u_color;
            }
            if (Tag2)
            {
                listAdrTag.Add(MainForm.Work2InAddress[1]);
                listWrValue.Add((bool)MainForm.Work2InValue[1]);

                if ((bool)MainForm.Work2InValue[1]) LSRetractCylindr.Image = Resources.LS_On;
                else LSRetractCylindr.Image = Resources.LS_Off;
            }
            if (Tag3)
            {
                listAdrTag.Add(MainForm.Work2InAddress[2]);
                listWrValue.Add((bool)MainForm.Work2InValue[2]);

                if ((bool)MainForm.Work2InValue[2]) LSExtendCylindr.Image = Resources.LS_On;
                else LSExtendCylindr.Image = Resources.LS_Off;
            }

            MainForm.SaveData(listAdrTag.ToArray(), listWrValue.ToArray());
        }

        /// <summary>
        /// Uses the same position-by-position conversion as Work1: Work2OutType[i] picks the cast
        /// for dataValues[i], and an unknown type name leaves the slot unchanged. Any exception
        /// stops online exchange and shows the message. The move methods also cast Work2OutValue[0]
        /// to bool, so that slot must hold a Boolean.
        /// </summary>
        public void SwitchDataPLC(List<DataValue> dataValues)
        {
            try
            {
                for (int ICounter = 0; ICounter < dataValues.Count; ICounter++)
                {
                    if (MainForm.Work2OutType[ICounter] == "Boolean") MainForm.Work2OutValue[ICounter] = (bool)dataValues[ICounter].WrappedValue.Value;
                    if (MainForm.Work2OutType[ICounter] == "Int16") MainForm.Work2OutValue[ICounter] = (short)dataValues[ICounter].WrappedValue.Value;
                    if (MainForm.Work2OutType[ICounter] == "Int32") MainForm.Work2OutValue[ICounter] = (int)dataValues[ICounter].WrappedValue.Value;
                    if (MainForm.Work2OutType[ICounter] == "Float") MainForm.Work2OutValue[ICounter] = (float)dataValues[ICounter].WrappedValue.Value;
                }

                // The valve picture follows output 0; the piston moves only when the move methods
                // are called.
                if ((bool)MainForm.Work2OutValue[0]) Raspredelitel.Image = Resources.RaspredelitelOn;
                else Raspredelitel.Image = Resources.RaspredelitelOff;

            }
            catch (Exception)
            {
                MainForm.StopOnline();
                MessageBox.Show("Не смогли считать переменную. Возмажно не определена выходная переменная, возможна потеря связи");
            }

        }

        /// <summary>
        /// Resets the inputs to {false, true, false} without touching the piston position. After
        /// Drawing the piston sits at 172, which matches these values.
        /// </summary>
        public void InitLW(bool withSave)
        {
            MainForm.Work2InValue = new object[] { false, true, false };

            if (withSave) FormationInput(true, true, true);
        }

        /// <summary>
        /// Only the push button is enabled here; the speed buttons are enabled from creation.
        /// </summary>
        public void EnableButton()
        {
            Button.Enabled = true;
        }


        public void DisableButton()
        {
            Button.Enabled = false;
        }
    }
}
