/*
 * An empty component attached to the RedBaseHP and BlueBaseHP objects.
 */
using UnityEngine;

public class HorizontalHPSlider : MonoBehaviour
{
}
