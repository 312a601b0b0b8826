using UnityEngine;

/// <summary>
/// Base for scripts that use their object's Rigidbody; Awake caches it.
/// </summary>
public class ExtendBehaviour : MonoBehaviour
{
	[HideInInspector]
	public Rigidbody rigidbody;

	public virtual void Awake()
	{
		rigidbody = GetComponent<Rigidbody>();
	}
}
