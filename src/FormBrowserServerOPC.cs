/*
 * Lets the user browse an OPC UA server's address space as a tree and pick one variable whose data
 * type matches what the main form asks for. The Connect button connects MyClient and, when the
 * tree is empty, fills one level under a "Root" node from Program.f1.RootNode. Selecting a node
 * lists its attributes and, the first time, browses its children and reads each child's value.
 * Each node's Tag holds a List<string> of NodeId, NodeClass, BrowseName and DisplayName, plus
 * DataType, StatusCode and Value when the read succeeds. The tree is copied in from
 * Program.f1.BrowseTreeView on load and back on close, so browsed branches survive between
 * openings, and closing disconnects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using OpcUaHelper;
using Opc;
using Opc.Ua;

namespace SimObjectOPC
{
    public class FormBrowserServerOPC : Form
    {
        /// <summary>
        /// Shared by every handler: connected in btConnect_Click and disconnected in FormClosing.
        /// </summary>
        OpcUaHelper.OpcUaClient MyClient = new OpcUaHelper.OpcUaClient();
        Opc.Ua.ReferenceDescription[] referenceDescriptions = null;

        Opc.Ua.DataValue value;
        /// <summary>
        /// Set by SetTag_Click only after the type check passes, just before the form closes.
        /// </summary>
        public string WorkAddressNodeIdSave;    //  адрес для подключения (NodeId) с сервера опц выбранной переменной

        private Button btConnect;
        private TextBox tbOPC_UA_Server;
        private Label label1;
        private ContextMenuStrip cmsSetNodeId;
        private ToolStripMenuItem SetTag;
        private TreeView tvMainTreeView;
        private ListView lvDetal;
        private ColumnHeader lvDetal_cmh1;
        private ColumnHeader lvDetal_cmh2;
        /// <summary>
        /// Its state is written back to Program.f1.BrowserConnectAfterOpenForm when the form
        /// closes.
        /// </summary>
        public CheckBox chbConnectAfterOpen;
        private System.ComponentModel.IContainer components = null;

        public FormBrowserServerOPC()
        {
            InitializeComponent();
        }
        private void FormBrowserServerOPC_Load(object sender, EventArgs e)
        {
            // Assigning the text fires TextChanged, which writes the same value straight back to
            // ServerUrl.
            tbOPC_UA_Server.Text = Program.f1.ServerUrl;
            chbConnectAfterOpen.Checked = Program.f1.BrowserConnectAfterOpenForm;

            //  переносим текущий деворт в раздел, который был сохранен после закрытия окна. Иначе каждый раз будет сбрасыватся на заводской Root
            //  и надо будет заново загружать разделы.
            Copy(Program.f1.BrowseTreeView, tvMainTreeView);
            tvMainTreeView.ExpandAll();

            // The tree is already copied in at this point, so a non-empty saved tree makes
            // btConnect_Click skip browsing the root level.
            if (chbConnectAfterOpen.Checked)
            {
                btConnect_Click(sender, e);
            }
        }

        private void tbOPC_UA_Server_TextChanged(object sender, EventArgs e)
        {
            Program.f1.ServerUrl = tbOPC_UA_Server.Text;
        }

        private void FormBrowserServerOPC_FormClosing(object sender, FormClosingEventArgs e)
        {
            MyClient.Disconnect();

            Program.f1.BrowserConnectAfterOpenForm = chbConnectAfterOpen.Checked;

            //  переносим текущий дерерт обратно, чтобы был доступен для основной программы. а так же, чтобы загружать разделы дерева только 1 раз
            Program.f1.BrowseTreeView.Nodes.Clear();
            Copy(tvMainTreeView, Program.f1.BrowseTreeView);
        }

        /// <summary>
        /// Copies only the top-level nodes and hands each one to CopyChildren. The Tag reference is
        /// assigned, not cloned, so both trees share the same attribute lists. Example: Root with 3
        /// browsed children gives one new Root with 3 new children.
        /// </summary>
        public void Copy(TreeView treeview1, TreeView treeview2)
        {
            foreach (TreeNode node in treeview1.Nodes)
            {
                TreeNode copy = new TreeNode(node.Text, node.ImageIndex, node.SelectedImageIndex);
                copy.Tag = node.Tag;
                CopyChildren(copy, node);
                treeview2.Nodes.Add(copy);
            }
        }
        /// <summary>
        /// Depth-first: each copy is added to its parent before its own children are copied under
        /// it.
        /// </summary>
        public void CopyChildren(TreeNode parent, TreeNode original)
        {
            foreach (TreeNode child in original.Nodes)
            {
                TreeNode copy = new TreeNode(child.Text, child.ImageIndex, child.SelectedImageIndex);
                copy.Tag = child.Tag;
                parent.Nodes.Add(copy);
                CopyChildren(copy, child);
            }
        }

        private void btConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // A throw from here lands in the catch, which resets the button colour.
                MyClient.ConnectServer(tbOPC_UA_Server.Text);

                if (MyClient.Connected)
                {
                    btConnect.BackColor = System.Drawing.Color.Green;

                    referenceDescriptions = null;

                    // Only an empty tree gets the root browse, so reconnecting with a restored
                    // tree keeps the branches already loaded.
                    if (tvMainTreeView.Nodes.Count == 0)
                    {
                        referenceDescriptions = MyClient.BrowseNodeReference(Program.f1.RootNode);

                        // Root gets no Tag, so AfterSelect ignores it and SetTag rejects it. Its
                        // children are loaded here rather than on selection.
                        TreeNode root = tvMainTreeView.Nodes.Add("Root");

                        foreach (ReferenceDescription ref1 in referenceDescriptions)
                        {
                            // Tag layout: index 0 NodeId, 1 NodeClass, 2 BrowseName, 3
                            // DisplayName. These nodes get no DataType entry.
                            List<string> al = new List<string>();
                            TreeNode tn = new TreeNode(ref1.DisplayName.Text);

                            al.Add(ref1.NodeId.ToString());
                            al.Add(ref1.NodeClass.ToString());
                            al.Add(ref1.BrowseName.ToString());
                            al.Add(ref1.DisplayName.ToString());

                            tn.Tag = al;

                            root.Nodes.Add(tn);
                        }
                    }
                }
                else
                    MessageBox.Show("ОТСУТСТВУЕТ соединение! Проверьте URL(Opc UA Server:) сервера, включая порт, а так же физически сеть");
            }
            catch (Exception ex)
            {
                btConnect.BackColor = System.Drawing.SystemColors.Control;
                MessageBox.Show("Error connect!  ---  " + ex.ToString());
            }
        }

        private void tvMainTreeView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point ClickPoint = e.Location;

                // Selecting the node under the cursor makes the context menu's SetTag act on it,
                // and also fires AfterSelect.
                TreeNode CurrentNode = tvMainTreeView.GetNodeAt(ClickPoint);

                if (CurrentNode != null)
                    tvMainTreeView.SelectedNode = CurrentNode;
            }
        }

        private void tvMainTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (MyClient.Connected)
            {
                TreeNode tn = e.Node;

                if (tn == null || tn.Tag == null)
                    return;
                lvDetal.Items.Clear();
                // Labels line up with Tag indices. A Tag has 4 or 7 entries, so bounding the loop
                // by its count stays within these 7 labels.
                string[] iitem = { "Node Id", "NodeClass", "BrowseName", "DisplayName", "DataType", "StatusCode", "Value" };

                for (int i = 0; i < ((List<string>)tn.Tag).Count; i++)
                {
                    ListViewItem lvi = new ListViewItem(iitem[i]);
                    lvi.SubItems.Add(((List<string>)tn.Tag)[i]);
                    lvDetal.Items.Add(lvi);
                }

                // Children are browsed only while the node has none. A node whose browse returns
                // nothing is browsed again on every selection.
                if (tn.Nodes.Count == 0)
                {
                    if (((List<string>)tn.Tag)[0] != null)
                    {
                        referenceDescriptions = MyClient.BrowseNodeReference(((List<string>)tn.Tag)[0]);

                        foreach (ReferenceDescription ref1 in referenceDescriptions)
                        {
                            List<string> al = new List<string>();
                            TreeNode tn1 = new TreeNode(ref1.DisplayName.Text);

                            al.Add(ref1.NodeId.ToString());
                            al.Add(ref1.NodeClass.ToString());
                            al.Add(ref1.BrowseName.ToString());
                            al.Add(ref1.DisplayName.ToString());
                            try
                            {
                                // One read per child. An exception or a null value leaves the list
                                // at 4 entries, and SetTag_Click then rejects the node through its
                                // Count > 4 check.
                                value = MyClient.ReadNode(ref1.NodeId.ToString());
                                if (value.Value != null)
                                {
                                    al.Add(value.WrappedValue.TypeInfo.BuiltInType.ToString());
                                    al.Add(value.StatusCode.ToString());
                                    al.Add(value.Value.ToString());
                                }
                            }
                            catch (Exception)
                            {
                            }
                            tn1.Tag = al;

                            tn.Nodes.Add(tn1);
                        }
                    }
                }
            }
        }

        private void SetTag_Click(object sender, EventArgs e)
        {
            if (MyClient.Connected)
            {
                if (tvMainTreeView.Nodes.Count == 0)
                    return;
                if (tvMainTreeView.SelectedNode == null || tvMainTreeView.SelectedNode.Tag == null)
                    return;
                List<string> tag = (List<string>)tvMainTreeView.SelectedNode.Tag;
                // tag[4] is the BuiltInType name from the read. Example: if TypeSelectedTagAuto is
                // "Boolean" and the read gave a Boolean, the node is accepted.
                if (tag.Count > 4 && tag[4] == Program.f1.TypeSelectedTagAuto)
                {
                    WorkAddressNodeIdSave = tag[0];
                    // Closing runs FormClosing, which disconnects and copies the tree back.
                    this.Close();
                }
                else
                    MessageBox.Show("Выбранная переменная не соответствует по ТИПУ, нужен " + Program.f1.TypeSelectedTagAuto);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// TextChanged is wired after the placeholder text is set, so that text never reaches
        /// ServerUrl.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBrowserServerOPC));
            this.btConnect = new System.Windows.Forms.Button();
            this.tbOPC_UA_Server = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tvMainTreeView = new System.Windows.Forms.TreeView();
            this.cmsSetNodeId = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SetTag = new System.Windows.Forms.ToolStripMenuItem();
            this.lvDetal = new System.Windows.Forms.ListView();
            this.lvDetal_cmh1 = new System.Windows.Forms.ColumnHeader();
            this.lvDetal_cmh2 = new System.Windows.Forms.ColumnHeader();
            this.chbConnectAfterOpen = new System.Windows.Forms.CheckBox();
            this.cmsSetNodeId.SuspendLayout();
            this.SuspendLayout();
            // 
            // btConnect
            // 
            this.btConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btConnect.Location = new System.Drawing.Point(405, 2);
            this.btConnect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btConnect.Name = "btConnect";
            this.btConnect.Size = new System.Drawing.Size(105, 30);
            this.btConnect.TabIndex = 5;
            this.btConnect.Text = "Подключить";
            this.btConnect.UseVisualStyleBackColor = true;
            this.btConnect.Click += new System.EventHandler(this.btConnect_Click);
            // 
            // tbOPC_UA_Server
            // 
            this.tbOPC_UA_Server.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbOPC_UA_Server.Location = new System.Drawing.Point(110, 8);
            this.tbOPC_UA_Server.Margin = new System.Windows.Forms.Padding(4);
            this.tbOPC_UA_Server.Name = "tbOPC_UA_Server";
            this.tbOPC_UA_Server.Size = new System.Drawing.Size(290, 22);
            this.tbOPC_UA_Server.TabIndex = 4;
            this.tbOPC_UA_Server.Text = "dd";
            this.tbOPC_UA_Server.TextChanged += new System.EventHandler(this.tbOPC_UA_Server_TextChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(7, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 25);
            this.label1.TabIndex = 3;
            this.label1.Text = "OPC UA Server:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tvMainTreeView
            // 
            this.tvMainTreeView.ContextMenuStrip = this.cmsSetNodeId;
            this.tvMainTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tvMainTreeView.Location = new System.Drawing.Point(2, 36);
            this.tvMainTreeView.Margin = new System.Windows.Forms.Padding(4);
            this.tvMainTreeView.Name = "tvMainTreeView";
            this.tvMainTreeView.Size = new System.Drawing.Size(400, 617);
            this.tvMainTreeView.TabIndex = 6;
            this.tvMainTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMainTreeView_AfterSelect);
            this.tvMainTreeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tvMainTreeView_MouseClick);
            // 
            // cmsSetNodeId
            // 
            this.cmsSetNodeId.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.cmsSetNodeId.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SetTag});
            this.cmsSetNodeId.Name = "cmsMonitorValue";
            this.cmsSetNodeId.Size = new System.Drawing.Size(207, 26);
            // 
            // SetTag
            // 
            this.SetTag.Name = "SetTag";
            this.SetTag.Size = new System.Drawing.Size(206, 22);
            this.SetTag.Text = "Назначить переменную";
            this.SetTag.Click += new System.EventHandler(this.SetTag_Click);
            // 
            // lvDetal
            // 
            this.lvDetal.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvDetal_cmh1,
            this.lvDetal_cmh2});
            this.lvDetal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lvDetal.HideSelection = false;
            this.lvDetal.Location = new System.Drawing.Point(405, 36);
            this.lvDetal.Name = "lvDetal";
            this.lvDetal.Size = new System.Drawing.Size(511, 617);
            this.lvDetal.TabIndex = 13;
            this.lvDetal.UseCompatibleStateImageBehavior = false;
            this.lvDetal.View = System.Windows.Forms.View.Details;
            // 
            // lvDetal_cmh1
            // 
            this.lvDetal_cmh1.Text = "Attribute";
            this.lvDetal_cmh1.Width = 107;
            // 
            // lvDetal_cmh2
            // 
            this.lvDetal_cmh2.Text = "Value";
            this.lvDetal_cmh2.Width = 534;
            // 
            // chbConnectAfterOpen
            // 
            this.chbConnectAfterOpen.AutoSize = true;
            this.chbConnectAfterOpen.Location = new System.Drawing.Point(531, 10);
            this.chbConnectAfterOpen.Name = "chbConnectAfterOpen";
            this.chbConnectAfterOpen.Size = new System.Drawing.Size(325, 20);
            this.chbConnectAfterOpen.TabIndex = 14;
            this.chbConnectAfterOpen.Text = "Подключатся автоматически после открытия";
            this.chbConnectAfterOpen.UseVisualStyleBackColor = true;
            // 
            // FormBrowserServerOPC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(919, 655);
            this.Controls.Add(this.chbConnectAfterOpen);
            this.Controls.Add(this.lvDetal);
            this.Controls.Add(this.tvMainTreeView);
            this.Controls.Add(this.btConnect);
            this.Controls.Add(this.tbOPC_UA_Server);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBrowserServerOPC";
            this.Text = "Просмотр сервера OPC";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBrowserServerOPC_FormClosing);
            this.Load += new System.EventHandler(this.FormBrowserServerOPC_Load);
            this.cmsSetNodeId.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
