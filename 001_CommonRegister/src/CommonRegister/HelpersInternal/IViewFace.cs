/*
 * Three settable callbacks through which a view model asks its view to cancel, close or confirm.
 */
using System;

namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 视图模型对视图的操作
    /// </summary>
    internal interface IViewFace
    {
        Action Cancel { get; set; }
        Action Close { get; set; }
        Action Sure { get; set; }
    }
}
