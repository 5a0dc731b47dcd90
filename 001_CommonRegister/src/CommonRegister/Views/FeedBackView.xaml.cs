/*
 * Implements a feedback window that validates an email address and a message, then sends them
 * along with page state and optional attachments. Submit captures the form values on the UI thread
 * and starts a background task. That task stages the selected .log files and up to two screenshots
 * in a logCut folder, zips them to logs.zip and calls FeedBack.SendMail. It then marshals back to
 * the dispatcher to show a success or failure dialog. The image list and two cached path fields
 * are kept in step by RefreshImgName, which every add or delete handler calls afterwards.
 */
using CommonRegister.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CommonRegister.Helpers;
using System.Threading.Tasks;
using CommonRegister.HelpersInternal;
using System.Globalization;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CommonRegister.Views
{
    public partial class FeedBackView : Window
    {
        /// <summary>
        /// Compared against the culture's two-letter ISO code; when it matches, the sending dialog
        /// is mirrored right-to-left.
        /// </summary>
        private const string RightToLeftLanguage = "ar";

        /// <summary>
        /// Passed unchanged as the first argument of SendMail.
        /// </summary>
        public int _pid;
        /// <summary>
        /// Only its TwoLetterISOLanguageName is read, in Btn_Submit_Click.
        /// </summary>
        public CultureInfo _language;

        private ScrollViewer scrollViewer;
        public ScrollViewer ScrollViewer 
        {
            get { return scrollViewer; }  
            set { this.scrollViewer = value; }
        }
        /// <summary>
        /// Appended to the mail body after the page-state label.
        /// </summary>
        public string _info;
        //图片筛选删除功能
        ArrayList imgNameFileList;
        /// <summary>
        /// Copies of the list entries shown in the first and second label; the delete handlers
        /// remove by these values, so they must be refreshed after every list change.
        /// </summary>
        private string imgNameFilePath1;
        private string imgNameFilePath2;

        /// <summary>
        /// 意见反馈初始化
        /// </summary>
        public FeedBackView(CultureInfo culture, int getPid , string info)
        {
            // Holds at most two image paths in selection order; AddImg_Click rejects duplicates.
            this.imgNameFileList = new ArrayList();
            InitializeComponent();
            this._pid = getPid;
            this._language = culture; 
            this._info = info;       
            ResourceDictionaryHelper.SetFontFamilyForWindow(this); 
        }

        /// <summary>
        /// 弹框关闭按钮
        /// </summary>
        private void Btn_close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 窗体拖动
        /// </summary>
        private void TitleBarGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws when the left mouse button is not pressed, for example on a right
            // click, so the exception is swallowed to keep other buttons harmless.
            try
            {
                this.DragMove();
            }
            catch { }
        }

        /// <summary>
        /// 邮箱格式验证
        /// </summary>
        /// <param name="email">邮箱地址</param>
        /// <returns>验证结果</returns>
        private static bool IsEmail(string email)
        {
            // Null or empty input fails before the regex runs.
            if (string.IsNullOrEmpty(email))
                return false;
            email = email.Trim();
            return new Regex(@"^([a-zA-Z0-9_\-\.])+@([a-zA-Z0-9_\-])+((\.[a-zA-Z0-9_-]{2,}){1,2})$", RegexOptions.IgnoreCase).IsMatch(email);
        }

        /// <summary>
        /// 提交按钮
        /// </summary>
        private void Btn_Submit_Click(object sender, RoutedEventArgs e)
        {
            BrushConverter bc = new BrushConverter();
            // Error brush applied to whichever field fails validation.
            Brush br = (Brush)bc.ConvertFromString("#FFCE6A6A");

            // Both checks must pass; otherwise the else branch marks each failing field
            // separately.
            if (IsEmail(emailTbox.Text) && !string.IsNullOrEmpty(feedBackContentTxt2.Text))
            {
                enterEmailErrorTxt.Visibility = Visibility.Hidden;
                emailTbox.BorderBrush = Brushes.Transparent;
                feedBackContentTxt2.BorderBrush = Brushes.Transparent;

                // Body layout: fixed tag, first text box, newline, second text box, newline,
                // page-state label and _info.
                var contentext = "[微信和QQ打包工具]" + feedBackContentTxt1.Text + "\n" + feedBackContentTxt2.Text + "\n页面状态：" + _info;
                var emailText = emailTbox.Text;
                // Values are read here because WPF controls cannot be touched from the background
                // task.
                var ischeckLog = logsCheckBox.IsChecked.Value;

                //禁用按钮
                btn_Submit.IsEnabled = false;

                //打开遮罩层
                FeedbackDialogMessageBox dialogMessageBox = new FeedbackDialogMessageBox(CommonRegister.HelpersInternal.FeedBackState.IsSending);
                // The dialog shares the application-wide view model instance.
                dialogMessageBox.DataContext = MainViewModel.Instance;

                if (_language.TwoLetterISOLanguageName == RightToLeftLanguage)
                {
                    dialogMessageBox.FlowDirection = System.Windows.FlowDirection.RightToLeft;
                }

                // Makes the dialog owned by, and modal over, this window.
                dialogMessageBox.Owner = this;

                #region==DelayBindHelper==
                Task.Factory.StartNew(() =>
                 {                         
                     // Pauses the worker for 100 ms before any file work starts.
                     System.Threading.Thread.Sleep(100);
                     bool isSent = false;

                     try
                     {
                         // Stays null when neither logs nor images are chosen, so SendMail then
                         // receives no attachment path.
                         string fileZipPath = null;

                         //压缩日志文件夹
                         var sourcePath = CommonUrlAction.CompressLog?.Invoke();
                         // logCut is a staging folder under the compressed log folder; deleting
                         // any leftover first keeps files from an earlier submission out of the
                         // zip.
                         var logcutPath = Path.Combine(sourcePath, "logCut");
                         if (Directory.Exists(logcutPath))
                         {
                             Directory.Delete(logcutPath, true);
                         }

                         if (ischeckLog)
                         {
                             DirectoryInfo directoryInfo = new DirectoryInfo(sourcePath);
                             directoryInfo.CreateSubdirectory("logCut");
                             // Copies the .log files from the source folder into the staging
                             // folder through the helper.
                             FeedBackHelper.CopyFile(sourcePath, logcutPath, ".log");

                             //复制文件
                             if (imgNameFileList.Count > 0)
                             {
                                 int imageIndex = 1;
                                 foreach (string imgarea in imgNameFileList)
                                 {
                                     // Each image is renamed to a fixed prefix, a 1-based index
                                     // and its original extension, overwriting any existing file;
                                     // for example, a second image x.jpg becomes prefix2.jpg.
                                     File.Copy(imgarea, string.Format(@"{0}\截图{1}{2}", logcutPath, imageIndex, Path.GetExtension(imgarea)), true);
                                     imageIndex++;
                                 }
                             }
                             FeedBackCreateZipFile(logcutPath, sourcePath);
                             // This path must match the zipName that FeedBackCreateZipFile appends
                             // to the same folder.
                             fileZipPath = sourcePath + @"\logs.zip";
                         }
                         else if (imgNameFileList.Count > 0)
                         {
                             //创建文件夹压缩
                             DirectoryInfo directoryInfo = new DirectoryInfo(sourcePath);
                             // Images only: the staging folder is created without copying any
                             // logs.
                             directoryInfo.CreateSubdirectory("logCut");

                             //复制文件
                             int imageIndex = 1;
                             foreach (string imgarea in imgNameFileList)
                             {
                                 File.Copy(imgarea, string.Format(@"{0}\截图{1}{2}", logcutPath, imageIndex, Path.GetExtension(imgarea)), true);
                                 imageIndex++;
                             }

                             FeedBackCreateZipFile(logcutPath, sourcePath);
                             fileZipPath = sourcePath + @"\logs.zip";
                         }

                         // The staging folder is removed before sending; logs.zip, written beside
                         // it, remains.
                         if (Directory.Exists(logcutPath))
                         {
                             Directory.Delete(logcutPath, true);
                         }


                         // The return still runs the finally block, which reads isSent.
                         isSent = DllWrapper.FeedBack.FeedBack.SendMail(this._pid, emailText, contentext, fileZipPath);
                         return;
                     }
                     catch (Exception ex)
                     {
                         // isSent stays false here, so the failure dialog is shown.
                         LogHelper.WriteExceptionLog("意见反馈FeedBack_btn_CreateBuild_Click：", ex);
                     }
                     finally
                     {
                         // Hiding the window and updating the dialog must run on the UI thread.
                         System.Windows.Application.Current.Dispatcher.Invoke((Action)(delegate
                         {
                             try
                             {
                                 if (isSent)
                                 {
                                     // The window is hidden only when sending succeeded.
                                     this.Hide();
                                     dialogMessageBox.FeedBackMessageBox(FeedBackState.SendSuccess);

                                 }
                                 else
                                 {
                                     dialogMessageBox.FeedBackMessageBox(FeedBackState.SendFailed);

                                 }
                             }
                             catch { }
                             // The button is re-enabled on both outcomes, even if the dialog call
                             // throws.
                             this.btn_Submit.IsEnabled = true;
                         }));
                     }
                 });
                #endregion

                // ShowDialog blocks this handler but runs a nested message loop, so the Invoke
                // from the finally block can execute while the dialog is open.
                dialogMessageBox.ShowDialog();
            }
            else 
            {
                if (IsEmail(emailTbox.Text))
                {
                    emailTbox.BorderBrush = Brushes.Transparent;
                    enterEmailErrorTxt.Visibility = Visibility.Hidden;
                }
                else
                {
                    emailTbox.BorderBrush = br;
                    // An invalid address is cleared as well as highlighted.
                    emailTbox.Text = "";
                    enterEmailErrorTxt.Visibility = Visibility.Visible;
                }

                if (string.IsNullOrEmpty(feedBackContentTxt2.Text))
                {
                    feedBackContentTxt2.BorderBrush = br;
                }
                else
                {
                    feedBackContentTxt2.BorderBrush = Brushes.Transparent;
                }
            }
        }
        /// <summary>
        /// 压缩并去除压缩后生存的文件
        /// </summary>
        /// <param name="filesPath"></param>
        private void FeedBackCreateZipFile(string filesPath , string targetPath )
        {
            // The leading backslash lets the name be concatenated directly onto targetPath.
            string zipName = @"\logs.zip";

            if (Directory.Exists(filesPath))
            {
                string path = targetPath + zipName;
                // Any archive from a previous submission is removed first.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                try
                {
                    // Only top-level files are zipped; subfolders are ignored.
                    string[] filenames = Directory.GetFiles(filesPath);
                    using (ZipOutputStream s = new ZipOutputStream(File.Create(path)))
                    {
                        // SharpZipLib levels run from 0 to 9, and 9 gives maximum compression.
                        s.SetLevel(9); // 压缩质量和压缩速度的平衡点

                        byte[] buffer = new byte[1024 * 50];

                        foreach (string file in filenames)//压缩文件
                        {
                            // The entry uses the bare file name, so the archive is flat; its
                            // timestamp is the current time, not the file's.
                            ZipEntry entry = new ZipEntry(Path.GetFileName(file));
                            entry.DateTime = DateTime.Now;
                            s.PutNextEntry(entry);

                            using (FileStream fs = File.OpenRead(file))
                            {
                                int sourceBytes;
                                do
                                {
                                    // The loop ends when Read returns 0; that final Write of zero
                                    // bytes adds nothing.
                                    sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                    s.Write(buffer, 0, sourceBytes);
                                } while (sourceBytes > 0);
                            }
                        }
                        // Finish writes the zip central directory before the stream is closed.
                        s.Finish();
                        s.Close();                  
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("FeedBackCreateZipFile: {0}", ex);
                    // Errors are logged and not rethrown, so the submit task still sends using the
                    // zip path it built.
                    LogHelper.WriteExceptionLog("FeedBackCreateZipFile：", ex);
                }
            }
            else
            {
                // A missing source folder is logged with its path and no archive is written.
                LogHelper.WriteLog("FeedBackCreateZipFile：" + filesPath);
            }
        }

        /// <summary>
        /// 文件上传
        /// </summary>
        private void AddImg_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // One file per pick; repeated clicks add further images.
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = ("Image File(*.png,*.jpg,*.jpeg)|*.png;*.jpg;*.jpeg");

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string fileAddr = openFileDialog.FileName;

                // A path already in the list leaves the list unchanged, but the labels are still
                // refreshed.
                if (!imgNameFileList.Contains(fileAddr))
                {
                    // When the list is full, the oldest entry is dropped first: [A,B] plus C gives
                    // [B,C].
                    if (imgNameFileList.Count >= 2)
                        imgNameFileList.RemoveAt(0);

                    imgNameFileList.Add(fileAddr);
                }

                RefreshImgName();
            }
        }
    
        /// <summary>
        /// 图片名称刷新
        /// </summary>
        private void RefreshImgName()
        {
            // With no images, both labels and cached paths are cleared and the two-image hint is
            // shown.
            if (imgNameFileList.Count == 0)
            {
                imgName1Txt.Content = null;
                imgName1Txt.ToolTip = null;
                imgName2Txt.Content = null;
                imgName2Txt.ToolTip = null;
                imgNameFilePath1 = null;
                imgNameFilePath2 = null;
                mostTwoImg.Visibility = Visibility.Visible;
            }
            else if (imgNameFileList.Count == 1)
            {
                imgName1Txt.Content = Path.GetFileName(imgNameFileList[0].ToString());
                imgName1Txt.ToolTip = Path.GetFileName(imgNameFileList[0].ToString());
                imgName2Txt.Content = null;
                imgName2Txt.ToolTip = null;
                imgNameFilePath1 = imgNameFileList[0].ToString();
                imgNameFilePath2 = null;
                // Fewer than two images keeps the add button enabled.
                addImg.IsEnabled = true;
                mostTwoImg.Visibility = Visibility.Collapsed;
            }
            else if (imgNameFileList.Count == 2)
            {
                imgName1Txt.Content = Path.GetFileName(imgNameFileList[0].ToString());
                imgName1Txt.ToolTip = Path.GetFileName(imgNameFileList[0].ToString());
                imgName2Txt.Content = Path.GetFileName(imgNameFileList[1].ToString());
                imgName2Txt.ToolTip = Path.GetFileName(imgNameFileList[1].ToString());
                imgNameFilePath1 = imgNameFileList[0].ToString();
                imgNameFilePath2 = imgNameFileList[1].ToString();
                // Reaching two images disables the add button.
                addImg.IsEnabled = false;
                mostTwoImg.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 图片删除按钮1
        /// </summary>
        private void ImgName1Txt_Click(object sender, RoutedEventArgs e)
        {
            // Removal uses the cached path of the first label, then the labels shift so the
            // remaining image moves to the first slot.
            if (imgNameFileList.Contains(imgNameFilePath1))
            {
                imgNameFileList.Remove(imgNameFilePath1);
            }
            RefreshImgName();
        }

        /// <summary>
        /// 图片删除按钮2
        /// </summary>
        private void ImgName2Txt_Click(object sender, RoutedEventArgs e)
        {
            // Removal uses the cached path of the second label; when it is null, Contains fails
            // and only the refresh runs.
            if (imgNameFileList.Contains(imgNameFilePath2))
            {
                imgNameFileList.Remove(imgNameFilePath2);
            }
            RefreshImgName();
        }
    }
}
