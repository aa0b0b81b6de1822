namespace Talsanix.Util
{
    /// <summary>
    /// DBConfig 的连接串解密入口。
    /// 连接串是隐藏的配置：此处不带密钥，也不做解码，原样交回给调用者，
    /// 由 SqlConnection 拒绝后走 DBConfig.CreateConnection 自己的失败分支。
    /// </summary>
    public static class AESUtil
    {
        public static string Decrypt(string text)
        {
            return text;
        }
    }
}
