/*
 * Offers the same settings as MenuOptionPlay on a world-space menu. The buttons are sprites with
 * 2D colliders, each left click is tested against them in Update, and SetImage swaps their
 * SpriteRenderer sprite. Start writes defaults for unset keys, then SetBegin paints each sprite
 * from the stored values. A click plays a button sound when effects are on, then sets
 * typeControler radio-style, toggles music or sound, or loads Begin.
 */
using UnityEngine;

public class MenuOptionScript : MonoBehaviour
{
    public GameObject btTouch, btGamepad, btSensor, btMusicBg, btSoundFx, btBack;
    public Sprite closeSprite;
    public Sprite openSprite;
    public int type;

    // Use this for initialization
    void Start()
    {
        // A missing key reads as 0, which is treated as unset and replaced by a default.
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


        SetBegin();
    }

    // Update is called once per frame
    void Update()
    {
        bool clickMouse = Input.GetMouseButtonDown(0);
        if (clickMouse == true)
        {
            // One world point is computed per click and shared by all six collider tests.
            Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 v2 = new Vector2(v.x, v.y);
            // These are separate ifs, not else-ifs. OverlapPoint returns at most one collider, so
            // normally only one branch matches.
            if (btTouch.GetComponent<Collider2D>() == Physics2D.OverlapPoint(v2))
            {
                // The sound plays before any setting changes. On the sound toggle this means
                // switching effects off plays a click, while switching them on is silent.
                PlaySoundButton();
                if (PlayerPrefs.GetInt("typeControler") != MyConstan.Value_TypeController_Touch)
                {
                    SetImage(btTouch, openSprite);
                    SetImage(btGamepad, closeSprite);
                    SetImage(btSensor, closeSprite);
                    PlayerPrefs.SetInt("typeControler", MyConstan.Value_TypeController_Touch);
                }
            }
            if (btGamepad.GetComponent<Collider2D>() == Physics2D.OverlapPoint(v2))
            {
                PlaySoundButton();
                if (PlayerPrefs.GetInt("typeControler") != MyConstan.Value_TypeController_GamePad)
                {
                    SetImage(btTouch, closeSprite);
                    SetImage(btGamepad, openSprite);
                    SetImage(btSensor, closeSprite);
                    PlayerPrefs.SetInt("typeControler", MyConstan.Value_TypeController_GamePad);
                }
            }
            if (btSensor.GetComponent<Collider2D>() == Physics2D.OverlapPoint(v2))
            {
                PlaySoundButton();
                if (PlayerPrefs.GetInt("typeControler") != MyConstan.Value_TypeController_Sensor)
                {
                    SetImage(btTouch, closeSprite);
                    SetImage(btGamepad, closeSprite);
                    SetImage(btSensor, openSprite);
                    PlayerPrefs.SetInt("typeControler", MyConstan.Value_TypeController_Sensor);
                }
            }
            if (btMusicBg.GetComponent<Collider2D>() == Physics2D.OverlapPoint(v2))
            {
                PlaySoundButton();
                // Any value other than on counts as off, so a click turns music on.
                if (PlayerPrefs.GetInt("music_bg") != MyConstan.Value_music_bg_on)
                {
                    SetImage(btMusicBg, openSprite);
                    PlayerPrefs.SetInt("music_bg", MyConstan.Value_music_bg_on);

                }
                else
                {
                    SetImage(btMusicBg, closeSprite);
                    PlayerPrefs.SetInt("music_bg", MyConstan.Value_music_bg_off);
                }
            }
            if (btSoundFx.GetComponent<Collider2D>() == Physics2D.OverlapPoint(v2))
            {
                PlaySoundButton();
                if (PlayerPrefs.GetInt("sound_fx") != MyConstan.Value_sound_fx_on)
                {
                    SetImage(btSoundFx, openSprite);
                    PlayerPrefs.SetInt("sound_fx", MyConstan.Value_sound_fx_on);
                }
                else
                {
                    SetImage(btSoundFx, closeSprite);
                    PlayerPrefs.SetInt("sound_fx", MyConstan.Value_sound_fx_off);
                }
            }
            if (btBack.GetComponent<Collider2D>() == Physics2D.OverlapPoint(v2))
            {
                PlaySoundButton();
                // The button sound is triggered before the scene change to Begin.
                Application.LoadLevel("Begin");               
            }
        }
    }

    void PlaySoundButton()
    {
        if (PlayerPrefs.GetInt("sound_fx") == MyConstan.Value_sound_fx_on)
        {
            SoundEffectsHelper.Instance.MakeButtonSound();
        }
    }

    void SetBegin()
    {
        // Unlike MenuOptionPlay, every button is set open or closed explicitly, so an unknown
        // controller value shows all three closed.
        if (PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_Touch)
        {
            SetImage(btTouch, openSprite);
        }
        else
        {
            SetImage(btTouch, closeSprite);
        }
        if (PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_GamePad)
        {
            SetImage(btGamepad, openSprite);
        }
        else
        {
            SetImage(btGamepad, closeSprite);
        }
        if (PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_Sensor)
        {
            SetImage(btSensor, openSprite);
        }
        else
        {
            SetImage(btSensor, closeSprite);
        }
        if (PlayerPrefs.GetInt("music_bg") == MyConstan.Value_music_bg_on)
        {
            SetImage(btMusicBg, openSprite);
        }
        else
        {
            SetImage(btMusicBg, closeSprite);
        }
        if (PlayerPrefs.GetInt("sound_fx") == MyConstan.Value_sound_fx_on)
        {
            SetImage(btSoundFx, openSprite);
        }
        else
        {
            SetImage(btSoundFx, closeSprite);
        }
    }
    void SetImage(GameObject obj, Sprite sprite)
    {
        // Each button object needs a SpriteRenderer, or this throws.
        obj.GetComponent<SpriteRenderer>().sprite = sprite;
    }
}
