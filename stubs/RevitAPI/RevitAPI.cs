// Stand-in for Autodesk Revit's API assemblies (RevitAPI, RevitAPIUI): Revit is a CAD host that cannot run here.
// It holds only the types and members that DataManage and its tests call.
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB
{
    public enum BuiltInParameter { INSTANCE_ELEVATION_PARAM, FAMILY_LEVEL_PARAM, INSTANCE_FREE_HOST_OFFSET_PARAM }

    public enum BuiltInCategory { OST_Sprinklers, OST_MechanicalEquipment }

    public enum BuiltInParameterGroup { PG_TEXT, PG_GEOMETRY }

    public enum DisplayUnitType { DUT_MILLIMETERS }

    public static class UnitUtils
    {
        /// <summary>
        /// This stub ignores the unit argument and always divides by 304.8 (millimetres to feet),
        /// whereas Revit converts from whichever unit is passed.
        /// </summary>
        public static double ConvertToInternalUnits(double value, DisplayUnitType unit) => value / 304.8;
    }

    public class ElementId
    {
    }

    public class Element
    {
        public ElementId Id { get; } = new ElementId();

        public Dictionary<BuiltInParameter, Parameter> Parameters { get; } = new Dictionary<BuiltInParameter, Parameter>();

        public Parameter get_Parameter(BuiltInParameter parameterId) => Parameters.GetValueOrDefault(parameterId);
    }

    public class Level : Element
    {
    }

    public class View
    {
        public Level GenLevel { get; set; }
    }

    public class Parameter
    {
        private double number;
        private ElementId id;

        /// <summary>
        /// Revit's Parameter.Set returns a bool and refuses a value of the wrong storage type or a
        /// read-only parameter. This stub returns nothing and stores the double and the ElementId
        /// in separate fields.
        /// </summary>
        public void Set(double value) => number = value;

        public void Set(ElementId value) => id = value;

        public double AsDouble() => number;

        public ElementId AsElementId() => id;
    }

    public class Document
    {
        public View ActiveView { get; set; }

        public BindingMap ParameterBindings { get; } = new BindingMap();
    }

    public class Category
    {
        public BuiltInCategory BuiltInCategory { get; private set; }

        public static Category GetCategory(Document document, BuiltInCategory categoryId) => new Category { BuiltInCategory = categoryId };
    }

    public class CategorySet : List<Category>
    {
        public void Insert(Category category) => Add(category);
    }

    public class InstanceBinding
    {
        public InstanceBinding(CategorySet categories) => Categories = categories;

        public CategorySet Categories { get; }
    }

    public class BindingMap : Dictionary<Guid, (InstanceBinding Binding, BuiltInParameterGroup Group)>
    {
        /// <summary>
        /// Revit refuses changes to the binding map outside an open transaction, but this stub
        /// never checks for one.
        /// </summary>
        public bool Insert(Definition definition, InstanceBinding binding, BuiltInParameterGroup group) => TryAdd(((ExternalDefinition)definition).GUID, (binding, group));

        public bool Contains(Definition definition) => ContainsKey(((ExternalDefinition)definition).GUID);
    }

    public class Definition
    {
        public string Name { get; set; }
    }

    public class ExternalDefinition : Definition
    {
        public Guid GUID { get; set; }
    }

    public class DefinitionGroup
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public List<Definition> Definitions { get; } = new List<Definition>();
    }

    public class DefinitionFile
    {
        public List<DefinitionGroup> Groups { get; } = new List<DefinitionGroup>();
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public string SharedParametersFilename { get; set; }

        // Reads the GROUP and PARAM rows of the shared parameter file; null when it does not exist.
        public DefinitionFile OpenSharedParameterFile()
        {
            if (!File.Exists(SharedParametersFilename))
            {
                return null;
            }

            DefinitionFile file = new DefinitionFile();
            foreach (string line in File.ReadAllLines(SharedParametersFilename))
            {
                string[] cells = line.Split('\t');
                if (cells[0] == "GROUP")
                {
                    file.Groups.Add(new DefinitionGroup { Id = cells[1], Name = cells[2] });
                }
                else if (cells[0] == "PARAM")
                {
                    file.Groups.Find(g => g.Id == cells[5]).Definitions.Add(new ExternalDefinition { GUID = Guid.Parse(cells[1]), Name = cells[2] });
                }
            }

            return file;
        }
    }
}

namespace Autodesk.Revit.UI
{
    public class UIDocument
    {
        public Document Document { get; set; }
    }

    public class UIApplication
    {
        public ApplicationServices.Application Application { get; } = new ApplicationServices.Application();

        public UIDocument ActiveUIDocument { get; set; }
    }
}
