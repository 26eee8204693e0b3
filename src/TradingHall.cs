/*
 * Runs a trade counter that asks for one random beer type at a time. After a random delay in
 * seconds, the matching display object is shown. If the player then holds any of that beer, Take
 * sells the whole stack for a fixed sum and draws a new delay and type. All three display objects
 * spin together every frame.
 */
using UnityEngine;

public class TradingHall : MonoBehaviour
{
    public FpsControler FpsControler;
    public PlayerDetector PlayerDetector;
    public Inventory inventory;
    public UI ui;
    public GameObject blonde;
    public GameObject red;
    public GameObject IPA;
    public int moneyForTrade;
    public int timeMaxBeforeNewBeer;
    public int timeMinBeforeNewBeer;
    int frameCount;
    int Delay;
    private int beerType = 1;
    void Start()
    {
        // Unity's integer Random.Range excludes the upper bound, so the delay runs from
        // timeMinBeforeNewBeer up to timeMaxBeforeNewBeer minus one, and the type is 1, 2 or 3.
        Delay=Random.Range(timeMinBeforeNewBeer,timeMaxBeforeNewBeer);
        beerType = Random.Range(1,4);
    }

    // Update is called once per frame
    void Update()
    {
        frameCount++;
        // Reads only the blonde object's angle and copies the result to all three, which keeps
        // them turning in step.
        Vector3 angles = blonde.transform.eulerAngles;
        // This is integer division: 150/60 gives 2 degrees per frame, 150/120 gives 1 and 150/30
        // gives 5, which is about 120 to 150 degrees per second.
        angles.y += 150/FpsControler.targetFPS;
        blonde.transform.eulerAngles = angles;
        red.transform.eulerAngles = angles;
        IPA.transform.eulerAngles = angles;
        // Once the delay has passed, the display stays shown and the offer stays open on every
        // frame until a sale resets frameCount.
        if (frameCount>=(Delay*FpsControler.targetFPS))
        {
            switch (beerType)
            {
                case 1:
                    blonde.SetActive(true);
                    break;
                case 2:
                    red.SetActive(true);
                    break;
                case 3:
                    IPA.SetActive(true);
                    break;
            }
            if (PlayerDetector.playerDetected==true)
            {
                ui.takeIsOK = true;
                if (Input.GetButtonDown("Take"))
                {
                    switch (beerType)
                    {
                        case 1:
                            // The whole blonde stack is removed for a single payment of
                            // moneyForTrade, however many beers it holds.
                            if (inventory.inventory["beerBlonde"] != 0)
                            {
                                blonde.SetActive(false);
                                inventory.inventory["beerBlonde"] = 0;
                                inventory.inventory["money"] += moneyForTrade;
                                frameCount = 0;
                                Delay = Random.Range(timeMinBeforeNewBeer, timeMaxBeforeNewBeer);
                                beerType = Random.Range(1, 4);
                            }
                            break;
                        case 2:
                            if (inventory.inventory["beerRed"] != 0)
                            {
                                red.SetActive(false);
                                inventory.inventory["beerRed"] = 0;
                                inventory.inventory["money"] += moneyForTrade;
                                frameCount = 0;
                                Delay = Random.Range(timeMinBeforeNewBeer, timeMaxBeforeNewBeer);
                                beerType = Random.Range(1, 4);
                            }
                            
                            break;
                        case 3:
                            if (inventory.inventory["beerIPA"] != 0)
                            {
                                IPA.SetActive(false);
                                inventory.inventory["beerIPA"] = 0;
                                inventory.inventory["money"] += moneyForTrade; 
                                frameCount = 0;
                                Delay = Random.Range(timeMinBeforeNewBeer, timeMaxBeforeNewBeer);
                                beerType = Random.Range(1, 4);
                            }
                            break;
                    }
                }
            }
        }
    }
}
