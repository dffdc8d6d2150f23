using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PlcStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SimObjectOPC.Tests
{
    internal static class Reach
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(this object owner, string field) => (T)owner.GetType().GetField(field, Any).GetValue(owner);

        public static void Call(this object owner, string method, params object[] args)
        {
            try
            {
                owner.GetType().GetMethod(method, Any).Invoke(owner, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static void Menu(this Form1 form, string menuItem) => form.Get<ToolStripMenuItem>(menuItem).PerformClick();

        /// <summary>Raises a mouse event (OnMouseDown, OnMouseUp, OnMouseClick) on the control.</summary>
        public static void Mouse(this Control control, string onEvent) => control.Call(onEvent, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));

        /// <summary>
        /// Runs the action; every window it opens is handed to onWindow (by default closed), every
        /// MessageBox closed. Returns the texts of those windows, the message of a MessageBox.
        /// </summary>
        public static List<string> Windows(Action action, Action<Form> onWindow = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> known = new HashSet<Form>(Application.OpenForms.Cast<Form>()) { Program.f1 };
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Visible && known.Add(f)).ToList())
                    {
                        string message = window.GetType().GetField("msgbox_text", Any)?.GetValue(window) as string;
                        texts.Add(message ?? window.Text);
                        if (message != null || onWindow == null)
                            window.Close();
                        else // posted, so that the timer goes on ticking for the windows that onWindow opens
                            window.BeginInvoke(onWindow, window);
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }

    /// <summary>
    /// Tests that open the settings screen. Its context menus are disposed after each test: under
    /// Mono the finalizer of a ToolStripTextBox left to the collector can end the test run.
    /// </summary>
    public abstract class SettingsTests : IDisposable
    {
        private readonly List<Form1> settings = new List<Form1>();

        protected Form1 Settings(string url = null)
        {
            Form1 form = new Form1();
            form.Menu("ms0Setting");
            if (url != null)
                form.Get<TextBox>("tbOpcUAServer").Text = url;
            settings.Add(form);
            return form;
        }

        public void Dispose()
        {
            foreach (Form1 form in settings)
            {
                form.Get<ContextMenuStrip>("cmsTagIn").Dispose();
                form.Get<ContextMenuStrip>("cmsTagOut").Dispose();
            }
        }
    }

    /// <summary>The stand-in PLC on a free port of this machine.</summary>
    public sealed class Plc : IDisposable
    {
        public readonly PlcServer Server = new PlcServer(File.ReadAllLines(Path.Combine(Path.GetDirectoryName(typeof(PlcServer).Assembly.Location), "tags.txt")));
        public readonly string Url;

        public Plc()
        {
            Url = "opc.tcp://127.0.0.1:" + Server.Start(0);
        }

        public void Dispose() => Server.Stop();

        /// <summary>
        /// A new main window with exercise N drawn and online, its addresses assigned to the
        /// stand-in's variables in order: Boolean inputs I0_0, I0_1, …, Int16 inputs IW0, …;
        /// outputs likewise Q0_0, …, QW0, ….
        /// </summary>
        public Form1 Online(int work)
        {
            Form1 form = new Form1 { ServerUrl = Url };
            foreach (string side in new[] { "In", "Out" })
            {
                int bits = 0, words = 0;
                string prefix = side == "In" ? "ns=2;s=I" : "ns=2;s=Q";
                string[] addresses = form.Get<string[]>("Work" + work + side + "Type")
                    .Select(type => type == "Boolean" ? prefix + (bits / 8) + "_" + (bits++ % 8) : prefix + "W" + words++).ToArray();
                form.GetType().GetField("Work" + work + side + "Address").SetValue(form, addresses);
            }
            form.Menu("ms4" + work);
            form.Menu("ms1OnLine");
            return form;
        }

        /// <summary>The stand-in's value at an address such as ns=2;s=I0_0.</summary>
        public object this[string address]
        {
            get => Server.Get(address.Substring("ns=2;s=".Length));
            set => Server.Set(address.Substring("ns=2;s=".Length), Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
