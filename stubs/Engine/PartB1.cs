// Stands in for the namespace of I2 Localization, which FreeArenaScreenScript.cs names in a using
// (part C writes its ScriptLocalization).
namespace I2.Loc
{
    static class PartB1 { }
}
