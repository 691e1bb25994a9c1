/*
 * An empty script: attaching it adds a component that does nothing.
 */
using UnityEngine;

public class freemodepoints : MonoBehaviour {
}
