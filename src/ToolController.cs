/*
 * Has no members; Player's room builder adds one to each room item.
 */
using UnityEngine;

public class ToolController : MonoBehaviour
{
}
