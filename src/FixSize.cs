/*
 * Stretches BachGround horizontally by the screen aspect over 854:480, once in Start and again
 * half a second later, e.g. 2340×1080 gives about 1.218 × sizeDefault.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FixSize : MonoBehaviour {

    public float sizeDefault = 1f;
    /// <summary>
    /// Read in Start, since the screen can't be read from a field initializer.
    /// </summary>
    float screenRatio;
    float targetRatio = 854f/480f;
    void Start () {
        screenRatio = (float)Screen.width / Screen.height;
        StartCoroutine(SetSizeCamera());

        float widthRatio = screenRatio / targetRatio;
        GameObject.Find("BachGround").transform.localScale = new Vector3(sizeDefault * widthRatio, 1f, 1f);


    }

    IEnumerator SetSizeCamera()
    {
        // After the wait the screen size is read again, so the second pass uses the current
        // dimensions.
        yield return new WaitForSeconds(0.5f);
        screenRatio = (float)Screen.width / Screen.height;
        targetRatio = 854f / 480f;

        float widthRatio = screenRatio / targetRatio;
        GameObject.Find("BachGround").transform.localScale = new Vector3(sizeDefault * widthRatio, 1f, 1f);
    }
}
