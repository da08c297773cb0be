using System.Diagnostics;

namespace POSRest
{
    /// <summary>
    /// Starts and stops this machine's on-screen keyboard program (xvkbd).
    /// </summary>
    class Keyboard
    {
        /// <summary>
        /// Starts the keyboard unless the given process is still running; returns the running one.
        /// </summary>
        public Process verifyTurnOnTouchKeyboard(Process keyboardProc)
        {
            if (keyboardProc != null && !keyboardProc.HasExited)
                return keyboardProc;
            try
            {
                return Process.Start(new ProcessStartInfo("xvkbd", "-compact") { UseShellExecute = false });
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return null;   // no on-screen keyboard on this machine
            }
        }

        public Process turnOffTouchKeyboard(Process keyboardProc)
        {
            if (keyboardProc != null && !keyboardProc.HasExited)
                keyboardProc.Kill();
            return null;
        }
    }
}
