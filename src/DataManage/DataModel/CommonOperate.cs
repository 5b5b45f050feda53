/*
 * Reads and writes HVAC connection settings kept as XML node text, adds shared parameters from a
 * Parameters.txt file to Revit categories, sets an instance's height, and checks piping system
 * names against lists in an XML file. In HVACUserSetting, each getter queries the already loaded
 * setting_doc, while each writer edits the file at setting_path, and every getter and writer pairs
 * on the same section and key. HYParametersSetting passes one file path and the UIApplication to
 * HYRevitTools.SetInstanceParameter for each parameter. SetOffsetForInstance tries the elevation
 * parameter first and falls back to the host offset parameter.
 */
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using WelviVio.LIB;
using WelviVio.Revit;


namespace WelviVio.DataModel
{
    /// <summary>
    /// 获取和设置暖通界面中的相关定义
    /// </summary>
    public partial class HVACUserSetting
    {
        /// <summary>
        /// 管道连接弯头的角度
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteDuctConnBackAngle(string backAngle)
        {
            // Stores backAngle as the text of ConnElbowAngle under the 19361DuctConnSetting
            // section, exactly as given and without parsing it as a number.
            XMLOperating.EditNodeText(setting_path, "19361DuctConnSetting", "ConnElbowAngle", backAngle);
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetTerminalConnectOperate()
        {
            // Reads from the loaded setting_doc rather than the file, returning the text of
            // TerminalConnectOperate under the 28206TeesSetting section.
            return XMLOperating.GetNodeText(setting_doc, "28206TeesSetting", "TerminalConnectOperate");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteTerminalConnectOperate(string text)
        {
            // Writes the key that GetTerminalConnectOperate reads, under the same 28206TeesSetting
            // section, but through the file path.
            XMLOperating.EditNodeText(setting_path, "28206TeesSetting", "TerminalConnectOperate", text);
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCheckDuctConnectTerminalDefault()
        {
            // Returns the stored text as it is, even though the name suggests a flag, so callers
            // do their own conversion.
            return XMLOperating.GetNodeText(setting_doc, "28206TeesSetting", "CheckDuctConnectTerminal");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteCheckDuctConnectTerminalDefault(string text)
        {
            // Counterpart of GetCheckDuctConnectTerminalDefault, writing the
            // CheckDuctConnectTerminal key.
            XMLOperating.EditNodeText(setting_path, "28206TeesSetting", "CheckDuctConnectTerminal", text);
        }

    }





    /// <summary>
    /// 新建共享参数
    /// </summary>
    public class HYParametersSetting
    {
        /*定义*/
        private string para_path; //共享参数路径
        /// <summary>
        /// Kept so every Set method can hand the running application to the shared helper.
        /// </summary>
        private UIApplication m_uiApp; //UIApplication



        [MethodImpl(MethodImplOptions.NoInlining)] //构造函数
        public HYParametersSetting(UIApplication uiApp)
        {
            // The path is built once here, so all Set methods read their definitions from the same
            // Parameters.txt under Product.DataLocation.
            para_path = System.IO.Path.Combine(Product.DataLocation, "Parameters.txt");
            m_uiApp = uiApp;
        }


        /// <summary>
        /// 扬声器广播共享参数
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetSprinklersRudioShareParam()
        {
            // The broadcast and test point parameters share one group on sprinklers, and both pass
            // a trailing true that the row and column distance calls omit.
            return HYRevitTools.SetInstanceParameter(m_uiApp, para_path, "天正隐患点距报警探测器",
                "广播", BuiltInCategory.OST_Sprinklers, true);
        }

        /// <summary>
        /// 测试点参数
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetSprinklersDangerShareParam()
        {
            return HYRevitTools.SetInstanceParameter(m_uiApp, para_path, "天正隐患点距报警探测器",
                 "测试点", BuiltInCategory.OST_Sprinklers, true);
        }

        /// <summary>
        /// 探头排距
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetSprinklersRowDistanceShareParam()
        {
            // Omits the trailing true argument, so the helper's behaviour for a missing value
            // applies here.
            return HYRevitTools.SetInstanceParameter(m_uiApp, para_path, "天正隐患点距报警探测器",
                "探头排距", BuiltInCategory.OST_Sprinklers);
        }

        /// <summary>
        /// 探头列距
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetSprinklersColDistanceShareParam()
        {
            return HYRevitTools.SetInstanceParameter(m_uiApp, para_path, "天正隐患点距报警探测器",
                "探头列距", BuiltInCategory.OST_Sprinklers);
        }


        /// <summary>
        /// 轮询消防栓共享参数
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetHydrantRudioShareParam()
        {
            // The two polling box address parameters differ only by name and go to the same group
            // on mechanical equipment.
            return HYRevitTools.SetInstanceParameter(m_uiApp, para_path, "轮询箱地址参数",
                "终端轮询箱地址1", BuiltInCategory.OST_MechanicalEquipment, true);
        }




        /// <summary>
        /// 设置消火栓编址
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetFireExtinguisherRudioShareParam()
        {
            return HYRevitTools.SetInstanceParameter(m_uiApp, para_path, "轮询箱地址参数",
                "终端轮询箱地址2", BuiltInCategory.OST_MechanicalEquipment, true);
        }



        /// <summary>
        /// 设置风机共享参数
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetFanShareParam()
        {
            // Adds the fan count parameter to mechanical equipment in its own group.
            return HYRevitTools.SetInstanceParameter(m_uiApp, para_path, "风机计数",
               "风机1计数", BuiltInCategory.OST_MechanicalEquipment, true);
        }

    }




    /// <summary>
    ///  用于给实例设置标高或者偏移量
    /// </summary>
    public class SetParaForInstance
    {
        /*构造方法*/
        public SetParaForInstance(){}





        /*公用方法*/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetOffsetForInstance(Element elem, double offset, Document doc)
        {
            /*实例偏移*/
            Parameter offset_para = null;
            // Holds the elevation parameter only when the element has one, so the later Set step
            // can be skipped when it is absent.
            Parameter level_para = null;
            // NaN never compares equal to any number, so if no elevation was set, the check below
            // always falls through to the host offset parameter.
            double isSetOffset = double.NaN;

            /*设置标高和偏移*/
            if (elem.GetParameter(BuiltInParameter.INSTANCE_ELEVATION_PARAM) != null)
            {
                // Elevation is preferred, and the host offset is used only if setting the
                // elevation does not stick.
                level_para = elem.GetParameter(BuiltInParameter.INSTANCE_ELEVATION_PARAM);
            }
            else
            {
                Parameter para = elem.GetParameter(BuiltInParameter.FAMILY_LEVEL_PARAM);
                // For elements without an elevation parameter, the active view's level is assigned
                // to the family level instead.
                if (para != null) para.Set(doc.ActiveView.GenLevel.Id);
            }

            if (level_para != null)
            {
                // offset is scaled by 1000 and converted as millimetres, so 2.5 becomes 2500 mm
                // before conversion to Revit's internal units.
                level_para.Set((offset * 1000.0).CovertToAPI(DisplayUnitType.DUT_MILLIMETERS));
                // The value is read back so the comparison below can tell whether Set took effect.
                isSetOffset = level_para.AsDouble();  //*检查是否已经设置完毕
            }

            // Runs when there was no elevation parameter or the read-back value differs, and then
            // tries the host offset with the same converted value.
            if (isSetOffset != (offset * 1000.0).CovertToAPI(DisplayUnitType.DUT_MILLIMETERS))
            {
                if (elem.GetParameter(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM) != null)
                {
                    offset_para = elem.GetParameter(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM);
                }

                if (offset_para != null)
                {
                    offset_para.Set((offset * 1000.0).CovertToAPI(DisplayUnitType.DUT_MILLIMETERS));
                }
            }
        }
    }




    /// <summary>
    /// 管道系统分类操作
    /// </summary>
    public class PipingSystemClassificationOP
    {
        /*定义*/
        private XmlDocument xml_doc;



        /*构造函数*/
        public PipingSystemClassificationOP()
        {
            // The XML file is loaded once, and every Is query walks its node texts again on each
            // call.
            xml_doc = XMLOperating.LoadXml(System.IO.Path.Combine(Product.DataLocation, "PipingSystemClassification.xml"));
        }




        /*公用方法*/
        /// <summary>
        /// 查询管道是否是空气管道
        /// </summary>
        /// <param name="name">管道系统名称</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAirSystem(string name)
        {
            // The search stops at the first match and returns false when no node text matches.
            bool isHaving = false; //判断有没有包含在当中

            //*循环迭代
            foreach (string tempStr in XMLOperating.GetAllNodesText(xml_doc, "AirSystem"))
            {
                // The match is exact and case-sensitive, so names with extra spaces or different
                // casing are not found.
                if (tempStr == name)
                {
                    isHaving = true;
                    break;
                }
            }

            return isHaving;
        }




        /// <summary>
        /// 查询管道是否是消防管道
        /// </summary>
        /// <param name="name">管道系统名称</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFireSystem(string name)
        {
            // Same search as IsAirSystem, run over the FireSystem nodes.
            bool isHaving = false; //判断有没有包含在当中

            //*循环迭代
            foreach (string tempStr in XMLOperating.GetAllNodesText(xml_doc, "FireSystem"))
            {
                if (tempStr == name)
                {
                    isHaving = true;
                    break;
                }
            }

            return isHaving;
        }




        /// <summary>
        ///查询管道是否是水管管道
        /// </summary>
        /// <param name="name">管道系统名称</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPipeSystem(string name)
        {
            // Checks the WaterSystem nodes, so a name counts as a pipe system only if it is listed
            // there.
            bool isHaving = false; //判断有没有包含在当中

            //*循环迭代
            foreach (string tempStr in XMLOperating.GetAllNodesText(xml_doc, "WaterSystem"))
            {
                if (tempStr == name)
                {
                    isHaving = true;
                    break;
                }
            }

            return isHaving;
        }
    }
}
