using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject crashPanel;

    public static GameManager instance;
    // The camera view the player is in.
    public static int currentCam;

    void Awake()
    {
        instance = this;
    }

    public void Crashed()
    {
        crashPanel.SetActive(true);
    }
}
