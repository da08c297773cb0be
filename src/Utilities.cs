using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace POSRest
{
    /// <summary>
    /// String, phone, image and manager-password helpers.
    /// </summary>
    class Utilities
    {
        public string RemoveWhitespace(string str)
        {
            return new string(str.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// Turns a zero-padded id back into n stars and its number: ("002", 3) gives "*** 2".
        /// </summary>
        public string changeIDnChar(string id, int n)
        {
            return new string('*', n) + " " + id.TrimStart('0');
        }

        public static string keepOnlyNumeric(string str)
        {
            return new string(str.Where(char.IsDigit).ToArray());
        }

        public static bool ValidateNumberString(string str)
        {
            double value;
            return Double.TryParse(str, out value);
        }

        /// <summary>
        /// A phone number is valid when it holds 10 digits, or 11 starting with 1.
        /// </summary>
        public bool isPhoneValid(string phone)
        {
            string digits = keepOnlyNumeric(phone ?? "");
            return Regex.IsMatch(phone ?? "", @"^[\d\s()+.-]+$") && (digits.Length == 10 || (digits.Length == 11 && digits[0] == '1'));
        }

        /// <summary>
        /// Reads the "Manager,&lt;password&gt;" file that ChangePasswordForm writes; without it the
        /// password is the form's default, 123.
        /// </summary>
        public managerRecDef getManagerNameAndPassword(string managerFilePath)
        {
            managerRecDef manager = new managerRecDef { name = "Manager", passWord = "123", id = "0" };
            if (File.Exists(managerFilePath))
            {
                string[] rec = File.ReadAllText(managerFilePath).Trim().Split(',');
                manager.name = rec[0].Trim();
                manager.passWord = rec.Length > 1 ? rec[1].Trim() : "";
            }
            return manager;
        }

        /// <summary>
        /// An embedded image ("POSRest.Resources." + "pay.jpg").
        /// </summary>
        public Image GetImageByName(string prefix, string imageName)
        {
            return new HelpForm(new[] { imageName }, null, new string[1]).GetImageByName(prefix, imageName);
        }

        /// <summary>
        /// A menu image file; a blank image when the file is missing.
        /// </summary>
        public static Image GetImageByFileName(string imageFileName)
        {
            return File.Exists(imageFileName) ? Image.FromFile(imageFileName) : new Bitmap(16, 16);
        }
    }
}
