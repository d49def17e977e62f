/*
 * An empty behaviour that adds nothing to MonoBehaviour.
 */
using UnityEngine;

public class StorePage_BM : MonoBehaviour {
}
