namespace ExplodedAssembly
{
    partial class FormExplodedAssembly
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExplodedAssembly));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStrip_btnHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStrip_HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip_AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbTransfDirection = new System.Windows.Forms.GroupBox();
            this.btnDefine = new System.Windows.Forms.Button();
            this.stDirection = new System.Windows.Forms.Label();
            this.cbDirection = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbReferenceFrames = new System.Windows.Forms.ComboBox();
            this.gbSelectPart = new System.Windows.Forms.GroupBox();
            this.btn3DPickup = new System.Windows.Forms.Button();
            this.rbtnAllParts = new System.Windows.Forms.RadioButton();
            this.btnEntityForward = new System.Windows.Forms.Button();
            this.btnEntityBack = new System.Windows.Forms.Button();
            this.edEntityCount = new System.Windows.Forms.TextBox();
            this.stEntityCount = new System.Windows.Forms.Label();
            this.rbtnSelectParts = new System.Windows.Forms.RadioButton();
            this.btnRedoExplode = new System.Windows.Forms.Button();
            this.btnUndoExplode = new System.Windows.Forms.Button();
            this.gbExplodeUndoRedo = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.gbTransfType = new System.Windows.Forms.GroupBox();
            this.cbExlodeType = new System.Windows.Forms.ComboBox();
            this.gbTransfMultiplier = new System.Windows.Forms.GroupBox();
            this.cbExplodeOptions = new System.Windows.Forms.ComboBox();
            this.numUserInput = new System.Windows.Forms.NumericUpDown();
            this.assemblyTreeView = new ThreeStateTreeView();
            this.toolStrip.SuspendLayout();
            this.gbTransfDirection.SuspendLayout();
            this.gbSelectPart.SuspendLayout();
            this.gbExplodeUndoRedo.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.gbTransfType.SuspendLayout();
            this.gbTransfMultiplier.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUserInput)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.AllowMerge = false;
            this.toolStrip.AutoSize = false;
            this.toolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStrip_btnHelp});
            this.toolStrip.Location = new System.Drawing.Point(10, 1);
            this.toolStrip.Margin = new System.Windows.Forms.Padding(9, 10, 9, 10);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(311, 23);
            this.toolStrip.TabIndex = 15;
            this.toolStrip.Text = "toolStrip";
            this.toolStrip.MouseEnter += new System.EventHandler(this.toolStrip_MouseEnter);
            // 
            // toolStrip_btnHelp
            // 
            this.toolStrip_btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStrip_btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStrip_btnHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStrip_HelpMenuItem,
            this.toolStrip_AboutMenuItem});
            this.toolStrip_btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_btnHelp.Image")));
            this.toolStrip_btnHelp.Name = "toolStrip_btnHelp";
            this.toolStrip_btnHelp.Size = new System.Drawing.Size(29, 20);
            // 
            // toolStrip_HelpMenuItem
            // 
            this.toolStrip_HelpMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_HelpMenuItem.Image")));
            this.toolStrip_HelpMenuItem.Name = "toolStrip_HelpMenuItem";
            this.toolStrip_HelpMenuItem.Size = new System.Drawing.Size(107, 22);
            this.toolStrip_HelpMenuItem.Text = "Help";
            this.toolStrip_HelpMenuItem.Click += new System.EventHandler(this.toolStrip_HelpMenuItem_Click);
            // 
            // toolStrip_AboutMenuItem
            // 
            this.toolStrip_AboutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_AboutMenuItem.Image")));
            this.toolStrip_AboutMenuItem.Name = "toolStrip_AboutMenuItem";
            this.toolStrip_AboutMenuItem.Size = new System.Drawing.Size(107, 22);
            this.toolStrip_AboutMenuItem.Text = "About";
            this.toolStrip_AboutMenuItem.Click += new System.EventHandler(this.toolStrip_AboutMenuItem_Click);
            // 
            // gbTransfDirection
            // 
            this.gbTransfDirection.Controls.Add(this.btnDefine);
            this.gbTransfDirection.Controls.Add(this.stDirection);
            this.gbTransfDirection.Controls.Add(this.cbDirection);
            this.gbTransfDirection.Controls.Add(this.label1);
            this.gbTransfDirection.Controls.Add(this.cbReferenceFrames);
            this.gbTransfDirection.ImeMode = System.Windows.Forms.ImeMode.On;
            this.gbTransfDirection.Location = new System.Drawing.Point(182, 30);
            this.gbTransfDirection.Name = "gbTransfDirection";
            this.gbTransfDirection.Size = new System.Drawing.Size(139, 145);
            this.gbTransfDirection.TabIndex = 0;
            this.gbTransfDirection.TabStop = false;
            this.gbTransfDirection.Text = "Explode Direction";
            // 
            // btnDefine
            // 
            this.btnDefine.Location = new System.Drawing.Point(40, 111);
            this.btnDefine.Name = "btnDefine";
            this.btnDefine.Size = new System.Drawing.Size(92, 26);
            this.btnDefine.TabIndex = 5;
            this.btnDefine.Text = "Define Direction";
            this.btnDefine.UseVisualStyleBackColor = true;
            this.btnDefine.Click += new System.EventHandler(this.btnDefinePullDirection_Click);
            // 
            // stDirection
            // 
            this.stDirection.Location = new System.Drawing.Point(9, 67);
            this.stDirection.Name = "stDirection";
            this.stDirection.Size = new System.Drawing.Size(122, 13);
            this.stDirection.TabIndex = 2;
            this.stDirection.Text = "Direction";
            this.stDirection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbDirection
            // 
            this.cbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDirection.FormattingEnabled = true;
            this.cbDirection.Items.AddRange(new object[] {
            "X Axis",
            "Y Axis",
            "Z Axis"});
            this.cbDirection.Location = new System.Drawing.Point(9, 84);
            this.cbDirection.Name = "cbDirection";
            this.cbDirection.Size = new System.Drawing.Size(121, 21);
            this.cbDirection.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Reference Frame";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbReferenceFrames
            // 
            this.cbReferenceFrames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReferenceFrames.FormattingEnabled = true;
            this.cbReferenceFrames.Location = new System.Drawing.Point(9, 40);
            this.cbReferenceFrames.Name = "cbReferenceFrames";
            this.cbReferenceFrames.Size = new System.Drawing.Size(121, 21);
            this.cbReferenceFrames.TabIndex = 3;
            // 
            // gbSelectPart
            // 
            this.gbSelectPart.Controls.Add(this.btn3DPickup);
            this.gbSelectPart.Controls.Add(this.rbtnAllParts);
            this.gbSelectPart.Controls.Add(this.btnEntityForward);
            this.gbSelectPart.Controls.Add(this.btnEntityBack);
            this.gbSelectPart.Controls.Add(this.edEntityCount);
            this.gbSelectPart.Controls.Add(this.stEntityCount);
            this.gbSelectPart.Controls.Add(this.rbtnSelectParts);
            this.gbSelectPart.Location = new System.Drawing.Point(10, 181);
            this.gbSelectPart.Name = "gbSelectPart";
            this.gbSelectPart.Size = new System.Drawing.Size(311, 103);
            this.gbSelectPart.TabIndex = 21;
            this.gbSelectPart.TabStop = false;
            this.gbSelectPart.Text = "Select Parts";
            // 
            // btn3DPickup
            // 
            this.btn3DPickup.Location = new System.Drawing.Point(177, 63);
            this.btn3DPickup.Name = "btn3DPickup";
            this.btn3DPickup.Size = new System.Drawing.Size(110, 26);
            this.btn3DPickup.TabIndex = 32;
            this.btn3DPickup.Text = "Pick in Viewer";
            this.btn3DPickup.UseVisualStyleBackColor = true;
            this.btn3DPickup.Click += new System.EventHandler(this.btn3DPickup_Click);
            // 
            // rbtnAllParts
            // 
            this.rbtnAllParts.AutoSize = true;
            this.rbtnAllParts.Location = new System.Drawing.Point(24, 34);
            this.rbtnAllParts.Name = "rbtnAllParts";
            this.rbtnAllParts.Size = new System.Drawing.Size(63, 17);
            this.rbtnAllParts.TabIndex = 22;
            this.rbtnAllParts.TabStop = true;
            this.rbtnAllParts.Text = "All Parts";
            this.rbtnAllParts.UseVisualStyleBackColor = true;
            this.rbtnAllParts.CheckedChanged += new System.EventHandler(this.rbtnAllParts_CheckedChanged);
            // 
            // btnEntityForward
            // 
            this.btnEntityForward.Enabled = false;
            this.btnEntityForward.Location = new System.Drawing.Point(255, 35);
            this.btnEntityForward.Name = "btnEntityForward";
            this.btnEntityForward.Size = new System.Drawing.Size(32, 24);
            this.btnEntityForward.TabIndex = 28;
            this.btnEntityForward.Text = ">";
            this.btnEntityForward.UseVisualStyleBackColor = true;
            this.btnEntityForward.Click += new System.EventHandler(this.btnEntityForward_Click);
            // 
            // btnEntityBack
            // 
            this.btnEntityBack.Enabled = false;
            this.btnEntityBack.Location = new System.Drawing.Point(223, 35);
            this.btnEntityBack.Name = "btnEntityBack";
            this.btnEntityBack.Size = new System.Drawing.Size(32, 24);
            this.btnEntityBack.TabIndex = 27;
            this.btnEntityBack.Text = "<";
            this.btnEntityBack.UseVisualStyleBackColor = true;
            this.btnEntityBack.Click += new System.EventHandler(this.btnEntityBack_Click);
            // 
            // edEntityCount
            // 
            this.edEntityCount.Location = new System.Drawing.Point(155, 37);
            this.edEntityCount.Name = "edEntityCount";
            this.edEntityCount.ReadOnly = true;
            this.edEntityCount.Size = new System.Drawing.Size(64, 20);
            this.edEntityCount.TabIndex = 26;
            this.edEntityCount.Text = "0";
            this.edEntityCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // stEntityCount
            // 
            this.stEntityCount.AutoSize = true;
            this.stEntityCount.Location = new System.Drawing.Point(151, 19);
            this.stEntityCount.Name = "stEntityCount";
            this.stEntityCount.Size = new System.Drawing.Size(62, 13);
            this.stEntityCount.TabIndex = 25;
            this.stEntityCount.Text = "Units Count";
            // 
            // rbtnSelectParts
            // 
            this.rbtnSelectParts.AutoSize = true;
            this.rbtnSelectParts.Location = new System.Drawing.Point(24, 57);
            this.rbtnSelectParts.Name = "rbtnSelectParts";
            this.rbtnSelectParts.Size = new System.Drawing.Size(94, 17);
            this.rbtnSelectParts.TabIndex = 23;
            this.rbtnSelectParts.TabStop = true;
            this.rbtnSelectParts.Text = "Selected Parts";
            this.rbtnSelectParts.UseVisualStyleBackColor = true;
            this.rbtnSelectParts.CheckedChanged += new System.EventHandler(this.rbtnSelectParts_CheckedChanged);
            // 
            // btnRedoExplode
            // 
            this.btnRedoExplode.Location = new System.Drawing.Point(69, 19);
            this.btnRedoExplode.Name = "btnRedoExplode";
            this.btnRedoExplode.Size = new System.Drawing.Size(47, 24);
            this.btnRedoExplode.TabIndex = 34;
            this.btnRedoExplode.Text = ">>";
            this.btnRedoExplode.UseVisualStyleBackColor = true;
            this.btnRedoExplode.Click += new System.EventHandler(this.btnRedoExplode_Click);
            // 
            // btnUndoExplode
            // 
            this.btnUndoExplode.Location = new System.Drawing.Point(22, 19);
            this.btnUndoExplode.Name = "btnUndoExplode";
            this.btnUndoExplode.Size = new System.Drawing.Size(47, 24);
            this.btnUndoExplode.TabIndex = 33;
            this.btnUndoExplode.Text = "<<";
            this.btnUndoExplode.UseVisualStyleBackColor = true;
            this.btnUndoExplode.Click += new System.EventHandler(this.btnUndoExplode_Click);
            // 
            // gbExplodeUndoRedo
            // 
            this.gbExplodeUndoRedo.Controls.Add(this.btnRedoExplode);
            this.gbExplodeUndoRedo.Controls.Add(this.btnUndoExplode);
            this.gbExplodeUndoRedo.Location = new System.Drawing.Point(10, 287);
            this.gbExplodeUndoRedo.Margin = new System.Windows.Forms.Padding(0);
            this.gbExplodeUndoRedo.Name = "gbExplodeUndoRedo";
            this.gbExplodeUndoRedo.Padding = new System.Windows.Forms.Padding(0);
            this.gbExplodeUndoRedo.Size = new System.Drawing.Size(139, 52);
            this.gbExplodeUndoRedo.TabIndex = 30;
            this.gbExplodeUndoRedo.TabStop = false;
            this.gbExplodeUndoRedo.Text = "Explode Undo/Redo";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(246, 301);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 29);
            this.btnCancel.TabIndex = 35;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(179, 301);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(66, 29);
            this.btnApply.TabIndex = 33;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripSeparator1,
            this.toolStripMenuItem4});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(167, 54);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuItem2.Text = "Expand Surfaces";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuExpand_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(163, 6);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuItem4.Text = "Collapse Surfaces";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuCollapse_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem1.Text = "Expand to Parts";
            this.toolStripMenuItem1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem3.Text = "Collapse to Parts";
            // 
            // gbTransfType
            // 
            this.gbTransfType.Controls.Add(this.cbExlodeType);
            this.gbTransfType.ImeMode = System.Windows.Forms.ImeMode.On;
            this.gbTransfType.Location = new System.Drawing.Point(10, 31);
            this.gbTransfType.Name = "gbTransfType";
            this.gbTransfType.Size = new System.Drawing.Size(166, 56);
            this.gbTransfType.TabIndex = 36;
            this.gbTransfType.TabStop = false;
            this.gbTransfType.Text = "Explode Type";
            // 
            // cbExlodeType
            // 
            this.cbExlodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExlodeType.FormattingEnabled = true;
            this.cbExlodeType.Items.AddRange(new object[] {
            "Linear",
            "Radial",
            "Spherical"});
            this.cbExlodeType.Location = new System.Drawing.Point(13, 23);
            this.cbExlodeType.MaxDropDownItems = 3;
            this.cbExlodeType.Name = "cbExlodeType";
            this.cbExlodeType.Size = new System.Drawing.Size(141, 21);
            this.cbExlodeType.TabIndex = 3;
            this.cbExlodeType.SelectedIndexChanged += new System.EventHandler(this.cbExlodeType_SelectedIndexChanged);
            // 
            // gbTransfMultiplier
            // 
            this.gbTransfMultiplier.Controls.Add(this.cbExplodeOptions);
            this.gbTransfMultiplier.Controls.Add(this.numUserInput);
            this.gbTransfMultiplier.ImeMode = System.Windows.Forms.ImeMode.On;
            this.gbTransfMultiplier.Location = new System.Drawing.Point(10, 93);
            this.gbTransfMultiplier.Name = "gbTransfMultiplier";
            this.gbTransfMultiplier.Size = new System.Drawing.Size(166, 82);
            this.gbTransfMultiplier.TabIndex = 37;
            this.gbTransfMultiplier.TabStop = false;
            this.gbTransfMultiplier.Text = "Options && Multipliers";
            // 
            // cbExplodeOptions
            // 
            this.cbExplodeOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExplodeOptions.FormattingEnabled = true;
            this.cbExplodeOptions.Items.AddRange(new object[] {
            "Direction Multiple",
            "Equal Space",
            "Fixed Distance"});
            this.cbExplodeOptions.Location = new System.Drawing.Point(12, 23);
            this.cbExplodeOptions.Name = "cbExplodeOptions";
            this.cbExplodeOptions.Size = new System.Drawing.Size(141, 21);
            this.cbExplodeOptions.TabIndex = 38;
            this.cbExplodeOptions.SelectedIndexChanged += new System.EventHandler(this.cbExplodeOptions_SelectedIndexChanged);
            // 
            // numUserInput
            // 
            this.numUserInput.Location = new System.Drawing.Point(12, 52);
            this.numUserInput.Name = "numUserInput";
            this.numUserInput.Size = new System.Drawing.Size(141, 20);
            this.numUserInput.TabIndex = 0;
            this.numUserInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numUserInput.ValueChanged += new System.EventHandler(this.numUserInput_ValueChanged);
            // 
            // assemblyTreeView
            // 
            this.assemblyTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.assemblyTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.assemblyTreeView.ContextMenuStrip = this.contextMenuStrip;
            this.assemblyTreeView.HideSelection = false;
            this.assemblyTreeView.Location = new System.Drawing.Point(327, 0);
            this.assemblyTreeView.Name = "assemblyTreeView";
            this.assemblyTreeView.SelectedNodes = ((System.Collections.ArrayList)(resources.GetObject("assemblyTreeView.SelectedNodes")));
            this.assemblyTreeView.ShowNodeToolTips = true;
            this.assemblyTreeView.Size = new System.Drawing.Size(276, 347);
            this.assemblyTreeView.TabIndex = 5;
            this.assemblyTreeView.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.assemblyTreeView_BeforeCheck);
            // 
            // FormExplodedAssembly
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(609, 347);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.assemblyTreeView);
            this.Controls.Add(this.gbExplodeUndoRedo);
            this.Controls.Add(this.gbTransfType);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.gbSelectPart);
            this.Controls.Add(this.gbTransfDirection);
            this.Controls.Add(this.gbTransfMultiplier);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExplodedAssembly";
            this.Padding = new System.Windows.Forms.Padding(7, 1, 7, 0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Exploded Assembly";
            this.Load += new System.EventHandler(this.FormExplodedAssembly_Load);
            this.Shown += new System.EventHandler(this.FormExplodedAssembly_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormExplodedAssembly_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormExplodedAssembly_FormClosing);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.gbTransfDirection.ResumeLayout(false);
            this.gbTransfDirection.PerformLayout();
            this.gbSelectPart.ResumeLayout(false);
            this.gbSelectPart.PerformLayout();
            this.gbExplodeUndoRedo.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.gbTransfType.ResumeLayout(false);
            this.gbTransfMultiplier.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUserInput)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripDropDownButton toolStrip_btnHelp;
        private System.Windows.Forms.GroupBox gbTransfDirection;
        private System.Windows.Forms.Label stDirection;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbReferenceFrames;
        private System.Windows.Forms.ComboBox cbDirection;
        private System.Windows.Forms.GroupBox gbSelectPart;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDefine;
        private System.Windows.Forms.ToolStripMenuItem toolStrip_HelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStrip_AboutMenuItem;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnEntityForward;
        private System.Windows.Forms.Button btnEntityBack;
        private System.Windows.Forms.TextBox edEntityCount;
        private System.Windows.Forms.RadioButton rbtnSelectParts;
        private System.Windows.Forms.RadioButton rbtnAllParts;
        private ThreeStateTreeView assemblyTreeView;
        private System.Windows.Forms.Button btn3DPickup;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.GroupBox gbTransfType;
        private System.Windows.Forms.GroupBox gbTransfMultiplier;
        private System.Windows.Forms.NumericUpDown numUserInput;
        private System.Windows.Forms.GroupBox gbExplodeUndoRedo;
        private System.Windows.Forms.Button btnRedoExplode;
        private System.Windows.Forms.Button btnUndoExplode;
        private System.Windows.Forms.Label stEntityCount;
        private System.Windows.Forms.ComboBox cbExlodeType;
        private System.Windows.Forms.ComboBox cbExplodeOptions;
    }
}
