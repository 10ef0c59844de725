/*
 * An empty MonoBehaviour with no members, so adding it gives an object no behaviour.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour {
}
