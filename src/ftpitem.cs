/*
 * Holds one queued FTP upload, either a file or a folder, and shows it as a status label on the
 * main window's upload panel. The constructor stores its inputs, picks the production or
 * development FTP directory, builds the label, counts the files and directories to send, and sizes
 * the main window's progress bar from that count. A status change replaces the label by removing
 * it and building a new one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace FTPManager_V2
{
    public class ftpitem
    {
        public Boolean IsFile;
        public Boolean IsFolder;
        public Boolean HasUploaded;
        public Boolean CreateFolder;
        public Boolean UploadToProd;

        public string strDataLocation;
        public string strDestination;
        public string strFolderName;
        public string strFtpDirectory;
        public int iID;
        private int iFileCount;
        private int iDirCount;
        private MainWindow mainWindow;
        private Label uploadLabel;
        
        private string type;
        private string uploadstatus;

        #region FTPManager
        public ftpitem(MainWindow window, int id, string dataLocation, string destination, Boolean isFile, Boolean isFolder, Boolean createFolder, string folderName, Boolean prodUpload)
        {
            mainWindow = window;
            iID = id;
            strDataLocation = dataLocation;
            strDestination = destination;
            IsFile = isFile;
            IsFolder = isFolder;
            CreateFolder = createFolder;
            strFolderName = folderName;
            UploadToProd = prodUpload;
            // This must run before DisplayEntry, because the label text includes strFtpDirectory.
            CheckIfProdUpload();
            
            uploadstatus = "Ready to Upload ";
            if (IsFile)
                type = "File: ";
            // If both flags are set, the type ends as "Folder:". If neither is set, it stays null
            // and adds nothing to the text.
            if (IsFolder)
                type = "Folder:";

            mainWindow.LogManager("Added: " + strDataLocation, false);
            DisplayEntry();
            CalculateUploadNumbers();
            mainWindow.SetupProgressBar(iFileCount + iDirCount);
        }

        public void DisplayEntry()
        {
            uploadLabel = new Label();
            // LastIndexOf returns -1 when there is no backslash, so the whole string is kept. For
            // example, "C:\data\a.txt" gives "a.txt".
            string uploadPath = strDataLocation.Substring(strDataLocation.LastIndexOf("\\") + 1); //Strip DataLoation to filename
            string uploadText = (uploadstatus) + (type) + " ...\\\\" + (uploadPath) + "  >  " + (strFtpDirectory) + (strDestination) + (strFolderName) + "/" + (uploadPath); //Create Status Text
            uploadLabel.Text = uploadText; 
            // Each entry sits one spacing step lower per ID, so the rows stack by iID.
            uploadLabel.Location = new Point(5, Settings.iYPos + Settings.iYSpacing * iID);
            // Width is estimated at 6 pixels per character, so 50 characters gives a 300-pixel
            // label.
            uploadLabel.Size = new Size(uploadText.Length*6, 20);
            mainWindow.uploadPanel.Controls.Add(uploadLabel);
            
            mainWindow.LogManager(uploadstatus + type + " ...\\\\" + uploadPath, false);
        }

        public void RemoveDisplayEntry()
        {
            mainWindow.uploadPanel.Controls.Remove(uploadLabel);
            uploadLabel.Dispose();
        }

        public void UpdateDisplayEntry(string status)
        {
            uploadstatus = status;
            // The old label is disposed and a new one is built, so its size is worked out again
            // for the new text.
            RemoveDisplayEntry();
            DisplayEntry();
        }


        public void CheckIfProdUpload()
        {
            if (UploadToProd)
                strFtpDirectory = Settings.strProdDirectory;
            else
                strFtpDirectory = Settings.strDevDirectory;
        }

        public void CalculateUploadNumbers()
        {
            if (IsFile)
                iFileCount++;
            else
            {
                iFileCount = iFileCount + Directory.GetFiles(strDataLocation, "*.*", SearchOption.AllDirectories).Length; //Calculate all the files in the folder and subfolders
                // GetDirectories leaves out the root folder itself. A folder with two subfolders
                // therefore gives 2 + 1 = 3.
                iDirCount = iDirCount + Directory.GetDirectories(strDataLocation, "*.*", SearchOption.AllDirectories).Length + 1; //Calculate all the directories in the folder and subfolders and add one for the missed directory
            }
        }
        #endregion
    }
}
