using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player interface: the Take prompt, the HUD, and the vat and monitor panels that the place
/// scripts open through their flags.
/// </summary>
public class UI : MonoBehaviour
{
    public bool takeIsOK;
    public bool beerBlondeUIDisplay;
    public bool beerRedUIDisplay;
    public bool beerIPAUIDisplay;
    public bool monitorIsOk;
    public GameObject take;
    public Text hud;
    public DayCycle dayCycle;
    public Inventory inventory;
    public GameObject beerPanel;
    public Text beerText;
    public BeerCuve blondeCuve;
    public BeerCuve redCuve;
    public BeerCuve IPACuve;
    public Button houblonIn;
    public Button brew;
    public Button takeBeer;
    public Button closeBeer;
    public GameObject monitorPanel;
    public Text monitorText;
    public Monitor monitor;
    public Button waterIn;
    public Button temp;
    public Button closeMonitor;
    /*
     * inventory keys of beerType 1, 2 and 3
     */
    private readonly string[] beerKeys = { "beerBlonde", "beerRed", "beerIPA" };

    void Start()
    {
        houblonIn.onClick.AddListener(putHoublon);
        brew.onClick.AddListener(startBrew);
        takeBeer.onClick.AddListener(takeBeerOut);
        closeBeer.onClick.AddListener(closeBeerPanel);
        waterIn.onClick.AddListener(pourWater);
        temp.onClick.AddListener(changeTemp);
        closeMonitor.onClick.AddListener(closeMonitorPanel);
    }
    // LateUpdate runs after every script's Update, so the flags set this frame are all in.
    void LateUpdate()
    {
        // The prompt shows only while a script keeps asking for it, frame after frame.
        take.SetActive(takeIsOK);
        takeIsOK = false;
        string text = "Day " + dayCycle.day;
        foreach (var item in inventory.inventory)
        {
            text += "\n" + item.Key + " " + item.Value;
        }
        hud.text = text;
        BeerCuve cuve = openCuve();
        beerPanel.SetActive(cuve != null);
        if (cuve != null)
        {
            beerText.text = beerKeys[cuve.beerType - 1] + "\nHoublon " + cuve.houblonQuantity + " / " + cuve.beerLabo.maxHoublon
                + "\nBeer " + cuve.beerQuantity + (cuve.processRuning ? "\nBrewing" : "");
        }
        monitorPanel.SetActive(monitorIsOk);
        monitorText.text = "Water " + monitor.waterAmount + "\nTemperature x" + monitor.tempModifier;
        if (cuve != null || monitorIsOk)
        {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }
    }
    BeerCuve openCuve()
    {
        if (beerBlondeUIDisplay)
        {
            return blondeCuve;
        }
        if (beerRedUIDisplay)
        {
            return redCuve;
        }
        return beerIPAUIDisplay ? IPACuve : null;
    }
    /// <summary>
    /// Moves as many of the player's hops as the vat has room for, up to beerLabo.maxHoublon.
    /// </summary>
    void putHoublon()
    {
        BeerCuve cuve = openCuve();
        int houblon = Mathf.Min(inventory.inventory["houblon"], cuve.beerLabo.maxHoublon - cuve.houblonQuantity);
        inventory.inventory["houblon"] -= houblon;
        cuve.houblonQuantity += houblon;
    }
    void startBrew()
    {
        openCuve().processRuning = true;
    }
    void takeBeerOut()
    {
        BeerCuve cuve = openCuve();
        inventory.inventory[beerKeys[cuve.beerType - 1]] += cuve.beerQuantity;
        cuve.beerQuantity = 0;
    }
    void closeBeerPanel()
    {
        beerBlondeUIDisplay = false;
        beerRedUIDisplay = false;
        beerIPAUIDisplay = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
    /// <summary>
    /// Pours waterForChange of the player's water into the monitor, only when the player has it.
    /// </summary>
    void pourWater()
    {
        if (inventory.inventory["water"] >= monitor.waterForChange)
        {
            inventory.inventory["water"] -= monitor.waterForChange;
            monitor.waterAmount += monitor.waterForChange;
        }
    }
    /// <summary>
    /// Steps through the three values Monitor knows: 1, 1.5, 2, then back to 1.
    /// </summary>
    void changeTemp()
    {
        monitor.tempModifier = monitor.tempModifier == 1 ? 1.5f : monitor.tempModifier == 1.5f ? 2 : 1;
    }
    void closeMonitorPanel()
    {
        monitorIsOk = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
}
