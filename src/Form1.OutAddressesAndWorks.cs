/*
 * Assigns OPC UA node ids to the output tags of the selected work scheme and switches the form
 * between schemes and between online and offline. The context-menu handlers on lvTagOut take an
 * address from the clipboard, clear it, or pick it in FormBrowserServerOPC. They write it into the
 * WorkNOutAddress array chosen by nmudNumberWork and mirror it into column 2 of the list view. The
 * ms41–ms47 handlers disconnect, clear the form and build a new WorkN scheme. StartOnline and
 * StopOnline keep the menu buttons and both timers in step with the connection state. Row indices
 * in lvTagOut are used directly as indices into the per-work arrays.
 */
using OpcUaHelper;
using System;
using System.Windows.Forms;
namespace SimObjectOPC
{
    public partial class Form1 : Form
    {
        //Method
        private void cmsTagOut_tsiAddressFromBuff_Click(object sender, EventArgs e)
        {
            // The first selected row's index is used as the array index, so with a multi-row
            // selection only the topmost selected item is changed.
            int SelectedIndex;
            if (lvTagOut.SelectedIndices.Count > 0)
                SelectedIndex = lvTagOut.SelectedItems[0].Index;
            else
                return;
            // A negative index ends the handler before any array or list view cell is touched.
            if (SelectedIndex < 0)
                return;
            // The clipboard text is stored exactly as copied, with no check that it is a valid
            // node id. When the clipboard holds no text, GetText returns an empty string, which
            // then reads like a cleared address.
            string strNodeId = Clipboard.GetText();
            // The decimal spinner value picks one of thirteen address arrays. For example, a value
            // of 3 writes into Work3OutAddress[SelectedIndex]. Any other value falls to default
            // and leaves every array unchanged.
            switch (nmudNumberWork.Value)
            {
                case 1:
                    Work1OutAddress[SelectedIndex] = strNodeId;
                    break;
                case 2:
                    Work2OutAddress[SelectedIndex] = strNodeId;
                    break;
                case 3:
                    Work3OutAddress[SelectedIndex] = strNodeId;
                    break;
                case 4:
                    Work4OutAddress[SelectedIndex] = strNodeId;
                    break;
                case 5:
                    Work5OutAddress[SelectedIndex] = strNodeId;
                    break;
                case 6:
                    Work6OutAddress[SelectedIndex] = strNodeId;
                    break;
                case 7:
                    Work7OutAddress[SelectedIndex] = strNodeId;
                    break;
                case 8:
                    Work8OutAddress[SelectedIndex] = strNodeId;
                    break;
                case 9:
                    Work9OutAddress[SelectedIndex] = strNodeId;
                    break;
                case 10:
                    Work10OutAddress[SelectedIndex] = strNodeId;
                    break;
                case 11:
                    Work11OutAddress[SelectedIndex] = strNodeId;
                    break;
                case 12:
                    Work12OutAddress[SelectedIndex] = strNodeId;
                    break;
                case 13:
                    Work13OutAddress[SelectedIndex] = strNodeId;
                    break;
                default:
                    break;
            }
            // Column 2 is updated after the switch whichever case ran, including default.
            lvTagOut.Items[SelectedIndex].SubItems[2].Text = strNodeId;
        }
        /// <summary>
        /// Clears the selected row's address by storing an empty string rather than null. The
        /// completeness loop in the auto handler treats a zero-length entry as an unassigned tag.
        /// </summary>
        private void cmsTagOut_tsiAddressDel_Click(object sender, EventArgs e)
        {
            int SelectedIndex;
            if (lvTagOut.SelectedIndices.Count > 0)
                SelectedIndex = lvTagOut.SelectedItems[0].Index;
            else
                return;
            if (SelectedIndex < 0)
                return;
            // Uses the same work-number-to-array mapping as the clipboard handler. Numbers outside
            // 1–13 change nothing in the arrays, but the cell below is still blanked.
            switch (nmudNumberWork.Value)
            {
                case 1:
                    Work1OutAddress[SelectedIndex] = "";
                    break;
                case 2:
                    Work2OutAddress[SelectedIndex] = "";
                    break;
                case 3:
                    Work3OutAddress[SelectedIndex] = "";
                    break;
                case 4:
                    Work4OutAddress[SelectedIndex] = "";
                    break;
                case 5:
                    Work5OutAddress[SelectedIndex] = "";
                    break;
                case 6:
                    Work6OutAddress[SelectedIndex] = "";
                    break;
                case 7:
                    Work7OutAddress[SelectedIndex] = "";
                    break;
                case 8:
                    Work8OutAddress[SelectedIndex] = "";
                    break;
                case 9:
                    Work9OutAddress[SelectedIndex] = "";
                    break;
                case 10:
                    Work10OutAddress[SelectedIndex] = "";
                    break;
                case 11:
                    Work11OutAddress[SelectedIndex] = "";
                    break;
                case 12:
                    Work12OutAddress[SelectedIndex] = "";
                    break;
                case 13:
                    Work13OutAddress[SelectedIndex] = "";
                    break;
                default:
                    break;
            }
            lvTagOut.Items[SelectedIndex].SubItems[2].Text = "";
        }
        /// <summary>
        /// Lets the user browse the server for the selected row's address and then recolours
        /// lTagOut to show whether every output tag of the current work has an address.
        /// </summary>
        private void cmsTagOut_tsiAddressAuto_Click(object sender, EventArgs e)
        {
            int SelectedIndex;
            if (lvTagOut.SelectedIndices.Count > 0)
                SelectedIndex = lvTagOut.SelectedItems[0].Index;
            else
                return;
            if (SelectedIndex < 0)
                return;
            // The selected tag's type from the matching WorkNOutType array is put into
            // TypeSelectedTagAuto before the browser dialog opens. In the default case the field
            // keeps whatever value it held from an earlier call.
            switch (nmudNumberWork.Value)
            {
                case 1:
                    TypeSelectedTagAuto = Work1OutType[SelectedIndex];
                    break;
                case 2:
                    TypeSelectedTagAuto = Work2OutType[SelectedIndex];
                    break;
                case 3:
                    TypeSelectedTagAuto = Work3OutType[SelectedIndex];
                    break;
                case 4:
                    TypeSelectedTagAuto = Work4OutType[SelectedIndex];
                    break;
                case 5:
                    TypeSelectedTagAuto = Work5OutType[SelectedIndex];
                    break;
                case 6:
                    TypeSelectedTagAuto = Work6OutType[SelectedIndex];
                    break;
                case 7:
                    TypeSelectedTagAuto = Work7OutType[SelectedIndex];
                    break;
                case 8:
                    TypeSelectedTagAuto = Work8OutType[SelectedIndex];
                    break;
                case 9:
                    TypeSelectedTagAuto = Work9OutType[SelectedIndex];
                    break;
                case 10:
                    TypeSelectedTagAuto = Work10OutType[SelectedIndex];
                    break;
                case 11:
                    TypeSelectedTagAuto = Work11OutType[SelectedIndex];
                    break;
                case 12:
                    TypeSelectedTagAuto = Work12OutType[SelectedIndex];
                    break;
                case 13:
                    TypeSelectedTagAuto = Work13OutType[SelectedIndex];
                    break;
                default:
                    break;
            }
            // The using block disposes the dialog once the address has been read from it.
            using (FormBrowserServerOPC fbso = new FormBrowserServerOPC())
            {
                fbso.ShowDialog();
                // A null WorkAddressNodeIdSave ends the handler with no array or list view change,
                // though TypeSelectedTagAuto has already been overwritten.
                if (fbso.WorkAddressNodeIdSave == null)
                    return;
                try
                {
                    string[] work_out_address;
                    // Besides storing the chosen address, each case aliases the whole array in
                    // work_out_address so the loop below can scan it. The default case scans
                    // Work1OutAddress even though nothing was written.
                    switch (nmudNumberWork.Value)
                    {
                        case 1:
                            Work1OutAddress[SelectedIndex] = fbso.WorkAddressNodeIdSave;
                            work_out_address = Work1OutAddress;
                            break;
                        case 2:
                            Work2OutAddress[SelectedIndex] = fbso.WorkAddressNodeIdSave;
                            work_out_address = Work2OutAddress;
                            break;
                        case 3:
                            Work3OutAddress[SelectedIndex] = fbso.WorkAddressNodeIdSave;
                            work_out_address = Work3OutAddress;
                            break;
                        case 4:
                            Work4OutAddress[SelectedIndex] = fbso.WorkAddressNodeIdSave;
                            work_out_address = Work4OutAddress;
                            break;
                        case 5:
                            Work5OutAddress[SelectedIndex] = fbso.WorkAddressNodeIdSave;
                            work_out_address = Work5OutAddress;
                            break;
                        case 6:
                            Work6OutAddress[SelectedIndex] = fbso.WorkAddressNodeIdSave;
                            work_out_address = Work6OutAddress;
                            break;
                        case 7:
                            Work7OutAddress[SelectedIndex] = fbso.WorkAddressNodeIdSave;
                            work_out_address = Work7OutAddress;
                            break;
                        case 8:
                            Work8OutAddress[SelectedIndex] = fbso.WorkAddressNodeIdSave;
                            work_out_address = Work8OutAddress;
                            break;
                        case 9:
                            Work9OutAddress[SelectedIndex] = fbso.WorkAddressNodeIdSave;
                            work_out_address = Work9OutAddress;
                            break;
                        case 10:
                            Work10OutAddress[SelectedIndex] = fbso.WorkAddressNodeIdSave;
                            work_out_address = Work10OutAddress;
                            break;
                        case 11:
                            Work11OutAddress[SelectedIndex] = fbso.WorkAddressNodeIdSave;
                            work_out_address = Work11OutAddress;
                            break;
                        case 12:
                            Work12OutAddress[SelectedIndex] = fbso.WorkAddressNodeIdSave;
                            work_out_address = Work12OutAddress;
                            break;
                        case 13:
                            Work13OutAddress[SelectedIndex] = fbso.WorkAddressNodeIdSave;
                            work_out_address = Work13OutAddress;
                            break;
                        default:
                            work_out_address = Work1OutAddress;
                            break;
                    }
                    // Mirrors the browsed address into column 2 of the same row, as the clipboard
                    // handler does.
                    lvTagOut.Items[SelectedIndex].SubItems[2].Text = fbso.WorkAddressNodeIdSave;
                    //Проврка состояния кнопки Task
                    for (int i = 0; i < work_out_address.Length; i++)
                    {
                        // lTagOut turns DarkRed at the first empty entry and stops scanning. It
                        // turns DarkGreen only when the last index is reached with no empty entry.
                        // For {"a","","c"} the loop stops at i=1 with red; for {"a","b","c"} it
                        // colours green at i=2. A zero-length array skips the loop and leaves the
                        // colour unchanged.
                        if (work_out_address[i].Length <= 0)
                        {
                            lTagOut.BackColor = System.Drawing.Color.DarkRed;
                            break;
                        }
                        else
                        {
                            if (i == (work_out_address.Length - 1))
                                lTagOut.BackColor = System.Drawing.Color.DarkGreen;
                        }
                    }
                }
                catch (Exception)
                {

                    // The bare throw rethrows with the original stack trace, so an exception here,
                    // such as a null array entry at the Length check, reaches the caller
                    // unchanged.
                    throw;
                }
            }
        }
        /// <summary>
        /// Copies the checkbox state into AutomaticUpdateOnBoot each time it changes; the flag
        /// always equals chAutomaticUpdateOnBoot.Checked afterwards.
        /// </summary>
        private void chAutomaticUpdateOnBoot_CheckedChanged(object sender, EventArgs e)
        {
            if (chAutomaticUpdateOnBoot.Checked)
                AutomaticUpdateOnBoot = true;
            else
                AutomaticUpdateOnBoot = false;
        }
        /// <summary>
        /// Keeps UpdateOnTheFly equal to chUpdateOnTheFly.Checked on every change.
        /// </summary>
        private void chUpdateOnTheFly_CheckedChanged(object sender, EventArgs e)
        {
            if (chUpdateOnTheFly.Checked)
                UpdateOnTheFly = true;
            else
                UpdateOnTheFly = false;
        }

        /// <summary>
        /// Switching schemes calls StopOnline first, which disconnects and disables both timers, so
        /// neither timer ticks while DelElemForm clears the old elements and the new Work1 is built
        /// and drawn.
        /// </summary>
        private void ms41_Click(object sender, EventArgs e)
        {
            StopOnline();
            DelElemForm();
            Work1 = new Work1(this);
            Work1.Drawing();
            // Online, Task and Reset are enabled only once a scheme exists.
            ms1OnLine.Enabled = ms4Task.Enabled = ms6Reset.Enabled = true;
            ms41.Enabled = false;
            // The active scheme's item is disabled so it cannot be rebuilt by reselecting it, and
            // every other scheme item through ms417 is re-enabled.
            ms42.Enabled = ms43.Enabled = ms44.Enabled = ms45.Enabled = ms46.Enabled = ms47.Enabled = ms48.Enabled = ms49.Enabled = ms410.Enabled = ms411.Enabled = ms412.Enabled = ms413.Enabled = ms414.Enabled = ms415.Enabled = ms416.Enabled = ms417.Enabled = true;
        }
        /// <summary>
        /// Same sequence as ms41_Click for Work2: go offline, clear the form, build and draw, then
        /// disable only ms42.
        /// </summary>
        private void ms42_Click(object sender, EventArgs e)
        {
            StopOnline();
            DelElemForm();
            Work2 = new Work2(this);
            Work2.Drawing();
            ms1OnLine.Enabled = ms4Task.Enabled = ms6Reset.Enabled = true;
            ms42.Enabled = false;
            ms41.Enabled = ms43.Enabled = ms44.Enabled = ms45.Enabled = ms46.Enabled = ms47.Enabled = ms48.Enabled = ms49.Enabled = ms410.Enabled = ms411.Enabled = ms412.Enabled = ms413.Enabled = ms414.Enabled = ms415.Enabled = ms416.Enabled = ms417.Enabled = true;
        }
        /// <summary>
        /// Builds Work3 with the same stop, clear, build and menu-update order.
        /// </summary>
        private void ms43_Click(object sender, EventArgs e)
        {
            StopOnline();
            DelElemForm();
            Work3 = new Work3(this);
            Work3.Drawing();
            ms1OnLine.Enabled = ms4Task.Enabled = ms6Reset.Enabled = true;
            ms43.Enabled = false;
            ms42.Enabled = ms41.Enabled = ms44.Enabled = ms45.Enabled = ms46.Enabled = ms47.Enabled = ms48.Enabled = ms49.Enabled = ms410.Enabled = ms411.Enabled = ms412.Enabled = ms413.Enabled = ms414.Enabled = ms415.Enabled = ms416.Enabled = ms417.Enabled = true;
        }
        /// <summary>
        /// Builds Work4 with the same stop, clear, build and menu-update order.
        /// </summary>
        private void ms44_Click(object sender, EventArgs e)
        {
            StopOnline();
            DelElemForm();
            Work4 = new Work4(this);
            Work4.Drawing();
            ms1OnLine.Enabled = ms4Task.Enabled = ms6Reset.Enabled = true;
            ms44.Enabled = false;
            ms42.Enabled = ms43.Enabled = ms41.Enabled = ms45.Enabled = ms46.Enabled = ms47.Enabled = ms48.Enabled = ms49.Enabled = ms410.Enabled = ms411.Enabled = ms412.Enabled = ms413.Enabled = ms414.Enabled = ms415.Enabled = ms416.Enabled = ms417.Enabled = true;
        }
        /// <summary>
        /// Builds Work5 with the same stop, clear, build and menu-update order.
        /// </summary>
        private void ms45_Click(object sender, EventArgs e)
        {
            StopOnline();
            DelElemForm();
            Work5 = new Work5(this);
            Work5.Drawing();
            ms1OnLine.Enabled = ms4Task.Enabled = ms6Reset.Enabled = true;
            ms45.Enabled = false;
            ms42.Enabled = ms43.Enabled = ms44.Enabled = ms41.Enabled = ms46.Enabled = ms47.Enabled = ms48.Enabled = ms49.Enabled = ms410.Enabled = ms411.Enabled = ms412.Enabled = ms413.Enabled = ms414.Enabled = ms415.Enabled = ms416.Enabled = ms417.Enabled = true;
        }
        /// <summary>
        /// Builds Work6 with the same stop, clear, build and menu-update order.
        /// </summary>
        private void ms46_Click(object sender, EventArgs e)
        {
            StopOnline();
            DelElemForm();
            Work6 = new Work6(this);
            Work6.Drawing();
            ms1OnLine.Enabled = ms4Task.Enabled = ms6Reset.Enabled = true;
            ms46.Enabled = false;
            ms42.Enabled = ms43.Enabled = ms44.Enabled = ms45.Enabled = ms41.Enabled = ms47.Enabled = ms48.Enabled = ms49.Enabled = ms410.Enabled = ms411.Enabled = ms412.Enabled = ms413.Enabled = ms414.Enabled = ms415.Enabled = ms416.Enabled = ms417.Enabled = true;
        }
        /// <summary>
        /// Builds Work7 with the same stop, clear, build and menu-update order.
        /// </summary>
        private void ms47_Click(object sender, EventArgs e)
        {
            StopOnline();
            DelElemForm();
            Work7 = new Work7(this);
            Work7.Drawing();
            ms1OnLine.Enabled = ms4Task.Enabled = ms6Reset.Enabled = true;
            ms47.Enabled = false;
            ms42.Enabled = ms43.Enabled = ms44.Enabled = ms45.Enabled = ms46.Enabled = ms41.Enabled = ms48.Enabled = ms49.Enabled = ms410.Enabled = ms411.Enabled = ms412.Enabled = ms413.Enabled = ms414.Enabled = ms415.Enabled = ms416.Enabled = ms417.Enabled = true;
        }

        private void ms1OnLine_Click(object sender, EventArgs e)
        {
            // With NumberCurrentWork at 0 the click does nothing and shows no message.
            if (NumberCurrentWork != 0)
            {
                //подключение к OPCUA
                try
                {
                    // Connects with ServerUrl and then checks Connected rather than relying only
                    // on an exception, so both a silent failure and a thrown error end in
                    // StopOnline.
                    MyClient.ConnectServer(ServerUrl);
                    if (MyClient.Connected)
                    {
                        // StartOnline enables the timers before EnableButton and Init(true) run.
                        StartOnline();
                        EnableButton();
                        Init(true);
                    }
                    else
                    {
                        // StopOnline resets the buttons and timers before the message explains
                        // that the server URL, port or network should be checked.
                        StopOnline();
                        MessageBox.Show("ОТСУТСТВУЕТ соединение! Проверьте URL(Opc UA Server:) сервера, включая порт, а так же физически сеть");
                    }
                }
                catch (Exception ex)
                {
                    // The full exception text, including its stack trace, is shown after the UI
                    // has been returned to the offline state.
                    StopOnline();
                    MessageBox.Show("Ошибка соединения! " + ex.ToString());
                }
            }
        }
        private void ms2OffLine_Click(object sender, EventArgs e)
        {
            // Goes offline through the same StopOnline path used on scheme change and failed
            // connect, then calls DisableButton.
            StopOnline();
            DisableButton();
        }


        /// <summary>
        /// Enables both timers and flips the menu so only Off-Line can be clicked. The RGB value
        /// (236, 233, 216) is the neutral background that StopOnline puts back on the On-Line item.
        /// </summary>
        private void StartOnline()
        {
            timerReadPLC.Enabled = true;
            timerMoveMechanism.Enabled = true;
            ms1OnLine.Enabled = false;
            ms2OffLine.Enabled = true;
            ms1OnLine.BackColor = System.Drawing.Color.Green;
            ms2OffLine.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
        }
        /// <summary>
        /// Public and called before every scheme rebuild and after any failed connect, so
        /// Disconnect may run when no session is open.
        /// </summary>
        public void StopOnline()
        {
            try
            {
                // If Disconnect throws, the remaining lines are skipped and the catch block
                // repeats the same button and timer reset. The form therefore ends offline either
                // way, and the only difference is the message box.
                MyClient.Disconnect();
                ms1OnLine.Enabled = true;
                ms2OffLine.Enabled = false;
                ms1OnLine.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
                ms2OffLine.BackColor = System.Drawing.Color.Red;
                timerReadPLC.Enabled = false;
                timerMoveMechanism.Enabled = false;
            }
            catch (Exception e)
            {
                ms1OnLine.Enabled = true;
                ms2OffLine.Enabled = false;
                ms1OnLine.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
                ms2OffLine.BackColor = System.Drawing.Color.Red;
                timerReadPLC.Enabled = false;
                timerMoveMechanism.Enabled = false;
                MessageBox.Show("Сработато прерывание! " + e.ToString());
            }
        }
    }
}
