/*
 * A MonoBehaviour with no members, so adding it to an object does nothing.
 */
using UnityEngine;

public class Light : MonoBehaviour {




}
