using ServerUtility;

namespace MiscServer
{
    /// <summary>
    /// Err信息
    /// </summary>
    public class ErrInfo
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public int ErrCode = 0;

        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrMsg = "";

        /// <summary>
        /// 错误引发参数
        /// </summary>
        public object Param = null;

        /// <summary>
        /// 构造
        /// </summary>
        public ErrInfo(int errCode, string errMsg, object param)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
            this.Param = param;
        }

        /// <summary>
        /// 构造
        /// </summary>
        public ErrInfo(int errCode, string errMsg)
        {
            // Param stays null when it is not supplied.
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
            Param = null;
        }

        /// <summary>
        /// 构造
        /// </summary>
        public ErrInfo()
        {
            // Code 0, an empty message and a null Param are the same values the field initializers
            // give.
            ErrCode = 0;
            ErrMsg = "";
            Param = null;
        }
    }


}
