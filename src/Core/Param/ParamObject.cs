/*
 * Base of menu actions: a subclass sets MenuId and fills lists; callers change values through
 * Lists, which returns that same list, and then call PerformProcess.
 */
using System.Collections.Generic;
using OpenCvSharp;

namespace SmartCoalApplication.Core.Param
{
    /// <summary>
    /// 菜单动作基类
    /// </summary>
    public abstract class ParamObject
    {
        public ActionType MenuId { get; set; }

        public string OpenImage { get; set; }

        protected List<Args> lists = new List<Args>();

        /// <summary>
        /// 参数列表
        /// </summary>
        public List<Args> Lists => lists;

        /// <summary>
        /// 处理图像,返回新图像
        /// </summary>
        public abstract Mat PerformProcess(Mat src);
    }
}
