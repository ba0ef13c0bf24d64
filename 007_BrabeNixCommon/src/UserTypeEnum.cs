namespace BrabeNix.Enumerations
{
    /// <summary>
    /// 用户类型（登录信息中保存的权限值）
    /// </summary>
    public enum UserTypeEnum : int
    {
        /// <summary>
        /// 未登录（没有保存权限值）
        /// </summary>
        Guest = -1,
        /// <summary>
        /// 会员
        /// </summary>
        Member = 0,
        /// <summary>
        /// 管理员
        /// </summary>
        Admin = 1,
        /// <summary>
        /// 代理商
        /// </summary>
        Agent = 2
    }
}
