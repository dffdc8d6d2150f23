using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Opc.Ua;

namespace SimObjectOPC
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Designer layout for the main window; the timers are created here but not started, so
        /// their Tick handlers run only once code elsewhere enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.timerReadPLC = new System.Windows.Forms.Timer(this.components);
            this.msMainMenu = new System.Windows.Forms.MenuStrip();
            this.ms0Setting = new System.Windows.Forms.ToolStripMenuItem();
            this.ms1OnLine = new System.Windows.Forms.ToolStripMenuItem();
            this.ms2OffLine = new System.Windows.Forms.ToolStripMenuItem();
            this.ms3Work = new System.Windows.Forms.ToolStripMenuItem();
            this.ms41 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms42 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms43 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms44 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms45 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms46 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms47 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms48 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms49 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms410 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms411 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms412 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms413 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms414 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms415 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms416 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms417 = new System.Windows.Forms.ToolStripMenuItem();
            this.ms4Task = new System.Windows.Forms.ToolStripMenuItem();
            this.ms5About = new System.Windows.Forms.ToolStripMenuItem();
            this.ms61Author = new System.Windows.Forms.ToolStripMenuItem();
            this.ms62Instruction = new System.Windows.Forms.ToolStripMenuItem();
            this.ms63Video = new System.Windows.Forms.ToolStripMenuItem();
            this.ms64LicenseKey = new System.Windows.Forms.ToolStripMenuItem();
            this.ms65CheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.ms6Reset = new System.Windows.Forms.ToolStripMenuItem();
            this.timerMoveMechanism = new System.Windows.Forms.Timer(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.timerTimeOneYear = new System.Windows.Forms.Timer(this.components);
            this.timerLicenceKey = new System.Windows.Forms.Timer(this.components);
            this.timerCheckVer = new System.Windows.Forms.Timer(this.components);
            this.msMainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerReadPLC
            // 
            this.timerReadPLC.Interval = 500;
            this.timerReadPLC.Tick += new System.EventHandler(this.timerReadPLC_Tick);
            // 
            // msMainMenu
            // 
            this.msMainMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.msMainMenu.Font = new System.Drawing.Font("Bahnschrift Condensed", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.msMainMenu.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.msMainMenu.ImageScalingSize = new System.Drawing.Size(36, 36);
            this.msMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ms0Setting,
            this.ms1OnLine,
            this.ms2OffLine,
            this.ms3Work,
            this.ms4Task,
            this.ms5About,
            this.ms6Reset});
            this.msMainMenu.Location = new System.Drawing.Point(0, 0);
            this.msMainMenu.Name = "msMainMenu";
            this.msMainMenu.Padding = new System.Windows.Forms.Padding(28, 8, 0, 8);
            this.msMainMenu.Size = new System.Drawing.Size(1490, 68);
            this.msMainMenu.TabIndex = 28;
            this.msMainMenu.Text = "menuStrip1";
            // 
            // ms0Setting
            // 
            this.ms0Setting.Font = new System.Drawing.Font("Bahnschrift Condensed", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ms0Setting.Name = "ms0Setting";
            this.ms0Setting.Size = new System.Drawing.Size(177, 52);
            this.ms0Setting.Text = "Настройка";
            this.ms0Setting.Click += new System.EventHandler(this.ms0Setting_Click);
            // 
            // ms1OnLine
            // 
            this.ms1OnLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.ms1OnLine.Enabled = false;
            this.ms1OnLine.Font = new System.Drawing.Font("Bahnschrift Condensed", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ms1OnLine.Name = "ms1OnLine";
            this.ms1OnLine.Size = new System.Drawing.Size(131, 52);
            this.ms1OnLine.Text = "OnLine";
            this.ms1OnLine.Click += new System.EventHandler(this.ms1OnLine_Click);
            // 
            // ms2OffLine
            // 
            this.ms2OffLine.BackColor = System.Drawing.Color.Red;
            this.ms2OffLine.Enabled = false;
            this.ms2OffLine.Font = new System.Drawing.Font("Bahnschrift Condensed", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ms2OffLine.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ms2OffLine.Name = "ms2OffLine";
            this.ms2OffLine.Size = new System.Drawing.Size(134, 52);
            this.ms2OffLine.Text = "OffLine";
            this.ms2OffLine.Click += new System.EventHandler(this.ms2OffLine_Click);
            // 
            // ms3Work
            // 
            this.ms3Work.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ms41,
            this.ms42,
            this.ms43,
            this.ms44,
            this.ms45,
            this.ms46,
            this.ms47,
            this.ms48,
            this.ms49,
            this.ms410,
            this.ms411,
            this.ms412,
            this.ms413,
            this.ms414,
            this.ms415,
            this.ms416,
            this.ms417});
            this.ms3Work.Font = new System.Drawing.Font("Bahnschrift Condensed", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ms3Work.Name = "ms3Work";
            this.ms3Work.Size = new System.Drawing.Size(135, 52);
            this.ms3Work.Text = "Работы";
            // 
            // ms41
            // 
            this.ms41.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms41.Name = "ms41";
            this.ms41.Size = new System.Drawing.Size(1362, 54);
            this.ms41.Text = "№1. Кнопка, лампа";
            this.ms41.Click += new System.EventHandler(this.ms41_Click);
            // 
            // ms42
            // 
            this.ms42.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms42.Name = "ms42";
            this.ms42.Size = new System.Drawing.Size(1362, 54);
            this.ms42.Text = "№2. Управление цилиндром";
            this.ms42.Click += new System.EventHandler(this.ms42_Click);
            // 
            // ms43
            // 
            this.ms43.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms43.Name = "ms43";
            this.ms43.Size = new System.Drawing.Size(1362, 54);
            this.ms43.Text = "№3. Управление процессом с помощью двух рук";
            this.ms43.Click += new System.EventHandler(this.ms43_Click);
            // 
            // ms44
            // 
            this.ms44.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms44.Name = "ms44";
            this.ms44.Size = new System.Drawing.Size(1362, 54);
            this.ms44.Text = "№4. Бойлер";
            this.ms44.Click += new System.EventHandler(this.ms44_Click);
            // 
            // ms45
            // 
            this.ms45.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms45.Name = "ms45";
            this.ms45.Size = new System.Drawing.Size(1362, 54);
            this.ms45.Text = "№5. Три цилиндра";
            this.ms45.Click += new System.EventHandler(this.ms45_Click);
            // 
            // ms46
            // 
            this.ms46.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms46.Name = "ms46";
            this.ms46.Size = new System.Drawing.Size(1362, 54);
            this.ms46.Text = "№6. Перекладка багажа";
            this.ms46.Click += new System.EventHandler(this.ms46_Click);
            // 
            // ms47
            // 
            this.ms47.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms47.Name = "ms47";
            this.ms47.Size = new System.Drawing.Size(1362, 54);
            this.ms47.Text = "№7. Сортировка деталей";
            this.ms47.Click += new System.EventHandler(this.ms47_Click);
            // 
            // ms48
            // 
            this.ms48.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms48.Name = "ms48";
            this.ms48.Size = new System.Drawing.Size(1362, 54);
            this.ms48.Text = "№8. Упаковка кубиков";
            // 
            // ms49
            // 
            this.ms49.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms49.Name = "ms49";
            this.ms49.Size = new System.Drawing.Size(1362, 54);
            this.ms49.Text = "№9. Линия разлива";
            // 
            // ms410
            // 
            this.ms410.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms410.Name = "ms410";
            this.ms410.Size = new System.Drawing.Size(1362, 54);
            this.ms410.Text = "№10. Стиральная машина";
            // 
            // ms411
            // 
            this.ms411.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms411.Name = "ms411";
            this.ms411.Size = new System.Drawing.Size(1362, 54);
            this.ms411.Text = "№11. Лифт";
            // 
            // ms412
            // 
            this.ms412.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms412.Name = "ms412";
            this.ms412.Size = new System.Drawing.Size(1362, 54);
            this.ms412.Text = "№12. Воздухонагреватель";
            // 
            // ms413
            // 
            this.ms413.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms413.Name = "ms413";
            this.ms413.Size = new System.Drawing.Size(1362, 54);
            this.ms413.Text = "№13. Станция распределения (Distribution)";
            // 
            // ms414
            // 
            this.ms414.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms414.Name = "ms414";
            this.ms414.Size = new System.Drawing.Size(1362, 54);
            this.ms414.Text = "№14. Станция перекладки (Handling)";
            // 
            // ms415
            // 
            this.ms415.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms415.Name = "ms415";
            this.ms415.Size = new System.Drawing.Size(1362, 54);
            this.ms415.Text = "№15. Станция сортировки с буфером (Sorting)";
            // 
            // ms416
            // 
            this.ms416.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms416.Name = "ms416";
            this.ms416.Size = new System.Drawing.Size(1362, 54);
            this.ms416.Text = "№16. Насосы (управление электромагнитным пускателем)";
            // 
            // ms417
            // 
            this.ms417.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.ms417.Name = "ms417";
            this.ms417.Size = new System.Drawing.Size(1362, 54);
            this.ms417.Text = "№17. Задвижки (управление электромагнитным пускателем)";
            // 
            // ms4Task
            // 
            this.ms4Task.Enabled = false;
            this.ms4Task.Font = new System.Drawing.Font("Bahnschrift Condensed", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ms4Task.Name = "ms4Task";
            this.ms4Task.Size = new System.Drawing.Size(155, 52);
            this.ms4Task.Text = "Задание";
            this.ms4Task.Click += new System.EventHandler(this.ms4Task_Click);
            // 
            // ms5About
            // 
            this.ms5About.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ms61Author,
            this.ms62Instruction,
            this.ms63Video,
            this.ms64LicenseKey,
            this.ms65CheckUpdate});
            this.ms5About.Font = new System.Drawing.Font("Bahnschrift Condensed", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ms5About.Name = "ms5About";
            this.ms5About.Size = new System.Drawing.Size(54, 52);
            this.ms5About.Text = "?";
            // 
            // ms61Author
            // 
            this.ms61Author.Name = "ms61Author";
            this.ms61Author.Size = new System.Drawing.Size(520, 56);
            this.ms61Author.Text = "Автор";
            this.ms61Author.Click += new System.EventHandler(this.ms61Author_Click);
            // 
            // ms62Instruction
            // 
            this.ms62Instruction.Name = "ms62Instruction";
            this.ms62Instruction.Size = new System.Drawing.Size(520, 56);
            this.ms62Instruction.Text = "Руководство пользователя";
            this.ms62Instruction.Click += new System.EventHandler(this.ms62Instruction_Click);
            // 
            // ms63Video
            // 
            this.ms63Video.Name = "ms63Video";
            this.ms63Video.Size = new System.Drawing.Size(520, 56);
            this.ms63Video.Text = "Видео инструкция";
            this.ms63Video.Click += new System.EventHandler(this.ms63Video_Click);
            // 
            // ms64LicenseKey
            // 
            this.ms64LicenseKey.Name = "ms64LicenseKey";
            this.ms64LicenseKey.Size = new System.Drawing.Size(520, 56);
            this.ms64LicenseKey.Text = "Ввод лицензионного ключа";
            this.ms64LicenseKey.Click += new System.EventHandler(this.ms64LicenseKey_Click);
            // 
            // ms65CheckUpdate
            // 
            this.ms65CheckUpdate.Name = "ms65CheckUpdate";
            this.ms65CheckUpdate.Size = new System.Drawing.Size(520, 56);
            this.ms65CheckUpdate.Text = "Проверка обновления";
            this.ms65CheckUpdate.Click += new System.EventHandler(this.ms65CheckUpdate_Click);
            // 
            // ms6Reset
            // 
            this.ms6Reset.Enabled = false;
            this.ms6Reset.Font = new System.Drawing.Font("Bahnschrift Condensed", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ms6Reset.Name = "ms6Reset";
            this.ms6Reset.Size = new System.Drawing.Size(119, 52);
            this.ms6Reset.Text = "Сброс";
            this.ms6Reset.Click += new System.EventHandler(this.ms6Reset_Click);
            // 
            // timerMoveMechanism
            // 
            this.timerMoveMechanism.Interval = 300;
            this.timerMoveMechanism.Tick += new System.EventHandler(this.timerMoveMechanism_Tick);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Sitka Text", 36F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.label6.Location = new System.Drawing.Point(46, 77);
            this.label6.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(1400, 940);
            this.label6.TabIndex = 31;
            this.label6.Text = "Симулятор объектов по программированию реальных или виртуальных контроллеров, кот" +
    "орые используют протокол связи OPC UA";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timerTimeOneYear
            // 
            this.timerTimeOneYear.Interval = 30000;
            this.timerTimeOneYear.Tick += new System.EventHandler(this.timerTimeOneYear_Tick);
            // 
            // timerLicenceKey
            // 
            this.timerLicenceKey.Interval = 60000;
            this.timerLicenceKey.Tick += new System.EventHandler(this.timerLicenceKey_Tick);
            // 
            // timerCheckVer
            // 
            this.timerCheckVer.Interval = 20000;
            this.timerCheckVer.Tick += new System.EventHandler(this.timerCheckVer_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.ClientSize = new System.Drawing.Size(1490, 1019);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.msMainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Работы по программированию пром.контроллеров с интерфейсом Opc UA - 20240101 v2" +
    ".7.1.1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.msMainMenu.ResumeLayout(false);
            this.msMainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
