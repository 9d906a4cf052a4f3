/*
 * Moves the object with the arrow keys at 10 units per second. Left and right shift it diagonally
 * on x and z in opposite directions, and up and down shift it on y.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    int camera_velocity =10;
    float posX;
    float posZ;
    float posY;



	// Use this for initialization
    void Start()
    {
        // The position is cached once here, and each key press rebuilds the whole position from
        // this cache, so a move made elsewhere after Start is overwritten on the next key press.
        posX = transform.position.x;
        posY = transform.position.y;
        posZ = transform.position.z;
    }
	
	// Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // Scaling by Time.deltaTime keeps the speed independent of frame rate: at 60 fps each
            // held key moves about 0.17 units per axis per frame.
            posX -= camera_velocity * Time.deltaTime;
            posZ += camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            posX += camera_velocity * Time.deltaTime;
            posZ -= camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
        }

        if (Input.GetKey(KeyCode.UpArrow))
        {
            posY += camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
        }
        
        if (Input.GetKey(KeyCode.DownArrow))
        {
            posY -= camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
        }

    }

}
