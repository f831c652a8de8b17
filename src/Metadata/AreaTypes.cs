/*
 * Enumerates AI state template kinds, area shapes, and how area tests combine: any versus all, and
 * inside versus outside.
 */
namespace Metadata
{
    public enum AIStateTemplateType
    {
        normal = 0,
        strategyPoint = 1,
        special = 2,
    }

    public enum AreaShapeType
    {
        Rectangle = 0,
        Circle = 1,
        Polygen = 2,
        Sector = 3,
        Cube = 4,
        Cylinder = 5,
    }

    public enum Area_Any_Or_All
    {
        Any = 0,
        All = 1,
    }

    public enum Area_In_Or_Out
    {
        In = 0,
        Out = 1,
    }
}
