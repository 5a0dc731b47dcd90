/*
 * Request and response bodies for device registration. The request lists device strings, and the
 * response carries a LogonAuthData.
 */
using CommonRegister;

namespace CommonRegister.Models.HttpJsons
{
    public class DeviceRegisterRequestJson
    {
        string[] _devices = new string[0];
        public string[] devices
        {
            get
            {
                return this._devices;
            }
            set
            {
                this._devices = value;
            }
        }
    }

    public class DeviceRegisterResponseData
    {
        /// <summary>
        /// Starts as a new instance, so auth is never null unless a caller assigns null.
        /// </summary>
        LogonAuthData _auth = new LogonAuthData();
        public LogonAuthData auth
        {
            get
            {
                return this._auth;
            }
            set
            {
                this._auth = value;
            }
        }
    }
}
