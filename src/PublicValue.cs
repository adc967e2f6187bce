/*
 * Static fields are process-wide, so a value set by one form stays visible to every other form
 * until overwritten.
 */
namespace pos
{
    /// <summary>
    /// 收银会话的全局值
    /// </summary>
    public static class PublicValue
    {
        public static string g_token = "";
        public static string g_bmbh = "";
        public static string g_ccy_dm = "";
        public static string g_ccy_mc = "";
        public static string g_hy = "";
        public static string gg_hyh = "";
    }
}
