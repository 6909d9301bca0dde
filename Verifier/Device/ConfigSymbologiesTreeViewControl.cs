/*
 * Lets the user pick the symbologies to scan for by checking them in a two-level tree of groups
 * and symbologies, mirrored in a list of active symbologies. SetViewDetail builds both views from
 * the base class's group list, its sorted symbology list and the stored list for the current match
 * order. CheckallactiveSymbologiesinTreeViewAvailableSymbologies then ticks the matching tree
 * nodes and sets _startup, which switches on the AfterCheck handler. From then on each check
 * change applies the rules of the Custom, Single or Automatic order, rebuilds the active list in
 * AddSymbology and writes it back to the stored list. Selecting a node or list item raises
 * OnSymbologySelected with one symbology, and a one-shot timer re-syncs the group check boxes a
 * second after the last check change.
 */
namespace Verifier.Device
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Ixberel.IO.Localization;
    using Ixberel.VrfDataServerClient;

    using Verifier.SymbolResult;

    #endregion

    /// <summary>
    /// This configuration control displays all symbologies in a treeview.
    /// The user can select the symbologies to be active for scan.
    /// </summary>
    internal class ConfigSymbologiesTreeViewControl : ConfigSymbologiesControl
    {
        #region Private Members

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private ColumnHeader columnActive;
        private Label labelAvailableSymbologies;
        private Label labelActiveSymbologies;
        private Button buttonAddSymbology;
        private Button buttonRemoveSymbology;
        private Button buttonMoveUpSymbology;
        private Button buttonMoveDownSymbology;
        /// <summary>
        /// Unlike the other designer fields this list is public; each item's Tag holds a
        /// SymbologyAndOrdernumber once CheckallactiveSymbologiesinTreeViewAvailableSymbologies or
        /// AddSymbology has set it.
        /// </summary>
        public ListView listActiveSymbologies;
        /// <summary>
        /// Two levels: group nodes whose Tag is an int offset by
        /// ConfigSymbologiesDialog.ValueAreaCodeGroup, and symbology child nodes whose Tag is a
        /// SymbologyAndOrdernumber; only the children carry the actual selection.
        /// </summary>
        private TreeView treeViewAvailableSymbologies;

        /// <summary>
        /// Gate for treeViewAvailableSymbologies_AfterCheck: while false, check changes, including
        /// programmatic ones made during rebuilds and group syncing, are ignored. It starts false
        /// and is first set true at the end of
        /// CheckallactiveSymbologiesinTreeViewAvailableSymbologies.
        /// </summary>
        private bool _startup;

        //wait some time to check group node
        private System.Timers.Timer _checkDelayTimer;

        #endregion

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region WinForm Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            listActiveSymbologies = new ListView();
            columnActive = new ColumnHeader();
            labelAvailableSymbologies = new Label();
            labelActiveSymbologies = new Label();
            buttonAddSymbology = new Button();
            buttonRemoveSymbology = new Button();
            buttonMoveUpSymbology = new Button();
            buttonMoveDownSymbology = new Button();
            treeViewAvailableSymbologies = new TreeView();
            SuspendLayout();
            // 
            // listActiveSymbologies
            // 
            listActiveSymbologies.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            listActiveSymbologies.Columns.AddRange(new[] {
            columnActive});
            listActiveSymbologies.Font = new Font("Microsoft Sans Serif", 9.75F);
            listActiveSymbologies.FullRowSelect = true;
            listActiveSymbologies.HeaderStyle = ColumnHeaderStyle.None;
            listActiveSymbologies.HideSelection = false;
            listActiveSymbologies.Location = new Point(240, 34);
            listActiveSymbologies.Name = "listActiveSymbologies";
            listActiveSymbologies.Size = new Size(161, 382);
            listActiveSymbologies.TabIndex = 3;
            listActiveSymbologies.UseCompatibleStateImageBehavior = false;
            listActiveSymbologies.View = View.Details;
            listActiveSymbologies.SelectedIndexChanged += new System.EventHandler(listActiveSymbologies_SelectedIndexChanged);
            listActiveSymbologies.Enter += new System.EventHandler(listActiveSymbologies_Enter);
            // 
            // columnActive
            // 
            columnActive.Text = "Active";
            columnActive.Width = 140;
            // 
            // labelAvailableSymbologies
            // 
            labelAvailableSymbologies.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            labelAvailableSymbologies.Location = new Point(3, 5);
            labelAvailableSymbologies.Name = "labelAvailableSymbologies";
            labelAvailableSymbologies.Size = new Size(225, 25);
            labelAvailableSymbologies.TabIndex = 0;
            labelAvailableSymbologies.Text = "Available Symbologies:";
            // 
            // labelActiveSymbologies
            // 
            labelActiveSymbologies.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelActiveSymbologies.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            labelActiveSymbologies.Location = new Point(237, 5);
            labelActiveSymbologies.Name = "labelActiveSymbologies";
            labelActiveSymbologies.Size = new Size(156, 25);
            labelActiveSymbologies.TabIndex = 2;
            labelActiveSymbologies.Text = "Active Symbologies:";
            // 
            // buttonAddSymbology
            // 
            buttonAddSymbology.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonAddSymbology.Font = new Font("Wingdings", 9.75F);
            buttonAddSymbology.Location = new Point(210, 85);
            buttonAddSymbology.Name = "buttonAddSymbology";
            buttonAddSymbology.Size = new Size(24, 24);
            buttonAddSymbology.TabIndex = 4;
            buttonAddSymbology.Text = "è";
            buttonAddSymbology.UseVisualStyleBackColor = true;
            buttonAddSymbology.Click += new EventHandler(buttonAddSymbology_Click);
            // 
            // buttonRemoveSymbology
            // 
            buttonRemoveSymbology.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonRemoveSymbology.Font = new Font("Wingdings", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            buttonRemoveSymbology.Location = new Point(210, 55);
            buttonRemoveSymbology.Name = "buttonRemoveSymbology";
            buttonRemoveSymbology.Size = new Size(24, 24);
            buttonRemoveSymbology.TabIndex = 5;
            buttonRemoveSymbology.Text = "ç";
            buttonRemoveSymbology.UseVisualStyleBackColor = true;
            buttonRemoveSymbology.Click += new EventHandler(buttonRemoveSymbology_Click);
            // 
            // buttonMoveUpSymbology
            // 
            buttonMoveUpSymbology.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonMoveUpSymbology.Enabled = false;
            buttonMoveUpSymbology.Font = new Font("Wingdings", 9.75F);
            buttonMoveUpSymbology.Location = new Point(210, 362);
            buttonMoveUpSymbology.Name = "buttonMoveUpSymbology";
            buttonMoveUpSymbology.Size = new Size(24, 24);
            buttonMoveUpSymbology.TabIndex = 6;
            buttonMoveUpSymbology.Text = "é";
            buttonMoveUpSymbology.UseVisualStyleBackColor = true;
            buttonMoveUpSymbology.Visible = false;
            // 
            // buttonMoveDownSymbology
            // 
            buttonMoveDownSymbology.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonMoveDownSymbology.Enabled = false;
            buttonMoveDownSymbology.Font = new Font("Wingdings", 9.75F);
            buttonMoveDownSymbology.Location = new Point(210, 392);
            buttonMoveDownSymbology.Name = "buttonMoveDownSymbology";
            buttonMoveDownSymbology.Size = new Size(24, 24);
            buttonMoveDownSymbology.TabIndex = 7;
            buttonMoveDownSymbology.Text = "ê";
            buttonMoveDownSymbology.UseVisualStyleBackColor = true;
            buttonMoveDownSymbology.Visible = false;
            // 
            // treeViewAvailableSymbologies
            // 
            treeViewAvailableSymbologies.Anchor = AnchorStyles.Top | AnchorStyles.Bottom
                        | AnchorStyles.Left
                        | AnchorStyles.Right;
            treeViewAvailableSymbologies.CheckBoxes = true;
            treeViewAvailableSymbologies.Font = new Font("Microsoft Sans Serif", 9F);
            treeViewAvailableSymbologies.Location = new Point(0, 34);
            treeViewAvailableSymbologies.Name = "treeViewAvailableSymbologies";
            treeViewAvailableSymbologies.Size = new Size(204, 382);
            treeViewAvailableSymbologies.TabIndex = 1;
            treeViewAvailableSymbologies.AfterCheck += new TreeViewEventHandler(treeViewAvailableSymbologies_AfterCheck);
            treeViewAvailableSymbologies.AfterSelect += new TreeViewEventHandler(treeViewAvailableSymbologies_AfterSelect);
            // 
            // ConfigSymbologiesTreeViewControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(treeViewAvailableSymbologies);
            Controls.Add(buttonMoveDownSymbology);
            Controls.Add(buttonMoveUpSymbology);
            Controls.Add(buttonRemoveSymbology);
            Controls.Add(buttonAddSymbology);
            Controls.Add(labelActiveSymbologies);
            Controls.Add(labelAvailableSymbologies);
            Controls.Add(listActiveSymbologies);
            MinimumSize = new Size(352, 154);
            Name = "ConfigSymbologiesTreeViewControl";
            Size = new Size(404, 419);
            ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Builds the designer controls and the delay timer; the tree and the list stay empty until
        /// SetViewDetail runs.
        /// </summary>
        public ConfigSymbologiesTreeViewControl()
            : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // One second delay, counted from the most recent check change because AfterCheck stops
            // and restarts the timer.
            _checkDelayTimer = new System.Timers.Timer(1000);
            // AutoReset false makes each Start fire Elapsed once; with Enabled false the timer
            // runs only after AfterCheck starts it.
            _checkDelayTimer.AutoReset = false;
            _checkDelayTimer.Enabled = false;
            // A System.Timers.Timer without a SynchronizingObject raises Elapsed on a thread-pool
            // thread, so the handler has to marshal back to the UI thread.
            _checkDelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(_checkDelayTimer_Elapsed);
        }

        #region Private Methods

        /// <summary>
        /// Runs a second after the last check change and recomputes every group node's check box
        /// from its children.
        /// </summary>
        private void _checkDelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Re-invokes itself synchronously on the control's thread, where tree nodes may be
            // touched; the pool-thread call then returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Timers.ElapsedEventHandler(_checkDelayTimer_Elapsed), new object[] { sender, e });
                return;
            }
            // Turning _startup off keeps the group check changes made by CheckGroupNode from
            // running the AfterCheck rules; it is set back on unconditionally afterwards.
            _startup = false; 
            CheckGroupNode();
            _startup = true;
        }

        /// <summary>
        /// Rebuilds the active list from the checked child nodes and stores the result for the
        /// current match order. It is called at the end of each handled AfterCheck, so nested check
        /// changes made by the handler each rebuild the list again.
        /// </summary>
        private void AddSymbology()
        {
            // Items are gathered in tree order; group nodes themselves are never added.
            listActiveSymbologies.Items.Clear();
            foreach (TreeNode nodegroup in treeViewAvailableSymbologies.Nodes)
            {
                if (nodegroup.Nodes.Count > 0)
                {
                    foreach (TreeNode node in nodegroup.Nodes)
                    {
                        if (node.Checked)
                        {
                            ListViewItem lsiCode = new ListViewItem(node.Text);
                            lsiCode.Tag = node.Tag;
                            listActiveSymbologies.Items.Add(lsiCode);
                        }
                    }
                }
            }
            // An empty selection is refused: the user is told, and the first symbology of the
            // stored list is checked again. The stored list has not been cleared yet, so its first
            // entry still reflects the last accepted selection.
            if (listActiveSymbologies.Items.Count == 0)
            {
                string temp = "Code setting list should not be empty!";
                temp = Localizator.TranslateWithMessageID("ConfigSymbologiesDialog.ErrorMsg.CodeSettingEmpty", temp);
                FlexibleMessagingBox.Show(temp, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // In Automatic or any other order this stays 0 cast to Symbologies and is only
                // matched if a node carries that value.
                Symbologies tempcodetype = 0;

                if (_orderselected == SymbologyMatchOrder.Custom)
                {
                    tempcodetype = (Symbologies)_symbologiesCustom[0];
                }
                else if (_orderselected == SymbologyMatchOrder.Single)
                {
                    tempcodetype = (Symbologies)_symbologiesSingle[0];
                }

                foreach (TreeNode nodegroup in treeViewAvailableSymbologies.Nodes)
                {
                    if (nodegroup.Nodes.Count > 0)
                    {
                        foreach (TreeNode node in nodegroup.Nodes)
                        {
                            if (((SymbologyAndOrdernumber)node.Tag).Symbology == tempcodetype)
                            {
                                // Setting Checked raises AfterCheck again; with _startup on, that
                                // handler runs and calls AddSymbology, which rebuilds the list
                                // from the restored check.
                                node.Checked = true;
                                ListViewItem lsiCode = new ListViewItem(node.Text);
                                lsiCode.Tag = node.Tag;
                                break;
                            }
                        }
                    }
                }
                // Returns without touching the stored lists.
                return;
            }
            // Only Custom and Single keep their list here; in Automatic the shown list is rebuilt
            // but no stored list changes.
            if (_orderselected == SymbologyMatchOrder.Custom)
            {
                _symbologiesCustom.Clear();
            }
            else if (_orderselected == SymbologyMatchOrder.Single)
            {
                _symbologiesSingle.Clear();
            }
            // Copies each item's symbology and order number; the order number is the node's index
            // in _sortedavailablesymbologies, given in SetViewDetail.
            SymbologyAndOrdernumber[] tempsymbologylst = new SymbologyAndOrdernumber[listActiveSymbologies.Items.Count];
            for (int i = 0; i < tempsymbologylst.Length; i++)
            {
                tempsymbologylst[i] = new SymbologyAndOrdernumber(((SymbologyAndOrdernumber)listActiveSymbologies.Items[i].Tag).Symbology,
                    ((SymbologyAndOrdernumber)listActiveSymbologies.Items[i].Tag).Ordernumber);
            }
            // bubble_sort reorders the copied array in place before the list is rebuilt, so the
            // list follows that order rather than tree order.
            bubble_sort(ref tempsymbologylst);
            // Items are recreated with translated names and new tags, and each symbology is
            // appended to the stored list in the same order. Example: if checked nodes carry order
            // numbers 4, 1 and 7 and the sort yields 1, 4, 7, the stored Custom list ends with
            // those three symbologies in that order.
            listActiveSymbologies.Items.Clear();
            for (int i = 0; i < tempsymbologylst.Length; i++)
            {
                string temp = Functions.translateSymbologySpecial(tempsymbologylst[i].Symbology);
                ListViewItem lsiCode1 = new ListViewItem(temp);
                lsiCode1.Tag = new SymbologyAndOrdernumber(tempsymbologylst[i].Symbology,tempsymbologylst[i].Ordernumber);
                listActiveSymbologies.Items.Add(lsiCode1);
                if (_orderselected == SymbologyMatchOrder.Custom)
                {
                    _symbologiesCustom.Add((Symbologies)tempsymbologylst[i].Symbology);
                }
                else if (_orderselected == SymbologyMatchOrder.Single)
                {
                    _symbologiesSingle.Add((Symbologies)tempsymbologylst[i].Symbology);
                }
            }
        }

        /// <summary>
        /// Removes the selected list items by unchecking their tree nodes and deleting their
        /// symbologies from the stored list of the current order.
        /// </summary>
        private void buttonRemoveSymbology_Click(object sender, System.EventArgs e)
        {
            // Refuses whenever only one item is left, whether or not it is selected; with more
            // items, removing every selected one is not blocked here.
            if (listActiveSymbologies.Items.Count == 1)
            {
                string temp = "Code setting list should not be empty!";
                temp = Localizator.TranslateWithMessageID("ConfigSymbologiesDialog.ErrorMsg.CodeSettingEmpty", temp);
                FlexibleMessagingBox.Show(temp, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Copying the selection first keeps the loop working on fixed items while the list is
            // changed and rebuilt.
            ListViewItem[] selectedItems = new ListViewItem[listActiveSymbologies.SelectedItems.Count];
            listActiveSymbologies.SelectedItems.CopyTo(selectedItems, 0);
            for (int i = 0; i < selectedItems.Length; i++)
            {
                ListViewItem lsiCode = selectedItems[i];
                foreach (TreeNode nodegroup in treeViewAvailableSymbologies.Nodes)
                {
                    if (nodegroup.Nodes.Count > 0)
                    {
                        foreach (TreeNode node in nodegroup.Nodes)
                        {
                            // Items are matched to nodes by display text, and the first child with
                            // the same text is taken.
                            if (lsiCode.SubItems[0].Text.CompareTo(node.Text) == 0)
                            {
                                if (node.Checked)
                                {
                                    // Unchecking raises AfterCheck, which with _startup on runs
                                    // AddSymbology and rebuilds the list and the stored list
                                    // before the removals below.
                                    node.Checked = false;
                                }
                                break;
                            }
                        }
                    }
                }
                // lsiCode is the item captured before any rebuild; the Contains checks below make
                // the stored-list removal do nothing when the rebuild already dropped that
                // symbology.
                listActiveSymbologies.Items.Remove(lsiCode);
                if (_orderselected == SymbologyMatchOrder.Custom)
                {
                    if (_symbologiesCustom.Contains(((SymbologyAndOrdernumber)lsiCode.Tag).Symbology))
                    {
                        _symbologiesCustom.Remove(((SymbologyAndOrdernumber)lsiCode.Tag).Symbology);
                    }
                }
                else if (_orderselected == SymbologyMatchOrder.Single)
                {
                    if (_symbologiesSingle.Contains(((SymbologyAndOrdernumber)lsiCode.Tag).Symbology))
                    {
                        _symbologiesSingle.Remove(((SymbologyAndOrdernumber)lsiCode.Tag).Symbology);
                    }
                }
            }
            // Selecting the first remaining item raises SelectedIndexChanged, which reports that
            // symbology.
            if (listActiveSymbologies.Items.Count > 0)
            {
                listActiveSymbologies.Items[0].Selected = true;
            }
            else
            {
                // With an empty list, the first child of the first group is reported instead.
                if (treeViewAvailableSymbologies.Nodes.Count > 0)
                {
                    if (treeViewAvailableSymbologies.Nodes[0].FirstNode != null)
                    {
                        if (treeViewAvailableSymbologies.Nodes[0].FirstNode.Tag is SymbologyAndOrdernumber)
                        {
                            ArrayList lst = new ArrayList();
                            Symbologies tmpcodetype = ((SymbologyAndOrdernumber)treeViewAvailableSymbologies.Nodes[0].FirstNode.Tag).Symbology;
                            lst.Add(tmpcodetype);
                            OnSymbologySelected(new SymbologyEventArgs(lst));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds by checking the selected tree node; AfterCheck applies the rules and rebuilds the
        /// list. A selected group node goes through the parent branch of that handler, which resets
        /// its check from its children.
        /// </summary>
        private void buttonAddSymbology_Click(object sender, System.EventArgs e)
        {
            if (treeViewAvailableSymbologies.SelectedNode != null)
            {
                if (!treeViewAvailableSymbologies.SelectedNode.Checked)
                {
                    treeViewAvailableSymbologies.SelectedNode.Checked = true;
                }
            }
        }

        /// <summary>
        /// Reports the first selected item's symbology as a one-element list; items whose Tag is
        /// not yet a SymbologyAndOrdernumber are skipped.
        /// </summary>
        private void listActiveSymbologies_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ArrayList lst = new ArrayList();
            if (listActiveSymbologies.SelectedItems.Count > 0 && listActiveSymbologies.SelectedItems[0].Tag is SymbologyAndOrdernumber)
            {
                Symbologies tmpcodetype = ((SymbologyAndOrdernumber)listActiveSymbologies.SelectedItems[0].Tag).Symbology;
                lst.Add(tmpcodetype);
                OnSymbologySelected(new SymbologyEventArgs(lst));
            }
        }

        /// <summary>
        /// Same report as a selection change, made when the list gains focus so entering it reports
        /// its current selection even without a selection change.
        /// </summary>
        private void listActiveSymbologies_Enter(object sender, System.EventArgs e)
        {
            ArrayList lst = new ArrayList();
            if (listActiveSymbologies.SelectedItems.Count > 0 && listActiveSymbologies.SelectedItems[0].Tag is SymbologyAndOrdernumber)
            {
                Symbologies tmpcodetype = ((SymbologyAndOrdernumber)listActiveSymbologies.SelectedItems[0].Tag).Symbology;
                lst.Add(tmpcodetype);
                OnSymbologySelected(new SymbologyEventArgs(lst));
            }
        }

        /// <summary>
        /// Applies the selection rules to each check change once _startup is on. Child nodes follow
        /// the rules of the current match order; group nodes only mirror whether any child is
        /// checked. Check changes made inside raise this handler again and are handled the same way
        /// unless _startup is off.
        /// </summary>
        private void treeViewAvailableSymbologies_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (_startup)
            {
                // Restarting the one-shot timer means CheckGroupNode runs one second after the
                // last change in a burst.
                _checkDelayTimer.Stop();
                _checkDelayTimer.Start();
                ArrayList exclusivesymbologylst = new ArrayList(10);
                
                // childnodes
                if (e.Node.Parent != null)
                {
                    // In Custom order, the symbologies ExclusiveRules returns for the newly
                    // checked one are the ones taken out of the selection below.
                    if (e.Node.Checked && _orderselected == SymbologyMatchOrder.Custom)
                    {
                        exclusivesymbologylst = ExclusiveRules(((SymbologyAndOrdernumber)e.Node.Tag).Symbology);
                        if (exclusivesymbologylst.Count != 0)
                        {
                            // A list one shorter than all available symbologies means the new one
                            // excludes every other; example: with 20 available and 19 returned,
                            // the user is asked before all others are unchecked. With an empty
                            // active list no question is asked and the check stays.
                            if (exclusivesymbologylst.Count == _sortedavailablesymbologies.Count - 1)
                            {
                                if (listActiveSymbologies.Items.Count > 0)
                                {
                                    // add symbology which should exclude other symbologies
                                    string temp = "Using this symbology will exclude other symbologies!\nThese symbologies are automatically get unselect now.\nDo you want to continue?";
                                    temp = Localizator.TranslateWithMessageID("ConfigSymbologiesDialog.ErrorMsg.Exclude", temp);
                                    DialogResult revalue = FlexibleMessagingBox.Show(temp, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    if (revalue == DialogResult.Yes)
                                    {
                                        foreach (TreeNode nodegroup in treeViewAvailableSymbologies.Nodes)
                                        {
                                            if (nodegroup.Nodes.Count > 0)
                                            {
                                                foreach (TreeNode node in nodegroup.Nodes)
                                                {
                                                    // Nodes are compared by Name, the symbology enum
                                                    // name, so every child except the new one is
                                                    // unchecked.
                                                    if (e.Node.Name.CompareTo(node.Name) != 0)
                                                    {
                                                        if (node.Checked)
                                                            node.Checked = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Declining undoes the check, which raises this handler
                                        // again for an unchecked node.
                                        e.Node.Checked = false;
                                    }
                                }
                            }
                            else
                            {
                                // Partial exclusion: after the optional Code_PHARMA confirmation,
                                // checked nodes whose symbology is in the exclusion list are
                                // unchecked.
                                bool unauto = true;
                                // make an exception for Laetus Pharmacode: autodiscrimination increases the risk of incorrect detection
                                if (((SymbologyAndOrdernumber)e.Node.Tag).Symbology == Symbologies.Code_PHARMA)
                                {
                                    string temp = "Laetus Pharma code in  autodisrimination mode detected.\r\nThis increases the risk of incorrect code detection.\r\nDo you want to continue?";
                                    temp = Localizator.TranslateWithMessageID("ConfigSymbologiesDialog.ErrorMsg.PharmaWarning", temp);
                                    DialogResult revalue = FlexibleMessagingBox.Show(temp, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    if (revalue == DialogResult.No)
                                    {
                                        e.Node.Checked = false;
                                        unauto = false;
                                    }
                                }
                                if (unauto)
                                {
                                    foreach (TreeNode nodegroup in treeViewAvailableSymbologies.Nodes)
                                    {
                                        if (nodegroup.Nodes.Count > 0)
                                        {
                                            foreach (TreeNode node in nodegroup.Nodes)
                                            {
                                                if (node.Checked)
                                                {
                                                    Symbologies tempcodetype = ((SymbologyAndOrdernumber)node.Tag).Symbology;
                                                    if (exclusivesymbologylst.Contains(tempcodetype))
                                                    {
                                                        node.Checked = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // In Single order the new symbology also removes every checked symbology from
                    // other groups, so the active list stays within one group.
                    if (e.Node.Checked && _orderselected == SymbologyMatchOrder.Single)
                    {
                        exclusivesymbologylst = ExclusiveRules(((SymbologyAndOrdernumber)e.Node.Tag).Symbology);
                        TreeNode tempnode = e.Node.Parent;
                        foreach (TreeNode nodegroup in treeViewAvailableSymbologies.Nodes)
                        {
                            if (nodegroup.Nodes.Count > 0)
                            {
                                foreach (TreeNode node in nodegroup.Nodes)
                                {
                                    if (node.Checked)
                                    {
                                        Symbologies tempcodetype = ((SymbologyAndOrdernumber)node.Tag).Symbology;
                                        if (exclusivesymbologylst.Contains(tempcodetype) || nodegroup != tempnode)
                                        {
                                            node.Checked = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // In Automatic order the tree is read-only: the node's check is forced back to
                    // whether its text is in the active list, and the method returns before
                    // AddSymbology. The forced change re-enters this handler, which finds the
                    // state already matching and stops.
                    if (_orderselected == SymbologyMatchOrder.Automatic)
                    {
                        bool _find = false;
                        for (int i = 0; i < listActiveSymbologies.Items.Count; i++)
                        {
                            if (e.Node.Text.CompareTo(listActiveSymbologies.Items[i].Text) == 0)
                            {
                                _find = true;
                                break;
                            }
                        }
                        if (e.Node.Checked != _find)
                        {
                            e.Node.Checked = _find;
                        }
                        return;
                    }
                    // Group boxes are synced with _startup off so their AfterCheck events are
                    // ignored.
                    _startup = false;
                    CheckGroupNode();
                    _startup = true;
                    // Selecting the node raises AfterSelect, which reports its symbology.
                    if (!e.Node.IsSelected)
                    {
                        treeViewAvailableSymbologies.SelectedNode = e.Node;
                    }
                }
                else
                {
                    // parent node
                    // if all of the child nodes are unchecked,the parent will be unchecked too.
                    bool _find = false;
                    // Example: clicking a group whose children are all unchecked turns it on,
                    // finds no checked child and sets it back off; children are never changed from
                    // here.
                    if (e.Node.Nodes.Count > 0)
                    {
                        foreach (TreeNode node in e.Node.Nodes)
                        {
                            if (node.Checked)
                            {
                                _find = true;
                                break;
                            }
                        }
                    }
                    if (_find != e.Node.Checked)
                    {
                        // _startup is off during the reset so the re-entered handler does not act
                        // on it.
                        _startup = false;
                        e.Node.Checked = _find;
                        if (!e.Node.IsSelected)
                        {
                            treeViewAvailableSymbologies.SelectedNode = e.Node;
                        }
                        _startup = true;
                    }
                }
                // Runs after either branch so the active list reflects all check changes made
                // above.
                AddSymbology();
            }
        }

        /// <summary>
        /// Reports the selected node: a child gives its symbology, a group node gives its Tag, the
        /// group value offset by ConfigSymbologiesDialog.ValueAreaCodeGroup, cast to Symbologies.
        /// </summary>
        private void treeViewAvailableSymbologies_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            ArrayList tempsymbolpairlst = new ArrayList();
            if (e.Node.Parent != null)
            {
                Symbologies tempcodetype = ((SymbologyAndOrdernumber)e.Node.Tag).Symbology;
                tempsymbolpairlst.Add(tempcodetype);
                OnSymbologySelected(new SymbologyEventArgs(tempsymbolpairlst));
            }
            else
            {
                Symbologies tempcodetype = (Symbologies)(e.Node.Tag);
                tempsymbolpairlst.Add(tempcodetype);
                OnSymbologySelected(new SymbologyEventArgs(tempsymbolpairlst));
            }
        }

        /// <summary>
        /// Ticks the tree node matching each active list item by text and gives the item that
        /// node's Tag; items with no matching node keep no Tag and are skipped by later Tag checks.
        /// </summary>
        private void CheckallactiveSymbologiesinTreeViewAvailableSymbologies()
        {
            for (int i = 0; i < listActiveSymbologies.Items.Count; i++)
            {
                foreach (TreeNode nodegroup in treeViewAvailableSymbologies.Nodes)
                {
                    if (nodegroup.Nodes.Count > 0)
                    {
                        foreach (TreeNode node in nodegroup.Nodes)
                        {
                            if (listActiveSymbologies.Items[i].SubItems[0].Text.CompareTo(node.Text) == 0)
                            {
                                // When _startup is still off, as after SelectedOrderChanged, these
                                // checks do not trigger the AfterCheck rules.
                                node.Checked = true;
                                listActiveSymbologies.Items[i].Tag = node.Tag;
                                break;
                            }
                        }
                    }
                }
            }
            // Only turns group nodes on, never off.
            foreach (TreeNode nodegroup in treeViewAvailableSymbologies.Nodes)
            {
                if (nodegroup.Nodes.Count > 0)
                {
                    foreach (TreeNode node in nodegroup.Nodes)
                    {
                        if (node.Checked)
                        {
                            if (nodegroup.Checked)
                                break;
                            else
                            {
                                nodegroup.Checked = true;
                                break;
                            }
                        }
                    }
                }
            }
            // From here the AfterCheck handler starts applying its rules.
            _startup = true;
        }

        /// <summary>
        /// Sets each group node checked exactly when at least one child is checked; a group without
        /// children is unchecked. Callers turn _startup off around it.
        /// </summary>
        private void CheckGroupNode()
        {
            foreach (TreeNode nodegroup in treeViewAvailableSymbologies.Nodes)
            {
                if (nodegroup.Nodes.Count > 0)
                {
                    bool _checked = false;
                    foreach (TreeNode node in nodegroup.Nodes)
                    {
                        if (node.Checked)
                        {
                            _checked = true;
                            break;
                        }
                    }
                    nodegroup.Checked = _checked;
                }
                else
                {
                    nodegroup.Checked = false;
                }
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Rebuilds the tree and the active list for the current match order and reports the first
        /// active symbology. The base class steps run first so _codegroups and
        /// _sortedavailablesymbologies are ready before nodes are made.
        /// </summary>
        protected override void SetViewDetail()
        {
            SetCodeGroup();
            SortingAvailableSymbologies();
            SortingActiveSymbologies();
            // set label text
            labelActiveSymbologies.Text = Localizator.Translate("ConfigSymbologiesDialog.panelSelectView.ConfigSymbologiesTreeViewControl.labelActiveSymbologies", "Active Symbologies");
            labelAvailableSymbologies.Text = Localizator.Translate("ConfigSymbologiesDialog.panelSelectView.ConfigSymbologiesTreeViewControl.labelAvailableSymbologies", "Available Symbologies");
            if (treeViewAvailableSymbologies.Nodes != null)
                treeViewAvailableSymbologies.Nodes.Clear();
            foreach (SymbologiesGroup nodegroup in _codegroups)
            {
                //add group node
                string text = ((SymbologiesGroup)nodegroup).ToString();
                // The group name in angle brackets is the default text Localizator.Translate
                // receives by ref.
                string temp = "<" + text + ">";
                Localizator.Translate("Symbology.Text." + text, ref temp);
                TreeNode group = new TreeNode(temp);
                group.Name = ((SymbologiesGroup)nodegroup).ToString();
                // The group value is offset by ConfigSymbologiesDialog.ValueAreaCodeGroup;
                // AfterSelect casts this int to Symbologies when the group is selected.
                group.Tag = (int)(SymbologiesGroup)nodegroup + ConfigSymbologiesDialog.ValueAreaCodeGroup;
                // add child node
                for (int i = 0; i < _sortedavailablesymbologies.Count; i++)
                {
                    // Each pass scans the whole sorted list and keeps entries whose group name
                    // equals this group's; the order number is the index in that list. Example: if
                    // entries 1 and 3 belong to the group, its children get order numbers 1 and 3,
                    // in that order.
                    temp = temp = Functions.translateSymbologySpecial((Symbologies)_sortedavailablesymbologies[i]);
                    string temp2 = (Functions.GetCodeGroupfromCodeType((Symbologies)_sortedavailablesymbologies[i])).ToString();
                    if (text.CompareTo(temp2) == 0)
                    {
                        TreeNode child = new TreeNode(temp);
                        child.Name = ((Symbologies)_sortedavailablesymbologies[i]).ToString();
                        child.Tag = new SymbologyAndOrdernumber((Symbologies)_sortedavailablesymbologies[i], i);
                        group.Nodes.Add(child);
                    }
                }
                // Groups with no available symbology are left out of the tree.
                if (group.Nodes.Count > 0)
                    treeViewAvailableSymbologies.Nodes.Add(group);
            }
            // List items get text only here; their tags are set by
            // CheckallactiveSymbologiesinTreeViewAvailableSymbologies below.
            if (_orderselected == SymbologyMatchOrder.Custom)
            {
                for (int i = 0; i < _symbologiesCustom.Count; i++)
                {
                    string temp = Functions.translateSymbologySpecial((Symbologies)_symbologiesCustom[i]);
                    ListViewItem item = new ListViewItem();
                    item.SubItems[0].Text = temp;
                    listActiveSymbologies.Items.Add(item);
                }
            }
            else if (_orderselected == SymbologyMatchOrder.Single)
            {
                // Single shows the first stored symbology and only later ones from the same group.
                // Example: stored A in group 1, B in group 2, C in group 1 shows A and C.
                if (_symbologiesSingle.Count > 0)
                {
                    string temp = Functions.translateSymbologySpecial((Symbologies)_symbologiesSingle[0]);
                    ListViewItem item = new ListViewItem();
                    item.SubItems[0].Text = temp;
                    listActiveSymbologies.Items.Add(item);

                    SymbologiesGroup nodegroup = Functions.GetCodeGroupfromCodeType((Symbologies)_symbologiesSingle[0]);
                    for (int i = 1; i < _symbologiesSingle.Count; i++)
                    {
                        SymbologiesGroup c = Functions.GetCodeGroupfromCodeType((Symbologies)_symbologiesSingle[i]);
                        if (c == nodegroup)
                        {
                            temp = Functions.translateSymbologySpecial((Symbologies)_symbologiesSingle[i]);
                            item = new ListViewItem();
                            item.SubItems[0].Text = temp;
                            listActiveSymbologies.Items.Add(item);
                        }
                    }
                }
            }

            // add default value when active symbologies list is empty
            else if (listActiveSymbologies.Items.Count == 0)
            {
                // For any other order, the Automatic list is shown, and only when the list is
                // still empty.
                for (int i = 0; i < _symbologiesAutomatic.Count; i++)
                {
                    string temp = Functions.translateSymbologySpecial((Symbologies)_symbologiesAutomatic[i]);
                    ListViewItem item = new ListViewItem();
                    item.SubItems[0].Text = temp;
                    listActiveSymbologies.Items.Add(item);
                }
            }

            // Check all active symbologies in TreeView
            CheckallactiveSymbologiesinTreeViewAvailableSymbologies();

            // Reports and selects the first active symbology, or, with no active items, reports
            // the first child of the first group.
            if (listActiveSymbologies.Items.Count > 0)
            {
                if (listActiveSymbologies.Items[0] != null)
                {
                    if (listActiveSymbologies.Items[0].Tag is SymbologyAndOrdernumber)
                    {
                        ArrayList lst = new ArrayList();
                        Symbologies tempcodetype = ((SymbologyAndOrdernumber)listActiveSymbologies.Items[0].Tag).Symbology;
                        lst.Add(tempcodetype);
                        OnSymbologySelected(new SymbologyEventArgs(lst));
                        listActiveSymbologies.Items[0].Selected = true;
                    }
                }
            }
            else
            {
                if (treeViewAvailableSymbologies.Nodes.Count > 0)
                {
                    if (treeViewAvailableSymbologies.Nodes[0].FirstNode != null)
                    {
                        if (treeViewAvailableSymbologies.Nodes[0].FirstNode != null)
                        {
                            if (treeViewAvailableSymbologies.Nodes[0].FirstNode.Tag is SymbologyAndOrdernumber)
                            {
                                ArrayList lst = new ArrayList();
                                Symbologies tempcodetype = ((SymbologyAndOrdernumber)treeViewAvailableSymbologies.Nodes[0].FirstNode.Tag).Symbology;
                                lst.Add(tempcodetype);
                                OnSymbologySelected(new SymbologyEventArgs(lst));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Switches the match order: the handler is disabled, both views are cleared and
        /// SetViewDetail rebuilds them; the handler comes back on at the end of
        /// CheckallactiveSymbologiesinTreeViewAvailableSymbologies.
        /// </summary>
        protected override void SelectedOrderChanged()
        {
            _startup = false;
            treeViewAvailableSymbologies.Nodes.Clear();
            listActiveSymbologies.Items.Clear();
            SetViewDetail();
        }

        #endregion
    }
}
