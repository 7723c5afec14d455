using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Pellenix.SpinFire.BillOfMaterial
{
    /// <summary>
    /// The About box of the add-ins: product name and version of the add-in that opens it, and the
    /// copyright.
    /// </summary>
    public class AboutDlg : Form
    {
        #region Constructor
        /// <summary>
        /// NoInlining keeps this constructor in its own stack frame, so GetCallingAssembly names
        /// the assembly that called new AboutDlg, not one further up the stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AboutDlg()
        {
            InitializeComponent();

            // The add-in that creates the box names the product.
            AssemblyName addin = Assembly.GetCallingAssembly().GetName();
            _labelProduct.Text = addin.Name;
            _labelVersion.Text = "Version " + addin.Version;
        }
        #endregion

        #region EVENTS PROCESSING
        private void _buttonOK_Click(object sender, EventArgs e)
        {
            // Closing here also ends a modeless box, which the button's DialogResult alone would
            // not close.
            Close();
        }
        #endregion

        #region AboutDlg BoilerPlate
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer code never creates components, so only the base class disposes here,
            // and the controls go with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._labelProduct = new System.Windows.Forms.Label();
            this._labelVersion = new System.Windows.Forms.Label();
            this._labelCopyright = new System.Windows.Forms.Label();
            this._buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _labelProduct
            // 
            this._labelProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelProduct.Location = new System.Drawing.Point(12, 12);
            this._labelProduct.Name = "_labelProduct";
            this._labelProduct.Size = new System.Drawing.Size(320, 24);
            this._labelProduct.TabIndex = 0;
            this._labelProduct.Text = "Product";
            // 
            // _labelVersion
            // 
            this._labelVersion.Location = new System.Drawing.Point(12, 44);
            this._labelVersion.Name = "_labelVersion";
            this._labelVersion.Size = new System.Drawing.Size(320, 20);
            this._labelVersion.TabIndex = 1;
            this._labelVersion.Text = "Version";
            // 
            // _labelCopyright
            // 
            this._labelCopyright.Location = new System.Drawing.Point(12, 68);
            this._labelCopyright.Name = "_labelCopyright";
            this._labelCopyright.Size = new System.Drawing.Size(320, 20);
            this._labelCopyright.TabIndex = 2;
            this._labelCopyright.Text = "© 2009 Pellenix, Inc.";
            // 
            // _buttonOK
            // 
            this._buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonOK.Location = new System.Drawing.Point(252, 100);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(80, 28);
            this._buttonOK.TabIndex = 3;
            this._buttonOK.Text = "OK";
            this._buttonOK.UseVisualStyleBackColor = true;
            this._buttonOK.Click += new System.EventHandler(this._buttonOK_Click);
            // 
            // AboutDlg
            // 
            this.AcceptButton = this._buttonOK;
            this.CancelButton = this._buttonOK;
            this.ClientSize = new System.Drawing.Size(344, 140);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._labelCopyright);
            this.Controls.Add(this._labelVersion);
            this.Controls.Add(this._labelProduct);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label _labelProduct;
        private System.Windows.Forms.Label _labelVersion;
        private System.Windows.Forms.Label _labelCopyright;
        private System.Windows.Forms.Button _buttonOK;
        #endregion
    }
}
