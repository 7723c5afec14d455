/*
 * A Windows Forms dialog for measuring a cross-section. The constructor writes the given view's
 * cross-section to an XML file in the temp folder and loads it through XSecPlusManager. It then
 * lists each part with its area and draws every part on a canvas. Checking rows totals their area
 * and length, and the unit list re-formats every figure. Row index idx in the list view and
 * position idx in PartDatas always name the same part, and every loop walks both in step. Any
 * check, selection or zoom change repaints the canvas, and each paint recomputes the extents
 * first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pellenix.XView3D;

namespace SFproXSectionPlus
{
    public class XSectionPlusDlg : Form
    {

        /// <summary>
        /// The value is shown with two decimals, then the unit name, and areas add a squared sign;
        /// with this custom format a value below one has no leading zero, so 0.5 shows as ".50".
        /// </summary>
        const string s_areaDisplay = "{0:.00} {1}²";
        const string s_lenghDisplay = "{0:.00} {1}";

        /// <summary>
        /// Stays true until the first paint completes; only that paint fills the Polylines column.
        /// </summary>
        bool m_firstDraw = true;

        PictureBox m_xsecCanvas;
        Panel panel1;

        XView m_currentXV;

        XSecPlusManager m_xsectionManager;

        System.Drawing.Imaging.Metafile m_xSectionImage;

        /// <summary>
        /// Drawing extents in model coordinates. They start inverted so the first comparison
        /// replaces them, and computeZoomFactor resets them before each paint.
        /// </summary>
        protected double m_minX = double.MaxValue;
        protected double m_maxX = double.MinValue;
        protected double m_minY = double.MaxValue;
        protected double m_maxY = double.MinValue;

      
        public XSectionPlusDlg(XView xv)
            : base()
        {
            // Build form
            this.InitializeComponent();

            this.m_currentXV = xv;

            
            // Get Xmlfile from view
            string tempPath = System.IO.Path.GetTempPath() + "xsectionplus.xml";
            // The view is cast to IXView to write its cross-section data to a fixed file in the
            // temp folder; the manager reads that same path next.
            IXView fio = (IXView)xv;
            fio.SceneSaveXSectionXML(tempPath);

            // Create manager
            m_xsectionManager = new XSecPlusManager(tempPath);

            // On a load error, only the message is shown and the list stays empty, so the paint
            // handler returns early and m_unit keeps its default of MILLIMETERS.
            if (m_xsectionManager.hasError)
            {
                this.m_resultOutTxt.Text = m_xsectionManager.LastError;
                return;
            }

            // Summary
            this.m_resultOutTxt.Text = string.Format("Found cross section data from {0} parts", m_xsectionManager.Count);

            // Build listview with part names
            m_unit = UnitMeasurement.MILLIMETERS;

            // convert
            double unitScaleFactor = XSecPlusManager.AreaUnitMultiplier(m_unit);
            // One row per part, in PartDatas order. The area is divided by the multiplier twice
            // because it is squared: with a multiplier of 10, an area of 500 shows as 5.00. The
            // third cell is the part's Count, and the fourth is left empty until the first paint.
            foreach (XSecPartData partInfo in m_xsectionManager.PartDatas)
            {
                string area = string.Format(s_areaDisplay, partInfo.area() / unitScaleFactor / unitScaleFactor, m_unit.ToString().ToLower());
                m_partList.Items.Add(new ListViewItem(new string[]{ partInfo.Name, area, partInfo.Count.ToString(), string.Empty  }));
            }

            // Moving the index from -1 to 0 fires SelectedIndexChanged, which formats every area
            // cell again and writes N/A for negative areas; the loop above does not do that check.
            m_unitSelector.SelectedIndex = 0;

        }

        // Store total area of selected parts.
        double m_area = -1.0;
        /// <summary>
        /// -1 means no totals have been computed yet; the unit handler leaves the total labels
        /// alone while these are negative.
        /// </summary>
        double m_length = -1.0;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
                    
            }
            base.Dispose( disposing );
        }


		/// <summary>
		/// Builds and wires the controls. The unit combo's items must stay in UnitMeasurement
		/// order, because its handler casts SelectedIndex straight to the enum.
		/// </summary>
		private void InitializeComponent() {
            this.m_xsecCanvas = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_unitSelector = new System.Windows.Forms.ComboBox();
            this.m_autoZoom = new System.Windows.Forms.CheckBox();
            this.m_resultOutTxt = new System.Windows.Forms.Label();
            this.m_partList = new System.Windows.Forms.ListView();
            this.PartNameClmn = new System.Windows.Forms.ColumnHeader();
            this.PartSurfaceClmn = new System.Windows.Forms.ColumnHeader();
            this.segmentsClmn = new System.Windows.Forms.ColumnHeader();
            this.plylinesClmn = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_lengthText = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_areaTxt = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_xsecCanvas)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_xsecCanvas
            // 
            this.m_xsecCanvas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_xsecCanvas.BackColor = System.Drawing.Color.White;
            this.m_xsecCanvas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_xsecCanvas.Location = new System.Drawing.Point(271, 7);
            this.m_xsecCanvas.Name = "m_xsecCanvas";
            this.m_xsecCanvas.Size = new System.Drawing.Size(391, 276);
            this.m_xsecCanvas.TabIndex = 0;
            this.m_xsecCanvas.TabStop = false;
            this.m_xsecCanvas.Paint += new System.Windows.Forms.PaintEventHandler(this.m_xsecCanvas_Paint);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_unitSelector);
            this.panel1.Controls.Add(this.m_autoZoom);
            this.panel1.Controls.Add(this.m_resultOutTxt);
            this.panel1.Controls.Add(this.m_partList);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(265, 388);
            this.panel1.TabIndex = 1;
            // 
            // m_unitSelector
            // 
            this.m_unitSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_unitSelector.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_unitSelector.FormattingEnabled = true;
            this.m_unitSelector.IntegralHeight = false;
            this.m_unitSelector.Items.AddRange(new object[] {
            "Millimeters",
            "Inches",
            "Microns",
            "Centimeters",
            "Meters",
            "Kilometers",
            "Microinches",
            "Mils",
            "Feet",
            "Miles"});
            this.m_unitSelector.Location = new System.Drawing.Point(150, 350);
            this.m_unitSelector.Name = "m_unitSelector";
            this.m_unitSelector.Size = new System.Drawing.Size(108, 23);
            this.m_unitSelector.TabIndex = 2;
            this.m_unitSelector.SelectedIndexChanged += new System.EventHandler(this.m_unitSelector_SelectedIndexChanged);
            // 
            // m_autoZoom
            // 
            this.m_autoZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_autoZoom.AutoSize = true;
            this.m_autoZoom.Location = new System.Drawing.Point(12, 356);
            this.m_autoZoom.Name = "m_autoZoom";
            this.m_autoZoom.Size = new System.Drawing.Size(78, 17);
            this.m_autoZoom.TabIndex = 4;
            this.m_autoZoom.Text = "Auto Zoom";
            this.m_autoZoom.UseVisualStyleBackColor = true;
            this.m_autoZoom.CheckedChanged += new System.EventHandler(this.m_autoZoom_CheckedChanged);
            // 
            // m_resultOutTxt
            // 
            this.m_resultOutTxt.BackColor = System.Drawing.SystemColors.Info;
            this.m_resultOutTxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_resultOutTxt.Location = new System.Drawing.Point(9, 7);
            this.m_resultOutTxt.Name = "m_resultOutTxt";
            this.m_resultOutTxt.Size = new System.Drawing.Size(249, 52);
            this.m_resultOutTxt.TabIndex = 2;
            this.m_resultOutTxt.Text = "Messages...";
            this.m_resultOutTxt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_partList
            // 
            this.m_partList.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.m_partList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.m_partList.CheckBoxes = true;
            this.m_partList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.PartNameClmn,
            this.PartSurfaceClmn,
            this.segmentsClmn,
            this.plylinesClmn});
            this.m_partList.GridLines = true;
            this.m_partList.Location = new System.Drawing.Point(9, 65);
            this.m_partList.Name = "m_partList";
            this.m_partList.Size = new System.Drawing.Size(249, 282);
            this.m_partList.TabIndex = 0;
            this.m_partList.UseCompatibleStateImageBehavior = false;
            this.m_partList.View = System.Windows.Forms.View.Details;
            this.m_partList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_partList_MouseDoubleClick);
            this.m_partList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_partList_ItemCheck);
            this.m_partList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.m_partList_ItemSelectionChanged);
            // 
            // PartNameClmn
            // 
            this.PartNameClmn.Text = "Part Name";
            this.PartNameClmn.Width = 100;
            // 
            // PartSurfaceClmn
            // 
            this.PartSurfaceClmn.Text = "Area";
            this.PartSurfaceClmn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.PartSurfaceClmn.Width = 100;
            // 
            // segmentsClmn
            // 
            this.segmentsClmn.Text = "Segments";
            this.segmentsClmn.Width = 66;
            // 
            // plylinesClmn
            // 
            this.plylinesClmn.Text = "Polylines";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.m_lengthText);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.m_areaTxt);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(271, 289);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(389, 86);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Totals for selected parts";
            // 
            // m_lengthText
            // 
            this.m_lengthText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lengthText.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_lengthText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_lengthText.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_lengthText.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lengthText.Location = new System.Drawing.Point(65, 23);
            this.m_lengthText.Name = "m_lengthText";
            this.m_lengthText.Size = new System.Drawing.Size(318, 21);
            this.m_lengthText.TabIndex = 3;
            this.m_lengthText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Length:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_areaTxt
            // 
            this.m_areaTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_areaTxt.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_areaTxt.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_areaTxt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_areaTxt.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_areaTxt.Location = new System.Drawing.Point(65, 55);
            this.m_areaTxt.Name = "m_areaTxt";
            this.m_areaTxt.Size = new System.Drawing.Size(318, 21);
            this.m_areaTxt.TabIndex = 1;
            this.m_areaTxt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(20, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Area:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // XSectionPlusDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(667, 388);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_xsecCanvas);
            this.Name = "XSectionPlusDlg";
            this.Text = "SpinFire XSection Plus";
            ((System.ComponentModel.ISupportInitialize)(this.m_xsecCanvas)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
        
        

        /// <summary>
        /// Nothing is drawn until both the list and the manager hold parts.
        /// </summary>
        private void m_xsecCanvas_Paint(object sender, PaintEventArgs e)
        {
            if (m_partList.Items.Count <= 0 || m_xsectionManager.PartDatas.Count <= 0) return;

            computeZoomFactor();

            System.Drawing.Graphics g = e.Graphics;

            // Compute scale needed to fit center of the items list.
            float zoomFactor = (float) Math.Min(m_xsecCanvas.Width / (m_maxX - m_minX), m_xsecCanvas.Height / (m_maxY - m_minY)) * 0.8f;

            // The negated midpoint of the extents; with the transforms below, model point p lands
            // at (p + t) * zoom + canvas centre, so the middle of the extents sits in the middle
            // of the canvas.
            float tx = -(float)(m_maxX + m_minX) / 2.0f;
            float ty = -(float)(m_maxY + m_minY) / 2.0f;

            g.TranslateTransform(m_xsecCanvas.Width * 0.5f, m_xsecCanvas.Height * 0.5f);
            g.ScaleTransform(zoomFactor, zoomFactor);
            g.TranslateTransform(tx, ty);
            // Clear fills the whole surface whatever the transform, so its place after the
            // transforms does not matter.
            g.Clear(System.Drawing.Color.White);

            // Create pens to use
            System.Drawing.Pen penGray = new System.Drawing.Pen(System.Drawing.Color.LightGray, 1.0f / zoomFactor);
            // Widths are divided by the zoom so that, after ScaleTransform, the strokes stay about
            // 1 or 2 pixels on screen.
            System.Drawing.Pen penRed = new System.Drawing.Pen(System.Drawing.Color.Red, 2.0f / zoomFactor);
            System.Drawing.Pen penBlue = new System.Drawing.Pen(System.Drawing.Color.Blue, 1.0f / zoomFactor);
            System.Drawing.Pen penPlum = new System.Drawing.Pen(System.Drawing.Color.Plum, 2.0f / zoomFactor);

            // Background brush
            System.Drawing.Color transWhite = System.Drawing.Color.FromArgb(200, System.Drawing.Color.White);
                                

            System.Drawing.Drawing2D.HatchBrush hatchGrayBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal, System.Drawing.Color.Gray, System.Drawing.Color.Transparent);
            System.Drawing.Drawing2D.HatchBrush hatchWhiteBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal, System.Drawing.Color.White,  System.Drawing.Color.Transparent);
            System.Drawing.Drawing2D.HatchBrush hatchWhiteSmokeBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal, System.Drawing.Color.WhiteSmoke, System.Drawing.Color.White);
            System.Drawing.SolidBrush solidWhiteBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            System.Drawing.SolidBrush solidTransWhiteBrush = new System.Drawing.SolidBrush(transWhite);
            
            // Draw params
            int idx = 0;

            // First pass
            foreach (XSecPartData partInfo in m_xsectionManager.PartDatas)
            {

                // First pass: checked parts get a gray hatch, unchecked and unselected parts a
                // faint white-smoke hatch, and selected ones no fill. Parts drawn later paint over
                // earlier ones.
                if (m_partList.Items[idx].Checked)
                {
                    partInfo.draw(g, penRed, hatchGrayBrush, solidWhiteBrush, penPlum); // draw checked items
                }
                else if (m_partList.Items[idx].Selected)
                {
                    partInfo.draw(g, penBlue, null, null, penPlum); //draw selected
                }
                else
                {
                    partInfo.draw(g, penGray, hatchWhiteSmokeBrush, solidWhiteBrush, penPlum); // draw unselected items
                }

                // The Polylines column is filled once, on the first paint only.
                if (m_firstDraw)
                {
                    m_partList.Items[idx].SubItems[3].Text = partInfo.Polylines.Count.ToString();
                }

                idx++;
            }

            // Second pass
            idx = 0;
            // Second pass: every part is drawn again, with fill brushes only for checked parts, so
            // outlines land on top of the first pass's fills.
            foreach (XSecPartData partInfo in m_xsectionManager.PartDatas)
            {

                if (m_partList.Items[idx].Checked)
                {
                    partInfo.draw(g, penRed, hatchGrayBrush, solidWhiteBrush, penPlum); // draw checked items
                }
                else if (m_partList.Items[idx].Selected)
                {
                    partInfo.draw(g, penBlue, null, null, penPlum); //draw selected
                }
                else
                {
                    partInfo.draw(g, penGray, null, null, penPlum); // draw unselected items
                }

                idx++;
            }

            // Third pass
            idx = 0;
            // Third pass: selected now takes priority over checked, unlike the earlier passes. A
            // part that is both checked and selected keeps its gray hatch but ends with a blue
            // outline.
            foreach (XSecPartData partInfo in m_xsectionManager.PartDatas)
            {

                if (m_partList.Items[idx].Selected)
                {
                    partInfo.draw(g, penBlue, null, null, penPlum); // draw selected item
                }
                else if (! m_partList.Items[idx].Checked){
                    partInfo.draw(g, penGray, null, null, penPlum); // draw unselected items
                } else {
                    partInfo.draw(g, penRed, null, null, penPlum); // draw checked items
                }

                idx++;
            }


            // Every pen and brush is created and disposed within a single paint.
            g.Flush();

            penGray.Dispose();
            penRed.Dispose();
            penBlue.Dispose();
            penPlum.Dispose();
            hatchGrayBrush.Dispose();
            hatchWhiteBrush.Dispose();
            hatchWhiteSmokeBrush.Dispose();
            solidWhiteBrush.Dispose();
            solidTransWhiteBrush.Dispose();

            m_firstDraw = false;

        }

        /// <summary>
        /// Repaints the canvas so the new check state shows, then recomputes the totals.
        /// </summary>
        private void m_partList_ItemCheck(object sender, ItemCheckedEventArgs e)
        {
            m_xsecCanvas.Refresh();

            computeArea();
        }

        /// <summary>
        /// Sums area and length over checked parts. A part with a negative area adds neither its
        /// area nor its length, so checked areas 100, 200 and -1 total 300. The raw totals are kept
        /// in m_area and m_length for the unit handler.
        /// </summary>
        private void computeArea()
        {
            // Compute area of checked items
            double area = 0.0;
            double length = 0.0;

            int idx = 0;
            foreach (XSecPartData partInfo in m_xsectionManager.PartDatas)
            {
                if (m_partList.Items[idx].Checked == true)
                {
                    double currentArea = partInfo.area();
                    if (currentArea >= 0)
                    {
                        area += partInfo.area();
                        length += partInfo.length();
                    }
                }
                idx++;
            }

            m_area = area;
            m_length = length;

            // convert
            double unitScaleFactor = XSecPlusManager.AreaUnitMultiplier(m_unit);
            // Area is divided by the multiplier twice, length only once.
            m_areaTxt.Text = string.Format(s_areaDisplay, area / unitScaleFactor / unitScaleFactor, m_unit.ToString());
            m_lengthText.Text = string.Format(s_lenghDisplay, length / unitScaleFactor, m_unit.ToString());
        }

        private void m_partList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            m_xsecCanvas.Refresh();

        }

        private void m_partList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            m_xsecCanvas.Refresh();
        }

        /// <summary>
        /// With Auto Zoom on, the extents become the union of the Limit boxes of checked or
        /// selected parts; x ranges 0..10 and 5..20, for example, give 0..20.
        /// </summary>
        private void computeZoomFactor()
        {
            // Initial extents
            bool itemsAreSelected = false;

            if (m_autoZoom.Checked)
            {
                int idx = 0;

                // Reset before the union, so extents from an earlier paint do not carry over.
                m_minX = double.MaxValue;
                m_maxX = double.MinValue;
                m_minY = double.MaxValue;
                m_maxY = double.MinValue;

                foreach (XSecPartData partInfo in m_xsectionManager.PartDatas)
                {
                    if (m_partList.Items[idx].Checked || m_partList.Items[idx].Selected)
                    {
                        if (partInfo.Limit.minX < m_minX) m_minX = partInfo.Limit.minX;
                        if (partInfo.Limit.maxX > m_maxX) m_maxX = partInfo.Limit.maxX;
                        if (partInfo.Limit.minY < m_minY) m_minY = partInfo.Limit.minY;
                        if (partInfo.Limit.maxY > m_maxY) m_maxY = partInfo.Limit.maxY;

                        itemsAreSelected = true;
                    }

                    idx++;
                }
            }

            // Revert to default
            if (! itemsAreSelected || ! m_autoZoom.Checked)
            {
                m_minX = m_xsectionManager.Limit.minX;
                m_maxX = m_xsectionManager.Limit.maxX;
                m_minY = m_xsectionManager.Limit.minY;
                m_maxY = m_xsectionManager.Limit.maxY;
            }

        }


        private void m_autoZoom_CheckedChanged(object sender, EventArgs e)
        {
            m_xsecCanvas.Refresh();
        }

        private ComboBox m_unitSelector;

        /// <summary>
        /// Casts the combo index to the unit, then formats every area cell again from the raw part
        /// areas.
        /// </summary>
        private void m_unitSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_unit = (UnitMeasurement)m_unitSelector.SelectedIndex;

            // Convert units
            // convert
            double unitScaleFactor = XSecPlusManager.AreaUnitMultiplier(m_unit);

            double swapCm = XSecPlusManager.AreaUnitMultiplier(m_unit);


            int idx = 0;
            foreach (XSecPartData partInfo in m_xsectionManager.PartDatas)
            {

                double currentArea = partInfo.area();
                if (currentArea >= 0)
                {
                    m_partList.Items[idx].SubItems[1].Text = string.Format(s_areaDisplay, partInfo.area() / unitScaleFactor / unitScaleFactor, m_unit.ToString().ToLower());
                }
                else
                {
                    m_partList.Items[idx].SubItems[1].Text = "N/A";
                }


                idx++;
            }


            // The totals are only re-shown once computeArea has run; before that both fields hold
            // -1.
            if (m_area >= 0)
            {
                m_areaTxt.Text = string.Format(s_areaDisplay, m_area / unitScaleFactor / unitScaleFactor, m_unit.ToString().ToLower());
                m_areaTxt.Refresh();
            }

            if (m_length >= 0)
            {
                m_lengthText.Text = string.Format(s_lenghDisplay, m_length / unitScaleFactor, m_unit.ToString());
                m_lengthText.Refresh();
            }
        }


        #region hidden

        private ColumnHeader PartNameClmn;
        private ColumnHeader segmentsClmn;
        private ColumnHeader plylinesClmn;
        private Label m_resultOutTxt;
        private ListView m_partList;
        private GroupBox groupBox1;
        private Label m_areaTxt;
        private Label label1;
        private CheckBox m_autoZoom;

        /// <summary>
        /// The unit shown in every figure; the constructor sets MILLIMETERS, and the combo handler
        /// changes it.
        /// </summary>
        private UnitMeasurement m_unit;
        private ColumnHeader PartSurfaceClmn;


        private System.ComponentModel.Container components = null;
        private Label m_lengthText;
        private Label label3; 


        #endregion

    }
}
