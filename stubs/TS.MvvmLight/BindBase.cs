// 桩：代替厂商 TS.MvvmLight.dll 的 BindBase（可绑定对象基类），属性变更通知交给 CommunityToolkit.Mvvm 的 ObservableObject。
using CommunityToolkit.Mvvm.ComponentModel;

namespace TS.MvvmLight
{
    /// <summary>
    /// 可绑定对象基类
    /// </summary>
    public class BindBase : ObservableObject
    {
        protected void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
