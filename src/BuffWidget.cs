/*
 * An empty component that the battle scene attaches to the BuffWidget object.
 */
using UnityEngine;

public class BuffWidget : MonoBehaviour
{
}
