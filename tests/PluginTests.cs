/*
 * Each test adds the plug-in once, then builds a gun with a toggle, fires it, and checks that only
 * a loaded, scoped gun named like AWP_Sniper or my_awp ends up unscoped.
 */
using UnityEngine;
using Xunit;

namespace AWPGunFix.Tests
{
    public class PluginTests
    {
        // Started once, as the loader does, so Shoot is patched a single time.
        static PluginTests()
        {
            new GameObject("BepInEx_Manager").AddComponent<Plugin>();
        }

        /// <summary>
        /// Fire sets the scope with view id 7 before the shot, so any later change to toggleState
        /// or playerViewId comes from Shoot.
        /// </summary>
        private static ItemToggle Fire(string name, int bullets, bool scoped)
        {
            var gun = new GameObject(name).AddComponent<ItemGun>();
            var toggle = gun.gameObject.AddComponent<ItemToggle>();
            gun.bullets = bullets;
            toggle.ToggleItem(scoped, 7);
            gun.Shoot();
            return toggle;
        }

        [Theory]
        [InlineData("AWP_Sniper", 1, true, false)]
        [InlineData("my_awp", 1, true, false)]
        [InlineData("Pistol", 1, true, true)]
        [InlineData("AWP_Sniper", 0, true, true)]
        [InlineData("AWP_Sniper", 1, false, false)]
        public void ShotTakesOnlyAScopedAwpOutOfScope(string name, int bullets, bool scoped, bool scopedAfter)
        {
            Assert.Equal(scopedAfter, Fire(name, bullets, scoped).toggleState);
        }

        [Fact]
        public void ToggleItemIsHandedTheLocalViewId()
        {
            // The expected 42 differs from Fire's 7, so the assert passes only if ToggleItem is
            // called again with the local avatar's id.
            SemiFunc.localViewId = 42;
            Assert.Equal(42, Fire("AWP", 1, true).playerViewId);
        }
    }
}
