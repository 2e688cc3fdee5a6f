namespace irSWinControl
{
    partial class ShutdownDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                DialogTimeout.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShutdownDialog));
            this.lblShutdownTxt = new System.Windows.Forms.Label();
            this.lblCloseTxt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblShutdownTxt
            // 
            this.lblShutdownTxt.AutoSize = true;
            this.lblShutdownTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShutdownTxt.Location = new System.Drawing.Point(35, 58);
            this.lblShutdownTxt.Name = "lblShutdownTxt";
            this.lblShutdownTxt.Size = new System.Drawing.Size(385, 20);
            this.lblShutdownTxt.TabIndex = 1;
            this.lblShutdownTxt.Text = "Send command x more times to shutdown PC...";
            this.lblShutdownTxt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCloseTxt
            // 
            this.lblCloseTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCloseTxt.Location = new System.Drawing.Point(169, 138);
            this.lblCloseTxt.Name = "lblCloseTxt";
            this.lblCloseTxt.Size = new System.Drawing.Size(96, 23);
            this.lblCloseTxt.TabIndex = 3;
            this.lblCloseTxt.Text = "Timeout in 6s";
            this.lblCloseTxt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ShutdownDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(432, 170);
            this.Controls.Add(this.lblCloseTxt);
            this.Controls.Add(this.lblShutdownTxt);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShutdownDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Vectir";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.ShutdownDialog_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

}
#endregion

public System.Windows.Forms.Label lblShutdownTxt;
private System.Windows.Forms.Timer DialogTimeout;
public System.Windows.Forms.Label lblCloseTxt;
}
}
