/*
 * Builds the program's settings screen in code and wires it to the form's fields, timers and OPC
 * UA client. DrawingSetting creates three stacked group boxes: general timing and update options,
 * the OPC UA server connection, and a table of input and output tags for a practical work. It
 * fills every control from the current field values before any handler is subscribed, so this
 * initial setup never runs the write-back handlers. After setup, the handlers copy user edits back
 * into ServerUrl, RootNode, AsynReadData and the two interval fields, and also into the read and
 * move timers. The connect and disconnect buttons drive MyClient and show the link state through
 * the connect button's colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using OpcUaHelper;

using Opc.Ua;

namespace SimObjectOPC
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds all settings controls, selects initial values from the stored fields, adds the
        /// controls to the form and subscribes their handlers. Each call constructs new control
        /// instances and attaches handlers to those new instances.
        /// </summary>
        private void DrawingSetting()
        {
            #region Настройка формы программы
            ms4Task.Enabled = ms6Reset.Enabled = false;                                 //Запретить пункты меню запуска задания и сброса
            // NumberCurrentWork is cleared here and cleared again after all handlers are attached.
            NumberCurrentWork = 0;
            // The three group boxes below are stacked from y 38 down to y 770 (182 + 588), which
            // is past this 750-pixel window height.
            this.Size = new Size(1000, 750);                                            //Задать размер окна(формы) программы 
            #endregion
            #region Общие настройки
            // The boxes are placed edge to edge: this one spans y 38 to 100, where gbConnection
            // starts, and gbConnection spans 100 to 182, where gbTagBinding starts.
            gbGeneralSettings = new GroupBox()
            {
                Text = "Общие настройки",
                Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                BackColor = Color.White, Location = new Point(2, 38), Size = new Size(980, 62)
            };
            lTimerReadData = new Label()
            {
                Text = "Время чтения данных с ПЛК:",
                Size = new Size(84, 20), Location = new Point(10, 17),
                Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleRight
            };
            cbTimerReadData = new ComboBox()
            {
                Size = new Size(80, 28), Location = new Point(210, 10),
                Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                FormattingEnabled = true
            };
            // Items must be added before SelectedIndex is set, because an index outside the item
            // count throws.
            cbTimerReadData.Items.AddRange(new object[] { "100 мс", "200 мс", "300 мс", "500 мс", "750 мс", "1000 мс" });
            // Picks the largest listed option that does not exceed the stored interval, so 450
            // selects index 2 ("300 мс") and any value under 200, including zero or a negative
            // one, selects index 0. IntervalReadDataPlc keeps its raw value, and
            // timerReadPLC.Interval is not set here because the SelectedIndexChanged handler is
            // attached only at the end of this method.
            if (IntervalReadDataPlc >= 1000) cbTimerReadData.SelectedIndex = 5;
            else if (IntervalReadDataPlc >= 750) cbTimerReadData.SelectedIndex = 4;
            else if (IntervalReadDataPlc >= 500) cbTimerReadData.SelectedIndex = 3;
            else if (IntervalReadDataPlc >= 300) cbTimerReadData.SelectedIndex = 2;
            else if (IntervalReadDataPlc >= 200) cbTimerReadData.SelectedIndex = 1;
            else cbTimerReadData.SelectedIndex = 0;
            lTimerMoveMechanism = new Label()
            {
                Text = "Время движения механизмов:",
                Size = new Size(84, 20),
                Location = new Point(7, 42),
                Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleRight
            };
            cbTimerMoveMechanism = new ComboBox()
            {
                Size = new Size(80, 28), Location = new Point(210, 35),
                Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                FormattingEnabled = true
            };
            // This list offers eight steps, from 20 to 1000 ms, compared with six for the read
            // timer.
            cbTimerMoveMechanism.Items.AddRange(new object[] { "20 мс", "50 мс", "100 мс", "200 мс", "300 мс", "500 мс", "750 мс", "1000 мс" });
            // Uses the same round-down choice as the read timer, but it also sets
            // timerMoveMechanism.Interval directly because its handler is not yet attached. For
            // example, 60 selects index 1 and an interval of 50; IntervalMoveMehan itself stays 60
            // until the user changes the selection.
            if (IntervalMoveMehan >= 1000) { cbTimerMoveMechanism.SelectedIndex = 7; timerMoveMechanism.Interval = 1000; }
            else if (IntervalMoveMehan >= 750) { cbTimerMoveMechanism.SelectedIndex = 6; timerMoveMechanism.Interval = 750; }
            else if (IntervalMoveMehan >= 500) { cbTimerMoveMechanism.SelectedIndex = 5; timerMoveMechanism.Interval = 500; }
            else if (IntervalMoveMehan >= 300) { cbTimerMoveMechanism.SelectedIndex = 4; timerMoveMechanism.Interval = 300; }
            else if (IntervalMoveMehan >= 200) { cbTimerMoveMechanism.SelectedIndex = 3; timerMoveMechanism.Interval = 200; }
            else if (IntervalMoveMehan >= 100) { cbTimerMoveMechanism.SelectedIndex = 2; timerMoveMechanism.Interval = 100; }
            else if (IntervalMoveMehan >= 50) { cbTimerMoveMechanism.SelectedIndex = 1; timerMoveMechanism.Interval = 50; }
            else { cbTimerMoveMechanism.SelectedIndex = 0; timerMoveMechanism.Interval = 20; }
            // The initial Checked value comes from AutomaticUpdateOnBoot; its CheckedChanged
            // handler is subscribed later, so this assignment does not fire it.
            chAutomaticUpdateOnBoot = new CheckBox()
            {
                Checked = AutomaticUpdateOnBoot, AutoSize = true,
                Location = new Point(320, 15),
                Text = "Автоматическое обновление при загрузке",
                Size = new Size(20, 20),
                UseVisualStyleBackColor = true,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)))
            };
            // Mirrors UpdateOnTheFly in the same way, with no write-back during setup.
            chUpdateOnTheFly = new CheckBox()
            {
                Checked = UpdateOnTheFly, AutoSize = true,
                Location = new Point(320, 36),
                Text = "Обновление на лету(без скачивания install)",
                Size = new Size(20, 20),
                UseVisualStyleBackColor = true,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)))
            };
            #endregion
            #region Настройка параметров подключения к Opc UA серверу
            gbConnection = new GroupBox()
            {
                Text = "Настройка подключения к Opc UA",
                Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                BackColor = Color.White, Location = new Point(2, 100), Size = new Size(980, 82)
            };
            lOpcUAServer = new Label()
            {
                Text = "Opc UA Server:",
                Size = new Size(84, 20), Location = new Point(9, 23),
                Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleRight
            };
            // Shows the current ServerUrl; TextChanged is attached later, so filling the box does
            // not reassign ServerUrl.
            tbOpcUAServer = new TextBox()
            {
                Location = new Point(128, 22), Width = 280,
                Text = ServerUrl
            };
            lRootNode = new Label()
            {
                Text = "Root:",
                Size = new Size(84, 20), Location = new Point(79, 51),
                Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleRight
            };
            // Shows RootNode; like the URL box, it writes back only after its TextChanged handler
            // is attached.
            tbRootNode = new TextBox()
            {
                Location = new Point(128, 50),
                Width = 280,
                Text = RootNode
            };
            // UseVisualStyleBackColor is false so that the Silver and Green BackColor set by
            // btConnectClick is actually drawn.
            btConnect = new Button()
            {
                Location = new Point(420, 11),
                Size = new Size(116, 32),
                FlatStyle = FlatStyle.Standard, BackColor = Color.Silver,
                Cursor = Cursors.Hand,
                Text = "Подключиться",
                Font = new Font("Times New Roman", 10.0F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleCenter,
                UseVisualStyleBackColor = false
            };
            btDisconnect = new Button()
            {
                Location = new Point(420, 46),
                Size = new Size(116, 32),
                FlatStyle = FlatStyle.Standard, BackColor = Color.Silver,
                Cursor = Cursors.Hand,
                Text = "Отключиться",
                Font = new Font("Times New Roman", 10.0F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleCenter,
                UseVisualStyleBackColor = false
            };
            // Its initial state copies AsynReadData; its handler only mirrors Checked back into
            // that field.
            cbAsynReadData = new CheckBox()
            {
                AutoSize = true,
                Checked = AsynReadData,
                Location = new Point(560, 17),
                Size = new Size(130, 40),
                TextAlign = ContentAlignment.MiddleCenter,
                Text = "Асинхронное чтение данных",
                Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                UseVisualStyleBackColor = true
            };
            #endregion
            #region Настройка привязки тегов к работам
            gbTagBinding = new GroupBox()
            {
                Text = "Настройка привязки тегов к работам",
                Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                BackColor = Color.White, Location = new Point(2, 182), Size = new Size(980, 588)
            };
            lNumberWork = new Label()
            {
                Text = "Номер практической работы:",
                Size = new Size(184, 20), Location = new Point(9, 25),
                Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleRight
            };
            // The decimal(int[]) form takes low, middle and high bits plus flags, so these values
            // are 17, 1 and 1. The range 1 to 17 equals the number of menu items, ms41 to ms417,
            // that are enabled at the end of this method.
            nmudNumberWork = new NumericUpDown()
            {
                Location = new Point(242, 24),
                Size = new Size(42, 20),
                Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                Maximum = new decimal(new int[] { 17, 0, 0, 0 }),
                Minimum = new decimal(new int[] { 1, 0, 0, 0 }),
                Value = new decimal(new int[] { 1, 0, 0, 0 })
            };
            // Neither context menu is assigned to a control's ContextMenuStrip property here; they
            // exist only as fields of the form.
            cmsTagIn = new ContextMenuStrip()
            {
                Size = new Size(247, 95)
            };
            cmsTagIn_tsiAddressAuto = new ToolStripMenuItem()
            {
                Size = new Size(300, 22),
                Text = "Выбрать адрес переменной в браузере"
            };
            cmsTagIn_tsiAddressInBuff = new ToolStripMenuItem()
            {
                Size = new Size(300, 22),
                Text = "Скопировать адрес в буфер обмена"
            };
            cmsTagIn_tsiAddressFromBuff = new ToolStripMenuItem()
            {
                Size = new Size(300, 22),
                Text = "Вставить адрес из буфера обмена"
            };
            cmsTagIn_tsiAddressDel = new ToolStripMenuItem()
            {
                Size = new Size(300, 22),
                Text = "Очистить адрес"
            };
            // A ToolStripTextBox inside the menu lets an address be typed; its KeyPress and
            // TextChanged events are wired near the end of this method.
            cmsTagIn_tsiAddressManual = new ToolStripTextBox()
            {
                Font = new Font("Segoe UI", 9F),
                Size = new Size(300, 23),
                ToolTipText = "Ввести адрес переменной вручную"
            };
            // The item order is browse, manual entry, copy, paste and clear.
            cmsTagIn.Items.AddRange(new ToolStripItem[] { cmsTagIn_tsiAddressAuto, cmsTagIn_tsiAddressManual, cmsTagIn_tsiAddressInBuff, cmsTagIn_tsiAddressFromBuff, cmsTagIn_tsiAddressDel });
            // The output menu repeats the input menu with its own item instances, because a
            // ToolStripItem belongs to only one ToolStrip at a time.
            cmsTagOut = new ContextMenuStrip()
            {
                Size = new Size(247, 95)
            };
            cmsTagOut_tsiAddressAuto = new ToolStripMenuItem()
            {
                Size = new Size(300, 22),
                Text = "Выбрать адрес переменной в браузере"
            };
            cmsTagOut_tsiAddressInBuff = new ToolStripMenuItem()
            {
                Size = new Size(300, 22),
                Text = "Скопировать адрес в буфер обмена"
            };
            cmsTagOut_tsiAddressFromBuff = new ToolStripMenuItem()
            {
                Size = new Size(300, 22),
                Text = "Вставить адрес из буфера обмена"
            };
            cmsTagOut_tsiAddressDel = new ToolStripMenuItem()
            {
                Size = new Size(300, 22),
                Text = "Очистить адрес"
            };
            cmsTagOut_tsiAddressManual = new ToolStripTextBox()
            {
                Font = new Font("Segoe UI", 9F),
                Size = new Size(300, 23),
                ToolTipText = "Ввести адрес переменной вручную"
            };
            cmsTagOut.Items.AddRange(new ToolStripItem[] { cmsTagOut_tsiAddressAuto, cmsTagOut_tsiAddressManual, cmsTagOut_tsiAddressInBuff, cmsTagOut_tsiAddressFromBuff, cmsTagOut_tsiAddressDel });
            lTagIn = new Label()
            {
                Text = "Входные данные",
                Size = new Size(184, 20), Location = new Point(400, 56),
                Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleRight,
                BackColor = Color.DarkRed
            };
            // Details view shows the three columns added below; HideSelection false keeps the
            // selected row highlighted when the list loses focus.
            lvTagIn = new ListView()
            {
                Location = new Point(2, 76), Size = new Size(975, 82),
                Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                HideSelection = false,
                UseCompatibleStateImageBehavior = false,
                View = View.Details
            };
            // The column widths 240 + 70 + 661 = 971 fit inside the list's 975-pixel width.
            cmhColumInName = new ColumnHeader() { Text = "Описание", Width = 240 };
            cmhColumInType = new ColumnHeader() { Text = "Тип", Width = 70 };
            cmhColumInAddres = new ColumnHeader() { Text = "Адрес", Width = 661 };
            lvTagIn.Columns.AddRange(new ColumnHeader[] { cmhColumInName, cmhColumInType, cmhColumInAddres });
            // Row i takes its description, type and address from index i of the three Work1In
            // arrays. Work1InName sets the loop count, so the type and address arrays must be at
            // least as long or indexing throws.
            for (int i = 0; i < Work1InName.Length; i++)
            {
                // The description becomes the item text, which is column 0; the two subitems fill
                // the type and address columns in order.
                ListViewItem lvi = new ListViewItem(Work1InName[i]);
                lvi.SubItems.Add(Work1InType[i]);
                lvi.SubItems.Add(Work1InAddress[i]);
                lvTagIn.Items.Add(lvi);
            }
            // The output label sits at y 170, below the input list, which ends at 76 + 82 = 158.
            lTagOut = new Label()
            {
                Text = "Выходные данные",
                Size = new Size(184, 20), Location = new Point(400, 170),
                Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleRight,
                BackColor = Color.DarkRed
            };
            // The output list is 46 pixels tall, against 82 for the input list.
            lvTagOut = new ListView()
            {
                Location = new Point(2, 190), Size = new Size(975, 46),
                Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                HideSelection = false,
                UseCompatibleStateImageBehavior = false,
                View = View.Details
            };
            cmhColumOutName = new ColumnHeader() { Text = "Описание", Width = 240 };
            cmhColumOutType = new ColumnHeader() { Text = "Тип", Width = 70 };
            cmhColumOutAddres = new ColumnHeader() { Text = "Адрес", Width = 661 };
            lvTagOut.Columns.AddRange(new ColumnHeader[] { cmhColumOutName, cmhColumOutType, cmhColumOutAddres });
            // Output rows are built the same way from the Work1Out arrays, with Work1OutName
            // setting the count. The table therefore starts with work 1, matching the
            // NumericUpDown start value of 1.
            for (int i = 0; i < Work1OutName.Length; i++)
            {
                ListViewItem lvi = new ListViewItem(Work1OutName[i]);
                lvi.SubItems.Add(Work1OutType[i]);
                lvi.SubItems.Add(Work1OutAddress[i]);
                lvTagOut.Items.Add(lvi);
            }
            #endregion
            #region Окончательная настройка интерфейса программы
            // The scroll bar is docked to the right edge, but it stays hidden and disabled;
            // nothing in this method shows or enables it.
            vScroller = new VScrollBar()
            {
                Dock = DockStyle.Right,
                Visible = false,
                Enabled = false
            };
            // Each group box is added to the form before its children are added to it, which
            // places every child in its group box's coordinates.
            this.Controls.Add(gbGeneralSettings);
            gbGeneralSettings.Controls.Add(cbTimerReadData);
            gbGeneralSettings.Controls.Add(lTimerReadData);
            gbGeneralSettings.Controls.Add(cbTimerMoveMechanism);
            gbGeneralSettings.Controls.Add(lTimerMoveMechanism);
            gbGeneralSettings.Controls.Add(chAutomaticUpdateOnBoot);
            gbGeneralSettings.Controls.Add(chUpdateOnTheFly);
            this.Controls.Add(gbConnection);
            gbConnection.Controls.Add(lOpcUAServer);
            gbConnection.Controls.Add(tbOpcUAServer);
            gbConnection.Controls.Add(lRootNode);
            gbConnection.Controls.Add(tbRootNode);
            gbConnection.Controls.Add(btConnect);
            gbConnection.Controls.Add(btDisconnect);
            gbConnection.Controls.Add(cbAsynReadData);
            this.Controls.Add(gbTagBinding);
            gbTagBinding.Controls.Add(lNumberWork);
            gbTagBinding.Controls.Add(nmudNumberWork);
            gbTagBinding.Controls.Add(lTagIn);
            gbTagBinding.Controls.Add(lvTagIn);
            gbTagBinding.Controls.Add(lTagOut);
            gbTagBinding.Controls.Add(lvTagOut);
            // The group boxes reach x 982 on the 1000-wide form, so the docked bar can overlap
            // their right edge; bringing it to the front keeps it drawn above them.
            this.Controls.Add(vScroller);
            vScroller.BringToFront();                                           //Вывести на передний план устройство управления вертикальной прокруткой

            // All subscriptions come after the initial values are set, so setup does not write
            // defaults back into the fields or timers.
            tbOpcUAServer.TextChanged += new EventHandler(tbOpcUAServer_TextChanged);
            tbRootNode.TextChanged += new EventHandler(tbRootNode_TextChanged);

            // MouseClick is raised only by a mouse click, so activating these buttons with the
            // keyboard does not run the handlers. The handlers take EventArgs, which delegate
            // contravariance accepts for MouseEventHandler.
            btConnect.MouseClick += new MouseEventHandler(btConnectClick);
            btDisconnect.MouseClick += new MouseEventHandler(btDisconnectClick);

            // Changing the practical-work number is left to nmudNumberWork_ValueChanged.
            nmudNumberWork.ValueChanged += new EventHandler(nmudNumberWork_ValueChanged);

            // Clicks on either tag list go to separate handlers, one for inputs and one for
            // outputs.
            lvTagIn.MouseClick += new MouseEventHandler(lvTagIn_MouseClick);
            lvTagOut.MouseClick += new MouseEventHandler(lvTagOut_MouseClick);

            // The manual-address text boxes receive both key presses and text changes, separately
            // for the input and output menus.
            cmsTagIn_tsiAddressManual.KeyPress += new KeyPressEventHandler(cmsTagIn_tsiAddressManual_KeyPress);
            cmsTagOut_tsiAddressManual.KeyPress += new KeyPressEventHandler(cmsTagOut_tsiAddressManual_KeyPress);
            cmsTagIn_tsiAddressManual.TextChanged += new EventHandler(cmsTagIn_tsiAddressManual_TextChanged);
            cmsTagOut_tsiAddressManual.TextChanged += new EventHandler(cmsTagOut_tsiAddressManual_TextChanged);
            // Each of the eight menu items has its own Click handler, four for inputs and four for
            // outputs.
            cmsTagIn_tsiAddressAuto.Click += new EventHandler(cmsTagIn_tsiAddressAuto_Click);
            cmsTagIn_tsiAddressInBuff.Click += new EventHandler(cmsTagIn_tsiAddressInBuff_Click);
            cmsTagIn_tsiAddressFromBuff.Click += new EventHandler(cmsTagIn_tsiAddressFromBuff_Click);
            cmsTagIn_tsiAddressDel.Click += new EventHandler(cmsTagIn_tsiAddressDel_Click);
            cmsTagOut_tsiAddressAuto.Click += new EventHandler(cmsTagOut_tsiAddressAuto_Click);
            cmsTagOut_tsiAddressInBuff.Click += new EventHandler(cmsTagOut_tsiAddressInBuff_Click);
            cmsTagOut_tsiAddressFromBuff.Click += new EventHandler(cmsTagOut_tsiAddressFromBuff_Click);
            cmsTagOut_tsiAddressDel.Click += new EventHandler(cmsTagOut_tsiAddressDel_Click);

            // These last subscriptions let later user changes update the stored settings and the
            // timers.
            cbAsynReadData.CheckedChanged += new EventHandler(cbAsynReadData_CheckedChanged);

            cbTimerReadData.SelectedIndexChanged += new EventHandler(cbTimerReadData_SelectedIndexChanged);
            cbTimerMoveMechanism.SelectedIndexChanged += new EventHandler(cbTimerMoveMechanism_SelectedIndexChanged);
            chAutomaticUpdateOnBoot.CheckedChanged += new EventHandler(chAutomaticUpdateOnBoot_CheckedChanged);
            chUpdateOnTheFly.CheckedChanged += new EventHandler(chUpdateOnTheFly_CheckedChanged);
            #endregion
            /*************************Настройка дополнительных параметров и задач*************************/
            NumberCurrentWork = 0;
            // The seventeen menu items ms41 to ms417 are enabled after setup finishes.
            ms41.Enabled = true;
            ms42.Enabled = true;
            ms43.Enabled = true;
            ms44.Enabled = true;
            ms45.Enabled = true;
            ms46.Enabled = true;
            ms47.Enabled = true;
            ms48.Enabled = true;
            ms49.Enabled = true;
            ms410.Enabled = true;
            ms411.Enabled = true;
            ms412.Enabled = true;
            ms413.Enabled = true;
            ms414.Enabled = true;
            ms415.Enabled = true;
            ms416.Enabled = true;
            ms417.Enabled = true;
        }

        /// <summary>
        /// ServerUrl is updated on every keystroke, so btConnectClick always uses the text
        /// currently in the box.
        /// </summary>
        private void tbOpcUAServer_TextChanged(object sender, EventArgs e)
        {
            ServerUrl = tbOpcUAServer.Text;
        }

        /// <summary>
        /// RootNode is likewise updated on each edit.
        /// </summary>
        private void tbRootNode_TextChanged(object sender, EventArgs e)
        {
            RootNode = tbRootNode.Text;
        }

        /// <summary>
        /// Connects to ServerUrl and colours the button Green if MyClient reports Connected
        /// afterward. On failure it resets the button to Silver and shows a message; RootNode is
        /// not used here.
        /// </summary>
        private void btConnectClick(object sender, EventArgs e)
        {
            #region Обработчик кнопки "Подключиться"
            try
            {
                // Either an exception or a false Connected value after this call counts as a
                // failed connection.
                MyClient.ConnectServer(ServerUrl);
                if (MyClient.Connected) btConnect.BackColor = Color.Green;
                else
                {
                    btConnect.BackColor = Color.Silver;
                    MessageBox.Show("ОТСУТСТВУЕТ соединение! Проверьте URL(Opc UA Server:) сервера, включая порт, а так же физически сеть");
                }
            }
            catch (Exception ucnEx)
            {
                btConnect.BackColor = Color.Silver;
                // The message includes ucnEx.ToString(), which contains the exception type and
                // stack trace, not just the message text.
                MessageBox.Show("Error connect! " + ucnEx.ToString());
            }
            #endregion
        }
        #region Обработчик кнопки "Отключиться" 
        /// <summary>
        /// Disconnects the client and then resets the connect button to Silver. There is no try
        /// block, so if Disconnect throws, the colour is not reset.
        /// </summary>
        private void btDisconnectClick(object sender, EventArgs e)
        {
            MyClient.Disconnect();
            btConnect.BackColor = Color.Silver;
        }
        #endregion
        #region Обработчики настроек программы
       private void cbAsynReadData_CheckedChanged(object sender, EventArgs e)
        {
            // This keeps AsynReadData equal to the checkbox state.
            if (cbAsynReadData.Checked) AsynReadData = true; else AsynReadData = false;
        }
        private void cbTimerReadData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Strips everything from the first space to the end and parses the number left over.
            // For example, "300 мс" has its space at index 3 and length 6, so Remove(3, 3) leaves
            // "300", which goes into both IntervalReadDataPlc and timerReadPLC.Interval. Every
            // item must keep a space before its unit, because IndexOf returns -1 when there is
            // none and Remove then throws.
            timerReadPLC.Interval = IntervalReadDataPlc = Convert.ToInt32(cbTimerReadData.Text.Remove(cbTimerReadData.Text.IndexOf(' '),
             cbTimerReadData.Text.Length - cbTimerReadData.Text.IndexOf(' ')));
        }

        private void cbTimerMoveMechanism_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same parsing: "20 мс" gives Remove(2, 3), which leaves "20", and both
            // IntervalMoveMehan and timerMoveMechanism.Interval become 20.
            timerMoveMechanism.Interval = IntervalMoveMehan = Convert.ToInt32(cbTimerMoveMechanism.Text.Remove(cbTimerMoveMechanism.Text.IndexOf(' '),
                 cbTimerMoveMechanism.Text.Length - cbTimerMoveMechanism.Text.IndexOf(' ')));
        }
        #endregion
    }
}
