using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace SimObjectOPC.Tests
{
    public class OpcTests : SettingsTests
    {
        [Fact]
        public void ConnectTurnsGreenAndNoServerGivesMessage()
        {
            // Binding to port 0 yields a free port, which is released at once, so a later connect
            // to it is refused and the no-connection message can be checked.
            TcpListener unused = new TcpListener(IPAddress.Loopback, 0);
            unused.Start();
            int port = ((IPEndPoint)unused.LocalEndpoint).Port;
            unused.Stop();
            using (Plc plc = new Plc())
            {
                Form1 form = Settings(plc.Url);
                Button connect = form.Get<Button>("btConnect");

                Assert.Empty(Reach.Windows(() => connect.Mouse("OnMouseClick")));
                Assert.Equal(System.Drawing.Color.Green, connect.BackColor);
                form.Get<Button>("btDisconnect").Mouse("OnMouseClick");
                Assert.NotEqual(System.Drawing.Color.Green, connect.BackColor);

                // Reconnecting after a disconnect must also raise no message, before the URL is
                // switched to the refused port.
                Assert.Empty(Reach.Windows(() => connect.Mouse("OnMouseClick")));
                form.Get<TextBox>("tbOpcUAServer").Text = "opc.tcp://127.0.0.1:" + port;
                string message = Reach.Windows(() => connect.Mouse("OnMouseClick")).Single();
                Assert.StartsWith("ОТСУТСТВУЕТ соединение!", message);
                Assert.NotEqual(System.Drawing.Color.Green, connect.BackColor);
            }
        }

        /// <summary>
        /// Row 0 of exercise 1 needs a Boolean, so the browser must refuse the Int16 variable IW0
        /// with a type message and accept the Boolean I0_3. The test selects Objects and then PLC,
        /// as a user would open them, before reading their children, whose Tag lists carry the
        /// variable type at index 4.
        /// </summary>
        [Fact]
        public void BrowserAssignsVariableOfTheTagsTypeOnly()
        {
            using (Plc plc = new Plc())
            {
                Form1 form = Settings(plc.Url);
                // As in the main window tests, reading Handle creates the list's native control
                // before row 0 is selected.
                Assert.NotEqual(System.IntPtr.Zero, form.Get<ListView>("lvTagIn").Handle);
                form.Get<ListView>("lvTagIn").Items[0].Selected = true;
                string[] plcVariables = null;

                var texts = Reach.Windows(() => form.Call("cmsTagIn_tsiAddressAuto_Click", null, null), browser =>
                {
                    TreeView tree = browser.Get<TreeView>("tvMainTreeView");
                    TreeNode objects = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Objects");
                    tree.SelectedNode = objects;
                    TreeNode plcFolder = objects.Nodes.Cast<TreeNode>().Single(n => n.Text == "PLC");
                    tree.SelectedNode = plcFolder;
                    plcVariables = plcFolder.Nodes.Cast<TreeNode>().Select(n => n.Text + " " + ((System.Collections.Generic.List<string>)n.Tag)[4]).ToArray();

                    tree.SelectedNode = plcFolder.Nodes.Cast<TreeNode>().Single(n => n.Text == "IW0");
                    browser.Call("SetTag_Click", null, null);
                    tree.SelectedNode = plcFolder.Nodes.Cast<TreeNode>().Single(n => n.Text == "I0_3");
                    browser.Call("SetTag_Click", null, null);
                });

                Assert.Equal(new[] { "Просмотр сервера OPC", "Выбранная переменная не соответствует по ТИПУ, нужен Boolean" }, texts);
                Assert.Contains("I0_0 Boolean", plcVariables);
                Assert.Contains("QW3 Int16", plcVariables);
                Assert.Equal("ns=2;s=I0_3", form.Work1InAddress[0]);
                Assert.Equal("ns=2;s=I0_3", form.Get<ListView>("lvTagIn").Items[0].SubItems[2].Text);
            }
        }

        [Fact]
        public void OnLineButtonWritesInputAndLampFollowsOutput()
        {
            using (Plc plc = new Plc())
                Assert.Empty(Reach.Windows(() =>
                {
                    Form1 form = plc.Online(1);
                    Assert.Equal(true, plc[form.Work1InAddress[1]]);
                    form.Get<Work1>("Work1").Button.Mouse("OnMouseDown");
                    Assert.Equal(true, plc[form.Work1InAddress[0]]);

                    plc[form.Work1OutAddress[0]] = true;
                    form.Call("timerReadPLC_Tick", null, null);
                    Assert.Equal(true, form.Work1OutValue[0]);
                }));
        }

        /// <summary>
        /// With AsynReadData set, the value need not be there when the tick returns, so the loop
        /// pumps messages and waits up to 100 × 20 ms, about 2 s, for output 0 before the final
        /// assertion.
        /// </summary>
        [Fact]
        public void AsyncReadReachesTheExercise()
        {
            using (Plc plc = new Plc())
                Assert.Empty(Reach.Windows(() =>
                {
                    Form1 form = plc.Online(1);
                    form.AsynReadData = true;
                    plc[form.Work1OutAddress[0]] = true;
                    form.Call("timerReadPLC_Tick", null, null);
                    for (int i = 0; i < 100 && !(bool)form.Work1OutValue[0]; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    Assert.Equal(true, form.Work1OutValue[0]);
                }));
        }
    }
}
