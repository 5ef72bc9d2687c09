/*
 * Builds a fixed-layout WinForms window for queuing local files and folders for upload, with a log
 * and a progress bar. Clicking Add checks that the typed path exists. It then passes the window,
 * the next list index and the form's current choices to a new ftpitem, which is kept in
 * uploadItems. LogManager and SetupProgressBar are the public helpers that other code uses for the
 * log and the progress bar.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace FTPManager_V2
{
    public class MainWindow : Form
    {
        /// <summary>
        /// The controls are public fields so that code outside the form, including the tests, can
        /// read and drive them.
        /// </summary>
        public Panel uploadPanel = new Panel();
        public ProgressBar progressBar = new ProgressBar();
        public TextBox txtLog = new TextBox();
        public TextBox txtPath = new TextBox();
        public TextBox txtDestination = new TextBox();
        public CheckBox chkCreateFolder = new CheckBox();
        public TextBox txtFolderName = new TextBox();
        public CheckBox chkProdUpload = new CheckBox();
        public Button btnAdd = new Button();
        public List<ftpitem> uploadItems = new List<ftpitem>();

        public MainWindow()
        {
            Text = "FTP Manager";
            ClientSize = new Size(640, 480);
            PlaceControl(new Label(), "Path:", 10, 10, 80);
            // Rows sit at y 10, 40 and 70. With the panel, progress bar and log below them, the
            // layout fits the 480-pixel client height.
            PlaceControl(txtPath, "", 90, 10, 440);
            PlaceControl(btnAdd, "Add", 540, 10, 90);
            PlaceControl(new Label(), "Destination:", 10, 40, 80);
            PlaceControl(txtDestination, "", 90, 40, 180);
            PlaceControl(chkCreateFolder, "Create folder", 280, 40, 100);
            PlaceControl(txtFolderName, "", 385, 40, 110);
            PlaceControl(chkProdUpload, "Upload to Prod", 505, 40, 130);
            PlaceControl(uploadPanel, "", 10, 70, 620);
            // The panel runs from y 70 to 270 and scrolls once its contents outgrow that height.
            uploadPanel.Height = 200;
            uploadPanel.AutoScroll = true;
            uploadPanel.BorderStyle = BorderStyle.FixedSingle;
            PlaceControl(progressBar, "", 10, 280, 620);
            PlaceControl(txtLog, "", 10, 310, 620);
            txtLog.Multiline = true;
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Vertical;
            txtLog.Height = 160;
            btnAdd.Click += btnAdd_Click;
        }

        /// <summary>
        /// Sets the text, position and width, then adds the control to the form. Height stays at
        /// the control's default unless the caller sets it afterwards, as for the panel and the
        /// log.
        /// </summary>
        private void PlaceControl(Control control, string text, int x, int y, int width)
        {
            control.Text = text;
            control.Location = new Point(x, y);
            control.Width = width;
            Controls.Add(control);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string strPath = txtPath.Text;
            // File.Exists is false for a directory and Directory.Exists is false for a file, so at
            // most one flag is true. Both are false for a missing or empty path.
            Boolean isFile = File.Exists(strPath);
            Boolean isFolder = Directory.Exists(strPath);
            if (!isFile && !isFolder)
            {
                LogManager("Not a file or folder: " + strPath, true);
                return;
            }
            // The list count before Add becomes the item's index, so the first queued item gets 0
            // and the second gets 1. The checkbox and text values are read at click time.
            uploadItems.Add(new ftpitem(this, uploadItems.Count, strPath, txtDestination.Text, isFile, isFolder, chkCreateFolder.Checked, txtFolderName.Text, chkProdUpload.Checked));
        }

        public void LogManager(string message, Boolean error)
        {
            if (error)
                message = "ERROR: " + message;
            // AppendText adds at the end and scrolls there. Each message ends with a newline, so
            // the next one starts on its own line.
            txtLog.AppendText(message + Environment.NewLine);
        }

        public void SetupProgressBar(int max)
        {
            progressBar.Maximum = max;
            // Value is reset after Maximum so that a new run starts from empty.
            progressBar.Value = 0;
        }
    }
}
