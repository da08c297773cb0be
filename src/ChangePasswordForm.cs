/*
 * A manager password screen that keeps the password as one line "Manager,<password>" in
 * Manager.txt inside the directory passed to the constructor. The Change menu reads the stored
 * password into OldPassword and shows the entry panel. Clicking a password box fills it from the
 * numeric pad form. The Change button compares the boxes and overwrites the file. Reset overwrites
 * the file with "123". The touch keyboard process handle is threaded through every Keyboard call,
 * and closing the form turns that keyboard off.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace POSRest
{
    public class ChangePasswordForm : Form
    {
        private Keyboard Keyboard = new Keyboard();
        private Global Global = new Global();
        /// <summary>
        /// Set by the Change menu, from the file or the default "123"; it stays null until then.
        /// </summary>
        private string OldPassword;
        private string ManagerFilePath;
        private string ManagerPathAndFileName;
        private NumPadForm NumPadForm = new NumPadForm();
        /// <summary>
        /// Each Keyboard helper takes the current process and returns the one to keep, so every
        /// call reassigns this field.
        /// </summary>
        private Process keyboardProc;

        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem resetToolStripMenuItem;
        private ToolStripMenuItem changeToolStripMenuItem;
        private Panel PasswordPannel;
        private Button ChangButton;
        private TextBox VerifyNewPasswordTextBox;
        private Label label1;
        private TextBox NewPasswordTextBox;
        private Label label2;
        private TextBox OldPasswordTextBox;
        private Label label3;
        private TextBox textBox4;
        private Label label4;
        private ToolStripMenuItem helpToolStripMenuItem;
        private CheckBox screenKeyboard;

        public ChangePasswordForm(string managerFilePath)
        {
            this.InitializeComponent();
            // The panel holding the password boxes and Change button stays hidden until the Change
            // menu runs, so ChangButton_Click never sees a null OldPassword.
            this.PasswordPannel.Enabled = false;
            this.PasswordPannel.Visible = false;
            this.ManagerFilePath = managerFilePath;
            if (!Directory.Exists(this.ManagerFilePath))
            {
                Directory.CreateDirectory(this.ManagerFilePath);
            }
            // The directory is joined without a separator, so managerFilePath must end with one,
            // e.g. "Data\\" gives "Data\\Manager.txt".
            this.ManagerPathAndFileName = managerFilePath + "Manager.txt";
            this.Top = 20;
            this.Left = 100;
            // The checkbox is hidden from the user; Reset still unchecks it, which fires
            // CheckedChanged and turns the keyboard off.
            screenKeyboard.Visible = false;
            this.FormClosing += new FormClosingEventHandler(this.formClosing);
        }

        private void ChangePasswordForm_Load(object sender, EventArgs e)
        {
            if (Global.Language == "VIET")
            {
                changeToolStripMenuItem.Text = changeToolStripMenuItem + "\n\rĐổ";
                resetToolStripMenuItem.Text = resetToolStripMenuItem.Text + "\n\rCài lại";
                helpToolStripMenuItem.Text = helpToolStripMenuItem.Text + "\n\rGiúp";
            }
            // These click handlers are attached here rather than in InitializeComponent, so the
            // text boxes only open the numeric pad after the form has loaded.
            this.OldPasswordTextBox.Click += new EventHandler(this.OldPasswordTextBox_Click);
            this.NewPasswordTextBox.Click += new EventHandler(this.NewPasswordTextBox_Click);
            this.VerifyNewPasswordTextBox.Click += new EventHandler(this.VerifyNewPasswordTextBox_Click);
        }

        private void ChangButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Text is never null, so the comparison simply fails if OldPassword was never
                // loaded.
                if (this.OldPasswordTextBox.Text == this.OldPassword)
                {
                    if (this.NewPasswordTextBox.Text == this.VerifyNewPasswordTextBox.Text)
                    {
                        keyboardProc = Keyboard.turnOffTouchKeyboard(keyboardProc);
                        File.Exists(this.ManagerPathAndFileName);
                        // Opening without append truncates the file, so it always holds a single
                        // line that changeToolStripMenuItem_Click reads back.
                        StreamWriter streamWriter = new StreamWriter(this.ManagerPathAndFileName);
                        string str = "Manager," + this.NewPasswordTextBox.Text;
                        streamWriter.WriteLine(str);
                        streamWriter.Close();
                        keyboardProc = Keyboard.turnOffTouchKeyboard(keyboardProc);
                        MessageBox.Show("Password Change Successfull!");
                        // The form is hidden rather than closed, so the same instance and its
                        // fields survive for the next showing.
                        this.Visible = false;
                    }
                    else
                    {
                        // Only the first new box is marked and cleared on a mismatch; the verify
                        // box keeps its text.
                        this.NewPasswordTextBox.BackColor = Color.Red;
                        this.NewPasswordTextBox.Text = "";
                    }
                }
                else
                {
                    // A wrong old password clears the box; clicking it turns it white again and
                    // reopens the pad.
                    this.OldPasswordTextBox.BackColor = Color.Red;
                    this.OldPasswordTextBox.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error ChangButton_Click: " + ex);
            }
        }

        private void changeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.PasswordPannel.Visible = true;
            this.PasswordPannel.Enabled = true;
            if (File.Exists(this.ManagerPathAndFileName))
            {
                StreamReader streamReader = new StreamReader(this.ManagerPathAndFileName);
                // Only the first line is read; "Manager,4567" splits to ["Manager","4567"], giving
                // OldPassword "4567".
                string[] strArray = streamReader.ReadLine().Split(',');
                this.OldPassword = strArray[1];
                streamReader.Close();
            }
            else
                this.OldPassword = "123";
        }

        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool flag = this.screenKeyboard.Checked;
            if (flag)
            {
                this.screenKeyboard.Checked = false;
            }
            // On Yes the file is overwritten with the default; on No the panel is hidden, so
            // Change must be chosen again.
            if (MessageBox.Show("Are you sure reset password?", "ResetPassword", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                MessageBox.Show("New password is 123");
                StreamWriter streamWriter = new StreamWriter(this.ManagerPathAndFileName);
                string str = "Manager,123";
                streamWriter.WriteLine(str);
                streamWriter.Close();
            }
            else
            {
                this.PasswordPannel.Visible = false;
                this.PasswordPannel.Enabled = false;
            }
        }

        private void returnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void formClosing(object sender, FormClosingEventArgs e)
        {
            keyboardProc = Keyboard.turnOffTouchKeyboard(keyboardProc);
            this.Visible = false;
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendLine("* Reset    - Đổi Chủ/Mananger Mật Mả Về 123 \n* Change   - Doi Managner Mat ma \n\t* Oldpassword- Mat ma dang sai \n\t* Newpassword- Mat ma moi \n\t* Change     - Doi mat ma moi\n* Exit         - Tro ve trang Cu \n");
            MessageBox.Show(builder.ToString());
        }

        private void OldPasswordTextBox_Click(object sender, EventArgs e)
        {
            this.OldPasswordTextBox.BackColor = Color.White;
            string msg = "Please input old password.";
            // Whatever the pad returns replaces the box text, and the red error colour is cleared
            // first.
            this.OldPasswordTextBox.Text = this.NumPadForm.Password_number(msg, "");
        }

        private void NewPasswordTextBox_Click(object sender, EventArgs e)
        {
            this.NewPasswordTextBox.BackColor = Color.White;
            string msg = "Please input new password.";
            this.NewPasswordTextBox.Text = this.NumPadForm.Password_number(msg, "");
        }

        private void VerifyNewPasswordTextBox_Click(object sender, EventArgs e)
        {
            string msg = "Please input new password again.";
            // The verify box never turns red, so its colour is not reset here.
            this.VerifyNewPasswordTextBox.Text = this.NumPadForm.Password_number(msg, "");
        }

        private void screenKeyboard_CheckedChanged(object sender, EventArgs e)
        {
            if (screenKeyboard.Checked)
            {
                // Checking starts or confirms the touch keyboard; unchecking turns it off, with
                // the returned process stored either way.
                keyboardProc = Keyboard.verifyTurnOnTouchKeyboard(keyboardProc);
            }
            else
            {
                keyboardProc = Keyboard.turnOffTouchKeyboard(keyboardProc);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu, the hidden password panel and the keyboard checkbox, and wires the
        /// menu, button, checkbox and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.resetToolStripMenuItem = new ToolStripMenuItem();
            this.changeToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.PasswordPannel = new Panel();
            this.ChangButton = new Button();
            this.VerifyNewPasswordTextBox = new TextBox();
            this.label1 = new Label();
            this.NewPasswordTextBox = new TextBox();
            this.label2 = new Label();
            this.OldPasswordTextBox = new TextBox();
            this.label3 = new Label();
            this.textBox4 = new TextBox();
            this.label4 = new Label();
            this.screenKeyboard = new CheckBox();
            this.menuStrip1.SuspendLayout();
            this.PasswordPannel.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = Color.Green;
            this.menuStrip1.GripMargin = new Padding(2, 2, 0, 2);
            this.menuStrip1.ImageScalingSize = new Size(40, 40);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.resetToolStripMenuItem,
                this.changeToolStripMenuItem,
                this.helpToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new Padding(16, 5, 0, 5);
            this.menuStrip1.Size = new Size(1517, 50);
            this.menuStrip1.TabIndex = 10;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.resetToolStripMenuItem.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.resetToolStripMenuItem.ForeColor = Color.White;
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new Size(124, 40);
            this.resetToolStripMenuItem.Text = "Reset";
            this.resetToolStripMenuItem.Click += new EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // changeToolStripMenuItem
            // 
            this.changeToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.changeToolStripMenuItem.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.changeToolStripMenuItem.ForeColor = Color.White;
            this.changeToolStripMenuItem.Name = "changeToolStripMenuItem";
            this.changeToolStripMenuItem.Size = new Size(152, 40);
            this.changeToolStripMenuItem.Text = "Change";
            this.changeToolStripMenuItem.Click += new EventHandler(this.changeToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.helpToolStripMenuItem.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.helpToolStripMenuItem.ForeColor = Color.White;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(108, 40);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // PasswordPannel
            // 
            this.PasswordPannel.Controls.Add(this.ChangButton);
            this.PasswordPannel.Controls.Add(this.VerifyNewPasswordTextBox);
            this.PasswordPannel.Controls.Add(this.label1);
            this.PasswordPannel.Controls.Add(this.NewPasswordTextBox);
            this.PasswordPannel.Controls.Add(this.label2);
            this.PasswordPannel.Controls.Add(this.OldPasswordTextBox);
            this.PasswordPannel.Controls.Add(this.label3);
            this.PasswordPannel.Controls.Add(this.textBox4);
            this.PasswordPannel.Controls.Add(this.label4);
            this.PasswordPannel.Location = new Point(111, 235);
            this.PasswordPannel.Margin = new Padding(8, 7, 8, 7);
            this.PasswordPannel.Name = "PasswordPannel";
            this.PasswordPannel.Size = new Size(1197, 513);
            this.PasswordPannel.TabIndex = 11;
            // 
            // ChangButton
            // 
            this.ChangButton.Location = new Point(387, 410);
            this.ChangButton.Margin = new Padding(8, 7, 8, 7);
            this.ChangButton.Name = "ChangButton";
            this.ChangButton.Size = new Size(277, 79);
            this.ChangButton.TabIndex = 18;
            this.ChangButton.Text = "Change";
            this.ChangButton.UseVisualStyleBackColor = true;
            this.ChangButton.Click += new EventHandler(this.ChangButton_Click);
            // 
            // VerifyNewPasswordTextBox
            // 
            this.VerifyNewPasswordTextBox.Location = new Point(549, 298);
            this.VerifyNewPasswordTextBox.Margin = new Padding(8, 7, 8, 7);
            this.VerifyNewPasswordTextBox.Name = "VerifyNewPasswordTextBox";
            this.VerifyNewPasswordTextBox.Size = new Size(260, 38);
            this.VerifyNewPasswordTextBox.TabIndex = 17;
            this.VerifyNewPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(277, 298);
            this.label1.Margin = new Padding(8, 0, 8, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(202, 32);
            this.label1.TabIndex = 16;
            this.label1.Text = "New Password";
            // 
            // NewPasswordTextBox
            // 
            this.NewPasswordTextBox.Location = new Point(549, 212);
            this.NewPasswordTextBox.Margin = new Padding(8, 7, 8, 7);
            this.NewPasswordTextBox.Name = "NewPasswordTextBox";
            this.NewPasswordTextBox.Size = new Size(260, 38);
            this.NewPasswordTextBox.TabIndex = 15;
            this.NewPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(277, 212);
            this.label2.Margin = new Padding(8, 0, 8, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(202, 32);
            this.label2.TabIndex = 14;
            this.label2.Text = "New Password";
            // 
            // OldPasswordTextBox
            // 
            this.OldPasswordTextBox.Location = new Point(549, 129);
            this.OldPasswordTextBox.Margin = new Padding(8, 7, 8, 7);
            this.OldPasswordTextBox.Name = "OldPasswordTextBox";
            this.OldPasswordTextBox.Size = new Size(260, 38);
            this.OldPasswordTextBox.TabIndex = 13;
            this.OldPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(277, 129);
            this.label3.Margin = new Padding(8, 0, 8, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(191, 32);
            this.label3.TabIndex = 12;
            this.label3.Text = "Old Password";
            // 
            // textBox4
            // 
            this.textBox4.Enabled = false;
            this.textBox4.Location = new Point(549, 41);
            this.textBox4.Margin = new Padding(8, 7, 8, 7);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Size(260, 38);
            this.textBox4.TabIndex = 11;
            this.textBox4.Text = "Manager";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(277, 41);
            this.label4.Margin = new Padding(8, 0, 8, 0);
            this.label4.Name = "label4";
            this.label4.RightToLeft = RightToLeft.No;
            this.label4.Size = new Size(90, 32);
            this.label4.TabIndex = 10;
            this.label4.Text = "Name";
            // 
            // screenKeyboard
            // 
            this.screenKeyboard.AutoSize = true;
            this.screenKeyboard.BackColor = Color.Teal;
            this.screenKeyboard.Font = new Font("Microsoft Sans Serif", 8.1F, FontStyle.Bold);
            this.screenKeyboard.ForeColor = Color.White;
            this.screenKeyboard.ImeMode = ImeMode.NoControl;
            this.screenKeyboard.Location = new Point(111, 112);
            this.screenKeyboard.Name = "screenKeyboard";
            this.screenKeyboard.Size = new Size(287, 36);
            this.screenKeyboard.TabIndex = 30;
            this.screenKeyboard.Text = "Screen Keyboard";
            this.screenKeyboard.UseVisualStyleBackColor = false;
            this.screenKeyboard.CheckedChanged += new EventHandler(this.screenKeyboard_CheckedChanged);
            // 
            // ChangePasswordForm
            // 
            this.AutoScaleDimensions = new SizeF(16F, 31F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1517, 817);
            this.Controls.Add(this.screenKeyboard);
            this.Controls.Add(this.PasswordPannel);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new Padding(8, 7, 8, 7);
            this.Name = "ChangePasswordForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Change Password";
            this.Load += new EventHandler(this.ChangePasswordForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.PasswordPannel.ResumeLayout(false);
            this.PasswordPannel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
