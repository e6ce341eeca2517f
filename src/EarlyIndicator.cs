/*
 * When a collider tagged "train" enters this trigger, fills the warning panel's text and shows it,
 * and can start traffic through a static flag; DisableWarning hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class EarlyIndicator : MonoBehaviour
{
    public GameObject warning;
    public bool runTraffic;

    public string textToShow = "Slow Down!";

    /// <summary>
    /// Set in Awake, so if several exist the last one awakened is the one reachable here.
    /// </summary>
    public static EarlyIndicator Instance { get; set; }
    void Awake()
    {
        Instance = this;
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("train"))
        {
            // Writes to the first Text found under warning, so warning needs one as a child.
            warning.GetComponentInChildren<Text>().text = textToShow;
            warning.SetActive(true);
            if (runTraffic)
            {
                TrafficCar.run = true;
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
    }

    public void DisableWarning()
    {
        warning.SetActive(false);
    }
}
