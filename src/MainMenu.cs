/*
 * Drives the main menu. It loads the saved frame rate, resolution and mouse sensitivity, wires the
 * buttons, and lets the player cycle frame rate and resolution, saving each choice to PlayerPrefs.
 * The main and settings panels are swapped by toggling their objects. The sensitivity slider is
 * saved every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject main;
    public GameObject Setting;
    public Button play;
    public Button stop;
    public Button settings;
    public Button save;
    public Button fpsB;
    public Text fpsText;
    public Button reso;
    public Text resotext;
    public Slider sensiSlider;
    public int fps=60;
    public int resolution = 1080;
    public float sensi = 1;

    private void Awake()
    {
        fps = PlayerPrefs.GetInt("fps");
        resolution = PlayerPrefs.GetInt("reso");
        sensi = PlayerPrefs.GetFloat("sensi");
        // GetInt returns 0 when nothing is stored, so an fps of 0 marks a first run and resets all
        // three settings to their defaults.
        if (fps==0)
        {
            fps = 60;
            resolution = 1080;
            sensi = 1;
        }        
        // Set after the defaults, so a first run gets sensitivity 1, which Update then saves.
        sensiSlider.value= sensi;
    }
    void Start()
    {
        // Restores normal time scale and a visible, unlocked cursor, which the in-game mouse look
        // locks.
        Time.timeScale=1;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        play.GetComponent<Button>().onClick.AddListener(Play);
        settings.GetComponent<Button>().onClick.AddListener(goSetting);
        stop.GetComponent<Button>().onClick.AddListener(exit);
        save.GetComponent<Button>().onClick.AddListener(goMenu);
        fpsB.GetComponent<Button>().onClick.AddListener(changeFps);
        reso.GetComponent<Button>().onClick.AddListener(changeReso);
    }
    private void Update()
    {
        // Writes the slider to PlayerPrefs and reads it back each frame, so the stored sensitivity
        // tracks the slider; MouseLook reads it in Awake.
        PlayerPrefs.SetFloat("sensi",sensiSlider.value);
        // Only the three known heights update the label; any other stored value leaves it
        // unchanged.
        switch (resolution)
        {
            case 720:
                resotext.text = "1280 * 720";
                break;
            case 1080:
                resotext.text = "1920 * 1080";
                break;
            case 1440:
                resotext.text = "2304 * 1440";
                break;

        }
        fpsText.text =fps.ToString();
        sensiSlider.value = PlayerPrefs.GetFloat("sensi");
    }
    void exit()
    {
        Application.Quit();
    }
    void Play()
    {
        SceneManager.LoadScene("MainGameScene");
    }
    void goSetting ()
    {
        main.SetActive(false);
        Setting.SetActive(true);
    }
    void goMenu()
    {
        main.SetActive(true);
        Setting.SetActive(false);
    }
    void changeFps()
    {
        // Cycles 60, 120, 30 and back to 60, applying each rate at once and saving it; a value
        // outside these three makes the button do nothing.
        switch (fps)
        {
            case 60:
                fps = 120;
                   Application.targetFrameRate = fps;
                   PlayerPrefs.SetInt("fps", fps);
                fpsText.text = "120";

                break;
            case 120:
                fps = 30;
                Application.targetFrameRate = fps;
                PlayerPrefs.SetInt("fps", fps);
                fpsText.text = "30";

                break;
            case 30:
                fps = 60;
                PlayerPrefs.SetInt("fps", fps);
                Application.targetFrameRate = fps;
                fpsText.text = "60";

                break;
        }
    }
    void changeReso()
    {
        // Cycles 1080, 1440, 720 and back, switching to that fullscreen size and saving the
        // height, which Update also uses to pick the label.
        switch (resolution)
        {
            case 1080:
                resolution = 1440;
                Screen.SetResolution(2304, 1440, true);
                PlayerPrefs.SetInt("reso", resolution);
                resotext.text = "2304 * 1440";
                break;
            case 1440:
                resolution = 720;
                Screen.SetResolution(1280, 720, true);
                PlayerPrefs.SetInt("reso", resolution);
                resotext.text = "1280 * 720";
                break;
            case 720:
                resolution = 1080;
                Screen.SetResolution(1920, 1080, true);
                PlayerPrefs.SetInt("reso", resolution);
                resotext.text = "1920 * 1080";

                break;
        }
    }
}
