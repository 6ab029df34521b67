/*
 * Patches ItemGun.Shoot at startup with a Harmony postfix, looking up ItemToggle.ToggleItem and
 * SemiFunc.PhotonViewIDPlayerAvatarLocal by reflection and caching them in static fields. After a
 * shot that Shoot reports as fired, on a gun named like AWP whose toggle state is on, the postfix
 * calls ToggleItem with false.
 */
using System;
using System.Reflection;
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using UnityEngine;

namespace AWPGunFix
{
    [BepInPlugin("brametia.AWPGunFix", "AWP Gun Fix", "0.1.0")]
    public class Plugin : BaseUnityPlugin
    {
        internal static ManualLogSource Log;
        /// <summary>
        /// A null value here blocks patching in Awake.
        /// </summary>
        private static MethodInfo _toggleItem;
        /// <summary>
        /// A null value leaves the view id passed to ToggleItem at 0.
        /// </summary>
        private static MethodInfo _localViewId;

        private void Awake()
        {
            Log = Logger;
            try
            {
                _toggleItem = AccessTools.Method(typeof(ItemToggle), "ToggleItem",
                                                 new Type[] { typeof(bool), typeof(int) });
                try {
                    // A failure is swallowed here, so only the view id is lost and patching still
                    // goes ahead.
                    _localViewId = AccessTools.Method(typeof(SemiFunc), "PhotonViewIDPlayerAvatarLocal");
                } catch { }

                // The empty type array selects the parameterless Shoot overload.
                MethodInfo target = AccessTools.Method(typeof(ItemGun), "Shoot", new Type[0]);
                var harmony = new Harmony("brametia.AWPGunFix");
                if (target != null && _toggleItem != null)
                {
                    harmony.Patch(target, postfix: new HarmonyMethod(
                        typeof(Plugin).GetMethod("ShootPostfix",
                            BindingFlags.Static | BindingFlags.NonPublic)));
                    Log.LogInfo("AWPGunFix 已加载（AWP 单发）");
                }
                else
                {
                    Log.LogWarning("AWPGunFix: 找不到 ItemGun.Shoot / ItemToggle.ToggleItem");
                }
            }
            catch (Exception e)
            {
                Log.LogError("AWPGunFix 加载失败: " + e);
            }
        }

        // 判断这把枪是不是 AWP（prefab 名字里带 AWP）
        private static bool IsAwp(ItemGun gun)
        {
            try
            {
                if (gun == null) return false;
                string name = gun.gameObject.name;
                // The match ignores case and finds the text anywhere, so a name such as
                // "awp_gun(Clone)" counts.
                return !string.IsNullOrEmpty(name) && name.IndexOf("AWP", StringComparison.OrdinalIgnoreCase) >= 0;
            }
            catch { return false; }
        }

        /// <summary>
        /// Harmony fills __instance with the gun and __result with Shoot's return value.
        /// </summary>
        internal static void ShootPostfix(ItemGun __instance, bool __result)
        {
            try
            {
                if (!IsAwp(__instance)) return;          // 只动 AWP，其他枪完全不管
                if (!__result) return;                   // 这发没打出去（没子弹/在换弹）
                var toggle = __instance.GetComponent<ItemToggle>();
                if (toggle == null || !toggle.toggleState) return; // 只在瞄准状态下

                int viewId = 0;
                try
                {
                    if (_localViewId != null)
                        viewId = (int)_localViewId.Invoke(null, null);
                }
                catch { }

                if (_toggleItem != null)
                    _toggleItem.Invoke(toggle, new object[] { false, viewId });
            }
            catch { }
        }
    }
}
