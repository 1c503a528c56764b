using UnityEngine;

/// <summary>
/// Marks the enemy fighter's root, where the enemy's scripts look up its animation.
/// </summary>
public class AiAnimation : MonoBehaviour
{
}
