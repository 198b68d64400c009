using UnityEngine;

public class CameraControl : MonoBehaviour
{
    /// <summary>
    /// Turns the camera by these amounts: positive yaw turns right, about the Y axis; positive pitch
    /// looks up, which turns it negatively about the X axis.
    /// </summary>
    public void Rotate(float yaw, float pitch)
    {
        var angles = transform.eulerAngles;
        transform.eulerAngles = new Vector3(angles.x - pitch, angles.y + yaw, angles.z);
    }
}
