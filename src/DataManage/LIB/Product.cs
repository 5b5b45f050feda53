using System.IO;

namespace WelviVio.LIB
{
    /// <summary>
    /// 产品信息
    /// </summary>
    public static class Product
    {
        /// <summary>
        /// 数据文件夹:程序集旁的Data
        /// </summary>
        public static string DataLocation => Path.Combine(Path.GetDirectoryName(typeof(Product).Assembly.Location), "Data");
    }
}
