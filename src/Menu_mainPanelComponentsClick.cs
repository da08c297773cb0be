/*
 * Change handlers for the main panel's combo boxes. Two show the selected text in a custom message
 * box, and the order one also shows a standard box for the gift-card entry. The table and ticket
 * handlers only return the selected text to their caller.
 */
using System;
using System.Windows.Forms;
namespace POSRest
{
    class Menu_mainPanelComponentsClick
    {
         ShowMessage_Dialog ShowMessage_Dialog = new ShowMessage_Dialog();

        public void orderForComboBox_Change(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            ShowMessage_Dialog.custom_messageBoxShow("Combobox click " + cb.Text);
            // This is an exact, case-sensitive match on the whole combo text, so the extra box
            // appears only for that entry.
            if (cb.Text == "005-Buy gift card")
            {
                MessageBox.Show("005-Buy gift card");
            }
        }
        public string tabbleNumberComboBox_Change(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            return cb.Text;
        }
        public string ticketNumberComboBox_Change(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            return cb.Text;
        }

        public void PickupTimeCmbBox_Change(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            ShowMessage_Dialog.custom_messageBoxShow("Combobox click " + cb.Text);
        }
    }
}
