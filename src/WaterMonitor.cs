/*
 * Models a water tank that refills by one unit every timeForWater seconds, up to 100, and lets a
 * nearby player draw from it once it holds at least 10. A Transform moves 0.025 units per unit of
 * water, so its height follows the level.
 */
using UnityEngine;

public class WaterMonitor : MonoBehaviour
{
    public Inventory inventory;
    public PlayerDetector PlayerDetector;
    public UI UI;
    public Monitor monitor;
    public Transform water;
    public int waterAmount;
    public FpsControler fpsControler;
    private int frameCount;

    // Start is called before the first frame update
    void Start()
    {
        water.position += new Vector3(0, 0.025f * waterAmount, 0);
    }

    // Update is called once per frame
    void Update()
    {
        frameCount++;
        if (waterAmount< 100)
        {
            if (frameCount >= monitor.timeForWater*fpsControler.targetFPS)
            {
                waterAmount++;
                frameCount = 0;
                water.position += new Vector3(0, 0.025f, 0);
            }
        }
        if (PlayerDetector.playerDetected)
        {
            if (waterAmount>=10)
            {
                UI.takeIsOK = true;
                if (Input.GetButtonDown("Take"))
                {
                   // This is the room left in the player's supply: a cap of 100 while holding 40
                   // gives 60. With 80 in the tank, the player takes 60 and 20 remain; with 50 in
                   // the tank, the player takes all 50 and the tank empties.
                   int takeable = monitor.maxPlayerWater - inventory.inventory["water"];
                    if (takeable <= waterAmount)
                    {
                        inventory.inventory["water"] += takeable;
                        waterAmount-=takeable;
                        water.position += new Vector3(0, -0.025f *takeable , 0);
                    }
                    else
                    {
                        water.position += new Vector3(0, -0.025f* waterAmount, 0);
                        inventory.inventory["water"] += waterAmount; 
                        waterAmount = 0;
                    }
                }
            }
        }
    }
}
