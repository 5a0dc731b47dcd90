/*
 * Plain data classes for the logon exchange: a request body carrying credentials and device
 * details, and the response data with its nested LogonAuthData. LogonAuthData holds license quota
 * counters and a Unix-seconds expiry, derives IsExpired from that expiry, and overrides Equals and
 * GetHashCode so that two instances compare by value.
 */
using System;

namespace CommonRegister.Models.HttpJsons
{
    public class LogonRequestJson
    {
        public int pid { get; set; }

        public string username { get; set; }

        public string sms_code { get; set; } = "";

        public string password { get; set; }

        public string uuid { get; set; }

        public string[] devices { get; set; }

        public string license_id { get; set; }

        /// <summary>
        /// Stays null unless a third-party sign-in fills it in.
        /// </summary>
        public ThirdVertifyInfo third_verify_info { get; set; } = null;

        /// <summary>
        /// 1：截图工具，2：截词工具
        /// </summary>
        public int platform { get; set; }

        public string ip { get; set; } = "";

        public string equipment { get; set; } = "";
    }

    public class ThirdVertifyInfo
    {
        public string code { get; set; }

        public string userId { get; set; }

        public string fullName { get; set; }

        public string identityToken { get; set; }
    }

    public class LogonResponseData
    {
        public string uid { get; set; }

        public ulong login_time { get; set; } = 0;

        public string access_token { get; set; }

        public string email { get; set; }

        public string phone { get; set; }

        /// <summary>
        /// Starts as an empty instance, so code reading auth right after construction gets zeroed
        /// counters rather than a null reference.
        /// </summary>
        public LogonAuthData auth { get; set; } = new LogonAuthData();

        public string Password { get; set; }
        public string RegisterPCID { get; set; }
    }

    #region LogonAuthData
    public class LogonAuthData
    {
        public ulong expire_time { get; set; } = 0;

        public int pcs { get; set; } = 0;
        public int used_pcs { get; set; } = 0;
        public int total_pcs { get; set; } = 0;

        public int devices { get; set; } = 0;
        public int used_devices { get; set; } = 0;
        public int total_devices { get; set; } = 0;

        public string kit_reg_code { get; set; }

        public string parent_pid { get; set; }

        /// <summary>
        /// 默认未到期
        /// </summary>
        public bool IsExpired
        {
            get
            {
                ulong local_time = expire_time;

                // An expire_time of zero means no expiry is set, so the data counts as not
                // expired.
                if (local_time == 0)
                    return false;

                // Converts the Unix epoch to local time and adds expire_time as seconds. For
                // example, 86400 lands one day after the epoch, which is already past, so
                // IsExpired returns true.
                DateTime Time = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                var time = Time.AddSeconds(local_time);

                // Compares against local DateTime.Now, so both sides of the comparison are in
                // local time.
                if (DateTime.Now > time) return true;
                else return false;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Requires the exact same runtime type, so a derived instance never equals a base
            // LogonAuthData.
            if (GetType() == obj.GetType())
            {
                if (obj is LogonAuthData _obj)
                {
                    if (pcs != _obj.pcs)
                        return false;

                    if (total_pcs != _obj.total_pcs)
                        return false;

                    if (used_pcs != _obj.used_pcs)
                        return false;

                    if (devices != _obj.devices)
                        return false;

                    if (total_devices != _obj.total_devices || used_devices != _obj.used_devices)
                        return false;

                    if (expire_time != _obj.expire_time)
                        return false;

                    // Strings compare by value here, and two nulls count as equal.
                    if (parent_pid != _obj.parent_pid || this.kit_reg_code != _obj.kit_reg_code)
                        return false;
                    return true;
                }
                else
                {
                    return base.Equals(obj);
                }
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // kit_reg_code is left out of the hash. Every field that is hashed is also compared in
            // Equals, so equal instances still get equal hash codes.
            return HashCode.Combine(pcs, total_pcs, used_pcs, devices, total_devices, used_devices, expire_time, parent_pid);
        }
    }
    #endregion

    public class OrderInfoJson
    {
        public string Email { get; set; }

        public string Code { get; set; }

        public OrderInfoJson()
        {

        }
    }
}
