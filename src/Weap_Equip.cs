/*
 * Raises damage by 5 per OnDamaged call, setting breaked once damage passes 99.
 */
using UnityEngine;

public class Weap_Equip : MonoBehaviour
{
    public int damage;
    public bool breaked;

    public void OnDamaged()
    {
        damage += 5;
        if (damage > 99)
        {
            breaked = true;
        }
    }
}
