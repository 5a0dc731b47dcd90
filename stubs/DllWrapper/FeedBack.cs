// 桩：代替厂商 DllWrapper.dll 的反馈发送 FeedBack.SendMail。
// 不发邮件，而是把反馈投递到环境变量 COMMONREGISTER_FEEDBACK_OUTBOX 指定的本地发件箱目录：
// 每条反馈一个子目录，内含 feedback.txt（产品 ID、邮箱、内容）和附带的 zip。
using System;
using System.IO;

namespace DllWrapper.FeedBack
{
    /// <summary>
    /// 反馈发送
    /// </summary>
    public static class FeedBack
    {
        /// <summary>
        /// 发件箱目录的设置（环境变量名）
        /// </summary>
        public const string OutboxSetting = "COMMONREGISTER_FEEDBACK_OUTBOX";

        /// <summary>
        /// 投递反馈，返回是否成功
        /// </summary>
        public static bool SendMail(int pid, string email, string content, string zipPath)
        {
            try
            {
                string outbox = Environment.GetEnvironmentVariable(OutboxSetting);
                if (string.IsNullOrWhiteSpace(outbox))
                {
                    return false;
                }
                string dir = Path.Combine(outbox, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "feedback.txt"),
                    "pid: " + pid + Environment.NewLine + "email: " + email + Environment.NewLine + Environment.NewLine + content);
                if (!string.IsNullOrEmpty(zipPath))
                {
                    File.Copy(zipPath, Path.Combine(dir, Path.GetFileName(zipPath)));
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
