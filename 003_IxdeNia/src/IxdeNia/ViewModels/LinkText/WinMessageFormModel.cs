/*
 * View model holding one string for a message box, set from the constructor argument and exposed
 * through SelectTemplate for binding.
 */
using IxdeNia.Helpers.Context;

namespace IxdeNia.ViewModels.LinkText
{
    /// <summary>
    /// 消息提示框
    /// </summary>
    public class WinMessageFormModel : ContextBase
    {
        /// <summary>
        /// 选中的文本
        /// </summary>
        private string _selectTemplate;

        public WinMessageFormModel(string select)
        {
            // Assigning through the property instead of the field also raises the change
            // notification.
            SelectTemplate = select;
        }

        /// <summary>
        /// 选中的文本绑定属性
        /// </summary>
        public string SelectTemplate
        {
            get => _selectTemplate;
            set
            {
                _selectTemplate = value;
                // Raised on every set, even when the value is unchanged; the literal must match
                // the property name.
                OnPropertyChanged("SelectTemplate");
            }
        }
    }
}
