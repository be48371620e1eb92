/*
 * An empty component type with no fields or methods declared.
 */
using UnityEngine;

public class LoaderAutoLoad : MonoBehaviour
{
}
