/*
 * xUnit tests for the four DataManage features. The settings test writes to HVACUserSetting.xml in
 * the Data folder beside the assembly, so it changes that file on disk. The parameter tests read
 * Parameters.txt from the same folder. xUnit creates a new test-class instance for each test, so
 * the document and parameter fields start empty every time.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using WelviVio.DataModel;
using WelviVio.LIB;
using WelviVio.Revit;
using Xunit;
using static Autodesk.Revit.DB.BuiltInCategory;
using static Autodesk.Revit.DB.BuiltInParameter;
using static Autodesk.Revit.DB.BuiltInParameterGroup;

public class HVACUserSettingTests
{
    [Fact]
    public void WrittenSettingsAreReadBack()
    {
        // The tick count makes the value differ on each run, so a value left in the file by an
        // earlier run cannot satisfy the assertions.
        string value = DateTime.Now.Ticks.ToString();
        HVACUserSetting setting = new HVACUserSetting();
        setting.WriteDuctConnBackAngle(value);
        setting.WriteTerminalConnectOperate(value + "T");
        setting.WriteCheckDuctConnectTerminalDefault(value + "C");

        Assert.Equal(value + "T", setting.GetTerminalConnectOperate());
        // A second instance reads the same file, which shows the value was saved to disk rather
        // than kept in memory.
        Assert.Equal(value + "C", new HVACUserSetting().GetCheckDuctConnectTerminalDefault());
        string path = Path.Combine(Product.DataLocation, "HVACUserSetting.xml");
        // Reading the file directly ties WriteDuctConnBackAngle to the ConnElbowAngle node under
        // the setting named 19361DuctConnSetting.
        Assert.Equal(value, XMLOperating.GetNodeText(XMLOperating.LoadXml(path), "19361DuctConnSetting", "ConnElbowAngle"));
    }
}

public class HYParametersSettingTests
{
    private readonly Document doc = new Document();
    private readonly UIApplication uiApp;

    public HYParametersSettingTests()
    {
        uiApp = new UIApplication { ActiveUIDocument = new UIDocument { Document = doc } };
    }

    [Fact]
    public void EachParameterIsBoundToItsCategoryAndGroup()
    {
        HYParametersSetting setting = new HYParametersSetting(uiApp);
        Assert.True(setting.SetSprinklersRudioShareParam());
        Assert.True(setting.SetSprinklersDangerShareParam());
        Assert.True(setting.SetSprinklersRowDistanceShareParam());
        Assert.True(setting.SetSprinklersColDistanceShareParam());
        Assert.True(setting.SetHydrantRudioShareParam());
        Assert.True(setting.SetFireExtinguisherRudioShareParam());
        // The fan parameter is bound twice on purpose: the repeated call must still return true
        // without adding a binding, so eight calls leave seven entries.
        Assert.True(setting.SetFanShareParam());
        Assert.True(setting.SetFanShareParam());

        // Each pair is the category and group of one binding, and the expected order relies on the
        // dictionary's Values following insertion order.
        Assert.Equal(new[] { (OST_Sprinklers, PG_TEXT), (OST_Sprinklers, PG_TEXT), (OST_Sprinklers, PG_GEOMETRY), (OST_Sprinklers, PG_GEOMETRY),
            (OST_MechanicalEquipment, PG_TEXT), (OST_MechanicalEquipment, PG_TEXT), (OST_MechanicalEquipment, PG_TEXT) },
            doc.ParameterBindings.Values.Select(b => (b.Binding.Categories.Single().BuiltInCategory, b.Group)));
        Assert.Contains(Guid.Parse("9ae5c278-0422-4fe5-a3ae-064b9192b43e"), doc.ParameterBindings.Keys);
    }

    [Fact]
    public void MissingFileGroupOrParameterBindsNothing()
    {
        string path = Path.Combine(Product.DataLocation, "Parameters.txt");
        // Covers the three failure paths in turn: a missing file, an unknown group and an unknown
        // parameter. Each must return false and bind nothing.
        Assert.False(HYRevitTools.SetInstanceParameter(uiApp, path + ".missing", "风机计数", "风机1计数", OST_MechanicalEquipment));
        Assert.False(HYRevitTools.SetInstanceParameter(uiApp, path, "无此分组", "风机1计数", OST_MechanicalEquipment));
        Assert.False(HYRevitTools.SetInstanceParameter(uiApp, path, "风机计数", "无此参数", OST_MechanicalEquipment));
        Assert.Empty(doc.ParameterBindings);
    }
}

public class SetParaForInstanceTests
{
    /// <summary>
    /// Each test gets a new instance, so this parameter starts at 0.0 in both tests.
    /// </summary>
    private readonly Parameter hostOffset = new Parameter();

    [Fact]
    public void ElevationParameterTakesOffsetInFeet()
    {
        Parameter elevation = new Parameter();
        Element elem = new Element { Parameters = { [INSTANCE_ELEVATION_PARAM] = elevation, [INSTANCE_FREE_HOST_OFFSET_PARAM] = hostOffset } };

        // 0.6096 m equals 2.0 ft, which is the value the elevation parameter must hold.
        SetParaForInstance.SetOffsetForInstance(elem, 0.6096, new Document());

        Assert.Equal(2.0, elevation.AsDouble(), 9);
        // When the elevation parameter exists, the host offset must stay untouched.
        Assert.Equal(0.0, hostOffset.AsDouble());
    }

    [Fact]
    public void WithoutElevationTakesViewLevelAndHostOffset()
    {
        Parameter level = new Parameter();
        Element elem = new Element { Parameters = { [FAMILY_LEVEL_PARAM] = level, [INSTANCE_FREE_HOST_OFFSET_PARAM] = hostOffset } };
        Document doc = new Document { ActiveView = new View { GenLevel = new Level() } };

        // With no elevation parameter, the level must come from the active view's GenLevel and the
        // offset must go into the host offset.
        SetParaForInstance.SetOffsetForInstance(elem, 0.6096, doc);

        Assert.Same(doc.ActiveView.GenLevel.Id, level.AsElementId());
        Assert.Equal(2.0, hostOffset.AsDouble(), 9);

        // A zero offset must overwrite the earlier 2.0 rather than be skipped.
        SetParaForInstance.SetOffsetForInstance(elem, 0, doc);
        Assert.Equal(0.0, hostOffset.AsDouble());
    }
}

public class PipingSystemClassificationOPTests
{
    [Fact]
    public void EachNameIsFoundOnlyInItsOwnClass()
    {
        PipingSystemClassificationOP op = new PipingSystemClassificationOP();
        (bool, bool, bool) Classify(string name) => (op.IsAirSystem(name), op.IsFireSystem(name), op.IsPipeSystem(name));
        Assert.Equal((true, false, false), Classify("送风"));
        Assert.Equal((false, true, false), Classify("消火栓"));
        Assert.Equal((false, false, true), Classify("给水"));
        // Both an unrelated name and the empty string belong to no class.
        Assert.Equal((false, false, false), Classify("电缆"));
        Assert.Equal((false, false, false), Classify(""));
    }
}
