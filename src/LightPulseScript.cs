/*
 * An empty behaviour with no fields and no methods to run.
 */
using UnityEngine;

public class LightPulseScript : MonoBehaviour {
}
