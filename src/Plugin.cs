/*
 * Keeps dismemberment in place until the player respawns, by patching game methods through Harmony
 * when BepInEx loads the plugin. Awake applies the patches in LimbPatches. Two prefixes stop the
 * controller's FixRpc and TryRegrowLimbs from running. A postfix on PlayerHealth.OnRespawned calls
 * ResetAllRpc on the server.
 */
using System;
using HarmonyLib;
using BepInEx;
using UnityEngine;
using Unity.Netcode;

namespace PermanentDismembermentMod
{
    [BepInPlugin(ModGUID, ModName, ModVersion)]
    public class PermanentDismembermentPlugin : BaseUnityPlugin
    {
        public const string ModGUID = "com.modder.permanentdismemberment";
        public const string ModName = "Permanent Dismemberment";
        public const string ModVersion = "1.0.0";

        /// <summary>
        /// Harmony instance named by ModGUID, so its patches are registered under that ID.
        /// </summary>
        private readonly Harmony harmony = new Harmony(ModGUID);

        private void Awake()
        {
            Logger.LogInfo("[Permanent Dismemberment] Загрузка мода...");
            try
            {
                // Passing a type applies only the patch attributes declared on LimbPatches. If an
                // exception is thrown, it is logged and the plugin continues loading.
                harmony.PatchAll(typeof(LimbPatches));
                Logger.LogInfo("[Permanent Dismemberment] Все патчи успешно применились!");
            }
            catch (Exception ex)
            {
                Logger.LogError("[Permanent Dismemberment] Ошибка при инициализации Harmony патчей: " + ex.Message);
            }
        }
    }

    [HarmonyPatch]
    public class LimbPatches
    {
        // === ПАТЧ 1: ЗАПРЕТ ВОССТАНОВЛЕНИЯ КОНЕЧНОСТЕЙ (FixRpc) ===
        [HarmonyPatch(typeof(DismembermentController), "FixRpc")]
        [HarmonyPrefix]
        public static bool PreventFixRpc()
        {
            Debug.Log("[PermanentDismemberment] Попытка восстановления конечности через FixRpc заблокирована.");
            // A Harmony prefix that returns false makes Harmony skip the original method.
            return false; // Блокируем выполнение оригинальной логики
        }

        // === ПАТЧ 2: ЗАПРЕТ АВТОМАТИЧЕСКОГО ОТРАСТАНИЯ КОНЕЧНОСТЕЙ (TryRegrowLimbs) ===
        [HarmonyPatch(typeof(DismembermentController), "TryRegrowLimbs")]
        [HarmonyPrefix]
        public static bool PreventTryRegrowLimbs()
        {
            return false; // Полностью отключаем автоматическое регенерирование части тела
        }

        // === ПАТЧ 3: СБРОС КОНЕЧНОСТЕЙ ТОЛЬКО ПРИ ВОЗРОЖДЕНИИ (OnRespawned) ===
        [HarmonyPatch(typeof(PlayerHealth), "OnRespawned")]
        [HarmonyPostfix]
        public static void RestoreLimbsOnRespawn(PlayerHealth __instance)
        {
            // Only the server instance calls the reset. On clients the postfix does nothing.
            if (__instance.IsServer)
            {
                // Получаем компонент сетевых данных возрожденного игрока
                PlayerNetworking networking = __instance.GetComponent<PlayerNetworking>();
                // If the PlayerNetworking component or its Dismemberment is missing, no reset
                // happens and no error is raised.
                if (networking != null && networking.Dismemberment != null)
                {
                    Debug.Log("[PermanentDismemberment] Игрок возродился. Запускаем ResetAllRpc для восстановления тела.");
                    // Вызываем оригинальный метод сброса конечностей в игре
                    networking.Dismemberment.ResetAllRpc();
                }
            }
        }
    }
}
