using UnityEngine;
using System;

namespace SimpleFramework.Manager
{
    /// <summary>
    /// Lua计时器信息类
    /// </summary>
    public class TimerInfo
    {
        /// <summary>
        /// 标志符
        /// </summary>
        public long tick;

        /// <summary>
        /// 是否停止
        /// true为停止，暂停计时器等操作
        /// </summary>
        public bool stop;

        /// <summary>
        /// 是否删除
        /// 标志其作用的对象已经销毁无需再进行计时器操作
        /// 比如单位销毁的时候，真正删除需要等到下次计时的时候
        /// </summary>
        public bool delete;
        public string className;
        public UnityEngine.Object target;
        /// <summary>
        /// A new timer is neither stopped nor marked deleted, and tick starts at 0.
        /// </summary>
        public TimerInfo(string className, UnityEngine.Object target)
        {
            this.className = className;
            this.target = target;
            this.delete = false;
        }
    }
}
