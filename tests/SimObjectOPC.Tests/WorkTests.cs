/*
 * Checks that Form1, once online, exchanges values with a Plc object, and that it handles failing
 * addresses. Most tests open an exercise with plc.Online(n) and press one of its controls, then
 * check that the matching input address in the plc now holds the new value. Next they set an
 * output address in the plc, run one read tick so the form takes the value in, and call the
 * mechanism timer handler a fixed number of times before checking the sensor addresses.
 * Reach.Windows returns the messages shown while its action runs; wrapping a body in Assert.Empty
 * fails the test on any message. The Work6 pusher test runs without a plc and drives the model's
 * methods directly.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SimObjectOPC.Tests
{
    /// <summary>Exercises 2 to 7 online against the stand-in PLC (exercise 1: OpcTests).</summary>
    public class WorkTests
    {
        /// <summary>
        /// Calls the handler count times by name, with a null sender and null args, so the timer
        /// ticks run one after another under the test's control; a count of zero calls nothing.
        /// </summary>
        private static void Ticks(Form1 form, int count, string handler = "timerMoveMechanism_Tick")
        {
            for (int i = 0; i < count; i++)
                form.Call(handler, null, null);
        }

        [Fact]
        public void OffLineStopsAndUnassignedAddressGoesOffline()
        {
            using (Plc plc = new Plc())
            {
                Form1 form = null;
                // The form is assigned inside the lambda so it can be used after Reach.Windows
                // returns; going online must show no message.
                Assert.Empty(Reach.Windows(() => form = plc.Online(1)));
                Assert.True(form.timerMoveMechanism.Enabled);
                form.Menu("ms2OffLine");
                Assert.False(form.timerMoveMechanism.Enabled);
                Assert.False(form.Get<Work1>("Work1").Button.Enabled);

                // With the first output address empty, the next read tick cannot read it.
                form.Work1OutAddress[0] = "";
                form.Menu("ms1OnLine");
                // Single also requires that exactly one message came up, not several.
                string message = Reach.Windows(() => form.Call("timerReadPLC_Tick", null, null)).Single();
                Assert.StartsWith("Не смогли считать переменную", message);
                Assert.False(form.timerMoveMechanism.Enabled);

                // The output address is still empty, and now an input address is empty as well;
                // going online itself then shows exactly one message, about the failed write.
                form.Work1InAddress[0] = "";
                message = Reach.Windows(() => form.Menu("ms1OnLine")).Single();
                Assert.StartsWith("Не смогли записать переменную", message);
                Assert.False(form.timerMoveMechanism.Enabled);
            }
        }

        [Fact]
        public void Work2ButtonWritesAndPistonReachesEndSwitch()
        {
            using (Plc plc = new Plc())
                Assert.Empty(Reach.Windows(() =>
                {
                    Form1 form = plc.Online(2);
                    // Pressing the button must write true to the first input address before any
                    // tick has run.
                    form.Get<Work2>("Work2").Button.Mouse("OnMouseDown");
                    Assert.Equal(true, plc[form.Work2InAddress[0]]);

                    plc[form.Work2OutAddress[0]] = true;
                    // One read tick copies the plc output into the form, and the 116 mechanism
                    // ticks then move the piston.
                    Ticks(form, 1, "timerReadPLC_Tick");
                    Ticks(form, 116);
                    Assert.Equal(false, plc[form.Work2InAddress[1]]);
                    Assert.Equal(true, plc[form.Work2InAddress[2]]);
                }));
        }

        [Fact]
        public void Work3KeyWritesAndPistonReachesEndSwitch()
        {
            using (Plc plc = new Plc())
                Assert.Empty(Reach.Windows(() =>
                {
                    Form1 form = plc.Online(3);
                    form.Menu("ms6Reset"); // a second opening: only the exercise on screen answers the keys
                    form.Menu("ms1OnLine");
                    // The key reaches the form's OnKeyDown, which writes input 1 and turns Button2
                    // green.
                    form.Call("OnKeyDown", new KeyEventArgs(Keys.D2));
                    Assert.Equal(true, plc[form.Work3InAddress[1]]);
                    Assert.Equal(System.Drawing.Color.Green, form.Get<Work3>("Work3").Button2.BackColor);

                    plc[form.Work3OutAddress[0]] = true;
                    Ticks(form, 1, "timerReadPLC_Tick");
                    Ticks(form, 120);
                    Assert.Equal(true, plc[form.Work3InAddress[3]]);
                }));
        }

        [Fact]
        public void Work4StartWritesAndFillingRaisesLevelSwitch()
        {
            using (Plc plc = new Plc())
                Assert.Empty(Reach.Windows(() =>
                {
                    Form1 form = plc.Online(4);
                    form.Get<Work4>("Work4").ButtonStart.Mouse("OnMouseDown");
                    Assert.Equal(true, plc[form.Work4InAddress[6]]);

                    plc[form.Work4OutAddress[0]] = true;
                    Ticks(form, 1, "timerReadPLC_Tick");
                    Ticks(form, 150);
                    // After 150 ticks the level switch is still off.
                    Assert.Equal(false, plc[form.Work4InAddress[2]]);
                    Ticks(form, 100);
                    // After 100 more ticks, 250 in all, it is on.
                    Assert.Equal(true, plc[form.Work4InAddress[2]]);
                }));
        }

        [Fact]
        public void Work5CycleTaskWritesInt16AndCylinderReachesEndSwitch()
        {
            using (Plc plc = new Plc())
                Assert.Empty(Reach.Windows(() =>
                {
                    Form1 form = plc.Online(5);
                    Work5 work = form.Get<Work5>("Work5");
                    work.cbTaskCycle.SelectedIndex = 5;
                    // The cast matters: the value must come back as a boxed short, and a boxed int
                    // 5 would not be equal to it.
                    Assert.Equal((short)5, plc[form.Work5InAddress[10]]);

                    plc[form.Work5OutAddress[0]] = true;
                    plc[form.Work5OutAddress[3]] = 7;
                    Ticks(form, 1, "timerReadPLC_Tick");
                    // After the read tick, the cycle number 7 from the plc shows as the text "7".
                    Assert.Equal("7", work.CurrentCycle.Text);
                    Ticks(form, 102);
                    Assert.Equal(false, plc[form.Work5InAddress[0]]);
                    Assert.Equal(true, plc[form.Work5InAddress[1]]);
                }));
        }

        [Fact]
        public void Work6StartWritesAndLiftReachesTopSwitch()
        {
            using (Plc plc = new Plc())
                Assert.Empty(Reach.Windows(() =>
                {
                    Form1 form = plc.Online(6);
                    form.Get<Work6>("Work6").ButtonStart.Mouse("OnMouseDown");
                    Assert.Equal(true, plc[form.Work6InAddress[6]]);

                    plc[form.Work6OutAddress[0]] = true;
                    Ticks(form, 1, "timerReadPLC_Tick");
                    Ticks(form, 101);
                    Assert.Equal(true, plc[form.Work6InAddress[1]]);
                    // Input 5 stays false because no part was placed on the lift.
                    Assert.Equal(false, plc[form.Work6InAddress[5]]); // no baggage on the lift
                }));
        }

        [Fact]
        public void Work6PusherBreaksOnHalfRaisedBaggage()
        {
            // Runs without a plc; the menu item opens the exercise, and the test sets the form's
            // output values by hand.
            using (Form1 form = new Form1())
            {
                form.Menu("ms46");
                form.Show();
                Work6 work = form.Get<Work6>("Work6");
                work.Detal.Visible = true;
                form.Work6OutValue[0] = true;
                for (int i = 0; i < 90; i++)
                    work.MoveExtPorshenUp();
                // Ninety up steps with output 0 set leave the part at Y = 164.
                Assert.Equal(164, work.Detal.Location.Y);

                form.Work6OutValue[0] = false;
                form.Work6OutValue[2] = true;
                // With the lift output cleared and the push output set, one push step on the
                // half-raised part must show ModelBroke.
                work.MoveExtPorshenPush();
                Assert.True(work.ModelBroke.Visible);
            }
        }

        [Fact]
        public void Work7EnableWritesAndPistonReachesEndSwitch()
        {
            using (Plc plc = new Plc())
                Assert.Empty(Reach.Windows(() =>
                {
                    Form1 form = plc.Online(7);
                    Work7 work = form.Get<Work7>("Work7");
                    work.btAnableWork.Mouse("OnMouseClick");
                    // Clicking the enable button writes true to input 12.
                    Assert.Equal(true, plc[form.Work7InAddress[12]]);

                    plc[form.Work7OutAddress[0]] = true;
                    plc[form.Work7OutAddress[10]] = 3;
                    Ticks(form, 1, "timerReadPLC_Tick");
                    // The count 3 written to output 10 shows as "3" after the read tick.
                    Assert.Equal("3", work.NumberCurrentSkatAll.Text);
                    Ticks(form, 70);
                    Assert.Equal(false, plc[form.Work7InAddress[1]]);
                    Assert.Equal(true, plc[form.Work7InAddress[0]]);

                    // a part in chute 3's sensor window and one behind it: the sensor stays on
                    work.btSwDetal.Mouse("OnMouseClick");
                    work.Detal[0].Location = new System.Drawing.Point(215, 442);
                    work.btSwDetal.Mouse("OnMouseClick");
                    work.Detal[1].Location = new System.Drawing.Point(194, 442);
                    // One mechanism tick makes the form check the sensor again, with both parts in
                    // place.
                    Ticks(form, 1);
                    Assert.Equal(true, plc[form.Work7InAddress[11]]);
                }));
        }
    }
}
