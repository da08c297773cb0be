/*
 * Makes dated local copies of the appointment, customer, employee and income data folders and
 * keeps only the newest three days of copies. Each backup method builds today's folder name under
 * backupDirPath and copies the source folder's files into it through copyDir. It then lists every
 * subfolder of backupDirPath and recursively deletes any whose path is not today's, yesterday's or
 * the day before's. backupAll runs four of these in turn into the same dated folder. Other helpers
 * record the last backup date, build lists of date suffixes and compose FTP folder paths in the
 * same date format.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using BookKeeping;

namespace POSRest
{
    class Backup
    {
        FTP_utility FTP_utility = new FTP_utility();

        /// <summary>
        /// Copies only the files directly inside srcDir into backup_Dir, and subfolders of srcDir
        /// are not copied. A missing source leaves the backup folder empty or as it was. Any
        /// exception stops the copy at that file and is written to the console, prefixed with
        /// errorText. Callers then carry on with whatever was already copied.
        /// </summary>
        public void copyDir(string srcDir, string backup_Dir, string errorText)
        {   //create the backup directory if it doesn't exist

            try
            {
                // Creating the folder first means the dated folder exists even when the source
                // does not, so the callers' pruning step finds today's folder and keeps it.
                if (!Directory.Exists(backup_Dir))
                {
                    Directory.CreateDirectory(backup_Dir);
                }

                // Path.Combine does not add a second separator after this one, so each destination
                // is the backup folder plus the source file's own name.
                string destinationDir = backup_Dir + Path.DirectorySeparatorChar;

                //copy if the original source directory exist

                if (Directory.Exists(srcDir))
                {
                    foreach (string currentSrcPathName in Directory.GetFiles(srcDir))
                    {
                        string destinationFname = Path.GetFileName(currentSrcPathName);
                        string destinationPathName = Path.Combine(destinationDir, destinationFname);
                        // Overwrite is true, so a second run on the same day replaces the earlier
                        // copy. So does another source folder that holds a file with the same
                        // name, since the backup methods share one dated folder.
                        File.Copy(currentSrcPathName, destinationPathName, true);
                    }

                }
            }
            catch (Exception e)
            {
                Console.WriteLine("ERROR: " + errorText + " ; Exception " + e.ToString());
            }
        }

        /// <summary>
        /// Writes lastbackupdate.txt in the backup root as a single line holding today's date. The
        /// StreamWriter constructor creates the file or truncates an existing one. The path is
        /// plain concatenation, so backupDirPath must already end with a separator.
        /// </summary>
        public void updateLastBackupFile(dirPathDef dirPath)
        {
            string backupFileName = dirPath.backupDirPath + "lastbackupdate.txt";
            bool backupFileExist = File.Exists(backupFileName);

            // Update  todays date
            StreamWriter sw = new StreamWriter(backupFileName);
            // In a custom format the '/' is replaced by the current culture's date separator, so
            // the text is month, day and year joined by that separator.
            sw.WriteLine(System.DateTime.Today.ToString("MM/dd/yyyy"));
            sw.Close();
            // Update today's date
        }

        /// <summary>
        /// Copies the appointment folder into a folder named for today (MM_dd_yyyy) under the
        /// backup root. It then prunes that root so only the folders for today and the two previous
        /// days remain, deleting every other subfolder recursively whatever its name.
        /// </summary>
        public void backupAppointment(PathDirFuncs PathDirFuncs, dirPathDef dirPath)
        {
            try
            {
                //BACK UP Appointment


                //copy appointment files to 

                string todayDateStr = System.DateTime.Today.ToString("MM_dd_yyyy");
                string srcDir = dirPath.appointmentFileDirPath;
                // The folder name is appended directly to backupDirPath. For the folder to land
                // inside the root, and for the paths compared below to match what GetDirectories
                // returns, backupDirPath must end with a separator.
                string backup_Dir = dirPath.backupDirPath + todayDateStr;

                copyDir(srcDir, backup_Dir, "Appointment");

                // The listing is taken after the copy, so today's new folder is among the results.
                // Only subfolders are returned, so lastbackupdate.txt in the same root is not
                // touched by this loop.
                string[] directories = System.IO.Directory.GetDirectories(dirPath.backupDirPath);

                DateTime today = DateTime.Now;
                DateTime yesterday = today.AddDays(-1);
                DateTime beforeyesturday = today.AddDays(-2);

                // Despite the toDel names, these three paths are the ones kept. Now's date matches
                // Today's unless midnight passes between the calls. Example: run on the 10th, the
                // folders for the 10th, 9th and 8th survive, and a folder for the 7th is deleted.
                string toDelDate2 = dirPath.backupDirPath + today.ToString("MM_dd_yyyy");
                string toDelDate1 = dirPath.backupDirPath + yesterday.ToString("MM_dd_yyyy");
                string toDelDate0 = dirPath.backupDirPath + beforeyesturday.ToString("MM_dd_yyyy");


                for (int i = 0; i < directories.Length; i++)
                {
                    string backupDir = directories[i];

                    // The test is an exact, case-sensitive match of full paths. A folder whose
                    // name differs only in case, or any non-date folder placed in the root, is
                    // deleted.
                    if (backupDir != toDelDate2 && backupDir != toDelDate1 && backupDir != toDelDate0)
                    {
                        Directory.Delete(backupDir, true);
                    }
                }

                return;

            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: Exception " + ex.ToString());

            }

        }


        /// <summary>
        /// Runs the same steps as backupAppointment, with the customer folder as source and
        /// "Customer" as the error label. It copies into today's dated folder, then deletes every
        /// subfolder of the backup root other than the three newest dates.
        /// </summary>
        public void backupCustomer(PathDirFuncs PathDirFuncs, dirPathDef dirPath)
        {
            try
            {
                //BACK UP Customer

                //create new directory if it doesn't exist

                //copy Customer files to 


                string todayDateStr = System.DateTime.Today.ToString("MM_dd_yyyy");
                string srcDir = dirPath.customerFileDirPath;
                string backup_Dir = dirPath.backupDirPath + todayDateStr;

                copyDir(srcDir, backup_Dir, "Customer");

                string[] directories = System.IO.Directory.GetDirectories(dirPath.backupDirPath);

                DateTime today = DateTime.Now;
                DateTime yesterday = today.AddDays(-1);
                DateTime beforeyesturday = today.AddDays(-2);

                string toDelDate2 = dirPath.backupDirPath + today.ToString("MM_dd_yyyy");
                string toDelDate1 = dirPath.backupDirPath + yesterday.ToString("MM_dd_yyyy");
                string toDelDate0 = dirPath.backupDirPath + beforeyesturday.ToString("MM_dd_yyyy");


                for (int i = 0; i < directories.Length; i++)
                {
                    string backupDir = directories[i];

                    if (backupDir != toDelDate2 && backupDir != toDelDate1 && backupDir != toDelDate0)
                    {
                        Directory.Delete(backupDir, true);
                    }
                }

                return;

            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: Exception " + ex.ToString());

            }

        }

        /// <summary>
        /// Runs the same steps with the employee folder as source and "Employees" as the error
        /// label. It copies into today's dated folder and then applies the three-day pruning.
        /// </summary>
        public void backupEmployee(PathDirFuncs PathDirFuncs, dirPathDef dirPath)
        {
            try
            {
                //BACK UP Employee

                //create new directory if it doesn't exist

                //copy Employee files to 


                string todayDateStr = System.DateTime.Today.ToString("MM_dd_yyyy");
                string srcDir = dirPath.employeeFileDirPath;
                string backup_Dir = dirPath.backupDirPath + todayDateStr;

                copyDir(srcDir, backup_Dir, "Employees");

                string[] directories = System.IO.Directory.GetDirectories(dirPath.backupDirPath);

                DateTime today = DateTime.Now;
                DateTime yesterday = today.AddDays(-1);
                DateTime beforeyesturday = today.AddDays(-2);

                string toDelDate2 = dirPath.backupDirPath + today.ToString("MM_dd_yyyy");
                string toDelDate1 = dirPath.backupDirPath + yesterday.ToString("MM_dd_yyyy");
                string toDelDate0 = dirPath.backupDirPath + beforeyesturday.ToString("MM_dd_yyyy");


                for (int i = 0; i < directories.Length; i++)
                {
                    string backupDir = directories[i];

                    if (backupDir != toDelDate2 && backupDir != toDelDate1 && backupDir != toDelDate0)
                    {
                        Directory.Delete(backupDir, true);
                    }
                }

                return;

            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: Exception " + ex.ToString());

            }

        }


        /// <summary>
        /// Copies dirPath.incomeFileDirPath, labelled "Income" in errors, into today's dated
        /// folder. It then applies the same three-day pruning as the other backup methods.
        /// </summary>
        public void backupWorkLog(PathDirFuncs PathDirFuncs, dirPathDef dirPath)
        {
            try
            {
                //BACK UP Income

                //create new directory if it doesn't exist

                //copy Income files to 


                string todayDateStr = System.DateTime.Today.ToString("MM_dd_yyyy");
                string srcDir = dirPath.incomeFileDirPath;
                string backup_Dir = dirPath.backupDirPath + todayDateStr;

                copyDir(srcDir, backup_Dir, "Income");

                string[] directories = System.IO.Directory.GetDirectories(dirPath.backupDirPath);

                DateTime today = DateTime.Now;
                DateTime yesterday = today.AddDays(-1);
                DateTime beforeyesturday = today.AddDays(-2);

                string toDelDate2 = dirPath.backupDirPath + today.ToString("MM_dd_yyyy");
                string toDelDate1 = dirPath.backupDirPath + yesterday.ToString("MM_dd_yyyy");
                string toDelDate0 = dirPath.backupDirPath + beforeyesturday.ToString("MM_dd_yyyy");


                for (int i = 0; i < directories.Length; i++)
                {
                    string backupDir = directories[i];

                    if (backupDir != toDelDate2 && backupDir != toDelDate1 && backupDir != toDelDate0)
                    {
                        Directory.Delete(backupDir, true);
                    }
                }

                return;

            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: Exception " + ex.ToString());

            }

        }

        /// <summary>
        /// Takes only dirPath and copies dirPath.appointmentFileDirPath, the same source as
        /// backupAppointment, with "TechTurn" as the error label. The pruning afterwards is the
        /// same.
        /// </summary>
        public void backupTechTurn(dirPathDef dirPath)
        {
            try
            {
                //BACK UP TechTurn

                //create new directory if it doesn't exist

                //copy TechTurn files to 


                string todayDateStr = System.DateTime.Today.ToString("MM_dd_yyyy");
                string srcDir = dirPath.appointmentFileDirPath;
                string backup_Dir = dirPath.backupDirPath + todayDateStr;

                copyDir(srcDir, backup_Dir, "TechTurn");

                string[] directories = System.IO.Directory.GetDirectories(dirPath.backupDirPath);

                DateTime today = DateTime.Now;
                DateTime yesterday = today.AddDays(-1);
                DateTime beforeyesturday = today.AddDays(-2);

                string toDelDate2 = dirPath.backupDirPath + today.ToString("MM_dd_yyyy");
                string toDelDate1 = dirPath.backupDirPath + yesterday.ToString("MM_dd_yyyy");
                string toDelDate0 = dirPath.backupDirPath + beforeyesturday.ToString("MM_dd_yyyy");


                for (int i = 0; i < directories.Length; i++)
                {
                    string backupDir = directories[i];

                    if (backupDir != toDelDate2 && backupDir != toDelDate1 && backupDir != toDelDate0)
                    {
                        Directory.Delete(backupDir, true);
                    }
                }

                return;

            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: Exception " + ex.ToString());

            }

        }

       



        /// <summary>
        /// Runs the income, employee, appointment and customer backups in that order, all into the
        /// same dated folder, each followed by its own pruning pass. Each method traps its own
        /// exceptions and writes them to the console, so one failing step does not skip the rest.
        /// The message box here shows only exceptions that escape them.
        /// </summary>
        public void backupAll(PathDirFuncs PathDirFuncs, dirPathDef dirPath)
        {
            try
            {
                backupWorkLog(PathDirFuncs, dirPath);
                backupEmployee(PathDirFuncs, dirPath);
                backupAppointment(PathDirFuncs, dirPath);
                backupCustomer(PathDirFuncs, dirPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error backupAll: " + ex);


            }



        }

        // --------------------------------

        public List<string> get_todayAndPrevNdates(int nPrevDates)
        {
            // input = number of previous dates wanted as a String
            // output = nth previous dates (as a string) & Today (as a string) e.g. "_01_31_2014"

            List<string> retDateList = new List<string>();
            // Counting starts from now, so the list holds today followed by nPrevDates earlier
            // days in descending order. With zero or a negative count, only today is returned.
            // Example: nPrevDates = 2 gives three entries, for today, yesterday and the day
            // before, each written as "_" plus MM_dd_yyyy.
            DateTime today = DateTime.Now;
            
            string todayDateStr = "_" + today.ToString("MM_dd_yyyy");
            retDateList.Add(todayDateStr);

            for (int i = 0; i < nPrevDates; i++)
            {
                // Using i + 1 steps back one day per pass, so the first entry added here is
                // yesterday rather than a second copy of today.
                DateTime newDate = today.AddDays(-(i + 1));

                string newDateStr = "_" + newDate.ToString("MM_dd_yyyy");
                retDateList.Add(newDateStr);
            } // for n prev dates

            return retDateList;

        }


        /// <summary>
        /// Composes FTP folder URLs of the form host/MM_dd_yyyy/Category for today, yesterday and
        /// the day before. The categories are Income, Employees, Customer and Appointment,
        /// following the same date format and three-day window as the local pruning.
        /// </summary>
        public void backup_toFTP(dirPathDef dirPath)
        {
            // backup file to ftp

            // todays date and earlier in string format
            string todayDateStr = System.DateTime.Today.ToString("MM_dd_yyyy");
            string host_site = "ftp://203.0.113.10";


            DateTime today = DateTime.Now,
                yesterday = today.AddDays(-1),
                beforeyesturday = today.AddDays(-2);

            string todayFolderStr = today.ToString("MM_dd_yyyy"),
                yesterdayFolderStr = yesterday.ToString("MM_dd_yyyy"),
                beforeyesturdayFolderStr = beforeyesturday.ToString("MM_dd_yyyy");

            string todayBackupFrom = host_site + "/" + todayFolderStr;
            string yesterdayBackupFrom = host_site + "/" + yesterdayFolderStr;
            string beforeyesturdayBackupFrom = host_site + "/" + beforeyesturdayFolderStr;

            // The category names match the error labels the backup methods pass to copyDir.
            string todayIncomeBackupFrom = todayBackupFrom + "/" + "Income",
               todayEmployeeBackupFrom = todayBackupFrom + "/" + "Employees",
               todayCustomerBackupFrom = todayBackupFrom + "/" + "Customer",
               todayAppointmentBackupFrom = todayBackupFrom + "/" + "Appointment",
               yesterdayIncomeBackupFrom = yesterdayBackupFrom + "/" + "Income",
               yesterdayEmployeeBackupFrom = yesterdayBackupFrom + "/" + "Employees",
               yesterdayCustomerBackupFrom = yesterdayBackupFrom + "/" + "Customer",
               yesterdayAppowintmentBackupFrom = yesterdayBackupFrom + "/" + "Appointment",
               beforeyesterdayIncomeBackupFrom = beforeyesturdayBackupFrom + "/" + "Income",
               beforeyesterdayEmployeeBackupFrom = beforeyesturdayBackupFrom + "/" + "Employees",
               beforeyesterdayCustomerBackupFrom = beforeyesturdayBackupFrom + "/" + "Customer",
               beforeyesterdayAppowintmentBackupFrom = beforeyesturdayBackupFrom + "/" + "Appointment";

        }

      



    }
}
