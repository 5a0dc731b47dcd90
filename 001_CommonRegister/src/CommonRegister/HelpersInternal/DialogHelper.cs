/*
 * Shows modal WPF dialogs and tracks the one open for each key in a static dictionary, so a new
 * request for the same key first closes the earlier window. The public methods choose a window
 * factory and pass it to the private ShowDialog. That method evicts any existing dialog, builds
 * and registers a new one, then blocks in Window.ShowDialog until the window closes. Each window's
 * Closed handler removes its own key, which is what IsShowing reads.
 */
using CommonRegister.Helpers;
using CommonRegister.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace CommonRegister.HelpersInternal
{
    public class DialogHelper
    {
        static DialogHelper()
        {
            _dicShowing = new Dictionary<Type, DialogBase>();
        }

        static Dictionary<Type, DialogBase>
            _dicShowing;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowDialog(object content,
            Func<DialogBase> funcCreatNewDialog,
            double width = 700,
            string title = "",
            Func<bool> funcClickCloseButton = null,
            bool isSignton = false)
        {
            Type typeContent = content.GetType();
            // Singleton calls all share the MessageBoxContentSimple key, so any singleton dialog
            // replaces the previous one whatever its content type. Other calls replace only a
            // dialog showing content of the same runtime type.
            if (isSignton)
                typeContent = typeof(MessageBoxContentSimple);

            DialogBase dialog;
            _dicShowing.TryGetValue(typeContent, out dialog);
            if (dialog != null)
            {
                try
                {
                    // Closing raises the old window's Closed handler, which removes its key before
                    // the new dialog is added below. Errors from Close are ignored.
                    dialog.Close();
                }
                catch
                {
                }
                dialog = null;
            }

            if (dialog == null)
            {
                dialog = funcCreatNewDialog?.Invoke();
                // A WPF window cannot own itself. If the factory's window became
                // Application.Current.MainWindow, as the first window created does, it is centred
                // on screen instead.
                if (dialog != Application.Current.MainWindow)
                {
                    dialog.Owner = Application.Current.MainWindow;
                    dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
                else
                    dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                dialog.Closed += (s, e) =>
                {
                    _dicShowing.Remove(typeContent);
                };
                dialog.FuncManualCloseResult = funcClickCloseButton;
            }
            // The width argument is the content width, and horizontal padding is added to it: 700
            // with 10 left and 10 right gives 720. The opaque variant has zero padding, so its
            // window width stays at the requested width.
            dialog.Width = width + dialog.Padding.Left + dialog.Padding.Right;
            dialog.SetContent(content);
            dialog.ResizeMode = ResizeMode.NoResize;
            dialog.Title = title;
            // The key is added before ShowDialog because ShowDialog blocks until the window
            // closes, so IsShowing returns true while the dialog is open.
            if (!dialog.IsLoaded)
            {
                _dicShowing.Add(typeContent, dialog);
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Default factory: a DialogNormal with the theme corner radius and, when one is defined,
        /// the theme shadow effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DialogBase CreateNewDialog()
        {
            DialogNormal dialog = new DialogNormal();
            CommonAttachedHelper.SetCornerRadius(dialog, ResourceDictionaryHelper.WindowCorner);
            if (ResourceDictionaryHelper.WindowShadow != null)
                dialog.Effect = ResourceDictionaryHelper.WindowShadow;
            return dialog;
        }

        /// <summary>
        /// 以单例方式显示 Dialog
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowSingtonDialog(object content,
            double width = 700,
            string title = "",
            Func<bool> funcClickCloseButton = null)
        {
            ShowDialog(content, CreateNewDialog, width, title, funcClickCloseButton, true);
        }

        /// <summary>
        /// 显示 Dialog
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowDialog(object content,
            double width = 700,
            string title = "",
            Func<bool> funcClickCloseButton = null)
        {
            ShowDialog(content, CreateNewDialog, width, title, funcClickCloseButton);
        }

        /// <summary>
        /// Builds an opaque window with no padding, a 1-pixel theme border and square corners; it
        /// is keyed by content type, not by the singleton key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowNoTransparencyDialog(object content,
            double width = 670,
            string title = "",
            Func<bool> funcClickCloseButton = null)
        {
            ShowDialog(content, () =>
            {
                DialogNormal dialogNormal = new DialogNormal();
                dialogNormal.AllowsTransparency = false;
                dialogNormal.Padding = new Thickness(0);
                dialogNormal.BorderBrush = ResourceDictionaryHelper.WindowBorderBrush;
                dialogNormal.BorderThickness = new Thickness(1);
                CommonAttachedHelper.SetCornerRadius(dialogNormal, new CornerRadius());
                return dialogNormal;
            }, width, title, funcClickCloseButton);
        }

        /// <summary>
        /// For singleton dialogs pass typeof(MessageBoxContentSimple), since that is their key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsShowing(Type type)
        {
            return _dicShowing.Keys.Contains(type);
        }
    }
}
