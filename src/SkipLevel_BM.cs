/*
 * An empty behaviour that adds nothing to MonoBehaviour.
 */
using UnityEngine;

public class SkipLevel_BM : MonoBehaviour {
}
