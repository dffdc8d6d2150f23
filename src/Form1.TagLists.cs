/*
 * Drives the tag-binding panel of the main form: choosing a work number in nmudNumberWork fills
 * two list views with the input and output tags of that work, and context-menu handlers edit the
 * address column of the selected row. The state they share is a set of parallel arrays per work
 * (WorkNInName, WorkNInType, WorkNInAddress and the matching Out arrays), chosen by a switch on
 * nmudNumberWork.Value from 1 to 13. A list row and an array entry are linked only by index, so
 * each edit handler takes the index of the selected row, writes the array slot at that index and
 * then the row's third column.
 */
using Opc.Ua;
using OpcUaHelper;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimObjectOPC
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Rebuilds the whole panel for the selected work: resizes the group box, picks that work's
        /// six arrays, refills both list views, stacks the output list under the input list, and
        /// colours the two header labels by whether every address is filled.
        /// </summary>
        private void nmudNumberWork_ValueChanged(object sender, EventArgs e)
        {
            var work_in = new string[] { };
            var work_in_type = new string[] { };
            var work_in_address = new string[] { };

            var work_out = new string[] { };
            var work_out_type = new string[] { };
            var work_out_address = new string[] { };
            // Base height of each list view in pixels; each row adds 17 on top of it.
            int h = 30;

            //change form height//
            switch (nmudNumberWork.Value)
            {
                // The shared formula gives 41 + 493 + 34 + 20 = 588 pixels with scrolling off;
                // only works 7 and 11 to 13 turn AutoScroll on.
                case 1: gbTagBinding.Height = 41 + 17 * 29 + 2 * 17 * 1 + 20; this.AutoScroll = false; break;
                case 2: gbTagBinding.Height = 41 + 17 * 29 + 2 * 17 * 1 + 20; this.AutoScroll = false; break;
                case 3: gbTagBinding.Height = 41 + 17 * 29 + 2 * 17 * 1 + 20; this.AutoScroll = false; break;
                case 4: gbTagBinding.Height = 41 + 17 * 29 + 2 * 17 * 1 + 20; this.AutoScroll = false; break;
                case 5: gbTagBinding.Height = 41 + 17 * 29 + 2 * 17 * 1 + 20; this.AutoScroll = false; break;
                case 6: gbTagBinding.Height = 41 + 17 * 29 + 2 * 17 * 1 + 20; this.AutoScroll = false; break;
                // Work 7 starts from 35 instead of 41, giving 582 pixels, and is the only case
                // with that formula that enables AutoScroll.
                case 7: gbTagBinding.Height = 35 + 17 * 29 + 2 * 17 * 1 + 20; this.AutoScroll = true; break;
                case 8: gbTagBinding.Height = 41 + 17 * 29 + 2 * 17 * 1 + 20; this.AutoScroll = false; break;
                case 9: gbTagBinding.Height = 41 + 17 * 29 + 2 * 17 * 1 + 20; this.AutoScroll = false; break;
                case 10: gbTagBinding.Height = 41 + 17 * 29 + 2 * 17 * 1 + 20; this.AutoScroll = false; break;
                // Works 11, 12 and 13 use fixed heights (713, 2060 and 550) rather than the
                // formula, all with scrolling on.
                case 11: gbTagBinding.Height = 713; this.AutoScroll = true; break;
                case 12: gbTagBinding.Height = 2060; this.AutoScroll = true; break;
                case 13: gbTagBinding.Height = 550; this.AutoScroll = true; break;
                // A value outside 1 to 13 gets the same 588-pixel layout as work 1.
                default: gbTagBinding.Height = 41 + 17 * 29 + 2 * 17 * 1 + 20; this.AutoScroll = false; break;
            }

            // Aliases the arrays for the selected work; any value outside 1 to 13 falls back to
            // the work 1 arrays.
            switch (nmudNumberWork.Value)
            {
                case 1: work_in = Work1InName; work_in_type = Work1InType; work_in_address = Work1InAddress;
                    work_out = Work1OutName; work_out_type = Work1OutType; work_out_address = Work1OutAddress; break;
                case 2: work_in = Work2InName; work_in_type = Work2InType; work_in_address = Work2InAddress;
                    work_out = Work2OutName; work_out_type = Work2OutType; work_out_address = Work2OutAddress; break;
                case 3: work_in = Work3InName; work_in_type = Work3InType; work_in_address = Work3InAddress;
                    work_out = Work3OutName; work_out_type = Work3OutType; work_out_address = Work3OutAddress; break;
                case 4: work_in = Work4InName; work_in_type = Work4InType; work_in_address = Work4InAddress;
                    work_out = Work4OutName; work_out_type = Work4OutType; work_out_address = Work4OutAddress; break;
                case 5: work_in = Work5InName; work_in_type = Work5InType; work_in_address = Work5InAddress;
                    work_out = Work5OutName; work_out_type = Work5OutType; work_out_address = Work5OutAddress; break;
                case 6: work_in = Work6InName; work_in_type = Work6InType; work_in_address = Work6InAddress;
                    work_out = Work6OutName; work_out_type = Work6OutType; work_out_address = Work6OutAddress; break;
                case 7: work_in = Work7InName; work_in_type = Work7InType; work_in_address = Work7InAddress;
                    work_out = Work7OutName; work_out_type = Work7OutType; work_out_address = Work7OutAddress; break;
                case 8: work_in = Work8InName; work_in_type = Work8InType; work_in_address = Work8InAddress;
                    work_out = Work8OutName; work_out_type = Work8OutType; work_out_address = Work8OutAddress; break;
                case 9: work_in = Work9InName; work_in_type = Work9InType; work_in_address = Work9InAddress;
                    work_out = Work9OutName; work_out_type = Work9OutType; work_out_address = Work9OutAddress; break;
                case 10: work_in = Work10InName; work_in_type = Work10InType; work_in_address = Work10InAddress;
                    work_out = Work10OutName; work_out_type = Work10OutType; work_out_address = Work10OutAddress; break;
                case 11: work_in = Work11InName; work_in_type = Work11InType; work_in_address = Work11InAddress;
                    work_out = Work11OutName; work_out_type = Work11OutType; work_out_address = Work11OutAddress; break;
                case 12: work_in = Work12InName; work_in_type = Work12InType; work_in_address = Work12InAddress;
                    work_out = Work12OutName; work_out_type = Work12OutType; work_out_address = Work12OutAddress; break;
                case 13: work_in = Work13InName; work_in_type = Work13InType; work_in_address = Work13InAddress;
                    work_out = Work13OutName; work_out_type = Work13OutType; work_out_address = Work13OutAddress; break;
                default: work_in = Work1InName; work_in_type = Work1InType; work_in_address = Work1InAddress;
                    work_out = Work1OutName; work_out_type = Work1OutType; work_out_address = Work1OutAddress; break;

            }
            // Clearing first prevents rows from the previous work from staying. The height grows
            // with the row count, e.g. 5 tags give 30 + 5 * 17 = 115 pixels.
            lvTagIn.Items.Clear();
            lvTagIn.Height = h + work_in.Length * 17;
            // Each row reads the type and address arrays at the same index as the name, so both
            // must be at least as long as the name array.
            for (int i = 0; i < work_in.Length; i++)
            {
                ListViewItem lvi = new ListViewItem(work_in[i]);
                lvi.SubItems.Add(work_in_type[i]);
                lvi.SubItems.Add(work_in_address[i]);
                lvTagIn.Items.Add(lvi);
            }
            // Stops at the first empty address and turns the label dark red; dark green is set
            // only on reaching the last index with none empty. An empty address array leaves the
            // colour unchanged.
            for (int ltIn = 0; ltIn < work_in_address.Length; ltIn++)
            {
                if (!(work_in_address[ltIn].Length > 0))
                {
                    lTagIn.BackColor = Color.DarkRed;
                    break;
                }
                else if (ltIn == work_in_address.Length - 1)
                    lTagIn.BackColor = Color.DarkGreen;
            }

            // Places the output label 12 pixels below the input list, measured from a top of 76.
            // For a 115-pixel input list the label sits at y = 203 and the output list at y = 223.
            lTagOut.Location = new Point(400, 76 + (lvTagIn.Height + 12));
            lvTagOut.Location = new Point(2, lTagOut.Location.Y + 20);

            // Fills the output list the same way as the input list, with the same height rule and
            // the same index match across the three output arrays.
            lvTagOut.Items.Clear();
            lvTagOut.Height = h + work_out.Length * 17;
            for (int i = 0; i < work_out.Length; i++)
            {
                ListViewItem lvi = new ListViewItem(work_out[i]);
                lvi.SubItems.Add(work_out_type[i]);
                lvi.SubItems.Add(work_out_address[i]);
                lvTagOut.Items.Add(lvi);
            }

            // Same empty-address check as for the inputs, here colouring lTagOut.
            for (int ltOut = 0; ltOut < work_out_address.Length; ltOut++)
            {
                if (!(work_out_address[ltOut].Length > 0))
                {
                    lTagOut.BackColor = Color.DarkRed;
                    break;
                }
                else if (ltOut == work_out_address.Length - 1)
                    lTagOut.BackColor = Color.DarkGreen;
            }
        }

        /// <summary>
        /// Runs on every text change of the manual-address box and writes the current text into the
        /// selected input row, so the address updates while the user types.
        /// </summary>
        private void cmsTagIn_tsiAddressManual_TextChanged(object sender, EventArgs e)
        {
            // A sender that is not a ToolStripTextBox leaves the address as an empty string, which
            // then clears the row.
            ToolStripTextBox tstb = sender as ToolStripTextBox;
            var add = "";
            if (tstb != null)
            {
                add = tstb.Text;
            }

            int t;
            // The selected row index is the index into the address array; with no selection
            // nothing is written.
            if (lvTagIn.SelectedIndices.Count > 0)
            {
                t = lvTagIn.SelectedItems[0].Index;
            }
            else return;
            if (t < 0) return;

            // For a value outside 1 to 13 no array is written, but the list cell below is still
            // updated.
            switch (nmudNumberWork.Value)
            {
                case 1: Work1InAddress[t] = add; break;
                case 2: Work2InAddress[t] = add; break;
                case 3: Work3InAddress[t] = add; break;
                case 4: Work4InAddress[t] = add; break;
                case 5: Work5InAddress[t] = add; break;
                case 6: Work6InAddress[t] = add; break;
                case 7: Work7InAddress[t] = add; break;
                case 8: Work8InAddress[t] = add; break;
                case 9: Work9InAddress[t] = add; break;
                case 10: Work10InAddress[t] = add; break;
                case 11: Work11InAddress[t] = add; break;
                case 12: Work12InAddress[t] = add; break;
                case 13: Work13InAddress[t] = add; break;
                default: break;
            }
            // Column 2 is the address column, the third subitem added when the list was filled.
            lvTagIn.Items[t].SubItems[2].Text = add;
        }

        /// <summary>
        /// Output-list copy of the manual-entry handler, writing the WorkNOutAddress arrays and
        /// lvTagOut.
        /// </summary>
        private void cmsTagOut_tsiAddressManual_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBox tstb = sender as ToolStripTextBox;
            var add = "";
            if (tstb != null)
            {
                add = tstb.Text;
            }

            int t;
            if (lvTagOut.SelectedIndices.Count > 0)
            {
                t = lvTagOut.SelectedItems[0].Index;
            }
            else return;
            if (t < 0) return;

            switch (nmudNumberWork.Value)
            {
                case 1: Work1OutAddress[t] = add; break;
                case 2: Work2OutAddress[t] = add; break;
                case 3: Work3OutAddress[t] = add; break;
                case 4: Work4OutAddress[t] = add; break;
                case 5: Work5OutAddress[t] = add; break;
                case 6: Work6OutAddress[t] = add; break;
                case 7: Work7OutAddress[t] = add; break;
                case 8: Work8OutAddress[t] = add; break;
                case 9: Work9OutAddress[t] = add; break;
                case 10: Work10OutAddress[t] = add; break;
                case 11: Work11OutAddress[t] = add; break;
                case 12: Work12OutAddress[t] = add; break;
                case 13: Work13OutAddress[t] = add; break;
                default: break;
            }
            lvTagOut.Items[t].SubItems[2].Text = add;
        }

        /// <summary>
        /// Character 13 is Enter, which closes the input context menu once the address is typed.
        /// </summary>
        private void cmsTagIn_tsiAddressManual_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                cmsTagIn.Close();
        }

        /// <summary>
        /// Same Enter handling for the output context menu.
        /// </summary>
        private void cmsTagOut_tsiAddressManual_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                cmsTagOut.Close();
        }

        /// <summary>
        /// Opens the input context menu on a right click, but only if the click falls on the
        /// focused row.
        /// </summary>
        private void lvTagIn_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem lvitem = lvTagIn.FocusedItem;
                // FocusedItem can belong to a row other than the one under the pointer; the bounds
                // test rules out clicks on empty space or on another row.
                if (lvitem != null && lvitem.Bounds.Contains(e.Location))
                {
                    // Blanks the second menu item before showing it, so no text is carried over
                    // from the previously edited row. Its handler is off meanwhile, so blanking
                    // does not clear the address of the row just clicked.
                    cmsTagIn_tsiAddressManual.TextChanged -= new EventHandler(cmsTagIn_tsiAddressManual_TextChanged);
                    cmsTagIn.Items[1].Text = "";
                    cmsTagIn_tsiAddressManual.TextChanged += new EventHandler(cmsTagIn_tsiAddressManual_TextChanged);
                    // The menu is shown at the screen position of the cursor, since e.Location is
                    // in list-view client coordinates.
                    cmsTagIn.Show(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// Output-list copy of the right-click handler.
        /// </summary>
        private void lvTagOut_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem lvitem = lvTagOut.FocusedItem;
                if (lvitem != null && lvitem.Bounds.Contains(e.Location))
                {
                    // As in the input handler, the TextChanged handler is removed while the item
                    // is blanked, so the blanking does not erase the clicked row's output address.
                    cmsTagOut_tsiAddressManual.TextChanged -= new EventHandler(cmsTagOut_tsiAddressManual_TextChanged);
                    cmsTagOut.Items[1].Text = "";
                    cmsTagOut_tsiAddressManual.TextChanged += new EventHandler(cmsTagOut_tsiAddressManual_TextChanged);
                    cmsTagOut.Show(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// Copies the address of the selected input row to the clipboard.
        /// </summary>
        private void cmsTagIn_tsiAddressInBuff_Click(object sender, EventArgs e)
        {
            int t;
            if (lvTagIn.SelectedIndices.Count > 0)
            {
                t = lvTagIn.SelectedItems[0].Index;
            }
            else return;
            if (t < 0) return;

            string copyStr;
            switch (nmudNumberWork.Value)
            {
                case 1: copyStr = Work1InAddress[t]; break;
                case 2: copyStr = Work2InAddress[t]; break;
                case 3: copyStr = Work3InAddress[t]; break;
                case 4: copyStr = Work4InAddress[t]; break;
                case 5: copyStr = Work5InAddress[t]; break;
                case 6: copyStr = Work6InAddress[t]; break;
                case 7: copyStr = Work7InAddress[t]; break;
                case 8: copyStr = Work8InAddress[t]; break;
                case 9: copyStr = Work9InAddress[t]; break;
                case 10: copyStr = Work10InAddress[t]; break;
                case 11: copyStr = Work11InAddress[t]; break;
                case 12: copyStr = Work12InAddress[t]; break;
                case 13: copyStr = Work13InAddress[t]; break;
                default: copyStr = ""; break;
            }
            // Clipboard.SetText throws on a null or empty string, so an empty address leaves the
            // clipboard as it was.
            if (!string.IsNullOrEmpty(copyStr))
                Clipboard.SetText(copyStr);
        }

        /// <summary>
        /// Pastes clipboard text into the selected input row's address. Clipboard.GetText returns
        /// an empty string when the clipboard holds no text, which clears the address.
        /// </summary>
        private void cmsTagIn_tsiAddressFromBuff_Click(object sender, EventArgs e)
        {
            int t;
            if (lvTagIn.SelectedIndices.Count > 0)
            {
                t = lvTagIn.SelectedItems[0].Index;
            }
            else return;
            if (t < 0) return;

            string add = Clipboard.GetText();
            switch (nmudNumberWork.Value)
            {
                case 1: Work1InAddress[t] = add; break;
                case 2: Work2InAddress[t] = add; break;
                case 3: Work3InAddress[t] = add; break;
                case 4: Work4InAddress[t] = add; break;
                case 5: Work5InAddress[t] = add; break;
                case 6: Work6InAddress[t] = add; break;
                case 7: Work7InAddress[t] = add; break;
                case 8: Work8InAddress[t] = add; break;
                case 9: Work9InAddress[t] = add; break;
                case 10: Work10InAddress[t] = add; break;
                case 11: Work11InAddress[t] = add; break;
                case 12: Work12InAddress[t] = add; break;
                case 13: Work13InAddress[t] = add; break;
                default: break;
            }
            // The list cell is set even when the switch fell to its default case and wrote no
            // array.
            lvTagIn.Items[t].SubItems[2].Text = add;
        }

        /// <summary>
        /// Clears the address of the selected input row in both the array and the list.
        /// </summary>
        private void cmsTagIn_tsiAddressDel_Click(object sender, EventArgs e)
        {
            int t;
            if (lvTagIn.SelectedIndices.Count > 0)
            {
                t = lvTagIn.SelectedItems[0].Index;
            }
            else return;
            if (t < 0) return;
            switch (nmudNumberWork.Value)
            {
                case 1: Work1InAddress[t] = ""; break;
                case 2: Work2InAddress[t] = ""; break;
                case 3: Work3InAddress[t] = ""; break;
                case 4: Work4InAddress[t] = ""; break;
                case 5: Work5InAddress[t] = ""; break;
                case 6: Work6InAddress[t] = ""; break;
                case 7: Work7InAddress[t] = ""; break;
                case 8: Work8InAddress[t] = ""; break;
                case 9: Work9InAddress[t] = ""; break;
                case 10: Work10InAddress[t] = ""; break;
                case 11: Work11InAddress[t] = ""; break;
                case 12: Work12InAddress[t] = ""; break;
                case 13: Work13InAddress[t] = ""; break;
                default: break;
            }
            lvTagIn.Items[t].SubItems[2].Text = "";
        }

        /// <summary>
        /// Sets the selected input row's address from the OPC server browser dialog, then
        /// recomputes the input status colour.
        /// </summary>
        private void cmsTagIn_tsiAddressAuto_Click(object sender, EventArgs e)
        {
            int t;
            if (lvTagIn.SelectedIndices.Count > 0)
            {
                t = lvTagIn.SelectedItems[0].Index;
            }
            else return;
            if (t < 0) return;
            // TypeSelectedTagAuto is set before the dialog opens, so it holds the type of the row
            // being edited while the dialog runs. For a value outside 1 to 13 it keeps its
            // previous value.
            switch (nmudNumberWork.Value)
            {
                case 1: TypeSelectedTagAuto = Work1InType[t]; break;
                case 2: TypeSelectedTagAuto = Work2InType[t]; break;
                case 3: TypeSelectedTagAuto = Work3InType[t]; break;
                case 4: TypeSelectedTagAuto = Work4InType[t]; break;
                case 5: TypeSelectedTagAuto = Work5InType[t]; break;
                case 6: TypeSelectedTagAuto = Work6InType[t]; break;
                case 7: TypeSelectedTagAuto = Work7InType[t]; break;
                case 8: TypeSelectedTagAuto = Work8InType[t]; break;
                case 9: TypeSelectedTagAuto = Work9InType[t]; break;
                case 10: TypeSelectedTagAuto = Work10InType[t]; break;
                case 11: TypeSelectedTagAuto = Work11InType[t]; break;
                case 12: TypeSelectedTagAuto = Work12InType[t]; break;
                case 13: TypeSelectedTagAuto = Work13InType[t]; break;
                default: break;
            }

            // ShowDialog blocks until the browser closes; the using block disposes the form only
            // after WorkAddressNodeIdSave has been read.
            using (FormBrowserServerOPC form = new FormBrowserServerOPC())
            {
                form.ShowDialog();
                // A null result leaves the address, the list and the label colour unchanged.
                if (form.WorkAddressNodeIdSave == null)
                {
                    return;
                }
                try
                {
                    // The alias is needed only for the colour check after the switch.
                    var work_in_address = new string[] { };
                    switch (nmudNumberWork.Value)
                    {
                        // Each case stores the chosen node id and aliases the array it wrote, so
                        // the colour check below scans the work that was just edited.
                        case 1: Work1InAddress[t] = form.WorkAddressNodeIdSave; work_in_address = Work1InAddress; break;
                        case 2: Work2InAddress[t] = form.WorkAddressNodeIdSave; work_in_address = Work2InAddress; break;
                        case 3: Work3InAddress[t] = form.WorkAddressNodeIdSave; work_in_address = Work3InAddress; break;
                        case 4: Work4InAddress[t] = form.WorkAddressNodeIdSave; work_in_address = Work4InAddress; break;
                        case 5: Work5InAddress[t] = form.WorkAddressNodeIdSave; work_in_address = Work5InAddress; break;
                        case 6: Work6InAddress[t] = form.WorkAddressNodeIdSave; work_in_address = Work6InAddress; break;
                        case 7: Work7InAddress[t] = form.WorkAddressNodeIdSave; work_in_address = Work7InAddress; break;
                        case 8: Work8InAddress[t] = form.WorkAddressNodeIdSave; work_in_address = Work8InAddress; break;
                        case 9: Work9InAddress[t] = form.WorkAddressNodeIdSave; work_in_address = Work9InAddress; break;
                        case 10: Work10InAddress[t] = form.WorkAddressNodeIdSave; work_in_address = Work10InAddress; break;
                        case 11: Work11InAddress[t] = form.WorkAddressNodeIdSave; work_in_address = Work11InAddress; break;
                        case 12: Work12InAddress[t] = form.WorkAddressNodeIdSave; work_in_address = Work12InAddress; break;
                        case 13: Work13InAddress[t] = form.WorkAddressNodeIdSave; work_in_address = Work13InAddress; break;
                        // For a value outside 1 to 13 nothing is written, and the colour check
                        // scans the work 1 addresses.
                        default: work_in_address = Work1InAddress; break;
                    }
                    // Puts the chosen node id in the address column of the selected row.
                    lvTagIn.Items[t].SubItems[2].Text = form.WorkAddressNodeIdSave;


                    // The same first-empty test as in nmudNumberWork_ValueChanged, so the label
                    // turns green once the last missing address is filled.
                    for (int ltIn = 0; ltIn < work_in_address.Length; ltIn++)
                    {
                        if (!(work_in_address[ltIn].Length > 0))
                        {
                            lTagIn.BackColor = Color.DarkRed;
                            break;
                        }
                        else if (ltIn == work_in_address.Length - 1)
                            lTagIn.BackColor = Color.DarkGreen;
                    }
                }
                catch (Exception)
                {
                    // The bare throw passes the exception up with its original stack trace.
                    throw;
                }
            }
        }

        /// <summary>
        /// Copies the address of the selected output row to the clipboard, in the same way as the
        /// input version.
        /// </summary>
        private void cmsTagOut_tsiAddressInBuff_Click(object sender, EventArgs e)
        {
            int t;
            if (lvTagOut.SelectedIndices.Count > 0)
            {
                t = lvTagOut.SelectedItems[0].Index;
            }
            else return;
            if (t < 0) return;

            string copyStr;
            switch (nmudNumberWork.Value)
            {
                case 1: copyStr = Work1OutAddress[t]; break;
                case 2: copyStr = Work2OutAddress[t]; break;
                case 3: copyStr = Work3OutAddress[t]; break;
                case 4: copyStr = Work4OutAddress[t]; break;
                case 5: copyStr = Work5OutAddress[t]; break;
                case 6: copyStr = Work6OutAddress[t]; break;
                case 7: copyStr = Work7OutAddress[t]; break;
                case 8: copyStr = Work8OutAddress[t]; break;
                case 9: copyStr = Work9OutAddress[t]; break;
                case 10: copyStr = Work10OutAddress[t]; break;
                case 11: copyStr = Work11OutAddress[t]; break;
                case 12: copyStr = Work12OutAddress[t]; break;
                case 13: copyStr = Work13OutAddress[t]; break;
                default: copyStr = ""; break;
            }
            // The null-or-empty guard again keeps Clipboard.SetText from throwing on an empty
            // output address.
            if (!string.IsNullOrEmpty(copyStr))
                Clipboard.SetText(copyStr);
        }

    }
}
