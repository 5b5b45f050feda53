/*
 * Loads, queries and edits XML setting files in which values sit in child nodes of a Setting
 * element chosen by its Name attribute. The read methods take a document that is already loaded.
 * EditNodeText instead reloads the file from its path, changes one node and saves it, so each edit
 * is a full read-modify-write of the file.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace WelviVio.LIB
{
    /// <summary>
    /// XML文件操作
    /// </summary>
    public static class XMLOperating
    {
        /// <summary>
        /// 加载XML文件
        /// </summary>
        public static XmlDocument LoadXml(string path)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(path);
            return xmlDoc;
        }

        /// <summary>
        /// 所有该名称节点的文本
        /// </summary>
        public static List<string> GetAllNodesText(XmlDocument xmlDoc, string nodeName)
        {
            return xmlDoc.GetElementsByTagName(nodeName).Cast<XmlNode>().Select(node => node.InnerText).ToList();
        }

        /// <summary>
        /// 设置节(Name属性)下节点的文本
        /// </summary>
        public static string GetNodeText(XmlDocument xmlDoc, string settingName, string nodeName)
        {
            // The named setting and node must exist: SelectSingleNode gives null when nothing
            // matches, and reading InnerText from null throws NullReferenceException.
            return FindNode(xmlDoc, settingName, nodeName).InnerText;
        }

        /// <summary>
        /// 修改设置节下节点的文本并保存文件
        /// </summary>
        public static void EditNodeText(string path, string settingName, string nodeName, string text)
        {
            XmlDocument xmlDoc = LoadXml(path);
            FindNode(xmlDoc, settingName, nodeName).InnerText = text;
            xmlDoc.Save(path);
        }

        private static XmlNode FindNode(XmlDocument xmlDoc, string settingName, string nodeName)
        {
            // Builds the XPath by concatenation, so "19361DuctConnSetting" and "ConnElbowAngle"
            // give //Setting[@Name='19361DuctConnSetting']/ConnElbowAngle, and only the first
            // match in document order is used.
            return xmlDoc.SelectSingleNode("//Setting[@Name='" + settingName + "']/" + nodeName);
        }
    }
}
