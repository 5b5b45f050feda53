/*
 * Extension wrappers over Revit calls: one reads a built-in parameter of an element, and the other
 * converts a value given in a display unit to Revit's internal feet, so 304.8 millimetres becomes
 * 1.0.
 */
using Autodesk.Revit.DB;

namespace WelviVio.Revit
{
    /// <summary>
    /// Revit扩展方法
    /// </summary>
    public static class RevitExtension
    {
        /// <summary>
        /// 获取内置参数,元素没有时返回null
        /// </summary>
        public static Parameter GetParameter(this Element elem, BuiltInParameter parameterId)
        {
            return elem.get_Parameter(parameterId);
        }

        /// <summary>
        /// 转换为Revit内部单位(英尺)
        /// </summary>
        public static double CovertToAPI(this double value, DisplayUnitType unit)
        {
            return UnitUtils.ConvertToInternalUnits(value, unit);
        }
    }
}
