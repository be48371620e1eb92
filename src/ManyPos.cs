/*
 * An empty component with no fields or methods defined in it.
 */
using UnityEngine;

public class ManyPos : MonoBehaviour
{
}
