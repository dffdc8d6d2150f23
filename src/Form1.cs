using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using OpcUaHelper;
using System.Diagnostics;
using System.IO;
using Opc.Ua;
using Microsoft.Win32;

namespace SimObjectOPC
{
    public partial class Form1 : Form
    {
        //Название папки конфигурации, в которой будет храниться updateOnFly.exe.
        private const string PathConf = @"%APPDATA%\SimulationObjectPLC-OpcUA\";
        /// <summary>
        /// When true, the close handling treats the exit as caused by an error.
        /// </summary>
        private bool ErrClose = false;
        private string VersionGetHubReadmeFile;
        /// <summary>
        /// Manual update checks are allowed only after the startup cleanup in Form1_Load has
        /// finished.
        /// </summary>
        private bool EnManualCheckUpdate = false;
        private bool AutomaticUpdateOnBoot = false;
        //Путь в реестре
        private const string NameSubKey = @"Software\SimulationObjectPLC-OpcUA";
        /// <summary>
        /// This path is under WOW6432Node, so it addresses the 32-bit view of the uninstall
        /// registry on 64-bit Windows.
        /// </summary>
        private const string NameSubKeyUniinstall = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\SimulationObjectPLC-OpcUA";
        private Form Task;
        private List<Control> LControl;
        //Connection
        private GroupBox gbGeneralSettings, gbConnection, gbTagBinding;
        private TextBox tbOpcUAServer, tbRootNode;
        private Label lOpcUAServer, lRootNode;
        private Button btConnect, btDisconnect;
        private Label lTagIn;
        public ListView lvTagIn;
        public Label lTagOut;
        private ListView lvTagOut;
        //List TagIn
        private ColumnHeader cmhColumInName, cmhColumInType, cmhColumInAddres;
        private ColumnHeader cmhColumOutName, cmhColumOutType, cmhColumOutAddres;
        //Select work
        private Label lNumberWork;
        private NumericUpDown nmudNumberWork;
        //Auto Assining Address
        private ContextMenuStrip cmsTagIn;
        private ToolStripMenuItem cmsTagIn_tsiAddressAuto;
        private ToolStripTextBox cmsTagIn_tsiAddressManual;
        private ToolStripMenuItem cmsTagIn_tsiAddressInBuff;
        private ToolStripMenuItem cmsTagIn_tsiAddressFromBuff;
        private ToolStripMenuItem cmsTagIn_tsiAddressDel;
        private ContextMenuStrip cmsTagOut;
        private ToolStripMenuItem cmsTagOut_tsiAddressAuto;
        private ToolStripTextBox cmsTagOut_tsiAddressManual;
        private ToolStripMenuItem cmsTagOut_tsiAddressInBuff;
        private ToolStripMenuItem cmsTagOut_tsiAddressFromBuff;
        private ToolStripMenuItem cmsTagOut_tsiAddressDel;
        //Option
        private VScrollBar vScroller;
        private CheckBox cbAsynReadData;
        public Label lTimerReadData;
        private ComboBox cbTimerReadData;
        public Label lTimerMoveMechanism;
        private ComboBox cbTimerMoveMechanism;
        public CheckBox chAutomaticUpdateOnBoot, chUpdateOnTheFly;
        //Work 
        private Work1 Work1;
        private Work2 Work2;
        private Work3 Work3;
        private Work4 Work4;
        private Work5 Work5;
        private Work6 Work6;
        private Work7 Work7;
        //Licence key
        private Form InputLicenceKey;
        private TextBox tbLicenceKey;
        /// <summary>
        /// Variables used to check the format of analog values. Their CLR types match Int16, Int32
        /// and Single as Boolean, short, int and float.
        /// </summary>
        public bool TestBool;//Переменные для проверки формата (Форматы для аналоговых переменных зависят от формата TIA P)
        public short TestInt;
        public int TestDInt;
        public float TestReal;
        //Timer
        private Timer timerReadPLC;
        public MenuStrip msMainMenu;
        private ToolStripMenuItem ms0Setting, ms1OnLine, ms2OffLine, ms3Work, ms4Task, ms5About, ms6Reset;
        private ToolStripMenuItem ms41, ms42, ms43, ms44, ms45, ms46, ms47, ms48, ms49;
        private ToolStripMenuItem ms410, ms411, ms412, ms413, ms414, ms415, ms416, ms417;
        private ToolStripMenuItem ms61Author, ms62Instruction, ms63Video, ms64LicenseKey, ms65CheckUpdate;
        public Timer timerMoveMechanism;
        private Label label6;
        private Timer timerTimeOneYear;
        private Timer timerLicenceKey;
        private Timer timerCheckVer;
        /// <summary>
        /// Систменный объект для работы с OPC UA
        /// </summary>
        private OpcUaClient MyClient = new OpcUaClient();
        //Execute start Value
        public string ServerUrl = "opc.tcp://127.0.0.1:4840";
        /// <summary>
        /// i=84 is the numeric node id of the standard Root folder in namespace 0, so browsing
        /// starts from the top of the server's address space.
        /// </summary>
        public string RootNode = "i=84";
        public bool AsynReadData = false;
        public bool UpdateOnTheFly = false;
        public int IntervalReadDataPlc = 300;
        public int IntervalMoveMehan = 300;
        /// <summary>
        /// When this is true, the server's address space is browsed into BrowseTreeView right after
        /// connecting.
        /// </summary>
        public bool BrowserConnectAfterOpenForm = true;//Автоматическое чтение из OPC UA при подключении
        /// <summary>
        /// The tree of variables found on the server. It is filled by browsing from RootNode.
        /// </summary>
        public TreeView BrowseTreeView = new TreeView();//Дерево обнаруженных переменных на сервере
        /// <summary>
        /// The data type used for automatic address assignment. Its strings use the same spelling
        /// as the *Type arrays, for example "Boolean" and "Int16".
        /// </summary>
        public string TypeSelectedTagAuto = "Boolean";
        //Settip form work
        public int NumberCurrentWork = 0;
        //Work1 Lamp
        public string[] Work1InName = new string[] { "Кнопка", "Режим без запоминания", "Режим с запоминанием" };//Имя элемента
        public string[] Work1InType = new string[] { "Boolean", "Boolean", "Boolean" };//Bool, Bit, Int, Word, DInt, DWord, Real
        /// <summary>
        /// An empty string means no OPC UA node is assigned to this signal yet.
        /// </summary>
        public string[] Work1InAddress = new string[] { "", "", "" };//Указатель переменной в OPC UA
        /// <summary>
        /// Start-up values for the simulated inputs. The "Режим без запоминания" mode switch starts
        /// as true.
        /// </summary>
        public object[] Work1InValue = new object[] { false, true, false };
        public string[] Work1OutName = new string[] { "Лампа" };//Имя элемента
        public string[] Work1OutType = new string[] { "Boolean" };// Bit, Int, Word, DInt, DWord, Real
        public string[] Work1OutAddress = new string[] { "" };//Указатель переменной в OPC UA
        public object[] Work1OutValue = new object[] { false };//Буффер значний 
        //Work2 Piston
        public string[] Work2InName = new string[] { "Кнопка", "Исходный концевой", "Конечный концевой" };//Имя элемента
        public string[] Work2InType = new string[] { "Boolean", "Boolean", "Boolean" };//Bool, Bit, Int, Word, DInt, DWord, Real
        public string[] Work2InAddress = new string[] { "", "", "" };//Указатель переменной в OPC UA
        /// <summary>
        /// The piston starts retracted, so the home limit switch is true and the end limit switch
        /// is false.
        /// </summary>
        public object[] Work2InValue = new object[] { false, true, false };
        public string[] Work2OutName = new string[] { "Выдвинуть цилиндр" };//Имя элемента
        public string[] Work2OutType = new string[] { "Boolean" };// Bit, Int, Word, DInt, DWord, Real
        public string[] Work2OutAddress = new string[] { "" };//Указатель переменной в OPC UA
        public object[] Work2OutValue = new object[] { false };//Буффер значний 
        //Work3 Piston
        public string[] Work3InName = new string[] { "Кнопка 1", "Кнопка 2", "Исходный концевой", "Конечный концевой" };//Имя элемента
        public string[] Work3InType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean" };//Bool, Bit, Int, Word, DInt, DWord, Real
        public string[] Work3InAddress = new string[] { "", "", "", "" };//Указатель переменной в OPC UA
        /// <summary>
        /// Both buttons start released and the cylinder starts at its home position.
        /// </summary>
        public object[] Work3InValue = new object[] { false, false, true, false };
        public string[] Work3OutName = new string[] { "Выдвинуть цилиндр" };//Имя элемента
        public string[] Work3OutType = new string[] { "Boolean" };// Bit, Int, Word, DInt, DWord, Real
        public string[] Work3OutAddress = new string[] { "" };//Указатель переменной в OPC UA
        public object[] Work3OutValue = new object[] { false };//Буффер значний 
        //Work4 Emkost
        public string[] Work4InName = new string[] { "Уровень воды LL", "Уровень воды L", "Уровень воды H", "Уровень воды HH", "Уровень температуры L", "Уровень температуры H", "Кнопка старт", "Кнопка стоп" };//Имя элемента
        public string[] Work4InType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean" };//Bool, Bit, Int, Word, DInt, DWord, Real
        public string[] Work4InAddress = new string[] { "", "", "", "", "", "", "", "" };//Указатель переменной в OPC UA
        /// <summary>
        /// The tank starts with the LL and L water levels and the L temperature level active. The
        /// stop button starts as true because it acts as a normally closed contact.
        /// </summary>
        public object[] Work4InValue = new object[] { true, true, false, false, true, false, false, true };
        
        public string[] Work4OutName = new string[] { "Открыть входной быстрый клапан", "Открыть входной медленный клапан","Открыть выходной быстрый клапан", "Включить нагреватель", "Открыть выходной медленный клапан" };//Имя элемента
        public string[] Work4OutType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean" };// Bit, Int, Word, DInt, DWord, Real
        public string[] Work4OutAddress = new string[] { "", "", "", "", "" };//Указатель переменной в OPC UA
        public object[] Work4OutValue = new object[] { false, false, false, false, false };//Буффер значний 
        //Work5 Conveyor
        public string[] Work5InName = new string[] { "Цилиндр 1. Исходный концевой", "Цилиндр 1. Конечный концевой", "Цилиндр 2. Исходный концевой", "Цилиндр 2. Конечный концевой", "Цилиндр 3. Исходный концевой", "Цилиндр 3. Конечный концевой", "Кнопка старт", "Кнопка стоп", "Ключ автомат", "Кнопка следующий шаг", "Задание кол-ва циклов движения в автомате" };//Имя элемента
        public string[] Work5InType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Int16" };//Bool, Bit, Int, Word, DInt, DWord, Real
        public string[] Work5InAddress = new string[] { "", "", "", "", "", "", "", "", "","", "" };//Указатель переменной в OPC UA
        /// <summary>
        /// The Int16 entry is boxed as (short)1 so that its runtime type matches "Int16" in
        /// Work5InType. A bare 1 would box as Int32 and no longer match the declared type.
        /// </summary>
        public object[] Work5InValue = new object[] { true, false, true, false, true, false, false, true, false, false, (short)1 };
        
        public string[] Work5OutName = new string[] { "Выдвинуть цилиндр 1", "Выдвинуть цилиндр 2","Выдвинуть цилиндр 3", "Текущее количество циклов в автомате" };//Имя элемента
        public string[] Work5OutType = new string[] { "Boolean", "Boolean", "Boolean", "Int16" };// Bit, Int, Word, DInt, DWord, Real
        public string[] Work5OutAddress = new string[] { "", "", "", "" };//Указатель переменной в OPC UA
        /// <summary>
        /// (short)0 keeps the cycle counter boxed as Int16, matching its declared type.
        /// </summary>
        public object[] Work5OutValue = new object[] { false, false, false, (short)0 };//Буффер значний 
        //Work6 Elevator
        public string[] Work6InName = new string[] { "Цилиндр 1. Исходный концевой", "Цилиндр 1. Конечный концевой", "Цилиндр 2. Исходный концевой", "Цилиндр 2. Конечный концевой", "Датчик. Багаж внизу", "Датчик. Багаж вверху", "Кнопка старт", "Кнопка стоп", "Ключ автомат" };//Имя элемента
        public string[] Work6InType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean" };//Bool, Bit, Int, Word, DInt, DWord, Real
        public string[] Work6InAddress = new string[] { "", "", "", "", "", "", "", "", "" };//Указатель переменной в OPC UA
        /// <summary>
        /// Both cylinders start at their home limit switches, and the normally closed stop button
        /// starts as true.
        /// </summary>
        public object[] Work6InValue = new object[] { true, false, true, false, false, false, false, true, false };

        public string[] Work6OutName = new string[] { "Выдвинуть цилиндр 1", "Задвинуть цилиндр 1", "Выдвинуть цилиндр 2", "Лампа старт", "Лампа стоп", "Лампа багаж внизу", "Лампа багаж вверху" };//Имя элемента
        public string[] Work6OutType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean" };// Bit, Int, Word, DInt, DWord, Real
        public string[] Work6OutAddress = new string[] { "", "", "", "", "", "", "" };//Указатель переменной в OPC UA
        public object[] Work6OutValue = new object[] { false, false, false, false, false, false, false };//Буффер значний 
        //Work7 Two sidle Conveyr 2
        public string[] Work7InName = new string[] { "Цилиндр 1. Конечный концевой", "Цилиндр 1. Исходный концевой", "Датчик. Ёмкостный", "Датчик. Оптический", "Датчик. Индуктивный", "Толкатель 1. Задвинут", "Толкатель 1. Выдвинут", "Толкатель 2. Задвинут", "Толкатель 2. Выдвинут", "Деталь на скате 1", "Деталь на скате 2", "Деталь на скате 3", "Кнопка разрешение работы" };//Имя элемента
        public string[] Work7InType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean" };//Bool, Bit, Int, Word, DInt, DWord, Real
        public string[] Work7InAddress = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };//Указатель переменной в OPC UA
        /// <summary>
        /// Cylinder 1 starts at its home switch and both pushers start retracted. The order here
        /// follows the names, with the end switch listed before the home switch.
        /// </summary>
        public object[] Work7InValue = new object[] { false, true, false, false, false, true, false, true, false, false, false, false, false };

        public string[] Work7OutName = new string[] { "Выдвинуть цилиндр 1", "Задвинуть цилиндр 1", "Задвинуть цилиндр 2", "Толкатель 1. Выдвинуть", "Толкатель 1. Задвинуть", "Толкатель 2. Выдвинуть", "Толкатель 2. Задвинуть", "Количество деталей на скате 1", "Количество деталей на скате 2", "Количество деталей на скате 3", "Общее количество деталей" };//Имя элемента
        public string[] Work7OutType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Int16", "Int16", "Int16", "Int16" };// Bit, Int, Word, DInt, DWord, Real
        public string[] Work7OutAddress = new string[] { "", "", "", "", "", "", "", "", "", "", ""};//Указатель переменной в OPC UA
        /// <summary>
        /// The last four outputs are Int16 part counters and are boxed as short to match
        /// Work7OutType.
        /// </summary>
        public object[] Work7OutValue = new object[] { false, false, false, false, false, false, false, (short)0,(short)0, (short)0, (short)0 };//Буффер значний 
        //Work8 Two sidle Conveyr 1
        public string[] Work8InName = new string[] { "Ёмкостный датчик зелёныx кубиков", "Ёмкостный датчик синиx кубиков", "Кнопка разрешение работы", "Задание зелёных кубиков", "Задание синих кубиков", "Задание коробок" };//Имя элемента
        /// <summary>
        /// The last three inputs are Int16 setpoints. Every other input here is Boolean.
        /// </summary>
        public string[] Work8InType = new string[] { "Boolean", "Boolean", "Boolean", "Int16", "Int16", "Int16" };//Bool, Bit, Int, Word, DInt, DWord, Real
        public string[] Work8InAddress = new string[] { "", "", "", "", "", "" };//Указатель переменной в OPC UA

        public string[] Work8OutName = new string[] { "Включить конвеер зелёный кубиков", "Включить конвеер синих кубиков", "Убрать коробку", "Текущее количество зелёных кубиков", "Текущее количество синих кубиков", "Текущее количество коробок" };//Имя элемента
        public string[] Work8OutType = new string[] { "Boolean", "Boolean", "Boolean", "Int16", "Int16", "Int16" };// Bit, Int, Word, DInt, DWord, Real
        public string[] Work8OutAddress = new string[] { "", "", "", "", "", "" };//Указатель переменной в OPC UA

        //Work9 Three sidle Conveyr 1
        public string[] Work9InName = new string[] { "Позиция наполнения", "Позиция установки пробки", "Позиция этикетки на пробку", "Позиция этикетки на бутылку", "Бутылка красная", "Бутылка белая", "Исходная позиция", "Сброс количества текущих бутылок"};//Имя элемента
        public string[] Work9InType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean"};//Bool, Bit, Int, Word, DInt, DWord, Real
        public string[] Work9InAddress = new string[] { "", "", "", "", "", "", "", ""};//Указатель переменной в OPC UA

        public string[] Work9OutName = new string[] { "Включить наполнение красным вином", "Включить наполнение белым вином", "Закрыть пробку", "Этикетку на пробку красного вина", "Этикетку на пробку белого вина", "Этикетку на бутылку красного вина", "Этикетку на бутылку белого вина", "Включить конвеер влево", "Включить конвеер вправо", "Текущее количество белых бутылок", "Текущее количество красных бутылок" };//Имя элемента
        public string[] Work9OutType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Int16", "Int16" };// Bit, Int, Word, DInt, DWord, Real
        public string[] Work9OutAddress = new string[] { "", "", "", "", "", "", "", "", "", "", ""};//Указатель переменной в OPC UA

        //Work10 Washing machine
        public string[] Work10InName = new string[] { "Дверь закрыта", "Максимальный уровень воды", "Минимальный уровень температуры", "Минимальный уровень воды", "Максимальный уровень темпер-ры", "Кнопка старт" };//Имя элемента
        public string[] Work10InType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean"};//Bool, Bit, Int, Word, DInt, DWord, Real
        public string[] Work10InAddress = new string[] { "", "", "", "", "", "" };//Указатель переменной в OPC UA

        public string[] Work10OutName = new string[] { "Открыть клапан наполнения", "Включить нагрев", "Включить насос откачки", "Вклюючить вращение барабана", "Увеличить обороты", "Изменить направление вращения", "Включить блокировку двери", "Текущее количество циклов" };//Имя элемента
        public string[] Work10OutType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Int16" };// Bit, Int, Word, DInt, DWord, Real
        public string[] Work10OutAddress = new string[] { "", "", "", "", "", "", "", "" };//Указатель переменной в OPC UA

        //Work11 Three floor elevator
        public string[] Work11InName = new string[] { "Лифт на 1-ом этаже", "Лифт на 2-ом этаже", "Лифт на 3-ем этаже", "Лифт на 4-ом этаже", "Дверь на 1-ом этаже закрыта", "Дверь на 2-ом этаже закрыта", "Дверь на 3-ем этаже закрыта", "Дверь на 4-ом этаже закрыта", "Кабина кнопка на 1-ый этаж", "Кабина кнопка на 2-ой этаж", "Кабина кнопка на 3-ий этаж", "Кабина кнопка на 4-ый этаж", "Этаж 1-ый кнопка вызова", "Этаж 2-ой кнопка вызова", "Этаж 3-ий кнопка вызова", "Этаж 4-ый кнопка вызова", "Кабина. Кнопка принудительно открыть","Кабина. Кнопка принудительно закрыть" }; //Имя элемента
        public string[] Work11InType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean" }; //Bool, Bit, Int, Word, DInt, DWord, Real
        public string[] Work11InAddress = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };//Указатель переменной в OPC UA

        public string[] Work11OutName = new string[] { "Включить лифт вверх", "Включить лифт вниз", "Этаж 1 открыть дверть", "Этаж 2 открыть дверть", "Этаж 3 открыть дверть", "Этаж 4 открыть дверть", "Кабина лампа 1 этаж", "Кабина лампа 2 этаж", "Кабина лампа 3 этаж", "Кабина лампа 4 этаж", "Этаж 1 лампа", "Этаж 2 лампа", "Этаж 3 лампа", "Этаж 4 лампа" };//Имя элемента
        public string[] Work11OutType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean" };// Bit, Int, Word, DInt, DWord, Real
        public string[] Work11OutAddress = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };//Указатель переменной в OPC UA

        //Work12 Simulation of the high temperature furnace
        public string[] Work12InName = new string[] { "Клапан 10. Открыт", "Клапан 10. Закрыт", "Клапан 10. Открывается", "Клапан 10. Закрывается", "Клапан 11. Открыт", "Клапан 11. Закрыт", "Клапан 11. Открывается", "Клапан 11. Закрывается", "Клапан 12. Открыт", "Клапан 12. Закрыт", "Клапан 12. Открывается", "Клапан 12. Закрывается", "Клапан 13. Открыт", "Клапан 13. Закрыт", "Клапан 13. Открывается", "Клапан 13. Закрывается", "Клапан 5. Открыт", "Клапан 5. Закрыт", "Клапан 5. Открывается", "Клапан 5. Закрывается", "Клапан 14. Открыт", "Клапан 14. Закрыт", "Клапан 14. Открывается", "Клапан 14. Закрывается", "Клапан 21. Открыт", "Клапан 21. Закрыт", "Клапан 21. Открывается", "Клапан 21. Закрывается", "Клапан 25. Открыт", "Клапан 25. Закрыт", "Клапан 25. Открывается", "Клапан 25. Закрывается", "Клапан 16. Открыт", "Клапан 16. Закрыт", "Клапан 16. Открывается", "Клапан 16. Закрывается", "Клапан 9. Открыт", "Клапан 9. Закрыт", "Клапан 9. Открывается", "Клапан 9. Закрывается", "Клапан 18. Открыт", "Клапан 18. Закрыт", "Клапан 18. Открывается", "Клапан 18. Закрывается", "Клапан 18a. Открыт", "Клапан 18a. Закрыт", "Клапан 18a. Открывается", "Клапан 18a. Закрывается", "Клапан 19. Открыт", "Клапан 19. Закрыт", "Клапан 19. Открывается", "Клапан 19. Закрывается", "Клапан 23. Открыт", "Клапан 23. Закрыт", "Клапан 23. Открывается", "Клапан 23. Закрывается", "Давление с атм-ой выравнено", "Давление с печью выравнено", "Ключ режима. Нагрев", "Ключ режима. Дутьё", "Ключ режимаю Отделение", "Кнопка. Цикл. Старт", "Кнопка. Цикл. Стоп NC", "АЦП. Расход азота на продувку", "АЦП. Температура купола", "АЦП. Температура дыма", "АЦП. Процент открытия клапана 23"}; //Имя элемента
        /// <summary>
        /// Only the last four inputs are Int16 analog values. All the valve feedback and mode
        /// signals before them are Boolean.
        /// </summary>
        public string[] Work12InType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Int16", "Int16", "Int16", "Int16" }; //Bool, Bit, Int, Word, DInt, DWord, Real
        public string[] Work12InAddress = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };//Указатель переменной в OPC UA

        public string[] Work12OutName = new string[] { "Клапан 10. Открыть", "Клапан 10. Закрыть", "Клапан 11. Открыть", "Клапан 11. Закрыть", "Клапан 12. Открыть", "Клапан 12. Закрыть", "Клапан 13. Открыть", "Клапан 13. Закрыть", "Клапан 5. Открыть", "Клапан 5. Закрыть", "Клапан 14. Открыть", "Клапан 14. Закрыть", "Клапан 21. Открыть", "Клапан 21. Закрыть", "Клапан 25. Открыть", "Клапан 25. Закрыть", "Клапан 16. Открыть", "Клапан 16. Закрыть", "Клапан 9. Открыть", "Клапан 9. Закрыть", "Клапан 18. Открыть", "Клапан 18. Закрыть", "Клапан 18а. Открыть", "Клапан 18а. Закрыть", "Клапан 19. Открыть", "Клапан 19. Закрыть", "Клапан 23. Открыть", "Клапан 23. Закрыть", "Отображение температуры купола", "Отображение температуры дыма", "Клапан 10. Авария", "Клапан 11. Авария", "Клапан 12. Авария", "Клапан 13. Авария", "Клапан 5. Авария", "Клапан 14. Авария", "Клапан 21. Авария", "Клапан 25. Авария", "Клапан 16. Авария", "Клапан 9. Авария", "Клапан 23. Авария", "Клапан 18. Авария", "Клапан 18а. Авария", "Клапан 19. Авария" }; //Имя элемента
        /// <summary>
        /// The two Int16 entries at positions 28 and 29 are the dome and smoke temperature
        /// displays. All the other outputs are Boolean.
        /// </summary>
        public string[] Work12OutType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Int16", "Int16", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean" }; //Bit, Int, Word, DInt, DWord, Real
        public string[] Work12OutAddress = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ""};//Указатель переменной в OPC UA

        //Work13 Pusher
        public string[] Work13InName = new string[] { "Толкатель магазина втянут", "Толкатель магазина выдвинут", "Пустой магазин", "Деталь не чёрная", "Рука в магазине", "Рука в следующей станции", "Датчик. Создано разряжение", "Кнопка. Старт", "Кнопка. Стоп NC", "Режим. Ручной", "Кнопка. Сброс", "Задание деталей" }; //Имя элемента
        public string[] Work13InType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Int16"}; //Bool, Bit, Int, Word, DInt, DWord, Real
        public string[] Work13InAddress = new string[] { "", "", "", "", "", "", "", "", "", "", "", ""};//Указатель переменной в OPC UA

        public string[] Work13OutName = new string[] { "Вытолкнуть деталь из магазина", "Создать вакуум", "Сбросить вакуум", "Команда руку в магазин", "Ком-да руку в след-ую станцию", "Лампа. Старт", "Лампа. Сброс", "Лампа. Q1", "Лампа. Q2", "Текущее количество деталей" }; //Имя элемента
        public string[] Work13OutType = new string[] { "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Boolean", "Int16" }; //Bool, Bit, Int, Word, DInt, DWord, Real
        public string[] Work13OutAddress = new string[] { "", "", "", "", "", "", "", "", "", ""};//Указатель переменной в OPC UA

        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            // The global reference to the form is stored before InitializeComponent, so it already
            // exists while the components are being set up.
            Program.f1 = this;//Сохраняем ук-ль на форму
            InitializeComponent();
        }
        #region Load form
        private void Form1_Load(object sender, EventArgs e)
        {
            // The licence, version check and one-year timers start on load. Reading from the PLC
            // and moving the mechanisms stay off until a connection is made.
            timerLicenceKey.Enabled = timerCheckVer.Enabled = timerTimeOneYear.Enabled = true;
            timerReadPLC.Enabled = timerMoveMechanism.Enabled = false;
            //Задаём время задержки таймеру для работы в милисекундах 1 с = 1000
            timerReadPLC.Interval = IntervalReadDataPlc;
            timerMoveMechanism.Interval = IntervalMoveMehan;
            try
            {
                // Any running UpdateOnFly_OPC_UA process is killed, and its exit awaited, before
                // its file is deleted, because Windows keeps a running executable's file locked
                // and the delete would fail.
                foreach (Process process in Process.GetProcesses())
                {
                    // This matches the process name without the ".exe" extension. Every matching
                    // instance is killed, not only the first one.
                    if (process.ProcessName == "UpdateOnFly_OPC_UA") { process.Kill(); process.WaitForExit(); }
                }
                // The path holds a literal %APPDATA%, so it must be expanded both for the
                // existence check and for the delete. Without expansion the file would never be
                // found.
                if (File.Exists(System.Environment.ExpandEnvironmentVariables(PathConf + "UpdateOnFly_OPC_UA.exe"))) File.Delete(Environment.ExpandEnvironmentVariables(PathConf + "UpdateOnFly_OPC_UA.exe"));
                // An automatic update check at startup goes through the same handler as the menu
                // item, so both paths behave the same.
                if (AutomaticUpdateOnBoot)
                {
                    ms65CheckUpdate_Click(ms65CheckUpdate, e);
                }
                // This flag is only set if everything above succeeds. Any exception from killing a
                // process, deleting the file or the update check skips this line and leaves it
                // false.
                EnManualCheckUpdate = true;
            }
            catch { /*Если проблема с удалением файла*/}
        }
        #endregion
        private void DelElemForm()//Чистим форму
        {
            Work3?.RemoveKeyHandlers();
            // A new list is made on every call, so controls from an earlier clearing are not
            // removed twice.
            LControl = new List<Control>();
                // Controls are first copied to a list and then removed in a separate loop.
                // Removing them inside the foreach would change the Controls collection while it
                // is being enumerated.
                foreach (Control control in this.Controls)
                {
                    // The main menu and any progress bar are kept. Every other control is removed
                    // so that the next screen can be drawn on an empty form.
                    if (!(control is MenuStrip)&& !(control is ProgressBar)) LControl.Add(control);//Кидаем в массив элементов формы для уничтожения
                }
                for (int i = 0; i < LControl.Count; i++)
                {
                    this.Controls.Remove(LControl.ElementAt(i));//Удаляем объект с формы
                }
        }
        private void ms0Setting_Click(object sender, EventArgs e)
        {
            // Communication stops before the form is cleared, so the timers no longer touch
            // controls that are about to be removed.
            StopOnline();
            DelElemForm();//Чистим форму
            DrawingSetting();
        }
    }
}
