/*
 * Request body for a device query, holding an array of device strings that is empty until set.
 */
namespace CommonRegister.Models.HttpJsons
{
    public class DeviceQueryRequestData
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
}
