/*
 * Gives each subclass a static Instance that is found lazily with FindObjectOfType on first use
 * and then cached. If the scene has none, it logs an error and returns null, and the search
 * repeats on the next access.
 */
using UnityEngine;

public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	protected static T instance;
	
	public static T Instance
	{
		get
		{
			if(instance == null)
			{
				instance = (T)Object.FindObjectOfType(typeof(T));
				
				if (instance == null)
				{
					Debug.LogError("An instance of " + typeof(T) + 
						" is needed in the scene, but there is none.");
				}
			}
			
			return instance;
		}
	}
}
