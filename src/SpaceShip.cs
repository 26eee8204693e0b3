/*
 * Collects beer from the player and sells it by flying the ship up and back down. Pressing Take
 * nearby moves every beer in the inventory into the ship's load. Once the load reaches maxBeer,
 * the monitor object is hidden and the ship rises for half of timeForSell seconds and sinks for
 * the rest. It then pays out and resets.
 */
using UnityEngine;

public class SpaceShip : MonoBehaviour
{
    public FpsControler FpsControler;
    public PlayerDetector PlayerDetector;
    public Inventory inventory;
    public UI ui;
    public Transform spaceShip;
    private Vector3 start;
    public int timeForSell;
    public int moneyForSell;
    public int maxBeer;
    public int beerAmount;
    private int frameCount;
    public GameObject monitor;
    // Start is called before the first frame update
    void Start()
    {
        start = spaceShip.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (beerAmount>=maxBeer)
        {
            monitor.SetActive(false);
            frameCount++;
            if (frameCount>= (timeForSell*FpsControler.targetFPS)/2)
            {
                // Each frame moves 10/targetFPS units, which is 10 units per second; with
                // timeForSell 6 at 60 FPS, the halfway mark is frame 180 of 360.
                spaceShip.position += new Vector3(0, -10f / FpsControler.targetFPS, 0);
            }
            else
            {
                spaceShip.position += new Vector3(0, 10f / FpsControler.targetFPS, 0);
            }
            if (frameCount>=timeForSell*FpsControler.targetFPS)
            {
                inventory.inventory["money"] += beerAmount * moneyForSell;
                frameCount = 0;
                beerAmount = 0;
                // Snapping back to the start position cancels the small difference between the
                // counts of rising and sinking frames.
                spaceShip.position = start;
                monitor.SetActive(true);
                // With the flag cleared, the trigger must report the player again before the next
                // load is offered.
                PlayerDetector.playerDetected = false;
            }
        }
        else
        {
            if (PlayerDetector.playerDetected == true)
            {
                ui.takeIsOK = true;
                if (Input.GetButtonDown("Take"))
                {
                    beerAmount += (inventory.inventory["beerBlonde"] + inventory.inventory["beerRed"] + inventory.inventory["beerIPA"]);
                    inventory.inventory["beerBlonde"] = 0;
                    inventory.inventory["beerRed"] = 0;
                    inventory.inventory["beerIPA"] = 0;
                }
            }
        }
    }
}
