/*
 * Static view helpers that read application resources as text, search or update the visual tree
 * recursively, and clip an element to a circle or a rounded rectangle. The clip helpers read
 * ActualWidth and ActualHeight at call time, so the element must already have been laid out.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 视图帮助类
    /// </summary>
    internal class ViewHelper
    {
        public static string GetResource(string key)
        {
            return Application.Current.TryFindResource(key).ToString();
        }

        ///  递归查找所有属性等于值相等的子元素
        internal static T GetChildElement<T>(DependencyObject parent, string childName = "")
      where T : FrameworkElement
        {
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                // The search is depth-first and pre-order: each child is tested before its own
                // descendants, and the first match is returned. The type must equal T exactly, so
                // subclasses of T are skipped, and an empty childName matches any name.
                if ((child.GetType() == typeof(T)) && ((child as T).Name == childName || childName == ""))
                {
                    return (T)child;
                }
                var result = GetChildElement<T>(child, childName);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// 递归设置子元素阅读方向
        /// </summary>
        /// <param name="parent">父元素</param>
        /// <param name="value">阅读方向</param>
        internal static void SetFlowDirection(DependencyObject parent, FlowDirection value)
        {
            if (parent is FrameworkElement fe)
            {
                fe.FlowDirection = value;
            }
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                SetFlowDirection(VisualTreeHelper.GetChild(parent, i), value);
            }
        }

        /// <summary>
        /// 控件裁剪成圆形
        /// </summary>
        internal static void ClipCircle(FrameworkElement fe)
        {
            double radiusX, radiusY;
            radiusX = fe.ActualWidth / 2;
            radiusY = fe.ActualHeight / 2;
            // For example, a 100x60 element gives a centre of (50,30) with radii 50 and 30, an
            // ellipse that fills its bounds.
            fe.Clip = new EllipseGeometry(new Point(radiusX, radiusY), radiusX, radiusY);
        }

        /// <summary>
        /// 控件裁剪成圆角矩形
        /// </summary>
        internal static void ClipCornerRadius(FrameworkElement grid, double radiusX)
        {
            if (grid != null)
            {
                if (radiusX < 0)
                {
                    radiusX = 0;
                }
                // The value is halved before use, so radiusX 20 gives corners of radius 10.
                // Negative values become 0, and a null element is ignored.
                grid.Clip = new RectangleGeometry(new Rect(0, 0, grid.ActualWidth, grid.ActualHeight), radiusX / 2, radiusX / 2);
            }
        }
    }
}
