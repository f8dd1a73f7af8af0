/*
 * Drives a first-person Rigidbody each frame from keyboard and mouse: yaw turns the body, pitch
 * tilts the head, and velocity is set directly. A camera ray, cast once per frame, is used both to
 * grab "Cube" objects with E and to place Portal1 or Portal2 on "Ok" surfaces with the left or
 * right mouse button. Q toggles the menu object, and the cursor follows its visibility.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public float speed = 50f;
    public float jumpPower = 300f;
    public float mouseSensivity = 500;
    public GameObject headCamera;
    public GameObject Portal1;
    public GameObject Portal2;
    /// <summary>
    /// Pitch limit in degrees either side of level; headVertical is clamped to -50..50.
    /// </summary>
    private float lookLock = 50;
    public GameObject head;
    public GameObject menu;
    private Rigidbody rigidbody;
    private float headHorizontal;
    private float headVertical;
    void Start()
    {
        rigidbody = GetComponent<Rigidbody>();
        Cursor.visible = true;
    }


    void Update()
    {
        // Full input gives speed units per second, whatever the frame rate.
        float velocityZ = Input.GetAxis("Vertical") * speed;
        float velocityX = Input.GetAxis("Horizontal") * speed;
        // Degrees turned this frame, for example axis 0.1 × deltaTime 0.02 × sensitivity 500 gives
        // 1 degree.
        float rotationX = Input.GetAxis("Mouse X") * Time.deltaTime * mouseSensivity;
        float rotationY = Input.GetAxis("Mouse Y") * Time.deltaTime * mouseSensivity;
        headHorizontal += rotationX;
        headVertical += rotationY;
        headVertical = Mathf.Clamp(headVertical, -lookLock, lookLock);
        // The pitch is negated so that moving the mouse up tilts the head upward; the head's
        // current yaw is kept and roll is zeroed.
        head.transform.eulerAngles = new Vector3(-headVertical, head.transform.eulerAngles.y, 0);
        transform.Rotate(0, rotationX, 0);
        // Clearing spin stops collisions from turning the body away from the mouse-controlled yaw.
        rigidbody.angularVelocity = Vector3.zero;
        // Local input is rotated into world space, and the current vertical velocity is kept so
        // gravity and jumps still act.
        rigidbody.velocity = transform.rotation * new Vector3(velocityX, rigidbody.velocity.y, velocityZ);
        RaycastHit ground;
        // Ground counts as present only if something lies within 2 units below the player.
        Physics.Raycast(new Ray(transform.position, -transform.up), out ground, 2);
        if (ground.collider && Input.GetKeyDown(KeyCode.Space))
        {
            rigidbody.AddForce(transform.up * jumpPower);
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            menu.active = !menu.active;
            Cursor.visible = menu.active;
        }
        else
        {
            // On every frame without Q the cursor keeps matching the menu.
            Cursor.visible = menu.active;
        }
        RaycastHit hit;
        // The same hit is shared by the grab and portal checks below; nothing beyond 200 units is
        // hit.
        Physics.Raycast(new Ray(headCamera.transform.position, (headCamera.transform.forward*200)), out hit, 200);
        if(hit.collider&&hit.collider.tag=="Cube")
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                // Parenting to the camera carries the cube with the view, and making it kinematic
                // keeps physics from pulling it away.
                hit.collider.transform.SetParent(headCamera.transform);
                hit.collider.GetComponent<Rigidbody>().isKinematic = true;
            }
            // Release happens only if the ray is still on a cube when E comes up.
            if (Input.GetKeyUp(KeyCode.E))
            {
                hit.collider.transform.SetParent(null);
                hit.collider.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
        // Portals can be placed only on surfaces tagged "Ok".
        if(Input.GetMouseButtonDown(0)&&hit.collider && hit.collider.tag == "Ok")
        {
            Portal1.transform.position = hit.point;
            // Turns the portal so that its back faces along the surface normal, which makes
            // forward point into the wall.
            Portal1.transform.rotation = Quaternion.FromToRotation(Portal1.transform.forward * (-1), hit.normal) * Portal1.transform.rotation;
            // Roll is zeroed so the portal stays upright.
            Portal1.transform.eulerAngles = new Vector3(Portal1.transform.eulerAngles.x, Portal1.transform.eulerAngles.y, 0);
        }
        if (Input.GetMouseButtonDown(1) && hit.collider && hit.collider.tag == "Ok")
        {
            Portal2.transform.position = hit.point;
            Portal2.transform.rotation = Quaternion.FromToRotation(Portal2.transform.forward * (-1), hit.normal) * Portal2.transform.rotation;
            Portal2.transform.eulerAngles = new Vector3(Portal2.transform.eulerAngles.x, Portal2.transform.eulerAngles.y, 0);
        }
    }
}
