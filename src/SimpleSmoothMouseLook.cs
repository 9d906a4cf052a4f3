using UnityEngine;
using System.Collections;

[AddComponentMenu("Camera/Simple Smooth Mouse Look ")]
public class SimpleSmoothMouseLook : MonoBehaviour
{
    /// <summary>
    /// Minimum seconds between shots while the button is held.
    /// </summary>
    const float FIRE_RATE = 0.5f;
    public Vector2 clampInDegrees = new Vector2(360, 180);
    public Vector2 sensitivity = new Vector2(2, 2);
    public Vector2 smoothing = new Vector2(3, 3);
    public Vector2 targetDirection;
    public Vector2 targetCharacterDirection;

    // The bullet that this gun creates
    public Bullet bulletPrefab;

    private Vector2 _mouseAbsolute;
    private Vector2 _smoothMouse;
    bool canFire = true;
    bool missFrame;

    void Start()
    {
        // Set target direction to the camera's initial orientation.
        targetDirection = transform.localRotation.eulerAngles;


    }
    void Update()
    {

        if (Input.GetMouseButton(0) && canFire)
        {
            
            // Spawn a bullet
            bulletPrefab.Spawn(transform.position, transform.rotation);
            // On a frame that fires, the rotation is not written, so the bullet leaves with the
            // orientation from the previous frame.
            missFrame = true;
            canFire = false;
            StartCoroutine("enableFire");
        }
        // Allow the script to clamp based on a desired target value.
        var targetOrientation = Quaternion.Euler(targetDirection);
        var targetCharacterOrientation = Quaternion.Euler(targetCharacterDirection);

        // Get raw mouse input for a cleaner reading on more sensitive mice.
        var mouseDelta = new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));

        // Scale input against the sensitivity setting and multiply that against the smoothing value.
        mouseDelta = Vector2.Scale(mouseDelta, new Vector2(sensitivity.x * smoothing.x, sensitivity.y * smoothing.y));

        // Interpolate mouse movement over time to apply smoothing delta.
        _smoothMouse.x = Mathf.Lerp(_smoothMouse.x, mouseDelta.x, 1f / smoothing.x);
        _smoothMouse.y = Mathf.Lerp(_smoothMouse.y, mouseDelta.y, 1f / smoothing.y);

        // Find the absolute mouse movement value from point zero.
        _mouseAbsolute += _smoothMouse;

        // Clamp and apply the local x value first, so as not to be affected by world transforms.
        if (clampInDegrees.x < 360)
            _mouseAbsolute.x = Mathf.Clamp(_mouseAbsolute.x, -clampInDegrees.x * 0.5f, clampInDegrees.x * 0.5f);

        // Pitch uses the y value before it is clamped below, so the clamp takes effect one frame
        // later.
        var xRotation = Quaternion.AngleAxis(-_mouseAbsolute.y, targetOrientation * Vector3.right);

        if(!missFrame)
            transform.localRotation = xRotation;

        // Then clamp and apply the global y value.
        if (clampInDegrees.y < 360)
            _mouseAbsolute.y = Mathf.Clamp(_mouseAbsolute.y, -clampInDegrees.y * 0.5f, clampInDegrees.y * 0.5f);
        
        if (!missFrame)
            transform.localRotation *= targetOrientation;

        var yRotation = Quaternion.AngleAxis(_mouseAbsolute.x, transform.InverseTransformDirection(Vector3.up));
        if(!missFrame)
            transform.localRotation *= yRotation;

        // Cleared each frame, so only the firing frame skips the rotation.
        missFrame = false;

    }

    IEnumerator enableFire()
    {
        
        // WaitForSeconds uses scaled time, so at 0.1 timescale the reload takes 5 real seconds.
        yield return new WaitForSeconds(FIRE_RATE);
        canFire = true;
    }
}
