using UnityEngine;

public static class Singleton<T> where T : MonoBehaviour, new()
{
	/// <summary>
	/// The scene's active object of this type; one is made when there is none.
	/// </summary>
	public static T Instance
	{
		get
		{
			return Object.FindObjectOfType<T>() ?? new GameObject( typeof( T ).Name ).AddComponent<T>();
		}
	}
}
