using UnityEngine;

/// <summary>
/// Trigger that moves any object tagged "Player" to the Exit object's position.
/// </summary>
public class Death : MonoBehaviour
{
    public GameObject Exit;
    void Start()
    {

    }


    void Update()
    {

    }

    void OnTriggerEnter(Collider something)
    {
        if (something.gameObject.tag == "Player")
        {
            something.transform.position = Exit.transform.position;
        }
    }
}
