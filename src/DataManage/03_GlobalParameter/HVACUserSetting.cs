using System.IO;
using System.Xml;
using WelviVio.LIB;

namespace WelviVio.DataModel
{
    public partial class HVACUserSetting
    {
        /// <summary>
        /// 暖通设置文件路径
        /// </summary>
        private string rsI41teyfj = Path.Combine(Product.DataLocation, "HVACUserSetting.xml");

        /// <summary>
        /// 暖通设置文件,每次读取时重新加载
        /// </summary>
        private XmlDocument guV48UMCt4 => XMLOperating.LoadXml(rsI41teyfj);
    }
}
