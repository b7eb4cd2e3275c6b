/*
 * Sits on a child of the CameraController's object and nudges the camera on physics contact.
 * Contact normals with positive or negative x rotate it right or left, and those with positive or
 * negative y pitch it up or down. On entry it also records the direction in the static hDir and
 * vDir, which block input back the other way. While contact lasts it sets the static
 * positiveNormal and negativeNormal flags, which stop zooming in or out. Leaving the collision
 * clears those flags and touched.
 */
using UnityEngine;

public class OnCamera : MonoBehaviour {

    private CameraController _cameraController;

    public static bool negativeNormal;
    public static bool positiveNormal;

    void Start () {
        _cameraController = transform.parent.GetComponent<CameraController>();
    }
	
	void Update () {
		
	}

    private void OnCollisionEnter(Collision collision)
    {

        // Each contact point applies its own nudge, so a collision with several contacts turns the
        // camera several steps in one call.
        for(int i = 0; i < collision.contacts.Length; i++)
        {
            if (collision.contacts[i].normal.x > 0)
            {
                _cameraController.CameraMoveRight();
                CameraController.hDir = HorizontalDir.Right;
            }
            else if ((collision.contacts[i].normal.x < 0))
            {
                _cameraController.CameraMoveLeft();
                CameraController.hDir = HorizontalDir.Left;
            }

            if (collision.contacts[i].normal.y > 0)
            {
                _cameraController.CameraMoveUp();
                CameraController.vDir = VerticalDir.Up;
            }
            else if (collision.contacts[i].normal.y < 0)
            {
                _cameraController.CameraMoveDown();
                CameraController.vDir = VerticalDir.Down;
            }
        }
        CameraController.touched = true;
    }

    private void OnCollisionStay(Collision collision)
    {

        for (int i = 0; i < collision.contacts.Length; i++)
        {

            if (collision.contacts[i].normal.x > 0)
            {
                _cameraController.CameraMoveRight();
            }

            if ((collision.contacts[i].normal.x < 0))
            {
                _cameraController.CameraMoveLeft();
            }

            if (collision.contacts[i].normal.y > 0f)
            {
                _cameraController.CameraMoveUp();
                positiveNormal = true;
                negativeNormal = false;
            }

            if (collision.contacts[i].normal.y < 0)
            {
                _cameraController.CameraMoveDown();
                negativeNormal = true;
                positiveNormal = false;
            }


        }
    }

    private void OnCollisionExit(Collision collision)
    {
        CameraController.touched = false;
        positiveNormal = false;
        negativeNormal = false;
    }

}
