namespace POSRest
{
    partial class status_form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.LoadingTBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // LoadingTBox
            // 
            this.LoadingTBox.BackColor = System.Drawing.SystemColors.Control;
            this.LoadingTBox.Location = new System.Drawing.Point(470, 110);
            this.LoadingTBox.Name = "LoadingTBox";
            this.LoadingTBox.Size = new System.Drawing.Size(221, 20);
            this.LoadingTBox.TabIndex = 1;
            this.LoadingTBox.Text = "Please Wait for Loading\r\n";
            // 
            // status_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 450);
            this.ControlBox = false;
            this.Controls.Add(this.LoadingTBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "status_form";
            this.Text = "Design By: Jane Doe@DemoWorks";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox LoadingTBox;
    }
}
