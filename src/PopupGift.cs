using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
/// <summary>
/// Holds no behaviour; Start and Update are empty, so attaching it does nothing.
/// </summary>
public class PopupGift : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
