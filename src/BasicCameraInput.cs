using UnityEngine;
/// <summary>
/// A basic camera input module that allows use of arbitrary input axes.
/// </summary>
public class BasicCameraInput : MonoBehaviour
{
    //A reference to the camera to control
    private CameraControl cam;

    /// <summary>
    /// The name of the axis to be used for horizontal (yaw) control
    /// </summary>
    public string xInputAxis;

    /// <summary>
    /// The name of the axis to be used for vertical (pitch) control
    /// </summary>
    public string yInputAxis;

    // Use this for initialization
    void Start ()
    {
        //Set the camera reference - it has to be attached to the same object as this script is in order for GetComponent to find it
        cam = GetComponent<CameraControl>();
    }
	
	// Update is called once per frame
	void FixedUpdate ()
    {
        //Make sure the camera control and input axes are both configured
        if (cam && !string.IsNullOrEmpty(xInputAxis) && !string.IsNullOrEmpty(yInputAxis))
        {
            cam.Rotate(Input.GetAxis(xInputAxis), Input.GetAxis(yInputAxis));
        }
    }
}
