/*
 * An empty base component for panel scripts; a panel with no behaviour of its own uses it alone.
 */
using UnityEngine;

public class BasePanel : MonoBehaviour
{
}
