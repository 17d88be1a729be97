/*
 * Shows error and yes/no dialogs over a form, and puts a form at the top centre of the primary
 * screen's working area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dorladex.Utils
{
    public static class UIUtils
    {
        public static bool ShowError(Form form, Exception exception)
        {
            return ShowError(form, exception.Message, "Error");
        }

        /// <summary>
        /// Writes to the trace file before the modal box opens, then returns false so validation
        /// code can return it directly.
        /// </summary>
        public static bool ShowError(Form form, string message, string title)
        {
            TraceUtils.WriteLine($"{title}: {message}", true);
            MessageBox.Show(form, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        public static bool ShowConfirmation(Form form, string message, string title)
        {
            return MessageBox.Show(form, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static void SetDesktopTopCenterLocation(Form form)
        {
            var area = Screen.PrimaryScreen.WorkingArea;
            // Example: a working area 1920 wide with left edge 0 and a form 590 wide give x = 665;
            // y is the top of the working area.
            form.Location = new Point(area.Left + (area.Width - form.Width) / 2, area.Top);
        }
    }
}
