/*
 * Reports whether a "Cube"-tagged object is in this trigger through the public open flag, which
 * Door and Elevator read each frame; each entry or exit of such an object also flips the Animator
 * bool "B" on the Button object.
 */
using UnityEngine;

public class Button1 : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject Button;
    public bool open = false;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Cube")
        {
            // Toggling rather than setting means one entry and one exit restore "B" to its
            // previous value.
            if (Button.GetComponent<Animator>().GetBool("B") == true)
            {
                Button.GetComponent<Animator>().SetBool("B", false);
            }
            else
            {
                Button.GetComponent<Animator>().SetBool("B", true);
            }
            open = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Cube")
        {
            if (Button.GetComponent<Animator>().GetBool("B") == true)
            {
                Button.GetComponent<Animator>().SetBool("B", false);
            }
            else
            {
                Button.GetComponent<Animator>().SetBool("B", true);
            }
            open = false;
        }
    }
}
