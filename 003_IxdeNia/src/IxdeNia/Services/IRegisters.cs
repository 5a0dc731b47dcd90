namespace IxdeNia.Services
{
    /// <summary>
    /// 注册接口(由宿主程序实现,通过 InitRegisters 传入)
    /// </summary>
    public interface IRegisters
    {
        /// <summary>
        /// 用购买得到的邮箱和激活码激活,返回是否成功
        /// </summary>
        bool IEmailAndCodeRegister(string email, string code);

        /// <summary>
        /// 打开宿主的注册窗体并填入邮箱和激活码
        /// </summary>
        void SetEmailAndCodeOnRegisterWin(string email, string code);
    }
}
