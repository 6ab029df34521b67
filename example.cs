#:project src/AWPGunFix.csproj
#:property PublishAot=false
using System;
using UnityEngine;

// The loader's part: the plug-in is added to a GameObject and sent its Awake.
new GameObject("BepInEx_Manager").AddComponent<AWPGunFix.Plugin>();

foreach (var name in args)
{
    var gun = new GameObject(name).AddComponent<ItemGun>();
    var toggle = gun.gameObject.AddComponent<ItemToggle>();
    toggle.ToggleItem(true, SemiFunc.PhotonViewIDPlayerAvatarLocal());
    bool shot = gun.Shoot();
    Console.WriteLine(name + ": shot " + shot + ", scoped " + toggle.toggleState);
}
