// Stand-in for the host game's ItemGun, ItemToggle and SemiFunc: only what the plug-in calls.
using UnityEngine;

public class ItemGun : MonoBehaviour
{
    public int bullets = 1;

    // True when a bullet went out, false when there is none.
    public bool Shoot()
    {
        if (bullets <= 0) return false;
        bullets--;
        return true;
    }
}

public class ItemToggle : MonoBehaviour
{
    public bool toggleState;
    public int playerViewId;

    public void ToggleItem(bool toggle, int player)
    {
        toggleState = toggle;
        playerViewId = player;
    }
}

public static class SemiFunc
{
    public static int localViewId;

    public static int PhotonViewIDPlayerAvatarLocal()
    {
        return localViewId;
    }
}
