using UnityEngine;

/// <summary>
/// Starts the lift once the button is pressed; "ele" is set only to true here and never cleared, so
/// the lift stays triggered.
/// </summary>
public class Elevator : MonoBehaviour
{
    public GameObject button;
    public GameObject elevator;
    bool up = false;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        up=button.GetComponent<Button1>().open;
        if (up == true)
        {
            elevator.GetComponent<Animator>().SetBool("ele", true);
        }
    }

}
