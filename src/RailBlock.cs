/*
 * Acts as a track obstacle: a train hitting it spawns an explosion at the first contact point and,
 * while the level isn't complete, reports a crash and stops the train.
 */
using UnityEngine;

public class RailBlock : MonoBehaviour
{
    public GameObject explosionPrefab;

    private void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.CompareTag("train"))
        {
            Instantiate(explosionPrefab, other.contacts[0].point, Quaternion.identity);
            if (!DestinationManager.Instance.IsLevelComplete)
            {
                GameManager.instance.Crashed();
                // Needs a Rigidbody on the train object.
                other.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
            }
        }
    }
}
