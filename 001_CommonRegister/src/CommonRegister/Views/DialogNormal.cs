/*
 * Adds runtime behavior to DialogBase. On load, the flow direction is set right-to-left when
 * ResourceDictionaryHelper.IsArabel is true and left-to-right otherwise. On every size change, a
 * named child Grid is clipped again to the window's corner radius.
 */
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using System.Windows;
using System.Windows.Controls;
namespace CommonRegister.Views
{
    public class DialogNormal : DialogBase
    {
        public DialogNormal()
        {
            Loaded += DialogNormal_Loaded;
            SizeChanged += DialogNormal_SizeChanged;
        }

        private void DialogNormal_Loaded(object sender, RoutedEventArgs e)
        {
            if (ResourceDictionaryHelper.IsArabel)
            {
                FlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                FlowDirection = FlowDirection.LeftToRight;
            }
        }

        private void DialogNormal_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Grid childElement = ViewHelper.GetChildElement<Grid>(this, Obfuscator.ObfuscatedStrings.Get(25262));
            ClipCornerRadius(childElement);
        }
    }
}
