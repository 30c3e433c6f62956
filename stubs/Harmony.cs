// Stand-in for the one-class PatchAll of the Harmony build that BepInEx ships; hands on to Lib.Harmony.
namespace HarmonyLib
{
    public static class HarmonyExtensions
    {
        public static void PatchAll(this Harmony harmony, Type type)
        {
            harmony.CreateClassProcessor(type).Patch();
        }
    }
}
