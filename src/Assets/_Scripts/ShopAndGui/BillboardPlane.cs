using UnityEngine;

public class BillboardPlane : MonoBehaviour
{
    public Transform CameraTransform;
    public bool rotated = true;

    // Use this for initialization
    void Start()
    {
        CameraTransform = Camera.main.transform;
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(CameraTransform.position);
        // LookAt aims local z at the camera. The extra 90° turn, about x or about z depending on
        // rotated, sets the plane's facing.
        transform.Rotate(rotated ? 90 : 0, 0, rotated ? 0 : 90);
    }
}
