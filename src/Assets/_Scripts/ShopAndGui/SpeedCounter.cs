using UnityEngine;

/// <summary>
/// Guarantees the GUIText that Update overwrites each frame.
/// </summary>
[RequireComponent(typeof(GUIText))]
public class SpeedCounter : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.guiText.text = "Speed: " + GameData.PlayerRunSpeed;

    }
}
