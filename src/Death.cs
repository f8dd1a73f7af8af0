/*
 * Teleports any "Player"-tagged collider entering this trigger to the Exit object's position,
 * leaving its rotation unchanged.
 */
using UnityEngine;

public class Death : MonoBehaviour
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
            other.transform.position = Exit.transform.position;
        }
    }
}
