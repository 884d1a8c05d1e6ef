using UnityEngine;

/// <summary>
/// Lazily finds or creates the single T in the scene; the lock serialises first access.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	
	private static T _instance;
	
	private static object _lock = new object();
	
	private static bool applicationIsQuitting = false;
		
	public static T Instance
	{
		get 
		{
			// Once the application quits this returns null, so that no new instance is made while
			// the objects are destroyed.
			if (applicationIsQuitting) {
				return null;
			}
	
			lock(_lock)
			{
				if ( _instance == null)
				{
					//try to find it first
					_instance = (T)FindObjectOfType(typeof(T));
					
					//check for duplicates
					if (FindObjectsOfType(typeof(T)).Length > 1)
						{
							return _instance;
						}
					
					//not found and no duplicates
					if (_instance == null)
					{
						GameObject _singleton = new GameObject();
						//don't pollute the object tree
						//but don't destroy either
						_singleton.hideFlags = HideFlags.HideAndDontSave;
						
						_instance = _singleton.AddComponent<T>();
						
						_singleton.name = "(singleton) "+ typeof(T).ToString();
					}
				}
				return _instance;
			}
		}
	}
	
	public void OnApplicationQuit ()
	{
		applicationIsQuitting = true;
	}
	
	
}
