// 桩：代替厂商 TS.MvvmLight.dll 的 ViewModelBase（只用到设计模式判断 IsInDesignModeStatic）。
using System.ComponentModel;
using System.Windows;

namespace TS.MvvmLight
{
    /// <summary>
    /// 视图模型基类
    /// </summary>
    public class ViewModelBase : BindBase
    {
        /// <summary>
        /// 是否处于设计器中
        /// </summary>
        public static bool IsInDesignModeStatic
        {
            get { return DesignerProperties.GetIsInDesignMode(new DependencyObject()); }
        }
    }
}
