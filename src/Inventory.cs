/*
 * Holds the player's stock as named counts, added in Start; other scripts index these keys
 * directly, so reading them before Start runs throws.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{
    public Dictionary<string, int> inventory = new Dictionary<string, int>();
    void Start()
    {
        inventory.Add("houblon", 0);
        inventory.Add("water", 100);
        inventory.Add("beerBlonde", 0);
        inventory.Add("beerRed", 0);
        inventory.Add("beerIPA", 0);
        inventory.Add("money", 5000);
    }
}
