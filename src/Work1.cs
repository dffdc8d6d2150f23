/*
 * Builds the first lab screen on the shared Form1: a push button, a two-image switch and a lamp,
 * all tied to the form's Work1 input and output arrays. Drawing stops online exchange, creates and
 * adds the controls, hooks the mouse handlers, disables the controls and resets the inputs without
 * writing them. Mouse events change Work1InValue and call FormationInput, which redraws the
 * pictures and passes the changed addresses and values to MainForm.SaveData. SwitchDataPLC stores
 * values read back into Work1OutValue by their declared type and shows the lamp from the first
 * one. The same file holds the program entry point that runs Form1.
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
    /// The class keeps only the controls it creates; the values live in MainForm's Work1 arrays.
    /// Input index 0 is the button, indexes 1 and 2 are the two switch states, and output index 0
    /// drives the lamp.
    /// </summary>
    internal class Work1 
    {
        /// <summary>
        /// Two images at nearly the same place stand for one switch; one of them is visible at a
        /// time, and FormationInput picks which one from Work1InValue.
        /// </summary>
        public PictureBox Switch_with;
        public PictureBox Switch_without;
        public PictureBox Button; //Кнопка
        public PictureBox Lmp;    // Лампочка

        public Label lName; // имя работы
        public Label lAdrButtonLabWork1;
        public Label lAdrLampLabWork1;
        public Label lAdr1SwitchLabWork1;
        public Label lAdr2SwitchLabWork1;
        public Label l1SwitchLabWork1;
        public Label l2SwitchLabWork1;
        private Form1 MainForm;

        public Work1(Form1 Form)
        {
            MainForm = Form;
        }
        public void Drawing()
        {
            MainForm.StopOnline();
            MainForm.NumberCurrentWork = 1;
            MainForm.Size = new Size(720, 569);

            bool isInAddressFilled = false;
            bool isOutAddressFilled = false;

            // The flag is set only when the loop reaches the last address without meeting an empty
            // one, so it means "every input address is filled", and it stays false for a
            // zero-length array.
            for (int iCounter = 0; iCounter < MainForm.Work1InAddress.Length; iCounter++) if (MainForm.Work1InAddress[iCounter].Length <= 0) break; else if (iCounter == MainForm.Work1InAddress.Length - 1) isInAddressFilled = true;
            // The same rule applies to the output addresses. The title turns green only when both
            // flags are set, so a single empty input or output address makes it red.
            for (int iCounter = 0; iCounter < MainForm.Work1OutAddress.Length; iCounter++) if (MainForm.Work1OutAddress[iCounter].Length <= 0) break; else if (iCounter == MainForm.Work1OutAddress.Length - 1) isOutAddressFilled = true;

            lName = new Label() { Text = "Работа №1. Управление лампой.", Location = new Point(180, 56), Font = new Font("Times New Roman", 15.75F, (FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(204))), AutoSize = true };

            if (isInAddressFilled & isOutAddressFilled)
                lName.ForeColor = Color.DarkGreen;
            else
                lName.ForeColor = Color.DarkRed;

            //Переключатель с запоминанием              
            Switch_with = new PictureBox { Image = Resources.Switch2, Location = new Point(50, 150), Size = new Size(100, 100), SizeMode = PictureBoxSizeMode.Zoom, Enabled = false, Visible = true };
            //Переключатель без запоминания
            Switch_without = new PictureBox { Image = Resources.Switch1, Location = new Point(50, 192), Size = new Size(100, 100), SizeMode = PictureBoxSizeMode.Zoom, Enabled = false, Visible = false };
            //Кнопка
            Button = new PictureBox { Image = Resources.btn_g_u_color, Location = new Point(280, 180), Size = new Size(100, 100), SizeMode = PictureBoxSizeMode.Zoom, Enabled = false };
            //Лампочка
            Lmp = new PictureBox { Image = Resources.beiyong, Location = new Point(480, 180), Size = new Size(100, 100), SizeMode = PictureBoxSizeMode.Zoom };

            //Адрес кнопки
            lAdrButtonLabWork1 = new Label() { Text = "I 0.0", Location = new Point(312, 150), Font = new Font("Times New Roman", 10.75F, (FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(204))), AutoSize = true };
            //Адрес лампочки
            lAdrLampLabWork1 = new Label() { Text = "Q 0.0", Location = new Point(510, 150), Font = new Font("Times New Roman", 10.75F, (FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(204))), AutoSize = true };

            //Адрес тумблера с запоминанием
            lAdr1SwitchLabWork1 = new Label() { Text = "I 0.1", Location = new Point(82, 130), Font = new Font("Times New Roman", 10.75F, (FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(204))), AutoSize = true };
            //Адрес тумблера без запоминания
            lAdr2SwitchLabWork1 = new Label() { Text = "I 0.2", Location = new Point(82, 300), Font = new Font("Times New Roman", 10.75F, (FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(204))), AutoSize = true };
            //Комментарий к переключателю с запоминанием
            l1SwitchLabWork1 = new Label() { Text = "Режим без запоминания", Location = new Point(20, 110), Font = new Font("Times New Roman", 10.75F, (FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(204))), AutoSize = true };
            //Комментарий к переключателю без запоминания
            l2SwitchLabWork1 = new Label() { Text = "Режим с запоминанием", Location = new Point(20, 320), Font = new Font("Times New Roman", 10.75F, (FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(204))), AutoSize = true };

            MainForm.Controls.Add(Switch_with);
            MainForm.Controls.Add(Switch_without);
            MainForm.Controls.Add(lName);
            MainForm.Controls.Add(Button);
            MainForm.Controls.Add(Lmp);
            MainForm.Controls.Add(lAdrButtonLabWork1);
            MainForm.Controls.Add(lAdrLampLabWork1);
            MainForm.Controls.Add(lAdr1SwitchLabWork1);
            MainForm.Controls.Add(lAdr2SwitchLabWork1);
            MainForm.Controls.Add(l1SwitchLabWork1);
            MainForm.Controls.Add(l2SwitchLabWork1);

            // The button is momentary: MouseDown writes true and MouseUp writes false. Both switch
            // images share one click handler, and only the visible one can receive clicks.
            Button.MouseDown += new MouseEventHandler(ButtonDn);
            Button.MouseUp += new MouseEventHandler(ButtonUp);
            Switch_with.MouseClick += new MouseEventHandler(SwitchClick);
            Switch_without.MouseClick += new MouseEventHandler(SwitchClick);

            Switch_with.MouseEnter += new EventHandler(Switch_withMouseEnter);
            Switch_without.MouseEnter += new EventHandler(Switch_withoutMouseEnter);            
            Button.MouseEnter += new EventHandler(ButtonMouseEnter);

            //Для кнопки пробел
            MainForm.KeyPreview = false;

            // The controls start disabled, so EnableButton must run before the user can press
            // anything. InitLW(false) resets the inputs to button up, value 1 true and value 2
            // false, without sending them.
            DisableButton();
            InitLW(false);
        }

        private void Switch_withMouseEnter(object sender, EventArgs e)
        {
            Switch_with.Cursor = Cursors.Hand;
        }

        private void Switch_withoutMouseEnter(object sender, EventArgs e)
        {
            Switch_without.Cursor = Cursors.Hand;
        }

        private void ButtonMouseEnter(object sender, EventArgs e)
        {
            Button.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Only index 0 changes. FormationInput(true, false, false) sends a single pair, for
        /// example Work1InAddress[0] with true, and shows the pressed image.
        /// </summary>
        private void ButtonDn(object sender, MouseEventArgs e)
        {
            MainForm.Work1InValue[0] = true;
            FormationInput(true, false, false);
        }

        private void ButtonUp(object sender, MouseEventArgs e)
        {
            MainForm.Work1InValue[0] = false;
            FormationInput(true, false, false);
        }

        /// <summary>
        /// Indexes 1 and 2 are kept opposite: from {1 true, 2 false} a click gives {1 false, 2
        /// true}, and the next click gives the reverse. Both tags go out together in one SaveData
        /// call.
        /// </summary>
        private void SwitchClick(object sender, MouseEventArgs e)
        {
            if ((bool)MainForm.Work1InValue[1])
            {
                MainForm.Work1InValue[1] = false;
                MainForm.Work1InValue[2] = true;
            }
            else
            {
                MainForm.Work1InValue[1] = true;
                MainForm.Work1InValue[2] = false;
            }

            FormationInput(false, true, true);
        }

        /// <summary>
        /// Each flag adds one address/value pair in index order 0, 1, 2, so the two arrays passed
        /// to SaveData stay parallel. With all flags false, SaveData gets two empty arrays. Values
        /// are cast to bool, so the chosen slots of Work1InValue must hold booleans.
        /// </summary>
        public void FormationInput(bool Tag1, bool Tag2, bool Tag3)
        {
            List<string> listAdrTag = new List<string>();
            List<object> listWrValue = new List<object>();

            if (Tag1)
            {
                listAdrTag.Add(MainForm.Work1InAddress[0]);
                listWrValue.Add((bool)MainForm.Work1InValue[0]);

                if ((bool)MainForm.Work1InValue[0]) Button.Image = Resources.btn_g_d_color;
                else Button.Image = Resources.btn_g_u_color;
            }
            if (Tag2)
            {
                listAdrTag.Add(MainForm.Work1InAddress[1]);
                listWrValue.Add((bool)MainForm.Work1InValue[1]);

                if ((bool)MainForm.Work1InValue[1])
                {
                    Switch_with.Visible = true;
                    Switch_without.Visible = false;
                }
                else
                {
                    Switch_without.Visible = true;
                    Switch_with.Visible = false;
                }
            }
            // Tag3 sets the visibility again after Tag2. Because SwitchClick and InitLW keep value
            // 2 opposite to value 1, both blocks choose the same image; for example, 1 true and 2
            // false both leave Switch_with shown.
            if (Tag3)
            {
                listAdrTag.Add(MainForm.Work1InAddress[2]);
                listWrValue.Add((bool)MainForm.Work1InValue[2]); 

                if ((bool)MainForm.Work1InValue[2])
                {
                    Switch_with.Visible = false;
                    Switch_without.Visible = true;
                }
                else
                {
                    Switch_without.Visible = false;
                    Switch_with.Visible = true;
                }
            }
            MainForm.SaveData(listAdrTag.ToArray(), listWrValue.ToArray());

        }

        /// <summary>
        /// dataValues is matched to Work1OutType by position, and a type name other than the four
        /// listed leaves that slot unchanged. Any exception, such as an index past Work1OutType, a
        /// failed cast or a null value, stops online exchange and shows the message instead of
        /// leaving the method.
        /// </summary>
        public void SwitchDataPLC(List<DataValue> dataValues)
        {
            try
            {
                for (int ICounter = 0; ICounter < dataValues.Count; ICounter++)
                {
                    if (MainForm.Work1OutType[ICounter] == "Boolean") MainForm.Work1OutValue[ICounter] = (bool)dataValues[ICounter].WrappedValue.Value;
                    if (MainForm.Work1OutType[ICounter] == "Int16") MainForm.Work1OutValue[ICounter] = (short)dataValues[ICounter].WrappedValue.Value;
                    if (MainForm.Work1OutType[ICounter] == "Int32") MainForm.Work1OutValue[ICounter] = (int)dataValues[ICounter].WrappedValue.Value;
                    if (MainForm.Work1OutType[ICounter] == "Float") MainForm.Work1OutValue[ICounter] = (float)dataValues[ICounter].WrappedValue.Value;
                }

                // The lamp follows output 0 only. That slot must hold a bool, otherwise the cast
                // throws into the handler below.
                if ((bool)MainForm.Work1OutValue[0]) Lmp.Image = Resources.green;
                else Lmp.Image = Resources.beiyong;
            }
            catch (Exception)
            {
                MainForm.StopOnline();
                MessageBox.Show("Не смогли считать переменную. Возмажно не определена выходная переменная, возможна потеря связи");
            }

        }

        /// <summary>
        /// Replaces Work1InValue with a new three-element array. With withSave true, all three tags
        /// are passed to SaveData in one call, which also redraws the button and switch.
        /// </summary>
        public void InitLW(bool withSave)
        {
            MainForm.Work1InValue = new object[] { false, true, false };

            if (withSave)
            {
                FormationInput(true, true, true);
            }
                
        }
        /// <summary>
        /// Enables all three clickable images; DisableButton turns them off again.
        /// </summary>
        public void EnableButton()
        {
            Switch_with.Enabled = Switch_without.Enabled = Button.Enabled = true;
        }
        public void DisableButton()
        {
            Switch_with.Enabled = Switch_without.Enabled = Button.Enabled = false;
        }
    }

    internal static class Program
    {
        public static Form1 f1;

        [STAThread] //[STAThread] - спецификация "single-threaded apartment", время от времени сталкивался с ней, но как оно работает, для меня чёрный лес
        static void Main()
        {
            // Visual styles and the text rendering default are set before any form is created. Run
            // then returns only after the Form1 instance closes.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
