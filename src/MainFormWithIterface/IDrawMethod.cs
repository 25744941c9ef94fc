/*
 * A draw method gives the keys it serves and an action that draws from text parameters, numeric
 * parameters and a ulong list.
 */
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        /// <summary>
        /// 第一个tuple指此DrawMethod确定的Key
        /// 第二个Action按一个公式绘制图形
        /// </summary>
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }
}
