/*
 * Data classes for the product permissions response: AccountPermissionsResponseData wraps an array
 * of ProductPermission. Each ProductPermission adds a product id, name, system and unit id to the
 * fields it inherits from LogonAuthData, and it turns the inherited expire_time into a display
 * string.
 */
using System;

namespace CommonRegister.Models.HttpJsons
{
    public class AccountPermissionsResponseData
    {
        /// <summary>
        /// Empty by default, so iterating the products of an unfilled response yields nothing
        /// instead of failing.
        /// </summary>
        ProductPermission[] _products = new ProductPermission[0];
        public ProductPermission[] products
        {
            get
            {
                return this._products;
            }
            set
            {
                this._products = value;
            }
        }

    }

    public class ProductPermission : LogonAuthData
    {
        int _pid = 0;
        public int pid
        {
            get
            {
                return this._pid;
            }
            set
            {
                this._pid = value;
            }
        }

        string _product_name = String.Empty;
        public string product_name
        {
            get
            {
                return this._product_name;
            }
            set
            {
                this._product_name = value;
            }
        }

        string _system = String.Empty;
        public string system
        {
            get
            {
                return this._system;
            }
            set
            {
                this._system = value;
            }
        }

        int _unit_id = 0;
        public int unit_id
        {
            get
            {
                return this._unit_id;
            }
            set
            {
                this._unit_id = value;
            }
        }

        public string ExpireDate
        {
            get
            {
                ulong utime = 0;
                DateTime dtstart = default(DateTime), dtEnd = default(DateTime);
                utime = this.expire_time;
                // A zero expiry is treated as no expiry at all, and the fixed never-expires text
                // is returned instead of a date.
                if (utime == 0)
                {
                    return "永不过期";
                }

                // Converts the 1970-01-01 epoch to local time, so adding the seconds gives a local
                // wall-clock time. For example, an expire_time of 3600 is shown as one hour after
                // the epoch in the local zone.
                dtstart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                dtEnd = dtstart.AddSeconds(utime);
                // 24-hour format with seconds.
                return dtEnd.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}
