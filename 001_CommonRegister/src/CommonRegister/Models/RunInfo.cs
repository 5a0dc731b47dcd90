/*
 * Carries a run's result code, an optional payload and its done and total counts, with Percent
 * derived from the counts. For example, 3 done of 4 gives 75. When TotalCount is 0, the double
 * division yields infinity or NaN instead of throwing.
 */
namespace CommonRegister.Models
{
    class RunInfo
    {
        /// <summary>
        /// 0:成功
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// 成功注册对象数，已完成作业对象数
        /// </summary>
        public int SucceedOrDoneCount { get; set; }
        public int TotalCount { get; set; }
        public object Obj { get; set; }
        public double Percent => (double)this.SucceedOrDoneCount / this.TotalCount * 100;

        public RunInfo()
        {

        }
        public RunInfo(int code = 0, object obj = null, int succeedOrDoneCount = 0, int totalcount = 0)
        {
            this.Code = code;
            this.Obj = obj;
            this.SucceedOrDoneCount = succeedOrDoneCount;
            this.TotalCount = totalcount;
        }
    }
}
