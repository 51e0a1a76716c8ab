/*
 * Empty MonoBehaviour base that vehicle components such as Bus derive from.
 */
using UnityEngine;

public abstract class AbstractVehicals : MonoBehaviour {

}
