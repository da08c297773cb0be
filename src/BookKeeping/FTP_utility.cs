/*
 * Wraps FTP transfers and directory operations against a host given by the caller, with each
 * request addressed as host + "/" + a relative path and sent with the same fixed login. The
 * methods hold no state, so they can be called in any order. They differ in how they report
 * failure: upload, create and existence checks return a bool, download shows a message box, folder
 * delete throws, and the file listing rethrows.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace BookKeeping
{
    class FTP_utility
    {
        /// <summary>
        /// Returns true only when UploadFile completes; any exception is written to the console and
        /// the method returns false.
        /// </summary>
        public bool FTP_uploadFiles(string From_file, string to_dir_file, string host )
        {
            String username = "ftpuser@files.example";
            String password = "<FTP_PASSWORD>";
            string targetFilePath = host + "/" + to_dir_file;

            bool upload_ok = true;

            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Credentials = new NetworkCredential(username, password);
                    //in that you need to provide the full path of the file in which you want to upload.
                    client.UploadFile(targetFilePath, WebRequestMethods.Ftp.UploadFile, From_file);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error ftpUploadFiles: " + ex);
                upload_ok = false;
            }       
            return (upload_ok);
        }

            /// <summary>
            /// Saves the remote file to the local path to_file; failures are shown in a message box
            /// and nothing is returned to the caller.
            /// </summary>
            public void FTP_downloadFiles(string from_dir_file, string to_file, string host)
            {
            String username = "ftpuser@files.example";
            String password = "<FTP_PASSWORD>";
            string sourceFilePath = host + "/" + from_dir_file;

            try {
                using (WebClient client = new WebClient())
                {
                    client.Credentials = new NetworkCredential(username, password);
                    client.DownloadFile(sourceFilePath, to_file);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error ftpDowloadFiles: " + ex);
            }
        }

        /// <summary>
        /// Sends the raw FTP MKD command through WebRequest; create_ok becomes true only once the
        /// server's response is received, and any failure shows a message box and returns false.
        /// </summary>
        public bool FTP_createDir(string dir, string host)
        {
            bool create_ok = false;
            try {

                String username = "ftpuser@files.example";
                String password = "<FTP_PASSWORD>";
                string targetDir = host + "/" + dir;

                using (WebClient client = new System.Net.WebClient())
                {
                    WebRequest request = WebRequest.Create(targetDir);
                    request.Method = "MKD";
                    request.Credentials = new NetworkCredential(username, password);
                    using (var resp = (FtpWebResponse)request.GetResponse())
                    {
                        Console.WriteLine(resp.StatusCode);
                        create_ok = true; 
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error ftpUploadFiles: " + ex);
            }
            return (create_ok);
        }

        /// <summary>
        /// Probes with a directory listing, and a response means the directory exists. Any
        /// WebException, whether a 550 (ActionNotTakenFileUnavailable) or another code, leaves the
        /// result false; other exception types propagate.
        /// </summary>
        public bool FTP_doesDirectoryExist(string dir, string host)
        {
            bool exist = false;
            String username = "ftpuser@files.example";
            String password = "<FTP_PASSWORD>";
            string sourceDir = host + "/" + dir;

            FtpWebRequest reqFTP;

            try
            {
                reqFTP = (FtpWebRequest)FtpWebRequest.Create(sourceDir);
                reqFTP.Credentials = new NetworkCredential(username, password);
                reqFTP.Method = WebRequestMethods.Ftp.ListDirectory;
                using (FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse())
                {
                    exist = true;
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    var response = (FtpWebResponse)ex.Response;
                    if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        return false;
                    }
                }
            }
            return (exist);
        }

        /// <summary>
        /// Sends RMD and closes the response at once; nothing is caught, so a server refusal
        /// reaches the caller as a WebException.
        /// </summary>
        public static void FTP_deleteFTPFolder(string dir, string host)
        {
            string username = "ftpuser@files.example";
            string password = "<FTP_PASSWORD>";
            string destination_dir = host + "/" + dir;

            var requestDir = (FtpWebRequest)WebRequest.Create(destination_dir);
            requestDir.Method = WebRequestMethods.Ftp.RemoveDirectory;
            requestDir.Credentials = new NetworkCredential(username, password);
            requestDir.GetResponse().Close();
        }

        /// <summary>
        /// Returns the bare names from an NLST listing. Each line is cut to the text after its last
        /// '/', so "dir/a.txt" becomes "a.txt". Reading stops at the first empty line or at the end
        /// of the stream, and any error is rethrown to the caller.
        /// </summary>
        public List<string> FTP_getAllFiles(string dirPath, string host)
        {
            String username = "ftpuser@files.example";
            String password = "<FTP_PASSWORD>";
            string sourceDir = host + "/" + dirPath;

            FtpWebRequest request;

            try
            {
                request = (FtpWebRequest)WebRequest.Create(sourceDir);
                request.Credentials = new NetworkCredential(username, password);
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream());
                List<string> mylist = new List<string>();
                string fileName = reader.ReadLine();
                while (!string.IsNullOrEmpty(fileName))
                {
                    string[] splitName;
                    splitName = fileName.Split('/');
                    fileName = splitName[splitName.Count() - 1];
                    mylist.Add(fileName);
                    fileName = reader.ReadLine();
                }
                reader.Close();
                return mylist;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
    }
}
