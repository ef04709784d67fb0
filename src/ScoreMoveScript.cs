using UnityEngine;

/// <summary>
/// This has no behaviour; attaching it changes nothing.
/// </summary>
public class ScoreMoveScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
