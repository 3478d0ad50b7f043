using UnityEngine;

/// <summary>
/// Marks the direction trigger in the scene; DirAnim finds it by type and calls nothing on it.
/// </summary>
public class DirectionTrigger : MonoBehaviour
{
}
