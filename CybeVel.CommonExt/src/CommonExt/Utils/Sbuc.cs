/*
 * Checks a remote text file for a newer application version and launches the Windows installer on
 * the package it names. ReadUpdatefile must succeed first, because it stores the version and
 * download location in static fields that NewVersion and RunEXE read later. RunEXE hands msiexec
 * to a background worker and returns at once.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace CybeVel.CommonExt.Utils
{
    public sealed class SBUC
    {
        static private string _filename = "update.txt";
        static private string _uRIUpdateFile = CybeVel.CommonExt.Base.AppOption.UpdateURI;
        static private string _downloadUrl;
        static private System.Version _newVersion = null;

        /// <summary>
        /// Reads the Update.txt
        /// </summary>
        static public bool ReadUpdatefile(ref string message)
        {
            try
            {

                ArrayList list = new ArrayList();
                // The base URI and file name are joined with no separator, so the URI has to
                // supply its own trailing slash.
                WebRequest req = WebRequest.Create(_uRIUpdateFile + _filename);

                using (WebResponse response = req.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        while (sr.Peek() > -1)
                        {
                            list.Add(sr.ReadLine());
                        }
                    }
                    _newVersion = new Version(list[0].ToString());
                    _downloadUrl = list[1].ToString();
                    return true;
                }

            }
            catch (NotSupportedException)
            {
                message = "Please verify the path or permission of file :" + _uRIUpdateFile;
                return false;
            }
            catch (ArgumentNullException)
            {
                message = "Please verify update file :" + _uRIUpdateFile;
                return false;
            }
            finally
            {
            }
        }

        static public bool NewVersion(Version currentVersion)
        {
            // Stays false until ReadUpdatefile has stored a version. For example, 2.1 against a
            // current 2.0.5 gives true.
            return _newVersion != null && _newVersion > currentVersion;
        }


        /// <summary>
        /// Installs the update package in the background
        /// </summary>
        static public bool RunEXE()
        {
            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
            worker.WorkerReportsProgress = false;
            worker.WorkerSupportsCancellation = false;
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(Worker_DoWork);

            worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            // True comes back as soon as the worker is queued, before msiexec starts, so it says
            // nothing about the install.
            worker.RunWorkerAsync();

            try
            {
                return true;
            }
            catch (Exception) { throw; }
        }

        static void Worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

        }

        static void Worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo()
            {
                FileName = "msiexec.exe",
                Arguments = "/i \"" + (_downloadUrl ?? "") + "\"",
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            Process process = new Process() { StartInfo = startInfo, EnableRaisingEvents = true };
            try
            {
                // If Start throws, BackgroundWorker passes the exception to the empty completed
                // handler, so it never reaches RunEXE's caller.
                process.Start();
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
