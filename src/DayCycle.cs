/*
 * Adds one day every daytime seconds, counted in frames at the target FPS, and takes dayCostMoney
 * from the inventory's money each time.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayCycle : MonoBehaviour
{
    public FpsControler FpsControler;
    public Inventory inventory;
    public int daytime;
    public int day = 1;
    public int dayCostMoney=10;
    private int framecount;

    // Update is called once per frame
    void Update()
    {
        framecount++;
        if (framecount>=daytime*FpsControler.targetFPS)
        {
            day++;
            framecount = 0;
            inventory.inventory["money"] -= dayCostMoney;
        }
    }
}
