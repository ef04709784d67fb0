/*
 * Scales this object's local transform to the screen shape once at start, keeping x fixed and
 * growing y with width divided by height.
 */
using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour {
    public Vector2 scaleOnRatio1 = new Vector2(0.1f, 0.1f);
    private Transform myTrans;
    private float widthHeightRatio;

    // Use this for initialization

    void Start()
    {
        myTrans = transform;
        SetScale();
    }

    void SetScale()
    {
        widthHeightRatio = (float)Screen.width / Screen.height;
        myTrans.localScale = new Vector3(scaleOnRatio1.x, widthHeightRatio * scaleOnRatio1.y, 1);
    }
}
