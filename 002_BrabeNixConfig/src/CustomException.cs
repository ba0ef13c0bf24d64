/*
 * Wraps a caught exception, keeping its message and the exception itself as the inner exception,
 * and writes its type name and message to Trace as soon as it is constructed.
 */
using System;
using System.Diagnostics;

namespace BrabeNix.Config {
    /// <summary>
    /// 自定义异常：构造时记录被捕获的异常信息（写入Trace）
    /// </summary>
    public class CustomException:Exception {
        /// <summary>
        /// 记录捕获到的异常
        /// </summary>
        /// <param name="ex">捕获到的异常</param>
        public CustomException(Exception ex)
            : base(ex.Message, ex) {
            Trace.TraceError(ex.GetType().FullName + ": " + ex.Message);
        }
    }
}
