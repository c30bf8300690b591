using UnityEngine;

/// <summary>
/// Busy overlay shown while the store or a share is answering.
/// </summary>
public class ProcessView : MonoBehaviour
{
}
