/*
 * Binds one parameter, found by group name and parameter name in a shared parameter file, to one
 * built-in category of the active document as an instance parameter.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace WelviVio.Revit
{
    /// <summary>
    /// Revit常用操作
    /// </summary>
    public static class HYRevitTools
    {
        /// <summary>
        /// 绑定共享参数为类别的实例参数(isText:文字分组,否则几何图形分组),找不到时返回false
        /// </summary>
        public static bool SetInstanceParameter(UIApplication uiApp, string paraPath, string groupName, string paraName, BuiltInCategory category, bool isText = false)
        {
            // The file is read from whatever SharedParametersFilename holds when
            // OpenSharedParameterFile runs, so it must be set first. The setting belongs to the
            // application and is left changed afterwards.
            uiApp.Application.SharedParametersFilename = paraPath;
            DefinitionFile file = uiApp.Application.OpenSharedParameterFile();
            DefinitionGroup group = file?.Groups.FirstOrDefault(g => g.Name == groupName);
            Definition definition = group?.Definitions.FirstOrDefault(d => d.Name == paraName);
            // Null here covers three cases: a missing file, no group with that name, or no
            // parameter with that name in the group. None of them touches the document's bindings.
            if (definition == null)
            {
                return false;
            }

            Document doc = uiApp.ActiveUIDocument.Document;
            CategorySet categories = new CategorySet();
            categories.Insert(Category.GetCategory(doc, category));
            BuiltInParameterGroup paraGroup = isText ? BuiltInParameterGroup.PG_TEXT : BuiltInParameterGroup.PG_GEOMETRY;
            // Insert returns false when the definition is already bound, and Contains then yields
            // true, so calling this again for the same parameter still reports success.
            return doc.ParameterBindings.Insert(definition, new InstanceBinding(categories), paraGroup) || doc.ParameterBindings.Contains(definition);
        }
    }
}
