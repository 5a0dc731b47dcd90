/*
 * Shows a modal feedback window on the application's UI thread, and packs a directory's files into
 * one zip archive, optionally from a temporary copy. The static constructor runs
 * ResourceDictionaryHelper.Init first, so ShowFeedBackWin can fall back to that helper's current
 * culture and product ID. CreateZipFile works out the archive path and removes any old archive. It
 * can copy matching files into a Logs subfolder through CopyFile, then streams each file through
 * FileZipEntry into a single ZipOutputStream. The zip path logs its errors and swallows them,
 * while the window path logs and rethrows.
 */
using CommonRegister.Views;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using ICSharpCode.SharpZipLib.Zip;
using System.Globalization;
using CommonRegister.ViewModels;
using System.IO;

namespace CommonRegister.Helpers
{
    public class FeedBackHelper
    {
        static FeedBackHelper()
        {
            ResourceDictionaryHelper.Init();
        }

        [Obsolete("此方法已无效，请使用FeedbackCommon公共库",false)]
        public static void ShowFeedBackWin(CultureInfo culture = null, int pid = 0, string info = "", Window owner = null)
        {
            // Fails before any UI work when CommonUrlAction.CompressLog is unset, so the window
            // never opens without it.
            if (CommonUrlAction.CompressLog == null)
            {
                throw new Exception("CompressLog action is not set.");
            }
            if (culture == null)
            {
                culture = ResourceDictionaryHelper.CurrentCulture;
            }
            else
            {
                // A supplied culture reloads the language resources; a null culture reuses the
                // current one without reloading.
                ResourceDictionaryHelper.InitLanguageResource(culture);
            }
            if (pid == 0)
            {
                // A pid of 0 means the product ID configured in ResourceDictionaryHelper is used.
                pid = ResourceDictionaryHelper.ProductInfo.ProductID;
            }
            // Invoke blocks the caller until ShowDialog returns, and the window is built on the
            // dispatcher thread as WPF requires.
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    FeedBackView window = new FeedBackView(culture, pid, info);
                    // Every window shares the MainViewModel singleton, so its language and images
                    // are reset on that shared instance each time a window is shown.
                    window.DataContext = MainViewModel.Instance;
                    MainViewModel.Instance.CurrentLanguage = culture;
                    MainViewModel.Instance.InitImages();
                    // Only Arabic (two-letter code "ar") switches the layout to right-to-left.
                    if (culture.TwoLetterISOLanguageName == "ar")
                    {
                        window.FlowDirection = System.Windows.FlowDirection.RightToLeft;
                    }
                    if (owner != null)
                    {
                        window.Owner = owner;
                    }
                    window.ShowDialog();
                }
                catch (Exception ex)
                {
                    WriteLog("ShowFeedBackWin：" + ex);
                    // The exception is logged, then rethrown, and it reaches the caller through
                    // Dispatcher.Invoke.
                    throw;
                }
            });
        }

        /// <summary> 
        /// 压缩文件 
        /// </summary> 
        /// <param name="filesPath">目录</param> 
        /// <param name="copy">是否先复制到Logs子目录再压缩，压缩后删除该子目录</param> 
        /// <param name="targetPath">在指定目录生成压缩文件，如果为空在原目录生成压缩文件</param> 
        [Obsolete("此方法已无效，请使用FeedbackCommon公共库", false)]
        public static void CreateZipFile(string filesPath, bool copy, string targetPath = "", string fileZipName = "", string fileType = "*")
        {
            string zipFilePath = "";
            // A missing source directory only prints to the console and returns, and no archive is
            // made.
            if (!System.IO.Directory.Exists(filesPath))
            {
                Console.WriteLine("Directory does not exist: {0}", filesPath);
                return;
            }
            if (string.IsNullOrEmpty(targetPath))
            {
                targetPath = filesPath;
            }
            if (string.IsNullOrEmpty(fileZipName))
            {
                // Paths are joined by plain concatenation with a backslash, e.g. targetPath
                // "C:\Temp" with no name gives "C:\Temp\CompressLog.zip".
                fileZipName = "\\CompressLog.zip";
            }
            else
            {
                fileZipName = string.Concat("\\", fileZipName);
            }
            zipFilePath = string.Concat(targetPath, fileZipName);
            // Any earlier archive is deleted so the new one starts empty.
            if (System.IO.File.Exists(zipFilePath))
            {
                System.IO.File.Delete(zipFilePath);
            }

            if (copy)
            {
                var dir = new DirectoryInfo(filesPath);
                // CreateSubdirectory also succeeds when Logs already exists, and CopyFile skips
                // files that are already there.
                dir.CreateSubdirectory("Logs");
                string logsPath = System.IO.Path.Combine(filesPath, "Logs");
                CopyFile(filesPath, logsPath, fileType);
                // From here on filesPath names the copy, so the zip reads it and the cleanup below
                // deletes it.
                filesPath = logsPath;
            }
            try
            {
                // GetFiles lists only top-level files, so the Logs subfolder itself is never
                // zipped.
                var filenames = Directory.GetFiles(filesPath);
                using (ZipOutputStream s = new ZipOutputStream(File.Create(zipFilePath)))
                {
                    s.SetLevel(9);
                    byte[] buffer = new byte[51200];
                    foreach (string file in filenames)
                    {
                        // The filter is a substring test on the lowercased extension with its dot,
                        // e.g. fileType "log" matches ".log" and ".logx".
                        if (fileType != "*" && System.IO.Path.GetExtension(file).ToLower().Contains(fileType))
                        {
                            FileZipEntry(file, s, buffer);

                        }
                        else if (fileType == "*")
                        {
                            FileZipEntry(file, s, buffer);
                        }
                    }
                    s.Finish();
                    s.Close();
                }
                if (copy)
                {
                    // The temporary copy is removed with its contents on success; the catch block
                    // removes it on failure.
                    System.IO.Directory.Delete(filesPath, true);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception during processing {0}", e);
                LogHelper.WriteExceptionLog("CreateZipFile：", e);
                if (copy && Directory.Exists(filesPath))
                {
                    System.IO.Directory.Delete(filesPath, true);
                }
            }
        }

        private static void FileZipEntry(string file, ZipOutputStream s, byte[] buffer)
        {
            // Entries use the bare file name and the current time, not the file's own timestamp.
            ZipEntry entry = new ZipEntry(System.IO.Path.GetFileName(file));
            entry.DateTime = DateTime.Now;
            s.PutNextEntry(entry);
            using (System.IO.FileStream fs = System.IO.File.OpenRead(file))
            {
                int sourceBytes;
                do
                {
                    // The shared 51200-byte buffer is refilled until Read returns 0; the final
                    // zero-length Write adds nothing.
                    sourceBytes = fs.Read(buffer, 0, buffer.Length);
                    s.Write(buffer, 0, sourceBytes);
                } while (sourceBytes > 0);
            }
        }

        /// <summary>     
        /// 拷贝目录下所有文件到另一个目录     
        /// </summary>     
        /// <param name="src">源目录</param>     
        /// <param name="fileType">文件类型(*表示所有文件).</param>    
        /// <param name="saveFilePath">目标目录</param>
        [Obsolete("此方法已无效，请使用FeedbackCommon公共库", false)]
        public static void CopyFile(string src, string saveFilePath, string fileType = "*")
        {
            string[] srcArray = Directory.GetFiles(src);
            for (int i = 0; i < srcArray.Length; i++)
            {
                string zipLogFile = srcArray[i];
                if (fileType == "*")
                {
                    string filename = string.Concat(saveFilePath, "\\", System.IO.Path.GetFileName(zipLogFile));
                    // Files already in the destination are kept, so the overwrite flag matters
                    // only if a file shows up between the check and the copy.
                    if (!File.Exists(filename))
                    {
                        File.Copy(zipLogFile, filename, true);
                    }
                }
                else if (System.IO.Path.GetExtension(zipLogFile).ToLower().Contains(fileType))
                {
                    string filenameSingle = saveFilePath + "\\" + System.IO.Path.GetFileName(zipLogFile);
                    if (!File.Exists(filenameSingle))
                    {
                        File.Copy(zipLogFile, filenameSingle, true);
                    }
                }
            }
        }

        internal static void WriteLog(string log)
        {
            // The prefix tags feedback-window messages in the shared log.
            LogHelper.WriteLog("[FeedBack Show Windows]" + log);
        }
    }
}
