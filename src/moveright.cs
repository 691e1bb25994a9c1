/*
 * An empty script: as a component it holds nothing and does nothing.
 */
using UnityEngine;

public class moveright : MonoBehaviour {
}
