/*
 * Runs the in-game options panel built on UI Buttons. Start fills in default PlayerPrefs values,
 * paints each button open or closed from the stored settings, then wires the clicks. The three
 * controller buttons work as a radio group under the typeControler key, while music and sound
 * effects toggle their own keys. Back restores time, shows the player's joystick only for gamepad
 * control and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuOptionPlay : MonoBehaviour
{
    public Button back,btTouch,btGamepad,btMusicBg,btSoundFx,btSensor;
    public GameObject optionPanel;
    public Sprite closeSprite;
    public Sprite openSprite;

    // Use this for initialization
    void Start()
    {
        // SetBegin runs first and writes defaults, so later reads never see the unset value 0.
        SetBegin();
        // The back button is optional; if it is not assigned in the inspector, no listener is
        // added.
        if (back)
        {
            back.onClick.AddListener(ClickBack);            
        }
        btTouch.onClick.AddListener(ClickTouch);
        btSensor.onClick.AddListener(ClickSensor);
        btGamepad.onClick.AddListener(ClickGamepad);
        btMusicBg.onClick.AddListener(ClickMusicBg);
        btSoundFx.onClick.AddListener(ClickSoundFx);

    }

    void SetBegin()
    {
        // GetInt returns 0 for a missing key, so 0 is treated as never set. A stored setting of 0
        // is also replaced by the default.
        if (PlayerPrefs.GetInt("typeControler") == 0)
        {
            PlayerPrefs.SetInt("typeControler", MyConstan.Value_TypeController_Touch);
        }
        if (PlayerPrefs.GetInt("music_bg") == 0)
        {
            PlayerPrefs.SetInt("music_bg", MyConstan.Value_music_bg_on);
        }
        if (PlayerPrefs.GetInt("sound_fx") == 0)
        {
            PlayerPrefs.SetInt("sound_fx", MyConstan.Value_sound_fx_on);
        }

        // If typeControler matches none of the three constants, the controller buttons keep their
        // editor sprites.
        if (PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_Touch)
        {
            btTouch.GetComponent<Image>().sprite = openSprite;
            btGamepad.GetComponent<Image>().sprite = closeSprite;
            btSensor.GetComponent<Image>().sprite = closeSprite;
        }
        else if (PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_GamePad)
        {
            btTouch.GetComponent<Image>().sprite = closeSprite;
            btGamepad.GetComponent<Image>().sprite = openSprite;
            btSensor.GetComponent<Image>().sprite = closeSprite;
        }
        else if (PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_Sensor)
        {
            btTouch.GetComponent<Image>().sprite = closeSprite;
            btGamepad.GetComponent<Image>().sprite = closeSprite;
            btSensor.GetComponent<Image>().sprite = openSprite;
        }
        if (PlayerPrefs.GetInt("music_bg") == MyConstan.Value_music_bg_on)
        {
            btMusicBg.GetComponent<Image>().sprite = openSprite;
        }
        else
        {
            btMusicBg.GetComponent<Image>().sprite = closeSprite;
        }
        if (PlayerPrefs.GetInt("sound_fx") == MyConstan.Value_sound_fx_on)
        {
            btSoundFx.GetComponent<Image>().sprite = openSprite;
        }
        else
        {
            btSoundFx.GetComponent<Image>().sprite = closeSprite;
        }
    }

    public void ClickTouch()
    {
        // This guard makes a repeated click on the active mode do nothing.
        if (PlayerPrefs.GetInt("typeControler") != MyConstan.Value_TypeController_Touch)
        {
            PlayerPrefs.SetInt("typeControler", MyConstan.Value_TypeController_Touch);
            btTouch.GetComponent<Image>().sprite = openSprite;
            btGamepad.GetComponent<Image>().sprite = closeSprite;
            btSensor.GetComponent<Image>().sprite = closeSprite;
        }
    }
    public void ClickSensor()
    {
        if (PlayerPrefs.GetInt("typeControler") != MyConstan.Value_TypeController_Sensor)
        {
            PlayerPrefs.SetInt("typeControler", MyConstan.Value_TypeController_Sensor);
            btTouch.GetComponent<Image>().sprite = closeSprite;
            btGamepad.GetComponent<Image>().sprite = closeSprite;
            btSensor.GetComponent<Image>().sprite = openSprite;
        }
    }
    public void ClickGamepad()
    {
        if (PlayerPrefs.GetInt("typeControler") != MyConstan.Value_TypeController_GamePad)
        {
            PlayerPrefs.SetInt("typeControler", MyConstan.Value_TypeController_GamePad);
            btTouch.GetComponent<Image>().sprite = closeSprite;
            btGamepad.GetComponent<Image>().sprite = openSprite;
            btSensor.GetComponent<Image>().sprite = closeSprite;
        }
    }

    public void ClickMusicBg()
    {
        // Only an exact off value turns music on; any other stored value turns it off.
        // ClickSoundFx checks for on instead, so there an unexpected value turns sound on.
        if (PlayerPrefs.GetInt("music_bg") == MyConstan.Value_music_bg_off)
        {
            PlayerPrefs.SetInt("music_bg", MyConstan.Value_music_bg_on);
            btMusicBg.GetComponent<Image>().sprite = openSprite;
        }
        else
        {
            PlayerPrefs.SetInt("music_bg", MyConstan.Value_music_bg_off);
            btMusicBg.GetComponent<Image>().sprite = closeSprite;
        }
    }
    public void ClickSoundFx()
    {
        // Checks for on, the opposite of ClickMusicBg, so any value other than on becomes on.
        if (PlayerPrefs.GetInt("sound_fx") == MyConstan.Value_sound_fx_on)
        {
            PlayerPrefs.SetInt("sound_fx", MyConstan.Value_sound_fx_off);
            btSoundFx.GetComponent<Image>().sprite = closeSprite;
        }
        else
        {
            PlayerPrefs.SetInt("sound_fx", MyConstan.Value_sound_fx_on);
            btSoundFx.GetComponent<Image>().sprite = openSprite;
        }
    }
    

    public void ClickBack()
    {        
        // Restores normal speed, since the pause button set timeScale to 0.
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_GamePad)
        {
            // Needs a Player-tagged object with FishJoystick; if either is missing, this throws.
            GameObject.FindGameObjectWithTag("Player").GetComponent<FishJoystick>().joystick.gameObject.SetActive(true);
        }
        else
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<FishJoystick>().joystick.gameObject.SetActive(false);
        }
        optionPanel.SetActive(false);
        
    }
    
    public void ClickBackMenu()
    {
        Time.timeScale = 1;
        // Time.timeScale is global and survives scene loads, so it is reset before leaving.
        Application.LoadLevel("Begin");        
    }

}
