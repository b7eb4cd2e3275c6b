/*
 * Orbits a camera around a target. Each frame the pivot follows the target, and the cross-platform
 * joystick axes rotate it in yaw and pitch, with pitch kept between minVerticalAngle and
 * maxVerticalAngle. The static hDir and vDir, set by OnCamera on collision, block axis input of
 * the sign opposite to OnCamera's last corrective nudge. OnCamera's static normal flags block
 * zooming. SetZoomIn and SetZoomOut move the child camera along local z between -15 and -30.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

    public Transform _target;

    public float _cameraRotSpeed = 2.0f;

    private Camera _camera;
    private Transform _cameraTransform;
    private Transform _pivot;

    private bool zoomIn;
    private bool zoomOut;

    public float maxVerticalAngle;
    public float minVerticalAngle;

    private float mX;
    private float mY;

    public float _sphereRadius;

    public static bool touched;
    public static HorizontalDir hDir;
    public static VerticalDir vDir;

	void Start () {
        _pivot = transform;
        _camera = GetComponentInChildren<Camera>();
        _cameraTransform = _camera.transform;
        _pivot.eulerAngles = new Vector3(10, 0, 0);
    }
	
	void Update () {
        _pivot.position = _target.position;

        mX = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
        mY = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");




        if (_pivot.eulerAngles.x < minVerticalAngle && mY < 0)
            mY = 0;
        else if (_pivot.eulerAngles.x > maxVerticalAngle && mY > 0)
            mY = 0;

        // More than one degree outside a limit, the camera steps back. With the default speed of
        // 2, each CameraMoveUp or CameraMoveDown call turns it 0.1 × 2 = 0.2 degrees.
        if (_pivot.eulerAngles.x < minVerticalAngle - 1)
            CameraMoveUp();
        else if (_pivot.eulerAngles.x > maxVerticalAngle + 1)
            CameraMoveDown();


        // A blocked rotation leaves hDir set, and the first allowed input (zero included) clears
        // it.
        if (!(hDir == HorizontalDir.Left && mX > 0) && !(hDir == HorizontalDir.Right && mX < 0))
        {
            _pivot.eulerAngles += new Vector3(0, -mX * _cameraRotSpeed, 0);
            hDir = HorizontalDir.None;
        }


        if (!(vDir == VerticalDir.Up && mY < 0) && !(vDir == VerticalDir.Down && mY > 0))
        {
            _pivot.eulerAngles += new Vector3(mY * _cameraRotSpeed, 0, 0);
            vDir = VerticalDir.None;
        }


        if (zoomIn && !OnCamera.positiveNormal)
            ZoomIn();
        if (zoomOut && !OnCamera.negativeNormal)
            ZoomOut();

    }

    public void SetZoomIn(bool _zoom)
    {
        zoomIn = _zoom;
    }

    public void SetZoomOut(bool _zoom)
    {
        zoomOut = _zoom;
    }

    public void ZoomIn()
    {
        // Moves at 5 units per second toward the pivot while z is below -15; at 60 fps one step is
        // about 0.083.
        if (_camera.transform.localPosition.z < -15)
            _camera.transform.localPosition += new Vector3(0, 0, 1f * Time.deltaTime * 5);

        
    }

    public void ZoomOut()
    {
        if (_camera.transform.localPosition.z > -30)
            _camera.transform.localPosition += new Vector3(0, 0, -1f * Time.deltaTime * 5);

        
    }

    public void CameraMoveUp()
    {
        mY = 0.1f;
        _pivot.eulerAngles += new Vector3(mY * _cameraRotSpeed, 0, 0);
        Debug.Log("CameraMoveUp");
    }
    public void CameraMoveDown()
    {
        mY = -0.1f;
        _pivot.eulerAngles += new Vector3(mY * _cameraRotSpeed, 0, 0);
        Debug.Log("CameraMoveDown");
    }
    public void CameraMoveLeft()
    {
        mX = -0.1f;
        _pivot.eulerAngles += new Vector3(0, -mX * _cameraRotSpeed, 0);
        Debug.Log("CameraMoveLeft");
    }
    public void CameraMoveRight()
    {
        mX = 0.1f;
        _pivot.eulerAngles += new Vector3(0, -mX * _cameraRotSpeed, 0);
        Debug.Log("CameraMoveRight");
    }
}
