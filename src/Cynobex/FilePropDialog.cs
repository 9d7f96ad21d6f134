/*
 * Gathers a path's details and shows them in a modeless window built in code. A folder's size is
 * the sum of every file length in all its subfolders, and a file's size is its own length; either
 * way one FileSystemInfo feeds a table of caption and value rows. The method returns as soon as
 * the window is shown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Cynobex
{
    /// <summary>
    /// Shows a file's or folder's properties (name, location, size, dates, read-only) in a small
    /// window, in place of the Windows shell's properties dialog.
    /// </summary>
    public static class FilePropDialog
    {
        public static void ShowFileProperties(string FilePath)
        {
            FileSystemInfo info;
            long size;
            // A path that is not an existing folder goes to the file branch, where FileInfo.Length
            // throws if no such file exists.
            if (Directory.Exists(FilePath))
            {
                // A folder's size is the total of all files below it.
                DirectoryInfo dir = new DirectoryInfo(FilePath);
                info = dir;
                size = dir.GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
            }
            else
            {
                FileInfo file = new FileInfo(FilePath);
                info = file;
                size = file.Length;
            }

            Form form = new Form();
            form.Text = info.Name + " Properties";
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowIcon = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ClientSize = new Size(420, 230);

            // Each row is a caption and its value; Extension keeps its dot, so notes.txt shows as
            // File (.txt).
            string[,] rows =
            {
                { "Name:", info.Name },
                { "Type:", info is DirectoryInfo ? "Folder" : "File (" + info.Extension + ")" },
                { "Location:", Path.GetDirectoryName(info.FullName) },
                { "Size:", size.ToString("N0") + " bytes" },
                { "Created:", info.CreationTime.ToString() },
                { "Modified:", info.LastWriteTime.ToString() },
                { "Accessed:", info.LastAccessTime.ToString() }
            };
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                // Row i is placed at y = 12 + i*24, so the last of the seven rows lands at 156 and
                // the read-only box below the table at 180.
                form.Controls.Add(new Label { Text = rows[i, 0], Location = new Point(12, 12 + i * 24), AutoSize = true });
                form.Controls.Add(new TextBox { Text = rows[i, 1], Location = new Point(90, 10 + i * 24), Width = 318, ReadOnly = true, BorderStyle = BorderStyle.None, BackColor = form.BackColor });
            }
            form.Controls.Add(new CheckBox { Text = "Read-only", Checked = (info.Attributes & FileAttributes.ReadOnly) != 0, Enabled = false, Location = new Point(12, 12 + rows.GetLength(0) * 24), AutoSize = true });

            Button ok = new Button { Text = "OK", Location = new Point(333, 195) };
            ok.Click += (s, e) => form.Close();
            form.Controls.Add(ok);
            form.AcceptButton = ok;
            // With OK as both accept and cancel button, Enter and Esc also press it, and its Click
            // handler closes the window.
            form.CancelButton = ok;
            form.Show();
        }
    }
}
