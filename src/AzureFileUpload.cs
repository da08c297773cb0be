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
                File.OpenRead(Path.Combine(folderPath, Filename));
                BlobContainerClient cont = new BlobContainerClient(conn, link);
                BlobClient blob = cont.GetBlobClient("temp.txt");
                string path = "temp.txt";
                // This relative path resolves against the process's current working directory.
                FileStream file = File.OpenRead(path);
                // The lambda runs synchronously up to its first await, so UploadFile returns
                // before the upload finishes, and failures after that point never reach the catch
                // below.
                new Action(async () =>
                {
                    await blob.UploadAsync(file);
                    Console.WriteLine("Upload complete");
                }).Invoke();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error :" + ex);
            }
        }
    }
}
