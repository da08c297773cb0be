using System;
using System.Windows.Forms;

namespace POSRest
{
    public partial class status_form : Form
    {
        public enum STATUS
        {
            ENTER,
            SETUP,
            DONE
        }

        /// <summary>
        /// Static, so other code can poll the loading state without a reference to the form. It is
        /// SETUP after construction and DONE after LoadingStatus_closed.
        /// </summary>
        public static STATUS LoadFinished;
        public status_form()
        {
            LoadFinished = STATUS.SETUP;
            InitializeComponent();
            Width = 400;                 // solve the problem that we can not set the min. length and heigth fo the form 
            Height = 100;

            LoadingTBox.Left = Left + LoadingTBox.Width;
            LoadingTBox.Top = Top + LoadingTBox.Height;

            StartPosition = FormStartPosition.CenterScreen;    // start in the middle of the screen
        }

        public void LoadingStatus_closed(object sender, EventArgs e)
        {
            LoadFinished = STATUS.DONE;
            Close();
            // Under Mono a form disabled by another's dialog ignores Close.
            Dispose();
        }
    }
}
