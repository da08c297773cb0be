/*
 * Builds modal message boxes in code. Every public method passes a title, the message and one or
 * two button labels to ShowButtons. ShowButtons lays the buttons out in a row, waits until one is
 * pressed and returns its label. The variants differ only in their title, their button count and
 * whether the answer is upper-cased.
 */
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Modal message boxes built in code. Each returns the text of the button pressed ("" when
    /// the box is closed another way).
    /// </summary>
    class ShowMessage_Dialog
    {
        private string ShowButtons(string title, string messageStr, params string[] buttonTexts)
        {
            string pressed = "";
            Form form = new Form
            {
                Text = title,
                Size = new Size(520, 260),
                StartPosition = FormStartPosition.CenterScreen,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                ControlBox = false,
                TopMost = true
            };
            Label label = new Label
            {
                Text = messageStr,
                Font = new Font("Arial", 14),
                Bounds = new Rectangle(10, 10, 490, 130),
                TextAlign = ContentAlignment.MiddleCenter
            };
            form.Controls.Add(label);
            // The 480-unit row is split evenly. Two buttons get 240 each, drawn 230 wide at x = 15
            // and x = 255, and one button spans 470. At least one label is needed, and every
            // caller in this class passes one or two.
            int width = 480 / buttonTexts.Length;
            for (int i = 0; i < buttonTexts.Length; i++)
            {
                Button btn = new Button
                {
                    Text = buttonTexts[i],
                    Font = new Font("Arial", 12),
                    Bounds = new Rectangle(15 + i * width, 150, width - 10, 60)
                };
                // The label is read back from the clicked button itself, so the returned text is
                // exactly what was shown on it.
                btn.Click += (sender, e) => { pressed = ((Button)sender).Text; form.Close(); };
                form.Controls.Add(btn);
            }
            form.ShowDialog();
            form.Dispose();
            return pressed;
        }

        public string Show_msgDialog(string messageStr, string val1, string val2)
        {
            return ShowButtons("Message", messageStr, val1, val2);
        }

        /// <summary>
        /// Like Show_msgDialog, but the answer comes back in capitals ("Yes" gives "YES").
        /// </summary>
        public string Show_generalMsgDialog(string messageStr, string val1, string val2)
        {
            return ShowButtons("Message", messageStr, val1, val2).ToUpper();
        }

        public string Show_timerExpireDialog(string messageStr, string val1, string val2)
        {
            return ShowButtons("Are you still there?", messageStr, val1, val2);
        }

        public void Show_statusMsgDialog(string messageStr, string val1)
        {
            ShowButtons("Status", messageStr, val1);
        }

        public void custom_messageBoxShow(string messageStr)
        {
            ShowButtons("Message", messageStr, "OK");
        }
    }
}
