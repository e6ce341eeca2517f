/*
 * Sets IsLevelComplete, which then stays true, when a train-tagged collider enters the trigger;
 * Awake publishes the latest instance statically.
 */
using UnityEngine;

public class DestinationManager : MonoBehaviour
{
    public bool IsLevelComplete { get; private set; }

    public static DestinationManager Instance { get; set; }
    void Awake()
    {
        Instance = this;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("train"))
        {
            IsLevelComplete = true;
        }
    }
}
