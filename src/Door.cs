using UnityEngine;

/// <summary>
/// Polls the linked Button1 each frame; opened records the open value already applied, so the Animator
/// is changed once per transition and not every frame.
/// </summary>
public class Door : MonoBehaviour
{
    public GameObject button;
    public GameObject door;
    private bool opened = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (button.GetComponent<Button1>().open == true)
        {
            // Flips "open" instead of setting it, so the result depends on the Animator's state
            // before the transition.
            if (opened == false)
            {
                if (door.GetComponent<Animator>().GetBool("open") == true)
                {
                    door.GetComponent<Animator>().SetBool("open", false);
                }
                else
                {
                    door.GetComponent<Animator>().SetBool("open", true);
                }
                door.GetComponent<Animator>().SetBool("can", true);
                opened = true;

            }
        }
        else
        {
            // Whatever the branch above sets, the closing pass ends with "open" false and "can"
            // false.
            if (opened== true)
            {
                if (door.GetComponent<Animator>().GetBool("open") == true)
                {
                    door.GetComponent<Animator>().SetBool("open", true);
                }
                else
                {
                    door.GetComponent<Animator>().SetBool("open", false);
                }
                door.GetComponent<Animator>().SetBool("can", false);
                door.GetComponent<Animator>().SetBool("open", false);
                opened = false;
            }
        }
    }
}
