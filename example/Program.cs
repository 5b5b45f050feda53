/*
 * Runs four DataModel features once each: classifies every command-line argument as an air, fire
 * or water system, binds the fan shared parameter in a new document, sets a 1.2 offset on an
 * element that has an elevation parameter, then writes and reads back the terminal connection
 * setting.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using WelviVio.DataModel;

// 示例:在Revit替身上把四项功能各运行一次
PipingSystemClassificationOP classification = new PipingSystemClassificationOP();
foreach (string name in args)
{
    Console.WriteLine($"{name}: 空气 {classification.IsAirSystem(name)}, 消防 {classification.IsFireSystem(name)}, 水 {classification.IsPipeSystem(name)}");
}

Document doc = new Document();
UIApplication uiApp = new UIApplication { ActiveUIDocument = new UIDocument { Document = doc } };
Console.WriteLine($"绑定风机1计数: {new HYParametersSetting(uiApp).SetFanShareParam()}, 绑定数 {doc.ParameterBindings.Count}");

Parameter elevation = new Parameter();
Element elem = new Element { Parameters = { [BuiltInParameter.INSTANCE_ELEVATION_PARAM] = elevation } };
SetParaForInstance.SetOffsetForInstance(elem, 1.2, doc);
Console.WriteLine($"偏移1.2米, 标高参数: {elevation.AsDouble()} 英尺");

HVACUserSetting setting = new HVACUserSetting();
setting.WriteTerminalConnectOperate("1");
Console.WriteLine($"末端连接方式: {setting.GetTerminalConnectOperate()}");
