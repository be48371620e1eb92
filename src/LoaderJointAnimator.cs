/*
 * A component type that declares nothing, with no fields or methods.
 */
using UnityEngine;

public class LoaderJointAnimator : MonoBehaviour
{
}
