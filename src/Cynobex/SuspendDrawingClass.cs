/*
 * Adds extension methods that turn a control's repainting off and back on with the Win32
 * WM_SETREDRAW message, so many changes can be made without flicker. Each SuspendDrawing call
 * needs a later ResumeDrawing on the same control.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

    namespace Cynobex
    {
        public static class SuspendDrawingClass
        {
            private const int WM_SETREDRAW = 0x000B;
            [DllImport("user32.dll", EntryPoint = "SendMessageA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
            private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

            public static void SuspendDrawing(this Control target)
            {
                SendMessage(target.Handle, WM_SETREDRAW, 0, 0);
            }

            public static void ResumeDrawing(this Control target)
            {
                ResumeDrawing(target, true);
            }

            /// <summary>
            /// Turning redraw back on does not repaint by itself, so passing true calls Refresh to
            /// show the changes made while drawing was suspended.
            /// </summary>
            public static void ResumeDrawing(this Control target, bool redraw)
            {
                SendMessage(target.Handle, WM_SETREDRAW, 1, 0);

                if (redraw)
                {
                    target.Refresh();
                }
            }
        }
    }
