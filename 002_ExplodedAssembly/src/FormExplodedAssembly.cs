namespace ExplodedAssembly
{
    #region

    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using Pellenix.XView3D;

    using ExplodedAssembly.Properties;

    using Point = System.Drawing.Point;
    using Size = System.Drawing.Size;
    using StartupPath = Pellenix.SpinFire.BillOfMaterial.StartupPath;
    using AboutDlg = Pellenix.SpinFire.BillOfMaterial.AboutDlg;
    using ThreeStateTreeNode = Pellenix.SpinFire.BillOfMaterial.Components.ThreeStateTreeNode;

    #endregion

    #pragma warning disable 104

    public partial class FormExplodedAssembly : System.Windows.Forms.Form
    {

        #region Public Interface Members

        /// <summary>
        /// Holds snapshots of the tree selection for the &lt; and &gt; buttons.
        /// assemblyTreeView_SelectChanges pushes a clone after each change that the buttons
        /// themselves did not cause. Undo and Redo hand back a list, or null when there is nothing
        /// to step to.
        /// </summary>
        public SelectedUndoRedoProcessor selUndoRedoProcessor = new SelectedUndoRedoProcessor();
        /// <summary>
        /// Receives one ExplodeArray per successful Apply: the part nodes moved, the vector each
        /// one moved by, and the origin and z axis of the reference frame used. The &lt;&lt; and
        /// &gt;&gt; handlers replay these vectors, negated for undo and as recorded for redo.
        /// </summary>
        public ExplodeUndoRedoProcessor explodeUndoRedoProcessor = new ExplodeUndoRedoProcessor();
        /// <summary>
        /// Shown as the unit count in All Parts mode. This form only reads it, so while it keeps
        /// its initial 0 that mode shows a count of 0 and leaves Apply disabled.
        /// </summary>
        public int partInstCount = 0;

        #endregion

        #region Non-public Interface Members

        #region Constructor(s)

        /// <summary>
        /// The viewer is dereferenced here to read the active reference frame, so xview must not be
        /// null when the form is built. The steps run in order: the controls are created first,
        /// then their designed sizes are measured, then the combo box is filled, which needs
        /// currRefFrameID.
        /// </summary>
        public FormExplodedAssembly(XView xview, ExplodedSettings settings)
        {
            InitializeComponent();

            Point location = new Point();
            // LoadProfile fills location from the stored profile and returns true when one exists.
            // The designer sets StartPosition to Manual, so this Location is used. Without a
            // profile the form is centred on its parent.
            if (SettingsProfileProcessor.LoadProfile(ref location))
            {
                Location = new Point(location.X, location.Y);
            }
            else
            {
                StartPosition = FormStartPosition.CenterParent;
            }
            
            explodedSettings = settings;

            // The NumericUpDown default Maximum of 100 would reject larger multipliers or
            // distances. Minimum keeps its default of 0, so a settings value below 0 or above this
            // bound cannot be assigned to Value.
            numUserInput.Maximum = 999999999;

            // The position of each icon in this list is its image index for the tree nodes, so the
            // order in CreateTreeViewImageList matters.
            assemblyTreeView.ImageList = CreateTreeViewImageList();

            currentXView = xview;
            // Remembered so that cbReferenceFramesReinitialize can reselect the frame that was
            // active when the form opened.
            currRefFrameID = currentXView.ReferenceFrames.GetActive().id;


            // While a pick is pending, the timer re-applies part picking every 350 ms.
            // StartPicking starts it and StopPicking stops it.
            xViewPickingTimer = new System.Windows.Forms.Timer();
            xViewPickingTimer.Interval = 350;
            xViewPickingTimer.Tick += new System.EventHandler(this.xViewPickingTimer_Tick);

            tooltipDefineDirection = new ToolTip();
            tooltipDefineDirection.ToolTipTitle = Resources.strTooltipDefineDirectionTitle;
            tooltipDefineDirection.SetToolTip(btnDefine, Resources.strTooltipDefineDirection);

            tooltipPickupFrom3D = new ToolTip();
            tooltipPickupFrom3D.ToolTipTitle = Resources.strTooltipPickupFrom3DTitle;
            tooltipPickupFrom3D.SetToolTip(btn3DPickup, Resources.strTooltipPickupFrom3D);

            // Its title and text are set in FromSettingsToUI and in
            // cbExplodeOptions_SelectedIndexChanged to match the chosen option.
            tooltipMultiplayer = new ToolTip();

            // Tree selection changes, including those made by code, go to
            // assemblyTreeView_SelectChanges, which updates the count and the selection history.
            assemblyTreeView.selectchangesEvent += new MultiSelectTreeView.EngineMSTSelectChangesEventHandler(assemblyTreeView_SelectChanges);

            // borderWidth is the window frame's share of the width. normXSize is the width that
            // shows only the left column: the Select Parts box, plus its left offset on both
            // sides, plus the frame, e.g. 311 + 10 * 2 = 331 plus the frame. fullXSize is the
            // designed width, which also shows the tree. The height stays at the designed value.
            int borderWidth = (Bounds.Width - this.ClientSize.Width);
            normXSize = gbSelectPart.Bounds.Width + gbSelectPart.Bounds.X * 2 + borderWidth;
            fullXSize = Size.Width;
            normYSize = Size.Height;
            MinimumSize = new Size(normXSize, normYSize);

            // The tool strip takes the width and left edge of the Select Parts box, so it covers
            // only the left column.
            toolStrip.Size = new Size(gbSelectPart.Bounds.Width, toolStrip.Height);
            toolStrip.Location = new Point(gbSelectPart.Bounds.X, toolStrip.Bounds.Y);

            // Applies the width limits for the tree's current visibility before AutoSize is
            // switched off.
            ResizeControls();

            // With AutoSize on, the form cannot be made narrower than its controls, and the tree
            // is one of them. Turning it off lets the width drop to normXSize when the tree is
            // hidden.
            AutoSize = false;

            SignToUIEvents();

            // currentAction is still None here, so the selection this makes does not activate a
            // frame in the viewer.
            cbReferenceFramesReinitialize();
            // Both explode history buttons start disabled unless the processor already holds
            // entries.
            ChangeExplodeUndoRedoButtonState();
        }

        #endregion

        /// <summary>
        /// The height is pinned, because the minimum and maximum heights are both normYSize. With
        /// the tree hidden, the maximum width is normXSize, which holds the window to the left
        /// column. With the tree shown, the width may grow to 1680, and a window still at the
        /// narrow width is widened to fullXSize so the tree appears.
        /// </summary>
        void ResizeControls()
        {
            int maxXSize = normXSize;
            if (assemblyTreeView.Visible)
            {
                maxXSize = 1680;
            }
            MaximumSize = new Size(maxXSize, normYSize);
            if (assemblyTreeView.Visible && Size.Width == normXSize)
            {
                Size = new Size(fullXSize, Size.Height);
            }

        }

        /// <summary>
        /// Gives other code in the assembly access to the tree as a plain TreeView.
        /// </summary>
        internal TreeView AssemblyTreeView
        {
            get
            { return assemblyTreeView; }
        }

        #region Get&Set

        private void updateUI()
        {
            updateUI(-1);
        }

        /// <summary>
        /// Adapts the direction group to explodedSettings.typeExploded, not to the type combo box,
        /// so the settings must be updated first. Linear and radial modes need an axis and get the
        /// first item when none is chosen. The spherical mode needs only an origin, so its label
        /// and axis combo box are hidden. A selectedIndex of -1 keeps the current axis; any other
        /// value selects that item.
        /// </summary>
        private void updateUI(int selectedIndex)
        {
            switch (explodedSettings.typeExploded)
            {
                case ExplodedType.typeLinear:
                    btnDefine.Text = "Select Direction";
                    stDirection.Text = "Direction";

                    if (cbDirection.SelectedIndex == -1 && cbDirection.Items.Count > 0)
                        cbDirection.SelectedIndex = 0;
                    break;
                case ExplodedType.typeRadial:
                    btnDefine.Text = "Define Axis";
                    stDirection.Text = "Axis";

                    if (cbDirection.SelectedIndex == -1 && cbDirection.Items.Count > 0)
                        cbDirection.SelectedIndex = 0;
                    break;

                case ExplodedType.typeSphere:
                    btnDefine.Text = "Define Origin";
                    stDirection.Text = "";

                    break;
            }
            stDirection.Visible = explodedSettings.typeExploded != ExplodedType.typeSphere;
            cbDirection.Visible = explodedSettings.typeExploded != ExplodedType.typeSphere;

            if(selectedIndex > -1)
                cbDirection.SelectedIndex = selectedIndex;
        }
        #endregion

        /// <summary>
        /// MouseDown and KeyDown set currentAction to ReferenceFrameActivate before the selection
        /// changes. This lets cbReferenceFrames_SelectedIndexChanged tell a user's choice from one
        /// made by code.
        /// </summary>
        private void SignToUIEvents()
        {
            cbReferenceFrames.SelectedIndexChanged += new EventHandler(cbReferenceFrames_SelectedIndexChanged);
            cbReferenceFrames.MouseDown += new MouseEventHandler(cbReferenceFrames_MouseDown);
            cbReferenceFrames.KeyDown += new KeyEventHandler(cbReferenceFrames_KeyDown);
        }

        #region Synchro Data

        /// <summary>
        /// Clearing enableProcessChangeEvents keeps the change handlers fired by the assignments
        /// below from copying half-updated controls back into the settings.
        /// numUserInput_ValueChanged does not test the flag, but by then cbExplodeOptions already
        /// shows the same option, so it writes back the value just loaded. The enum values are cast
        /// straight to combo indices, so the enum order must match the item order.
        /// </summary>
        private void FromSettingsToUI()
        {
            enableProcessChangeEvents = false;

            cbExlodeType.SelectedIndex = (int)explodedSettings.typeExploded;
            cbExplodeOptions.SelectedIndex = (int)explodedSettings.optionsExploded;

            switch (explodedSettings.optionsExploded)
            {
                case ExplodedOptions.optionDistanceMultiplayer:
                    numUserInput.Value = explodedSettings.multiplierDistance;
                    tooltipMultiplayer.ToolTipTitle = Resources.strTooltipDistanceMultiplierTitle;
                    tooltipMultiplayer.SetToolTip(numUserInput, Resources.strTooltipDistanceMultiplier);
                    break;

                case ExplodedOptions.optionEqualSpace:
                    numUserInput.Value = explodedSettings.multiplierEqualSpace;
                    tooltipMultiplayer.ToolTipTitle = Resources.strTooltipEqualSpaceTitle;
                    tooltipMultiplayer.SetToolTip(numUserInput, Resources.strTooltipEqualSpace);
                    break;

                case ExplodedOptions.optionFixedDistance:
                    numUserInput.Value = explodedSettings.fixedDistance;
                    tooltipMultiplayer.ToolTipTitle = Resources.strTooltipFixedDistanceTitle;
                    tooltipMultiplayer.SetToolTip(numUserInput, Resources.strTooltipFixedDistance);
                    break;
            }

            // Setting Checked runs the radio handlers, which show or hide the tree and refresh the
            // count. With the flag off, they skip ResizeControls and FromUIToSettings.
            switch (explodedSettings.typeSelParts)
            {
                case SelectPartType.typeAllParts:
                    rbtnAllParts.Checked = true;
                    rbtnSelectParts.Checked = false;
                    break;
                case SelectPartType.typeSelectParts:
                    rbtnSelectParts.Checked = true;
                    rbtnAllParts.Checked = false;
                    break;
            }
            enableProcessChangeEvents = true;
        }

        /// <summary>
        /// numUserInput feeds only the field of the selected option, so each option keeps its own
        /// value. For example, with Fixed Distance selected, multiplierDistance and
        /// multiplierEqualSpace are left as they were. If neither radio button is checked,
        /// typeSelParts is unchanged.
        /// </summary>
        private void FromUIToSettings()
        {
            explodedSettings.typeExploded = (ExplodedType)cbExlodeType.SelectedIndex;
            explodedSettings.optionsExploded = (ExplodedOptions)cbExplodeOptions.SelectedIndex;

            switch (explodedSettings.optionsExploded)
            {
                case ExplodedOptions.optionDistanceMultiplayer:
                    explodedSettings.multiplierDistance = numUserInput.Value;
                    break;

                case ExplodedOptions.optionEqualSpace:
                    explodedSettings.multiplierEqualSpace = numUserInput.Value;
                    break;

                case ExplodedOptions.optionFixedDistance:
                    explodedSettings.fixedDistance = numUserInput.Value;
                    break;
            }

            if (rbtnAllParts.Checked)
            {
                explodedSettings.typeSelParts = SelectPartType.typeAllParts;
            }
            else if (rbtnSelectParts.Checked)
            {
                explodedSettings.typeSelParts = SelectPartType.typeSelectParts;
            }

        }

        #endregion


        /// <summary>
        /// Gives the form focus when the mouse enters the tool strip and the form does not already
        /// have it.
        /// </summary>
        private void toolStrip_MouseEnter(object sender, EventArgs e)
        {
            if (!this.Focused)
            {
                Focus();
            }
        }


        /// <summary>
        /// The help file is looked up next to the module. When it is missing, an error box shows
        /// the path that was tried.
        /// </summary>
        private void toolStrip_HelpMenuItem_Click(object sender, EventArgs e)
        {
            String helpPath = StartupPath.CombineWithModulePath("Exploded Assembly.chm");
            if (System.IO.File.Exists(helpPath))
            {
                Help.ShowHelp(this, helpPath);
            }
            else
            {
                MsgBoxCentered msgBox = new MsgBoxCentered();
                String msg = "Unable to retrieve help file" + "\r\n\r\n" + helpPath;
                string title = "Error opening Help file";
                msgBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// TopMost is cleared while the modal About box is open, then restored to whatever value it
        /// had before.
        /// </summary>
        private void toolStrip_AboutMenuItem_Click(object sender, EventArgs e)
        {
            bool topMostOld = TopMost;
            TopMost = false;
            AboutDlg aboutdlg = new AboutDlg();
            aboutdlg.ShowDialog();
            aboutdlg.Dispose();
            TopMost = topMostOld;

        }

        /// <summary>
        /// When enabled, the new type is stored together with the rest of the UI. updateUI runs in
        /// either case; during FromSettingsToUI the settings already hold the type being shown, so
        /// the labels still match.
        /// </summary>
        private void cbExlodeType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (enableProcessChangeEvents)
            {
                FromUIToSettings();
            }
            updateUI();
        }

        /// <summary>
        /// Storing only the option and calling FromSettingsToUI reloads numUserInput with that
        /// option's stored value. Switching from Equal Space at 3 to Fixed Distance therefore shows
        /// fixedDistance instead of carrying the 3 over. That call sets the same index again with
        /// the flag off, so the nested run does only the tooltip switch below; this is why the
        /// tooltip is set outside the flag test as well.
        /// </summary>
        private void cbExplodeOptions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (enableProcessChangeEvents)
            {
                explodedSettings.optionsExploded = (ExplodedOptions)cbExplodeOptions.SelectedIndex;
                FromSettingsToUI();
            }

            switch ((ExplodedOptions)cbExplodeOptions.SelectedIndex)
            {
                case ExplodedOptions.optionDistanceMultiplayer:
                    tooltipMultiplayer.ToolTipTitle = Resources.strTooltipDistanceMultiplierTitle;
                    tooltipMultiplayer.SetToolTip(numUserInput, Resources.strTooltipDistanceMultiplier);
                    break;

                case ExplodedOptions.optionEqualSpace:
                    tooltipMultiplayer.ToolTipTitle = Resources.strTooltipEqualSpaceTitle;
                    tooltipMultiplayer.SetToolTip(numUserInput, Resources.strTooltipEqualSpace);
                    break;

                case ExplodedOptions.optionFixedDistance:
                    tooltipMultiplayer.ToolTipTitle = Resources.strTooltipFixedDistanceTitle;
                    tooltipMultiplayer.SetToolTip(numUserInput, Resources.strTooltipFixedDistance);
                    break;
            }
        }

        /// <summary>
        /// The value goes into the field of the option currently selected. This runs even while
        /// FromSettingsToUI has disabled the other change handlers.
        /// </summary>
        private void numUserInput_ValueChanged(object sender, System.EventArgs e)
        {
            switch ((ExplodedOptions)cbExplodeOptions.SelectedIndex)
            {
                case ExplodedOptions.optionDistanceMultiplayer:
                    explodedSettings.multiplierDistance = numUserInput.Value;
                    break;

                case ExplodedOptions.optionEqualSpace:
                    explodedSettings.multiplierEqualSpace = numUserInput.Value;
                    break;

                case ExplodedOptions.optionFixedDistance:
                    explodedSettings.fixedDistance = numUserInput.Value;
                    break;
            }
        }

        private void cbReferenceFramesReinitialize()
        {
           cbReferenceFramesReinitialize(true);
        }

        /// <summary>
        /// Rebuilds the items from the viewer's frames, whose indexer starts at 1; each item holds
        /// the frame's UserID and id. tempRefFrame is dropped when the viewer no longer lists it.
        /// With resetSelect, the frame of currRefFrameID is selected, or the first item if
        /// GetFromID gives null. Without resetSelect, the cleared list has no selection and the
        /// caller picks one. This form sets currRefFrameID only in its constructor, so a reset
        /// returns to the frame that was active at opening.
        /// </summary>
        private void cbReferenceFramesReinitialize(bool resetSelect)
        {
            bool isFind = false;
            int index = -1;
            cbReferenceFrames.Items.Clear();
            SF_ReferenceFrame currentReferenceFrame = currentXView.ReferenceFrames.GetFromID(currRefFrameID);

            int xvCount = currentXView.ReferenceFrames.Count;
            for (int i = 0; i < xvCount; i++)
            {
                ISF_ReferenceFrame refFrame = currentXView.ReferenceFrames[i + 1];
                cbReferenceFrames.Items.Add(new XViewReferenceFrameId(refFrame.UserID, refFrame.id));

                if (!isFind && tempRefFrame != null && tempRefFrame.id == refFrame.id)
                {
                    isFind = true;
                }

                if (resetSelect && currentReferenceFrame != null && index == -1 && currentReferenceFrame.id == refFrame.id)
                {
                    index = i;
                }
            }

            if (!isFind)
            {
                tempRefFrame = null;
            }

            if (resetSelect)
            {
                if (currentReferenceFrame == null)
                {
                    cbReferenceFrames.SelectedIndex = 0;
                }
                else
                {
                    cbReferenceFrames.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Marks the coming selection change as made by the user.
        /// </summary>
        private void cbReferenceFrames_MouseDown(object sender, MouseEventArgs e)
        {
            currentAction = Action.ReferenceFrameActivate;
        }

        private void cbReferenceFrames_KeyDown(object sender, KeyEventArgs e)
        {
            currentAction = Action.ReferenceFrameActivate;
        }

        /// <summary>
        /// Only a selection made by the user, or one made after a frame removal, is pushed to the
        /// viewer, which shows and activates that frame. Selections made by code during a rebuild,
        /// with currentAction None or ReferenceFrameChanged, leave the viewer alone. currentAction
        /// is not reset here.
        /// </summary>
        private void cbReferenceFrames_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentAction == Action.ReferenceFrameActivate ||
                currentAction == Action.ReferenceFrameRemove)
            {
                XViewReferenceFrameId refFrameId = cbReferenceFrames.SelectedItem as XViewReferenceFrameId;
                if (refFrameId != null)
                {
                    SF_ReferenceFrame refFrame = currentXView.ReferenceFrames.GetFromID(refFrameId.Id);
                    refFrame.Visible = true;
                    refFrame.Active = true;
                }
            }
        }

        /// <summary>
        /// Acts only in the pick states. Switching picking to NONE and back to PARTS re-applies
        /// part picking on every tick.
        /// </summary>
        private void xViewPickingTimer_Tick(Object myObject, EventArgs myEventArgs)
        {
            if (currentAction == Action.CreateCustomPlane ||
                currentAction == Action.CreateCustomPoint ||
                currentAction == Action.CreateCustomLinePoint1 ||
                currentAction == Action.CreateCustomLinePoint2 ||
                currentAction == Action.PickupFrom3D)
            {
                currentXView.PickingType("NONE");
                currentXView.PickingType("PARTS");
            }
        }

        /// <summary>
        /// Starts the pick that defines a temporary frame for the explode type: a part's plane for the
        /// linear direction, two points for the radial axis, a point for the spherical origin.
        /// While any pick is pending this button ends it, which is how the pick handlers finish.
        /// </summary>
        private void btnDefinePullDirection_Click(object sender, EventArgs e)
        {
            if (StopPicking())
            {
                return;
            }

            switch (explodedSettings.typeExploded)
            {
                case ExplodedType.typeLinear:
                    currentAction = Action.CreateCustomPlane;
                    break;
                case ExplodedType.typeRadial:
                    currentAction = Action.CreateCustomLinePoint1;
                    break;
                case ExplodedType.typeSphere:
                    currentAction = Action.CreateCustomPoint;
                    break;
            }
            StartPicking();
        }

        /// <summary>
        /// Starts the pick that adds a part of the viewer to the selection; a second click ends it.
        /// </summary>
        private void btn3DPickup_Click(object sender, EventArgs e)
        {
            if (StopPicking())
            {
                return;
            }

            currentAction = Action.PickupFrom3D;
            StartPicking();
        }

        /// <summary>
        /// Apply waits while the pick is pending, and btnDefine shows that it ends the pick.
        /// </summary>
        private void StartPicking()
        {
            btnDefineOldText = btnDefine.Text;
            btnDefine.Text = "Cancel Pick";
            btnApply.Enabled = false;
            currentXView.PickingType("PARTS");
            xViewPickingTimer.Start();
        }

        /// <summary>
        /// Ends a pending pick and returns true; returns false when none is pending.
        /// </summary>
        private bool StopPicking()
        {
            if (currentAction != Action.CreateCustomPlane &&
                currentAction != Action.CreateCustomPoint &&
                currentAction != Action.CreateCustomLinePoint1 &&
                currentAction != Action.CreateCustomLinePoint2 &&
                currentAction != Action.PickupFrom3D)
            {
                return false;
            }

            xViewPickingTimer.Stop();
            currentXView.PickingType("NONE");
            currentAction = Action.None;
            btnDefine.Text = btnDefineOldText;
            // Apply comes back only when the unit count shows something other than 0.
            btnApply.Enabled = (edEntityCount.Text == "0") ? false : true;
            return true;
        }

        /// <summary>
        /// In All Parts mode the tree is hidden, the count comes from partInstCount, and the pick
        /// and selection-history buttons are disabled. During FromSettingsToUI the flag skips
        /// resizing and storing.
        /// </summary>
        private void rbtnAllParts_CheckedChanged(object sender, EventArgs e)
        {
            assemblyTreeView.Visible = false;
            edEntityCount.Text = partInstCount.ToString();
            btnApply.Enabled = (edEntityCount.Text == "0") ? false : true;
            btn3DPickup.Enabled = false;
        	ChangeSelectUndoRedoButtonState(false);

            if (enableProcessChangeEvents)
            {
                ResizeControls();
                FromUIToSettings();
            }
        }

        /// <summary>
        /// Selected Parts mode shows the tree, counts the units of the current selection, and
        /// enables picking; the selection-history buttons follow the history's state.
        /// </summary>
        private void rbtnSelectParts_CheckedChanged(object sender, System.EventArgs e)
        {
            assemblyTreeView.Visible = true;

            edEntityCount.Text = recalculateUnistCount().ToString();
            btnApply.Enabled = (edEntityCount.Text == "0") ? false : true;
            btn3DPickup.Enabled = true;
            ChangeSelectUndoRedoButtonState();

            if (enableProcessChangeEvents)
            {
                ResizeControls();
                FromUIToSettings();
            }
        }

        /// <summary>
        /// Counts the units that provideExplode would move for the current tree, without moving
        /// anything. A selected root forms its own unit, which collects the unselected nodes below
        /// it. The tree must have at least one root node.
        /// </summary>
        private int recalculateUnistCount()
        {
            ArrayList unitArray = new ArrayList();
            if (assemblyTreeView.SelectedNodes.Contains(assemblyTreeView.Nodes[0]))
            {
                ArrayList nodes = new ArrayList();
                nodes.Add(assemblyTreeView.Nodes[0]);
                ExplodeUnit unit = new ExplodeUnit(nodes);
                unitArray.Add(unit);
                ReqursiveParseAllTree_PrepareUnitList(assemblyTreeView.Nodes[0], unitArray, unit, explodedSettings.typeSelParts == SelectPartType.typeAllParts);
            }
            else
            {
                ReqursiveParseAllTree_PrepareUnitList(assemblyTreeView.Nodes[0], unitArray, null, explodedSettings.typeSelParts == SelectPartType.typeAllParts);
            }

            RemoveEmptyCells(unitArray);

            return unitArray.Count;
        }

        /// <summary>
        /// ChangeSelection keeps assemblyTreeView_SelectChanges from pushing this replay as a new
        /// history entry; the previous action is restored afterwards. The tree gets a clone, so it
        /// does not hold the history's own list.
        /// </summary>
        private void btnEntityBack_Click(object sender, EventArgs e)
        {
            Action oldAction = currentAction;
            currentAction = Action.ChangeSelection;
            ArrayList selectList = selUndoRedoProcessor.Undo();
            if (selectList != null)
            {
                assemblyTreeView.SelectedNodes = selectList.Clone() as ArrayList;
            }
            currentAction = oldAction;
        }

        /// <summary>
        /// Mirrors btnEntityBack_Click, stepping forward through the history.
        /// </summary>
        private void btnEntityForward_Click(object sender, EventArgs e)
        {
            Action oldAction = currentAction;
            currentAction = Action.ChangeSelection;
            ArrayList selectList = selUndoRedoProcessor.Redo();
            if (selectList != null)
            {
                assemblyTreeView.SelectedNodes = selectList.Clone() as ArrayList;
            }
            currentAction = oldAction;
        }

        /// <summary>
        /// First rebuilds a temporary frame at the origin and z axis stored with that step, then
        /// moves each recorded part back by the negated vector. A part moved by (0,0,40) is
        /// translated by (0,0,-40). Nothing happens when Undo returns null.
        /// </summary>
        private void btnUndoExplode_Click(object sender, EventArgs e)
        {
            ExplodeArray explodeArray = explodeUndoRedoProcessor.Undo();
            if (explodeArray != null)
            {
                ReCreateTempReferenceFrame(explodeArray.origin, explodeArray.zDirection);
                currentXView.SuspendDrawing = true;
                foreach (UndoUnit cell in explodeArray.cells)
                {
                    cell.originalNode.RelTranslate(-cell.moveVector.x, -cell.moveVector.y, -cell.moveVector.z, null);
                    cell.originalNode.CommitTransformation();
                }
                currentXView.SuspendDrawing = false;
                currentXView.Refresh();
                ChangeExplodeUndoRedoButtonState();
            }
        }

        /// <summary>
        /// Moves each recorded part again by its stored vector. When ViewRedoCell returns null, the
        /// temporary frame is removed; otherwise one is rebuilt from the origin and z axis of the
        /// entry it returns.
        /// </summary>
        private void btnRedoExplode_Click(object sender, EventArgs e)
        {
            ExplodeArray explodeArray = explodeUndoRedoProcessor.Redo();
            if (explodeArray != null)
            {
                ExplodeArray viewExplodeArray = explodeUndoRedoProcessor.ViewRedoCell();
                if (viewExplodeArray == null)
                {
                    if (tempRefFrame != null)
                    {
                        currentXView.ReferenceFrames.RemoveByID(tempRefFrame.id);
                    }
                }
                else
                {
                    ReCreateTempReferenceFrame(viewExplodeArray.origin, viewExplodeArray.zDirection);
                }
                currentXView.SuspendDrawing = true;
                foreach (UndoUnit cell in explodeArray.cells)
                {
                    cell.originalNode.RelTranslate(cell.moveVector.x, cell.moveVector.y, cell.moveVector.z, null);
                    cell.originalNode.CommitTransformation();
                }
                currentXView.SuspendDrawing = false;
                currentXView.Refresh();
                ChangeExplodeUndoRedoButtonState();
            }
        }

        /// <summary>
        /// Keeps at most one temporary frame: the previous one is removed before the new one is
        /// made. The origin is set relative to frame 0, and the z axis is set only when one is
        /// given; the spherical origin has none. The combo box is rebuilt after Add so the new
        /// frame has an entry, and the frame is then made active and visible.
        /// </summary>
        private void ReCreateTempReferenceFrame(SF_Point origin, SF_Vector zDirection)
        {
            SF_ReferenceFrame baseRefFrame = currentXView.ReferenceFrames.GetFromID(0);
            if (tempRefFrame != null)
            {
                currentXView.ReferenceFrames.RemoveByID(tempRefFrame.id);
            }
            tempRefFrame = currentXView.CreateReferenceFrame();
            tempRefFrame.SetOrigin(origin, baseRefFrame);

            if (zDirection != null)
            {
                tempRefFrame.SetZAxis(zDirection, null);
            }

            tempRefFrame.SetChangerName("Exploded Assembly Plugin");
            tempRefFrame.SetCreatorName("Exploded Assembly Plugin");
            tempRefFrame.UserID = "Temp Reference";

            currentXView.ReferenceFrames.Add(tempRefFrame);

            cbReferenceFramesReinitialize();

            tempRefFrame.Active = true;
            tempRefFrame.Visible = true;
        }

        /// <summary>
        /// An id of -1 is ignored; otherwise the node under the pick is handed to
        /// processingPickNode.
        /// </summary>
        private void currentXView_Pick(int id)
        {
            if (id == -1)
            {
                return;
            }

            ISF_Node pickedNode = currentXView.PickGetNode() as ISF_Node;
            processingPickNode(pickedNode);
        }

        /// <summary>
        /// Only the highlight-on call (flag true) is handled. The node is looked up by instance
        /// GUID and element id.
        /// </summary>
        private void currentXView_HilightedPart(string instanceGuid, int elementId, bool flag)
        {
            if (!flag)
            {
                return;
            }

            ISF_Node pickedNode = currentXView.SceneGetSFNodeFromID(instanceGuid, elementId);
            processingPickNode(pickedNode);
        }

        /// <summary>
        /// Finishes one step of the pick named by currentAction, and each branch first re-applies
        /// part picking. Every finished pick calls btnDefine.PerformClick, which sees the pick
        /// still pending and ends it through StopPicking. The first axis point only advances the
        /// state and keeps the pick open. A node that is not a part, or that has no triangles,
        /// leaves a plane pick pending.
        /// </summary>
        private void processingPickNode(ISF_Node pickedNode)
        {
            if (pickedNode == null)
            {
                return;
            }

            try
            {
                if (currentAction == Action.PickupFrom3D)
                {
                    currentXView.PickingType("None");
                    currentXView.PickingType("PARTS");
                    // In Selected Parts mode, the picked node is replaced by the node the viewer
                    // returns for the same permanent GUID with element id 0, and that node is the
                    // one matched in the tree.
                    if (explodedSettings.typeSelParts == SelectPartType.typeSelectParts)
                    {
                        string guid;
                        int id;
                        pickedNode.GetPermanentID(out guid, out id);
                        pickedNode = currentXView.SceneGetSFNodeFromID(guid, 0);
                    }
                    // SelectAccordingTreeNode adds the match to the selection. While currentAction
                    // is still PickupFrom3D, the selection handler leaves Apply alone, and
                    // StopPicking then sets it from the new count.
                    bool isFound = false;
                    SelectAccordingTreeNode(pickedNode, null, ref isFound);
                    btnDefine.PerformClick();
                }
                else if (currentAction == Action.CreateCustomPlane)
				{
					currentXView.PickingType("None");
					currentXView.PickingType("PARTS");
					if (pickedNode.NodeType != SF_NodeType.typePart)
					{
						return;
					}

					double[] points;
					uint[] point_inds;
					double[] normals;
					uint[] normal_inds;
					uint[] tri_inds;
					uint num;
					pickedNode.GetTriangles(out points, out point_inds, out normals, out normal_inds, out tri_inds, out num);
					if (num == 0)
					{
						return;
					}

                    // The plane is built from the first three vertices in the points array, taken
                    // in storage order rather than through point_inds. Its normal becomes the
                    // temporary frame's z axis, and the picked point becomes its origin.
                    Plane pickedPlane = new Plane(
                        new Vector3((float)points[0], (float)points[1], (float)points[2]),
                        new Vector3((float)points[3], (float)points[4], (float)points[5]),
                        new Vector3((float)points[6], (float)points[7], (float)points[8]));

					SF_Vector zOnPlane = new SF_VectorClass();
                    zOnPlane.x = pickedPlane.Normal.x;
                    zOnPlane.y = pickedPlane.Normal.y;
                    zOnPlane.z = pickedPlane.Normal.z;

					ReCreateTempReferenceFrame(currentXView.PickGetPoint(), zOnPlane);
					btnDefine.PerformClick();
				}
				else if (currentAction == Action.CreateCustomLinePoint1)
				{
					currentXView.PickingType("None");
					currentXView.PickingType("PARTS");
					// Stores the start of the axis; the pick stays open for the second point.
					pointForCustomLine = currentXView.PickGetPoint();
					currentAction = Action.CreateCustomLinePoint2;
				}
				else if (currentAction == Action.CreateCustomLinePoint2)
				{
					currentXView.PickingType("None");
					currentXView.PickingType("PARTS");

					SF_Point pointAlongLine = currentXView.PickGetPoint();

                    // The vector from the first point to the second becomes the z axis, unscaled,
                    // with the frame's origin at the first point. Picks at (0,0,0) and (0,0,5)
                    // give (0,0,5).
                    Vector3 lineOrigin = new Vector3(pointForCustomLine.x, pointForCustomLine.y, pointForCustomLine.z);
                    Vector3 pointAlong = new Vector3(pointAlongLine.x, pointAlongLine.y, pointAlongLine.z);
                    Vector3 lineDirection = pointAlong - lineOrigin;

                    SF_Vector zOnLine = new SF_VectorClass();
                    zOnLine.x = lineDirection.x;
                    zOnLine.y = lineDirection.y;
                    zOnLine.z = lineDirection.z;

					ReCreateTempReferenceFrame(pointForCustomLine, zOnLine);
					btnDefine.PerformClick();
				}
				else if (currentAction == Action.CreateCustomPoint)
				{
					currentXView.PickingType("None");
					currentXView.PickingType("PARTS");
					SF_Point pointOrigin = currentXView.PickGetPoint();
					// No z axis is given, so only the origin of the temporary frame is set.
					ReCreateTempReferenceFrame(pointOrigin, null);
					btnDefine.PerformClick();
				}
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Searches depth-first below the root for the tree node whose ItemInfo node has the same
        /// id, NodeType and Name as pickedPart; the root itself is never compared. isFound stops
        /// all remaining levels once a match is seen. If that node is already selected, the
        /// selection is left as it is. Otherwise a clone of the selection plus the node is
        /// assigned, so the tree raises its selection-change event. Every visited node's Tag must
        /// be an ItemInfo.
        /// </summary>
        private void SelectAccordingTreeNode(ISF_Node pickedPart, ThreeStateTreeNode parentTreeNode, ref bool isFound)
        {
            if (isFound)
            {
                return;
            }

            if (parentTreeNode == null)
            {
                if (assemblyTreeView.Nodes.Count == 0)
                {
                    return;
                }
                parentTreeNode = assemblyTreeView.Nodes[0] as ThreeStateTreeNode;
            }

            foreach (ThreeStateTreeNode treeNode in parentTreeNode.Nodes)
            {
                ItemInfo item = treeNode.Tag as ItemInfo;
                if (item.originalNode.id == pickedPart.id && item.originalNode.NodeType == pickedPart.NodeType && item.originalNode.Name == pickedPart.Name)
                {
                    isFound = true;
                    if (assemblyTreeView.SelectedNodes.Contains(treeNode))
                    {
                        break;
                    }

                    var selectedNodes = assemblyTreeView.SelectedNodes.Clone() as ArrayList;
                    selectedNodes.Add(treeNode);
                    assemblyTreeView.SelectedNodes = selectedNodes;
                    break;
                }

                if (treeNode.Nodes.Count > 0)
                {
                    SelectAccordingTreeNode(pickedPart, treeNode, ref isFound);
                }
            }


        }

        private void CreateReferenceFrame(SF_Point origin, SF_Vector zDirection)
        {

        }

        /// <summary>
        /// A change the user started from the combo box is already shown there, so it is skipped.
        /// Otherwise the list is rebuilt without reselecting, and the item with frameID is
        /// selected; if none matches, the list has no selection.
        /// </summary>
        private void currentXView_ActiveFrameChanged(int frameID, int oldFrameID)
        {
            if (currentAction == Action.ReferenceFrameActivate)
            {
                return;
            }

            XViewReferenceFrameId oldRefFrame = cbReferenceFrames.Items[cbReferenceFrames.SelectedIndex] as XViewReferenceFrameId;
            cbReferenceFramesReinitialize(false);

			foreach (XViewReferenceFrameId refFrame in cbReferenceFrames.Items)
        	{
        		if (refFrame.Id == frameID)
        		{
        			cbReferenceFrames.SelectedItem = refFrame;
        			break;
        		}
        	}
        }

        /// <summary>
        /// ReferenceFrameRemove lets the reset selection in the rebuild activate its frame in the
        /// viewer. The previous action is restored afterwards.
        /// </summary>
        private void currentXView_FrameRemovedFromScene(int objID)
        {
            Action oldAction = currentAction;
            currentAction = Action.ReferenceFrameRemove;
            cbReferenceFramesReinitialize();
            currentAction = oldAction;
        }

        /// <summary>
        /// If any frame is active, the list is rebuilt without reset and that frame is selected. If
        /// none is active, the rebuild reselects currRefFrameID's frame, and the id -1 matches no
        /// item. ReferenceFrameChanged keeps these selections from being pushed back to the viewer.
        /// </summary>
        private void currentXView_ReferenceFrameChanged(int objID)
        {
            Action oldAction = currentAction;
            currentAction = Action.ReferenceFrameChanged;

            bool resetSelect = true;
            int activeRefFrameId = -1;
            foreach (ISF_ReferenceFrame refFrame in currentXView.ReferenceFrames)
            {
                if (refFrame.Active)
                {
                    resetSelect = false;
                    activeRefFrameId = refFrame.id;
                    break;
                }
            }

            cbReferenceFramesReinitialize(resetSelect);
            foreach (XViewReferenceFrameId refFrame in cbReferenceFrames.Items)
            {
                if (refFrame.Id == activeRefFrameId)
                {
                    cbReferenceFrames.SelectedItem = refFrame;
                    break;
                }
            }
            currentAction = oldAction;
        }


        /// <summary>
        /// Loads the tree icons from embedded resources. The order assembly, item, surface,
        /// polyline, point set, fail fixes image indices 0 to 5.
        /// </summary>
        protected ImageList CreateTreeViewImageList()
        {
            ImageList imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.Images.Add(new System.Drawing.Icon(GetType(), "resource.tree.assembly.ico"));
            imageList.Images.Add(new System.Drawing.Icon(GetType(), "resource.tree.item.ico"));
            imageList.Images.Add(new System.Drawing.Icon(GetType(), "resource.tree.surface.ico"));
            imageList.Images.Add(new System.Drawing.Icon(GetType(), "resource.tree.polyline.ico"));
            imageList.Images.Add(new System.Drawing.Icon(GetType(), "resource.tree.pointset.ico"));
            imageList.Images.Add(new System.Drawing.Icon(GetType(), "resource.tree.fail.ico"));
            return imageList;
        }

        /// <summary>
        /// Cancels every check change that comes from the mouse or keyboard. Only code, which the
        /// tree reports as TreeViewAction.Unknown, can change check states.
        /// </summary>
        private void assemblyTreeView_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            if(e.Action != TreeViewAction.Unknown)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Refreshes the unit count for the current mode; while a 3D pick is pending, Apply is left
        /// as StartPicking set it. Every ancestor of a selected node is expanded so the selection
        /// is visible. A snapshot is pushed to the selection history unless the change came from
        /// the &lt; or &gt; buttons, which set ChangeSelection so that a replay adds no entries.
        /// The history buttons then follow the history.
        /// </summary>
        private void assemblyTreeView_SelectChanges(ArrayList selectedNode, ArrayList unselectedNodes)
        {
            switch (explodedSettings.typeSelParts)
            {
                case SelectPartType.typeAllParts:
                    edEntityCount.Text = partInstCount.ToString();
                     break;

                case SelectPartType.typeSelectParts:
                    edEntityCount.Text = recalculateUnistCount().ToString();
                    break;
            }
            if (currentAction != Action.PickupFrom3D)
            {
                btnApply.Enabled = (edEntityCount.Text == "0") ? false : true;
            }

            foreach (TreeNode item in assemblyTreeView.SelectedNodes)
            {
                TreeNode tmp;
                for (tmp = item.Parent;
                    tmp != null;
                    tmp = tmp.Parent)
                {
                    if (!tmp.IsExpanded)
                        tmp.Expand();
                }
            }

            if (currentAction != Action.ChangeSelection)
            {
                selUndoRedoProcessor.Push(assemblyTreeView.SelectedNodes.Clone() as ArrayList);
            }
            ChangeSelectUndoRedoButtonState();
        }

        /// <summary>
        /// Forces both selection-history buttons into one state, as All Parts mode needs.
        /// </summary>
        private void ChangeSelectUndoRedoButtonState(bool isEnabled)
        {
            btnEntityBack.Enabled = isEnabled;
            btnEntityForward.Enabled = isEnabled;
        }

        /// <summary>
        /// Enables each button only when the history has a step in that direction.
        /// </summary>
        private void ChangeSelectUndoRedoButtonState()
        {
            btnEntityBack.Enabled = selUndoRedoProcessor.canUndo();
            btnEntityForward.Enabled = selUndoRedoProcessor.canRedo();
        }

        /// <summary>
        /// Forces both explode history buttons into one state.
        /// </summary>
        private void ChangeExplodeUndoRedoButtonState(bool isEnabled)
        {
            btnUndoExplode.Enabled = isEnabled;
            btnRedoExplode.Enabled = isEnabled;
        }

        /// <summary>
        /// Enables &lt;&lt; and &gt;&gt; only when the explode history can step that way.
        /// </summary>
        private void ChangeExplodeUndoRedoButtonState()
        {
            btnUndoExplode.Enabled = explodeUndoRedoProcessor.canUndo();
            btnRedoExplode.Enabled = explodeUndoRedoProcessor.canRedo();
        }

        /// <summary>
        /// BeginUpdate and EndUpdate keep the tree from repainting during the walk.
        /// </summary>
        private void toolStripMenuExpand_Click(object sender, EventArgs e)
        {
            assemblyTreeView.BeginUpdate();
            CollapseExpandSurfaceNodes(null, true);
            assemblyTreeView.EndUpdate();
        }

        private void toolStripMenuCollapse_Click(object sender, EventArgs e)
        {
            assemblyTreeView.BeginUpdate();
            CollapseExpandSurfaceNodes(null, false);
            assemblyTreeView.EndUpdate();
        }

        /// <summary>
        /// Walks every node below the first root and expands or collapses each node that has
        /// surface children, once for each such child. A part with two surface children is expanded
        /// twice, with the same result as once. A null parent starts the walk at Nodes[0]; an empty
        /// tree does nothing.
        /// </summary>
        public void CollapseExpandSurfaceNodes(ThreeStateTreeNode parentTreeNode, bool needExpand)
        {
            if (parentTreeNode == null)
            {
                if (assemblyTreeView.Nodes.Count == 0)
                {
                    return;
                }
                parentTreeNode = assemblyTreeView.Nodes[0] as ThreeStateTreeNode;
            }

            foreach (ThreeStateTreeNode treeNode in parentTreeNode.Nodes)
            {
                var item = treeNode.Tag as ItemInfo;
                if (item.originalNode.NodeType == SF_NodeType.typeSurface)
                {
                    if (needExpand)
                    {
                        parentTreeNode.Expand();
                    }
                    else
                    {
                        parentTreeNode.Collapse();
                    }
                }
                CollapseExpandSurfaceNodes(treeNode, needExpand);
            }
        }

        /// <summary>
        /// Sets the unit count and the Apply state from the stored mode before the form is shown.
        /// Viewer events are subscribed only when a viewer is present.
        /// </summary>
        private void FormExplodedAssembly_Load(object sender, EventArgs e)
        {
            switch (explodedSettings.typeSelParts)
            {
                case SelectPartType.typeAllParts:
                    edEntityCount.Text = partInstCount.ToString();
                    break;

                case SelectPartType.typeSelectParts:
                    edEntityCount.Text = recalculateUnistCount().ToString();
                    break;
            }
            btnApply.Enabled = (edEntityCount.Text == "0") ? false : true;

            if (currentXView != null)
            {
                AdviceToXViewEvents();
            }
            else
            {
                MessageBox.Show("Unable to connect XView", "Critical Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// FromSettingsToUI runs first to put the settings into the controls. updateUI(2) then
        /// selects the third axis item, Z Axis, every time the form is shown. The tree is shown
        /// only in Selected Parts mode, and the width limits follow it.
        /// </summary>
        private void FormExplodedAssembly_Shown(object sender, EventArgs e)
        {
            FromSettingsToUI();

            updateUI(2);

            assemblyTreeView.Visible = explodedSettings.typeSelParts != SelectPartType.typeAllParts;
            ResizeControls();
        }

        /// <summary>
        /// Ends a pending pick, lets the viewer go and stores the window position for the next
        /// opening.
        /// </summary>
        private void FormExplodedAssembly_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopPicking();
            UnadviceToXViewEvents();
            SettingsProfileProcessor.StoreProfile(Bounds);
        }

        private void AdviceToXViewEvents()
        {
            currentXView.Pick += new PickEventHandler(currentXView_Pick);
            currentXView.HilightedPart += new HilightedPartEventHandler(currentXView_HilightedPart);
            currentXView.ActiveFrameChanged += new ActiveFrameChangedEventHandler(currentXView_ActiveFrameChanged);
            currentXView.FrameRemovedFromScene += new FrameRemovedFromSceneEventHandler(currentXView_FrameRemovedFromScene);
            currentXView.ReferenceFrameChanged += new ReferenceFrameChangedEventHandler(currentXView_ReferenceFrameChanged);
        }

        private void UnadviceToXViewEvents()
        {
            currentXView.Pick -= new PickEventHandler(currentXView_Pick);
            currentXView.HilightedPart -= new HilightedPartEventHandler(currentXView_HilightedPart);
            currentXView.ActiveFrameChanged -= new ActiveFrameChangedEventHandler(currentXView_ActiveFrameChanged);
            currentXView.FrameRemovedFromScene -= new FrameRemovedFromSceneEventHandler(currentXView_FrameRemovedFromScene);
            currentXView.ReferenceFrameChanged -= new ReferenceFrameChangedEventHandler(currentXView_ReferenceFrameChanged);
        }

        /// <summary>
        /// Raises CloseFormEvent after the form has closed; FormClosing has already unsubscribed
        /// the viewer events.
        /// </summary>
        private void FormExplodedAssembly_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            CloseFormEvent.GenerateEvent();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
        	explodeProcessing();
        }
        
        /// <summary>
        /// Also reached through Esc, since this button is the form's CancelButton.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Turns the selected reference frame into the geometry the explode type needs. The axis
        /// vectors are shifted by the origin into points: origin (10,0,0) with x axis (1,0,0) gives
        /// (11,0,0). The linear plane passes through the origin and the tips of the two axes not
        /// chosen. The radial line runs from the origin to the chosen axis tip, and the sphere uses
        /// the origin alone. With no axis chosen, nothing happens. A non-null result goes onto the
        /// undo history, and any temporary frame is removed.
        /// </summary>
        private void explodeProcessing()
        {
            FromUIToSettings();

            XViewReferenceFrameId refFrameId = cbReferenceFrames.SelectedItem as XViewReferenceFrameId;
            SF_ReferenceFrame refFrame = currentXView.ReferenceFrames.GetFromID(refFrameId.Id);

            SF_Point origin = refFrame.GetOrigin(null);

            var xDirection = refFrame.GetXAxis(null);
            xDirection.x += origin.x;
            xDirection.y += origin.y;
            xDirection.z += origin.z;

            var yDirection = refFrame.GetYAxis(null);
            yDirection.x += origin.x;
            yDirection.y += origin.y;
            yDirection.z += origin.z;

            var zDirection = refFrame.GetZAxis(null);
            zDirection.x += origin.x;
            zDirection.y += origin.y;
            zDirection.z += origin.z;

            switch (explodedSettings.typeExploded)
            {
                case ExplodedType.typeLinear:

                    Plane plane;
                    switch (cbDirection.SelectedIndex)
                    {
                        case 0:
                            plane = new Plane(
                                new Vector3(origin.x, origin.y, origin.z),
                                new Vector3(yDirection.x, yDirection.y, yDirection.z),
                                new Vector3(zDirection.x, zDirection.y, zDirection.z));
                            break;
                        case 1:
                            plane = new Plane(
                                new Vector3(xDirection.x, xDirection.y, xDirection.z),
                                new Vector3(origin.x, origin.y, origin.z),
                                 new Vector3(zDirection.x, zDirection.y, zDirection.z));
                            break;
                        case 2:
                            plane = new Plane(
                                new Vector3(xDirection.x, xDirection.y, xDirection.z),
                                new Vector3(yDirection.x, yDirection.y, yDirection.z),
                                new Vector3(origin.x, origin.y, origin.z));
                            break;
                        default:
                        return;
                    }

                    ExplodeArray array = provideExplode(plane, ExplodedType.typeLinear);
                    if (array != null)
                    {
                        explodeUndoRedoProcessor.Push(array);
                        ChangeExplodeUndoRedoButtonState();
                        if (tempRefFrame != null)
                        {
                            currentXView.ReferenceFrames.RemoveByID(tempRefFrame.id);
                        }
                    }
                    break;
                case ExplodedType.typeRadial:

                    Line line;
                    switch (cbDirection.SelectedIndex)
                    {
                        case 0:
                            line = new Line(
                                new Vector3(origin.x, origin.y, origin.z),
                                new Vector3(xDirection.x, xDirection.y, xDirection.z));
                            break;
                        case 1:
                            line = new Line(
                                new Vector3(origin.x, origin.y, origin.z),
                                new Vector3(yDirection.x, yDirection.y, yDirection.z));
                            break;
                        case 2:
                            line = new Line(
                                new Vector3(origin.x, origin.y, origin.z),
                                new Vector3(zDirection.x, zDirection.y, zDirection.z));
                            break;
                        default:
                            return;
                    }

                    ExplodeArray arrayRadial = provideExplode(line, ExplodedType.typeRadial);
                    if (arrayRadial != null)
                    {
                        explodeUndoRedoProcessor.Push(arrayRadial);
                        ChangeExplodeUndoRedoButtonState();
                        if (tempRefFrame != null)
                        {
                            currentXView.ReferenceFrames.RemoveByID(tempRefFrame.id);
                        }
                    }
                    break;

                case ExplodedType.typeSphere:

                    Vector3 sphereOrigin = new Vector3(origin.x, origin.y, origin.z);

                    ExplodeArray arraySphere = provideExplode(sphereOrigin, ExplodedType.typeSphere);
                    if (arraySphere != null)
                    {
                        explodeUndoRedoProcessor.Push(arraySphere);
                        ChangeExplodeUndoRedoButtonState();
                        if (tempRefFrame != null)
                        {
                            currentXView.ReferenceFrames.RemoveByID(tempRefFrame.id);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Builds units from the tree, as recalculateUnistCount does, and gives each unit the
        /// centre of the bounding box of its part vertices. That centre is measured against the
        /// origin object: the plane's GetDistance for linear, the distance to its projection on the
        /// line for radial, and the distance to the point for spherical. The units are then sorted,
        /// counted into layers and moved. Returns null, with nothing moved, when no unit holds a
        /// part or when every unit lies at the origin.
        /// </summary>
        private ExplodeArray provideExplode(object originObject, ExplodedType typeExploded)
        {
            ArrayList undoCellsArray = new ArrayList();

            ArrayList unitArray = new ArrayList();
            if (assemblyTreeView.SelectedNodes.Contains(assemblyTreeView.Nodes[0]))
            {
                ArrayList nodes = new ArrayList();
                nodes.Add(assemblyTreeView.Nodes[0]);
                ExplodeUnit unit = new ExplodeUnit(nodes);
                unitArray.Add(unit);
                ReqursiveParseAllTree_PrepareUnitList(assemblyTreeView.Nodes[0], unitArray, unit, explodedSettings.typeSelParts == SelectPartType.typeAllParts);
            }
            else
            {
                ReqursiveParseAllTree_PrepareUnitList(assemblyTreeView.Nodes[0], unitArray, null, explodedSettings.typeSelParts == SelectPartType.typeAllParts);
            }

            RemoveEmptyCells(unitArray);

            if (unitArray.Count == 0)
            {
                return null;
            }

            var allAsseblyBBox = new BoundingBox();

            for (int i = 0; i < unitArray.Count; i++)
            {
                ExplodeUnit unit = unitArray[i] as ExplodeUnit;
                var unitBBox = new BoundingBox();

                foreach (TreeNode cell in unit.unitArray)
                {
                    ItemInfo item = cell.Tag as ItemInfo;
                    if (item.originalNode.NodeType == SF_NodeType.typePart)
                    {
                        double[] points;
                        uint[] point_inds;
                        double[] normals;
                        uint[] normal_inds;
                        uint[] tri_inds;
                        uint num = 0;
                        // Parts that report no triangles add nothing to either bounding box.
                        item.originalNode.GetTriangles(out points, out point_inds, out normals, out normal_inds, out tri_inds, out num);
                        if (num == 0)
                        {
                            continue;
                        }

                        // points holds x, y, z triples, so each step of 3 is one vertex.
                        for (int k = 0; k < points.Length; k += 3)
                        {
                            var currPoint = new Vector3((float)points[k], (float)points[k + 1], (float)points[k + 2]);
                            unitBBox.Merge(currPoint);
                            allAsseblyBBox.Merge(currPoint);
                        }
                    }
                }
                switch (typeExploded)
                {
                    case ExplodedType.typeLinear:
                        unit.centroid = new Centroid(unitBBox.Center, ((Plane)originObject).GetDistance(unitBBox.Center));
                        break;
                    case ExplodedType.typeRadial:
                        var projPoint = ProjectCentroidPointOnLine(((Line)originObject).linePoint1, ((Line)originObject).linePoint2, unitBBox.Center);
                        unit.centroid = new Centroid(unitBBox.Center, (float)Math.Sqrt(unitBBox.Center.SquaredDistance(projPoint)));
                        break;
                    case ExplodedType.typeSphere:
                        unit.centroid = new Centroid(unitBBox.Center, (float)Math.Sqrt(unitBBox.Center.SquaredDistance((Vector3)originObject)));
                        break;
                }
            }

            unitArray.Sort(new UnitSorterClass());

            double allAssembyDiagonal = allAsseblyBBox.Size.Length;
            // eps, 2% of the whole selection's bounding-box diagonal, is the tolerance both for
            // lying at the origin and for starting a new layer. A diagonal of 500 gives 10.
            double eps = allAssembyDiagonal * 0.02;

            // This first pass only counts the distinct layers into layerCount, which the
            // equal-space formulas below need before any unit moves. Its skip and grouping rules
            // must stay identical to the second loop, or the layer numbers and the divisor
            // disagree.
            int layerCount = 0;
            int negativeLayerCount = 0;
            double oldDiff = double.MinValue;
            bool isMainComponentFound = false;

            for (int i = 0; i < unitArray.Count; i++)
            {
                ExplodeUnit unit = unitArray[i] as ExplodeUnit;

                double dist = (unitArray[i] as ExplodeUnit).centroid.distanceToOrigin;
                // For the distance multiplier, and for radial or spherical modes, units within eps
                // of the origin form one main layer that is counted once and never moved. A linear
                // equal-space or fixed-distance explode treats them like any other unit.
                if (dist > -eps && dist < eps)
                {
                    if (explodedSettings.optionsExploded == ExplodedOptions.optionDistanceMultiplayer ||
                        (explodedSettings.optionsExploded == ExplodedOptions.optionEqualSpace && typeExploded != ExplodedType.typeLinear) ||
                        (explodedSettings.optionsExploded == ExplodedOptions.optionFixedDistance && typeExploded != ExplodedType.typeLinear))
                    {
                        if (!isMainComponentFound)
                        {
                            ++layerCount;
                            oldDiff = 0;
                            isMainComponentFound = true;
                        }
                        continue;
                    }
                }

                // A new layer opens when a distance exceeds the last opening distance by more than
                // eps. With eps 10 and distances 0, 25, 30, 50: 0 is the main layer with oldDiff
                // 0, 25 opens layer 2, 30 stays in it because it is not above 35, and 50 opens
                // layer 3. layerCount is 3.
                if (dist > (oldDiff + eps) || i == 0)
                {
                    ++layerCount;
                    oldDiff = dist;
                    if (unit.centroid.distanceToOrigin < 0)
                    {
                        // Layers that open at a negative distance are tallied in negativeLayerCount.
                        ++negativeLayerCount;
                    }
                }
            }

            // Only the main layer exists, so there is nothing to move; drawing has not been
            // suspended yet.
            if (isMainComponentFound && layerCount == 1)
            {
                MsgBoxCentered msgBox = new MsgBoxCentered();
                string msg = "All selected components lie on the transformation origin.\r\nNothing has been moved.";
                string title = "Exploded Assembly Plug-in";
                msgBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }

            // Drawing stays suspended until every part has moved. The frame is looked up again
            // only to store its origin and z axis in the undo entry.
            currentXView.SuspendDrawing = true;
            XViewReferenceFrameId refFrameId = cbReferenceFrames.SelectedItem as XViewReferenceFrameId;
            SF_ReferenceFrame refFrame = currentXView.ReferenceFrames.GetFromID(refFrameId.Id);

            // The viewer's unit, used when the fixed distance is converted.
            SFUnitsType globalUnits = (SFUnitsType)currentXView.GetUnit();

            // layerNumber is the 1-based layer of the current unit. It advances exactly as
            // layerCount did in the first pass.
            double layerNumber = 0;
            oldDiff = double.MinValue;
            isMainComponentFound = false;
            for (int i = 0; i < unitArray.Count; i++)
            {
                ExplodeUnit unit = unitArray[i] as ExplodeUnit;
                var currententCentroid = (unitArray[i] as ExplodeUnit).centroid;
                double dist = currententCentroid.distanceToOrigin;
                if (dist > -eps && dist < eps)
                {
                    if (explodedSettings.optionsExploded == ExplodedOptions.optionDistanceMultiplayer ||
                        (explodedSettings.optionsExploded == ExplodedOptions.optionEqualSpace && typeExploded != ExplodedType.typeLinear) ||
                        (explodedSettings.optionsExploded == ExplodedOptions.optionFixedDistance && typeExploded != ExplodedType.typeLinear))
                    {
                        if (!isMainComponentFound)
                        {
                            ++layerNumber;
                            oldDiff = 0;
                            isMainComponentFound = true;
                        }
                        continue;
                    }
                }

                if (dist > (oldDiff + eps) || i == 0)
                {
                    oldDiff = dist;
                    ++layerNumber;
                }

                double distFromCenter = 0;
                switch (explodedSettings.optionsExploded)
                {
                    // The unit moves by mult times its own distance, so it ends at (1 + mult)
                    // times that distance. With mult 2, a unit at 30 moves 60 and ends at 90.
                    case ExplodedOptions.optionDistanceMultiplayer:
                        {
                            double mult = (double)explodedSettings.multiplierDistance;
                            distFromCenter = mult * currententCentroid.distanceToOrigin;
                        }
                        break;

                    case ExplodedOptions.optionEqualSpace:
                        {
                            switch (typeExploded)
                            {
                                // Layers are spread evenly between the first and last units'
                                // distances, and the result is scaled by (mult + 1). With first
                                // 10, last 40 and four layers, step is 10. With mult 1, a layer-3
                                // unit at 28 targets 2 * 10 + 10 * 2 * 2 = 60 and moves 32. With a
                                // single layer, gapCount is 1.
                                case ExplodedType.typeLinear:
                                {
                                    double mult = (double)explodedSettings.multiplierEqualSpace;
                                    double layerIndex = layerNumber - 1.0;
                                    double gapCount = layerCount > 1 ? layerCount-1 : 1.0;
                                    double firstDistance = ((ExplodeUnit)(unitArray[0])).centroid.distanceToOrigin;
                                    double currentDistance = currententCentroid.distanceToOrigin;
                                    double lastDistance = ((ExplodeUnit)(unitArray[unitArray.Count - 1])).centroid.distanceToOrigin;

                                    double step = (lastDistance - firstDistance) / gapCount;

                                    double target = (mult + 1.0) * firstDistance + step * (mult + 1.0) * layerIndex;

                                    distFromCenter = target - currentDistance;
                                }
                                    break;

                                // Layers are spaced evenly from the axis out to the last unit's
                                // distance and scaled by (mult + 1); layer 1 has index 0 and
                                // target 0. With last 60 and four layers, step is 20. With mult 0,
                                // a layer-3 unit at 50 targets 40 and moves -10.
                                case ExplodedType.typeRadial:
                                {
                                    double mult = (double)explodedSettings.multiplierEqualSpace;
                                    double layerIndex = layerNumber - 1.0;
                                    double gapCount = layerCount > 1 ? layerCount-1 : 1.0;
                                    double currentDistance = currententCentroid.distanceToOrigin;
                                    double lastDistance = ((ExplodeUnit)(unitArray[unitArray.Count - 1])).centroid.distanceToOrigin;

                                    double step = lastDistance / gapCount;

                                    double target = step * (mult + 1.0) * layerIndex;

                                    distFromCenter = target - currentDistance;
                                }
                                    break;
                                // Uses the same spacing as the radial case, measured from the
                                // origin point instead of the axis.
                                case ExplodedType.typeSphere:
                                {
                                    double mult = (double)explodedSettings.multiplierEqualSpace;
                                    double layerIndex = layerNumber - 1.0;
                                    double gapCount = layerCount > 1 ? layerCount-1 : 1.0;
                                    double currentDistance = currententCentroid.distanceToOrigin;
                                    double lastDistance = ((ExplodeUnit)(unitArray[unitArray.Count - 1])).centroid.distanceToOrigin;

                                    double step = lastDistance / gapCount;

                                    double target = step * (mult + 1.0) * layerIndex;

                                    distFromCenter = target - currentDistance;
                                }
                                    break;
                            }
                        }
                        break;

                    case ExplodedOptions.optionFixedDistance:
                        {
                            // Fixed distance puts layer n at first + d*(n-1), where d is the fixed
                            // distance after ConvertSFUnits. mult stays 0, so the (mult + 1.0)
                            // factors are 1. With first 10 and d 5, a layer-3 unit at 25 targets 20
                            // and moves -5.
                            double mult = 0;
                            double layerIndex = layerNumber - 1.0;
                            double firstDistance = ((ExplodeUnit)(unitArray[0])).centroid.distanceToOrigin;
                            double currentDistance = currententCentroid.distanceToOrigin;

                            double fixedDistance = (double)explodedSettings.fixedDistance;

                            double step = ConvertSFUnits.Convert(globalUnits, SFUnitsType.typeMILLIMETERS, fixedDistance);

                            double target = (mult + 1.0) * firstDistance + step * (mult + 1.0) * layerIndex;

                            distFromCenter = target - currentDistance;
                        }
                        break;
                }

                // Turns the signed distance into a vector. For linear it runs along the plane's
                // normal. For radial it runs from the unit's projection on the axis to its
                // centroid, and for spherical from the origin to the centroid; these two are
                // normalized first.
                Vector3 moveVector = new Vector3(0f,0f,0f);
                switch (typeExploded)
                {
                    case ExplodedType.typeLinear:
                        moveVector = distFromCenter * ((Plane)originObject).Normal;
                        break;

                    case ExplodedType.typeRadial:
                        var projPoint = ProjectCentroidPointOnLine(((Line)originObject).linePoint1, ((Line)originObject).linePoint2, unit.centroid.centroidPoint);
                        moveVector = (unit.centroid.centroidPoint - projPoint).ToNormalized();
                        moveVector *= distFromCenter;
                        break;

                    case ExplodedType.typeSphere:
                        moveVector = (unit.centroid.centroidPoint - (Vector3)originObject).ToNormalized();
                        moveVector *= distFromCenter;
                        break;
                }

                // Every part in the unit moves by the same vector, so the unit keeps its shape.
                // Each move is recorded for undo; non-part nodes are neither moved nor recorded.
                foreach (TreeNode cell in unit.unitArray)
                {
                    ItemInfo item = cell.Tag as ItemInfo;
                    if (item.originalNode.NodeType == SF_NodeType.typePart)
                    {
                        item.originalNode.RelTranslate(moveVector.x, moveVector.y, moveVector.z, null);
                        item.originalNode.CommitTransformation();
                        undoCellsArray.Add(new UndoUnit(item.originalNode, moveVector));
                    }
                }
            }

            currentXView.SuspendDrawing = false;
            currentXView.Refresh();


            // The undo entry stores the moves with the origin and z axis of the frame used. The
            // undo and redo handlers use these to rebuild a temporary frame there.
            ExplodeArray undoUnits = new ExplodeArray();

            undoUnits.cells = undoCellsArray;
            undoUnits.origin = refFrame.GetOrigin(null);
            undoUnits.zDirection = refFrame.GetZAxis(null);

            return undoUnits;
        }

        /// <summary>
        /// Removes units that contain no part node. After RemoveAt the index is decremented, so the
        /// unit that slid into that slot is checked too. With units A, B, C where A is empty, B
        /// moves to index 0 and is tested next.
        /// </summary>
        private void RemoveEmptyCells(ArrayList unitArray)
        {
            for (int i = 0; i < unitArray.Count; i++)
            {
                bool currUnitIsEmpty = true;

                ExplodeUnit unit = unitArray[i] as ExplodeUnit;

                for (int j = 0; j < unit.unitArray.Count; j++)
                {
                    TreeNode cell = unit.unitArray[j] as TreeNode;
                    ItemInfo item = cell.Tag as ItemInfo;
                    if (item.originalNode.NodeType == SF_NodeType.typePart)
                    {
                        currUnitIsEmpty = false;
                        break;
                    }
                }

                if (currUnitIsEmpty)
                {
                    unitArray.RemoveAt(i--);
                }
            }
        }

        // This function searches in Assembly Tree and fill ExplodedUnit's arrayList
        private void ReqursiveParseAllTree_PrepareUnitList(TreeNode parentNode, ArrayList unitList, ExplodeUnit currentUnit, bool ignoreSelection)
        {
            // Each selected node, or every node when ignoreSelection is true, starts a new unit.
            // Unselected nodes join the enclosing unit if there is one and are otherwise left out.
            // The recursion passes the new or current unit down. So for A selected, its child B
            // unselected, and B's child C selected with a child D, the units are [A, B] and [C,
            // D].
            for (ThreeStateTreeNode treeNode = parentNode.FirstNode as ThreeStateTreeNode;
                treeNode != null;
                treeNode = treeNode.NextNode as ThreeStateTreeNode)
            {
                if (ignoreSelection || assemblyTreeView.SelectedNodes.Contains(treeNode))
                {
                    ArrayList nodes = new ArrayList();
                    nodes.Add(treeNode);
                    ExplodeUnit unit = new ExplodeUnit(nodes);
                    unitList.Add(unit);

                    ReqursiveParseAllTree_PrepareUnitList(treeNode, unitList, unit, ignoreSelection);
                }
                else
                {
                    if (currentUnit != null && currentUnit.unitArray.Count > 0)
                    {
                        currentUnit.unitArray.Add(treeNode);
                    }

                    ReqursiveParseAllTree_PrepareUnitList(treeNode, unitList, currentUnit, ignoreSelection);
                }
            }
        }

        /// <summary>
        /// Returns linePoint1 plus the component of p - linePoint1 along the unit axis. For the
        /// line from (0,0,0) to (0,0,10) and p (3,4,5), it gives (0,0,5), which lies 5 from p.
        /// </summary>
        private Vector3 ProjectCentroidPointOnLine(Vector3 linePoint1, Vector3 linePoint2, Vector3 p)
        {
            Vector3 axis, v2p, proj;
            Vector3 v2 = linePoint2 - linePoint1;
            axis = v2.ToNormalized();
            v2p = p - linePoint1;
            proj = v2p.Dot(axis) * axis;
            proj = proj.Offset(linePoint1.x, linePoint1.y, linePoint1.z);
            return proj;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// The viewer whose parts and reference frames this form changes.
        /// </summary>
        private XView currentXView;
        /// <summary>
        /// The form reads and writes these settings' fields through FromSettingsToUI,
        /// FromUIToSettings and the change handlers.
        /// </summary>
        public ExplodedSettings explodedSettings;
        private ToolTip tooltipDefineDirection;
        private ToolTip tooltipPickupFrom3D;
        private ToolTip tooltipMultiplayer;

        private System.Windows.Forms.Timer xViewPickingTimer;
        private ArrayList explodedNodes = new ArrayList();
        /// <summary>
        /// A single state shared by the pick handlers, the reference-frame handlers and the
        /// selection replay; several handlers act only in particular states.
        /// </summary>
        private Action currentAction = Action.None;
        /// <summary>
        /// The first point of the radial axis pick, kept until the second point arrives.
        /// </summary>
        private SF_Point pointForCustomLine;

        /// <summary>
        /// Widths and height measured in the constructor for ResizeControls.
        /// </summary>
        private int normXSize;
        private int fullXSize;
        private int normYSize;
		/// <summary>
		/// The Define button's caption before a pick, which StopPicking restores.
		/// </summary>
		private String btnDefineOldText;

        private int currRefFrameID = -1;
        /// <summary>
        /// The one temporary frame made for a defined direction, axis or origin, or null.
        /// Rebuilding the combo box clears it when the viewer no longer has that frame.
        /// </summary>
        private SF_ReferenceFrame tempRefFrame = null;

        /// <summary>
        /// While false, the change handlers only update the display and do not store into the
        /// settings.
        /// </summary>
        private bool enableProcessChangeEvents = true;
		#endregion

    }
    #pragma warning restore 104
}
