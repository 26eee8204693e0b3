/*
 * Runs a brewing vat as a timed job. While processRuning is set, it counts frames until the lab's
 * process time has passed, then turns the stored hops into a beer count. While idle, a nearby
 * player pressing Take sets the display flag for this vat's beer type.
 */
using UnityEngine;

public class BeerCuve : MonoBehaviour
{
    public PlayerDetector playerDetector;
    public UI UI;

    public beerLabo beerLabo;
    /*
     * 1=blonde 2=red 3=ipa
     */
    public int beerType = 1;
    public FpsControler fpsControler; 
    private int frameCount;    
    public int houblonQuantity ;
    public int beerQuantity;
    public bool processRuning;
    // Update is called once per frame
    void Update()
    {
        if (processRuning)
        {
            frameCount++;
            // Seconds become frames through the FPS target, so 10 seconds at 60 FPS ends on frame
            // 600.
            if (frameCount>= beerLabo.beerTimeProcess* fpsControler.targetFPS)
            {
                // The division truncates: 25 hops at 2 per beer gives 12, and the leftover hop is
                // lost when the stock is zeroed.
                beerQuantity = (int)(houblonQuantity / beerLabo.houblonForBeer);
                houblonQuantity = 0;
                frameCount = 0;
                processRuning = false;
            }
        }
        else
        {
            if (playerDetector.playerDetected)
            {
                UI.takeIsOK = true;
                if (Input.GetButtonDown("Take"))
                {
                    // Only types 1 to 3 set a flag; any other value does nothing.
                    switch (beerType)
                    {
                        case 1:
                            UI.beerBlondeUIDisplay = true;
                            break;
                        case 2:
                            UI.beerRedUIDisplay = true;
                            break;
                        case 3:
                            UI.beerIPAUIDisplay = true;
                            break;
                    }
                }

            }
        }
    }
}
