/*
 * Response shapes with an integer code and message; subclasses add a Data payload, either generic
 * or a string.
 */
namespace CommonRegister.Models.HttpJsons
{
    public class ResponseBase
    {
        public int Code { get; set; }
        public string Msg { get; set; }
    }
    public class ResponseDataBase<T> : ResponseBase
    {
        public T Data { get; set; }
        public ResponseDataBase()
        {
            // Generic responses start at code -1 until set, while ResponseData keeps the int
            // default of 0.
            this.Code = -1;
        }
    }
    public class ResponseData:ResponseBase 
    {
        public string Data{ get; set; }
    }

}
