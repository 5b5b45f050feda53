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
        private string setting_path = Path.Combine(Product.DataLocation, "HVACUserSetting.xml");

        /// <summary>
        /// 暖通设置文件,每次读取时重新加载
        /// </summary>
        private XmlDocument setting_doc => XMLOperating.LoadXml(setting_path);
    }
}
