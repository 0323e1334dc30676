/*
 * An empty component with no behavior, so attaching it does nothing.
 */
using UnityEngine;

public class DebugDeleteAll : MonoBehaviour {

}
