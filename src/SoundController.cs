/*
 * Holds two rain audio sources that are assigned from outside; it has no behaviour of its own.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public AudioSource Rain;
    public AudioSource RainFall;
}
