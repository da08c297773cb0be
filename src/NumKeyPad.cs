/*
 * Keypad actions that edit a label's text: appending a string, removing the last character, or
 * clearing it.
 */
using System;
using System.Windows.Forms;

namespace POSRest
{
    class NumKeyPad
    {
        public void Btn_Click(Label phone, String numb)
        {
            phone.Text += numb;
        }
        public void BtnBackSpace_Click(Label phone)
        {
            // The length check keeps Substring from being given a negative length when the text is
            // empty.
            if(phone.Text.Length >= 1)
            {
                phone.Text = phone.Text.Substring(0, phone.Text.Length - 1);
            }
            else
            {
                phone.Text = "";
            }
        }


        public void BtnClr_Click(Label phone)
        {
            phone.Text = "";
        }
    }
}
