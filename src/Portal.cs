/*
 * Moves a "Player" entering this trigger to 3 units out from the Exit portal's surface, then turns
 * it 180 degrees.
 */
using UnityEngine;

public class Portal : MonoBehaviour
{
    public GameObject Exit;
    void Start()
    {

    }

    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.transform.position = Exit.transform.position+Exit.transform.forward*3*(-1);
            other.transform.eulerAngles += new Vector3(0, 180, 0);
        }
    }
}
