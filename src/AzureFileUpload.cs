using System;
using System.IO;
using System.Windows.Forms;
using Azure.Storage.Blobs;
using Microsoft.Win32;

namespace POSRest
{
    class AzureFileUpload
    {
        public static void UploadFile()
        {
            try
            {
                // The setting AZURE_STORAGE_CONNECTION_STRING points the upload at another storage
                // service, e.g. a local Azurite ("UseDevelopmentStorage=true").
                string conn = Environment.GetEnvironmentVariable("AZURE_STORAGE_CONNECTION_STRING") ??
                    "DefaultEndpointsProtocol=https;AccountName=exampleaccount;AccountKey=<ACCOUNT_KEY>;EndpointSuffix=core.windows.net";
                string link = "fileupload";
                string folderPath = @"C:\Csharp\POS\bin\Debug";
                string Filename = "temp.txt";
                File.OpenRead(Path.Combine(folderPath, Filename)).Dispose();
                BlobContainerClient cont = new BlobContainerClient(conn, link);
                BlobClient blob = cont.GetBlobClient("temp.txt");
                string path = "temp.txt";
                // This relative path resolves against the process's current working directory.
                using (FileStream file = File.OpenRead(path))
                {
                    // The upload runs synchronously, so UploadFile returns after it finishes and
                    // any failure reaches the catch below.
                    blob.Upload(file);
                    Console.WriteLine("Upload complete");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error :" + ex);
            }
        }
    }
}
