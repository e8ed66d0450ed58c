using UnityEngine;

// Instance: the one T in the scene, or a new one when there is none.
public class PersistentSingleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	public static T Instance
	{
		get
		{
			var instance = FindObjectOfType<T>();
			if(instance == null)
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return instance;
		}
	}
}
