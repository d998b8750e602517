/*
 * A small centered window showing "Please wait...", kept as one shared instance that is created on
 * the first read of Instance.
 */
using System.Drawing;
using System.Windows.Forms;

namespace eTDSWizard1617
{
    public class frmWait : Form
    {
        private static frmWait instance;
        private System.Windows.Forms.Label lblPleaseWait;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Private, so other code can get the window only through Instance.
        /// </summary>
        private frmWait()
        {
            InitializeComponent();
        }

        public static frmWait Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new frmWait();
                }
                return instance;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The label is not in components; base.Dispose disposes it with the form's other
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWait));
            this.lblPleaseWait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPleaseWait
            // 
            this.lblPleaseWait.BackColor = System.Drawing.Color.White;
            this.lblPleaseWait.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPleaseWait.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPleaseWait.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblPleaseWait.Location = new System.Drawing.Point(0, 0);
            this.lblPleaseWait.Name = "lblPleaseWait";
            this.lblPleaseWait.Size = new System.Drawing.Size(224, 99);
            this.lblPleaseWait.TabIndex = 0;
            this.lblPleaseWait.Text = "Please wait...";
            this.lblPleaseWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(224, 99);
            this.Controls.Add(this.lblPleaseWait);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWait";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "eTdsWizard";
            this.ResumeLayout(false);
        }
    }
}
