using UnityEngine;

/// <summary>
/// Singleton
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	/// <summary> Instance static </summary>
	private static T instance;

	/// <summary> Getter <T> </summary>
	public static T Instance
	{
		get
		{
			// Unity's null check also catches a destroyed instance, which forces a new search.
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(T)) as T;

				if (instance == null)
				{
					// When nothing is found, this logs and returns null.
					Debug.Log(typeof(T) + " is nothing");
				}
			}
			return instance;
		}
	}
}
